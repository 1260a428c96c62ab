namespace App.Shell
{
    using System;
    using System.Text;
    using System.IO;
    using Shell32;
    public class FileDetailReader
    {
        public static string GetFileDetails(string path)
        {
            StringBuilder details = new StringBuilder();
            try
            {
                //Check it.
                if (!System.IO.File.Exists(path))
                    return "指定的文件不存在。" + path;
                Shell32.Shell shl = new Shell32.ShellClass();
                Shell32.Folder dir = shl.NameSpace(Path.GetDirectoryName(path));
                //Iterate arribute.    
                FolderItem item = dir.ParseName(Path.GetFileName(path));
                //Property.
                string property = null;
                for (int i = 0; i < 400; i++)
                {
                    string fileName = dir.GetDetailsOf(null, i);
                    if (String.IsNullOrEmpty(fileName))
                        continue;

                    property = dir.GetDetailsOf(item, i);
                    if (string.IsNullOrEmpty(property))
                        continue;
                    details.Append(  "【"+fileName.Trim().ToLower()+"="+  property.Trim() + "】 ");
                }
            }
            catch (Exception)
            {
                details.Append("出错了");
            }
            return details.ToString();
        }
    }
}

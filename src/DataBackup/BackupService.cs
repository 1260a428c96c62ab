using System.Security.Cryptography;

namespace DataBackup
{
    public class BackupService
    {
        public void BackupData()
        {
            string opf = GetBackupFolder() + new dn.StringHelper().fcx();
            FileIO.FileHelper.CopyDirectoryTree(AppCore.AppConfig.GetDataDirectory() + "uksdata", opf);
        }
        public string GetBackupFolder()
        {
            string ss = AppCore.AppConfig.GetDataDirectory() + "ksdata\\";
            FileIO.FileHelper.EnsureDirectory(ss);
            return ss;
        }
    }
}

/*
 * Gathers static and instance helpers for paths, copying and deleting files, text and config
 * files, file headers and images, processes and windows, zip archives, HTTP downloads, encoding
 * detection and logging. Most methods swallow exceptions and report failure through return codes,
 * empty strings or sentinel values rather than throwing, so callers must check those values. The
 * text readers share DetectFileEncoding, which reads the whole file to choose UTF-8, UTF-16 or
 * GB2312 before the reader opens it. The static access state gates the network methods: a failed
 * DownloadText or DownloadTextToFile sets it to 0, and after that DownloadFile, both text
 * downloads and WriteLog's error upload do nothing until SetAccessState changes it. WriteLog also
 * records the results of ComputeFileMd5 and DownloadFile.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Ionic.Zip;
using System.Drawing;
using System.Security.Cryptography;
using System.Xml;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Xml.XPath;
using System.Management;
using dn;
using AppCore;



namespace FileIO
{
    /// <summary>
    /// Mixes static and instance members, but the instance methods keep no state of their own, so
    /// DownloadFile creates a throwaway FileHelper just to reach GetFileSize and GetFileAge.
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// Win32 entry points: EnumWindows, GetWindowText, GetWindowTextLength and IsWindowVisible
        /// serve GetVisibleWindowTitles, and SendMessage serves the close helpers.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "EnumWindows")]
        private static extern bool EnumWindows(WindowEnumProc enumFunc, IntPtr lParam);

        [DllImport("User32.dll", EntryPoint = "GetWindowText")]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder title, int size);

        [DllImport("User32.dll", EntryPoint = "GetWindowTextLength")]
        private static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("User32.dll", EntryPoint = "IsWindowVisible")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Callback shape for EnumWindows; returning true asks Windows to go on to the next
        /// top-level window.
        /// </summary>
        private delegate bool WindowEnumProc(IntPtr hWnd, IntPtr lParam);

        /// <summary>
        /// Shared network gate: it starts at -1 and is set to 0 when DownloadText or
        /// DownloadTextToFile fails. Every method that checks it treats only 0 as blocked, so -1 or
        /// any other value allows network access.
        /// </summary>
        private static int i_flag = -1;
        public static int GetAccessState()
        {
            return i_flag;
        }
        /// <summary>
        /// Only this method moves the gate away from 0 again after a failed download.
        /// </summary>
        public static void SetAccessState(int iTag)
        {
            i_flag = iTag;
        }

        /// <summary>
        /// Returns DirectoryInfo.Name, the last path segment, whether or not the folder exists,
        /// e.g. "C:\a\b" gives "b"; an invalid path gives an empty string.
        /// </summary>
        public static string GetFolderName(string asDir)
        {
            try
            {
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(asDir);
                return di.Name;
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// A root has no parent, so the root itself is returned: "C:\" gives "C:\" while "C:\a\b"
        /// gives "C:\a". This differs from GetParentPath, which returns an empty string for a root;
        /// an invalid path gives an empty string here.
        /// </summary>
        public static string GetParentDirectory(string asDir)
        {
            try
            {
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(asDir);
                DirectoryInfo pdi = di.Parent;
                return pdi != null ? pdi.FullName : di.FullName;
            }
            catch
            {
            }
            return "";
        }

       
        /// <summary>
        /// Returns 1 after copying, or 0 when the source is missing or any step throws. The
        /// destination's parent folder is created first so File.Copy does not fail on a missing
        /// directory, and aOver decides whether an existing target is replaced.
        /// </summary>
        public static int CopyFile(string asInFile, string asSaveFile, bool aOver = true)
        {
            int i_re = 0;
            if (!File.Exists(asInFile))
            {
                return i_re;
            }
            try
            {
                EnsureDirectory(GetParentDirectory(asSaveFile));
                File.Copy(asInFile, asSaveFile, aOver);
                i_re = 1;
            }
            catch
            {
            }
            return i_re;
        }

        /// <summary>
        /// Wrapper that discards the status code from TryCopyFileToFolder.
        /// </summary>
        public static void CopyFileToFolder(string ls_source, string ls_path, string s_saveFilename = "")
        {
            TryCopyFileToFolder(ls_source, ls_path, s_saveFilename);

        }
        /// <summary>
        /// Returns 1 on a copy, 0 when the source file does not exist (the target folder is still
        /// created first) and -1 on any exception; an existing target is always overwritten.
        /// </summary>
        public static int TryCopyFileToFolder(string ls_source, string ls_path, string s_saveFilename = "")//源文件
        {
            try
            {
                string ls_saveFilename = s_saveFilename;
                // Without an explicit name, the name is taken after the last backslash, and only
                // backslashes are searched. If the source has none after its first character, the
                // name stays empty, the destination becomes the folder plus a separator, and
                // CopyTo throws, giving -1.
                if (s_saveFilename == "")
                {
                    int li_Pos = ls_source.LastIndexOf("\\");
                    if (li_Pos > 0)
                    {
                        ls_saveFilename = ls_source.Substring(li_Pos + 1);
                    }
                }
                if (!Directory.Exists(ls_path))//如果不存在目标目录s_DirecotryName则创建该目录
                {
                    Directory.CreateDirectory(ls_path);
                }

                FileInfo filePath = new FileInfo(ls_source);

                if (filePath.Exists == true)
                {

                    string s_destDir = ls_path + "\\" + ls_saveFilename;//备份文件
                    // Collapses one doubled backslash, e.g. when ls_path already ends in a
                    // separator: "D:\out\" plus "\" plus "a.txt" gives "D:\out\\a.txt", which
                    // becomes "D:\out\a.txt".
                    s_destDir = s_destDir.Replace("\\\\", "\\");
                    filePath.CopyTo(s_destDir, true);//复制文件，true表示可以覆盖同名文件
                    return 1;
                }
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Recursively mirrors the source folder under the destination, keeping subfolder structure
        /// and overwriting files of the same name. A file that fails to copy is skipped, and a
        /// failure listing a folder ends that level quietly; a missing source does nothing.
        /// </summary>
        public static void CopyDirectoryTree(
           string sourceDirName,
           string destDirName
       )
        {

            if (Directory.Exists(sourceDirName))
            {
                if (!Directory.Exists(destDirName))//如果不存在目标目录s_DirecotryName则创建该目录
                {
                    try
                    {
                        Directory.CreateDirectory(destDirName);
                    }
                    catch (Exception)
                    {
                    }
                }

                try
                {
                    // Files are copied before recursing, each into destDirName under its own name.
                    foreach (string var in new List<string>(Directory.GetFiles(sourceDirName)))
                    {
                        try
                        {
                            File.Copy(var, destDirName + "\\" + Path.GetFileName(var), true);
                        }
                        catch
                        {
                        }

                    }
                    foreach (string var in new List<string>(Directory.GetDirectories(sourceDirName)))
                    {
                        // Each subfolder maps to the same name under the destination, so src\sub
                        // goes to dst\sub.
                        CopyDirectoryTree(var, destDirName + "\\" + Path.GetFileName(var));
                    }
                }
                catch
                {

                }


            }


        }

        /// <summary>
        /// Copies every file in the tree into the one pToDir folder: the recursive call passes
        /// pToDir unchanged, so subfolders are flattened and a deeper file overwrites an earlier
        /// file of the same name. Unlike CopyDirectoryTree, copy errors here are not caught and
        /// reach the caller.
        /// </summary>
        public static void CopyDirectoryContents(string pFromDir, string pToDir)
        {
            if (Directory.Exists(pFromDir))
            {

                if (!Directory.Exists(pToDir))//如果不存在目标目录s_DirecotryName则创建该目录
                {
                    try
                    {
                        Directory.CreateDirectory(pToDir);
                    }
                    catch (Exception)
                    {
                    }
                }

                foreach (string var in new List<string>(Directory.GetFiles(pFromDir)))
                {
                    File.Copy(var, pToDir + "\\" + Path.GetFileName(var), true);//复制文件，true表示可以覆盖同名文件
                }
                foreach (string var in new List<string>(Directory.GetDirectories(pFromDir)))
                {

                    CopyDirectoryContents(var, pToDir);
                }
            }


        }

        /// <summary>
        /// Deletes a file, or a folder with everything in it. A path that is neither does nothing,
        /// and any failure is ignored.
        /// </summary>
        public static void DeletePath(string pdir)
        {
         
                try
                {
                    if (System.IO.File.Exists(pdir))//根据路径判断文件在不在，，此方法可以是相对路径或绝对路径
                    {
                        System.IO.File.Delete(pdir);//根据文件路径删除文件，方法中可以填写绝对路径或者相对路径，此form窗体所在的路径的相对路径是：bin\\Debug
                    }
                    else if (System.IO.Directory.Exists(pdir))
                    {
                        System.IO.Directory.Delete(pdir, true);
                    }
                }
                catch (System.Exception)
                {
                }
            

        }

        /// <summary>
        /// Empties a folder but keeps the folder itself; a lone file is deleted. One try block
        /// covers all steps, so the first failed delete silently stops the rest.
        /// </summary>
        public static void ClearPath(string pdir)
        {
            try
            {
                if (System.IO.File.Exists(pdir))//根据路径判断文件在不在，，此方法可以是相对路径或绝对路径
                {
                    System.IO.File.Delete(pdir);//根据文件路径删除文件，方法中可以填写绝对路径或者相对路径，此form窗体所在的路径的相对路径是：bin\\Debug
                }
                else if (System.IO.Directory.Exists(pdir))
                {
                    foreach (string var in new List<string>(System.IO.Directory.GetFiles(pdir)))
                    {
                        System.IO.File.Delete(var);
                    }
                    foreach (string var in new List<string>(System.IO.Directory.GetDirectories(pdir)))
                    {
                        System.IO.Directory.Delete(var, true);
                    }
                }
            }
            catch (Exception)
            {
            }
        }



        //文件重命名：在目录strDir中把strOldName改名为strNewName，已存在的同名文件先删除
        public int RenameFile(string strDir, string strOldName, string strNewName)
        {

            // Returns 1 after the move, or 0 when the old file is missing or any step fails. Both
            // names are joined to strDir with a backslash, so they are bare names rather than full
            // paths.
            int iReturn = 0;
            String strOldFile = strDir + "\\" + strOldName;//当前文件的路径
            String strNewFile = strDir + "\\" + strNewName;//新文件的路径
            try
            {
                if (!File.Exists(strOldFile))
                {
                    return iReturn;
                }
                if (File.Exists(strNewFile))
                {
                    // File.Move fails when the target already exists, so an existing target is
                    // removed first.
                    DeletePath(strNewFile);
                }
                File.Move(strOldFile, strNewFile);
                iReturn = 1;
            }
            catch
            {
                iReturn = 0;
            }

            return iReturn;

        }


        /// <summary>
        /// Maps a name to an Encoding after trimming it and ignoring case. Any name not listed,
        /// including "gb2312" or "gbk", falls to the GB2312 default, so "UTF-8 " gives UTF8 but
        /// "utf8" gives GB2312.
        /// </summary>
        private static Encoding GetEncoding(string encoding = "GB2312")
        {
            string lowerEncoding = encoding.Trim().ToLower();
            Encoding enc = Encoding.ASCII;

            switch (lowerEncoding)
            {
                case "ascii":
                    enc = Encoding.ASCII;
                    break;
                case "unicode":
                    enc = Encoding.Unicode;
                    break;
                case "utf-7":
                    enc = Encoding.UTF7;
                    break;
                case "utf-8":
                    enc = Encoding.UTF8;
                    break;
                case "utf-32":
                    enc = Encoding.UTF32;
                    break;
                default:
                    enc = Encoding.GetEncoding("GB2312");
                    break;
            }
            return enc;
        }
        /// <summary>
        /// Creates the parent folder if needed and replaces the whole file with tmps in the chosen
        /// encoding. Failures are ignored, so a caller cannot tell whether the text was written.
        /// </summary>
        public static void WriteTextFile(string file1, string tmps, string encoding = "GB2312")
        {
            // Two passes collapse runs of doubled backslashes: four backslashes become two after
            // the first pass and one after the second.
            file1 = file1.Replace("\\\\", "\\");
            file1 = file1.Replace("\\\\", "\\");
            FileInfo a = new FileInfo(file1);
            String dir = a.DirectoryName;

            try
            {

                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);

                }
                   
                Encoding writerEncoding = GetEncoding(encoding);
                System.IO.File.WriteAllText(file1, tmps, writerEncoding);//直接写入文件，文本自动覆盖，自动根据encoding转码


            }
            catch (Exception)
            {
            }


        }

        /// <summary>
        /// Returns the first line, or an empty string for a missing or empty file. The encoding
        /// comes from DetectFileEncoding, which reads the file once before this reader opens it
        /// again; errors opening the file are not caught and reach the caller.
        /// </summary>
        public static string ReadFirstLine(string file1, string encoding = "GB2312")
        {
            string reS = "";
            if (!System.IO.File.Exists(file1))//判断文件是否存在
            {

                return reS;
            }
            FileStream fs1 = new FileStream(file1, FileMode.Open, FileAccess.Read);
            StreamReader sr1f = new StreamReader(fs1, DetectFileEncoding(file1));
            sr1f.BaseStream.Seek(0, SeekOrigin.Begin);

            string s1line = sr1f.ReadLine();
            if (s1line != null)
            {
                reS = s1line;
            }
            sr1f.Close();
            fs1.Close();

            return reS;
        }

         


        /// <summary>
        /// Returns the file's lines in order, dropping blank or whitespace-only lines but leaving
        /// kept lines untrimmed. A missing file gives an empty list, and a read error returns the
        /// lines collected so far; GetConfigValue and SetConfigValue build on this list.
        /// </summary>
        public static List<string> ReadAllNonEmptyLines(string file1, string encoding = "GB2312")
        {
             
            List<string> re1_list = new List<string>();
            if (!System.IO.File.Exists(file1))//判断文件是否存在
            {

                return re1_list;
            }
            try
            {
                FileStream fs1 = new FileStream(file1, FileMode.Open, FileAccess.Read);
                StreamReader sr1f = new StreamReader(fs1, DetectFileEncoding(file1));
                sr1f.BaseStream.Seek(0, SeekOrigin.Begin);

                string s1line = sr1f.ReadLine();
                while (s1line != null)
                {
                    if (s1line.Trim() != "")
                    {
                        re1_list.Add(s1line);
                    }
                    s1line = sr1f.ReadLine();

                }
                sr1f.Close();
                fs1.Close();
            }
            catch
            {

            }
            return re1_list;
        }



        /// <summary>
        /// Joins all lines with aplus appended after every line, the last included, while the
        /// original line breaks are dropped. Lines "a" and "b" with aplus "\n" give "a\nb\n", and
        /// with the default empty aplus give "ab"; a missing file gives an empty string.
        /// </summary>
        public static string ReadAllText(string file1, string encoding = "GB2312", string aplus = "")
        {
            StringBuilder reb1 = new StringBuilder();
            if (!System.IO.File.Exists(file1))//判断文件是否存在
            {

                return reb1.ToString();
            }
            FileStream fs1 = new FileStream(file1, FileMode.Open, FileAccess.Read);
            StreamReader sr1f = new StreamReader(fs1, DetectFileEncoding(file1));
            sr1f.BaseStream.Seek(0, SeekOrigin.Begin);

            string s1line = sr1f.ReadLine();
            while (s1line != null)
            {
                reb1.Append(s1line);
                reb1.Append(aplus);
                s1line = sr1f.ReadLine();
            }
            sr1f.Close();
            fs1.Close();
            return reb1.ToString();
        }


        /// <summary>
        /// Flattens a folder tree into one string: each file becomes "[F]name-", then each
        /// subfolder becomes "[P]name-" followed at once by its own listing. A folder holding a.txt
        /// and sub\b.txt gives "[F]a.txt-[P]sub-[F]b.txt-"; a missing folder gives an empty string.
        /// </summary>
        public string ListFolderTree(string s_dir)
        {

            StringBuilder reb = new StringBuilder();
            if (Directory.Exists(s_dir))
            {
                foreach (string var in new List<string>(Directory.GetFiles(s_dir)))
                {
                    reb.Append("[F]");
                    reb.Append(System.IO.Path.GetFileName(var));
                    reb.Append("-");
                }
                foreach (string var in new List<string>(Directory.GetDirectories(s_dir)))
                {
                    reb.Append("[P]");
                    reb.Append(System.IO.Path.GetFileName(var));
                    reb.Append("-");
                    reb.Append(ListFolderTree(var));

                }
            }
            return reb.ToString();
        }


        /// <summary>
        /// Scans the non-blank lines in order and returns StringHelper.fau(line, ":") for the first
        /// line whose StringHelper.fas(line, ":") equals nameS, ignoring case. No match or a
        /// missing file gives an empty string; unlike SetConfigValue, neither side is trimmed
        /// before comparing.
        /// </summary>
        public static string GetConfigValue(string configini, string nameS)
        {

            List<string> lineL = ReadAllNonEmptyLines(configini);
            foreach (var item in lineL)
            {
                if (StringHelper.fas(item, ":").ToUpper() == nameS.ToUpper())
                {
                    return StringHelper.fau(item, ":");
                }
            }

            return "";
        }

        /// <summary>
        /// Rewrites the whole file. Every line whose key matches nameS (ignoring case, both sides
        /// trimmed) becomes "nameS:value1" with both parts trimmed; if none matched, an untrimmed
        /// "nameS:value1" line is appended. Blank lines vanish because the lines come from
        /// ReadAllNonEmptyLines, lines are joined with CRLF, the file is written as GB2312, and 1
        /// is returned whatever WriteTextFile did.
        /// </summary>
        public static int SetConfigValue(string configini, string nameS, string value1)
        {

            List<string> lineL = ReadAllNonEmptyLines(configini);
            StringBuilder reb = new StringBuilder();
            // Local match flag; it shadows the static access-state field and leaves it untouched.
            int i_flag = 0;
            for (int i = 0; i < lineL.Count; i++)
            {
                if (StringHelper.fas(lineL[i], ":").ToUpper().Trim() == nameS.ToUpper().Trim())
                {
                    i_flag = 1;
                    lineL[i] = nameS.Trim() + ":" + value1.Trim();
                }
                reb.Append(lineL[i]);
                reb.Append("\r\n");

            }
            if (i_flag == 0)
            {
                reb.Append(nameS);
                reb.Append(":");
                reb.Append(value1);
                reb.Append("\r\n");
            }
            WriteTextFile(configini, reb.ToString());
            return 1;
        }



        /// <summary>
        /// Creates the folder and any missing parents and leaves an existing folder alone. Creation
        /// errors are ignored, so callers only find out when they later use the folder.
        /// </summary>
        public static void EnsureDirectory(string s_dirname)
        {
            if (!Directory.Exists(s_dirname))
            {
                try
                {
                    Directory.CreateDirectory(s_dirname);
                }
                catch (Exception)
                {
                }
            }

        }
        /// <summary>
        /// Turns slashes into backslashes and adds a trailing one before asking for the parent, so
        /// "C:/a/b" and "C:\a\b\" both give "C:\a". A root such as "C:\" has no parent and gives an
        /// empty string.
        /// </summary>
        public static string GetParentPath(string asDir) //自动获取父目录
        {
            DirectoryInfo s_dir = new DirectoryInfo((asDir.Replace("/", "\\") + "\\").Replace("\\\\", "\\").Replace("\\\\", "\\"));
            DirectoryInfo s1_dir = s_dir.Parent;
            if (s1_dir == null)
            {
                return "";
            }
            return s1_dir.FullName;
        }


        /// <summary>
        /// Returns the first 16 bytes as 32 uppercase hex digits; bytes 0x0A 0xFF, for example,
        /// start the string with "0AFF". It gives "NONE" for a missing file and "SHORT" when the
        /// file ends before 16 bytes, because ReadByte then throws. The image helpers match the
        /// start of this string against signatures.
        /// </summary>
        public static string ReadFileHeaderHex(string file1) //文件头文件
        {
            if (!File.Exists(file1))
            {

                return "NONE";
            }
            Stream fst = new FileStream(file1, FileMode.Open, FileAccess.Read);

            BinaryReader br = new BinaryReader(fst);
            StringBuilder reb = new StringBuilder();
            try
            {
                for (int i = 0; i < 16; i++)
                {
                    byte c = br.ReadByte();
                    reb.Append(c.ToString("X2"));
                }
            }
            catch
            {
                return "SHORT";
            }
            finally
            {
                br.Close();
                fst.Close();
            }


            return reb.ToString();
        }
        /// <summary>
        /// Looks up a fixed set of code strings and returns a type name, sometimes a
        /// comma-separated list of candidates; any other string gives "NONE".
        /// </summary>
        public string GetFileTypeName(string s_bit)
        {
            string s_type = "NONE";//NONE
            switch (s_bit)
            {
                case "3780":
                    s_type = "PDF";
                    break;
                case "4059":
                    s_type = "SGF";
                    break;
                case "4742":
                    s_type = "JS";
                    break;
                case "4946":
                    s_type = "TXT";
                    break;
                case "5666":
                    s_type = "PSD";
                    break;
                case "6033":
                    s_type = "HTM,HTML";
                    break;
                case "6063":
                    s_type = "XML";
                    break;
                case "6395":
                    s_type = "HLP";
                    break;
                case "6677":
                    s_type = "BMP";
                    break;
                case "7173":
                    s_type = "GIF";
                    break;
                case "7384":
                    s_type = "CHM";
                    break;
                case "7790":
                    s_type = "EXE,DLL,COM";
                    break;
                case "8075":
                    s_type = "ZIP,XLSX,PPTX,MMAP";
                    break;
                case "8269":
                    s_type = "REG";
                    break;
                case "8297":
                    s_type = "RAR";
                    break;
                case "10056":
                    s_type = "BTSEED";
                    break;
                case "13780":
                    s_type = "PNG";
                    break;
                case "64101":
                    s_type = "BAT";
                    break;
                case "70105":
                    s_type = "LOG";
                    break;
                case "104116":
                    s_type = "TXT";
                    break;
                case "117115":
                    s_type = "CS";
                    break;
                case "119105":
                    s_type = "JS";
                    break;
                case "208207":
                    s_type = "XLS.DOC.PPT,DOCX,XLSX";
                    break;
                case "239187":
                    s_type = "TXT,ASPX,ASP,SQL";
                    break;
                case "255216":
                    s_type = "JPG";
                    break;
                case "255254":
                    s_type = "RDP,SQL";
                    break;
                default:
                    s_type = "NONE";
                    break;
            }
            return s_type;
        }
        /// <summary>
        /// Loads only files whose header starts with one of four two-byte signatures. The result is
        /// "W" width, "H" height and "S" file length in bytes, so an 800 x 600 image of 12345 bytes
        /// gives "W800H600S12345"; a non-matching header or failed load gives "0000".
        /// </summary>
        public string GetImageSizeInfo(string file1)
        {
            string s1 = "0000";

            string s_bit = ReadFileHeaderHex(file1);

            if (s_bit.IndexOf("FFD8") == 0 || s_bit.IndexOf("424D") == 0 || s_bit.IndexOf("4749") == 0 || s_bit.IndexOf("8950") == 0)
            {
                System.Drawing.Bitmap bitMap = LoadBitmap(file1);
                if (bitMap == null)
                {
                    return s1;
                }

                FileInfo file = new FileInfo(file1);
                s1 = "W" + bitMap.Size.Width + "H" + bitMap.Size.Height + "S" + file.Length;
            }
            return s1;
        }

        /// <summary>
        /// Samples five pixels and joins them as an index plus an HTML colour: 0 centre, 1
        /// top-right, 2 top-left, 3 bottom-left, 4 bottom-right. For a 100 x 50 image the centre is
        /// (50, 25) and the top-right is (99, 0). The default string, with GGGGGG for each colour,
        /// is returned when the header doesn't match or loading fails.
        /// </summary>
        public string GetImageCornerColors(string file1)
        {
            string s1 = "0#GGGGGG_1#GGGGGG_2#GGGGGG_3#GGGGGG_4#GGGGGG";
            string s_bit = ReadFileHeaderHex(file1);

            if (s_bit.IndexOf("FFD8") == 0 || s_bit.IndexOf("424D") == 0 || s_bit.IndexOf("4749") == 0 || s_bit.IndexOf("8950") == 0)
            {
                System.Drawing.Bitmap bitMap = LoadBitmap(file1);
                if (bitMap == null)
                {
                    return s1;
                }
                int iw = bitMap.Size.Width;
                int ih = bitMap.Size.Height;
                System.Drawing.Color c1 = bitMap.GetPixel(iw / 2, ih / 2);
                s1 = "0" + System.Drawing.ColorTranslator.ToHtml(c1);
                c1 = bitMap.GetPixel(iw - 1, 0);
                s1 = s1 + "_1" + System.Drawing.ColorTranslator.ToHtml(c1);
                c1 = bitMap.GetPixel(0, 0);
                s1 = s1 + "_2" + System.Drawing.ColorTranslator.ToHtml(c1);
                c1 = bitMap.GetPixel(0, ih - 1);
                s1 = s1 + "_3" + System.Drawing.ColorTranslator.ToHtml(c1);
                c1 = bitMap.GetPixel(iw - 1, ih - 1);
                s1 = s1 + "_4" + System.Drawing.ColorTranslator.ToHtml(c1);

            }
            return s1;
        }

        /// <summary>
        /// iw and ih are the pixel's x and y. A coordinate at or beyond the width or height, a
        /// non-matching header or a failed load returns the sentinel colour with RGB 1, 2, 3, which
        /// callers can compare against.
        /// </summary>
        public Color GetImagePixel(string file1, int iw, int ih)
        {
            Color c1 = Color.FromArgb(1, 2, 3);

            string s_bit = ReadFileHeaderHex(file1);

            if (s_bit.IndexOf("FFD8") == 0 || s_bit.IndexOf("424D") == 0 || s_bit.IndexOf("4749") == 0 || s_bit.IndexOf("8950") == 0)
            {
                System.Drawing.Bitmap bitMap = LoadBitmap(file1);
                if (bitMap == null)
                {
                    return c1;
                }
                int iw1 = bitMap.Size.Width;
                int ih1 = bitMap.Size.Height;

                if (iw >= iw1 || ih >= ih1)
                {
                    return c1;
                }


                c1 = bitMap.GetPixel(iw, ih);

            }

            return c1;
        }


        /// <summary>
        /// A missing file gives "0", the same as an empty file.
        /// </summary>
        public string GetFileSizeText(string s_file)
        {
            if (!File.Exists(s_file))
            {
                return "0";
            }
            FileInfo file = new FileInfo(s_file);
            return file.Length.ToString();
        }
        /// <summary>
        /// Length in bytes; a missing file gives 0, the same as an empty one.
        /// </summary>
        public long GetFileSize(string s_file)
        {
            if (!File.Exists(s_file))
            {
                return 0;
            }
            FileInfo file = new FileInfo(s_file);
            return file.Length;
        }

        /// <summary>
        /// Returns only the horizontal resolution, or 0 on any failure. The image is disposed so
        /// Image.FromFile does not keep the file open.
        /// </summary>
        public float GetImageDpi(string file1)
        {
            float dpi = 0;
            try
            {
                System.Drawing.Image image = System.Drawing.Image.FromFile(file1.Replace('\\', Path.DirectorySeparatorChar));
                dpi = image.HorizontalResolution;
                image.Dispose();
            }
            catch
            {
            }
            return dpi;
        }


        /// <summary>
        /// Hashes a temporary copy of the file, kept in the startup folder's tmp subfolder, and
        /// returns the MD5 as 32 uppercase hex digits, deleting the copy afterwards. A missing file
        /// or any exception returns one of two fixed error strings instead, so callers must compare
        /// against those. Progress and errors are appended through WriteLog to a log file in the
        /// startup folder.
        /// </summary>
        public static string ComputeFileMd5(string file1)
        {
            if (!File.Exists(file1))
            {
                return "ERRORNOFILERD555010001TL55501234";
            }
            string s_logFile = Application.StartupPath + "\\uplog5.rar";
            try
            {
                EnsureDirectory(Application.StartupPath + "\\tmp");
                string s_tmpFile = Application.StartupPath + "\\tmp\\" + StringHelper.fcf(8) + ".tmp";
                File.Copy(file1, s_tmpFile, true);
                WriteLog(s_logFile, "FIN", StringHelper.fas(StringHelper.fat(file1, 10), "."));
                FileStream fs1 = new FileStream(s_tmpFile, FileMode.Open);
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] by1 = md5.ComputeHash(fs1);
                fs1.Close();
                StringBuilder reb = new StringBuilder();
                for (int i = 0; i < by1.Length; i++)
                {
                    reb.Append(by1[i].ToString("X2"));
                }
                File.Delete(s_tmpFile);
                // Only six hex digits, starting at index 5, go to the log rather than the full
                // hash.
                WriteLog(s_logFile, "VAL", reb.ToString().Substring(5, 6));
                return reb.ToString();
            }
            catch (Exception ex)
            {
                WriteLog(s_logFile, "VAX" + file1, ex.Message);
                return "ERROR6LANZXRD555010002TL55501234";
            }
        }

        /// <summary>
        /// A missing file reports a time one year ago, so age checks treat it as old rather than
        /// failing.
        /// </summary>
        public DateTime GetLastWriteTime(string file1)
        {
            if (!File.Exists(file1))
            {
                return DateTime.Now.AddDays(-365);
            }
            FileInfo file = new FileInfo(file1);
            return file.LastWriteTime;
        }

        //aType为0时返回秒数，否则返回天数
        public int GetFileAge(string file1, int aType = 0)
        {
            // For a missing file the age is now minus 365 days, about 31,536,000 seconds or 365
            // days. The cast truncates, so 90 minutes gives 5400 seconds or 0 days.
            DateTime lastTime = GetLastWriteTime(file1);
            TimeSpan span = DateTime.Now.Subtract(lastTime);
            if (aType == 0)
            {
                return (int)span.TotalSeconds;
            }
            return (int)span.TotalDays;
        }

        
        
        /// <summary>
        /// Reads the whole file into memory and closes it first, so the file is not held open. The
        /// outer Bitmap copies the one decoded from the stream, so the result stays valid after the
        /// stream closes in finally. A missing file or data that isn't a readable image gives null.
        /// </summary>
        public Bitmap LoadBitmap(string file1)
        {
            if (!System.IO.File.Exists(file1))//判断文件是否存在
            {
                return null;
            }
            FileStream fs1 = new FileStream(file1, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] by1 = new byte[fs1.Length];
            fs1.Read(by1, 0, by1.Length);
            fs1.Close();
            Stream str1 = new MemoryStream(by1);
            str1.Read(by1, 0, by1.Length);

            // The Read above moved the position to the end, so the stream must be rewound before
            // decoding starts from byte 0.
            str1.Seek(0, SeekOrigin.Begin);

            try
            {
                MemoryStream SourceImage = new MemoryStream(by1);
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(new System.Drawing.Bitmap(str1));
                return bitmap;
            }
            catch (ArgumentNullException)
            {
            }
            catch (ArgumentException)
            {
            }
            finally
            {
                str1.Close();
            }
            return null;
        }


        /// <summary>
        /// A missing file gives an empty array rather than null, so callers cannot tell it apart
        /// from an empty file.
        /// </summary>
        public byte[] ReadFileBytes(string file1)
        {
            if (!System.IO.File.Exists(file1))//判断文件是否存在
            {
                return new byte[0];
            }
            FileStream fs1 = new FileStream(file1, FileMode.Open, FileAccess.Read);
            byte[] by1 = new byte[fs1.Length];
            fs1.Read(by1, 0, Convert.ToInt32(fs1.Length));

            fs1.Close();

            return by1;
        }

        /// <summary>
        /// Returns -1 for an empty array without touching the file, -2 when opening or writing
        /// throws, and 0 on success; an existing file is replaced.
        /// </summary>
        public int WriteFileBytes(string asfile, byte[] byF)
        {
            if (byF.Length == 0)
            {
                return -1;
            }
            try
            {
                FileStream fs1 = new FileStream(asfile, FileMode.Create, FileAccess.Write);
                fs1.Write(byF, 0, byF.Length);
                fs1.Close();
            }
            catch (Exception)
            {
                return -2;
            }
            return 0;
        }


        /// <summary>
        /// Matches process names exactly, ignoring case, against Process.ProcessName, which has no
        /// extension; names shorter than 2 characters after trimming are ignored. One try covers
        /// the loop, so the first process that cannot be read or killed ends the search.
        /// </summary>
        public static void KillProcessByName(string ps_name)
        {
            if (ps_name == null)
            {
                return;
            }
            string tmps = ps_name.Trim().ToUpper();

            if (tmps.Length < 2)
            {
                return;
            }
            try
            {
                foreach (Process p in Process.GetProcesses())
                {
                    if (p.ProcessName.ToUpper() == tmps)
                    {
                        p.Kill();
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Uses the same name rules as KillProcessByName. Returns true on the first match, and
        /// false for short names, no match or any enumeration error.
        /// </summary>
        public static bool IsProcessRunning(string processName)
        {
            if (processName == null)
                return false;
            string tmps = processName.Trim().ToUpper();
            if (tmps.Length < 2)
            {
                return false;
            }
            try
            {
                foreach (Process p in Process.GetProcesses())
                {
                    if (p.ProcessName.ToUpper() == tmps)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Ends every process of each listed name; matching ignores case, so the lower-case entries
        /// behave like the others.
        /// </summary>
        public void KillOfficeProcesses()
        {
            KillProcessByName("POWERPNT");
            KillProcessByName("EXCEL");
            KillProcessByName("WINWORD");

            KillProcessByName("WPS");
            KillProcessByName("ET");
            KillProcessByName("wpp");
            KillProcessByName("WPSCENTER");

            KillProcessByName("Photoshop");
            KillProcessByName("Flash");
            KillProcessByName("PYTHON");
            KillProcessByName("PYTHONW");
            KillProcessByName("VCExpress");
            KillProcessByName("JAVA");
            KillProcessByName("MSACCESS");
            KillProcessByName("notepad");




        }

        /// <summary>
        /// Sends message 16, the value CloseExplorerWindowFor names WM_CLOSE, to the first main
        /// window whose title contains s_text. Nothing is sent when no such window is found.
        /// </summary>
        public static void CloseWindowByTitle(string s_text)
        {
            try
            {
                IntPtr hWnd = FindWindowHandleByTitle(s_text);
                if(hWnd != IntPtr.Zero)
                {
                SendMessage(hWnd, 16, 0, 0);
                }
                

            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the main window handle of the first process whose title contains s_text,
        /// ignoring case, or IntPtr.Zero when none matches or an error occurs. An empty s_text
        /// matches the first process listed, and if that process has no main window the handle is
        /// zero.
        /// </summary>
        public static IntPtr FindWindowHandleByTitle(string s_text)
        {
            try
            {
                Process[] allProcess = Process.GetProcesses();//线程句柄集合
                string s_like = s_text.Trim().ToUpper();
                foreach (Process p in allProcess)
                {
                    if (p.MainWindowTitle.ToUpper().IndexOf(s_like) >= 0)
                    {

                        return p.MainWindowHandle;
                    }
                }
                return IntPtr.Zero;
            }
            catch
            {
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Collects the titles of visible top-level windows in enumeration order, skipping untitled
        /// windows and any title starting with "Program Manager".
        /// </summary>
        public List<string> GetVisibleWindowTitles()
        {
            List<string> programList = new List<string>();
  
            EnumWindows(delegate (IntPtr hWnd, IntPtr param)
            {
                if (IsWindowVisible(hWnd))
                {
                    int len = GetWindowTextLength(hWnd);
                    if (len > 0)
                    {
                        // Capacity len + 1 leaves room for the terminating null that GetWindowText
                        // writes, so the full title fits.
                        StringBuilder builder = new StringBuilder(len + 1);
                        GetWindowText(hWnd, builder, builder.Capacity);
                        String title = builder.ToString();
                        if (!string.IsNullOrEmpty(title) && !title.StartsWith("Program Manager")) 
                        {
                            programList.Add(title);                         
                        }
                    }
                }
                // Returning true keeps the enumeration going over all windows.
                return true;
            }, IntPtr.Zero); 

            return programList;
        }

        /// <summary>
        /// Starts Explorer on the folder unless a visible window title equals the folder's last
        /// name segment, ignoring case; a missing folder does nothing. Only the name is compared,
        /// so an open window for a different folder with the same name also stops it.
        /// </summary>
        public void OpenFolderInExplorer(string iconShowPath)
        {
           
            if (!Directory.Exists(iconShowPath))
            {
                return;
            }
            string currentDirectoryName = new DirectoryInfo(iconShowPath).Name;
            try
            {
                foreach (string s1 in GetVisibleWindowTitles())
                {
                    if (s1.ToLower() == currentDirectoryName.ToLower())
                    {
                        return;
                    }
                }

                Process.Start("explorer.exe", iconShowPath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes the first Explorer main window whose title, reduced by NormalizePathName, equals
        /// the reduced appTitle, and returns SendMessage's result as text. Otherwise it returns
        /// "null" for an empty appTitle, an exception message, or whatever tmp_s last held: "dddd"
        /// with no Explorer process, "zereo" when the last one had no main window, or the last
        /// title read.
        /// </summary>
        public string CloseExplorerWindowFor(string appTitle)
        {
            int WM_CLOSE = 16;
            string tmp_s = "dddd";
            if (string.IsNullOrEmpty(appTitle))
                return "null";

            string targetName = NormalizePathName(appTitle);

            foreach (Process proc in Process.GetProcessesByName("explorer"))
            {
                try
                {
                    if (proc.MainWindowHandle == new IntPtr(0))
                    {
                        tmp_s = "zereo";
                        continue;
                    }
                    tmp_s = proc.MainWindowTitle.Trim();
                    if (string.IsNullOrEmpty(tmp_s))
                        continue;

                    if (string.Equals(NormalizePathName(tmp_s), targetName, StringComparison.OrdinalIgnoreCase))
                    {
                        // SendMessage waits until the window has handled the message, so the
                        // returned value is the window's own answer.
                        int cg_iResu = SendMessage(proc.MainWindowHandle, WM_CLOSE, 0, 0);
                        return cg_iResu.ToString();


                    }

                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            return tmp_s;

        }

        /// <summary>
        /// Strips trailing slashes, takes the last segment and lower-cases it, so
        /// "C:\Docs\Reports\" and "reports" both give "reports".
        /// </summary>
        public string NormalizePathName(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return "";
            var p = filePath.TrimEnd('\\', '/');

            return Path.GetFileName(p).ToLower();
        }

        /// <summary>
        /// Extracts with entry names decoded as GBK and skips entries that would land outside
        /// saveDir. Under DotNetZip's default handling an existing target file makes Extract throw.
        /// Any exception abandons this pass, and unzipfile_bak redoes the whole extraction through
        /// a temporary folder, overwriting existing files.
        /// </summary>
        public void ExtractZip(string zipfname, string saveDir)
        {
            try
            {
                using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(zipfname, Encoding.GetEncoding("GBK")))
                {
                    foreach (ZipEntry e in zip)
                    {
                        if (!IsEntryInsideFolder(saveDir, e.FileName))
                        {
                            continue;
                        }
                        e.Extract(saveDir); //解压文件
                    }
                }

            }
            catch
            {
                unzipfile_bak(zipfname, saveDir);
            }
        }
        /// <summary>
        /// Resolves the entry against baseDir and accepts it only when the result stays under it;
        /// the root gets a trailing separator so "C:\out" does not accept "C:\out2\x". With root
        /// "C:\out\", "a\b.txt" stays inside and passes, while "..\x.txt" resolves to "C:\x.txt"
        /// and is rejected. An empty baseDir means the current directory, and any path error gives
        /// false.
        /// </summary>
        private static bool IsEntryInsideFolder(string baseDir, string entryName)
        {
            try
            {
                string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    root += Path.DirectorySeparatorChar;
                }
                string target = Path.GetFullPath(Path.Combine(root, entryName));
                return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Extracts into a sibling folder named saveDir + "_bak" + a yyyyMMddHHmmss timestamp. It
        /// then copies that folder's top-level files into saveDir and its subfolders through
        /// CopyDirectoryTree, overwriting in both cases. The temporary folder is deleted before and
        /// after, even when extraction fails.
        /// </summary>
        private void unzipfile_bak(string zipfname, string saveDir)
        {
            string s_fix = DateTime.Now.ToString("yyyyMMddHHmmss");
            string tmptoDir = saveDir + "_bak" + s_fix;
            DeletePath(tmptoDir);
            try
            {
                using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(zipfname, Encoding.GetEncoding("GBK")))
                {
                    foreach (ZipEntry e in zip)
                    {
                        if (!IsEntryInsideFolder(tmptoDir, e.FileName))
                        {
                            continue;
                        }
                        e.Extract(tmptoDir); //解压文件
                    }
                }

                DirectoryInfo TheFolder = new DirectoryInfo(tmptoDir);
                StringBuilder reb = new StringBuilder();

                // Only top-level files here; the next loop copies each subfolder whole.
                foreach (FileInfo NextFile in TheFolder.GetFiles("*.*", SearchOption.TopDirectoryOnly))
                {
                    CopyFileToFolder(NextFile.FullName, saveDir);
                }
                foreach (DirectoryInfo NextDir in TheFolder.GetDirectories())
                {
                    CopyDirectoryTree(NextDir.FullName, saveDir + "\\" + NextDir.Name);
                }

            }
            catch
            {


            }
            DeletePath(tmptoDir);

        }


        /// <summary>
        /// Adds a file at the archive root, or a folder by its contents, and stores entry names as
        /// GB2312; errors reach the caller. The password is set before adding because DotNetZip
        /// applies it only to entries added afterwards.
        /// </summary>
        public static void CreateZip(string srcDir, string zipfname, string mpas = "")
        {
            using (ZipFile zip = new ZipFile(zipfname, Encoding.GetEncoding("GB2312")))
            {
                if (mpas != "")
                {
                    zip.Password = mpas;
                }
                if (File.Exists(srcDir))
                {
                    zip.AddFile(srcDir, "");
                }
                else if (Directory.Exists(srcDir))
                {
                    zip.AddDirectory(srcDir);
                }
                zip.Save();
            }
        }
        /// <summary>
        /// Builds the relationship part path next to a package part: "word/document.xml" becomes
        /// "word\_rels\document.xml.rels".
        /// </summary>
        public static string GetRelsPath(string xmlfile1)
        {
            string tmp1 = xmlfile1.Replace("/", "\\").Replace("\\\\", "\\").Replace("\\\\", "\\");

            string dir1 = Path.GetDirectoryName(tmp1);
            string fname1 = Path.GetFileName(tmp1);

            return dir1 + "\\_rels\\" + fname1 + ".rels";
        }

        public static string ResolveRelativePath(string currentPath, string relativePath)
        {
            //本程序默认2个相对路径目录 ../  

            if (relativePath.IndexOf("file:///") == 0)
            {
                return relativePath.Replace("file:///", "");
            }


            string currentPath1 = currentPath.Replace("/", "\\");
            String relativePath1 = relativePath.Replace("/", "\\");
            if (relativePath1.Length < 5)
            {
                return "0";
            }
            String firstpath = Path.GetDirectoryName(currentPath1);
            if (firstpath.LastIndexOf("\\") <= 0)
            {
                return "1";
            }

            // This first step always drops one level, so a link without "..\" resolves against the
            // parent of currentPath's folder.
            firstpath = firstpath.Substring(0, firstpath.LastIndexOf("\\"));
            // Each of the two identical blocks handles one "..\"; any further "..\" stays in the
            // appended text.
            if (relativePath1.Substring(0, 3) == "..\\")
            {
                relativePath1 = StringHelper.fau(relativePath1, "..\\");

                if (firstpath.LastIndexOf("\\") <= 0)
                {
                    return "2";
                }
                firstpath = firstpath.Substring(0, firstpath.LastIndexOf("\\"));
            }

            if (relativePath1.Substring(0, 3) == "..\\")
            {
                relativePath1 = StringHelper.fau(relativePath1, "..\\");

                if (firstpath.LastIndexOf("\\") <= 0)
                {
                    return "3";
                }
                firstpath = firstpath.Substring(0, firstpath.LastIndexOf("\\"));
            }


            return firstpath + "\\" + relativePath1;

        }


        /// <summary>
        /// Returns 0 when the access gate is closed or any step fails, logging the error, and 1
        /// otherwise. A target file over 20480 bytes written less than 12000 seconds (120 * 100)
        /// ago is reused without downloading. The body streams in 1 KB chunks; Application.DoEvents
        /// keeps the UI responsive, and the optional progress bar tracks bytes only when the server
        /// sent a content length.
        /// </summary>
        public int DownloadFile(string s_url, string s_save, System.Windows.Forms.ProgressBar progressBar1)
        {

            if (GetAccessState() == 0)
                return 0;
            try
            {

                if (new FileHelper().GetFileSize(s_save) > 20480 && new FileHelper().GetFileAge(s_save, 0) < 120 * 100)
                {
                    return 1;
                }
                HttpWebRequest httpReq = (HttpWebRequest)WebRequest.Create(s_url);
                HttpWebResponse httpResp = (HttpWebResponse)httpReq.GetResponse();
                long contentLength = httpResp.ContentLength;


                if (progressBar1 != null && contentLength > 0)
                {
                    progressBar1.Maximum = (int)contentLength;
                }

                Stream netStream = httpResp.GetResponseStream();
                Stream fileStream = new FileStream(s_save, FileMode.Create);
                long totalDownloadedByte = 0;
                byte[] by1 = new byte[1024];
                int osize = netStream.Read(by1, 0, (int)by1.Length);
                while (osize > 0)
                {
                    totalDownloadedByte = osize + totalDownloadedByte;
                    Application.DoEvents();
                    fileStream.Write(by1, 0, osize);
                    if (progressBar1 != null && contentLength > 0)
                    {
                        progressBar1.Value = (int)totalDownloadedByte;
                    }
                    osize = netStream.Read(by1, 0, (int)by1.Length);
                }

                fileStream.Close();
                netStream.Close();


                // Success is logged with the target path and failure with the exception message,
                // both to downfile.log relative to the current directory.
                FileHelper.WriteLog("downfile.log", s_url, s_save);


            }
            catch (Exception errch)
            {
                FileHelper.WriteLog("downfile.log", s_url, errch.Message);

                return 0;
            }


            return 1;
        }
        /// <summary>
        /// Fetches text and saves it only when "sydalin" first appears at index 0 to 5, ignoring
        /// case; "◎" and "|" then become CRLF line breaks. A failed request closes the access gate
        /// and leaves the exception message as the text.
        /// </summary>
        public static void DownloadTextToFile(string purl1, string saveFile, string encoding = "GB2312")
        {
            string htmlstr1 = "NoData";
            if (GetAccessState() == 0)
                return;
            try
            {
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(purl1);
                HttpWebResponse rep = (HttpWebResponse)req.GetResponse();
                Encoding enc = GetEncoding(encoding);
                StreamReader streamReader = new StreamReader(rep.GetResponseStream(), enc);
                htmlstr1 = streamReader.ReadToEnd();
            }
            catch (Exception ex)
            {
                htmlstr1 = ex.Message;
                SetAccessState(0);
            }
            if (htmlstr1.ToLower().IndexOf("sydalin") >= 0 && htmlstr1.ToLower().IndexOf("sydalin") <= 5)
            {
                htmlstr1 = htmlstr1.Replace("◎", "\r\n");
                htmlstr1 = htmlstr1.Replace("|", "\r\n");

                try
                {
                    WriteTextFile(saveFile, htmlstr1, encoding);

                }
                catch
                {

                }
            }

        }


        /// <summary>
        /// Returns the trimmed body, "NoData" when the gate is already closed, or the trimmed
        /// exception message after a failure. A failure also closes the gate, so every later
        /// network call is blocked and GetAccessState reads 0.
        /// </summary>
        public static string DownloadText(string purl1, string encoding = "GB2312")
        {
            string htmlstr1 = "NoData";
            if (GetAccessState() == 0)
                return htmlstr1;
            try
            {
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(purl1);
                req.Timeout = 5000; // a host that can't be had fails before the registration dialog's 8 s count-down ends
                HttpWebResponse rep = (HttpWebResponse)req.GetResponse();
                Encoding enc = GetEncoding(encoding);
                StreamReader streamReader = new StreamReader(rep.GetResponseStream(), enc);
                htmlstr1 = streamReader.ReadToEnd();
            }
            catch (Exception ex)
            {
                htmlstr1 = ex.Message;
                SetAccessState(0);
            }



            return htmlstr1.Trim();

        }
       
        /// <summary>
        /// Opens the file on its own and reads all of it to decide, so each reader that uses this
        /// opens the file twice.
        /// </summary>
        public static Encoding DetectFileEncoding(string FILE_NAME)
        {
            System.IO.FileStream fs = new System.IO.FileStream(FILE_NAME, FileMode.Open, FileAccess.Read);
            Encoding r = DetectEncodingFromStream(fs);
            fs.Close();
            return r;
        }

        /// <summary>
        /// Reads the whole stream and picks UTF-8 when the bytes are valid UTF-8 or start with the
        /// UTF-8 byte order mark. Otherwise it picks UTF-16 big- or little-endian when a byte order
        /// mark is followed by the third byte the code checks (0x00 or 0x41), and GB2312 in all
        /// other cases. Plain ASCII passes the UTF-8 check, as does an empty file, since there is
        /// nothing to reject; closing the reader also closes fs.
        /// </summary>
        public static Encoding DetectEncodingFromStream(FileStream fs)
        {
            Encoding reT = Encoding.GetEncoding("GB2312");
            BinaryReader r = new BinaryReader(fs, System.Text.Encoding.Default);
            int i;
            // A length over int.MaxValue fails TryParse and leaves i at 0, so no bytes are read
            // and IsUTF8Bytes accepts the empty array, giving UTF-8.
            int.TryParse(fs.Length.ToString(), out i);
            byte[] ss = r.ReadBytes(i);
            if (IsUTF8Bytes(ss) || (ss.Length >= 3 && ss[0] == 0xEF && ss[1] == 0xBB && ss[2] == 0xBF))
            {
                reT = Encoding.UTF8;
            }
            else if (ss.Length >= 3 && ss[0] == 0xFE && ss[1] == 0xFF && ss[2] == 0x00)
            {
                reT = Encoding.BigEndianUnicode;
            }
            else if (ss.Length >= 3 && ss[0] == 0xFF && ss[1] == 0xFE && ss[2] == 0x41)
            {
                reT = Encoding.Unicode;
            }
            r.Close();
            return reT;

        }

        /// <summary>
        /// Checks that the bytes form well-formed UTF-8 lead and continuation sequences. The
        /// compound shift keeps only 8 bits, so a lead byte's run of 1 bits sets the character
        /// length: 0xE4 (11100100) shifts to 0xC8 and 0x90 with the top bit set, then to 0x20
        /// without, so the counter reaches 3. Two bytes of form 10xxxxxx must then follow, each
        /// lowering the counter. A byte of 0x80 or more with a single leading 1, such as 0x80, or
        /// with more than six, fails.
        /// </summary>
        private static bool IsUTF8Bytes(byte[] data)
        {
            int charByteCounter = 1; //计算当前正分析的字符应还有的字节数
            byte curByte; //当前分析的字节.
            for (int i = 0; i < data.Length; i++)
            {
                curByte = data[i];
                if (charByteCounter == 1)
                {
                    if (curByte >= 0x80)
                    {
                        //判断当前
                        while (((curByte <<= 1) & 0x80) != 0)
                        {
                            charByteCounter++;
                        }
                        //标记位首位若为非0 则至少以2个1开始 如:110XXXXX...........1111110X　
                        if (charByteCounter == 1 || charByteCounter > 6)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    //若是UTF-8 此时第一位必须为1
                    if ((curByte & 0xC0) != 0x80)
                    {
                        return false;
                    }
                    // Once the counter is back at 1, the next byte starts a new character.
                    charByteCounter--;
                }
            }
            return true;
        }


        /// <summary>
        /// Reads the HTML and lower-cases all of it, content included, and passes text starting
        /// with "&lt;!doctype" through StringHelper.fau with "&gt;". Every "xmlns" becomes "zxns",
        /// so the XML parser sees plain attributes rather than namespace declarations. The
        /// converted markup is written inside a &lt;zxrdxml&gt; root under an XML declaration, as
        /// UTF-8.
        /// </summary>
        public static void ConvertHtmlToXmlFile(string purl1, string toFile1)
        {
            string s_text = ReadAllText(purl1, "GB2312").ToLower();
            if (s_text.IndexOf("<!doctype") == 0)
            {
                s_text = StringHelper.fau(s_text, ">");
            }
            s_text = s_text.Replace("xmlns", "zxns");
            WriteTextFile(toFile1, "<?xml version='1.0' encoding='utf-8' ?>\r\n<zxrdxml>\r\n" + ConvertHtmlToXml(s_text) + "\r\n</zxrdxml>", "utf-8");


        }

        /// <summary>
        /// Parses HTML leniently with SgmlReader into an XmlDocument and returns the document
        /// element's children as indented XML, without the element's own tags. Blank input, or a
        /// document without a root element, gives an empty string.
        /// </summary>
        public static string ConvertHtmlToXml(string inputstr)
        {
            if (string.IsNullOrEmpty(inputstr.Trim()))
            {
                return string.Empty;
            }
            else
            {
                using (Sgml.SgmlReader reader = new Sgml.SgmlReader())
                {
                    reader.DocType = "HTML";
                    reader.InputStream = new System.IO.StringReader(inputstr);

                    using (System.IO.StringWriter writer = new System.IO.StringWriter())
                    {
                        using (XmlTextWriter xmlWriter = new XmlTextWriter(writer))
                        {
                            reader.WhitespaceHandling = WhitespaceHandling.None;

                            // indent the HTML output.
                            xmlWriter.Formatting = Formatting.Indented;

                            XmlDocument doc = new XmlDocument();

                            // load the Sgml reader.
                            doc.Load(reader);

                            if (doc.DocumentElement == null)
                                return string.Empty;
                            doc.DocumentElement.WriteContentTo(xmlWriter);
                            xmlWriter.Close();

                            return writer.ToString();
                        }
                    }
                }
            }
        }

     
         

        /// <summary>
        /// Returns true when the file cannot be opened with no sharing. That covers a file held by
        /// another process, but also any other open failure such as missing rights; a missing file
        /// gives false.
        /// </summary>
        public static bool IsFileLocked(string filePath)
        {
            bool result = true;
            if (!File.Exists(filePath))
            {
                return false;
            }
            //判断文件是否存在，不存在直接返回false
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
                //如果能打开说明文件没有占用 result为false
                result = false;
            }
            catch
            {
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Appends one line "time_logtype_logs" and empties the file once it passes 1,000,000
        /// bytes, so the log restarts rather than rotating. When the file name contains
        /// "errlog.txt" after its first character and the gate is not 0, the same data goes to the
        /// home server through DownloadText as query parameters. "logs\errlog.txt" qualifies, but
        /// the bare "errlog.txt" (index 0) does not; a failed upload closes the gate, and all
        /// errors are ignored.
        /// </summary>
        public static void WriteLog(string logfname, string logtype, string logs, string fulkhh = "", string pcode = "")
        {
            try
            {
                // Null extras become "NONE", while empty strings are sent as they are.
                if (fulkhh == null)
                {
                    fulkhh = "NONE";
                }
                if (pcode == null)
                {
                    pcode = "NONE";
                }
                // FileMode.Append creates the log file when it does not exist yet.
                FileStream fs1 = new FileStream(logfname, FileMode.Append);
                StreamWriter sw = new StreamWriter(fs1);
                sw.WriteLine(DateTime.Now.ToString() + "_" + logtype + "_" + logs);
                sw.Close();
                fs1.Close();
                if (File.Exists(logfname) && new System.IO.FileInfo(logfname).Length > 1000000)
                {
                    WriteTextFile(logfname, "", "GB2312");
                }



                if (logfname.IndexOf("errlog.txt") > 0 && GetAccessState() != 0)
                {
                    FileHelper.DownloadText(AppConfig.GetHomeUrl() + "Submit/errlog?lbl=" + logtype + "&log=" + logs + "&fulkhh=" + fulkhh + "&kmdm=" + pcode + "&bak=" + System.Windows.Forms.Application.ProductVersion);
                }
            }
            catch
            {
                
            }



        }
    }





}

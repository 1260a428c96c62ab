/*
 * Loads and caches the question-class list and makes sure each class's helper files and executable
 * are present on this machine. LoadQuestionClasses fills the AppConfig cache once. On that first
 * load it copies each class's special files, then runs CheckExecutablePaths, which reads the
 * freshly cached list and registers an executable for classes that have none. ResolveExecutable
 * finds that executable from the class header, a desktop shortcut, the startup folder or the
 * target directory. The header holds file paths or registry locations separated by '|'. The other
 * members filter the classes, list their codes and read a class's teaNo value.
 */
namespace Study.Catalog
{
    using AppCore;
    using App.Exam3;
    using App.Registry;
    using App.Settings2;
    using ClassConfig;
    using dn;
    using ExamFiles;
    using FileIO;
    using FileSync;
    using QuestionBank;
    using Shortcuts;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class QuestionCatalog
    {
        /// <summary>
        /// Returns the cached classes when AppConfig holds at least one. Otherwise it loads them; a
        /// null load returns null and caches nothing, so the next call tries again.
        /// </summary>
        public List<ClassSettings> LoadQuestionClasses()
        {
            if ((AppConfig.GetQuestionClasses() == null) || (AppConfig.GetQuestionClasses().Count < 1))
            {
                // The exam configuration is reloaded when it is missing or its subject is empty,
                // and this happens before the class XML list is read.
                if ((AppConfig.GetExamConfig() == null) || (AppConfig.GetExamConfig().subject == ""))
                {
                    AppConfig.SetExamConfig(new ExamConfigLoader().LoadExamConfig());
                }
                List<ClassSettings> list = new QuestionLoader().getAllQuesClassXmlList();
                if (list == null)
                {
                    return null;
                }
                foreach (ClassSettings item in list)
                {
                    // Each class gets its notes from its template and header, then its special
                    // files are checked and copied, which may download archives.
                    item.SetNotes(new QuestionLoader().NormalizeAppName(item.GetTemplate(), item.GetHeader()));
                    this.copySpecialFileList(item);
                }
                // Caching must come first, because CheckExecutablePaths iterates
                // AppConfig.GetQuestionClasses and would not see the new list before this call.
                AppConfig.SetQuestionClasses(list);
                this.CheckExecutablePaths();
                return list;
            }
            return AppConfig.GetQuestionClasses();
        }

        public List<string> GetClassCodes()
        {
            // Cached tags are reused only when there are more than one; with zero or one tag the
            // codes are rebuilt from the classes.
            if ((AppConfig.GetTags() != null) && (AppConfig.GetTags().Count > 1))
            {
                return AppConfig.GetTags();
            }
            List<ClassSettings> list = this.LoadQuestionClasses();
            List<string> list2 = new List<string>();
            // Any exception, such as the one foreach throws on a null class list, is swallowed,
            // and the list built so far is returned without being cached.
            try
            {
                foreach (ClassSettings item in list)
                {
                    string qClass = item.qClass;
                    // Codes shorter than three characters are left out, e.g. "AB" is skipped and
                    // "ABC" is kept.
                    if (qClass.Length >= 3)
                    {
                        list2.Add(qClass);
                    }
                }
                AppConfig.SetTags(list2);
            }
            catch
            {
            }
            return list2;
        }

        public static ClassSettings FindQuestionClass(string qClass)
        {
            if (qClass == null)
            {
                return null;
            }
            return QuestionLoader.FindQuestionClass(qClass);
        }

        /// <summary>
        /// avail0 "0" returns every distinct class. Any other value keeps only classes whose source
        /// directory does not start with it, e.g. "x" drops "x/1" but keeps "a/x". An empty avail0
        /// keeps none, since IndexOf("") is 0.
        /// </summary>
        public List<ClassSettings> FilterClasses(string avail0)
        {
            List<ClassSettings> list = new QuestionLoader().GetDistinctClasses();
            if (avail0 == "0")
            {
                return list;
            }
            List<ClassSettings> list2 = new List<ClassSettings>();
            foreach (ClassSettings item in list)
            {
                if (item.GetSourceDir().IndexOf(avail0) != 0)
                {
                    list2.Add(item);
                }
            }
            return list2;
        }

        /// <summary>
        /// A null class registers nothing and returns 0; otherwise the result of RegisterExecutable
        /// is returned.
        /// </summary>
        public int SaveExecutablePath(string qClass, string qFileString)
        {
            if (qClass == null)
            {
                return 0;
            }
            return new QuestionLoader().RegisterExecutable(qClass, qFileString);
        }

        public static bool IsSpecialClass(string qClass)
        {
            return QuestionLoader.IsChoiceClass(qClass);
        }

        /// <summary>
        /// Does nothing until the class list is cached. For each class that passes the filter below
        /// and has no stored path, it resolves an executable and saves it only if that file exists.
        /// </summary>
        public void CheckExecutablePaths()
        {
            if (AppConfig.GetQuestionClasses() != null)
            {
                foreach (ClassSettings item in AppConfig.GetQuestionClasses())
                {
                    string qClass = item.qClass;
                    string str3 = StringHelper.far(qClass, 1);
                    // Skipped: choice classes, class "R", and classes whose
                    // StringHelper.far(qClass, 1) is I, U, V, X, Y or Z.
                    if (!IsSpecialClass(qClass) && (((qClass != "R") && (str3 != "I")) && (((str3 != "U") && (str3 != "V")) && ((str3 != "X") && (str3 != "Y")))) && (str3 != "Z"))
                    {
                        string str4 = new QuestionLoader().ResolveExePath(qClass, "");
                        // A stored path of three characters or fewer counts as unset.
                        if (str4.Length <= 3)
                        {
                            str4 = this.ResolveExecutable(qClass);
                            if (File.Exists(str4))
                            {
                                this.SaveExecutablePath(qClass, str4);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns "" for a null or empty class. Otherwise it returns the path reached by the steps
        /// below, which may still not exist when none of them succeeds.
        /// </summary>
        public string ResolveExecutable(string qClass)
        {
            if ((qClass == null) || (qClass == ""))
            {
                return "";
            }
            ClassSettings qX = FindQuestionClass(qClass);
            string startInPath = qX.GetHeader();
            string str3 = "";
            // A header shorter than 10 trimmed characters is not searched, unless
            // StringHelper.far(qClass, 1) is "N"; in that case even a short header goes to the '|'
            // split.
            if (((startInPath ?? "").Trim().Length < 10) && (StringHelper.far(qClass, 1) != "N"))
            {
                // First tries a desktop shortcut whose target contains the lowercased template
                // name, then the template file in the startup folder.
                str3 = this.FindShortcutTarget(qX.GetTemplate().ToLower());
                if (!File.Exists(str3))
                {
                    string str4 = Application.StartupPath + @"\" + qX.GetTemplate().Trim();
                    if (File.Exists(str4))
                    {
                        str3 = str4;
                    }
                }
            }
            else
            {
                // Entries are tried in order. An entry that is an existing file is returned at
                // once; otherwise it is read as a registry location.
                string[] strArray = startInPath.Split(new char[] { '|' });
                for (int i = 0; i < strArray.Length; i++)
                {
                    if (File.Exists(strArray[i]))
                    {
                        return strArray[i];
                    }
                    string str5 = "";
                    string str6 = "";
                    // With a '+' after the first character, the registry path comes from
                    // StringHelper.fas and a suffix, prefixed with a backslash, from
                    // StringHelper.fau, both given the entry and "+". Without a '+', the whole
                    // entry is the path.
                    if (strArray[i].IndexOf("+") > 0)
                    {
                        str5 = StringHelper.fas(strArray[i], "+");
                        str6 = @"\" + StringHelper.fau(strArray[i], "+");
                    }
                    else
                    {
                        str5 = strArray[i];
                        str6 = "";
                    }
                    // A registry value counts as found unless it is "none" or shorter than two
                    // characters; the value is lowercased before use.
                    string str7 = new RegistryHelper().ReadRegistryValueFromPath(str5).ToLower();
                    if ((str7 != "none") && (str7.Length >= 2))
                    {
                        str3 = str7 + str6;
                        // Pushing i past the end stops the loop at the first value found.
                        i = strArray.Length + 3;
                    }
                    else if ((str5.ToUpper().IndexOf(@"HKEY_LOCAL_MACHINE\SOFTWARE\") >= 0) && (str5.IndexOf(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\") < 0))
                    {
                        // HKEY_LOCAL_MACHINE\SOFTWARE paths are retried once under Wow6432Node,
                        // where 64-bit Windows keeps 32-bit programs' keys, unless the path
                        // already names that node.
                        str5 = str5.Replace(@"HKEY_LOCAL_MACHINE\SOFTWARE\", @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\");
                        str7 = new RegistryHelper().ReadRegistryValueFromPath(str5).ToLower();
                        if ((str7 != "none") && (str7.Length >= 2))
                        {
                            str3 = str7 + str6;
                            i = strArray.Length + 3;
                        }
                    }
                }
                if (str3 != "")
                {
                    // A value that contains the template name or ".exe" after its first character
                    // is treated as a command line. Any other value is treated as a folder, and
                    // the template name is appended.
                    if ((str3.ToLower().IndexOf(qX.GetTemplate().ToLower()) > 0) || (str3.ToLower().IndexOf(".exe") > 0))
                    {
                        // The value is split on double quotes, and the first piece containing the
                        // template name wins. The last piece for which StringHelper.fat gives
                        // ".exe" is kept as a fallback in case the chosen path is not a file. E.g.
                        // "c:\app\tool.exe" in quotes followed by /x, with template tool.exe,
                        // yields c:\app\tool.exe.
                        string[] strArray2 = str3.ToLower().Split(new char[] { '"' });
                        string str9 = "";
                        for (int j = 0; j < strArray2.Length; j++)
                        {
                            if (strArray2[j].IndexOf(qX.GetTemplate().ToLower()) > 0)
                            {
                                str3 = strArray2[j];
                                j = strArray2.Length + 2;
                            }
                            else if (StringHelper.fat(strArray2[j], 4) == ".exe")
                            {
                                str9 = strArray2[j];
                            }
                        }
                        if (!File.Exists(str3))
                        {
                            str3 = str9;
                        }
                    }
                    else
                    {
                        str3 = str3 + @"\" + qX.GetTemplate();
                    }
                    // Collapses the doubled backslashes left by joining.
                    str3 = str3.Replace(@"\\", @"\");
                }
            }
            // Last resort: the class target directory value, used as a full path or relative to
            // the startup folder, when it names an existing file.
            if (!File.Exists(str3))
            {
                if (File.Exists(qX.GetTargetDir()))
                {
                    str3 = qX.GetTargetDir();
                }
                else if (File.Exists(Application.StartupPath + @"\" + qX.GetTargetDir()))
                {
                    str3 = Application.StartupPath + @"\" + qX.GetTargetDir();
                }
            }
            return str3;
        }

        /// <summary>
        /// Scans the current user's desktop .lnk files through Windows Script Host and returns the
        /// target of the first one whose lowercased target contains softID. With no match it
        /// returns the lowercased softID itself, which the caller then tests with File.Exists.
        /// </summary>
        private string FindShortcutTarget(string softID)
        {
            string str = softID.ToLower();
            string[] files = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "*.lnk");
            if ((files != null) && (files.Length != 0))
            {
                foreach (string str2 in files)
                {
                    IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut) new IWshRuntimeLibrary.WshShellClass().CreateShortcut(str2);
                    if (shortcut.TargetPath.ToLower().IndexOf(str) >= 0)
                    {
                        return shortcut.TargetPath;
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Keeps a class's special files in the startup folder in step with the server, as listed
        /// in objQC.specialFiles; a value of ten characters or fewer does nothing.
        /// </summary>
        public void copySpecialFileList(ClassSettings objQC)
        {
            string qClass = objQC.qClass;
            string specialFiles = objQC.specialFiles;
            if (specialFiles.Length > 10)
            {
                // StringHelper.fbm is given '~' for the entries and '-' for each entry's fields.
                // Field 0 is used as the server file, field 1 as the local file name, field 2 as
                // an action flag and field 3 as the shortcut name.
                foreach (string str3 in StringHelper.fbm(specialFiles, 0, '~'))
                {
                    List<string> list = StringHelper.fbm(str3, 4, '-');
                    string str4 = Application.StartupPath + @"\" + list[1];
                    string str5 = FileHelper.ComputeFileMd5(str4);
                    string str6 = ExamFilePaths.BuildArchivePath(list[0], qClass);
                    string str7 = FileDownloader.GetXmlFieldValue(list[0], qClass, 0);
                    // The local file is replaced only when its MD5 differs from the value
                    // GetXmlFieldValue reads for the server file. The archive is downloaded first
                    // only if it is not already on disk, and that download is logged to
                    // loadlog.txt.
                    if (str5 != str7)
                    {
                        if (!File.Exists(str6))
                        {
                            FileHelper.WriteLog(Application.StartupPath + @"\loadlog.txt", "copy_SpecialFileList", str6, string.Empty, string.Empty);
                            FileDownloader.DownloadFile(list[0], qClass, 0);
                        }
                        FileHelper.CopyFileToFolder(str6, Application.StartupPath, list[1]);
                        // A copied executable with no .config file gets a copy of
                        // zxrdexam.exe.config under its own name.
                        if ((StringHelper.fat(list[1], 4) == ".exe") && !File.Exists(Application.StartupPath + @"\" + list[1] + ".config"))
                        {
                            FileHelper.CopyFileToFolder(Application.StartupPath + @"\zxrdexam.exe.config", Application.StartupPath, list[1] + ".config");
                        }
                    }
                    // These run whether or not a refresh happened. Flag "1" makes a desktop
                    // shortcut to the local file when that file exists. Flag "R" unpacks the
                    // archive into a temporary folder under the data directory, copies its tree
                    // into the startup folder and deletes the folder.
                    if ((list[2] == "1") && File.Exists(str4))
                    {
                        new ShortcutCreator().CreateDesktopShortcut(list[3], str4, null, null);
                    }
                    else if (list[2] == "R")
                    {
                        string dir = AppConfig.GetDataDirectory() + new StringHelper().fdb() + StringHelper.fcf(8);
                        new FileHelper().ExtractZip(str6, dir);
                        FileHelper.CopyDirectoryTree(dir, Application.StartupPath);
                        FileHelper.DeletePath(dir);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the first line of the class's range file as GB2312. When AppConfig.GetAppClass is
        /// 1 and the legacy uSelf setting is "1", a legacy setting replaces that line. The result
        /// is StringHelper.fau at the "&lt;class&gt;-teaNo:" marker, or StringHelper.fdo of the
        /// class choices when the marker is absent.
        /// </summary>
        public string GetTeaNumber(ClassSettings qClass)
        {
            string str = FileHelper.ReadFirstLine(new ExamFilePaths().GetRangeFilePath(qClass.qClass), "GB2312");
            if ((AppConfig.GetAppClass() == 1) && (SettingsService.ReadLegacySetting("uSelf") == "1"))
            {
                // The setting key uses the trimmed, uppercased class code, while the marker
                // searched below uses the code exactly as stored.
                str = SettingsService.ReadLegacySetting(qClass.qClass.Trim().ToUpper() + "-teaNo");
            }
            string str3 = "";
            if (str.IndexOf(qClass.qClass + "-teaNo:") >= 0)
            {
                str3 = StringHelper.fau(str, qClass.qClass + "-teaNo:");
            }
            else
            {
                str3 = StringHelper.fdo(qClass.GetChoices());
            }
            return str3;
        }

        /// <summary>
        /// Converts the string from GetTeaNumber through StringHelper.fdn.
        /// </summary>
        public List<int> GetTeaNumberList(ClassSettings qClass)
        {
            return StringHelper.fdn(this.GetTeaNumber(qClass));
        }
    }
}

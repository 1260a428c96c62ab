/*
 * Prepares a question's working files before it is attempted. InstallResource clears per-question
 * data for some class letters and downloads the listed archives. It then runs each task line from
 * qInit, or from a referenced file, through ApplyTask, first storing the question index in
 * AppConfig for ResolveTargetPath and the MH/MI tasks to read back. A task line names a two-letter
 * operation, an optional target prefix that ResolveTargetPath resolves, and a file name with an
 * optional '#' argument.
 */
namespace Study.Downloads
{
    using AppCore;
    using App.Exam.Config;
    using App.Settings2;
    using dn;
    using ExamFiles;
    using FileIO;
    using FileSync;
    using QuestionBank;
    using QuestionLoading;
    using Shortcuts;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class ResourceInstaller
    {
        /// <summary>
        /// Returns 0 for null settings and 1 when there is nothing to install: a non-choice class
        /// with no directory, or qInit missing or shorter than four characters. Otherwise it
        /// returns the value from DownloadFiles.
        /// </summary>
        public int InstallResource(ExamSettings qsxxxq)
        {
            int num = 0;
            if (qsxxxq == null)
            {
                return num;
            }
            string caption = qsxxxq.GetDirectory();
            string str2 = caption;
            if (((str2 ?? "").Trim() == "") && !QuestionLoader.IsChoiceClass(qsxxxq.qClass))
            {
                return 1;
            }
            // The exam directory is created when it is named but missing.
            if (((str2 ?? "").Trim() != "") && !Directory.Exists(caption))
            {
                Directory.CreateDirectory(caption);
            }
            string str3 = qsxxxq.qClass.Substring(0, 1);
            // Classes starting with N or M get their ie_ or im_ data folder for this index deleted
            // and recreated, and Y classes lose their iblank_ text file. This runs before the
            // qInit checks, so it happens even when no tasks follow.
            if ((str3 == "N") || (str3 == "M"))
            {
                string fileName = AppConfig.GetDataDirectory() + "ie_" + qsxxxq.GetIndex();
                if (str3 == "M")
                {
                    fileName = AppConfig.GetDataDirectory() + "im_" + qsxxxq.GetIndex();
                }
                FileHelper.DeletePath(fileName);
                FileHelper.EnsureDirectory(fileName);
            }
            else if (str3 == "Y")
            {
                FileHelper.DeletePath(AppConfig.GetDataDirectory() + "iblank_" + qsxxxq.GetIndex() + ".txt");
            }
            if (qsxxxq.qInit == null)
            {
                return 1;
            }
            if (qsxxxq.qInit.Length < 4)
            {
                return 1;
            }
            num = DownloadFiles(qsxxxq.GetOptions(), qsxxxq.qClass);
            // Task lines are separated by "◎", with empty pieces dropped. A qInit starting with
            // "REFER@" instead takes every non-empty line of the zxrditdata file named by the text
            // after those six characters.
            List<string> list = new List<string>(qsxxxq.qInit.Split(new string[] { "◎" }, StringSplitOptions.RemoveEmptyEntries));
            if (qsxxxq.qInit.Trim().IndexOf("REFER@") == 0)
            {
                list = FileHelper.ReadAllNonEmptyLines(AppConfig.GetTempPath() + @"\zxrditdata\" + qsxxxq.qInit.Trim().Substring(6) + ".rar", "GB2312");
            }
            foreach (string str4 in list)
            {
                // The index is stored before each task because ResolveTargetPath replaces [qno]
                // with it and the MH and MI tasks look up the current question by it.
                AppConfig.SetQuestionIndex(qsxxxq.GetIndex());
                this.ApplyTask(caption, str4, qsxxxq.qClass);
            }
            return num;
        }

        /// <summary>
        /// Returns 3 for an empty or null list and -2 after logging any exception. Otherwise it
        /// returns the sum of the DownloadFile results, so results of zero or less lower the total.
        /// </summary>
        private static int DownloadFiles(List<string> downFileString, string qcString)
        {
            int num = 0;
            try
            {
                if ((downFileString == null) || (downFileString.Count < 1))
                {
                    return 3;
                }
                foreach (string str in downFileString)
                {
                    string serverFileString = str.Trim();
                    string v = StringHelper.fbh(serverFileString);
                    // An archive already on disk is skipped unless AppConfig.GetAppClass is 1.
                    // Entries are downloaded only when they equal their StringHelper.fbh value and
                    // the class string does not contain "NULL".
                    if (!File.Exists(ExamFilePaths.BuildArchivePath(serverFileString, qcString)) || (AppConfig.GetAppClass() == 1))
                    {
                        if ((serverFileString == v) && (qcString.IndexOf("NULL") < 0))
                        {
                            int result = FileDownloader.DownloadFile(serverFileString, qcString, 0);
                            if (result <= 0)
                            {
                                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "downFile：" + result + " ", serverFileString, string.Empty, string.Empty);
                            }
                            num += result;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "downFile", exception.Message, string.Empty, string.Empty);
                return -2;
            }
            return num;
        }

        /// <summary>
        /// Turns a task's directory part into a folder path ending in one backslash, with the first
        /// character choosing the base. "$" or "^" means the data directory, and every occurrence
        /// is replaced. "!" means the startup folder, ";" the cache path and "&amp;" the class data
        /// folder. "*" means a folder under the userSet2Path setting, and "~" the parent of
        /// StringHelper.fba of skDir. Anything else is relative to skDir, and an empty value is
        /// skDir itself.
        /// </summary>
        public static string ResolveTargetPath(string skDir, string skt0, string qcString)
        {
            // Example: skDir "C:/exam" and skt0 "sub" give the base "C:\exam\" and then
            // "C:\exam\sub\". The final join adds a second backslash, which Replace collapses back
            // to "C:\exam\sub\".
            string str = skDir + @"\";
            str = str.Replace("/", @"\");
            str = str.Replace(@"\\", @"\");
            string str2 = skt0.Trim();
            // [qno] becomes StringHelper.fcn of the question index stored by InstallResource.
            if (str2.IndexOf("[qno]") >= 0)
            {
                string str3 = StringHelper.fcn(AppConfig.GetQuestionIndex()).Trim();
                str2 = str2.Replace("[qno]", str3);
            }
            if (str2.Length < 1)
            {
                str2 = str;
            }
            else if ((str2.Substring(0, 1) == "$") || (str2.Substring(0, 1) == "^"))
            {
                str2 = str2.Replace("$", AppConfig.GetDataDirectory());
                str2 = str2.Replace("^", AppConfig.GetDataDirectory());
            }
            else if (str2.Substring(0, 1) == "!")
            {
                str2 = str2.Replace("!", Application.StartupPath + @"\");
            }
            else if (str2.Substring(0, 1) == ";")
            {
                str2 = str2.Replace(";", AppConfig.GetCachePath());
            }
            else if (str2.Substring(0, 1) == "&")
            {
                str2 = str2.Replace("&", ExamFilePaths.GetDataFolder(qcString));
            }
            else if (str2.Substring(0, 1) == "*")
            {
                str2 = SettingsService.ReadSetting("userSet2Path") + @"\" + str2.Substring(1) + @"\";
            }
            else if (str2.Substring(0, 1) == "~")
            {
                string str4 = StringHelper.fba(skDir, '\\');
                str4 = Directory.GetParent(str4).FullName;
                if (str2.Length > 1)
                {
                    str2 = str4 + @"\" + str2.Substring(1) + @"\";
                }
                else
                {
                    str2 = str4 + @"\";
                }
            }
            else
            {
                str2 = str + str2 + @"\";
            }
            return (str2 + @"\").Replace(@"\\", @"\");
        }

        /// <summary>
        /// Null lines, lines under four trimmed characters and lines starting with "****" are
        /// ignored. The first two characters are the code, text from position 2 up to an '@' at
        /// position 2 or later is the target, and the rest is the name. E.g. "MDsub@logs" creates
        /// skDir\sub\logs.
        /// </summary>
        private void ApplyTask(string skDir, string aTask, string qcString)
        {
            if (aTask == null)
            {
                return;
            }
            string str = aTask.Trim();
            if (str.Length < 4)
            {
                return;
            }
            if (str.Substring(0, 4) == "****")
            {
                return;
            }
            string str2 = str.Substring(0, 2);
            int index = str.IndexOf("@");
            string skt = "";
            string str4 = str.Substring(2);
            if (index >= 2)
            {
                skt = str.Substring(2, index - 2);
                str4 = str.Substring(index + 1);
            }
            string skDir1 = ResolveTargetPath(skDir, skt, qcString);
            string str6 = "";
            string skt1 = "";
            // The name and argument come from StringHelper.fas and StringHelper.fau at '#', but
            // only when the whole line has a '#' after position 2.
            if (str.IndexOf("#", 2) > 2)
            {
                str6 = StringHelper.fas(str4, "#");
                skt1 = StringHelper.fau(str4, "#");
            }
            else
            {
                str6 = str4;
                skt1 = "";
            }
            // Except for classes starting with G, '|' in the argument becomes a line break; '↓'
            // always does.
            if (qcString.Substring(0, 1) != "G")
            {
                skt1 = skt1.Replace("|", "\r\n");
            }
            skt1 = skt1.Replace("↓", "\r\n");
            switch (str2)
            {
                case "MD":
                    if (!Directory.Exists(skDir1 + str6))
                    {
                        Directory.CreateDirectory(skDir1 + str6);
                    }
                    break;

                case "CF":
                    FileHelper.CopyFileToFolder(ExamFilePaths.GetDataFolder(qcString) + skt1, skDir1, str6);
                    break;

                case "MF":
                case "MG":
                case "MH":
                case "MI":
                case "MU":
                case "MV":
                case "MW":
                case "MX":
                case "MY":
                case "MZ":
                {
                    // MF to MZ write the argument as a text file. MH and MI first replace path
                    // tokens using the current question's settings. MG, MI, MX, MY and MZ write
                    // UTF-8, and the others write GB2312.
                    string str7 = skt1;
                    if ((str2 == "MH") || (str2 == "MI"))
                    {
                        ExamSettings settings = AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()];
                        if (settings != null)
                        {
                            str7 = new QuestionBuilder().ReplacePathTokens(skt1, settings, false);
                        }
                    }
                    string encoding = "GB2312";
                    if (((str2 == "MG") || (str2 == "MI")) || ((str2 == "MX") || (str2 == "MY")) || (str2 == "MZ"))
                    {
                        encoding = "utf-8";
                    }
                    // MU to MZ prepend the first line of a header archive named after the
                    // operation code, downloading it when missing, with '↓' turned into line
                    // breaks.
                    if ((((str2 == "MU") || (str2 == "MV")) || ((str2 == "MW") || (str2 == "MX"))) || (str2 == "MY") || (str2 == "MZ"))
                    {
                        string path = AppConfig.GetTempPath() + @"\zxrditdata\2631" + str2 + ".rar";
                        if (!File.Exists(path))
                        {
                            FileDownloader.DownloadFile("2631" + str2, qcString, 0);
                        }
                        str7 = FileHelper.ReadFirstLine(path, "GB2312").Replace("↓", "\r\n") + "\r\n" + str7;
                    }
                    FileHelper.WriteTextFile(skDir1 + str6, str7, encoding);
                    // File.SetAttributes replaces the whole attribute set, so when the argument
                    // names several of these words the last one applied wins; e.g. ReadOnly and
                    // Hidden leave the file only Hidden.
                    if (skt1.IndexOf("Normal") >= 0)
                    {
                        File.SetAttributes(skDir1 + str6, FileAttributes.Normal);
                    }
                    if (skt1.IndexOf("ReadOnly") >= 0)
                    {
                        File.SetAttributes(skDir1 + str6, FileAttributes.ReadOnly);
                    }
                    if (skt1.IndexOf("Hidden") >= 0)
                    {
                        File.SetAttributes(skDir1 + str6, FileAttributes.Hidden);
                    }
                    break;
                }

                case "ML":
                    // Passes the target folder, the name and the argument joined to the startup
                    // folder to CreateShortcut2.
                    new ShortcutCreator().CreateShortcut2(skDir1, str6, Application.StartupPath + @"\" + skt1, null, null);
                    break;

                case "DE":
                    FileHelper.DeletePath(skDir1 + str6);
                    break;

                case "RR":
                    // Unpacks the argument archive from the class data folder into a temporary
                    // folder, copies its tree into the target and deletes the temporary folder;
                    // any failure is ignored.
                    try
                    {
                        string dir = AppConfig.GetDataDirectory() + new StringHelper().fdb() + StringHelper.fcf(8);
                        new FileHelper().ExtractZip(ExamFilePaths.GetDataFolder(qcString) + skt1, dir);
                        FileHelper.CopyDirectoryTree(dir, skDir1);
                        FileHelper.DeletePath(dir);
                    }
                    catch
                    {
                    }
                    break;
            }
            // Every task that gets this far, unknown codes included, overwrites initpath.ini in
            // the working directory, so the file ends up holding the last task's path.
            FileHelper.WriteTextFile("initpath.ini", skDir1 + str6, "GB2312");
        }
    }
}

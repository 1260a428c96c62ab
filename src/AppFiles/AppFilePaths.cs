/*
 * Resolves the names of the application's ini and text files, mostly through
 * ExamFilePaths.GetStartupFilePath, and reads or writes a few of them as GB2312 text, using only
 * the first line. Each getter builds a fresh ExamFilePaths, so calls share no state and can run in
 * any order. StartSqlServiceIfNeeded scans running processes and launches a batch file beside the
 * executable when no match is found. SavePlayerPath and LoadPlayerPath keep one path in both a
 * file and a current-user registry value. SyncConnectConfig reconciles three connection files by
 * validity and write time. ReadPort and ReadWebPort fall back to fixed defaults for short or
 * out-of-range values.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using FileIO;
using dn;
using cc;
using AppCore;
using ExamFiles;
using App.Registry;

namespace AppFiles
{
    /// <summary>
    /// 系统全局文件
    /// </summary> 
    public class AppFilePaths
    {
        /// <summary>
        /// 数据库服务未运行时启动
        /// </summary>
        public void StartSqlServiceIfNeeded()
        {
            // Stays false unless some process name, lowercased, contains the fixed substring. If
            // enumeration throws, the flag keeps whatever the loop had already set, and the batch
            // start below still runs.
            bool isRunning = false;
            try
            {
                foreach (Process proc in Process.GetProcesses())
                {
                    // This is a substring match, so any process whose name merely contains the
                    // text counts. The loop does not stop at the first hit.
                    if (proc.ProcessName.ToLower().IndexOf("zxsqld") >= 0)
                    {
                        isRunning = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An enumeration failure is only logged, with the PC serial and subject code; the
                // caller is not told.
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "startd", ex.Message, AppConfig.GetPcRecord().pcNumZcm, AppConfig.GetSubjectCode());
            }
            if (!isRunning)
            {
                // The batch file must sit directly in the executable's folder. If it is missing,
                // nothing is started and no error is raised.
                string batPath = System.Windows.Forms.Application.StartupPath + "\\startsql.bat";
                if (File.Exists(batPath))
                {
                    Process startProc = new Process();
                    startProc.StartInfo.RedirectStandardOutput = true;
                    startProc.StartInfo.RedirectStandardError = true;
                    // UseShellExecute must be false for the redirect flags to be allowed. Together
                    // with CreateNoWindow and the hidden style, the script runs without a visible
                    // console. The process is not waited on, so the method returns as soon as it
                    // starts.
                    startProc.StartInfo.UseShellExecute = false;
                    startProc.StartInfo.CreateNoWindow = true;
                    startProc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    startProc.StartInfo.FileName = batPath;
                    startProc.StartInfo.Arguments = "";
                    startProc.Start();
                }
            }
        }

        /// <summary>
        /// ico路径
        /// </summary>
        public string GetIconPath()
        {
            return new ExamFilePaths().GetStartupFilePath("itdata.ico");
        }

        /// <summary>
        /// 连接配置路径
        /// </summary>
        public string GetConnectIniPath()
        {
            return new ExamFilePaths().GetStartupFilePath("connect.ini");
        }

        /// <summary>
        /// urlConnectBak 备份
        /// </summary>
        public string GetConnectBackupPath()
        {
            return new ExamFilePaths().GetStartupFilePath("connectbak.ini");
        }

        /// <summary>
        /// udpIpPath
        /// </summary>
        public string GetUdpIpPath()
        {
            return new ExamFilePaths().GetStartupFilePath("udpip.ini");
        }

        /// <summary>
        /// 端口路径
        /// </summary>
        public string GetPortPath()
        {
            return new ExamFilePaths().GetStartupFilePath("port.ini");
        }
        /// <summary>
        /// keyPortconnectWeb
        /// </summary>
        public string GetWebPortPath()
        {
            return new ExamFilePaths().GetStartupFilePath("webport.ini");
        }

        /// <summary>
        /// schoolppath
        /// </summary>
        public string GetSchoolPath()
        {
            return new ExamFilePaths().GetStartupFilePath("school.txt");
        }

        /// <summary>
        /// schoolppathWeb
        /// </summary>
        public string GetSchoolHtmlPath()
        {
            // Unlike the other getters, this path is built straight from the startup folder into
            // its html subfolder instead of going through ExamFilePaths.
            return System.Windows.Forms.Application.StartupPath + "\\html\\school.txt";
        }
        /// <summary>
        /// ksnamepath
        /// </summary>
        public string GetKsNamePath()
        {
            return new ExamFilePaths().GetStartupFilePath("ksname.txt");
        }

        /// <summary>
        /// 考试开始时间
        /// </summary>
        /// <returns></returns>
        public string GetStartTimePath()
        {
            return new ExamFilePaths().GetStartupFilePath("StartTime.txt");
        }

        /// <summary>
        /// 服务器时间
        /// </summary>
        /// <returns></returns>
        public string GetSerTimePath()
        {
            return new ExamFilePaths().GetStartupFilePath("SerTime.txt");
        }

        /// <summary>
        /// 当前时间
        /// </summary>
        /// <returns></returns>
        public string GetSerNowTimePath()
        {
            return new ExamFilePaths().GetStartupFilePath("SerNowTime.txt");
        }

        /// <summary>
        /// userTimespath 次数path
        /// </summary>
        public string GetUTimesPath()
        {
            return new ExamFilePaths().GetStartupFilePath("utimes.ini");
        }

        /// <summary>
        /// UstimesPath 次数path
        /// </summary>
        public string GetUsTimePath()
        {
            return new ExamFilePaths().GetStartupFilePath("ustime.ini");
        }
        /// <summary>
        /// 读取 ustime 值
        /// </summary>
        public int ReadUsTime()
        {
            // Parses the first line of ustime.ini with StringHelper.getIntFromString. What a blank
            // or non-numeric line yields depends on that helper.
            return StringHelper.getIntFromString(FileHelper.ReadFirstLine(GetUsTimePath(), "GB2312"));
        }

        /// <summary>
        /// onOfflinepath
        /// </summary>
        public string GetOnOfflinePath()
        {
            return new ExamFilePaths().GetStartupFilePath("onoffline.ini");
        }

        /// <summary>
        /// examSizepath
        /// </summary>
        public string GetExamFontSizePath()
        {
            return new ExamFilePaths().GetStartupFilePath("examfontsize.ini");
        }

        /// <summary>
        /// examFontpath
        /// </summary>
        public string GetExamFontNamePath()
        {
            return new ExamFilePaths().GetStartupFilePath("examfontname.ini");
        }

        /// <summary>
        /// ShortCutpath
        /// </summary>
        public string GetShortCutPath()
        {
            return new ExamFilePaths().GetStartupFilePath("ShortCut.ini");
        }

        /// <summary>
        /// examStylepath
        /// </summary>
        public string GetExamStylePath()
        {
            return new ExamFilePaths().GetStartupFilePath("examstyle.ini");
        }
        /// <summary>
        /// examStartTimePath
        /// </summary>
        public string GetExamStartTimePath()
        {
            return new ExamFilePaths().GetStartupFilePath("examstarttime.ini");
        }
        /// <summary>
        /// submitPath
        /// </summary>
        public string GetSubmitPath()
        {
            return new ExamFilePaths().GetStartupFilePath("submit.ini");
        }
        /// <summary>
        /// subkhhorder路径
        /// </summary>
        public string GetSubjectOrderPath()
        {
            return new ExamFilePaths().GetStartupFilePath("subkhhorder.ini");
        }
        /// <summary>
        /// subkhhontimes路径
        /// </summary>
        public string GetSubjectTimesPath()
        {
            return new ExamFilePaths().GetStartupFilePath("subkhhontimes.ini");
        }
        /// <summary>
        /// curpaperno路径
        /// </summary>
        public string GetCurPaperNoPath()
        {
            return new ExamFilePaths().GetStartupFilePath("curpaperno.ini");
        }
        /// <summary>
        /// playerpath
        /// </summary>
        public string GetPlayerPathFile()
        {
            return new ExamFilePaths().GetStartupFilePath("playerpath.ini");
        }
        /// <summary>
        /// 设置播放器位置路径
        /// </summary>    
        public void SavePlayerPath(string strPath)
        {
            try
            {
                // The file is written before the registry, and both get the lowercased, trimmed
                // path. Any exception from either step is swallowed, so a failed registry write
                // leaves only the file updated.
                FileHelper.WriteTextFile(GetPlayerPathFile(), strPath.ToLower().Trim(), "GB2312");
                string hkcu1 = "HKEY_CURRENT_USER";
                string hkcu2 = "Software\\Microsoft";
                string keyPlayer = "gallaroPlayerPath";
                new RegistryHelper().WriteRegistryString(hkcu1, hkcu2, keyPlayer, strPath.ToLower().Trim());
            }
            catch
            {
            }
        }
        /// <summary>
        /// 读取播放器位置路径
        /// </summary>
        public string LoadPlayerPath()
        {
            // "none" marks the value as not found. It survives when the registry read throws, and
            // then the file is consulted.
            string strReturn = "none";
            try
            {
                string hkcu1 = "HKEY_CURRENT_USER";
                string hkcu2 = "Software\\Microsoft";
                string keyPlayer = "gallaroPlayerPath";
                strReturn = new RegistryHelper().ReadRegistryValue(hkcu1, hkcu2, keyPlayer);
            }
            catch
            {
            }
            // Normalising before the comparison means a registry value of "NONE" or " none " also
            // triggers the file fallback.
            strReturn = strReturn.ToLower().Trim();
            if (strReturn == "none")
            {
                strReturn = FileHelper.ReadFirstLine(GetPlayerPathFile(), "GB2312");
            }
            // The result is lowercased and trimmed in both paths, which matches how SavePlayerPath
            // stores it.
            return strReturn.ToLower().Trim();
        }
        /// <summary>
        /// 更新文件路径
        /// </summary>
        public string GetAutoUpdatePath()
        {
            return new ExamFilePaths().GetStartupFilePath("autoupdata.ini");
        }
        /// <summary>
        /// 读取ip清单，同步连接配置
        /// </summary>
        public string SyncConnectConfig()
        {
            string connectPath = GetConnectIniPath();
            string udpIpPath = GetUdpIpPath();
            string connectBakPath = GetConnectBackupPath();
            // Each of the three values is the trimmed first line of its own file: the current
            // address, the udpip list and the backup.
            string strReturn = FileHelper.ReadFirstLine(connectPath, "GB2312").Trim();
            string strBak = FileHelper.ReadFirstLine(udpIpPath, "GB2312").Trim();
            string strBak2 = FileHelper.ReadFirstLine(connectBakPath, "GB2312").Trim();
            //判断如果保存的正确地址是空就使用备份地址
            if (!(new CodeValidator().strTestNumInZm(strReturn)) && new CodeValidator().strTestNumInZm(strBak2))
            {
                strReturn = strBak2;

            }

            // When both this value and the udpip value pass, the newer file wins. For example,
            // connect.ini last written at 09:00 and udpip.ini at 10:00 means the udpip value is
            // copied into connect.ini and returned. The times compared are those of connect.ini,
            // even when the value came from the backup.
            if (new CodeValidator().strTestNumInZm(strReturn) && new CodeValidator().strTestNumInZm(strBak))
            {
                FileInfo f1 = new FileInfo(connectPath);
                FileInfo f2 = new FileInfo(udpIpPath);

                if (f1.LastWriteTime < f2.LastWriteTime)
                {
                    FileHelper.WriteTextFile(connectPath, strBak, "GB2312");
                    strReturn = strBak;
                }
                // Runs whether or not the swap happened, so within this branch the backup always
                // ends up holding the returned value.
                FileHelper.WriteTextFile(connectBakPath, strReturn, "GB2312");
            }
            return strReturn;
        }

        /// <summary>
        /// 读取连接端口
        /// </summary>
        public string ReadPort() //连接端口
        {
            string strReturn = FileHelper.ReadFirstLine(GetPortPath(), "GB2312").Trim();
            // Fewer than three characters counts as unset, so "" or "99" returns the default
            // "5166".
            if (strReturn == null || strReturn.Length < 3)
            {
                return "5166";
            }
            int num1 = StringHelper.getIntFromString(strReturn);
            // Out-of-range numbers are replaced: "70000" and "500" both give "5166". A valid value
            // is returned as the trimmed original string, not as the parsed number.
            if (num1 < 1024 || num1 > 65535)
            {
                return "5166";
            }
            return strReturn;
        }
        /// <summary>
        /// 读取web端口配置
        /// </summary>
        public string ReadWebPort() //连接端口
        {
            string strReturn = FileHelper.ReadFirstLine(GetWebPortPath(), "GB2312").Trim();
            // Applies the same three-character rule as ReadPort, so any two-digit port, "80"
            // included, takes the default path.
            if (strReturn == null || strReturn.Length < 3)
            {
                return "80";
            }
            int num1 = StringHelper.getIntFromString(strReturn);
            // The lower bound here is 50, so "100" is accepted, while ReadPort would reject it.
            if (num1 < 50 || num1 > 65535)
            {
                return "80";
            }
            return strReturn;
        }
        /// <summary>
        /// 得到ip地址
        /// </summary>
        public string ReadUdpIp()
        {
            return StringHelper.strGetSzDropFirstLxgg(FileHelper.ReadFirstLine(GetUdpIpPath(), "GB2312"), ":"); //连接地址路径			
        }

        /// <summary>
        /// 得到读取ks次数
        /// </summary>
        public int ReadUTimes()
        {
            // The parity of this count decides, in ActivationChecker.UpdateFreeCodeFile, which of
            // two registration URLs is used.
            return StringHelper.getIntFromString(FileHelper.ReadFirstLine(GetUTimesPath(), "GB2312"));
        }

        /// <summary>
        /// readKeySchoolName
        /// </summary>
        public string ReadSchoolText()
        {
            // Returns the raw first line without trimming, unlike the port readers.
            return FileHelper.ReadFirstLine(GetSchoolPath(), "GB2312");
        }

        /// <summary>
        /// 读取ksname路径
        /// </summary>
        public string ReadKsName()
        {
            return FileHelper.ReadFirstLine(GetKsNamePath(), "GB2312");
        }
    }
}

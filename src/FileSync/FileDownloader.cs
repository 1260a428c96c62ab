/*
 * Keeps local copies of an area class's files in step with a central store, using a per-area XML
 * manifest whose entries hold a file code, MD5, category flag and date. The manifest is rebuilt
 * from the database through a stored procedure, or fetched over HTTP when only the web channel
 * works. DownloadFile then checks a local file against the manifest MD5 and, when the file is
 * missing or differs, fetches its bytes from the database or from a web URL. downFileList walks
 * the manifest and calls DownloadFile for each entry that passes the app-class filters. The
 * connection and web status strings in AppCore.AppConfig are shared state: many methods re-probe
 * through en.ClientBootstrap when a status lacks "success" and store the result, so later calls
 * see it. SyncFilesToDatabase and putSingleDatfile push local files into a datafile_ table, and
 * getFilesFromThisData exports such a table to the html folder along with a manifest.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Net;
using System.Xml;
using MySql.Data.MySqlClient;

namespace FileSync
{
    /// <summary>
    /// 此类与数据库操作
    /// </summary>
    public class FileDownloader
    {
        /// <summary>
        /// Shared trace log for downloads and exports; each writer passes a label and a message,
        /// and most messages end with serverip.
        /// </summary>
        static string tmpLogFile = Application.StartupPath + "\\tmpdata\\fdata.txt";
        /// <summary>
        /// Computed once, when the type is initialised, from whatever faz returns for the
        /// connection string and the "server=" and "port=" markers; it appears only inside log
        /// messages.
        /// </summary>
        static string serverip = dn.StringHelper.faz(AppCore.AppConfig.GetConnectionString(), "server=", "port=");
        /// <summary>
        /// 下载文件，返回0，1
        /// </summary>
        public static int DownloadFile(string fname, string areaclass, int isForceFile=0)
        {
            // Result codes: 2 means the local file is locked, 3 means a recent large file was
            // skipped, 1 means the file is current or was fetched, 0 means nothing was obtained,
            // and -1 means the database row held zero bytes; only a code of 0 or below leads to a
            // fetch below.
            string fname0 = fname.Trim();
            // Trimmed names shorter than 6 or longer than 30 characters return 0 before any disk
            // or network work, so "abc" gives 0 and so does a 31-character name.
            if (fname0.Length < 6 || fname0.Length > 30) return 0;
            int rtn = 0;
            string localname = ExamFiles.ExamFilePaths.BuildArchivePath(fname0, areaclass);
            if (File.Exists(localname))
            {
                if (FileIO.FileHelper.IsFileLocked(localname))
                {
                    // A locked file gets 2, which is above 0, so no fetch is attempted and the
                    // file is not overwritten while another process holds it.
                    rtn = 2;
                }
                else if(isForceFile==0 && new FileIO.FileHelper().GetFileSize(localname)>400000 && new FileIO.FileHelper().GetFileAge(localname, 0)<600 && AppCore.AppConfig.GetAppClass() % 2 == 0)   //400K以上且近期更新的文件不再比对MD5
                {
                    // Without the force flag, a file over 400000 bytes with GetFileAge under 600
                    // skips the MD5 check when the app class is even; class 2 takes this path,
                    // class 1 does not.
                    rtn = 3;
                }
                else
                {
                    //MD5相同，不更新
                    rtn = dlSimpleFileBin(fname0, areaclass);
                }
            }
            else
            {
                // A missing local file leaves 0, which sends control into the fetch block.
                rtn = 0;
            }
            string downCmd = "";
            // Database content ("con") is tried before the web server ("web"); a fresh probe
            // result that is not stored still decides nothing here, because the branches below
            // read only the statuses cached in AppConfig.
            if (rtn <= 0) //centerdown优先
            {
                // This runs only when the cached connection status and a fresh GetConSuccess probe
                // (second argument 1) both lack "success"; the return value of GetWebStatus is not
                // kept here.
                if (AppCore.AppConfig.GetConnectionStatus().IndexOf("success") < 0 && en.ClientBootstrap.GetConSuccess(AppCore.AppConfig.GetConnectionString(),1).IndexOf("success")<0)
                {
                    en.ClientBootstrap.GetWebStatus(AppCore.AppConfig.GetConnectionString(),1);
                }
                if (AppCore.AppConfig.GetConnectionStatus().IndexOf("success") >= 0)
                {
                    // The database path can also yield -1 when the stored content is empty, and
                    // the caller receives that value.
                    rtn = dlSingleFileFromCenterBin(fname0, areaclass);
                    downCmd = "con";
                }
                else if(AppCore.AppConfig.GetWebStatus().IndexOf("success") >= 0)
                {
                    int nocovfile = 0;
                    if (fname0 == "289023") nocovfile = 1; //editword no cover
                    // Passing 1 makes dlFileFromLocal write this one code as GB2312 text through
                    // DownloadText instead of copying the bytes over HTTP.
                    rtn = dlFileFromLocal(fname0, areaclass, nocovfile);
                    downCmd = "web";
                }
                else
                {
                    // When neither channel reports success, both statuses are re-probed and
                    // stored, but no fetch happens on this call and rtn stays at 0; only the next
                    // call can use the new statuses. An empty connection string first sets the app
                    // class from a new ClientBootstrap.
                    if (AppCore.AppConfig.GetConnectionString() == "") AppCore.AppConfig.SetAppClass((new en.ClientBootstrap()).getAppClass());
                    AppCore.AppConfig.SetConnectionStatus(en.ClientBootstrap.GetConSuccess(AppCore.AppConfig.GetConnectionString())); //初次启动，此处联网
                    AppCore.AppConfig.SetWebStatus(en.ClientBootstrap.GetWebStatus(AppCore.AppConfig.GetConnectionString()));
                }
                // Log line: subject code, area class, name, result code and channel; the channel
                // is empty when neither status succeeded.
                FileIO.FileHelper.WriteLog(Application.StartupPath + "\\tmpdata\\downfile.txt", "initFile", AppCore.AppConfig.GetSubjectCode() + areaclass + fname + ":" + rtn+":"+downCmd);
            }
            else
            {
                // The "already" line is written for codes 1, 2 and 3, that is, whenever no fetch
                // was attempted.
                FileIO.FileHelper.WriteLog(Application.StartupPath + "\\tmpdata\\downfile.txt", "initFile", AppCore.AppConfig.GetSubjectCode() + areaclass + fname + ":already");
            }
            return rtn;
        }

        /// <summary>
        /// 传入XML下载文件
        /// 加名字下载，先备份下来
        /// </summary>
        public int downFileList(string areaclass,int video=0)
        {
            // The result is the sum of the raw DownloadFile codes plus 1, not a count of files:
            // three entries returning 1, 3 and 0 give 1+3+0+1 = 5. It is 0 for an empty area
            // class, an invalid manifest or any exception.
            int dlnum = 0;
            if (areaclass == "") return dlnum;
            string XmlFile = ExamFiles.ExamFilePaths.GetExamArchivePath(areaclass);
            // The manifest is rebuilt or re-fetched first when GetFileAge reports over 120, and
            // always for app class 1.
            if (new FileIO.FileHelper().GetFileAge(XmlFile, 0) > 120 || AppCore.AppConfig.GetAppClass() == 1) initMd5FileXml(areaclass);
            string xmlPath = "Files/File";
            string fname = "";
            string bk = "";
            int lve = video;
            if (AppCore.AppConfig.GetConnectionString().IndexOf("127.0.0.1") >= 0) lve = 1;
            try
            {
                // With an invalid manifest nothing is fetched: a rebuild is attempted and 0 is
                // returned, so the rebuilt manifest is used only on the next call.
                if (FileValidation.FileChecker.IsValidDataFile(XmlFile) <= 0)
                {
                    FileIO.FileHelper.WriteLog(tmpLogFile, "downFileList", serverip + areaclass + fname + "不是xml");
                    initMd5FileXml(areaclass);
                    return 0;
                }
                // The loop reads a copy named XmlFile plus the fcf(8) result, because DownloadFile
                // can lead to GetXmlFieldValue and initMd5FileXml rewriting XmlFile while the loop
                // is still iterating.
                string XmlFile00 = XmlFile + dn.StringHelper.fcf(8);
                FileIO.FileHelper.CopyFile(XmlFile, XmlFile00, true);  //备份一份出来操作，安全
                XmlNodeList tNlist = dp.XmlQuery2.fed(XmlFile00, xmlPath);
                foreach (XmlNode oNode in tNlist)
                {
                    fname = dp.XmlQuery2.fep(oNode, "fCode");
                    bk = dp.XmlQuery2.fep(oNode,"fBk").ToUpper();
                    // Entries whose fBk is "V" or "S" are fetched only when lve is 1; every other
                    // category always passes this test.
                    if ((bk != "V" && bk !="S") || lve == 1)
                    {
                        // App classes 0 and 3 skip these five executable and library names, class
                        // 1 skips its own four names, and class 2 skips every entry whose category
                        // is "U".
                        if ((AppCore.AppConfig.GetAppClass() == 0 || AppCore.AppConfig.GetAppClass() == 3) && (fname == "GallaroBroad.exe" || fname == "GallaroReceive.exe" || fname == "GallaroUDP.dll" || fname == "GallaroTeacher.exe" || fname == "GallaroStart.exe")) continue;
                        if (AppCore.AppConfig.GetAppClass() == 1 && (fname == "aboutus.ini" || fname == "GallaroBroad.exe" || fname == "GallaroTeacher.exe" || fname == "GallaroCtrlAcc.exe")) continue;
                        if (AppCore.AppConfig.GetAppClass() == 2 && bk == "U") continue; //学员端不自动下载考试文件
                        dlnum = dlnum + DownloadFile(fname, areaclass);
                        FileIO.FileHelper.WriteLog(tmpLogFile, "downFileList-el:", areaclass + fname + serverip + ":" + dlnum);
                    }
                }
                // The copy is deleted only on the normal path; an exception inside the loop leaves
                // it on disk.
                FileIO.FileHelper.DeletePath(XmlFile00);
                // The extra 1 keeps a full pass positive even when every entry returned 0, which
                // separates it from the failure value.
                dlnum = dlnum + 1;
            }
            catch (Exception ex)
            {
                FileIO.FileHelper.WriteLog(tmpLogFile, "downFileList", areaclass + fname + serverip + ex.Message);
                dlnum = 0;
            }
            // For "system" the data folder is copied into the startup folder after every outcome,
            // including failure.
            if(areaclass == "system")
            {
                FileIO.FileHelper.CopyDirectoryTree(ExamFiles.ExamFilePaths.GetDataFolder(areaclass), Application.StartupPath);
            }
            return dlnum;
        }
        /// <summary>
        /// 从XML档中获取文件MD5原值，为0，返回noxmlfile
        /// 从XML查每个文件的MD5
        /// model=1读取文件修改日期
        /// </summary>
        /// <returns></returns>
        public static string GetXmlFieldValue(string fname, string areaclass, int model = 0)
        {
            // The lookup ignores case: the name is lowercased here and the XPath translate
            // lowercases each fCode text, so "ABC.dll" matches a stored "abc.dll". Only the
            // letters A to Z are folded.
            string fname0 = fname.Trim().ToLower();
            // Possible results: "NoXmlFile", "NoThisFile", "XmlErr", or the field value itself.
            // dlSimpleFileBin and dlSingleFileFromCenterBin treat "NoThisFile" as a match.
            string rtn = "NoXmlFile";
            string XmlFile = ExamFiles.ExamFilePaths.GetExamArchivePath(areaclass);
            // An invalid manifest triggers a rebuild on a new instance; "NoXmlFile" is returned
            // only when that rebuild also returns 0.
            if (FileValidation.FileChecker.IsValidDataFile(XmlFile) <= 0 && new FileDownloader().initMd5FileXml(areaclass) == 0) //如果没有下载好，就现场读取服务器的数据库
            {
                return rtn;
            }
            try
            {
                // The path selects the text node of the matching fCode, so two ParentNode steps
                // are needed: the first reaches fCode, the second reaches the File element that
                // holds fMd5 and fDate.
                string zpath = "Files/File/fCode/text()[translate(.,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')='" + fname0 + "']";
                XmlNode oNode = dp.XmlQuery2.fee(XmlFile, zpath);
                if (oNode == null) return "NoThisFile";
                oNode = oNode.ParentNode;
                if (oNode == null) return "NoThisFile";
                oNode = oNode.ParentNode;
                if (oNode == null) return "NoThisFile";
                if (model == 0)
                {
                    rtn = dp.XmlQuery2.fep(oNode, "fMd5");
                }
                else
                {
                    rtn = dp.XmlQuery2.fep(oNode, "fDate");
                    // For model 1 the fDate text is passed through fax with 2 and 6 before it is
                    // returned.
                    rtn = dn.StringHelper.fax(rtn, 2, 6);
                }
            }
            catch
            {
                rtn = "XmlErr";
            }
            return rtn;
        }
        /// <summary>
        /// 初始化获取XMLMD5文差别,CLIENT为 system,areaclass,syzcode
        /// </summary>
        public int initMd5FileXml(string areaclass)
        {
            string XmlFile = ExamFiles.ExamFilePaths.GetExamArchivePath(areaclass);
            // A manifest is reused without any network access when it exists, GetFileAge reports
            // under 100, the app class is even and the file validates, giving 1; an invalid file
            // is only logged and falls through to a refresh.
            if (File.Exists(XmlFile) && new FileIO.FileHelper().GetFileAge(XmlFile, 0) < 100 && AppCore.AppConfig.GetAppClass() % 2 == 0)
            {
                if (FileValidation.FileChecker.IsValidDataFile(XmlFile) > 0)
                {
                    writeDownLog("down xml" + areaclass + "已存在");
                    return 1;
                }
                else writeDownLog("down xml" + areaclass + "不是xml");
            }
            int rtn = 0;

            // On the database path a manifest whose newest date is not older than the server's,
            // and which exists, is kept with result 1; otherwise it is rebuilt from the database.
            if (AppCore.AppConfig.GetConnectionStatus().IndexOf("success") >= 0)
            {
                if (getConServerFilesMd5Info(areaclass) >= 0 && File.Exists(XmlFile)) //本地清单不比服务器旧时不再重建
                {
                    return 1;
                }
                rtn = do_initMd5FileXml(areaclass);                
            }
            else if (AppCore.AppConfig.GetWebStatus().IndexOf("success") >= 0)
            {
                // The manifest is fetched by its bare file name in text mode. dlFileFromLocal only
                // writes when the local copy is absent or under 2 bytes, so an existing file is
                // kept here and judged only by its validity.
                rtn = dlFileFromLocal(ExamFiles.ExamFilePaths.GetFileNameOnly(XmlFile), areaclass, 1);
                // A single 1500 ms wait gives the file one more chance to validate before rtn is
                // set; rtn stays as dlFileFromLocal returned it when the file is still invalid.
                if (FileValidation.FileChecker.IsValidDataFile(XmlFile) <= 0) System.Threading.Thread.Sleep(1500);
                if (FileValidation.FileChecker.IsValidDataFile(XmlFile) > 0) rtn = 1;
                writeDownLog("down xml" + areaclass + rtn);
                
            }
            else
            {
                // Only the connection status is re-probed and stored here; the web status is not.
                // On success the same keep-or-rebuild rule as above applies, otherwise the status
                // is logged and 0 is returned.
                AppCore.AppConfig.SetConnectionStatus(en.ClientBootstrap.GetConSuccess(AppCore.AppConfig.GetConnectionString())); //如果服务器连不上
                if (AppCore.AppConfig.GetConnectionStatus().IndexOf("success") >= 0)
                {
                    if (getConServerFilesMd5Info(areaclass) >= 0 && File.Exists(XmlFile)) //本地清单不比服务器旧时不再重建
                    {
                        return 1;
                    }
                    rtn = do_initMd5FileXml(areaclass);                   
                }
                else
                {
                    writeDownLog("down xml" + areaclass + AppCore.AppConfig.GetConnectionStatus());
                }
            }
            return rtn;
        }
        /// <summary>
        /// 单个文件下载，先看本机是否有此文件，没有，则从指定的中心下载，先比较MD5，再进行覆盖与下载
        /// 文件放在根目录下，年模块先关掉
        /// improted in 20220603
        /// </summary>
        /// <returns></returns>
        private static int dlSimpleFileBin(string fname, string areaclass)
        {
            // Returns 1 when the local file's MD5 equals the manifest value or the manifest has no
            // entry for it; a missing file, a hash error, any other lookup result and any
            // exception give 0, and 0 makes DownloadFile fetch.
            string fname0 = fname.Trim();
            int rtn = 0;
            string localname = ExamFiles.ExamFilePaths.BuildArchivePath(fname0, areaclass);
            // The computed and manifest hashes are both appended to this file, which serves only
            // as a log.
            string tmplocalfile = Application.StartupPath + "\\uplog6.rar";  //此文件作为临时文件独立，没有别的作用
            try
            {
                if (File.Exists(localname))
                {
                    // For the file code 101000, a valid file under the same age and even-app-class
                    // conditions as elsewhere counts as current without hashing.
                    if(fname0 == "101000" && new FileIO.FileHelper().GetFileAge(localname, 0) <600 && AppCore.AppConfig.GetAppClass() % 2 == 0 && FileValidation.FileChecker.IsValidDataFile(localname) > 0)
                    {
                        return 1;
                    }

                    string md51 = FileIO.FileHelper.ComputeFileMd5(localname);
                    FileIO.FileHelper.WriteLog(tmplocalfile, md51, localname);
                   
                    // A hash result that starts with "ERROR" counts as a mismatch, so the file is
                    // fetched again.
                    if (md51.IndexOf("ERROR") == 0) return 0;
                    string md52 = FileDownloader.GetXmlFieldValue(fname0, areaclass);
                    FileIO.FileHelper.WriteLog(tmplocalfile, md52, "fromXml");
                    
                    // "NoThisFile" counts as current, so files absent from the manifest are never
                    // fetched on this path, while "NoXmlFile" and "XmlErr" give 0.
                    if (md52 == md51 || md52 == "NoThisFile")
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }
        
        /// <summary>
        /// (条件 MD5 不一样 file无中生有None,XML无中生有NOne),三种给定类型
        /// </summary>
        /// <returns></returns>        
        public static string GetFileMd5FromDb(string fname, string areaclass)
        {
            string fname0 = fname.Trim();
            string rtn = "";
            // Trimmed names shorter than 3 characters return "", as does any failure, which the
            // catch swallows. CountMismatchedFiles and SyncFilesToDatabase treat "" as missing on
            // the server.
            if (fname0 == null || fname0.Length < 3) return rtn;
            string qryMd5SQL = "getFileMd5";
            try
            {
                MySqlParameter[] param = new MySqlParameter[] { 
                   new MySqlParameter("@file_Name",fname0),
                   new MySqlParameter("@area_class",getDealAreaClass(areaclass))
                };               
                // The area class is normalised first, so "b01" is queried as "A01".
                rtn = dn.StringHelper.fcn(er.DbAccess.ExecuteStoredScalar(AppCore.AppConfig.GetConnectionString(), qryMd5SQL, param));
            }
            catch
            {
            }
            return rtn;
        }

        /// <summary>
        /// 比较本地清单与服务器清单的最后修改时间，返回两者的比较结果
        /// </summary>
        private static int getConServerFilesMd5Info(string areaclass)
        {
            // The result is string.Compare of the newest local and remote dates; 0 or more means
            // the local manifest is not older, which lets initMd5FileXml keep it.
            string XmlFile = ExamFiles.ExamFilePaths.GetExamArchivePath(areaclass);
            // XPath 1.0 compares with "<" as numbers, so this selects the fDate that no other
            // fDate exceeds, which is the largest 14-digit stamp in the manifest.
            string lastDatePath = "//File/fDate[not(. < //File/fDate)]/text()";
            string localDate = dp.XmlQuery2.fef(XmlFile, lastDatePath);
            // When ffa reports on the value, a fixed 14-digit stamp is used instead, so an empty
            // or unreadable manifest still gives a comparable value.
            if (dp.XmlQuery2.ffa(localDate)) localDate = "20200501123005";
            string localLogFile = Application.StartupPath + "\\LastLocal.txt";
            // LastLocal.txt is one file shared by all area classes and is rewritten, as stamp plus
            // area class, only when the new stamp compares greater, so it holds the highest local
            // stamp seen.
            string lastLocalDate = dn.StringHelper.far(FileIO.FileHelper.ReadFirstLine(localLogFile, "GB2312"), 14);
            if (string.Compare(localDate, lastLocalDate) > 0)
            {
                FileIO.FileHelper.WriteTextFile(localLogFile, localDate + areaclass, "GB2312");
            }
            string sqlQry = "getLastDate";
            MySqlParameter[] param = new MySqlParameter[] { 
               new MySqlParameter("@area_class",areaclass)
            };
            // The remote stamp passes through fdd and then fdc, and fDate in the manifest is also
            // written through fdc, so both sides have the same form before they are compared.
            string remoteDate = dn.StringHelper.fcn(er.DbAccess.ExecuteStoredScalar(AppCore.AppConfig.GetConnectionString(), sqlQry, param));
            if (dp.XmlQuery2.ffa(remoteDate))
            {
                remoteDate = "20200501123005";
            }
            else
            {
                DateTime remoteTime = new dn.StringHelper().fdd(remoteDate);
                remoteDate = new dn.StringHelper().fdc(remoteTime);
            }
            string remoteLogFile = Application.StartupPath + "\\LastRemote.txt";
            string lastRemoteDate = dn.StringHelper.far(FileIO.FileHelper.ReadFirstLine(remoteLogFile, "GB2312"), 14);
            // LastRemote.txt follows the same highest-seen rule as LastLocal.txt.
            if (string.Compare(remoteDate, lastRemoteDate) > 0)
            {
                FileIO.FileHelper.WriteTextFile(remoteLogFile, remoteDate + areaclass, "GB2312");
            }
            // For example, a local stamp ending in 1 against a remote stamp ending in 2 compares
            // negative, so the caller rebuilds the manifest.
            return string.Compare(localDate, remoteDate);
        }

        /// <summary>
        /// 传入文件，将其下载到（文件名最后时要加"_1"）
        /// </summary>
        /// <returns></returns>
        private static int dlSingleFileFromCenterBin(string fname, string areaclass)
        {            
            // Returns 0 when no bytes were retrieved, -1 for an empty byte array, and 1 for any
            // written content, whether or not its MD5 matched.
            string fname0 = fname.Trim();
            string localname = ExamFiles.ExamFilePaths.BuildArchivePath(fname0, areaclass);
            byte[] bin = getConServerFileBin(fname0, areaclass);
            if (bin == null)
            {
                //如果一个文件都没读到，则扔掉，不进行操作
                return 0;
            }
            else if (bin.Length == 0)
            {
                return -1;
            }
            else
            {
                // The bytes go to name plus "_0" and are hashed there first, so a download that
                // does not match never replaces an existing local file.
                string localname0 = localname + "_0";
                FileIO.FileHelper.DeletePath(localname0);
                FileStream fs = new FileStream(localname0, FileMode.OpenOrCreate, FileAccess.Write);
                fs.Write(bin, 0, bin.Length);
                fs.Close();

                string filemd5_1 = FileIO.FileHelper.ComputeFileMd5(localname0);
                string filemd5_2 = FileDownloader.GetXmlFieldValue(fname0, areaclass);
                // A match, or a file not listed in the manifest, replaces the real file, removes
                // the temporary copy and records the path in the success list.
                if (filemd5_2 == filemd5_1 || filemd5_2 == "NoThisFile")
                {                    
                    FileIO.FileHelper.CopyFile(localname0, localname, true); //覆盖复制
                    FileIO.FileHelper.DeletePath(localname0);
                    writeSuccessFile(localname);
                    FileIO.FileHelper.WriteLog(tmpLogFile, "ok:" + serverip, fname0);
                }
                else
                {
                    // On a mismatch a missing file is still created from the download; when a file
                    // already exists it is kept, and the "_0" copy stays on disk.
                    if (!File.Exists(localname)) //如果原始文件压根儿不没有，则下载后保留下，但这个文件不是有效文件
                    {
                        FileIO.FileHelper.CopyFile(localname0, localname, true);
                        FileIO.FileHelper.DeletePath(localname0);
                    }
                    FileIO.FileHelper.WriteLog(tmpLogFile, "er:" + serverip, fname0 + "s" + filemd5_2 + "c" + filemd5_1);                   
                }
                return 1;
            }
        }
        /// <summary>
        /// 修改，实时判断所参与的考试，是哪个考试中心
        /// 到中心获取文件内容，如果取不到，或者此文件为空，则返回null
        /// </summary>
        /// <returns></returns>
        private static byte[] getConServerFileBin(string filename, string areaclass)
        {
            // Area classes shorter than 2 characters after trimming return null at once, which the
            // caller turns into 0.
            if(areaclass.Trim().Length < 2)
            {
                FileIO.FileHelper.WriteLog(tmpLogFile, "get_datafile", filename + "_|" + areaclass + serverip);
                return null;
            }
            string fname0 = filename.Trim();
            if (fname0 == null || fname0.Length < 3) return null;
            // A re-probe happens only when the status has neither "success" nor "nocon", so a
            // stored "nocon" prevents repeated probes on later calls.
            if (AppCore.AppConfig.GetConnectionStatus().IndexOf("success") < 0 && AppCore.AppConfig.GetConnectionStatus().IndexOf("nocon") < 0)
            {
                AppCore.AppConfig.SetConnectionStatus(en.ClientBootstrap.GetConSuccess(AppCore.AppConfig.GetConnectionString()));
                FileIO.FileHelper.WriteLog(tmpLogFile, "get_datafile", fname0 + "_ recon" + serverip);
            }
            if (AppCore.AppConfig.GetConnectionStatus().IndexOf("success") < 0)
            {
                FileIO.FileHelper.WriteLog(tmpLogFile, "get_datafile", fname0 + "_nocon" + serverip);
                return null; //无可能的校区
            }
            byte[] binfile = null;
            string sqlQry = "getFileContent";
            try
            {
                MySqlParameter[] param = new MySqlParameter[] { 
                   new MySqlParameter("@file_Name",fname0),
                   new MySqlParameter("@area_class",getDealAreaClass(areaclass))
                   };               
                // Only the first row's fileBin is used. A null reader, no row, null or DBNull all
                // end in null, while a zero-length array is returned as is and becomes -1 in the
                // caller.
                MySqlDataReader dataReader = er.DbAccess.ExecuteStoredReader(AppCore.AppConfig.GetConnectionString(), sqlQry, param);
                if (dataReader == null)
                {
                    FileIO.FileHelper.WriteLog(tmpLogFile, "get_datafile", fname0 + "_down nul" + serverip);
                    return null;
                }
                if( dataReader.Read())
                {
                    object dataobj = dataReader["fileBin"];
                    if (dataobj != null && !(dataobj is System.DBNull))
                    {
                        dataReader.Close();
                        FileIO.FileHelper.WriteLog(tmpLogFile, "get_datafile", fname0 + "_downnew:" + serverip);
                        return (byte[])dataobj; //直接返回数据库的文件二进制值
                    }
                }
                dataReader.Close();
                FileIO.FileHelper.WriteLog(tmpLogFile, "get_datafile", fname0 + "_" + serverip);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and fall through to return null.
                FileIO.FileHelper.WriteLog(tmpLogFile, "get_datafile", fname0 + ex.Message + serverip);
            }
            return binfile;
        }
        /// <summary>
        /// 初始化下载清单xml文件
        /// </summary>
        /// <returns></returns>
        int do_initMd5FileXml(string areaclass)
        {
            string XmlFile = ExamFiles.ExamFilePaths.GetExamArchivePath(areaclass);
            // The connection is re-probed when needed; without success the method returns 0 and
            // the existing manifest stays untouched.
            if(AppCore.AppConfig.GetConnectionStatus().IndexOf("success")< 0) AppCore.AppConfig.SetConnectionStatus(en.ClientBootstrap.GetConSuccess(AppCore.AppConfig.GetConnectionString()));
            
            if (AppCore.AppConfig.GetConnectionStatus().IndexOf("success") < 0) return 0;
            int rtn = 0;
            
            StringBuilder md5FileStrBuilder = new StringBuilder();
            string sqlQry = "getFileListMd5";
            string newLineStr = "\r\n";
            try
            {
                FileIO.FileHelper.WriteLog(Application.StartupPath + "\\tmpdata\\initMdXml.txt", areaclass, "start");
                // The log records what fax returns for the connection string with 7 and 10, in the
                // same file that records the start of the build.
                FileIO.FileHelper.WriteLog(Application.StartupPath + "\\tmpdata\\initMdXml.txt", areaclass, dn.StringHelper.fax(AppCore.AppConfig.GetConnectionString(),7,10));
                MySqlParameter[] param = new MySqlParameter[] { 
                   new MySqlParameter("@area_class",getDealAreaClass(areaclass))
                };
                MySqlDataReader dataReader = er.DbAccess.ExecuteStoredReader(AppCore.AppConfig.GetConnectionString(), sqlQry, param);
                FileIO.FileHelper.WriteLog(Application.StartupPath + "\\tmpdata\\initMdXml.txt", areaclass, dn.StringHelper.far(dataReader.ToString(), 5));
                
                // The manifest layout is a GB2312 declaration, a Files root, and one File per row
                // holding fCode, fMd5, fBk and fDate; downFileList, GetXmlFieldValue and
                // CountMismatchedFiles all read this layout.
                md5FileStrBuilder.Append("<?xml version='1.0' encoding='gb2312'?>");
                md5FileStrBuilder.Append(newLineStr);
                md5FileStrBuilder.Append("<Files>");
                md5FileStrBuilder.Append(newLineStr);
                // For "system" and "sysdll" outside the teacher version, rows whose name contains
                // the substring tested below are left out of the manifest.
                bool isSysFile =(areaclass+"" == "system" || areaclass + ""== "sysdll")  &&  !(new ExamFiles.ExamFilePaths()).IsTeacherVersion();
                while (dataReader.Read())
                {
                    string fileName = dn.StringHelper.fcn(dataReader["fileName"]).Trim();
                    if(isSysFile && fileName.ToLower().IndexOf("zxrdteacher")>=0) continue; //因为学员端装卸载学员老师不存在，所以考官与学员端不作更新
                    string md5 = dn.StringHelper.fcn(dataReader["md5"]).Trim();
                    // An MD5 containing twelve zeros keeps the row out of the manifest, so
                    // GetXmlFieldValue later returns "NoThisFile" for that name and
                    // dlSimpleFileBin treats the file as current.
                    if (md5.IndexOf("000000000000") >= 0) continue;   //如果是00000023，则不列入清单
                    
                    md5FileStrBuilder.Append("  <File>");
                    md5FileStrBuilder.Append(newLineStr);
                    md5FileStrBuilder.Append("    <fCode>");
                    md5FileStrBuilder.Append(fileName);
                    md5FileStrBuilder.Append("</fCode>");
                    md5FileStrBuilder.Append(newLineStr);
                    md5FileStrBuilder.Append("    <fMd5>");
                    md5FileStrBuilder.Append(md5);
                    md5FileStrBuilder.Append("</fMd5>");
                    md5FileStrBuilder.Append(newLineStr);
                    md5FileStrBuilder.Append("    <fBk>");
                    md5FileStrBuilder.Append(dn.StringHelper.fcn(dataReader["fileBk"]).Trim());
                    md5FileStrBuilder.Append("</fBk>");
                    md5FileStrBuilder.Append(newLineStr);
                    md5FileStrBuilder.Append("    <fDate>");
                    // fDate is produced by fco and then fdc, the form that
                    // getConServerFilesMd5Info compares against the remote stamp.
                    md5FileStrBuilder.Append((new dn.StringHelper()).fdc(dn.StringHelper.fco(dataReader["lastdate"])));//Lastdate
                    md5FileStrBuilder.Append("</fDate>");
                    md5FileStrBuilder.Append(newLineStr);
                    md5FileStrBuilder.Append("  </File>");
                    md5FileStrBuilder.Append(newLineStr);

                    //system考官端系统文件关联下载
                    if (areaclass =="system" || areaclass == "sysdll")
                    {
                        // For system areas a missing archive copy is seeded from the same-named
                        // file in the startup folder, so a later MD5 check can find it current
                        // instead of fetching it.
                        string tmpname = ExamFiles.ExamFilePaths.BuildArchivePath(fileName, areaclass);
                        if (!File.Exists(tmpname)) FileIO.FileHelper.CopyFile(Application.StartupPath + "\\" + fileName, tmpname, true);
                    }
                }
                md5FileStrBuilder.Append("</Files>");
                dataReader.Close();
                // The file is written only after the reader is fully read, so an exception part
                // way through leaves the previous manifest in place.
                FileIO.FileHelper.WriteTextFile(XmlFile, md5FileStrBuilder.ToString(), "GB2312");
                rtn = 1;
            }
            catch(Exception ex)
            {
                rtn = 0;
                FileIO.FileHelper.WriteLog(Application.StartupPath + "\\tmpdata\\upfilelog.txt", "initMd5FileXml", areaclass + ex.Message);

            }
            return rtn;
        }
        /// <summary>
        /// 从本机下载，返回0，1，无文件
        /// 文件放在根目录下，年模块先关掉
        /// </summary>
        /// <returns></returns>        
        private static int dlFileFromLocal(string fname, string areaclass, int nocoverOverwrite=0)
        {
            // Returns 1 or 0. Nothing is fetched when the local file exists with 2 or more bytes,
            // so this path does not replace an existing file that differs.
            string fname0 = fname.Trim();
            int rtn = 0;
            string localfile = ExamFiles.ExamFilePaths.BuildArchivePath(fname0, areaclass);

            string remotefile = AppCore.AppConfig.GetServerUrl() + "zxrddata/zxrditdata/" + fname0 + ".rar";
            // The URL depends on the area class length, and only for names of at least 6
            // characters: area "A01" (3) with name "123456" gives server URL +
            // "zxrddata/zxrditdata/A01/123456.rar", and "system" (6) gives server URL + "system/"
            // + name.
            int model = areaclass.Length;
            if(fname0.Length >=6)
            {
                if (model == 2) remotefile = AppCore.AppConfig.GetServerUrl() + "zxrddata/img/" + areaclass + "/" + fname0 + ".rar";
                else if (model == 3) remotefile = AppCore.AppConfig.GetServerUrl() + "zxrddata/zxrditdata/" + areaclass + "/" + fname0 + ".rar";
                else if (model == 4) remotefile = AppCore.AppConfig.GetServerUrl() + "zxrddata/zxrditdata/areadata/"+ areaclass + "/" + fname0 + ".rar";
                else if (model == 6) //从本机更新系统文件，system
                {
                    remotefile = AppCore.AppConfig.GetServerUrl() + areaclass + "/" + fname0;
                    // Under a six-character area, only the code 101000 keeps the .rar suffix;
                    // other system files use their bare names.
                    if (fname0 == "101000") remotefile += ".rar";
                }
                else remotefile = AppCore.AppConfig.GetServerUrl()  + fname0;
            }

            if (!File.Exists(localfile)|| new FileIO.FileHelper().GetFileSize(localfile) <2)
            {
                FileIO.FileHelper.SetAccessState(-1);
                if (nocoverOverwrite == 1)
                {
                    //重写覆盖
                    string filecontent = FileIO.FileHelper.DownloadText(remotefile, "GB2312");
                    // Text mode reports 1 whatever DownloadText returned, even empty content.
                    FileIO.FileHelper.WriteTextFile(localfile, filecontent, "GB2312");
                    rtn = 1;
                }
                else
                {
                    // Binary mode returns DownloadHttpFile's result directly.
                    rtn = DownloadHttpFile(remotefile, localfile);
                }                
            }
            return rtn;
        }
        /// <summary>
        /// 通过HTTP下载文件到本地
        /// </summary>
        public static int DownloadHttpFile(string remoteFile, string localFile)
        {
            // The web status is re-probed unless it already contains "success" or "NoData", and
            // the method returns 0 unless it now contains "success".
            if (AppCore.AppConfig.GetWebStatus().IndexOf("success") < 0 && AppCore.AppConfig.GetWebStatus().IndexOf("NoData") < 0)
            {
                AppCore.AppConfig.SetWebStatus(en.ClientBootstrap.GetWebStatus(AppCore.AppConfig.GetConnectionString()));
            }
            if (AppCore.AppConfig.GetWebStatus().IndexOf("success") < 0) return 0;
            try
            {
                //利用http://url方式连接第二服务器 
                HttpWebRequest httpreq = (HttpWebRequest)WebRequest.Create(remoteFile);
                HttpWebResponse httpresp = (HttpWebResponse)httpreq.GetResponse();
                long filesize = httpresp.ContentLength;
                Stream resstm = httpresp.GetResponseStream();
                // FileMode.Create truncates any existing local file before the first byte arrives.
                Stream localstm = new System.IO.FileStream(localFile, FileMode.Create);
                long getbytes = 0;
                byte[] b = new byte[1024];
                // The response is copied in 1024-byte chunks until Read returns 0;
                // Application.DoEvents on each chunk lets the UI message loop run during long
                // downloads.
                int i = resstm.Read(b, 0, b.Length);
                while (i > 0)
                {
                    getbytes = i + getbytes;
                    Application.DoEvents();
                    localstm.Write(b, 0, i);
                    i = resstm.Read(b, 0, b.Length);
                }
                localstm.Close();
                resstm.Close();
                writeDownLog(remoteFile  + " 下载成功 " + localFile);
            }
            catch (Exception ex)
            {
                // Any failure is logged with its message and returns 0, so callers cannot tell
                // network, HTTP and file errors apart.
                writeDownLog(remoteFile + " 下载失败 " + ex.Message);
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Appends one path per successful database download to webdownsuc.ini; any error is
        /// swallowed.
        /// </summary>
        static void writeSuccessFile(string str)
        {

            try
            {
                FileStream aFile = new FileStream(Application.StartupPath + "\\tmpdata\\webdownsuc.ini", FileMode.Append);
                StreamWriter sw = new StreamWriter(aFile);
                sw.WriteLine(str);
                sw.Close();
                aFile.Close();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Appends a timestamped line to webdown1.ini; failures such as a missing tmpdata folder
        /// are swallowed.
        /// </summary>
        static void writeDownLog(string str)
        {
            try
            {
                FileStream aFile = new FileStream(Application.StartupPath + "\\tmpdata\\webdown1.ini", FileMode.Append);
                StreamWriter sw = new StreamWriter(aFile);
                sw.WriteLine(System.DateTime.Now.ToString() +" "+ str);
                sw.Close();
                aFile.Close();
            }
            catch
            {

            }

        }

        /// <summary>
        /// 更新考试关联文件 update in 20220603
        /// </summary>
        /// <returns></returns>
        public int CountMismatchedFiles(string examfile)
        {
            // Null or one-character arguments return 0 without reading any manifest.
            if(examfile==null || examfile.Length < 2)
            {
                return 0;
            }
            int rtn = 0;
            string xmlPath = "Files/File";
            // Unlike SyncFilesToDatabase, the argument is used here without normalisation, for
            // both the manifest path and each file path.
            string systemfile = ExamFiles.ExamFilePaths.GetExamArchivePath(examfile);
            string md1 = "";
            string md2 = "";
            foreach (XmlNode oNode in dp.XmlQuery2.fed(systemfile, xmlPath))
            {
                md1 = dp.XmlQuery2.fep(oNode, "fMd5");
                string fname1 = dp.XmlQuery2.fep(oNode, "fCode");
                md2 = FileIO.FileHelper.ComputeFileMd5(ExamFiles.ExamFilePaths.BuildArchivePath(fname1, examfile));
                string md3 = "";
                md3 = FileDownloader.GetFileMd5FromDb(fname1, examfile); //取单个文件的MD5
                // An entry is counted when the server has no MD5 for it ("" also covers lookup
                // failures), or when the local file matches the manifest but the server differs.
                // With md1 "A", md2 "A" and md3 "B" it counts; with md2 "C" it does not.
                if (md3 == "" || (md2 == md1 && md3!=md1))
                {
                    rtn++;
                }
            }
            return rtn;
        }
        //import in 20220603
        public int SyncFilesToDatabase(string areaclass0)
        {
            // The result starts at 1 and adds each putSingleDatfile result, so two uploads
            // affecting one row each give 3; any exception resets it to 0.
            int rtn = 1;            
            // The normalised code chooses both the manifest and the table, so "c02" reads the
            // "A02" manifest and writes to datafile_A02.
            string areaclass =getDealAreaClass(areaclass0);
            string xmlPath = "Files/File";
            string xmlfile = ExamFiles.ExamFilePaths.GetExamArchivePath(areaclass);
            string md1 = "";
            string fname = "";
            string fname1 = "";
            string datfile1 = "";
            string remoteMd5 = "";
            // These are the MyISAM data, index and definition files in the local MySQL data
            // folder; when the .MYD file is missing, all three are copied from the "0" template
            // before any row is written.
            string datPath = Application.StartupPath + "\\zxrddata\\mysql\\data\\zxrdtser\\datafile_";
            string tableFile = datPath + areaclass.ToLower() + ".MYD";
            DateTime time1;
            if (!File.Exists(tableFile))
            {
                //数据表文件不存在时，按模板表复制一份
                string templateFile = datPath + "0.MYD";
                FileIO.FileHelper.CopyFile(templateFile, tableFile, true);
                templateFile = datPath + "0.MYI";
                tableFile = datPath + areaclass.ToLower() + ".MYI";
                FileIO.FileHelper.CopyFile(templateFile, tableFile, true);
                templateFile = datPath + "0.frm";
                tableFile = datPath + areaclass.ToLower() + ".frm";
                FileIO.FileHelper.CopyFile(templateFile, tableFile, true);
            }
            time1 = System.DateTime.Now;
            try
            {
                foreach (XmlNode oNode in dp.XmlQuery2.fed(xmlfile, xmlPath))
                {
                    md1 = dp.XmlQuery2.fep(oNode, "fMd5");
                    fname = dp.XmlQuery2.fep(oNode, "fCode");
                    fname1 = ExamFiles.ExamFilePaths.BuildArchivePath(fname, areaclass);
                    datfile1 = FileIO.FileHelper.ComputeFileMd5(fname1);
                    remoteMd5 = GetFileMd5FromDb(fname, areaclass);
                    // The upload date comes from the manifest's fDate through fco, not from the
                    // local file's timestamp.
                    time1 = dn.StringHelper.fco(dp.XmlQuery2.fep(oNode, "fDate"));
                    // This is the same condition CountMismatchedFiles counts, so that method
                    // reports how many files this loop will upload.
                    if (remoteMd5 == "" || (datfile1 == md1 && remoteMd5 != md1))
                    {
                        // The whole file is read into memory and sent as one parameter value.
                        byte[] filebin = (new FileIO.FileHelper()).ReadFileBytes(fname1);                        
                        rtn +=putSingleDatfile(fname, areaclass, md1, filebin, time1);
                        FileIO.FileHelper.WriteLog(Application.StartupPath + "\\tmpdata\\xml2data.txt", fname, areaclass);
                    }
                }
            }
            catch
            {
                rtn = 0;
            }
            return rtn;
        }
        /// <summary>
        /// 上传文件至服务器dat文件
        /// </summary>
        static int putSingleDatfile(string fname, string areaclass, string md5, byte[] filebin, System.DateTime time1)
        {
            // Works as an upsert: a SELECT by name decides between INSERT and UPDATE. The INSERT
            // sets no fileBk, and the result is whatever ExecuteUpdate returns.
            string fname0 = fname.Trim();
            int rtn = 0;            
            string tablename = "datafile_" + getDealAreaClass(areaclass);
            string qrySQL = "SELECT fileName FROM " + tablename + " WHERE fileName =@fileName";     
            MySqlParameter[] qryParam = new MySqlParameter[] { 
                   new MySqlParameter("@fileName",fname0)
                   };
            MySqlDataReader dataReader = er.DbAccess.ExecuteReaderQuery(AppCore.AppConfig.GetConnectionString(), qrySQL, qryParam);
            if (!dataReader.Read())
            {
                qrySQL = "INSERT INTO " + tablename + "(fileName,fileBin,md5,lastdate) VALUES(@fileName,@fileBin,@md5,@lastdate)"; 
            }
            else
            {
                qrySQL = "UPDATE " + tablename + " SET fileBin=@fileBin,md5=@md5,lastdate=@lastdate WHERE fileName=@fileName";
            }
                MySqlParameter[] param = new MySqlParameter[] { 
                   new MySqlParameter("@fileName",fname0),
                   new MySqlParameter("@fileBin",filebin),
                   new MySqlParameter("@md5",md5),
                   new MySqlParameter("@lastdate",time1)
                   };
            // The reader is closed before the write is executed.
            dataReader.Close();
            rtn += er.DbAccess.ExecuteUpdate(AppCore.AppConfig.GetConnectionString(), qrySQL, param);
            return rtn;
        }
        //数据表的连接根区域，自动，必须小写转大写一次
        static string getDealAreaClass(string examclass)
        {
            // Trims and uppercases; three-character codes starting with B or C become A plus the
            // last two characters, so " b12 " gives "A12" and "c07" gives "A07", while "d07" stays
            // "D07" and "system" becomes "SYSTEM".
            string rtn0 = examclass.Trim().ToUpper();
            if (rtn0.Length == 3)
            {
                if (rtn0.Substring(0, 1) == "B" || rtn0.Substring(0, 1) == "C") //目前考试后台区域定义到B区域，但数据库没有此区域定义
                {
                    rtn0 = "A" + rtn0.Substring(1, 2);
                }
            }
            return rtn0;
        }
        /// <summary>
        /// 从数据库中获取考试相关文件，保存到html目录，并生成清单XML文件
        /// 完整版 zxrdtser.datafile_a00;
        /// </summary>
        /// <returns></returns>
        public int getFilesFromThisData(string areaclass0)
        {
            // The result is the number of files written with non-empty content; it is 0 for a
            // short area class, no connection, a null reader or an exception raised before any
            // write.
            int rtn = 0;
            string areaclass = getDealAreaClass(areaclass0);
            
            if (areaclass.Length < 2)
            {
                FileIO.FileHelper.WriteLog(tmpLogFile, "getFilesFromThisData", "_|" + areaclass + serverip);
                return rtn;
            }

            // The probe rule matches getConServerFileBin: a stored "nocon" prevents a re-probe.
            if (AppCore.AppConfig.GetConnectionStatus().IndexOf("success") < 0 && AppCore.AppConfig.GetConnectionStatus().IndexOf("nocon") < 0)
            {
                AppCore.AppConfig.SetConnectionStatus(en.ClientBootstrap.GetConSuccess(AppCore.AppConfig.GetConnectionString()));
                FileIO.FileHelper.WriteLog(tmpLogFile, "getFilesFromThisData", "_ recon" + serverip);
            }
            if (AppCore.AppConfig.GetConnectionStatus().IndexOf("success") < 0)
            {
                FileIO.FileHelper.WriteLog(tmpLogFile, "getFilesFromThisData", "_nocon" + serverip);
                return rtn; //无可能的校区
            }
            try
            {

                string tmpdir1 = Application.StartupPath + @"\html\";
                int model = areaclass.Length;

                string mdFileLine = "\r\n";
                StringBuilder md5FileStrBuilder = new StringBuilder();
                md5FileStrBuilder.Append("<?xml version='1.0' encoding='gb2312'?>");
                md5FileStrBuilder.Append(mdFileLine);
                md5FileStrBuilder.Append("<Files>");
                md5FileStrBuilder.Append(mdFileLine);
                // The table is read directly rather than through a stored procedure, and every row
                // is loaded in one pass.
                string getfilesSQL = "SELECT fileName,md5,fileBin,fileBk,lastdate FROM " + "datafile_" + areaclass;
                MySqlDataReader returnReader = er.DbAccess.ExecuteReaderQuery(AppCore.AppConfig.GetConnectionString(), getfilesSQL, null);
                if (returnReader == null)
                {
                    FileIO.FileHelper.WriteLog(tmpLogFile, "getFilesFromThisData", "_nul" + serverip);
                    return rtn;
                }
                // tmpdir starts as html\zxrddata\zxrditdata\ and is reset for each row whose
                // area-class length is 2, 3, 4 or 6, so the manifest written after the loop lands
                // in the last folder chosen; for "A01" that is html\zxrddata\zxrditdata\A01.
                string tmpdir = tmpdir1 + "zxrddata\\zxrditdata\\";
                while (returnReader.Read())
                {
                    object dataobj = returnReader["fileBin"];
                    string filename = dn.StringHelper.fcn(returnReader["fileName"]);
                    string md5 = dn.StringHelper.fcn(returnReader["md5"]);
                    string fileBk = dn.StringHelper.fcn(returnReader["fileBk"]);
                    string lastdate = (new dn.StringHelper()).fdc(dn.StringHelper.fco(returnReader["lastdate"]));
                    // Rows with null or DBNull content are skipped entirely, while a zero-length
                    // array still gets a manifest entry but no file.
                    if (dataobj != null && !(dataobj is System.DBNull))
                    {
                        string w1 = tmpdir + filename;
                        if (model ==2)
                        {
                            tmpdir = tmpdir1 + @"zxrddata\img\" + areaclass;
                            FileIO.FileHelper.EnsureDirectory(tmpdir);
                            w1 = tmpdir + "\\" + filename + ".rar";
                        }
                        else if (model == 3)
                        {
                            tmpdir = tmpdir1 + @"zxrddata\zxrditdata\" + areaclass;
                            FileIO.FileHelper.EnsureDirectory(tmpdir);
                            w1 = tmpdir + "\\" + filename + ".rar";
                        }
                        else if (model == 4)
                        {
                            tmpdir = tmpdir1 + @"zxrddata\zxrditdata\areadata\" + areaclass;
                            FileIO.FileHelper.EnsureDirectory(tmpdir);
                            w1 = tmpdir + "\\" + filename + ".rar";
                        }
                        else if (model == 6) //从本机更新系统文件，system
                        {
                            tmpdir = tmpdir1 + "\\" + areaclass;
                            FileIO.FileHelper.EnsureDirectory(tmpdir);
                            w1 = tmpdir + "\\" + filename;
                        }
                        else w1 = tmpdir1 + "\\" + filename; //生成html

                        byte[] zbyte = (byte[])dataobj;
                        if (zbyte != null&& zbyte.Length >0)
                        {
                            // Each file is written to a "_0" copy and then copied over the target,
                            // so an existing target is replaced only after the write completes.
                            string tmpf3 = w1 +"_0";
                            FileIO.FileHelper.DeletePath(tmpf3);
                            FileStream fs = new FileStream(tmpf3, FileMode.OpenOrCreate, FileAccess.Write);
                            fs.Write(zbyte, 0, zbyte.Length);
                            fs.Close();
                            FileIO.FileHelper.CopyFile(tmpf3, w1, true);
                            FileIO.FileHelper.DeletePath(tmpf3);
                            rtn++;
                        }
                        md5FileStrBuilder.Append("  <File>");
                        md5FileStrBuilder.Append(mdFileLine);
                        md5FileStrBuilder.Append("    <fCode>");
                        md5FileStrBuilder.Append(filename);
                        md5FileStrBuilder.Append("</fCode>");
                        md5FileStrBuilder.Append(mdFileLine);
                        md5FileStrBuilder.Append("    <fMd5>");
                        md5FileStrBuilder.Append(md5);
                        md5FileStrBuilder.Append("</fMd5>");
                        md5FileStrBuilder.Append(mdFileLine);
                        md5FileStrBuilder.Append("    <fBk>");
                        md5FileStrBuilder.Append(fileBk);
                        md5FileStrBuilder.Append("</fBk>");
                        md5FileStrBuilder.Append(mdFileLine);
                        md5FileStrBuilder.Append("    <fDate>");
                        md5FileStrBuilder.Append(lastdate);
                        md5FileStrBuilder.Append("</fDate>");
                        md5FileStrBuilder.Append(mdFileLine);
                        md5FileStrBuilder.Append("  </File>");
                        md5FileStrBuilder.Append(mdFileLine);
                    }
                }
                md5FileStrBuilder.Append("</Files>");
                // The manifest is written in GB2312 as 101000.rar before the reader closes; an
                // exception during the loop means no manifest is written.
                FileIO.FileHelper.WriteTextFile(tmpdir + "\\101000.rar", md5FileStrBuilder.ToString(), "GB2312");
                returnReader.Close();
                FileIO.FileHelper.WriteLog(tmpLogFile, "getFilesFromThisData", "_" + serverip);

            }
            catch (Exception ex)
            {
                FileIO.FileHelper.WriteLog(tmpLogFile, "getFilesFromThisData", ex.Message +serverip);
            }
            return rtn;
        }
    }
}

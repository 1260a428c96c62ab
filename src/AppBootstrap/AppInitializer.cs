/*
 * Startup and housekeeping for the client, with nearly all shared state held in AppCore.AppConfig
 * statics. getKmdmInfo picks the subject code from a connection check or a local file, and
 * InitializePaths fills profile, URL override, data folders and placeholder objects, then creates
 * working folders under the startup directory. InitializeApp runs InitializePaths first and then
 * replaces the exam config and PC record with loaded ones. The remaining methods read the settings
 * store to resolve the user data folder and an optional substituted drive, clear folders, query a
 * registration URL, and download file lists and special files into the startup folder.
 */
namespace AppBootstrap  {
  //学生端初始化操作
  //如何初始化数据
  public class AppInitializer {
    /// <summary>
    /// Returns a string whose first bracketed part carries the subject code. The last four
    /// characters between "[" and "]" are lower-cased and stored, so "[ab1234]" stores "1234". App
    /// class 1 relies on the connection checks and can prompt with a dialog. Every other class,
    /// including 0, takes the value from the subject file, and for class 2 that replaces any
    /// connection result already logged.
    /// </summary>
    public string getKmdmInfo (  ) {
      FileIO.FileHelper.WriteLog(logPath,"getKmdmInfo","0-0","","");
      AppCore.AppConfig.SetAppClass(new en.ClientBootstrap().getAppClass());
      FileIO.FileHelper.WriteLog(logPath,"getKmdmInfo","class-"+AppCore.AppConfig.GetAppClass(),"","");
      FileIO.FileHelper.WriteLog(logPath,"getKmdmInfo",dn.StringHelper.Left(AppCore.AppConfig.GetConnectionString(),30),"","");
      string gcode1 = "";
      if ( AppCore.AppConfig.GetAppClass() != 0 ) {
        gcode1 = en.ClientBootstrap.GetConSuccess(AppCore.AppConfig.GetConnectionString(),1);
        // When the first check fails, the GetWebStatus retry is skipped for class 2.
        if ( gcode1.IndexOf("success") < 0 && AppCore.AppConfig.GetAppClass() != 2 ) {
          //再一次取自纠障注册号
          gcode1 = en.ClientBootstrap.GetWebStatus(AppCore.AppConfig.GetConnectionString(),1);
        }
        FileIO.FileHelper.WriteLog(logPath,"getKmdmInfo","0-2"+gcode1,"","");
      }
      if ( AppCore.AppConfig.GetAppClass() == 1 ) {
        if ( gcode1.IndexOf("success") < 0 ) {
          // Class 1 retries once more and shows the connect dialog modally only if the retry also
          // fails. The final value is the concatenation of both status calls with argument 0, so
          // it may hold text from each.
          gcode1 = en.ClientBootstrap.GetConSuccess(AppCore.AppConfig.GetConnectionString(),1);
          if ( gcode1.IndexOf("success") < 0 ) {
            ExamPractice.Connect.ConnectForm fm_getcode = new ExamPractice.Connect.ConnectForm("_gkmdm");
            fm_getcode.ShowDialog();
          }
          gcode1 = en.ClientBootstrap.GetConSuccess(AppCore.AppConfig.GetConnectionString(),0) + en.ClientBootstrap.GetWebStatus(AppCore.AppConfig.GetConnectionString(),0);
        }
      } else {
        //从指定文件中获取
        string FFk = new ExamFiles.ExamFilePaths().GetKmdmPath();
        string FFl = new ExamFiles.ExamFilePaths().GetKmdmBakPath();
        string mIni = FileIO.FileHelper.ReadFirstLine(FFk,"GB2312");
        string mCheckFlag = dn.StringHelper.Between(mIni,"[","]");
        // A primary line counts as valid only when it is longer than 10 characters and its
        // bracketed part has at least 4 characters, enough for the four-character code taken
        // later. A valid line is copied over the backup; otherwise the backup line is restored
        // over the primary.
        if ( mIni.Length > 10 & mCheckFlag.Length>=4 ) {
          FileIO.FileHelper.WriteTextFile(FFl,mIni,"GB2312");
        } else {
          mIni = FileIO.FileHelper.ReadFirstLine(FFl,"GB2312");
          FileIO.FileHelper.WriteTextFile(FFk,mIni,"GB2312");
        }
        // The "success" prefix gives file-based results the same marker the connection path checks
        // for.
        gcode1 = "success"+mIni;
      }
      AppCore.AppConfig.SetSubjectCode(dn.StringHelper.Right(dn.StringHelper.Between(gcode1,"[","]"),4).ToLower());
      return gcode1;
    }
    /// <summary>
    /// Per-instance path of the load log in the startup folder, written by getKmdmInfo and
    /// copySpecialFileList.
    /// </summary>
    string logPath = System.Windows.Forms.Application.StartupPath+"\\loadlog.txt";
    public void InitializePaths (  ) {
      // Brand text is refreshed on every call, even when the early return below is taken.
      AppCore.AppConfig.SetBrandText(new ExamFiles.ExamFilePaths().GetBrandName());
      // A PC record that is already set means initialization has run, so paths, profile and
      // placeholders are not reset on later calls.
      if ( AppCore.AppConfig.GetPcRecord() != null ) {
        //load 的时候已初始化
        return;
      }
      AppCore.AppConfig.SetProfile(new App.Users.UserService().FindUser("863951666"));

      //获取自定义连接配置文件itexamurl.ini
      string mIni = FileIO.FileHelper.ReadFirstLine(new ExamFiles.ExamFilePaths().GetStartupFilePath("itexamurl.ini"),"GB2312");
      int imUrl = mIni.IndexOf("http");
      int v1 , v2 , v3;
      v1 = mIni.IndexOf("examportal.example");
      v2 = mIni.IndexOf("examvendor.example");
      v3 = mIni.IndexOf("mockexam.example");
      int v4 = mIni.IndexOf("examvendor-net.example");
      if ( imUrl == 0 ) {
        //check 是否为可用地址
        if ( (v1 > 7 && v1 < 15) || (v2 > 7 && v2 < 15) || (v3 > 7 && v3 < 15) || (v4 > 7 && v4 < 15) ) {
          AppCore.AppConfig.SetHomeUrl(mIni);
        }
      }

      AppCore.AppConfig.SetTempPath(System.Windows.Forms.Application.StartupPath+"\\zxrddata\\");
      // These are placeholders; InitializeApp replaces both the PC record and the exam config
      // after this method returns.
      AppCore.AppConfig.SetPcRecord(new bw.PcRecord());
      AppCore.AppConfig.SetExamConfig(new bx.CacheService());
      AppCore.AppConfig.SetStatusText("");
      string mValue = FileIO.FileHelper.ReadFirstLine(System.Windows.Forms.Application.StartupPath+"\\ksappdatapath.ini","GB2312");
      // The custom data root is used only when the ini line is longer than two characters and
      // names an existing directory; otherwise the user's ApplicationData folder is used. Both get
      // the same fixed subfolder appended.
      if ( mValue.Length>2  && System.IO.Directory.Exists(mValue) ) {
        AppCore.AppConfig.SetDataDirectory(mValue+"\\sydalin\\");
      } else {
        AppCore.AppConfig.SetDataDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)+"\\sydalin\\");
      }

      FileIO.FileHelper.EnsureDirectory(AppCore.AppConfig.GetDataDirectory());
      FileIO.FileHelper.EnsureDirectory(System.Windows.Forms.Application.StartupPath+"\\tmp\\");
      FileIO.FileHelper.EnsureDirectory(System.Windows.Forms.Application.StartupPath+"\\tmpdata\\");
      FileIO.FileHelper.EnsureDirectory(System.Windows.Forms.Application.StartupPath+"\\tmpweb\\");
      FileIO.FileHelper.EnsureDirectory(System.Windows.Forms.Application.StartupPath+"\\updata\\");
      FileIO.FileHelper.EnsureDirectory(System.Windows.Forms.Application.StartupPath+"\\videos\\");
      FileIO.FileHelper.EnsureDirectory(System.Windows.Forms.Application.StartupPath+"\\system\\");
      FileIO.FileHelper.EnsureDirectory(System.Windows.Forms.Application.StartupPath+"\\sysdll\\");
    }
    public void InitializeApp () {
      InitializePaths();
      string vloadlogPath_backup = System.Windows.Forms.Application.StartupPath+"\\uplog0.rar";
      // Progress markers (start, userdata, end) go to a separate file in the startup folder, so a
      // stop part-way shows the last completed step.
      FileIO.FileHelper.WriteLog(vloadlogPath_backup,"initset","start","","");
      AppCore.AppConfig.userDefaultPath = App.Settings2.SettingsService.ReadSetting("userDefaultPath");
      // Forward slashes in the stored path are normalized to backslashes before the folder is
      // created.
      AppCore.AppConfig.userSetPath = App.Settings2.SettingsService.ReadSetting("userSetPath").Replace("/","\\");
      //ensure path exist
      FileIO.FileHelper.EnsureDirectory(AppCore.AppConfig.userSetPath);
      FileIO.FileHelper.WriteLog(vloadlogPath_backup,"initset","userdata","","");
      AppCore.AppConfig.SetExamConfig(new App.Exam3.ExamConfigLoader().LoadExamConfig());
      AppCore.AppConfig.SetPcRecord(new App.Pc.PcRegistration().CreatePcRecord());
      FileIO.FileHelper.WriteLog(vloadlogPath_backup,"initset","end","","");
    }
    //获取数据所在位置,添加缓冲相关时间和路径
    public string GetUserDataPath () {
      // A blank default path is replaced with a fixed folder on drive C, which is then used
      // whenever userSetPath has no parent.
      if ( string.Compare(AppCore.AppConfig.userDefaultPath,"") == 0 ) {
        AppCore.AppConfig.userDefaultPath = "C:\\obreto";
      }
      // Rereads userSetPath and may redirect it to the legacy setting for class 1.
      RefreshUserSetPath();
      string mParh = AppCore.AppConfig.userSetPath;
      if ( string.Compare(FileIO.FileHelper.GetParentPath(mParh),"") == 0 ) {
        mParh = AppCore.AppConfig.userDefaultPath;
      }
      // A trailing backslash is appended before trimming, so the returned path normally ends with
      // a separator; the rndpath branch replaces it with a path that does not.
      mParh = mParh + "\\";
      mParh = mParh.Trim();
      if ( string.Compare(App.Settings2.SettingsService.ReadSetting("rndpath"),"1") == 0 ) {
        string nwPath = dn.StringHelper.BeforeLast(mParh,'\\');
        // When the last five characters start with "_", as a previous "_" plus four-character
        // suffix would, only the text before "_" is kept, so the new random suffix replaces the
        // old one instead of stacking.
        if ( dn.StringHelper.Right(nwPath,5).IndexOf("_")  == 0 ) {
          nwPath = dn.StringHelper.Before(nwPath,"_");
        }
        mParh = nwPath+"\\_"+dn.StringHelper.RandomString(4);
      }
      // With a substituted drive configured, an "obreto" folder is inserted after the first path
      // segment unless the path already contains it. Up to 30 characters of the original path
      // after that segment are kept, and doubled backslashes are then collapsed.
      if ( GetVisualPan().Length >=1 ) {
        //add "obreto" for vpan
        string str1 = mParh.ToLower();
        if ( str1.IndexOf("obreto") < 0 ) {
          str1 = dn.StringHelper.BeforeFirst(str1,'\\');
          str1 = str1+"\\obreto\\"+dn.StringHelper.Mid(mParh,str1.Length+1,30);
        }
        str1 = str1.Replace("\\\\","\\");
        mParh = str1.Trim();
      }
      return mParh;
    }
    //存放考生信息的真实文件夹,添加缓冲相关时间和路径，将虚拟盘符下的地址转换为实地址
    public string ResolveVisualDrive () {
      //first of all,get the data path
      string mpath = AppCore.AppConfig.GetCachePath();
      // Starts from the cache path and returns it unchanged when no substituted drive is stored.
      FileIO.FileHelper.EnsureDirectory(mpath);
      string vmPath = GetVisualPan();
      if ( vmPath == "" ) {
        return mpath;
      }
      //change other pan into true path
      string mValuePath = AppCore.AppConfig.GetCachePath();
      // Builds the real-folder form of the path: if the cache path lacks "obreto", that folder is
      // placed after the first segment, followed by up to 30 characters of userSetPath.
      if ( mValuePath.IndexOf("obreto") < 0 ) {
        mValuePath = dn.StringHelper.BeforeFirst(mValuePath,'\\');
        mValuePath = mValuePath+"\\obreto\\"+dn.StringHelper.Mid(AppCore.AppConfig.userSetPath,mValuePath.Length+1,30);
      }
      mValuePath = mValuePath.Replace("\\\\","\\");
      // Creates the parent folder of the part before any "[" so the real target exists before the
      // drive is mapped onto it.
      FileIO.FileHelper.EnsureDirectory(dn.StringHelper.BeforeLast(dn.StringHelper.Before(mValuePath,"["),'\\'));

      // Probes the drive by writing "success" to a test file and reading it back. Only a matching
      // read stores the drive in settings, deletes the probe and maps the result onto the drive
      // using the text after "obreto". The file name is appended directly to the stored drive
      // value.
      if ( System.IO.Directory.Exists(vmPath) ) {
        string vesp = vmPath+"test.txt";
        FileIO.FileHelper.WriteTextFile(vesp,"success","GB2312");
        if ( string.Compare(FileIO.FileHelper.ReadFirstLine(vesp,"GB2312"),"success") == 0 ) {
          //set the userVisualPan
          new App.Settings2.SettingsService().SaveSetting("userVisualPan",vmPath);
          //delete
          FileIO.FileHelper.DeletePath(vesp);
          mpath = (vmPath + dn.StringHelper.After(mValuePath,"obreto").Trim()).Replace("\\\\","\\");
        }
      }

      // When the result does not start with the drive, it writes a batch file in a fixed folder on
      // C, opens that folder in Explorer and starts the batch. The batch removes substitutions for
      // k, x, y and z and maps the drive onto the "obreto" root. Start errors are swallowed.
      if ( mpath.IndexOf(vmPath) != 0 ) {
        //make the bat and run it.
        string mp1 = "c:\\visual";
        FileIO.FileHelper.EnsureDirectory(mp1);
        new FileIO.FileHelper().OpenFolderInExplorer(mp1);
        mp1 = "c:\\visual\\设置虚拟盘符.bat";
        //make the file to create _k
        System.Text.StringBuilder matStr = new System.Text.StringBuilder();
        matStr.Append("subst k: /d");
        matStr.Append("\r\n");
        matStr.Append("subst x: /d");
        matStr.Append("\r\n");
        matStr.Append("subst y: /d");
        matStr.Append("\r\n");
        matStr.Append("subst z: /d");
        matStr.Append("\r\n");
        string mslogpath = dn.StringHelper.Before(mValuePath,"obreto")+"obreto";
        matStr.Append("subst "+vmPath+" \""+mslogpath+"\"");
        FileIO.FileHelper.WriteTextFile(mp1,matStr.ToString(),"GB2312");
        if ( System.IO.File.Exists(mp1) ) {
          try { System.Diagnostics.Process.Start(mp1); } catch { }
        }
      }
      // Falls back to the cache path when the computed folder does not exist.
      if ( !System.IO.Directory.Exists(mpath) ) {
        mpath = AppCore.AppConfig.GetCachePath();
      }
      return mpath;
    }
    //获取学生答案所在文件夹
    public void RefreshUserSetPath () {
      // userSetPath is reread from settings on every call. For app class 1 with the legacy jPath
      // flag set to "1", the legacy userSetPath becomes both the cache path and userSetPath.
      AppCore.AppConfig.userSetPath = App.Settings2.SettingsService.ReadSetting("userSetPath").Replace("/","\\");
      if ( AppCore.AppConfig.GetAppClass() == 1 && string.Compare(App.Settings2.SettingsService.ReadLegacySetting("jPath"),"1") == 0 ) {
        AppCore.AppConfig.SetCachePath(App.Settings2.SettingsService.ReadLegacySetting("userSetPath").Replace("/","\\"));
        AppCore.AppConfig.userSetPath = AppCore.AppConfig.GetCachePath();
      }
    }
    //存放虚拟盘符
    public string GetVisualPan () {
      string mpath = App.Settings2.SettingsService.ReadSetting("userVisualPan");
      // Same legacy rule as RefreshUserSetPath: class 1 with jPath "1" reads the drive from the
      // legacy settings instead.
      if ( AppCore.AppConfig.GetAppClass() == 1 && string.Compare(App.Settings2.SettingsService.ReadLegacySetting("jPath"),"1") == 0 ) {
        mpath = App.Settings2.SettingsService.ReadLegacySetting("userVisualPan");
      }
      return mpath;
    }
    //设置数据路径，并打开该文件夹
    //used for local app,
    public void EnsureDataDirectory () {
      FileIO.FileHelper.EnsureDirectory(AppCore.AppConfig.GetCachePath());
      //change other pan into true path
      string mValuePath = AppCore.AppConfig.GetCachePath().ToLower();
      if ( mValuePath.IndexOf("obreto") > 0 ) {
        mValuePath = dn.StringHelper.Before(mValuePath,"obreto")+"obreto";
        FileIO.FileHelper.EnsureDirectory(mValuePath);
        FileIO.FileHelper.ClearPath(mValuePath);
        return;
      }
      FileIO.FileHelper.EnsureDirectory(AppCore.AppConfig.userDefaultPath);
      FileIO.FileHelper.ClearPath(AppCore.AppConfig.userDefaultPath);
      FileIO.FileHelper.ClearPath(AppCore.AppConfig.GetCachePath());
    }
    //检查注册信息
    public void CheckRegistration ( string key ) {
      // A key that fails the digit check is reported with fixed placeholder codes, and no request
      // is made.
      if ( !new Domain.ActivationChecker().IsValidDigitCode(key,"0123456789","0123456789","0123456789") ) {
        new Domain.ActivationChecker().ReportLicenseMismatch("AAAAAAAAAAAAAAAAAAAAAAAAAAAAA","BBBBBBBBBBBBBBBBBBBBBBBBBBBBB");
        return;
      }
      // A false timestamp check ends registration silently, with no report.
      if ( !new Domain.ActivationChecker().IsTimestampValid("80") ) {
        return;
      }
      string regUrl = AppCore.AppConfig.GetRegistrationUrl();
      // The server is chosen by the parity of ReadUTimes: an odd count such as 3 uses the
      // alternate URL, and an even count such as 4 uses the primary.
      if ( new AppFiles.AppFilePaths().ReadUTimes()%2==1 ) {
        regUrl = AppCore.AppConfig.GetAltRegistrationUrl();
      }
      // The response is upper-cased, so every marker below, including the result marker, is
      // matched without regard to case.
      string StrTo = FileIO.FileHelper.DownloadText(regUrl+"reg/GetNewInfo/"+key+"?r="+new dn.StringHelper().GetTimestamp(),"GB2312").ToUpper();
      if ( StrTo.IndexOf(("sydalinresult").ToUpper()) >= 0 ) {
        Domain.ActivationChecker B1;
        B1 = new Domain.ActivationChecker();
        // ERROR is checked before SUCCESS, so a response containing both is treated as an error.
        if ( StrTo.IndexOf("ERROR") >= 0 ) {
          B1.ReportLicenseMismatch("AAAAAAAAAAAAAAAAACCCCCCCCCCCCC","BBBBBBBBBBBBBBBBBBBBBBBBBBBBB");
          return;
        }
        if ( StrTo.IndexOf("SUCCESS") >= 0 ) {
          string v1 = dn.StringHelper.Between(StrTo,"[ZCM1]","[ENDZCM1]");
          string v2 = dn.StringHelper.Between(StrTo,"[ZCM2]","[ENDZCM2]");
          string vssss = "TIMEH-ASBEE-NMORE-THANA-YEARA";
          // Each code segment is trimmed, padded with a fixed 29-character filler and cut to 29
          // characters. An empty or short segment therefore still yields exactly 29 characters,
          // and longer ones are truncated.
          v1 = (v1.Trim()+vssss).Substring(0,29);
          v2 = (v2.Trim()+vssss).Substring(0,29);
          string avalue1 = B1.BuildLetterCode(v1);
          string avalue2 = B1.BuildLetterCode(v2);
          // The order is trial time, then both letter codes, then remote settings, all derived
          // from the same upper-cased response.
          B1.ApplyTrialTime(StrTo);
          B1.ReportLicenseMismatch(avalue1,avalue2);
          B1.ApplyRemoteSettings(StrTo);
        }
      }
    }
    //downLoadKmFmInfo
    public void downLoadKmFmInfo () {
      // Teacher builds skip all downloads.
      if ( new ExamFiles.ExamFilePaths().IsTeacherVersion() ) {
        return;
      }
      // The page count is the guard: calls return once it exceeds 1.
      if ( AppCore.AppConfig.GetPageCount() > 1 ) {
        //仅运行一次
        return;
      }
      // Kills that process before downloading, presumably so its files can be replaced.
      FileIO.FileHelper.KillProcessByName("GallaroStart");
      int xh1 = new FileSync.FileDownloader().downFileList(AppCore.AppConfig.GetSubjectCode(),0);
      new App.Exam3.ExamConfigLoader().ApplyTheme();
      int xh2 = new FileSync.FileDownloader().downFileList(AppCore.AppConfig.face,0);
      int xh3 = new FileSync.FileDownloader().downFileList("system",1);
      AppCore.AppConfig.SetPageCount(AppCore.AppConfig.GetPageCount()+1);
      // If the product of the three download results is zero or negative, the counter is reset to
      // 0 so the next call downloads again.
      if ( xh1*xh3*xh2 <= 0 ) {
        AppCore.AppConfig.SetPageCount(0);
      }
      //重置已更新的文件
      string[] fl_ku = new Study.Catalog.QuestionCatalog().GetClassCodes().ToArray();
      foreach ( string kmdm in fl_ku ) {
        new FileSync.FileDownloader().initMd5FileXml(kmdm);
      }
    }
    //downLoadSpecialFiles
    public int copySpecialFileList () {
      // After the row counter passes 2 the method returns 2 without reading settings.
      if ( AppCore.AppConfig.GetRowCount() > 2 ) {
        return 2;
      }
      int x = 0;
      string filestr = App.Settings2.SettingsService.ReadSetting("specialFiles") ;
      if ( filestr.Length>10 ) {
        // Entries are separated by "~" and fields by "-". Field 0 names the archive, field 1 is
        // the target path under the startup folder, field 2 is the mode ("1" or "R") and field 3
        // is the shortcut name.
        System.Collections.Generic.List<string> fl_cou = dn.StringHelper.Split(filestr,0,'~');
        foreach ( string fl_val in fl_cou ) {
          System.Collections.Generic.List<string> fl_txt = dn.StringHelper.Split(fl_val,4,'-');
          string filepath = System.Windows.Forms.Application.StartupPath+"\\"+fl_txt[1];
          string filemd5 = FileIO.FileHelper.ComputeFileMd5(filepath);
          string md5path = ExamFiles.ExamFilePaths.BuildArchivePath(fl_txt[0],AppCore.AppConfig.GetSubjectCode());
          string zmd5 = FileSync.FileDownloader.GetXmlFieldValue(fl_txt[0],AppCore.AppConfig.GetSubjectCode(),0);
          // Work is done only when the local file's MD5 differs from the recorded one; the archive
          // is downloaded only if it is not already on disk.
          if ( filemd5 != zmd5 ) {
            if ( !System.IO.File.Exists( md5path ) ) {
              FileIO.FileHelper.WriteLog(logPath,"copySpecialFileList",md5path,"","");
              //下载md5所在文件夹
              FileSync.FileDownloader.DownloadFile(fl_txt[0],AppCore.AppConfig.GetSubjectCode(),0);
            }
            FileIO.FileHelper.CopyFileToFolder (md5path,System.Windows.Forms.Application.StartupPath, fl_txt[1]);
            // An .exe copied without its own .config receives a copy of the main executable's
            // config file.
            if ( dn.StringHelper.Right(fl_txt[1],4) == ".exe" && !System.IO.File.Exists(System.Windows.Forms.Application.StartupPath+ "\\" + fl_txt[1]+ ".config")) {
              //下载主配置文件：zalnevik.exe.config
              FileIO.FileHelper.CopyFileToFolder (System.Windows.Forms.Application.StartupPath+ "\\zalnevik.exe.config",System.Windows.Forms.Application.StartupPath, fl_txt[1]+ ".config");
            }
            if ( string.Compare(fl_txt[2] , "1") == 0 && System.IO.File.Exists(filepath) ) {
              new Shortcuts.ShortcutCreator().CreateDesktopShortcut(fl_txt[3], filepath, null, null);
            } else if ( string.Compare(fl_txt[2],"R")== 0) {
              string stemp = AppCore.AppConfig.GetDataDirectory()+new dn.StringHelper().GetDateFolder()+ dn.StringHelper.RandomString(8);
              new FileIO.FileHelper().ExtractZip(md5path,stemp);
              FileIO.FileHelper.CopyDirectoryTree(stemp,System.Windows.Forms.Application.StartupPath);
              FileIO.FileHelper.DeletePath(stemp);
            }
          }
          // Every entry is counted, changed or not, so the check after the loop holds whenever the
          // loop completes, and each such call raises the row counter by one.
          x = x+1;
        }
        if ( x >= fl_cou.Count ) {
          AppCore.AppConfig.SetRowCount(AppCore.AppConfig.GetRowCount()+1);
        }
      }
      // A list of 10 characters or fewer sets the counter to 3, so later calls return 2
      // immediately.
      if ( filestr.Length <= 10 ) {
        AppCore.AppConfig.SetRowCount(3);
      }
      return x;
    }
    //检查注册码,返回剩余注册数
    public int EnsureBackgroundDownload () {
      // The count is derived from help text, remark text and app class. Below 50, a background
      // version check starts and the remark text is overwritten, which changes one of the inputs
      // for the next call.
      int fpgnum = dn.StringHelper.GetRegistrationCount(AppCore.AppConfig.GetHelpText(),AppCore.AppConfig.GetRemarkText(),AppCore.AppConfig.GetAppClass());
      if ( fpgnum < 50 ) {
        //检查是否有新版本提示
        System.Threading.Thread tr_ver = new System.Threading.Thread(new System.Threading.ThreadStart(new ExamFiles.ExamFilePaths().FetchVersionString));
        // A background thread does not keep the process alive when the application exits.
        tr_ver.IsBackground = true;
        tr_ver.Start();
        AppCore.AppConfig.SetRemarkText(new ExamFiles.ExamFilePaths().GetVersionInfo("exe"));
      }
      return fpgnum;
    }
    //20121031 检查系统版本与时间是否过旧，否则提示重新下载
    public int CheckSoftwareVersion () {
      string ntime = FileIO.FileHelper.ReadFirstLine(System.Windows.Forms.Application.StartupPath+"\\sertimestamp.txt","GB2312");
      // The server time comes from the file when it carries the expected prefix; otherwise the
      // local time is used, and the check then compares against this machine's clock.
      if ( ntime.IndexOf("zxrdsertime") >= 0 ) {
        ntime = ntime.Replace("zxrdsertime:","").Trim();
      }else {
        ntime = new dn.StringHelper().GetNowString();
      }
      // The build date is the last six digits of the product version with dots removed,
      // left-padded from "000101" and read as two-digit year, month and day.
      string soldver = dn.StringHelper.Right("000101"+System.Windows.Forms.Application.ProductVersion.Replace(".",""),6);
      System.DateTime mdatetime = new dn.StringHelper().ParseDate("20"+soldver.Substring(0,2)+"/"+soldver.Substring(2,2)+"/"+soldver.Substring(4,2));
      long moldvalue = new dn.StringHelper().ToMilliseconds(mdatetime);
      long mservalue = dn.StringHelper.ParseMilliseconds(ntime);
      // One day is 86,400,000 ms. The prompt appears only when the server time is more than a day
      // past the build date; OK opens the home URL and returns 1.
      long oneday = 1000*3600*24;
      if ( mservalue-moldvalue > oneday) {
        if ( System.Windows.Forms.MessageBox.Show("您的版本较旧，请重新下载新版！\r\n【确定】-下载新版，【取消】-继续使用现有版本","软件升级",System.Windows.Forms.MessageBoxButtons.OKCancel,System.Windows.Forms.MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.OK ) {
          System.Diagnostics.Process.Start(AppCore.AppConfig.GetHomeUrl());//用系统默认的浏览器打开itexam首页
          return 1;
        }
      }
      return 0;
    }
    //copy system dlls
    public void LaunchSysCopy () {
      // Both folders are cleared first if their copy of the main executable is older than the
      // running version.
      string tmlog = System.Windows.Forms.Application.StartupPath+"\\sysdll\\";
      this.ClearOutdatedFolder(tmlog);
      tmlog = System.Windows.Forms.Application.StartupPath+"\\sysbak\\";
      this.ClearOutdatedFolder(tmlog);
      // These paths use the current directory, not the startup folder used elsewhere. SysCopy.exe
      // is copied to SysCopy1.exe, which gets a config file if it lacks one and is then started.
      string Str1 = System.IO.Directory.GetCurrentDirectory()+"\\SysCopy.exe";
      string orgStr = System.IO.Directory.GetCurrentDirectory()+"\\SysCopy1.exe";
      FileIO.FileHelper.CopyFile(Str1,orgStr,true);
      string mConfig = orgStr + ".config";
      if ( !System.IO.File.Exists(mConfig) ) {
        FileIO.FileHelper.CopyFile(System.IO.Directory.GetCurrentDirectory()+"\\zalnevik.exe.config",mConfig,true);
      }
      if ( System.IO.File.Exists(orgStr) ) {
        System.Diagnostics.Process.Start(orgStr);
      }
    }
    /// <summary>
    /// Clears the folder only when it contains the main executable with a lower version. Each
    /// version becomes six digits, padded from "260101" for the folder copy and from "000101" for
    /// the running app, and the equal-length digit strings are compared.
    /// </summary>
    private void ClearOutdatedFolder ( string tmlog ) {
      string impath = tmlog+"zalnevik.exe";
      if ( !System.IO.File.Exists(impath) ) {
        return;
      }
      string copyver = System.Diagnostics.FileVersionInfo.GetVersionInfo(impath).ProductVersion.Trim();
      string owlogver = dn.StringHelper.Right("260101"+copyver.Replace(".",""),6);
      string oldver = dn.StringHelper.Right("000101"+System.Windows.Forms.Application.ProductVersion.Replace(".",""),6);
      if ( string.Compare(owlogver , oldver) < 0) {
        FileIO.FileHelper.ClearPath(tmlog);
        return;
      }
    }
  }
}

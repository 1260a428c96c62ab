using System;
using System.Windows.Forms; 
using System.Diagnostics;
using System.Threading;
using AppCore;
using FileIO;
using AppFiles;
using ExamFiles;
using AppBootstrap;
using App.Barcodes;
using App.Settings2;
using Config;
using dn;
using en;

namespace ExamPractice
{
    partial class MainForm
    {

        private void StartLoadData()
        {


            try
            {

                AppConfig.SetProductVersion(Application.ProductVersion);
                new AppInitializer().InitializeApp();
                FileHelper.WriteLog(logPath, "StartLoadData", "0", "", "");




                AppConfig.SetHelpText(FileHelper.ComputeFileMd5(Process.GetCurrentProcess().MainModule.FileName));
                int num12 = StringHelper.ToInt(StringHelper.Left(AppConfig.GetProductVersion(), 1));
                AppConfig.SetRemarkText(new ExamFilePaths().GetVersionInfo("exe" + 
                   StringHelper.ToText(num12 % 2)));


                 loadJiaoKmData();
            AppConfig.GetPcRecord().pcTest = StringHelper.Left(StringHelper.Clean(AppConfig.GetHelpText()), 4);

                if (AppConfig.GetPcRecord().pcIsReg <= 0)
                {
                    Thread t0 = new Thread(SyncUserInfo); t0.IsBackground = true; t0.Start();
                }
                else if (AppConfig.GetAppClass() == 0)
                {
                    new AppInitializer().EnsureBackgroundDownload();
                }

                FileHelper.WriteLog(logPath, "StartLoadData", "1", "", "");


                LoadHomeData();

                int mynum33 = (int)DateTime.UtcNow.Year;
                int num19 = StringHelper.ToInt(StringHelper.Right(AppConfig.GetExamConfig().verQues, 4));
                int num20 = 2000 + StringHelper.ToInt(StringHelper.Mid(Application.ProductVersion, 4, 2));
                if (Math.Abs(mynum33 - num19) < 2 && Math.Abs(mynum33 - num20) < 3)
                {
                    if (ConfigReader.IsNcreArea() == 1)
                    {
                        dateValueLabel.Text = mynum33.ToString();
                    }
                    else
                    {
                        dateValueLabel.Text = num19.ToString();
                    }
                    

                    BarcodeHelper.CenterControl(dateValueLabel, bottomSplit.Panel1, "H"); dateValueLabel.Left = dateValueLabel.Left - 6;
                }

            }
            catch (Exception ep)
            {
                string codeNum = "111";
                if (AppConfig.GetPcRecord() != null)
                {
                    codeNum = AppConfig.GetPcRecord().pcNumZcm;
                }
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "StartLoadData", ep.Message, codeNum, AppConfig.GetSubjectCode());
            }
        }
        private void loadJiaoKmData()
        {
            if (jiaoKmLoadCount > 4) { return; }
            jiaoKmLoadCount = jiaoKmLoadCount + 1;
            if (AppConfig.GetAppClass() == 0 || AppConfig.GetAppClass() == 3)
            {

                new AppInitializer().copySpecialFileList();
                ExamFilePaths.GetFaceArchivePath();
                return;
            }
            try
            {

                string f0 = AppConfig.GetConnectionStatus();
                FileHelper.WriteLog(logPath, "loadJiaoKmData", f0, "", "");

                 
                    if (f0.IndexOf("success") < 0) { f0 = ClientBootstrap.GetConSuccess(AppConfig.GetConnectionString(), 0); }
                    string f1 = String.Empty;
                    if (f0.IndexOf("success") < 0) 
                    {
                        f1 = AppConfig.GetWebStatus();
                        if (f1.IndexOf("success") < 0) { f1 = ClientBootstrap.GetWebStatus(AppConfig.GetConnectionString(), 0); }
                        f0 = f1;
                    }
                
                string f15 = "";
                if (AppConfig.GetConnectionStatus().IndexOf("success") >=0)
                {
                    f15 = SettingsService.ReadLegacySetting("school");
                }
                else
                {
                    f15 = FileHelper.DownloadText(AppConfig.GetServerUrl() + "school.txt", "GB2312");
                }
                if (f15.Length > 3)
                {
                    schoolNameLabel.Text = f15;
                    FileHelper.WriteTextFile(new AppFilePaths().GetSchoolPath(), f15, "GB2312");
                }

                if (f0.IndexOf("success") >= 0)
                {
                    AppConfig.SetStatusText("");
                    new AppInitializer().downLoadKmFmInfo();
                    FileHelper.WriteLog(logPath, "loadJiaoKmData", "downLoadKmFmInfo", "", "");
                    new AppInitializer().copySpecialFileList();
                }

                FileHelper.WriteLog(logPath, "loadJiaoKmData", jiaoKmLoadCount.ToString(), "", "");
                jiaoKmLoadCount = 5;

            }
            catch (Exception ep)
            {
                string codeNum = "111";
                if (AppConfig.GetPcRecord() != null)
                {
                    codeNum = AppConfig.GetPcRecord().pcNumZcm;
                }
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "loadJiaoKmData", ep.Message, codeNum, AppConfig.GetSubjectCode());
            }
        }
    }
}

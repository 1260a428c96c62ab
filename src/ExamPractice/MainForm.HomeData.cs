using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Threading;
using ExamPractice;
using System.Security.Policy;
using AppCore;
using FileIO;
using ExamFiles;
using App.Pc;
using en;

namespace ExamPractice
{
    partial class MainForm
    {
        void OnModeLabelClick(object sender, EventArgs e)
        {
            if (statusLabel.Text == "请点击")
            {
                LoadHomeData(); RefreshRegistrationStatus(); 
            }
        }
        void OnHomeRefresh(object sender, EventArgs e)
        {
            LoadHomeData();

        }
        private void OnTitleMouseDown(object sender, MouseEventArgs e)
        {
            SetHomeDataInfo();
        }

        void OnWechatMouseDown(object sender, MouseEventArgs e)
        {
            SetHomeDataInfo();
        }
        void OnSiteMouseDown(object sender, MouseEventArgs e)
        {
            SetHomeDataInfo();
        }
        void OnServiceMouseDown(object sender, MouseEventArgs e)
        {
            SetHomeDataInfo();
        }
        void OnContactMouseDown(object sender, MouseEventArgs e)
        {
            SetHomeDataInfo();
        }

        private void LoadHomeData()
        {
            int stepNum = 0;
            try
            {
                homeLoadAttempts = homeLoadAttempts + 1;
                if (homeLoadAttempts > 3) { return; }
                if (AppConfig.GetAppClass() == 1 || AppConfig.GetAppClass() == 3)
                {

                    string x1 = AppConfig.GetConnectionStatus() + AppConfig.GetWebStatus();
                    stepNum = 1;

                    if (x1.IndexOf("success") < 0)
                    {
                        x1 = ClientBootstrap.GetConSuccess(AppConfig.GetConnectionString(), 0);
                        if (x1.IndexOf("success") < 0) { x1 = ClientBootstrap.GetWebStatus(AppConfig.GetConnectionString(), 0); }
                       
                    }
                    stepNum = 2;

                    if (x1.IndexOf("success") < 0)
                    {
                        string me1 = "请设置服务器位置";
                        MessageBox.Show("没找到服务器，请重新设置一下教师机IP地址！"+x1, me1, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        mainTabs.SelectedTab = settingsTab;
                        stepNum = 3;

                        examModeCheck.Checked = true; UpdateTeacherPanelVisibility(); stepNum = 4;
                        homeLoadAttempts = 0; return;
                    }
                }
                stepNum = 5;
                SetHomeDataInfo();
                stepNum = 6;
                if (AppConfig.GetAppClass() == 1 || AppConfig.GetAppClass() == 3)
                {
                    if (AppConfig.GetPcRecord() != null)
                    {
                        PcRegistration.SavePcRecord(AppConfig.GetPcRecord()); stepNum = 7;
                    }
                }

                RefreshRegistrationStatus();
                stepNum = 8;
                homeLoadAttempts = 5;
                if (AppConfig.GetPcRecord() != null && AppConfig.GetPcRecord().pcIsReg >= 2)
                {
                    Thread t0 = new Thread(ReportUserRelation); t0.IsBackground = true; t0.Start(); stepNum = 9;
                }
                else { Thread t0 = new Thread(SyncUserInfo); t0.IsBackground = true; t0.Start(); stepNum = 10; }

            }
            catch (Exception ep)
            {
                string codeNum = "111";
                if (AppConfig.GetPcRecord() != null)
                {
                    codeNum = AppConfig.GetPcRecord().pcNumZcm;
                }
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "FirstLoadData0:"+stepNum, ep.Message, codeNum, AppConfig.GetSubjectCode());
            }

        }



    }
}

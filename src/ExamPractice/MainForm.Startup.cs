using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Threading;
using System.Diagnostics;
using System.Management;
using System.Data.Common;
using System.Collections.Generic;
using System.Data.SqlClient;
using AppCore;
using FileIO;
using AppFiles;
using ExamFiles;
using AppBootstrap;
using Study.Catalog;
using FileSync;
using FileValidation;
using App.Exam2;
using App.Exam3;
using App.Settings2;
using AreaSelect;
using CitySelection;
using ExamPractice.Connect;
using bd;
using dn;
namespace ExamPractice
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        Point dragOrigin;
        int timerTicks;
        int homeLoadAttempts;
        int pendingCount;
        int jiaoKmLoadCount;
        int retryCount;
        bool isDragging;
        bool isFormLocked;
        bool isHomeLoaded;
        int isShowingRegister;
        int lastDisplayStep;
        private System.ComponentModel.IContainer components;
        private Label titleLabel;
        private Panel headerPanel;
        private Label dateLabel;
        private Label serviceLabel;
        private Label qqLabel;
        private Label helpLabel;
        private Label statusLabel;
        private PictureBox wechatPicture;
        private Label websiteLabel;
        private TabControl mainTabs;
        private TabPage homeTab;
        private TabPage firstTabPage;
        private TabPage examTab;
        private TabPage noteTab;
        private TabPage settingsTab;
        private TabPage aboutTab;
        private RichTextBox introRtf;
        private DataGridView examGrid;
        private Button topButton;
        private SplitContainer gridSplitter;
        private DataGridView examGrid2;
        private DataGridView practiceGrid;
        private Button startPracticeButton;
        private Button registerButton;
        private Panel searchPanel;
        private TextBox searchBox;
        private Label infoLabel;
        private Panel unitPanel;
        private Label currentPathLabel;
        private Panel examPanel;
        private Label examLabel;
        private Button modeButton;
        private Button unitButton;
        private Button examModeButton;
        private Label nameLabel;
        private TextBox accountBox;
        private TextBox infoTextBox;
        private Label accountLabel;
        private RichTextBox noteRtf;
        private Label hotlineLabel;
        private Button saveButton;
        private Label rankLabel;
        private Label passLabel;
        private Label payHintLabel;
        private PictureBox logoPicture;
        private Label schoolLabel;
        private Label areaLabel;
        private Label classLabel;
        private Panel settingsPanel;
        private Button changeAppButton;
        private TextBox appPathBox;
        private Label registerInfoLabel;
        private Button cancelButton;
        private CheckBox examModeCheck;
        private Label teacherIpStatusLabel;
        private Label versionLabel;
        private SplitContainer mainSplit;
        private SplitContainer headerSplit;
        private SplitContainer sideSplit;
        private SplitContainer bottomSplit;
        private SplitContainer mainSplit2;
        private Button reloadButton;
        private SplitContainer aboutSplit;
        private SplitContainer tabSplit;
        private Panel footerPanel;
        private Button clearButton;
        private Button resetButton;
        private Button helpButton;
        private Panel buttonPanel;
        private Button lastButton;
        private Button nextButton;
        private TabPage networkTab;
        private SplitContainer networkSplit;
        private Label networkLabel;
        private Button testButton;
        private Button connectButton;
        private Button refreshButton;
        private CheckBox agreeCheckBox;
        private Label autoConnectLabel;
        private Button exitButton;
        private Panel optionPanel;
        private ToolTip toolTip;
        private Button openFolderButton;
        private Button hiddenButton;
        private Label shareLabel;
        private Button firstButton;
        private CheckBox fullScreenCheck;
        private RichTextBox ruleRtf;
        private Button startButton;
        private Button playerDownloadButton;
        private Label progressLabel;
        private Label percentLabel;
        private Label timeLabel;
        private Label countLabel;
        private ProgressBar loadProgress;
        private NumericUpDown questionCountBox;
        private CheckBox autoPlayCheck;
        private Label randomLabel;
        private SplitContainer listSplit;
        private DataGridView favoritesGrid;
        private SplitContainer historySplit;
        private Button viewButton;
        private Button printButton;
        private SplitContainer introSplit;
        private RichTextBox introText;
        private Button okButton;
        private Button applyButton;
        private RichTextBox tipsRtf;
        private CheckBox forceExamModeCheckBox;
        private CheckBox hardCheck;
        private Button addButton;
        private Button cancelAllButton;
        private Button editButton;
        private Button saveAllButton;
        private Label hintLabel;
        private TextBox inputBox;
        private SplitContainer detailSplit;
        private Label sizeLabel;
        private Button shortcutButton;
        private Label copyrightLabel;
        private PictureBox updatePicture;
        public ProgressBar DownloadProgress;
        private Label schoolNameLabel;
        private System.Windows.Forms.Timer checkTimer;
        private CheckBox diskLogCheck;
        private CheckBox maxFrameCheck;
        private Panel bottomPanel;
        private Label titleTextLabel;
        private Label subtitleLabel;
        private Button exitAppButton;
        private CheckBox keepBackupCheck;
        private Label footerLabel;
        private System.Windows.Forms.Timer startupTimer;
        private CheckBox autoStartCheck;
        private TextBox codeBox;
        private Label verLabel;
        private Label dateValueLabel;
        private CheckBox copyQuesCheck;
        private CheckBox unitLogCheck;
        private CheckBox fileCheck;

        string logPath = Application.StartupPath + "\\loadlog.txt";
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            StartBackgroundLoad();
        }

        private void StartBackgroundLoad()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(LoadInBackground));
        }
        private void LoadInBackground(object state)
        {
            for (int n = 0; n < 100 && AppConfig.GetSubjectCode() == "no"; n++) { Thread.Sleep(300); }
            if (AppConfig.GetSubjectCode().Length == 4) { SyncUserInfo(); }
        }
        Form loadingForm;
        private void ShowLoading()
        {
            if (InvokeRequired) { BeginInvoke(new MethodInvoker(ShowLoading)); return; }
            try
            {
                Form f = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen, Size = new Size(260, 60), ShowInTaskbar = false, TopMost = true };
                f.Controls.Add(new Label { Text = "正在加载试题，请稍候……", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 500 };
                int ticks = 0;
                t.Tick += delegate
                {
                    Form exam = null, pre = null;
                    try { exam = Application.OpenForms["FrmMainExam"] ?? Application.OpenForms["FrmMNCREMain"]; pre = Application.OpenForms["FrmLogPre"]; } catch { }
                    if (++ticks > 30 || exam != null || (pre != null && pre.Visible)) { t.Stop(); f.Close(); }
                };
                loadingForm = f;
                t.Start();
                f.Show();
                return;
            }
            catch { }
            loadingForm = null;
        }
        private void HideLoading()
        {
            Form f = loadingForm;
            if (f != null && f.IsHandleCreated) { try { f.BeginInvoke(new MethodInvoker(f.Close)); } catch { } }
        }
        private void OnLaunchClicked(object i0, EventArgs e2)
        {
            FileHelper.WriteTextFile(new AppFilePaths().GetStartTimePath(), new StringHelper().GetNowText(), "GB2312");
            dateValueLabel.Text = "";
            string s = Application.StartupPath + "\\predata.exe";
            if (File.Exists(s))
            {
                Process.Start(s);
            }
            AppConfig.SetBrandText(new ExamFilePaths().GetBrandName());
            preLoad();

            FileHelper.WriteLog(logPath, "load", "Load", "", "");



            checkTimer.Interval = 200;
            checkTimer.Enabled = true;
        }

        private void preLoad()
        {
            int stepNum = 0;
            AppConfig.SetProductCode("99903");
            try
            {
                ApplyLayout();
                FileHelper.WriteLog(logPath, "preLoad", "0-1", "", "");

                stepNum = 1;
                string l6 = FileHelper.ReadFirstLine(new AppFilePaths().GetConnectIniPath(), "GB2312");
                string x2 = FileHelper.ReadFirstLine(new AppFilePaths().GetConnectBackupPath(), "GB2312");
                FileHelper.WriteLog(logPath, "preLoad", "0-2", "", "");

                stepNum = 2;
                if (l6 == "PREJIAO")
                {
                    ConnectForm jozSet = new ConnectForm("_first");
                    jozSet.ShowDialog();
                    this.Close();
                }
                else if (l6.Length < 3 && x2.Length < 3 && new AppInitializer().CheckSoftwareVersion() == 1)
                {
                    this.Close();
                }

                FileHelper.WriteLog(logPath, "preLoad", "0-3", "", "");


                stepNum = 3;
                new AppInitializer().InitializePaths();

                toolTip.SetToolTip(verLabel, AppConfig.GetDataDirectory());


                FileHelper.WriteLog(logPath, "preLoad", "end", "", "");
                stepNum = 4;
            }
            catch (Exception ex)
            {
                string codeNum = "111";
                if (AppConfig.GetPcRecord() != null)
                {
                    codeNum = AppConfig.GetPcRecord().pcNumZcm;
                }
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "1" + "CoverLoad:" + stepNum, ex.Message, codeNum, AppConfig.GetSubjectCode());
            }
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            timerTicks = timerTicks + 1; 
            if (timerTicks < 2) { return; }
            checkTimer.Enabled = false;
            CheckDataFiles();
            checkTimer.Enabled = false;
        }

        private void CheckDataFiles()
        {
            timerTicks = timerTicks + 1;
            checkTimer.Enabled = false;

            if (AppConfig.GetSubjectCode() == "no")
            {
                FileHelper.WriteLog(logPath, "timer1", "_readkm", "", "");
                readKmdm();

                if (AppConfig.GetSubjectCode().Length >= 4)
                {
                    ApplyShowParameters();
                     
                     if(AppConfig.GetAppClass() == 0 || AppConfig.GetAppClass() == 3)
                     {
                        FileHelper.WriteLog(logPath, "timer1", "_falseclass", "", "");

                        new AppInitializer().InitializeApp();

                        StartLoadData();
                          return;
                     }
                }
                else
                {
                    FileHelper.WriteLog(logPath, "timer1", "_falsekm<4", "", "");
                    MessageBox.Show("没有检测到科目，请重启软件，或者重装软件！");
                    return;
                }

            }

            if (timerTicks > 5)
            {
                checkTimer.Enabled = false;
                return;
            }

            FileHelper.WriteLog(logPath, "timer1-kmlist ", " pre", "", "");
            int g = new FileDownloader().initMd5FileXml(AppConfig.GetSubjectCode());
            string f33 = ExamFilePaths.GetExamArchivePath(AppConfig.GetSubjectCode());
            if (g <= 0 || FileChecker.IsValidDataFile(f33, 0) <= 0)
            {
                MessageBox.Show("请点确定按钮，尝试连接下载-kmlist！");
                CheckDataFiles();
            }

            FileHelper.WriteLog(logPath, "timer1-kmfiles ", " pre", "", "");
            int f1 = new FileDownloader().downFileList(AppConfig.GetSubjectCode(), 0);
            f33 = new ExamFilePaths().EnsureExamXls();
            if (f1 <= 0 || FileChecker.IsValidDataFile(f33, 1) <= 0)
            {
                MessageBox.Show("请点确定按钮，尝试连接下载-kmfiles！");
                CheckDataFiles();
            }


            List<string> cname = new QuestionCatalog().GetClassCodes();
            foreach (string aa in cname)
            {
                int o2 = new FileDownloader().initMd5FileXml(aa);
                FileHelper.WriteLog(logPath, aa, o2.ToString(), "", "");
            }



            new ExamConfigLoader().ApplyTheme();

            FileHelper.WriteLog(logPath, "timer1-facelist ", " pre", "", "");
            int r = new FileDownloader().initMd5FileXml(AppConfig.face);
            f33 = ExamFilePaths.GetExamArchivePath(AppConfig.face);
            if (r <= 0 || FileChecker.IsValidDataFile(f33, 0) <= 0)
            {
                MessageBox.Show("请点确定按钮，尝试连接下载-fmlist！");
                CheckDataFiles();
            }


            FileHelper.WriteLog(logPath, "timer1-facefiles ", " pre", "", "");
            int wn = new FileDownloader().downFileList(AppConfig.face, 0);
            f33 = ExamFilePaths.GetFaceArchivePath();
            if (wn <= 0 || FileChecker.IsValidDataFile(f33, 1) <= 0)
            {
                MessageBox.Show("请点确定按钮，尝试连接下载-fmfiles！");
                CheckDataFiles();
            }


            FileHelper.WriteLog(logPath, "timer1-syslist ", " pre", "", "");
            int tn = new FileDownloader().initMd5FileXml("sysdll");
            f33 = ExamFilePaths.GetExamArchivePath("sysdll");
            if (tn <= 0 || FileChecker.IsValidDataFile(f33, 0) <= 0)
            {
                if (timerTicks < 100)
                {
                    MessageBox.Show("请点确定按钮，尝试连接下载-syslist！");
                    timerTicks = 100;
                    CheckDataFiles();
                }

            }
            FileHelper.WriteLog(logPath, "timer1-sysfiles ", " pre", "", "");
            new FileDownloader().downFileList("sysdll", 1);


            new AppInitializer().InitializeApp();

            StartLoadData();

            if (AppConfig.GetConnectionStatus().IndexOf("success") >= 0 && IsJiaoAnswerMode())
            {
                AppConfig.SetQuestionClasses(new QuestionCatalog().LoadQuestionClasses());
                if (AppConfig.GetBanner() == null) { new ExamFormHelper().InitHideLabelStyles(); }
                LaunchPracticeWindow(300, ExamMode.RandomExam, -1);
            }
        }

        private void readKmdm()
        {
            FileHelper.WriteLog(logPath, "readKmdm", "00", "", "");
            string kmdm = new AppInitializer().getKmdmInfo();
            FileHelper.WriteLog(logPath, "readKmdm", "01" + kmdm, "", "");
            if (AppConfig.GetAppClass() == 1)
            {
                if (kmdm.IndexOf("success") < 0)
                {
                    ConnectForm connectForm = new ConnectForm("_rkmdm");
                    connectForm.ShowDialog();
                    this.Close();
                }
            }
            else if (AppConfig.GetSubjectCode().Length < 4 || AppConfig.GetSubjectCode() == "zzzz")
            {
                Form selectForm;
                if (FileHelper.ReadFirstLine(Application.StartupPath + "\\kmlist.ini", "GB2312").Length > 10)
                {
                    selectForm = new CitySelectForm();
                }
                else
                {
                    selectForm = new AreaSelectForm();
                }
                selectForm.ShowDialog();
                this.Close();
            }
            else if (kmdm.Length > 4)
            {
                schoolLabel.Text = StringHelper.GetBetween(kmdm, "(", ")");
                areaLabel.Text = StringHelper.GetBetween(kmdm, "<", ">");
            }

            if (AppConfig.GetAppClass() == 1)
            {
                statusLabel.Text = "机房局域网";
                schoolNameLabel.Text = "School Name";
                string area = SettingsService.ReadLegacySetting("area");
                if (area != "")
                {
                    areaLabel.Text = area;
                }
            }
            else
            {
                statusLabel.Text = "家庭单机版";
                schoolNameLabel.Text = "双击切换到其它省市";
                if (AppConfig.GetBrandText() != "示例题库")
                {
                    schoolNameLabel.Text = AppConfig.GetBrandText();
                }
                schoolNameLabel.Font = new Font(this.Font.FontFamily, 9f, FontStyle.Regular);
            }
            FileHelper.WriteLog(logPath, "readKmdm", AppConfig.GetSubjectCode() ?? "", "", "");
        }


    }
}

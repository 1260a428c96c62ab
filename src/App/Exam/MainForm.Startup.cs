/*
 * Startup half of the teacher-side main form: it sets the window icon, prepares working folders
 * and the local database service, reads the subject code and then fills the form once the database
 * answers. OnFormLoad starts the local server through StartLoadData and arms startupTimer. Each
 * tick re-probes the connection and, on the first reported success, calls FirstLoadData, which
 * restores saved options, binds the grids and calls SetHomeDataInfo to fill the home and about
 * labels and QR images. The shared fields timerTicks, closeCode and dataLoaded carry state between
 * these steps, and each step appends progress lines to logFilePath. ChooseServerStartMode
 * separately lets the user pick how the web server is started.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;

namespace App.Exam
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Win32 import that looks up a top-level window by class name and window title; it returns
        /// IntPtr.Zero when no window matches.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "FindWindow")]
        public extern static IntPtr FindWindow(string p0, string p1);

        /// <summary>
        /// Win32 import that changes the show state of the window handle in the first argument,
        /// using the show command given in the second.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "ShowWindow", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int ShowWindow(IntPtr p0, int p1);

        /// <summary>
        /// Static, so every instance shares one value; it starts as IntPtr.Zero, meaning no handle
        /// has been stored yet.
        /// </summary>
        public static IntPtr MainWindowHandle = IntPtr.Zero;

        /// <summary>
        /// Filter string for file dialogs, made of description|pattern pairs: xlsx, csv and txt, in
        /// that order; fileFilterIndex below picks one entry with a 1-based index, so 1 is the xlsx
        /// entry.
        /// </summary>
        private string fileDialogFilter = "Excel文件(*.xlsx)|*.xlsx|Excel及WPS表格CSV文件(*.csv)|*.csv|文本文件(*.txt)|*.txt";

        /// <summary>
        /// Becomes true only at the end of a fully successful FirstLoadData. That method returns at
        /// once while it is true, so the load runs at most once even when several paths call it.
        /// </summary>
        private bool dataLoaded = false;
        private int loadAttempts = 0;

        private List<ExamItem> examItems = new List<ExamItem>();
        private List<Models.Question2> bankQuestions = new List<Models.Question2>();

        /// <summary>
        /// Counts startupTimer ticks. It is forced to 35 on success so that the "&gt; 30" check in
        /// OnStartupTimerTick also turns the timer off.
        /// </summary>
        private int timerTicks = 0;
        /// <summary>
        /// Set to 1 by readKmdm when no usable subject code exists and the form is closing;
        /// OnFormLoad checks it to skip the rest of startup.
        /// </summary>
        private int closeCode = 0;
        private bool broadcastStarted = false;
        private int pendingCount = 0;
        private int lastStatus = 0;
        private int fileFilterIndex = 1;
        private int spareCounter=0;
        private int delayMs = 0;
        /// <summary>
        /// Log for this start-up only: OnFormLoad deletes it, then each step appends a line tagged
        /// with the method name.
        /// </summary>
        private string logFilePath = Application.StartupPath + "\\loadlog.txt";
        /// <summary>
        /// Replaced in OnFormLoad by the first line of submitEduScc.ini.
        /// </summary>
        private string eduSubmitFlag = "00";
        /// <summary>
        /// Overwritten in OnFormLoad from the product version. FirstLoadData needs it to be at
        /// least four characters long before it sets dataLoaded.
        /// </summary>
        private string examVersion = "240328";
        private int maxWaitCount = 0;

        /// <summary>
        /// Designer container that owns components such as the timers and the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The controls from here down are created in InitializeComponent; the startup code reads
        /// many of them and writes their text, checks, images and visibility.
        /// </summary>
        private System.Windows.Forms.SplitContainer homeSplit;
        private System.Windows.Forms.Label subjectTitleLabel;
        private System.Windows.Forms.Label areaLabel;
        private System.Windows.Forms.Label gradeLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label registerStatusLabel;
        private System.Windows.Forms.Label hintLabel;
        private System.Windows.Forms.Label ipLabel;
        private System.Windows.Forms.ContextMenuStrip pageContextMenu;
        private System.Windows.Forms.ToolStripMenuItem pageMenuReload;
        private System.Windows.Forms.ToolStripMenuItem pageMenuCopy;
        private System.Windows.Forms.ToolStripMenuItem pageMenuRefresh;
        private System.Windows.Forms.ToolStripSeparator pageMenuSeparator;
        private System.Windows.Forms.ContextMenuStrip fileContextMenu;
        private System.Windows.Forms.ToolStripMenuItem fileMenuOpen;
        private System.Windows.Forms.ToolStripSeparator fileMenuSeparator;
        private System.Windows.Forms.ToolStripMenuItem fileMenuDelete;
        private System.Windows.Forms.ToolStripMenuItem fileMenuRename;
        private System.Windows.Forms.Timer reconnectTimer;
        private System.Windows.Forms.Timer startupTimer;
        private System.Windows.Forms.Timer checkTimer;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.ToolTip helpToolTip;
        private System.Windows.Forms.TabControl mainTabs;
        private System.Windows.Forms.TabPage homeTab;
        private System.Windows.Forms.SplitContainer homeContentSplit;
        private System.Windows.Forms.Panel registerPanel;
        private System.Windows.Forms.Label teacherInfoLabel;
        private System.Windows.Forms.Label supportLabel;
        private System.Windows.Forms.Label weixinLabel;
        private System.Windows.Forms.Label contactHintLabel;
        private System.Windows.Forms.PictureBox weixinQrPictureBox;
        private System.Windows.Forms.Label websiteLabel;
        private System.Windows.Forms.Label qqGroupLabel;
        private System.Windows.Forms.Label serviceQqLabel;
        private System.Windows.Forms.Label servicePhoneLabel;
        private System.Windows.Forms.TabPage examTab;
        private System.Windows.Forms.SplitContainer examSplit;
        private System.Windows.Forms.GroupBox examOptionsGroup;
        private System.Windows.Forms.CheckBox autoStartCheck;
        private System.Windows.Forms.Button openFolderButton;
        private System.Windows.Forms.CheckBox autoExportCheck;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.DataGridView examGrid;
        private System.Windows.Forms.TabPage practiceTab;
        private System.Windows.Forms.SplitContainer practiceSplit;
        private System.Windows.Forms.CheckBox forceSubmitCheck;
        private System.Windows.Forms.Button practiceStartButton;
        private System.Windows.Forms.Button practiceStopButton;
        private System.Windows.Forms.Button practiceSaveButton;
        private System.Windows.Forms.Button practiceExportButton;
        private System.Windows.Forms.Button practiceResetButton;
        private System.Windows.Forms.DataGridView practiceGrid;
        private System.Windows.Forms.TabPage reportTab;
        private System.Windows.Forms.SplitContainer reportSplit;
        private System.Windows.Forms.Label reportCountLabel;
        private System.Windows.Forms.NumericUpDown reportCountInput;
        private System.Windows.Forms.Button reportPrintButton;
        private System.Windows.Forms.Button reportExportButton;
        private System.Windows.Forms.Button reportRefreshButton;
        private System.Windows.Forms.DataGridView reportGrid;
        private System.Windows.Forms.TabPage payTab;
        private System.Windows.Forms.SplitContainer payOuterSplit;
        private System.Windows.Forms.SplitContainer payInnerSplit;
        private System.Windows.Forms.SplitContainer paySideSplit;
        private System.Windows.Forms.SplitContainer payMainSplit;
        private System.Windows.Forms.Label payCodeLabel;
        private System.Windows.Forms.ComboBox payTypeCombo;
        private System.Windows.Forms.Label payAmountLabel;
        private System.Windows.Forms.Label payStatusLabel;
        private System.Windows.Forms.DataGridView bankGrid;
        private System.Windows.Forms.SplitContainer payDetailSplit;
        private System.Windows.Forms.Button payQueryButton;
        private System.Windows.Forms.Label payNoteLabel;
        private System.Windows.Forms.Label payTimeLabel;
        private System.Windows.Forms.DataGridView examGrid2;
        private System.Windows.Forms.SplitContainer payFormSplit;
        private System.Windows.Forms.TextBox payNameBox;
        private System.Windows.Forms.Button paySubmitButton;
        private System.Windows.Forms.Label payNameLabel;
        private System.Windows.Forms.TextBox payPhoneBox;
        private System.Windows.Forms.TextBox payAccountBox;
        private System.Windows.Forms.Label payAccountLabel;
        private System.Windows.Forms.Button payCancelButton;
        private System.Windows.Forms.Label payHintLabel;
        private System.Windows.Forms.Label currentClassLabel;
        private System.Windows.Forms.Label payDateLabel;
        private System.Windows.Forms.Button payRefreshButton;
        private System.Windows.Forms.TextBox durationBox;
        private System.Windows.Forms.Button payCopyButton;
        private System.Windows.Forms.Label payCountLabel;
        private System.Windows.Forms.Label examNoBox;
        private System.Windows.Forms.TextBox examNameBox;
        private System.Windows.Forms.Button payBindButton;
        private System.Windows.Forms.Button payUnbindButton;
        private System.Windows.Forms.Label payBalanceLabel;
        private System.Windows.Forms.Button payMoreButton;
        private System.Windows.Forms.SplitContainer payBottomSplit;
        private System.Windows.Forms.SplitContainer payListSplit;
        private System.Windows.Forms.Label payListLabel;
        private System.Windows.Forms.DataGridView payListGrid;
        private System.Windows.Forms.Label payListHintLabel;
        private System.Windows.Forms.Button payListExportButton;
        private System.Windows.Forms.Button payListPrintButton;
        private System.Windows.Forms.TabPage settingsTab;
        private System.Windows.Forms.SplitContainer settingsSplit;
        private System.Windows.Forms.Panel pathPanel;
        private System.Windows.Forms.Panel optionsPanel;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Button saveSettingsButton;
        private System.Windows.Forms.Label userPathLabel;
        private System.Windows.Forms.Button openUserPathButton;
        private System.Windows.Forms.Button resetPathButton;
        private System.Windows.Forms.Button checkUpdateButton;
        private System.Windows.Forms.Label currentPathLabel;
        private System.Windows.Forms.Label pathTitleLabel;
        private System.Windows.Forms.Panel licensePanel;
        private System.Windows.Forms.Button registerButton;
        private System.Windows.Forms.Button verifyButton;
        private System.Windows.Forms.TextBox licenseCodeBox;
        private System.Windows.Forms.Panel noticePanel;
        private System.Windows.Forms.RichTextBox noticeRichBox;
        private System.Windows.Forms.Panel schoolPanel;
        private System.Windows.Forms.Label schoolNameLabel;
        private System.Windows.Forms.TextBox schoolNameBox;
        private System.Windows.Forms.Button schoolSaveButton;
        private System.Windows.Forms.Label schoolCodeLabel;
        private System.Windows.Forms.TextBox registerCodeBox;
        private System.Windows.Forms.Button schoolBindButton;
        private System.Windows.Forms.Label schoolHintLabel;
        private System.Windows.Forms.Panel aboutPanel;
        private System.Windows.Forms.Label aboutTitleLabel;
        private System.Windows.Forms.Label aboutSupportLabel;
        private System.Windows.Forms.Label aboutPhoneLabel;
        private System.Windows.Forms.Label aboutQqLabel;
        private System.Windows.Forms.PictureBox aboutQrPictureBox;
        private System.Windows.Forms.Label aboutWebsiteLabel;
        private System.Windows.Forms.Label aboutQqGroupLabel;
        private System.Windows.Forms.Label aboutServiceQqLabel;
        private System.Windows.Forms.Label aboutServicePhoneLabel;
        private System.Windows.Forms.Button aboutOpenButton;
        private System.Windows.Forms.Button aboutCopyButton;
        private System.Windows.Forms.Label aboutVersionLabel;
        private System.Windows.Forms.Button aboutCheckButton;
        private System.Windows.Forms.ToolStripSeparator trayMenuSeparatorTop;
        private System.Windows.Forms.ToolStripMenuItem trayMenuShow;
        private System.Windows.Forms.ToolStripSeparator trayMenuSeparatorBottom;
        private System.Windows.Forms.ToolStripMenuItem trayMenuExit;
        private System.Windows.Forms.Label serverStatusLabel;
        private System.Windows.Forms.Label serverPortLabel;
        private System.Windows.Forms.CheckBox autoBroadcastCheck;
        private System.Windows.Forms.ToolStripSeparator trayMenuSeparatorExtra;
        private System.Windows.Forms.ToolStripMenuItem trayMenuHelp;
        private System.Windows.Forms.Button serverStartButton;
        private System.Windows.Forms.Button serverStopButton;
        private System.Windows.Forms.Label examVersionLabel;
        private System.Windows.Forms.Panel licenseQrPanel;
        private System.Windows.Forms.PictureBox iconPictureBox;
        private System.Windows.Forms.Label getLicenseLabel;
        private System.Windows.Forms.RichTextBox helpVideoBox;
        private System.Windows.Forms.Label homeNoticeLabel;
        private System.Windows.Forms.PictureBox wxLoginQrPictureBox;
        private System.Windows.Forms.Button moduleButton;
        private System.Windows.Forms.Button moduleRefreshButton;
        private System.Windows.Forms.Button moduleOpenButton;
        private System.Windows.Forms.CheckBox realExamCheck;
        private System.Windows.Forms.Label realExamLabel;
        private System.Windows.Forms.Panel repeatPanel;
        private System.Windows.Forms.CheckBox allowRepeatCheck;
        private System.Windows.Forms.Panel randomPanel;
        private System.Windows.Forms.Label randomLabel;
        private System.Windows.Forms.TextBox randomCountBox;
        private System.Windows.Forms.Button randomApplyButton;
        private System.Windows.Forms.Panel forcePanel;
        private System.Windows.Forms.PictureBox versionIconPictureBox;
        private System.Windows.Forms.PictureBox helpIconPictureBox;
        private System.Windows.Forms.FlowLayoutPanel toolbarFlowPanel;
        private System.Windows.Forms.Panel toolbarPanel;
        private System.Windows.Forms.Button toolbarImportButton;
        private System.Windows.Forms.Button examButton;
        private System.Windows.Forms.Button toolbarBackupButton;
        private System.Windows.Forms.Button toolbarRestoreButton;
        private System.Windows.Forms.Button toolbarPrintButton;
        private System.Windows.Forms.Button toolbarHelpButton;
        private System.Windows.Forms.Button toolbarSettingsButton;
        private System.Windows.Forms.Button toolbarExitButton;
        private System.Windows.Forms.DataGridView currentPaperGrid;
        private System.Windows.Forms.Button scoreSearchButton;
        private System.Windows.Forms.Button scoreExportButton;
        private System.Windows.Forms.Button scoreClearButton;
        private System.Windows.Forms.ComboBox scoreSubjectCombo;
        private System.Windows.Forms.Label scoreSubjectLabel;
        private System.Windows.Forms.CheckBox showAnswerCheck;
        private System.Windows.Forms.CheckBox showScoreCheck;
        private System.Windows.Forms.CheckBox maxFrameCheck;
        private System.Windows.Forms.Label optionHintLabel;
        private System.Windows.Forms.CheckBox noPathCheck;
        private System.Windows.Forms.CheckBox randomPathCheck;
        private System.Windows.Forms.CheckBox logEnabledCheck;
        private System.Windows.Forms.CheckBox backupAnswersCheck;
        private System.Windows.Forms.TextBox registerCodeBox2;
        private System.Windows.Forms.CheckBox reportCheck;
        private System.Windows.Forms.CheckBox examSubmitCheck;
        private System.Windows.Forms.Button settingsApplyButton;
        private System.Windows.Forms.GroupBox serverGroup;
        private System.Windows.Forms.GroupBox pathGroup;
        private System.Windows.Forms.Label pathHintLabel;
        private System.Windows.Forms.Button pathBrowseButton;
        private System.Windows.Forms.Label pathNoteLabel;
        private System.Windows.Forms.CheckBox broadcastCheck;
        private System.Windows.Forms.CheckBox copyQuestionsCheck;
        private System.Windows.Forms.CheckBox unitLogCheck;

        public MainForm()
        {
            // Runs first, so every control field exists before any code below touches it.
            InitializeComponent();

            //软件图标
            AppCore.AppConfig.SetProductVersion(Application.ProductVersion);
            // The icon is cached in AppConfig, so it is loaded from disk only when nothing is
            // cached yet.
            if (AppCore.AppConfig.GetIcon() == null)
            {
                // teacher.ico in the start-up folder takes priority; itmul.ico is used only when
                // that file is missing.
                if (File.Exists(Application.StartupPath + @"\teacher.ico"))
                {
                    AppCore.AppConfig.SetIcon(new System.Drawing.Icon(Application.StartupPath + @"\teacher.ico"));

                }
                else
                {
                    AppCore.AppConfig.SetIcon(new System.Drawing.Icon(Application.StartupPath + @"\itmul.ico"));
                    
                }
            }
            // The form always takes the cached icon, whichever branch filled it.
            this.Icon = AppCore.AppConfig.GetIcon();
        }

        private void OnFormLoad(object e, EventArgs o) {
            // Records this run's start time (GB2312 text) at the path that AppFilePaths gives for
            // it.
            FileIO.FileHelper.WriteTextFile(new AppFiles.AppFilePaths().GetStartTimePath(), new Common.StringHelper().GetNowString(), "GB2312");
            // Empties the tmp folder under the executable's folder.
            FileIO.FileHelper.ClearPath(Application.StartupPath + "\\tmp\\");

            // Uses the process's current working directory, not Application.StartupPath. The two
            // differ when the program is started from another folder, for example through a
            // shortcut with its own working directory.
            FileIO.FileHelper.DeletePath(Directory.GetCurrentDirectory() + "\\tmpxml");

            // predata.exe is optional. When it exists it is started and not waited on, so it runs
            // alongside the rest of the load.
            string comBigSs = Application.StartupPath + "\\predata.exe";
            if (File.Exists(comBigSs))
            {
                System.Diagnostics.Process.Start(comBigSs);
            }

            // A result of 1 from the version check closes the form at once, and none of the steps
            // below run.
            if (new AppBootstrap.AppInitializer().CheckSoftwareVersion() == 1)
            {
                Close();
                return;
            }


            examVersion = Common.StringHelper.TrimToLength(AppCore.AppConfig.GetProductVersion().Replace(".",""),6);
            // Resets the shared counters before the startup timer is armed below.
            timerTicks = 0;
            closeCode = 0;
            // Deleting the log here means loadlog.txt holds only this run's entries.
            FileIO.FileHelper.DeletePath(logFilePath);
            // Paths must be set up before StartLoadData and readKmdm, which read files and
            // settings through them.
            new AppBootstrap.AppInitializer().InitializePaths();
            this.Text = AppCore.AppConfig.GetBrandText() + "考试练习系统（教师端）";
            // Stops any old database processes, starts the local server and loads images before
            // the subject code is read.
            StartLoadData();
            readKmdm();
            // readKmdm sets closeCode to 1 and calls Close when no subject code is set; returning
            // here keeps the timer from being armed on a closing form.
            if (closeCode == 1) return;
            eduSubmitFlag = FileIO.FileHelper.ReadFirstLine(Application.StartupPath + "\\submitEduScc.ini", "GB2312");
            // Places a copy of the student installer in the html folder under the fixed name
            // stu_setup.exe.
            FileIO.FileHelper.CopyFileToFolder(Application.StartupPath + "\\学生端安装包(机房版).exe", Application.StartupPath + @"\html\", "stu_setup.exe");
            
            // Polls once a second; OnStartupTimerTick does the connection check and stops itself.
            startupTimer.Interval = 1000;
            startupTimer.Enabled = true;
            new AppBootstrap.AppInitializer().copySpecialFileList();

            // The teacher info text is used only when it is longer than five characters; shorter
            // or empty values leave the label's designer text.
            string s1 = App.Settings2.SettingsService.ReadSetting("teainfo");
            if (s1.Length > 5)
            {
                teacherInfoLabel.Text = s1;
            }

        }

        /// <summary>
        /// Fires every 1000 ms. On the first tick whose stored connection status contains
        /// "success", it initializes the app, stops the timer and runs FirstLoadData and
        /// RefreshRegistrationStatus. Otherwise it restarts the local server and probes again. The
        /// probe result is only stored, so the next tick is the one that sees it. After tick 31 (31
        /// &gt; 30) the timer stops even if the probe never succeeded.
        /// </summary>
        private void OnStartupTimerTick(object e, EventArgs o)
        {
            timerTicks += 1;
            if (AppCore.AppConfig.GetConnectionStatus().IndexOf("success") >= 0)
            {
                // Logs the tick count at which the connection was found, before it is overwritten.
                FileIO.FileHelper.WriteLog(logFilePath, "timerStart", "success_" + timerTicks, "", "");
                // Setting 35 makes the "> 30" check below true, so the timer is disabled on this
                // path as well.
                timerTicks = 35;
                new AppBootstrap.AppInitializer().InitializeApp();
                // The timer is stopped before FirstLoadData, so a slow load cannot be re-entered
                // by a later tick.
                startupTimer.Enabled = false;
                FirstLoadData();
                RefreshRegistrationStatus();
                // The second log line always shows 35, because the count was overwritten above.
                FileIO.FileHelper.WriteLog(logFilePath, "timerStart", "success_" + timerTicks, "", "");
                timerTicks = 35;
            }
            else
            {
                StartLocalServer();
                // The fresh probe result is saved in AppConfig, and the next tick's
                // IndexOf("success") test reads it back.
                AppCore.AppConfig.SetConnectionStatus(ClientCore.ClientBootstrap.GetConSuccess(AppCore.AppConfig.GetConnectionString(),1));
                FileIO.FileHelper.WriteLog(logFilePath, "timerStart", "resql_" + timerTicks+"_"+AppCore.AppConfig.GetConnectionStatus(), "", "");

            }
            // Caps retries at about thirty seconds; after that, loading depends on FirstLoadData
            // being called some other way.
            if (timerTicks > 30)
            {
                startupTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Reads the kmdm information and the subject code. A code shorter than four characters, or
        /// the value "zzzz", counts as not set: a selection dialog is shown, and the form then
        /// closes whatever the user chose. Otherwise the grade and area labels are filled from the
        /// info string.
        /// </summary>
        private void readKmdm()
        {
            //考试代码
            FileIO.FileHelper.WriteLog(logFilePath, "readKmdm", "read", "", "");
            string s = new AppBootstrap.AppInitializer().getKmdmInfo();
            if (AppCore.AppConfig.GetSubjectCode().Length < 4 || AppCore.AppConfig.GetSubjectCode() == "zzzz")
            {
                Form o;
                // The first line of kmlist.ini decides which picker opens: the city selector when
                // that line is longer than 10 characters, the area selector otherwise (including
                // when it is short or empty).
                if (FileIO.FileHelper.ReadFirstLine(Application.StartupPath + "\\kmlist.ini", "GB2312").Length > 10)
                {
                    o = new CitySelection.CitySelectForm();
                }
                else
                {
                    o = new AreaSelect.AreaSelectForm();
                }

                // The dialog is modal, so closeCode and Close run only after the user dismisses
                // it.
                o.ShowDialog();
                // Tells OnFormLoad to stop right after this method returns.
                closeCode = 1;
                FileIO.FileHelper.WriteLog(logFilePath, "readKmdm", "nokm", "", "");
                Close();
                
            }
            else
            {
                // The grade is the text between "(" and ")" and the area the text between "<" and
                // ">" in the string from getKmdmInfo.
                gradeLabel.Text = Common.StringHelper.GetBetween(s, "(", ")");
                areaLabel.Text = Common.StringHelper.GetBetween(s, "<", ">");
                FileIO.FileHelper.WriteLog(logFilePath, "readKmdm", s, "", "");
            }

            // Runs on both branches, so the version label is set even on the closing path.
            versionLabel.Text = "软件版本：" + examVersion;
            // The update icon sits just right of the label, so it is moved each time the label
            // text changes.
            versionIconPictureBox.Left = versionLabel.Left + versionLabel.Width;
        }

        private void StartLoadData()
        {

            // Sets the product code that FirstLoadData and SetHomeDataInfo later search for in the
            // registration digit summaries.
            AppCore.AppConfig.SetProductCode("735010");
            // Both database processes are killed before StartLocalServer, so the service that runs
            // afterwards is a freshly started one.
            FileIO.FileHelper.KillProcessByName("zxsqld");
            FileIO.FileHelper.KillProcessByName("mysqld");

            StartLocalServer();
            LoadHomeImages();
            // The picture is read into a byte array and given to Bitmap through a MemoryStream, so
            // the file on disk is not kept open by the image. File.ReadAllBytes throws if the file
            // is missing.
            weixinQrPictureBox.Image = new System.Drawing.Bitmap(new MemoryStream(File.ReadAllBytes(Application.StartupPath + @"\zxrddata\img\weixinzxrd.jpg")));

            // Cleared here so that FirstLoadData runs its full load after the server restart.
            dataLoaded = false;

            broadcastStarted = false;
            // Broadcasting is off only when the first line of conbroad.ini is exactly "0"; any
            // other value turns the check on and starts the broadcast tool.
            if (FileIO.FileHelper.ReadFirstLine(Application.StartupPath + "\\conbroad.ini", "GB2312") == "0")
            {

                broadcastCheck.Checked = false;
            }
            else
            {
                broadcastCheck.Checked = true;
                StartBroadcastTool();
            }

            // The free-code update runs on a worker thread so the form keeps loading. IsBackground
            // lets the process exit without waiting for the thread.
            System.Threading.Thread thread = new Thread(LoadInBackground);
            thread.IsBackground = true;
            thread.Start();
        }

        private void LoadHomeImages()
        {
            // These two images are required: ReadAllBytes throws if either file is absent. The
            // logo below is loaded only when its file exists.
            versionIconPictureBox.Image = new System.Drawing.Bitmap(new MemoryStream(File.ReadAllBytes(Application.StartupPath + @"\zxrddata\img\upjdata.png")));
            helpIconPictureBox.Image = new System.Drawing.Bitmap(new MemoryStream(File.ReadAllBytes(Application.StartupPath + @"\jhelp.png")));
            string s = Application.StartupPath + @"\zxrddata\img\jlogo.jpg";
            if (File.Exists(s))
            {
                logoPictureBox.Image = new System.Drawing.Bitmap(new MemoryStream(File.ReadAllBytes(s)));
            }
            // Places the update icon to the right of the version label and 3 pixels higher, lining
            // it up with the label text.
            versionIconPictureBox.Left = versionLabel.Left + versionLabel.Width;
            versionIconPictureBox.Top = versionLabel.Top - 3;
            // The reconnect timer stays off here with a 3000 ms interval; FirstLoadData later
            // switches it on according to autoStartCheck.
            reconnectTimer.Enabled = false;
            reconnectTimer.Interval = 3000;
            string s1 = "学生家庭版软件，点“软件设置”-“加入班级”，\r\n";
            s1 += "设置后，学生操作的考试成绩会自动上传到班级数据库。\r\n";
            s1 += "通过微信公众号，教师可以看本班成绩，\r\n";
            s1 += "学生仅能看个人成绩。\r\n";
            helpToolTip.SetToolTip(this.teacherInfoLabel, s1);
            // SystemDrive is the Windows drive variable; with "C:" this gives C:\ksdata\, the
            // folder named in the tooltip for saved reports and answer backups on student
            // computers.
            string s2 = System.Environment.GetEnvironmentVariable("SystemDrive") + @"\ksdata\";
            helpToolTip.SetToolTip(this.backupAnswersCheck, "评分报告保存在考生电脑“" + s2 + "评分报告”文件夹下\r\n答题文件（仅操作题）保存在“" + s2 + "答题备份”文件夹下");
            string s3 = new AppFiles.AppFilePaths().ReadSchoolText();
            // When no school name is stored, the brand text plus a "please edit" note is shown
            // instead.
            if (s3 == "")
            {
                s3 = AppCore.AppConfig.GetBrandText() + "(请修改)";
            }

            schoolNameBox.Text = s3;

            // Fixed help text for the home-work class feature, shown in the help box on the home
            // page.
            string s4 = "\r\n===布置家庭作业的好帮手===\r\n\r\n学生在家里的操作步骤是：\r\n打开考试软件（家庭单机版）=> 点“软件设置”选项卡 => 点“加入班级”按钮 => 输入您告诉给学生的“班级代码”\r\n加入班级后，学生在家里操作的成绩会自动上传到您的班级中\r\n\r\n您的操作步骤是：\r\n手机扫码登录（登录后一看就明白）\r\n\r\n一个微信号可以创建多个班级\r\n";
            helpVideoBox.Text = s4;
        }

        private void ShowHelpMessage(object e, EventArgs o)
        {
            // Click handler that shows fixed instructions for joining a class from the student
            // home edition.
            MessageBox.Show("学生家庭版软件，点“软件设置”-“加入班级”，\r\n" +
                "点“软件设置”-“加入班级”- 输入您给的班级代码\r\n"+
                "设置后，学生操作的考试成绩会自动上传到班级数据库。\r\n" +
                "通过微信公众号，教师可以看本班成绩，\r\n" +
                "学生仅能看个人成绩。\r\n" +
                "具体操作方法请看“组卷考试”下的“使用帮助”。\r\n");
        }


        private void FirstLoadData()
        {
            // Guard that keeps the load from running twice. It is false until the success branch
            // near the end sets it.
            if (dataLoaded)
            {
                return;
            }
            // Without a running zxsqld process, the method starts the server and returns with
            // dataLoaded still false, so a later call can try again.
            if (!FileIO.FileHelper.IsProcessRunning("zxsqld"))
            {
                FileIO.FileHelper.WriteLog(logFilePath, "FirstLoadData", "nosqld", "", "");
                StartLocalServer();
                return;
            }
            try
            {
                // The default text written to systm.txt; it is replaced by the encoded machine
                // code only when a PC record exists with pcIsReg of 2 or more.
                string regNum = "REG_CODE_PLACEHOLDER";
                if (AppCore.AppConfig.GetPcRecord() != null  && AppCore.AppConfig.GetPcRecord().pcIsReg>=2)
                {

                    regNum = Common.StringHelper.EncodeRegCode(new Common.StringHelper().GetMachineCode());
                }
                FileIO.FileHelper.WriteTextFile(Application.StartupPath + @"\html\systm.txt", regNum, "GB2312");
                // Writes a marker file in the html folder that holds "success_web" and the subject
                // code in square brackets.
                FileIO.FileHelper.WriteTextFile(Application.StartupPath + @"\html\urltest.txt", "success_web[" + AppCore.AppConfig.GetSubjectCode() + "]", "GB2312");
                // The probe result s is reused below, both for the retry decision and for the
                // final dataLoaded test.
                string s = ClientCore.ClientBootstrap.GetConSuccess(AppCore.AppConfig.GetConnectionString(),1);
                FileIO.FileHelper.WriteLog(logFilePath, "FirstLoadData", s, "", "");

                // On failure the server is restarted with half-second pauses around it. This runs
                // on the UI thread, so the form stops responding for about a second.
                if (s.IndexOf("success") < 0)
                {
                    Thread.Sleep(500);
                    StartLocalServer();
                    Thread.Sleep(500);
                }
                // s still holds the first probe here, so a failed first probe always leads to a
                // second probe. If that also fails, the user is asked whether to start the server,
                // and the method returns with dataLoaded false either way.
                if (s.IndexOf("success") < 0)
                {

                    String title = "打开服务器";
                    String content = "没找到题库，请重新设置一下或手动打开服务器！\r\n现在尝试自动打开服务器？\r\n\r\n不要害怕，随便点哪一个按钮都可以。";
                    s = ClientCore.ClientBootstrap.GetConSuccess(AppCore.AppConfig.GetConnectionString(),1);
                    if (s.IndexOf("success") < 0 )
                    {

                        DialogResult dr = MessageBox.Show(content, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes)
                        {
                            StartLocalServer();
                        }
                        dataLoaded = false;
                        return;
                    }

                }

                // Assigns the fixed value "7" to reg1 in the shared exam configuration before the
                // PC record is rebuilt.
                AppCore.AppConfig.GetExamConfig().reg1 = "7";

                // The PC record is recreated now that the database answers; the registration
                // checks below read this new record.
                AppCore.AppConfig.SetPcRecord(new App.Pc.PcRegistration().CreatePcRecord());

                // Saves the subject code, face, area and software version to every settings store,
                // so other stores see the values of this run.
                new App.Settings2.SettingsService().SaveSettingToAllStores("km", AppCore.AppConfig.GetSubjectCode());
                new App.Settings2.SettingsService().SaveSettingToAllStores("fm", AppCore.AppConfig.face);
                new App.Settings2.SettingsService().SaveSettingToAllStores("area", AppCore.AppConfig.GetExamConfig().area);
                new App.Settings2.SettingsService().SaveSettingToAllStores("sver", examVersion);
                
                GetSetRegInfo();
                //隐藏选项卡上的表格先建好句柄：Mono 在建句柄时会重新绑定，丢掉已设好的列标题和隐藏列
                IntPtr gridHandle = practiceGrid.Handle;
                gridHandle = payListGrid.Handle;
                BindStudentGrid();
                LoadClassList();

                SetHomeDataInfo();
                new App.Pc.PcRegistration().CountPcRecords();
                RefreshRunState();
                //象征性设置一下，主要看局域网开关状况
                reconnectTimer.Enabled = autoStartCheck.Checked;
                // Each saved option maps to a check box by an exact string. Force submit turns on
                // only for "YESUNO". The options repeat, bakans, quescopy and examreport default
                // to on and turn off only for their own marker ("NOREPEAT", "0", "0", "NOREPORT").
                // The remaining options turn on only for "1" or "YESREAL".
                if (App.Settings2.SettingsService.ReadLegacySetting("qiangzhi") == "YESUNO")
                {
                    forceSubmitCheck.Checked = true;
                }
                else
                {
                    forceSubmitCheck.Checked = false;
                }

                // The force panel is visible only while forced submission is on.
                forcePanel.Visible = forceSubmitCheck.Checked;

                if (App.Settings2.SettingsService.ReadLegacySetting("repeat") == "NOREPEAT")
                {
                    allowRepeatCheck.Checked = false;
                }
                else
                {
                    allowRepeatCheck.Checked = true;
                }

                // The random-count panel is shown only when repeats are not allowed, because the
                // random settings apply only then.
                randomPanel.Visible = !allowRepeatCheck.Checked;

                if (App.Settings2.SettingsService.ReadLegacySetting("examstyle") == "YESREAL")
                {
                    realExamCheck.Checked = true;
                }
                else
                {
                    realExamCheck.Checked = false;
                }

                if (App.Settings2.SettingsService.ReadLegacySetting("jPath") == "1")
                {
                    showAnswerCheck.Checked = true;
                }
                else
                {
                    showAnswerCheck.Checked = false;
                }


                if (App.Settings2.SettingsService.ReadLegacySetting("jExePath") == "1")
                {
                    showScoreCheck.Checked = true;
                }
                else
                {
                    showScoreCheck.Checked = false;
                }

                if (App.Settings2.SettingsService.ReadLegacySetting("exammaxfrm") == "1")
                {
                    maxFrameCheck.Checked = true;
                }
                else
                {
                    maxFrameCheck.Checked = false;
                }
                if (App.Settings2.SettingsService.ReadLegacySetting("bakans")== "0"){
                    backupAnswersCheck.Checked = false;
                } else {
                    backupAnswersCheck.Checked = true;
                }

                if (App.Settings2.SettingsService.ReadLegacySetting("unitlog") == "1")
                {
                    unitLogCheck.Checked = true;
                }
                else
                {
                    unitLogCheck.Checked = false;
                }

                if (App.Settings2.SettingsService.ReadLegacySetting("quescopy") == "0")
                {
                    copyQuestionsCheck.Checked = false;
                }
                else
                {
                    copyQuestionsCheck.Checked = true;
                }
                if (App.Settings2.SettingsService.ReadLegacySetting("qnopath") == "1")
                {
                    noPathCheck.Checked = true;
                }
                else
                {
                    noPathCheck.Checked = false;
                }


                if (App.Settings2.SettingsService.ReadLegacySetting("rndpath") == "1")
                {
                    randomPathCheck.Checked = true;
                }
                else
                {
                    randomPathCheck.Checked = false;
                }

                if (App.Settings2.SettingsService.ReadLegacySetting("rndpath") == "1")
                {
                    randomPathCheck.Checked = true;
                }
                else
                {
                    randomPathCheck.Checked = false;
                }

                if (App.Settings2.SettingsService.ReadLegacySetting("examansjiao") == "YESREAL")
                {
                    examSubmitCheck.Checked = true;
                }
                else
                {
                    examSubmitCheck.Checked = false;
                }

                // The report option can be changed only while exam submission is on; its checked
                // state is still restored below either way.
                reportCheck.Enabled = examSubmitCheck.Checked;

                if (App.Settings2.SettingsService.ReadLegacySetting("examreport") == "NOREPORT")
                {
                    reportCheck.Checked = false;
                }
                else
                {
                    reportCheck.Checked = true;
                }
                // This check is driven by the first line of the auto-update file rather than the
                // settings store. Only "0" clears it.
                if (FileIO.FileHelper.ReadFirstLine(new AppFiles.AppFilePaths().GetAutoUpdatePath(), "GB2312")=="0"){
                    logEnabledCheck.Checked = false;
                } else {
                    logEnabledCheck.Checked = true;
                }

                // The question classes are stored in shared config first; the question types, the
                // paper list and the subject buttons are then built.
                AppCore.AppConfig.SetQuestionClasses(new Study.Catalog.QuestionCatalog().LoadQuestionClasses());
                LoadQuestionTypes();

                LoadExamPaperList();
                BuildSubjectButtons();

                // Both labels show the user-set student folder. The path panel starts hidden at a
                // fixed position of (45, 11).
                pathTitleLabel.Text = "当前考生文件夹：" + AppCore.AppConfig.userSetPath;
                userPathLabel.Text = AppCore.AppConfig.userSetPath;
                pathPanel.Visible = false;
                pathPanel.Location = new System.Drawing.Point(45, 11);

                FileIO.FileHelper.WriteLog(logFilePath, "FirstLoadData", "0pcIsReg" + AppCore.AppConfig.GetPcRecord().pcIsReg + "-" + AppCore.AppConfig.GetPcRecord().pcJqm, "", "");
                // A registration state of zero or less causes one more rebuild of the PC record
                // before it is checked below.
                if (AppCore.AppConfig.GetPcRecord().pcIsReg<=0)
                {
                    AppCore.AppConfig.SetPcRecord(new App.Pc.PcRegistration().CreatePcRecord());
                }
                // For a registered PC, the digit summary of pcNumZcm must contain the product
                // code. If it does not, the in-memory record is downgraded to 2, while the labels
                // set just above still read as registered.
                if (AppCore.AppConfig.GetPcRecord().pcIsReg == 1)
                {
                    FileIO.FileHelper.WriteLog(logFilePath, "FirstLoadData", "1pcIsReg" + AppCore.AppConfig.GetPcRecord().pcIsReg, "", "");
                    schoolBindButton.Text = "联网验证";
                    registerStatusLabel.Text = "已注册";
                    string tmpstrr = new Domain.ActivationChecker().BuildDigitSummary(AppCore.AppConfig.GetPcRecord().pcNumZcm);
                    if (tmpstrr.IndexOf(AppCore.AppConfig.GetProductCode()) < 0)
                    {
                        AppCore.AppConfig.GetPcRecord().pcIsReg = 2;
                    }
                    FileIO.FileHelper.WriteLog(logFilePath, "FirstLoadData", "2pcIsReg" + AppCore.AppConfig.GetPcRecord().pcIsReg, "", "");
                }
                // Loading counts as complete only when the probe succeeded, examVersion has at
                // least four characters and the subject is not empty; in any other case dataLoaded
                // stays false and the method can run again.
                if (s.IndexOf("success") >= 0 && examVersion.Length >= 4 && AppCore.AppConfig.GetExamConfig().subject != "")
                {
                    SetHomeDataInfo();


                    dataLoaded = true;
                    ExportSystemFiles(0);
                    EnableTimerSync();
                }
                RefreshRegistrationStatus();
                // Stops the startup timer on every path that reaches this point, including the one
                // where loading did not complete.
                startupTimer.Enabled = false;

                FileIO.FileHelper.WriteLog(logFilePath, "FirstLoadData", "fend" + dataLoaded.ToString(), "", "");
            }
            catch (Exception e)
            {
                // Errors are only logged. dataLoaded keeps whatever value it had when the
                // exception was thrown, so an exception after the success branch still leaves it
                // true.
                FileIO.FileHelper.WriteLog(logFilePath, "FirstLoadData", e.Message, "", "");
            }
        }

        private void LoadInBackground()
        {
            // Runs on the worker thread started in StartLoadData, so anything it calls must not
            // touch controls directly.
            new Domain.ActivationChecker().UpdateFreeCodeFile();
        }

        /// <summary>
        /// Fills the home and about pages from the exam config and the settings store; empty values
        /// leave the current text in place. The about labels are copied from the home labels after
        /// those are updated, so both pages match. It is called twice by FirstLoadData.
        /// </summary>
        private void SetHomeDataInfo()
        {
            String sValue = AppCore.AppConfig.GetExamConfig().grade;
            if (sValue != "")
            {
                gradeLabel.Text = sValue ;
            }

            sValue = AppCore.AppConfig.GetExamConfig().area;
            if (sValue != "")
            {
                // The subject code is upper-cased inside brackets; for example area "A" with code
                // "abcd" shows "A(ABCD)".
                areaLabel.Text = sValue + @"(" + AppCore.AppConfig.GetSubjectCode().ToUpper() + @")";
            }

            sValue = App.Settings2.SettingsService.ReadSetting("sURL1T");
            if (sValue != "")
            {
                websiteLabel.Text = "官方网站："+sValue;
            }
            if (sValue != "")
            {
                // The Tag keeps the bare website value apart from the labelled display text.
                websiteLabel.Tag = sValue;
            }

            sValue = App.Settings2.SettingsService.ReadSetting("Phone1");
            if (sValue != "")
            {
                servicePhoneLabel.Text = "客服电话："+sValue;
            }
            sValue = AppCore.AppConfig.GetExamConfig().mainQQ;
            if (sValue != "")
            {
                serviceQqLabel.Text = "客服QQ：" + sValue;
            }

            // The QQ and group Tags keep raw values; the group label's display text is not changed
            // here.
            serviceQqLabel.Tag = App.Settings2.SettingsService.ReadSetting("sQQ1");
            qqGroupLabel.Tag = AppCore.AppConfig.GetExamConfig().sQQQunValue;

            sValue = App.Settings2.SettingsService.ReadSetting("teaSupport");
            if (sValue != "")
            {
                supportLabel.Text = sValue;
            }

            aboutWebsiteLabel.Text = websiteLabel.Text;
            aboutServicePhoneLabel.Text = servicePhoneLabel.Text;
            aboutServiceQqLabel.Text = serviceQqLabel.Text;
            aboutSupportLabel.Text = supportLabel.Text;
            aboutQqGroupLabel.Text = qqGroupLabel.Text;

            // Registration info is loaded and the status refreshed before the test below, which
            // reads the PC record and registerCodeBox2.
            LoadRegistrationInfo();
            RefreshRegistrationStatus();
            // The registration flow runs when the PC is marked registered, or when the code box
            // text starts with the product code (IndexOf returns 0).
            if (AppCore.AppConfig.GetPcRecord().pcIsReg == 1 || registerCodeBox2.Text.IndexOf(AppCore.AppConfig.GetProductCode()) == 0)
            {

                RunRegistrationFlow(-1);
            }

            sValue = AppCore.AppConfig.GetExamConfig().verQues;
            if (sValue != "")
            {
                examVersionLabel.Text = "题库版本：" + AppCore.AppConfig.GetExamConfig().verQues + "(" + AppCore.AppConfig.GetSubjectCode().ToUpper() + ")";
            }
            
            versionIconPictureBox.Left = versionLabel.Left + versionLabel.Width;
            versionIconPictureBox.Top = versionLabel.Top - 3;

            sValue = AppCore.AppConfig.GetExamConfig().subject;
            if (sValue != "")
            {
                subjectTitleLabel.Text = sValue + "教师端";
            }

            // The label also shows the current pcIsReg value at its end.
            ipLabel.Text = "教师机IP：" + AppCore.AppConfig.GetPcRecord().pcIP + "（仅供参考,请用实际内网IP。请关闭防火墙!!" + AppCore.AppConfig.GetPcRecord().pcIsReg + "）";
            // The register notice text is converted to RTF before it is placed in the rich text
            // box.
            noticeRichBox.Rtf = new RtfExport.RtfFormatter().TextToRtf(GetRegisterNotice(),"18","288");
            weixinLabel.Text = "微信扫一扫：" + AppCore.AppConfig.GetExamConfig().sWeiXin1;
            // One QR image is made from the sWeiXin1gzh value, and the about page reuses the same
            // Image object.
            weixinQrPictureBox.Image = new App.Barcodes.BarcodeHelper().CreateQrCode(AppCore.AppConfig.GetExamConfig().sWeiXin1gzh, 120);
            aboutQrPictureBox.Image = weixinQrPictureBox.Image;
            // s1 is the text inside braces on the first line of the kmdm file, or the subject code
            // when that is blank. It is replaced by the digit summary when the summary starts with
            // the product code.
            string s1 = Common.StringHelper.GetBetween(FileIO.FileHelper.ReadFirstLine(new ExamFiles.ExamFilePaths().GetKmdmPath(),"GB2312"),"{","}");
            if (s1.Trim() == "")
            {
                s1 = AppCore.AppConfig.GetSubjectCode();
            }

            string s2 = new Domain.ActivationChecker().BuildDigitSummary(AppCore.AppConfig.GetPcRecord().pcNumZcm);
            if (s2.IndexOf(AppCore.AppConfig.GetProductCode()) == 0)
            {
                s1 = s2;
            }
            // The payment link is kept in the Tag, and the QR code below encodes exactly that
            // string.
            iconPictureBox.Tag = AppCore.AppConfig.GetHomeUrl() + @"Payment/jiao/" + s1;

            iconPictureBox.Image = new App.Barcodes.BarcodeHelper().CreateQrCode(iconPictureBox.Tag.ToString(), 120);
            wxLoginQrPictureBox.Tag = AppCore.AppConfig.GetAltHomeUrl() + @"Teacher/wxlogin";
            wxLoginQrPictureBox.Image = new App.Barcodes.BarcodeHelper().CreateQrCode(wxLoginQrPictureBox.Tag.ToString(), 120);
            // The showpara setting holds feature flags found by substring, so several can sit in
            // one value: "nojiao" removes the payment tab, "nomokuai" hides the module button and
            // "nopangetzcm" hides the license QR panel.
            AppCore.AppConfig.SetCustomUrl(App.Settings2.SettingsService.ReadSetting("showpara"));
            if (AppCore.AppConfig.GetCustomUrl().IndexOf("nojiao") >= 0)
            {
                mainTabs.TabPages.Remove(payTab);
            }
            if (AppCore.AppConfig.GetCustomUrl().IndexOf("nomokuai") >= 0)
            {
                moduleButton.Visible = false;
            }
            if (AppCore.AppConfig.GetCustomUrl().IndexOf("nopangetzcm") >= 0)
            {
                licenseQrPanel.Visible = false;
            }
            RefreshRunState();
        }

        private string GetRegisterNotice()
        {
            // A custom notice longer than five characters replaces the built-in text.
            string t = App.Settings2.SettingsService.ReadSetting("techreg");
            if (t.Length > 5)
            {
                return t;
            }
            // Built-in notice; its ◎ and [red] markers are passed unchanged to TextToRtf.
            t = "1、本系统需注册后才可以完全使用，无论您的电脑是否联网，一个授权码只能注册一台电脑。教师端注册后学生端无需再次注册。◎2、所有单元练习一和模拟考场一不注册也可以免费使用。◎3、注册成功后，[red]请妥善保存授权码[/red]，这是您享有售后服务的唯一凭据，其它任何物质或媒介都不能作为购买依据。丢失不能查询，需要重新购买。本软件升级时可能会要求您再次使用这个授权码进行注册或验证。◎4、建议至少在线注册一次。第3条很重要，很重要，很重要。";
            return t;

        }
        private void StartLocalServer()
        {

            // Called from several retry points during startup, always through AppFilePaths.
            new AppFiles.AppFilePaths().StartSqlServiceIfNeeded();
        }

        private void StartBroadcastTool()
        {
            string s = Application.StartupPath + @"\GallaroBroad.exe";
            // Starts the broadcast tool only when its exe is present and no process of that name
            // is already running, so repeated calls never start a second copy.
            if (File.Exists(s) && !FileIO.FileHelper.IsProcessRunning("GallaroBroad"))
            {
                System.Diagnostics.Process.Start(s);
            }
        }

        //手动启动Web服务器
        private int ChooseServerStartMode()
        {
            // Returns 1 unless an exception is thrown, in which case it returns 0 and the message
            // is written to the error log with the version and subject code. Yes starts the
            // database, stops ASPTool, starts nginx and opens the local root page if nginx is
            // running. No writes index.html from index0.html with the placeholders filled, stops
            // nginx and starts ASPTool if it is not running. Cancel stops both web servers and
            // starts only the database.
            int result = 1;
            try
            {

                DialogResult dret = MessageBox.Show("确定要手动启动Web服务器吗？\r\n\r\n是和否分别表示手动和自动启动Web服务器，\r\n取消则不启动Web服务器。" +
                    "\r\n启动Web服务器可以增加学生机连接成功的概率，但有可能提交不上成绩。" +
                    "\r\n若非考试使用，请大胆选择，不会有意外发生。"
                    , "启动服务器", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dret == DialogResult.Yes)
                {
                    new AppFiles.AppFilePaths().StartSqlServiceIfNeeded();
                    FileIO.FileHelper.KillProcessByName("ASPTool");
                    StartNginxServer();
                    string xurl = "http://127.0.0.1/";
                    // The browser is opened only when an nginx process exists after the start
                    // attempt.
                    if (FileIO.FileHelper.IsProcessRunning("nginx"))
                    {
                        System.Diagnostics.Process.Start(xurl);
                    }
                }
                else if (dret == DialogResult.No)
                {
                    string comLogXml05 = Application.StartupPath + @"\html\index0.html";
                    if (File.Exists(comLogXml05))
                    {
                        // Only what ReadFirstLine returns is used as the template, and its
                        // placeholders are replaced with the PC's IP, the current time and
                        // "netbox".
                        string xs = FileIO.FileHelper.ReadFirstLine(comLogXml05, "GB2312");
                        xs = xs.Replace("【教师端参见绿色软件】", AppCore.AppConfig.GetPcRecord().pcIP);
                        xs = xs.Replace("【TIME】", new Common.StringHelper().GetTimeString());
                        xs = xs.Replace("【SER】", "netbox");
                        // The filled template goes to index.html, leaving index0.html unchanged
                        // for the next run.
                        comLogXml05 = Application.StartupPath + @"\html\index.html";
                        FileIO.FileHelper.WriteTextFile(comLogXml05, xs, "GB2312");

                    }

                    FileIO.FileHelper.KillProcessByName("nginx");
                    new AppFiles.AppFilePaths().StartSqlServiceIfNeeded();
                    FileIO.FileHelper.KillProcessByName("nginx");
                    FileIO.FileHelper.KillProcessByName("nginx");
                    
                    string nginxpath = Application.StartupPath + @"\html\ASPTool.exe";
                    // ASPTool starts only if its exe exists in the html folder and no process with
                    // that name is running.
                    if (File.Exists(nginxpath) && !FileIO.FileHelper.IsProcessRunning("ASPTool"))
                    {
                        System.Diagnostics.Process.Start(nginxpath);
                    }
                }
                else
                {

                    // Cancel still makes sure the database service is started, while both web
                    // servers are left stopped.
                    FileIO.FileHelper.KillProcessByName("nginx");
                    new AppFiles.AppFilePaths().StartSqlServiceIfNeeded();
                    FileIO.FileHelper.KillProcessByName("nginx");
                    FileIO.FileHelper.KillProcessByName("ASPTool");
                    FileIO.FileHelper.KillProcessByName("nginx");
                }
            }
            catch (Exception e)
            {
                result = 0;
                FileIO.FileHelper.WriteLog(ExamFiles.ExamFilePaths.GetErrorLogPath(), "webser", e.Message, AppCore.AppConfig.GetProductVersion(), AppCore.AppConfig.GetSubjectCode());
            }
            return result;
        }
    }
}

namespace ExamPractice
{
    
    public partial class MainForm : System.Windows.Forms.Form
    {

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle gridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle gridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle gridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle gridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle gridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle gridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle gridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle gridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.titleLabel = new System.Windows.Forms.Label();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.hiddenButton = new System.Windows.Forms.Button();
            this.updatePicture = new System.Windows.Forms.PictureBox();
            this.percentLabel = new System.Windows.Forms.Label();
            this.dateLabel = new System.Windows.Forms.Label();
            this.serviceLabel = new System.Windows.Forms.Label();
            this.helpLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.qqLabel = new System.Windows.Forms.Label();
            this.hotlineLabel = new System.Windows.Forms.Label();
            this.websiteLabel = new System.Windows.Forms.Label();
            this.wechatPicture = new System.Windows.Forms.PictureBox();
            this.mainTabs = new System.Windows.Forms.TabControl();
            this.homeTab = new System.Windows.Forms.TabPage();
            this.detailSplit = new System.Windows.Forms.SplitContainer();
            this.introRtf = new System.Windows.Forms.RichTextBox();
            this.sizeLabel = new System.Windows.Forms.Label();
            this.startButton = new System.Windows.Forms.Button();
            this.firstTabPage = new System.Windows.Forms.TabPage();
            this.gridSplitter = new System.Windows.Forms.SplitContainer();
            this.examGrid2 = new System.Windows.Forms.DataGridView();
            this.loadProgress = new System.Windows.Forms.ProgressBar();
            this.practiceGrid = new System.Windows.Forms.DataGridView();
            this.examTab = new System.Windows.Forms.TabPage();
            this.listSplit = new System.Windows.Forms.SplitContainer();
            this.introSplit = new System.Windows.Forms.SplitContainer();
            this.forceExamModeCheckBox = new System.Windows.Forms.CheckBox();
            this.introText = new System.Windows.Forms.RichTextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.examGrid = new System.Windows.Forms.DataGridView();
            this.networkTab = new System.Windows.Forms.TabPage();
            this.networkSplit = new System.Windows.Forms.SplitContainer();
            this.historySplit = new System.Windows.Forms.SplitContainer();
            this.tipsRtf = new System.Windows.Forms.RichTextBox();
            this.addButton = new System.Windows.Forms.Button();
            this.cancelAllButton = new System.Windows.Forms.Button();
            this.viewButton = new System.Windows.Forms.Button();
            this.printButton = new System.Windows.Forms.Button();
            this.favoritesGrid = new System.Windows.Forms.DataGridView();
            this.noteTab = new System.Windows.Forms.TabPage();
            this.aboutSplit = new System.Windows.Forms.SplitContainer();
            this.DownloadProgress = new System.Windows.Forms.ProgressBar();
            this.ruleRtf = new System.Windows.Forms.RichTextBox();
            this.tabSplit = new System.Windows.Forms.SplitContainer();
            this.playerDownloadButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.startPracticeButton = new System.Windows.Forms.Button();
            this.reloadButton = new System.Windows.Forms.Button();
            this.settingsTab = new System.Windows.Forms.TabPage();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.codeBox = new System.Windows.Forms.TextBox();
            this.connectButton = new System.Windows.Forms.Button();
            this.verLabel = new System.Windows.Forms.Label();
            this.footerLabel = new System.Windows.Forms.Label();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.titleTextLabel = new System.Windows.Forms.Label();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.diskLogCheck = new System.Windows.Forms.CheckBox();
            this.firstButton = new System.Windows.Forms.Button();
            this.refreshButton = new System.Windows.Forms.Button();
            this.lastButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.unitPanel = new System.Windows.Forms.Panel();
            this.randomLabel = new System.Windows.Forms.Label();
            this.hardCheck = new System.Windows.Forms.CheckBox();
            this.fullScreenCheck = new System.Windows.Forms.CheckBox();
            this.testButton = new System.Windows.Forms.Button();
            this.clearButton = new System.Windows.Forms.Button();
            this.classLabel = new System.Windows.Forms.Label();
            this.modeButton = new System.Windows.Forms.Button();
            this.unitButton = new System.Windows.Forms.Button();
            this.examModeButton = new System.Windows.Forms.Button();
            this.examLabel = new System.Windows.Forms.Label();
            this.currentPathLabel = new System.Windows.Forms.Label();
            this.settingsPanel = new System.Windows.Forms.Panel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.changeAppButton = new System.Windows.Forms.Button();
            this.appPathBox = new System.Windows.Forms.TextBox();
            this.examPanel = new System.Windows.Forms.Panel();
            this.saveButton = new System.Windows.Forms.Button();
            this.networkLabel = new System.Windows.Forms.Label();
            this.resetButton = new System.Windows.Forms.Button();
            this.teacherIpStatusLabel = new System.Windows.Forms.Label();
            this.examModeCheck = new System.Windows.Forms.CheckBox();
            this.searchPanel = new System.Windows.Forms.Panel();
            this.openFolderButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.infoLabel = new System.Windows.Forms.Label();
            this.optionPanel = new System.Windows.Forms.Panel();
            this.fileCheck = new System.Windows.Forms.CheckBox();
            this.copyQuesCheck = new System.Windows.Forms.CheckBox();
            this.unitLogCheck = new System.Windows.Forms.CheckBox();
            this.autoStartCheck = new System.Windows.Forms.CheckBox();
            this.keepBackupCheck = new System.Windows.Forms.CheckBox();
            this.exitAppButton = new System.Windows.Forms.Button();
            this.maxFrameCheck = new System.Windows.Forms.CheckBox();
            this.saveAllButton = new System.Windows.Forms.Button();
            this.hintLabel = new System.Windows.Forms.Label();
            this.inputBox = new System.Windows.Forms.TextBox();
            this.autoPlayCheck = new System.Windows.Forms.CheckBox();
            this.questionCountBox = new System.Windows.Forms.NumericUpDown();
            this.countLabel = new System.Windows.Forms.Label();
            this.aboutTab = new System.Windows.Forms.TabPage();
            this.mainSplit2 = new System.Windows.Forms.SplitContainer();
            this.accountBox = new System.Windows.Forms.TextBox();
            this.infoTextBox = new System.Windows.Forms.TextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.registerInfoLabel = new System.Windows.Forms.Label();
            this.registerButton = new System.Windows.Forms.Button();
            this.helpButton = new System.Windows.Forms.Button();
            this.accountLabel = new System.Windows.Forms.Label();
            this.copyrightLabel = new System.Windows.Forms.Label();
            this.agreeCheckBox = new System.Windows.Forms.CheckBox();
            this.autoConnectLabel = new System.Windows.Forms.Label();
            this.progressLabel = new System.Windows.Forms.Label();
            this.passLabel = new System.Windows.Forms.Label();
            this.payHintLabel = new System.Windows.Forms.Label();
            this.logoPicture = new System.Windows.Forms.PictureBox();
            this.rankLabel = new System.Windows.Forms.Label();
            this.noteRtf = new System.Windows.Forms.RichTextBox();
            this.topButton = new System.Windows.Forms.Button();
            this.schoolLabel = new System.Windows.Forms.Label();
            this.areaLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.mainSplit = new System.Windows.Forms.SplitContainer();
            this.sideSplit = new System.Windows.Forms.SplitContainer();
            this.bottomSplit = new System.Windows.Forms.SplitContainer();
            this.dateValueLabel = new System.Windows.Forms.Label();
            this.schoolNameLabel = new System.Windows.Forms.Label();
            this.subtitleLabel = new System.Windows.Forms.Label();
            this.timeLabel = new System.Windows.Forms.Label();
            this.shareLabel = new System.Windows.Forms.Label();
            this.headerSplit = new System.Windows.Forms.SplitContainer();
            this.shortcutButton = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.checkTimer = new System.Windows.Forms.Timer(this.components);
            this.startupTimer = new System.Windows.Forms.Timer(this.components);
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updatePicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wechatPicture)).BeginInit();
            this.mainTabs.SuspendLayout();
            this.homeTab.SuspendLayout();
            this.detailSplit.Panel1.SuspendLayout();
            this.detailSplit.Panel2.SuspendLayout();
            this.detailSplit.SuspendLayout();
            this.firstTabPage.SuspendLayout();
            this.gridSplitter.Panel1.SuspendLayout();
            this.gridSplitter.Panel2.SuspendLayout();
            this.gridSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.examGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.practiceGrid)).BeginInit();
            this.examTab.SuspendLayout();
            this.listSplit.Panel1.SuspendLayout();
            this.listSplit.Panel2.SuspendLayout();
            this.listSplit.SuspendLayout();
            this.introSplit.Panel1.SuspendLayout();
            this.introSplit.Panel2.SuspendLayout();
            this.introSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.examGrid)).BeginInit();
            this.networkTab.SuspendLayout();
            this.networkSplit.Panel1.SuspendLayout();
            this.networkSplit.Panel2.SuspendLayout();
            this.networkSplit.SuspendLayout();
            this.historySplit.Panel1.SuspendLayout();
            this.historySplit.Panel2.SuspendLayout();
            this.historySplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.favoritesGrid)).BeginInit();
            this.noteTab.SuspendLayout();
            this.aboutSplit.Panel1.SuspendLayout();
            this.aboutSplit.Panel2.SuspendLayout();
            this.aboutSplit.SuspendLayout();
            this.tabSplit.Panel1.SuspendLayout();
            this.tabSplit.Panel2.SuspendLayout();
            this.tabSplit.SuspendLayout();
            this.settingsTab.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.unitPanel.SuspendLayout();
            this.settingsPanel.SuspendLayout();
            this.examPanel.SuspendLayout();
            this.searchPanel.SuspendLayout();
            this.optionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.questionCountBox)).BeginInit();
            this.aboutTab.SuspendLayout();
            this.mainSplit2.Panel1.SuspendLayout();
            this.mainSplit2.Panel2.SuspendLayout();
            this.mainSplit2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).BeginInit();
            this.mainSplit.Panel1.SuspendLayout();
            this.mainSplit.Panel2.SuspendLayout();
            this.mainSplit.SuspendLayout();
            this.sideSplit.Panel1.SuspendLayout();
            this.sideSplit.Panel2.SuspendLayout();
            this.sideSplit.SuspendLayout();
            this.bottomSplit.Panel1.SuspendLayout();
            this.bottomSplit.Panel2.SuspendLayout();
            this.bottomSplit.SuspendLayout();
            this.headerSplit.Panel1.SuspendLayout();
            this.headerSplit.Panel2.SuspendLayout();
            this.headerSplit.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.ForeColor = System.Drawing.Color.White;
            this.titleLabel.Location = new System.Drawing.Point(265, 20);
            this.titleLabel.Name = "lblSubject";
            this.titleLabel.Size = new System.Drawing.Size(531, 33);
            this.titleLabel.TabIndex = 2;
            this.titleLabel.Text = "考试练习系统正在启动-loading";
            this.titleLabel.DoubleClick += new System.EventHandler(this.OnStartClick);
            this.titleLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnHeaderMouseDown);
            this.titleLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnHeaderMouseMove);
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.Transparent;
            this.headerPanel.Controls.Add(this.hiddenButton);
            this.headerPanel.Controls.Add(this.updatePicture);
            this.headerPanel.Controls.Add(this.percentLabel);
            this.headerPanel.Controls.Add(this.dateLabel);
            this.headerPanel.Controls.Add(this.serviceLabel);
            this.headerPanel.Controls.Add(this.helpLabel);
            this.headerPanel.Controls.Add(this.statusLabel);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.headerPanel.Name = "panBottom";
            this.headerPanel.Size = new System.Drawing.Size(1022, 106);
            this.headerPanel.TabIndex = 7;
            // 
            // hiddenButton
            // 
            this.hiddenButton.Location = new System.Drawing.Point(285, 1);
            this.hiddenButton.Margin = new System.Windows.Forms.Padding(0);
            this.hiddenButton.Name = "btnDataPreview";
            this.hiddenButton.Size = new System.Drawing.Size(113, 25);
            this.hiddenButton.TabIndex = 24;
            this.hiddenButton.Text = "题库预览";
            this.hiddenButton.UseVisualStyleBackColor = true;
            this.hiddenButton.Click += new System.EventHandler(this.PreviewQuestions);
            // 
            // updatePicture
            // 
            this.updatePicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.updatePicture.Location = new System.Drawing.Point(208, 6);
            this.updatePicture.Name = "picUpdata";
            this.updatePicture.Size = new System.Drawing.Size(16, 16);
            this.updatePicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.updatePicture.TabIndex = 12;
            this.updatePicture.TabStop = false;
            this.updatePicture.Click += new System.EventHandler(this.OnVersionInfoClick);
            // 
            // percentLabel
            // 
            this.percentLabel.AutoSize = true;
            this.percentLabel.BackColor = System.Drawing.Color.Transparent;
            this.percentLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.percentLabel.ForeColor = System.Drawing.Color.White;
            this.percentLabel.Location = new System.Drawing.Point(669, 6);
            this.percentLabel.Name = "lblQQQun";
            this.percentLabel.Size = new System.Drawing.Size(179, 17);
            this.percentLabel.TabIndex = 16;
            this.percentLabel.Text = "QQ群：12345678 (密码:gallaro)";
            this.percentLabel.Click += new System.EventHandler(this.OnHelpLink4Click);
            // 
            // dateLabel
            // 
            this.dateLabel.AutoSize = true;
            this.dateLabel.BackColor = System.Drawing.Color.Transparent;
            this.dateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dateLabel.ForeColor = System.Drawing.Color.White;
            this.dateLabel.Location = new System.Drawing.Point(115, 6);
            this.dateLabel.Name = "lblDataVer";
            this.dateLabel.Size = new System.Drawing.Size(80, 17);
            this.dateLabel.TabIndex = 11;
            this.dateLabel.Text = "正在连接题库";
            this.dateLabel.Click += new System.EventHandler(this.OnVersionInfoMenuClick);
            // 
            // serviceLabel
            // 
            this.serviceLabel.AutoSize = true;
            this.serviceLabel.BackColor = System.Drawing.Color.Transparent;
            this.serviceLabel.ForeColor = System.Drawing.Color.White;
            this.serviceLabel.Location = new System.Drawing.Point(914, 6);
            this.serviceLabel.Name = "lblWeiXin2";
            this.serviceLabel.Size = new System.Drawing.Size(110, 17);
            this.serviceLabel.TabIndex = 10;
            this.serviceLabel.Text = "微信公众号:examdemo";
            this.serviceLabel.Click += new System.EventHandler(this.OnShowPayPanelClick);
            // 
            // helpLabel
            // 
            this.helpLabel.AutoSize = true;
            this.helpLabel.BackColor = System.Drawing.Color.Transparent;
            this.helpLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpLabel.ForeColor = System.Drawing.Color.White;
            this.helpLabel.Location = new System.Drawing.Point(484, 6);
            this.helpLabel.Name = "lblPhone2";
            this.helpLabel.Size = new System.Drawing.Size(148, 17);
            this.helpLabel.TabIndex = 8;
            this.helpLabel.Text = "客服电话:010-55550001";
            this.helpLabel.Click += new System.EventHandler(this.OnAboutClick);
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.BackColor = System.Drawing.Color.Transparent;
            this.statusLabel.ForeColor = System.Drawing.Color.White;
            this.statusLabel.Location = new System.Drawing.Point(17, 6);
            this.statusLabel.Name = "lblIsReg";
            this.statusLabel.Size = new System.Drawing.Size(44, 17);
            this.statusLabel.TabIndex = 7;
            this.statusLabel.Text = "请点击";
            this.statusLabel.Click += new System.EventHandler(this.OnModeLabelClick);
            this.statusLabel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OpenStartupFolder);
            // 
            // qqLabel
            // 
            this.qqLabel.AutoSize = true;
            this.qqLabel.BackColor = System.Drawing.Color.Transparent;
            this.qqLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.qqLabel.ForeColor = System.Drawing.Color.FromArgb(0, 75, 132);
            this.qqLabel.Location = new System.Drawing.Point(17, 156);
            this.qqLabel.Name = "lblQQ2";
            this.qqLabel.Size = new System.Drawing.Size(94, 17);
            this.qqLabel.TabIndex = 9;
            this.qqLabel.Text = "QQ:12345678";
            this.qqLabel.Click += new System.EventHandler(this.OnHelpLink2Click);
            // 
            // hotlineLabel
            // 
            this.hotlineLabel.AutoSize = true;
            this.hotlineLabel.BackColor = System.Drawing.Color.Transparent;
            this.hotlineLabel.ForeColor = System.Drawing.Color.FromArgb(0, 75, 132);
            this.hotlineLabel.Location = new System.Drawing.Point(17, 234);
            this.hotlineLabel.Name = "lblWorkTime";
            this.hotlineLabel.Size = new System.Drawing.Size(152, 17);
            this.hotlineLabel.TabIndex = 11;
            this.hotlineLabel.Text = "客服工作时间：8:00-22:00";
            this.hotlineLabel.DoubleClick += new System.EventHandler(this.LaunchElseSetup);
            // 
            // websiteLabel
            // 
            this.websiteLabel.AutoSize = true;
            this.websiteLabel.BackColor = System.Drawing.Color.Transparent;
            this.websiteLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.websiteLabel.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this.websiteLabel.Location = new System.Drawing.Point(17, 130);
            this.websiteLabel.Name = "lblURL1";
            this.websiteLabel.Size = new System.Drawing.Size(164, 17);
            this.websiteLabel.TabIndex = 10;
            this.websiteLabel.Text = "官方网站：www.vendor.example";
            this.websiteLabel.Click += new System.EventHandler(this.OnHelpLink1Click);
            // 
            // wechatPicture
            // 
            this.wechatPicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.wechatPicture.Location = new System.Drawing.Point(26, 4);
            this.wechatPicture.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.wechatPicture.Name = "picWeiXin";
            this.wechatPicture.Size = new System.Drawing.Size(111, 111);
            this.wechatPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.wechatPicture.TabIndex = 9;
            this.wechatPicture.TabStop = false;
            this.wechatPicture.Click += new System.EventHandler(this.OnWeChatHelpClick);
            // 
            // mainTabs
            // 
            this.mainTabs.Controls.Add(this.homeTab);
            this.mainTabs.Controls.Add(this.firstTabPage);
            this.mainTabs.Controls.Add(this.examTab);
            this.mainTabs.Controls.Add(this.networkTab);
            this.mainTabs.Controls.Add(this.noteTab);
            this.mainTabs.Controls.Add(this.settingsTab);
            this.mainTabs.Controls.Add(this.aboutTab);
            this.mainTabs.Cursor = System.Windows.Forms.Cursors.Default;
            this.mainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabs.ItemSize = new System.Drawing.Size(106, 30);
            this.mainTabs.Location = new System.Drawing.Point(0, 0);
            this.mainTabs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainTabs.Name = "tabControl1";
            this.mainTabs.Padding = new System.Drawing.Point(3, 3);
            this.mainTabs.SelectedIndex = 0;
            this.mainTabs.Size = new System.Drawing.Size(786, 405);
            this.mainTabs.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.mainTabs.TabIndex = 10;
            this.mainTabs.SelectedIndexChanged += new System.EventHandler(this.HomeFormLoad);
            this.mainTabs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnContactMouseDown);
            // 
            // homeTab
            // 
            this.homeTab.BackColor = System.Drawing.Color.White;
            this.homeTab.Controls.Add(this.detailSplit);
            this.homeTab.Location = new System.Drawing.Point(4, 34);
            this.homeTab.Margin = new System.Windows.Forms.Padding(6, 12, 6, 12);
            this.homeTab.Name = "tabPageIntroduction";
            this.homeTab.Padding = new System.Windows.Forms.Padding(60, 60, 60, 14);
            this.homeTab.Size = new System.Drawing.Size(778, 367);
            this.homeTab.TabIndex = 0;
            this.homeTab.Text = "软件首页";
            this.homeTab.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnWechatMouseDown);
            // 
            // detailSplit
            // 
            this.detailSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.detailSplit.IsSplitterFixed = true;
            this.detailSplit.Location = new System.Drawing.Point(60, 60);
            this.detailSplit.Name = "splitConIndex";
            this.detailSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // detailSplit.Panel1
            // 
            this.detailSplit.Panel1.Controls.Add(this.introRtf);
            // 
            // detailSplit.Panel2
            // 
            this.detailSplit.Panel2.Controls.Add(this.sizeLabel);
            this.detailSplit.Panel2.Controls.Add(this.startButton);
            this.detailSplit.Size = new System.Drawing.Size(658, 293);
            this.detailSplit.SplitterDistance = 249;
            this.detailSplit.TabIndex = 3;
            // 
            // introRtf
            // 
            this.introRtf.BackColor = System.Drawing.Color.White;
            this.introRtf.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.introRtf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.introRtf.Location = new System.Drawing.Point(0, 0);
            this.introRtf.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.introRtf.Name = "richTextHome";
            this.introRtf.ReadOnly = true;
            this.introRtf.Size = new System.Drawing.Size(658, 249);
            this.introRtf.TabIndex = 0;
            this.introRtf.Text = "";
            this.introRtf.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.OnLinkClick2);
            this.introRtf.Click += new System.EventHandler(this.OnHomeRefresh);
            this.introRtf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnTitleMouseDown);
            // 
            // sizeLabel
            // 
            this.sizeLabel.AutoSize = true;
            this.sizeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sizeLabel.ForeColor = System.Drawing.Color.Red;
            this.sizeLabel.Location = new System.Drawing.Point(5, 7);
            this.sizeLabel.Name = "lblNotice";
            this.sizeLabel.Size = new System.Drawing.Size(33, 17);
            this.sizeLabel.TabIndex = 3;
            this.sizeLabel.Text = "gallaro";
            this.sizeLabel.Click += new System.EventHandler(this.OnHelpLink5Click);
            // 
            // startButton
            // 
            this.startButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.startButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.startButton.ForeColor = System.Drawing.Color.Red;
            this.startButton.Location = new System.Drawing.Point(468, 0);
            this.startButton.Name = "btnCheckSoftM";
            this.startButton.Size = new System.Drawing.Size(190, 40);
            this.startButton.TabIndex = 2;
            this.startButton.Text = "自动检测软件环境";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.ShowServerTab);
            // 
            // firstTabPage
            // 
            this.firstTabPage.BackColor = System.Drawing.Color.White;
            this.firstTabPage.Controls.Add(this.gridSplitter);
            this.firstTabPage.Location = new System.Drawing.Point(4, 34);
            this.firstTabPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.firstTabPage.Name = "tabPageUnit";
            this.firstTabPage.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.firstTabPage.Size = new System.Drawing.Size(778, 367);
            this.firstTabPage.TabIndex = 1;
            this.firstTabPage.Text = "单元练习";
            // 
            // gridSplitter
            // 
            this.gridSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSplitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.gridSplitter.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.gridSplitter.IsSplitterFixed = true;
            this.gridSplitter.Location = new System.Drawing.Point(3, 4);
            this.gridSplitter.Name = "splitUnit";
            // 
            // gridSplitter.Panel1
            // 
            this.gridSplitter.Panel1.Controls.Add(this.examGrid2);
            // 
            // gridSplitter.Panel2
            // 
            this.gridSplitter.Panel2.BackgroundImage = global::ZalneVik.Properties.Resources.exambak;
            this.gridSplitter.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.gridSplitter.Panel2.Controls.Add(this.loadProgress);
            this.gridSplitter.Panel2.Controls.Add(this.practiceGrid);
            this.gridSplitter.Size = new System.Drawing.Size(772, 359);
            this.gridSplitter.SplitterDistance = 169;
            this.gridSplitter.SplitterWidth = 5;
            this.gridSplitter.TabIndex = 0;
            // 
            // examGrid2
            // 
            this.examGrid2.AllowUserToAddRows = false;
            this.examGrid2.AllowUserToDeleteRows = false;
            gridViewCellStyle1.Padding = new System.Windows.Forms.Padding(3);
            this.examGrid2.AlternatingRowsDefaultCellStyle = gridViewCellStyle1;
            this.examGrid2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.examGrid2.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.examGrid2.BackgroundColor = System.Drawing.Color.White;
            this.examGrid2.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.examGrid2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.examGrid2.ColumnHeadersVisible = false;
            this.examGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.examGrid2.GridColor = System.Drawing.Color.White;
            this.examGrid2.Location = new System.Drawing.Point(0, 0);
            this.examGrid2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.examGrid2.MultiSelect = false;
            this.examGrid2.Name = "dGridUnitList";
            this.examGrid2.ReadOnly = true;
            this.examGrid2.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.examGrid2.RowHeadersVisible = false;
            this.examGrid2.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            gridViewCellStyle2.Padding = new System.Windows.Forms.Padding(3);
            this.examGrid2.RowsDefaultCellStyle = gridViewCellStyle2;
            this.examGrid2.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.MidnightBlue;
            this.examGrid2.RowTemplate.DividerHeight = 5;
            this.examGrid2.RowTemplate.Height = 32;
            this.examGrid2.RowTemplate.ReadOnly = true;
            this.examGrid2.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.examGrid2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.examGrid2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.examGrid2.Size = new System.Drawing.Size(169, 359);
            this.examGrid2.TabIndex = 8;
            this.examGrid2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnUnitRowSelected);
            this.examGrid2.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.FormatUnitNameCell);
            this.examGrid2.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawRecordLoadingHint);
            // 
            // loadProgress
            // 
            this.loadProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.loadProgress.Location = new System.Drawing.Point(0, 339);
            this.loadProgress.Name = "progInitUnit";
            this.loadProgress.Size = new System.Drawing.Size(598, 20);
            this.loadProgress.TabIndex = 10;
            this.loadProgress.Visible = false;
            // 
            // practiceGrid
            // 
            this.practiceGrid.AllowUserToAddRows = false;
            this.practiceGrid.AllowUserToDeleteRows = false;
            gridViewCellStyle3.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.practiceGrid.AlternatingRowsDefaultCellStyle = gridViewCellStyle3;
            this.practiceGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.practiceGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.practiceGrid.BackgroundColor = System.Drawing.Color.White;
            this.practiceGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.practiceGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.practiceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.practiceGrid.GridColor = System.Drawing.Color.CornflowerBlue;
            this.practiceGrid.Location = new System.Drawing.Point(0, 0);
            this.practiceGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.practiceGrid.MultiSelect = false;
            this.practiceGrid.Name = "dGridUnitDetail";
            this.practiceGrid.ReadOnly = true;
            this.practiceGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.practiceGrid.RowHeadersVisible = false;
            this.practiceGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            gridViewCellStyle4.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.practiceGrid.RowsDefaultCellStyle = gridViewCellStyle4;
            this.practiceGrid.RowTemplate.Height = 23;
            this.practiceGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.practiceGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.practiceGrid.Size = new System.Drawing.Size(598, 359);
            this.practiceGrid.TabIndex = 9;
            this.practiceGrid.Visible = false;
            this.practiceGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnUnitCellClick);
            this.practiceGrid.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.OnUnitToolTipNeeded);
            this.practiceGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawPracticeLoadingHint);
            // 
            // examTab
            // 
            this.examTab.BackgroundImage = global::ZalneVik.Properties.Resources.exambak;
            this.examTab.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.examTab.Controls.Add(this.listSplit);
            this.examTab.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.examTab.Location = new System.Drawing.Point(4, 34);
            this.examTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.examTab.Name = "tabPageExam";
            this.examTab.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.examTab.Size = new System.Drawing.Size(778, 367);
            this.examTab.TabIndex = 2;
            this.examTab.Text = "模拟考场";
            this.examTab.UseVisualStyleBackColor = true;
            // 
            // listSplit
            // 
            this.listSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.listSplit.IsSplitterFixed = true;
            this.listSplit.Location = new System.Drawing.Point(3, 4);
            this.listSplit.Name = "splitConExam";
            // 
            // listSplit.Panel1
            // 
            this.listSplit.Panel1.Controls.Add(this.introSplit);
            // 
            // listSplit.Panel2
            // 
            this.listSplit.Panel2.Controls.Add(this.examGrid);
            this.listSplit.Size = new System.Drawing.Size(772, 359);
            this.listSplit.SplitterDistance = 169;
            this.listSplit.SplitterWidth = 5;
            this.listSplit.TabIndex = 8;
            // 
            // introSplit
            // 
            this.introSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.introSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.introSplit.IsSplitterFixed = true;
            this.introSplit.Location = new System.Drawing.Point(0, 0);
            this.introSplit.Margin = new System.Windows.Forms.Padding(0);
            this.introSplit.Name = "splitConMoni";
            this.introSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // introSplit.Panel1
            // 
            this.introSplit.Panel1.Controls.Add(this.forceExamModeCheckBox);
            this.introSplit.Panel1.Controls.Add(this.introText);
            // 
            // introSplit.Panel2
            // 
            this.introSplit.Panel2.Controls.Add(this.okButton);
            this.introSplit.Panel2.Controls.Add(this.applyButton);
            this.introSplit.Size = new System.Drawing.Size(169, 359);
            this.introSplit.SplitterDistance = 290;
            this.introSplit.TabIndex = 11;
            // 
            // forceExamModeCheckBox
            // 
            this.forceExamModeCheckBox.AutoSize = true;
            this.forceExamModeCheckBox.ForeColor = System.Drawing.Color.DarkBlue;
            this.forceExamModeCheckBox.Location = new System.Drawing.Point(8, 12);
            this.forceExamModeCheckBox.Name = "chckExamStyle";
            this.forceExamModeCheckBox.Size = new System.Drawing.Size(99, 21);
            this.forceExamModeCheckBox.TabIndex = 23;
            this.forceExamModeCheckBox.Text = "全真考场模式";
            this.forceExamModeCheckBox.UseVisualStyleBackColor = true;
            this.forceExamModeCheckBox.CheckedChanged += new System.EventHandler(this.OnForceExamModeToggled);
            // 
            // introText
            // 
            this.introText.BackColor = System.Drawing.Color.White;
            this.introText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.introText.ForeColor = System.Drawing.Color.Gray;
            this.introText.Location = new System.Drawing.Point(7, 44);
            this.introText.Name = "richTextExam";
            this.introText.ReadOnly = true;
            this.introText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.introText.Size = new System.Drawing.Size(155, 324);
            this.introText.TabIndex = 22;
            this.introText.Text = "1.这是全真考场，考生答题过程中，不准看答案，交卷后不能重做。";
            // 
            // okButton
            // 
            this.okButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.okButton.Location = new System.Drawing.Point(0, 0);
            this.okButton.Margin = new System.Windows.Forms.Padding(0);
            this.okButton.Name = "btnSelfSuiJi";
            this.okButton.Size = new System.Drawing.Size(169, 25);
            this.okButton.TabIndex = 24;
            this.okButton.Text = "随机考试";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.StartDefaultPractice);
            // 
            // applyButton
            // 
            this.applyButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.applyButton.Location = new System.Drawing.Point(0, 40);
            this.applyButton.Margin = new System.Windows.Forms.Padding(0);
            this.applyButton.Name = "btnSelfJiaoShi";
            this.applyButton.Size = new System.Drawing.Size(169, 25);
            this.applyButton.TabIndex = 23;
            this.applyButton.Text = "组卷考试";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.StartModeByType);
            // 
            // examGrid
            // 
            this.examGrid.AllowUserToAddRows = false;
            this.examGrid.AllowUserToDeleteRows = false;
            gridViewCellStyle5.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.examGrid.AlternatingRowsDefaultCellStyle = gridViewCellStyle5;
            this.examGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.examGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.examGrid.BackgroundColor = System.Drawing.Color.White;
            this.examGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.examGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.examGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.examGrid.GridColor = System.Drawing.Color.CornflowerBlue;
            this.examGrid.Location = new System.Drawing.Point(0, 0);
            this.examGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.examGrid.MultiSelect = false;
            this.examGrid.Name = "dGridExamList";
            this.examGrid.ReadOnly = true;
            this.examGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.examGrid.RowHeadersVisible = false;
            this.examGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            gridViewCellStyle6.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.examGrid.RowsDefaultCellStyle = gridViewCellStyle6;
            this.examGrid.RowTemplate.Height = 23;
            this.examGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.examGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.examGrid.Size = new System.Drawing.Size(598, 359);
            this.examGrid.TabIndex = 7;
            this.examGrid.Visible = false;
            this.examGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnExamCellClick);
            this.examGrid.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.OnExamToolTipNeeded);
            this.examGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawExamLoadingHint);
            // 
            // networkTab
            // 
            this.networkTab.BackColor = System.Drawing.Color.White;
            this.networkTab.BackgroundImage = global::ZalneVik.Properties.Resources.exambak;
            this.networkTab.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.networkTab.Controls.Add(this.networkSplit);
            this.networkTab.Location = new System.Drawing.Point(4, 34);
            this.networkTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.networkTab.Name = "tabPageSign";
            this.networkTab.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.networkTab.Size = new System.Drawing.Size(778, 367);
            this.networkTab.TabIndex = 6;
            this.networkTab.Text = "难题收藏";
            // 
            // networkSplit
            // 
            this.networkSplit.Cursor = System.Windows.Forms.Cursors.Default;
            this.networkSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.networkSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.networkSplit.IsSplitterFixed = true;
            this.networkSplit.Location = new System.Drawing.Point(3, 4);
            this.networkSplit.Name = "splitConSign";
            // 
            // networkSplit.Panel1
            // 
            this.networkSplit.Panel1.AutoScroll = true;
            this.networkSplit.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.networkSplit.Panel1.Controls.Add(this.historySplit);
            this.networkSplit.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawPanelBorder8);
            // 
            // networkSplit.Panel2
            // 
            this.networkSplit.Panel2.Controls.Add(this.favoritesGrid);
            this.networkSplit.Size = new System.Drawing.Size(772, 359);
            this.networkSplit.SplitterDistance = 169;
            this.networkSplit.SplitterWidth = 5;
            this.networkSplit.TabIndex = 21;
            // 
            // historySplit
            // 
            this.historySplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.historySplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.historySplit.IsSplitterFixed = true;
            this.historySplit.Location = new System.Drawing.Point(0, 0);
            this.historySplit.Margin = new System.Windows.Forms.Padding(0);
            this.historySplit.Name = "splitConBiao";
            this.historySplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // historySplit.Panel1
            // 
            this.historySplit.Panel1.Controls.Add(this.tipsRtf);
            this.historySplit.Panel1.Padding = new System.Windows.Forms.Padding(8);
            // 
            // historySplit.Panel2
            // 
            this.historySplit.Panel2.Controls.Add(this.addButton);
            this.historySplit.Panel2.Controls.Add(this.cancelAllButton);
            this.historySplit.Panel2.Controls.Add(this.viewButton);
            this.historySplit.Panel2.Controls.Add(this.printButton);
            this.historySplit.Size = new System.Drawing.Size(169, 359);
            this.historySplit.SplitterDistance = 282;
            this.historySplit.TabIndex = 10;
            // 
            // tipsRtf
            // 
            this.tipsRtf.BackColor = System.Drawing.Color.White;
            this.tipsRtf.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tipsRtf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tipsRtf.ForeColor = System.Drawing.Color.Gray;
            this.tipsRtf.Location = new System.Drawing.Point(8, 8);
            this.tipsRtf.Name = "richTextSign";
            this.tipsRtf.ReadOnly = true;
            this.tipsRtf.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.tipsRtf.Size = new System.Drawing.Size(153, 266);
            this.tipsRtf.TabIndex = 22;
            this.tipsRtf.Text = "1.这是全真考场，考生答题过程中，不准看答案，交卷后不能重做。";
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(8, 3);
            this.addButton.Margin = new System.Windows.Forms.Padding(0);
            this.addButton.Name = "btnSelAll";
            this.addButton.Size = new System.Drawing.Size(74, 25);
            this.addButton.TabIndex = 26;
            this.addButton.Text = "全部选中";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.SelectAllFavorites);
            // 
            // cancelAllButton
            // 
            this.cancelAllButton.Location = new System.Drawing.Point(88, 3);
            this.cancelAllButton.Margin = new System.Windows.Forms.Padding(0);
            this.cancelAllButton.Name = "btnCancelAll";
            this.cancelAllButton.Size = new System.Drawing.Size(74, 25);
            this.cancelAllButton.TabIndex = 25;
            this.cancelAllButton.Text = "全部取消";
            this.cancelAllButton.UseVisualStyleBackColor = true;
            this.cancelAllButton.Click += new System.EventHandler(this.ClearAllFavorites);
            // 
            // viewButton
            // 
            this.viewButton.Location = new System.Drawing.Point(8, 29);
            this.viewButton.Margin = new System.Windows.Forms.Padding(0);
            this.viewButton.Name = "btnSignStart";
            this.viewButton.Size = new System.Drawing.Size(74, 25);
            this.viewButton.TabIndex = 24;
            this.viewButton.Text = "练习选中";
            this.viewButton.UseVisualStyleBackColor = true;
            this.viewButton.Click += new System.EventHandler(this.StartCheckedPractice);
            // 
            // printButton
            // 
            this.printButton.Location = new System.Drawing.Point(88, 29);
            this.printButton.Margin = new System.Windows.Forms.Padding(0);
            this.printButton.Name = "btnSignDel";
            this.printButton.Size = new System.Drawing.Size(75, 25);
            this.printButton.TabIndex = 23;
            this.printButton.Text = "删除选中";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.DeleteFavorites);
            // 
            // favoritesGrid
            // 
            this.favoritesGrid.AllowUserToAddRows = false;
            this.favoritesGrid.AllowUserToDeleteRows = false;
            gridViewCellStyle7.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.favoritesGrid.AlternatingRowsDefaultCellStyle = gridViewCellStyle7;
            this.favoritesGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.favoritesGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.favoritesGrid.BackgroundColor = System.Drawing.Color.White;
            this.favoritesGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.favoritesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.favoritesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.favoritesGrid.GridColor = System.Drawing.Color.CornflowerBlue;
            this.favoritesGrid.Location = new System.Drawing.Point(0, 0);
            this.favoritesGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.favoritesGrid.MultiSelect = false;
            this.favoritesGrid.Name = "dGridSign";
            this.favoritesGrid.ReadOnly = true;
            this.favoritesGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.favoritesGrid.RowHeadersVisible = false;
            this.favoritesGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            gridViewCellStyle8.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.favoritesGrid.RowsDefaultCellStyle = gridViewCellStyle8;
            this.favoritesGrid.RowTemplate.Height = 23;
            this.favoritesGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.favoritesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.favoritesGrid.Size = new System.Drawing.Size(598, 359);
            this.favoritesGrid.TabIndex = 8;
            this.favoritesGrid.Visible = false;
            this.favoritesGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnFavoriteCellClick);
            this.favoritesGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawFavoritesEmptyHint);
            // 
            // noteTab
            // 
            this.noteTab.BackColor = System.Drawing.Color.White;
            this.noteTab.Controls.Add(this.aboutSplit);
            this.noteTab.ForeColor = System.Drawing.SystemColors.ControlText;
            this.noteTab.Location = new System.Drawing.Point(4, 34);
            this.noteTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.noteTab.Name = "tabPageDown";
            this.noteTab.Padding = new System.Windows.Forms.Padding(23);
            this.noteTab.Size = new System.Drawing.Size(778, 367);
            this.noteTab.TabIndex = 3;
            this.noteTab.Text = "资源下载";
            // 
            // aboutSplit
            // 
            this.aboutSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aboutSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.aboutSplit.IsSplitterFixed = true;
            this.aboutSplit.Location = new System.Drawing.Point(23, 23);
            this.aboutSplit.Margin = new System.Windows.Forms.Padding(2);
            this.aboutSplit.Name = "split7Help";
            this.aboutSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // aboutSplit.Panel1
            // 
            this.aboutSplit.Panel1.Controls.Add(this.DownloadProgress);
            this.aboutSplit.Panel1.Controls.Add(this.ruleRtf);
            // 
            // aboutSplit.Panel2
            // 
            this.aboutSplit.Panel2.Controls.Add(this.tabSplit);
            this.aboutSplit.Size = new System.Drawing.Size(732, 321);
            this.aboutSplit.SplitterDistance = 80;
            this.aboutSplit.SplitterWidth = 6;
            this.aboutSplit.TabIndex = 12;
            // 
            // DownloadProgress
            // 
            this.DownloadProgress.Location = new System.Drawing.Point(177, 53);
            this.DownloadProgress.Name = "progressBar1";
            this.DownloadProgress.Size = new System.Drawing.Size(364, 24);
            this.DownloadProgress.TabIndex = 8;
            this.DownloadProgress.Visible = false;
            // 
            // ruleRtf
            // 
            this.ruleRtf.BackColor = System.Drawing.Color.White;
            this.ruleRtf.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ruleRtf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ruleRtf.Location = new System.Drawing.Point(0, 0);
            this.ruleRtf.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ruleRtf.Name = "richTextHelp";
            this.ruleRtf.ReadOnly = true;
            this.ruleRtf.Size = new System.Drawing.Size(732, 80);
            this.ruleRtf.TabIndex = 7;
            this.ruleRtf.Text = "";
            // 
            // tabSplit
            // 
            this.tabSplit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.tabSplit.IsSplitterFixed = true;
            this.tabSplit.Location = new System.Drawing.Point(0, 203);
            this.tabSplit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabSplit.Name = "split8HelpMore";
            // 
            // tabSplit.Panel1
            // 
            this.tabSplit.Panel1.Controls.Add(this.playerDownloadButton);
            this.tabSplit.Panel1.Controls.Add(this.editButton);
            this.tabSplit.Panel1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // tabSplit.Panel2
            // 
            this.tabSplit.Panel2.Controls.Add(this.startPracticeButton);
            this.tabSplit.Panel2.Controls.Add(this.reloadButton);
            this.tabSplit.Panel2.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tabSplit.Size = new System.Drawing.Size(732, 32);
            this.tabSplit.SplitterDistance = 276;
            this.tabSplit.SplitterWidth = 5;
            this.tabSplit.TabIndex = 8;
            // 
            // playerDownloadButton
            // 
            this.playerDownloadButton.BackColor = System.Drawing.Color.White;
            this.playerDownloadButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.playerDownloadButton.FlatAppearance.BorderSize = 0;
            this.playerDownloadButton.ForeColor = System.Drawing.Color.Black;
            this.playerDownloadButton.Location = new System.Drawing.Point(109, 0);
            this.playerDownloadButton.Margin = new System.Windows.Forms.Padding(0);
            this.playerDownloadButton.Name = "btnPlayVideoHelp";
            this.playerDownloadButton.Size = new System.Drawing.Size(162, 32);
            this.playerDownloadButton.TabIndex = 8;
            this.playerDownloadButton.Text = "视频播放器安装方法";
            this.playerDownloadButton.UseVisualStyleBackColor = true;
            this.playerDownloadButton.Click += new System.EventHandler(this.OpenVideoPlayer);
            // 
            // editButton
            // 
            this.editButton.BackColor = System.Drawing.Color.White;
            this.editButton.FlatAppearance.BorderSize = 0;
            this.editButton.ForeColor = System.Drawing.Color.Black;
            this.editButton.Location = new System.Drawing.Point(0, 0);
            this.editButton.Margin = new System.Windows.Forms.Padding(0);
            this.editButton.Name = "btnDaGang";
            this.editButton.Size = new System.Drawing.Size(138, 32);
            this.editButton.TabIndex = 9;
            this.editButton.Text = "考试大纲";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Visible = false;
            this.editButton.Click += new System.EventHandler(this.LaunchSavedPlayer);
            // 
            // startPracticeButton
            // 
            this.startPracticeButton.BackColor = System.Drawing.Color.FromArgb(0, 133, 208);
            this.startPracticeButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.startPracticeButton.FlatAppearance.BorderSize = 0;
            this.startPracticeButton.ForeColor = System.Drawing.Color.Maroon;
            this.startPracticeButton.Location = new System.Drawing.Point(255, 0);
            this.startPracticeButton.Margin = new System.Windows.Forms.Padding(0);
            this.startPracticeButton.Name = "btnHelp";
            this.startPracticeButton.Size = new System.Drawing.Size(191, 32);
            this.startPracticeButton.TabIndex = 6;
            this.startPracticeButton.Text = "下载其它资源";
            this.startPracticeButton.UseVisualStyleBackColor = true;
            this.startPracticeButton.Click += new System.EventHandler(this.GenerateTagCode);
            // 
            // reloadButton
            // 
            this.reloadButton.BackColor = System.Drawing.Color.White;
            this.reloadButton.FlatAppearance.BorderSize = 0;
            this.reloadButton.ForeColor = System.Drawing.Color.Maroon;
            this.reloadButton.Location = new System.Drawing.Point(5, 0);
            this.reloadButton.Margin = new System.Windows.Forms.Padding(0);
            this.reloadButton.Name = "btnHelpMore";
            this.reloadButton.Size = new System.Drawing.Size(190, 32);
            this.reloadButton.TabIndex = 7;
            this.reloadButton.Text = "自动检测软件环境";
            this.reloadButton.UseVisualStyleBackColor = true;
            this.reloadButton.Click += new System.EventHandler(this.ShowStatusLegend);
            // 
            // settingsTab
            // 
            this.settingsTab.BackColor = System.Drawing.Color.White;
            this.settingsTab.Controls.Add(this.footerPanel);
            this.settingsTab.ForeColor = System.Drawing.SystemColors.ControlText;
            this.settingsTab.Location = new System.Drawing.Point(4, 34);
            this.settingsTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.settingsTab.Name = "tabPageSet";
            this.settingsTab.Padding = new System.Windows.Forms.Padding(13);
            this.settingsTab.Size = new System.Drawing.Size(778, 367);
            this.settingsTab.TabIndex = 4;
            this.settingsTab.Text = "软件设置";
            // 
            // footerPanel
            // 
            this.footerPanel.AutoScroll = true;
            this.footerPanel.Controls.Add(this.codeBox);
            this.footerPanel.Controls.Add(this.connectButton);
            this.footerPanel.Controls.Add(this.verLabel);
            this.footerPanel.Controls.Add(this.footerLabel);
            this.footerPanel.Controls.Add(this.bottomPanel);
            this.footerPanel.Controls.Add(this.buttonPanel);
            this.footerPanel.Controls.Add(this.unitPanel);
            this.footerPanel.Controls.Add(this.settingsPanel);
            this.footerPanel.Controls.Add(this.examPanel);
            this.footerPanel.Controls.Add(this.optionPanel);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.footerPanel.Location = new System.Drawing.Point(13, 13);
            this.footerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.footerPanel.Name = "panSetMain";
            this.footerPanel.Size = new System.Drawing.Size(752, 341);
            this.footerPanel.TabIndex = 22;
            // 
            // codeBox
            // 
            this.codeBox.Location = new System.Drawing.Point(97, 339);
            this.codeBox.Name = "txtUserName";
            this.codeBox.Size = new System.Drawing.Size(85, 23);
            this.codeBox.TabIndex = 27;
            this.codeBox.Text = "tornelin";
            // 
            // connectButton
            // 
            this.connectButton.Location = new System.Drawing.Point(222, 337);
            this.connectButton.Margin = new System.Windows.Forms.Padding(0);
            this.connectButton.Name = "btnSaveName";
            this.connectButton.Size = new System.Drawing.Size(85, 25);
            this.connectButton.TabIndex = 23;
            this.connectButton.Text = "保存姓名";
            this.connectButton.UseVisualStyleBackColor = true;
            this.connectButton.Click += new System.EventHandler(this.SaveElseSettings);
            // 
            // verLabel
            // 
            this.verLabel.AutoSize = true;
            this.verLabel.Location = new System.Drawing.Point(21, 342);
            this.verLabel.Name = "lblUnitName";
            this.verLabel.Size = new System.Drawing.Size(59, 17);
            this.verLabel.TabIndex = 26;
            this.verLabel.Text = "默认姓名:";
            this.verLabel.DoubleClick += new System.EventHandler(this.OnRevealClick);
            // 
            // footerLabel
            // 
            this.footerLabel.AutoSize = true;
            this.footerLabel.ForeColor = System.Drawing.Color.LightGray;
            this.footerLabel.Location = new System.Drawing.Point(439, 315);
            this.footerLabel.Name = "lblJiFang";
            this.footerLabel.Size = new System.Drawing.Size(92, 17);
            this.footerLabel.TabIndex = 25;
            this.footerLabel.Text = "机房版软件下载";
            this.footerLabel.Visible = false;
            this.footerLabel.DoubleClick += new System.EventHandler(this.OpenTeacherDownloadPage);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.titleTextLabel);
            this.bottomPanel.Location = new System.Drawing.Point(28, 311);
            this.bottomPanel.Name = "panSetData1";
            this.bottomPanel.Size = new System.Drawing.Size(203, 18);
            this.bottomPanel.TabIndex = 24;
            // 
            // titleTextLabel
            // 
            this.titleTextLabel.AutoSize = true;
            this.titleTextLabel.ForeColor = System.Drawing.Color.LightGray;
            this.titleTextLabel.Location = new System.Drawing.Point(0, 0);
            this.titleTextLabel.Name = "lblSetPanJiao";
            this.titleTextLabel.Size = new System.Drawing.Size(92, 17);
            this.titleTextLabel.TabIndex = 0;
            this.titleTextLabel.Text = "设置教师机信息";
            this.titleTextLabel.DoubleClick += new System.EventHandler(this.HideHelpPanel);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.diskLogCheck);
            this.buttonPanel.Controls.Add(this.firstButton);
            this.buttonPanel.Controls.Add(this.refreshButton);
            this.buttonPanel.Controls.Add(this.lastButton);
            this.buttonPanel.Controls.Add(this.nextButton);
            this.buttonPanel.Location = new System.Drawing.Point(3, 380);
            this.buttonPanel.Name = "panSetElse";
            this.buttonPanel.Size = new System.Drawing.Size(714, 30);
            this.buttonPanel.TabIndex = 22;
            this.buttonPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawPanelBorder7);
            // 
            // diskLogCheck
            // 
            this.diskLogCheck.AutoSize = true;
            this.diskLogCheck.Checked = true;
            this.diskLogCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.diskLogCheck.Location = new System.Drawing.Point(12, 3);
            this.diskLogCheck.Name = "chckAutoUp";
            this.diskLogCheck.Size = new System.Drawing.Size(79, 21);
            this.diskLogCheck.TabIndex = 26;
            this.diskLogCheck.Text = "自动更新 ";
            this.diskLogCheck.UseVisualStyleBackColor = true;
            this.diskLogCheck.CheckedChanged += new System.EventHandler(this.SaveDiskLogOption);
            // 
            // firstButton
            // 
            this.firstButton.BackColor = System.Drawing.Color.White;
            this.firstButton.FlatAppearance.BorderSize = 0;
            this.firstButton.Location = new System.Drawing.Point(303, 0);
            this.firstButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.firstButton.Name = "btnSetDel";
            this.firstButton.Size = new System.Drawing.Size(135, 30);
            this.firstButton.TabIndex = 20;
            this.firstButton.Tag = "###test####";
            this.firstButton.Text = "清空记录";
            this.firstButton.UseVisualStyleBackColor = true;
            this.firstButton.Click += new System.EventHandler(this.ClearAnswerRecords);
            // 
            // refreshButton
            // 
            this.refreshButton.BackColor = System.Drawing.Color.White;
            this.refreshButton.FlatAppearance.BorderSize = 0;
            this.refreshButton.Location = new System.Drawing.Point(21, 1);
            this.refreshButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.refreshButton.Name = "btnSetSub";
            this.refreshButton.Size = new System.Drawing.Size(135, 30);
            this.refreshButton.TabIndex = 19;
            this.refreshButton.Tag = "###test####";
            this.refreshButton.Text = "考试模块设置";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.OpenModuleSettings);
            // 
            // lastButton
            // 
            this.lastButton.BackColor = System.Drawing.Color.White;
            this.lastButton.FlatAppearance.BorderSize = 0;
            this.lastButton.Location = new System.Drawing.Point(444, 0);
            this.lastButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lastButton.Name = "btnSetElse";
            this.lastButton.Size = new System.Drawing.Size(135, 30);
            this.lastButton.TabIndex = 18;
            this.lastButton.Tag = "###test####";
            this.lastButton.Text = "加入班级";
            this.lastButton.UseVisualStyleBackColor = true;
            this.lastButton.Click += new System.EventHandler(this.JoinClassClick);
            // 
            // nextButton
            // 
            this.nextButton.BackColor = System.Drawing.Color.White;
            this.nextButton.FlatAppearance.BorderSize = 0;
            this.nextButton.Location = new System.Drawing.Point(162, 0);
            this.nextButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nextButton.Name = "btnSetUp";
            this.nextButton.Size = new System.Drawing.Size(135, 30);
            this.nextButton.TabIndex = 17;
            this.nextButton.Tag = "###test####";
            this.nextButton.Text = "恢复数据";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.OpenTeacherDialog);
            // 
            // unitPanel
            // 
            this.unitPanel.Controls.Add(this.randomLabel);
            this.unitPanel.Controls.Add(this.hardCheck);
            this.unitPanel.Controls.Add(this.fullScreenCheck);
            this.unitPanel.Controls.Add(this.testButton);
            this.unitPanel.Controls.Add(this.clearButton);
            this.unitPanel.Controls.Add(this.classLabel);
            this.unitPanel.Controls.Add(this.modeButton);
            this.unitPanel.Controls.Add(this.unitButton);
            this.unitPanel.Controls.Add(this.examModeButton);
            this.unitPanel.Controls.Add(this.examLabel);
            this.unitPanel.Controls.Add(this.currentPathLabel);
            this.unitPanel.Location = new System.Drawing.Point(0, 79);
            this.unitPanel.Margin = new System.Windows.Forms.Padding(0);
            this.unitPanel.Name = "panSetUserPath";
            this.unitPanel.Padding = new System.Windows.Forms.Padding(5);
            this.unitPanel.Size = new System.Drawing.Size(721, 71);
            this.unitPanel.TabIndex = 17;
            this.unitPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawPanelBorder4);
            // 
            // randomLabel
            // 
            this.randomLabel.AutoSize = true;
            this.randomLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.randomLabel.Location = new System.Drawing.Point(644, 6);
            this.randomLabel.Name = "lblSignHelp";
            this.randomLabel.Size = new System.Drawing.Size(56, 17);
            this.randomLabel.TabIndex = 25;
            this.randomLabel.Text = "答题标志";
            this.randomLabel.Click += new System.EventHandler(this.ShowAdvancedDialog);
            // 
            // hardCheck
            // 
            this.hardCheck.AutoSize = true;
            this.hardCheck.Location = new System.Drawing.Point(442, 6);
            this.hardCheck.Name = "chckContainNo";
            this.hardCheck.Size = new System.Drawing.Size(63, 21);
            this.hardCheck.TabIndex = 25;
            this.hardCheck.Text = "含题号";
            this.hardCheck.UseVisualStyleBackColor = true;
            this.hardCheck.CheckedChanged += new System.EventHandler(this.SaveQnoPathOption);
            // 
            // fullScreenCheck
            // 
            this.fullScreenCheck.AutoSize = true;
            this.fullScreenCheck.Location = new System.Drawing.Point(525, 7);
            this.fullScreenCheck.Name = "chckRndPath";
            this.fullScreenCheck.Size = new System.Drawing.Size(51, 21);
            this.fullScreenCheck.TabIndex = 24;
            this.fullScreenCheck.Text = "随机";
            this.fullScreenCheck.UseVisualStyleBackColor = true;
            this.fullScreenCheck.CheckedChanged += new System.EventHandler(this.SaveRandomPathOption);
            // 
            // testButton
            // 
            this.testButton.BackColor = System.Drawing.Color.White;
            this.testButton.FlatAppearance.BorderSize = 0;
            this.testButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.testButton.Location = new System.Drawing.Point(329, 30);
            this.testButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.testButton.Name = "btnSetPathVisual";
            this.testButton.Size = new System.Drawing.Size(100, 30);
            this.testButton.TabIndex = 23;
            this.testButton.Text = "虚拟盘符";
            this.testButton.UseVisualStyleBackColor = true;
            this.testButton.Click += new System.EventHandler(this.ChooseExamFolder);
            // 
            // clearButton
            // 
            this.clearButton.BackColor = System.Drawing.Color.White;
            this.clearButton.FlatAppearance.BorderSize = 0;
            this.clearButton.ForeColor = System.Drawing.Color.Maroon;
            this.clearButton.Location = new System.Drawing.Point(578, 31);
            this.clearButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.clearButton.Name = "btnSetPathEnter";
            this.clearButton.Size = new System.Drawing.Size(135, 30);
            this.clearButton.TabIndex = 17;
            this.clearButton.Text = "保存文件夹设置";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.SaveExamFolderSetting);
            // 
            // classLabel
            // 
            this.classLabel.AutoSize = true;
            this.classLabel.Location = new System.Drawing.Point(294, 6);
            this.classLabel.Name = "txtSetNewUserPath";
            this.classLabel.Size = new System.Drawing.Size(32, 17);
            this.classLabel.TabIndex = 16;
            this.classLabel.Text = "默认";
            // 
            // modeButton
            // 
            this.modeButton.BackColor = System.Drawing.Color.White;
            this.modeButton.FlatAppearance.BorderSize = 0;
            this.modeButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.modeButton.Location = new System.Drawing.Point(222, 30);
            this.modeButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.modeButton.Name = "btnSetPathSelf";
            this.modeButton.Size = new System.Drawing.Size(100, 30);
            this.modeButton.TabIndex = 15;
            this.modeButton.Text = "自定义";
            this.modeButton.UseVisualStyleBackColor = true;
            this.modeButton.Click += new System.EventHandler(this.BrowseUserPath);
            // 
            // unitButton
            // 
            this.unitButton.BackColor = System.Drawing.Color.White;
            this.unitButton.FlatAppearance.BorderSize = 0;
            this.unitButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.unitButton.Location = new System.Drawing.Point(115, 30);
            this.unitButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.unitButton.Name = "btnSetPathDoc";
            this.unitButton.Size = new System.Drawing.Size(100, 30);
            this.unitButton.TabIndex = 14;
            this.unitButton.Text = "我的文档";
            this.unitButton.UseVisualStyleBackColor = true;
            this.unitButton.Click += new System.EventHandler(this.ResetUserPathToDefault);
            // 
            // examModeButton
            // 
            this.examModeButton.BackColor = System.Drawing.Color.White;
            this.examModeButton.FlatAppearance.BorderSize = 0;
            this.examModeButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.examModeButton.Location = new System.Drawing.Point(8, 30);
            this.examModeButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.examModeButton.Name = "btnSetPathDefault";
            this.examModeButton.Size = new System.Drawing.Size(100, 30);
            this.examModeButton.TabIndex = 13;
            this.examModeButton.Text = "默认";
            this.examModeButton.UseVisualStyleBackColor = true;
            this.examModeButton.Click += new System.EventHandler(this.ShowDefaultUserPath);
            // 
            // examLabel
            // 
            this.examLabel.AutoSize = true;
            this.examLabel.Location = new System.Drawing.Point(187, 6);
            this.examLabel.Name = "lblSetKsPathN";
            this.examLabel.Size = new System.Drawing.Size(104, 17);
            this.examLabel.TabIndex = 12;
            this.examLabel.Text = "新设考生文件夹：";
            // 
            // currentPathLabel
            // 
            this.currentPathLabel.AutoSize = true;
            this.currentPathLabel.Location = new System.Drawing.Point(8, 5);
            this.currentPathLabel.Name = "lblSetUserPath";
            this.currentPathLabel.Size = new System.Drawing.Size(104, 17);
            this.currentPathLabel.TabIndex = 11;
            this.currentPathLabel.Text = "当前考生文件夹：";
            this.currentPathLabel.DoubleClick += new System.EventHandler(this.ShowOptionsDialog);
            // 
            // settingsPanel
            // 
            this.settingsPanel.Controls.Add(this.cancelButton);
            this.settingsPanel.Controls.Add(this.changeAppButton);
            this.settingsPanel.Controls.Add(this.appPathBox);
            this.settingsPanel.Location = new System.Drawing.Point(0, 160);
            this.settingsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.settingsPanel.Name = "panSetApp";
            this.settingsPanel.Padding = new System.Windows.Forms.Padding(5);
            this.settingsPanel.Size = new System.Drawing.Size(721, 80);
            this.settingsPanel.TabIndex = 20;
            this.settingsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawPanelBorder5);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.White;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.Location = new System.Drawing.Point(578, 3);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cancelButton.Name = "btnSetAppTest";
            this.cancelButton.Size = new System.Drawing.Size(135, 30);
            this.cancelButton.TabIndex = 16;
            this.cancelButton.Tag = "###test####";
            this.cancelButton.Text = "测试打开程序";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.OpenAppPath);
            // 
            // changeAppButton
            // 
            this.changeAppButton.BackColor = System.Drawing.Color.White;
            this.changeAppButton.FlatAppearance.BorderSize = 0;
            this.changeAppButton.ForeColor = System.Drawing.Color.Maroon;
            this.changeAppButton.Location = new System.Drawing.Point(578, 44);
            this.changeAppButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.changeAppButton.Name = "btnSetAppPath";
            this.changeAppButton.Size = new System.Drawing.Size(135, 30);
            this.changeAppButton.TabIndex = 15;
            this.changeAppButton.Text = "保存程序路径设置";
            this.changeAppButton.UseVisualStyleBackColor = true;
            this.changeAppButton.Click += new System.EventHandler(this.ChangeAppPath);
            // 
            // appPathBox
            // 
            this.appPathBox.Location = new System.Drawing.Point(8, 35);
            this.appPathBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.appPathBox.MaxLength = 250;
            this.appPathBox.Multiline = true;
            this.appPathBox.Name = "txtSetAppPath";
            this.appPathBox.Size = new System.Drawing.Size(552, 46);
            this.appPathBox.TabIndex = 3;
            // 
            // examPanel
            // 
            this.examPanel.Controls.Add(this.saveButton);
            this.examPanel.Controls.Add(this.networkLabel);
            this.examPanel.Controls.Add(this.resetButton);
            this.examPanel.Controls.Add(this.teacherIpStatusLabel);
            this.examPanel.Controls.Add(this.examModeCheck);
            this.examPanel.Controls.Add(this.searchPanel);
            this.examPanel.Location = new System.Drawing.Point(0, 0);
            this.examPanel.Margin = new System.Windows.Forms.Padding(0);
            this.examPanel.Name = "panSetData";
            this.examPanel.Padding = new System.Windows.Forms.Padding(5);
            this.examPanel.Size = new System.Drawing.Size(721, 74);
            this.examPanel.TabIndex = 15;
            this.examPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawPanelBorder3);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(578, 5);
            this.saveButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.saveButton.Name = "btnSetConnStrTest";
            this.saveButton.Size = new System.Drawing.Size(135, 30);
            this.saveButton.TabIndex = 11;
            this.saveButton.Text = "测试连接并保存";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.ConnectTeacherServer);
            // 
            // networkLabel
            // 
            this.networkLabel.AutoSize = true;
            this.networkLabel.Location = new System.Drawing.Point(187, 55);
            this.networkLabel.Name = "lblSetJT";
            this.networkLabel.Size = new System.Drawing.Size(212, 17);
            this.networkLabel.TabIndex = 22;
            this.networkLabel.Text = "学生在家庭使用，不要勾选使用教师机";
            // 
            // resetButton
            // 
            this.resetButton.ForeColor = System.Drawing.Color.Maroon;
            this.resetButton.Location = new System.Drawing.Point(578, 42);
            this.resetButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.resetButton.Name = "btnSetConnStrEnter";
            this.resetButton.Size = new System.Drawing.Size(135, 30);
            this.resetButton.TabIndex = 15;
            this.resetButton.Text = "保存服务器设置";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.SaveServerSettings);
            // 
            // teacherIpStatusLabel
            // 
            this.teacherIpStatusLabel.AutoSize = true;
            this.teacherIpStatusLabel.ForeColor = System.Drawing.Color.Gray;
            this.teacherIpStatusLabel.Location = new System.Drawing.Point(153, 5);
            this.teacherIpStatusLabel.Name = "lblSetSelfIP";
            this.teacherIpStatusLabel.Size = new System.Drawing.Size(55, 17);
            this.teacherIpStatusLabel.TabIndex = 14;
            this.teacherIpStatusLabel.Text = "本机IP：";
            this.teacherIpStatusLabel.DoubleClick += new System.EventHandler(this.LoadLocalTeacherIp);
            // 
            // examModeCheck
            // 
            this.examModeCheck.AutoSize = true;
            this.examModeCheck.Location = new System.Drawing.Point(8, 3);
            this.examModeCheck.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.examModeCheck.Name = "checkHaveService";
            this.examModeCheck.Size = new System.Drawing.Size(131, 21);
            this.examModeCheck.TabIndex = 13;
            this.examModeCheck.Text = "使用教师机(服务器)";
            this.examModeCheck.UseVisualStyleBackColor = true;
            this.examModeCheck.CheckedChanged += new System.EventHandler(this.ToggleTeacherServer);
            // 
            // searchPanel
            // 
            this.searchPanel.Controls.Add(this.openFolderButton);
            this.searchPanel.Controls.Add(this.exitButton);
            this.searchPanel.Controls.Add(this.searchBox);
            this.searchPanel.Controls.Add(this.infoLabel);
            this.searchPanel.Location = new System.Drawing.Point(11, 26);
            this.searchPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.searchPanel.Name = "panSetJiaoSource";
            this.searchPanel.Size = new System.Drawing.Size(418, 39);
            this.searchPanel.TabIndex = 10;
            // 
            // openFolderButton
            // 
            this.openFolderButton.BackColor = System.Drawing.Color.White;
            this.openFolderButton.FlatAppearance.BorderSize = 0;
            this.openFolderButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.openFolderButton.Location = new System.Drawing.Point(363, 0);
            this.openFolderButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.openFolderButton.Name = "btnSetPing";
            this.openFolderButton.Size = new System.Drawing.Size(52, 25);
            this.openFolderButton.TabIndex = 17;
            this.openFolderButton.Text = "ping";
            this.openFolderButton.UseVisualStyleBackColor = true;
            this.openFolderButton.Click += new System.EventHandler(this.TestTeacherIp);
            // 
            // exitButton
            // 
            this.exitButton.BackColor = System.Drawing.Color.White;
            this.exitButton.FlatAppearance.BorderSize = 0;
            this.exitButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.exitButton.Location = new System.Drawing.Point(253, 0);
            this.exitButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.exitButton.Name = "btnSetJiaoIP";
            this.exitButton.Size = new System.Drawing.Size(104, 25);
            this.exitButton.TabIndex = 16;
            this.exitButton.Text = "自动填写IP";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.DetectTeacherIp);
            // 
            // searchBox
            // 
            this.searchBox.Location = new System.Drawing.Point(69, 0);
            this.searchBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.searchBox.Name = "txtSetIP";
            this.searchBox.Size = new System.Drawing.Size(167, 23);
            this.searchBox.TabIndex = 2;
            this.searchBox.DoubleClick += new System.EventHandler(this.DownloadRequiredFiles);
            // 
            // infoLabel
            // 
            this.infoLabel.AutoSize = true;
            this.infoLabel.Location = new System.Drawing.Point(3, 3);
            this.infoLabel.Name = "lblSetIP";
            this.infoLabel.Size = new System.Drawing.Size(67, 17);
            this.infoLabel.TabIndex = 0;
            this.infoLabel.Text = "教师机IP：";
            this.infoLabel.DoubleClick += new System.EventHandler(this.DownloadRequiredFilesAgain);
            // 
            // optionPanel
            // 
            this.optionPanel.Controls.Add(this.fileCheck);
            this.optionPanel.Controls.Add(this.copyQuesCheck);
            this.optionPanel.Controls.Add(this.unitLogCheck);
            this.optionPanel.Controls.Add(this.autoStartCheck);
            this.optionPanel.Controls.Add(this.keepBackupCheck);
            this.optionPanel.Controls.Add(this.exitAppButton);
            this.optionPanel.Controls.Add(this.maxFrameCheck);
            this.optionPanel.Controls.Add(this.saveAllButton);
            this.optionPanel.Controls.Add(this.hintLabel);
            this.optionPanel.Controls.Add(this.inputBox);
            this.optionPanel.Controls.Add(this.autoPlayCheck);
            this.optionPanel.Controls.Add(this.questionCountBox);
            this.optionPanel.Controls.Add(this.countLabel);
            this.optionPanel.Location = new System.Drawing.Point(0, 245);
            this.optionPanel.Name = "panSetFont";
            this.optionPanel.Size = new System.Drawing.Size(730, 66);
            this.optionPanel.TabIndex = 23;
            this.optionPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawPanelBorder6);
            // 
            // fileCheck
            // 
            this.fileCheck.AutoSize = true;
            this.fileCheck.Location = new System.Drawing.Point(634, 9);
            this.fileCheck.Name = "checkExtension";
            this.fileCheck.Size = new System.Drawing.Size(75, 21);
            this.fileCheck.TabIndex = 37;
            this.fileCheck.Text = "显扩展名";
            this.fileCheck.UseVisualStyleBackColor = true;
            this.fileCheck.Click += new System.EventHandler(this.ShowFileExtensions);
            // 
            // copyQuesCheck
            // 
            this.copyQuesCheck.AutoSize = true;
            this.copyQuesCheck.Checked = true;
            this.copyQuesCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.copyQuesCheck.Location = new System.Drawing.Point(462, 9);
            this.copyQuesCheck.Name = "checkCopy";
            this.copyQuesCheck.Size = new System.Drawing.Size(75, 21);
            this.copyQuesCheck.TabIndex = 36;
            this.copyQuesCheck.Text = "题框复制";
            this.copyQuesCheck.UseVisualStyleBackColor = true;
            this.copyQuesCheck.CheckedChanged += new System.EventHandler(this.SaveQuesCopyOption);
            // 
            // unitLogCheck
            // 
            this.unitLogCheck.AutoSize = true;
            this.unitLogCheck.Location = new System.Drawing.Point(548, 9);
            this.unitLogCheck.Name = "checkUniLog";
            this.unitLogCheck.Size = new System.Drawing.Size(75, 21);
            this.unitLogCheck.TabIndex = 35;
            this.unitLogCheck.Text = "单元登录";
            this.unitLogCheck.UseVisualStyleBackColor = true;
            this.unitLogCheck.CheckedChanged += new System.EventHandler(this.SaveUnitLogOption);
            // 
            // autoStartCheck
            // 
            this.autoStartCheck.AutoSize = true;
            this.autoStartCheck.Location = new System.Drawing.Point(376, 9);
            this.autoStartCheck.Name = "checkBig";
            this.autoStartCheck.Size = new System.Drawing.Size(75, 21);
            this.autoStartCheck.TabIndex = 33;
            this.autoStartCheck.Text = "大屏小窗";
            this.autoStartCheck.UseVisualStyleBackColor = true;
            this.autoStartCheck.CheckedChanged += new System.EventHandler(this.SaveBigFrameOption);
            // 
            // keepBackupCheck
            // 
            this.keepBackupCheck.AutoSize = true;
            this.keepBackupCheck.Location = new System.Drawing.Point(204, 9);
            this.keepBackupCheck.Name = "checkBakAns";
            this.keepBackupCheck.Size = new System.Drawing.Size(75, 21);
            this.keepBackupCheck.TabIndex = 32;
            this.keepBackupCheck.Text = "备份答卷";
            this.keepBackupCheck.UseVisualStyleBackColor = true;
            this.keepBackupCheck.CheckedChanged += new System.EventHandler(this.SaveBackupOption);
            // 
            // exitAppButton
            // 
            this.exitAppButton.BackColor = System.Drawing.Color.White;
            this.exitAppButton.FlatAppearance.BorderSize = 0;
            this.exitAppButton.Location = new System.Drawing.Point(437, 34);
            this.exitAppButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.exitAppButton.Name = "btnTestVideo";
            this.exitAppButton.Size = new System.Drawing.Size(135, 30);
            this.exitAppButton.TabIndex = 31;
            this.exitAppButton.Tag = "###test####";
            this.exitAppButton.Text = "测试打开视频文件";
            this.exitAppButton.UseVisualStyleBackColor = true;
            this.exitAppButton.Click += new System.EventHandler(this.BrowsePlayerPath);
            // 
            // maxFrameCheck
            // 
            this.maxFrameCheck.AutoSize = true;
            this.maxFrameCheck.Location = new System.Drawing.Point(290, 9);
            this.maxFrameCheck.Name = "checkMax";
            this.maxFrameCheck.Size = new System.Drawing.Size(75, 21);
            this.maxFrameCheck.TabIndex = 30;
            this.maxFrameCheck.Text = "全屏考试";
            this.maxFrameCheck.UseVisualStyleBackColor = true;
            this.maxFrameCheck.CheckedChanged += new System.EventHandler(this.SaveMaxFrameOption);
            // 
            // saveAllButton
            // 
            this.saveAllButton.BackColor = System.Drawing.Color.White;
            this.saveAllButton.FlatAppearance.BorderSize = 0;
            this.saveAllButton.Location = new System.Drawing.Point(578, 34);
            this.saveAllButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.saveAllButton.Name = "btnSetVideoPlayer";
            this.saveAllButton.Size = new System.Drawing.Size(135, 30);
            this.saveAllButton.TabIndex = 28;
            this.saveAllButton.Tag = "###test####";
            this.saveAllButton.Text = "保存播放器路径";
            this.saveAllButton.UseVisualStyleBackColor = true;
            this.saveAllButton.Click += new System.EventHandler(this.SavePlayerPath);
            // 
            // hintLabel
            // 
            this.hintLabel.AutoSize = true;
            this.hintLabel.Location = new System.Drawing.Point(14, 35);
            this.hintLabel.Name = "label4";
            this.hintLabel.Size = new System.Drawing.Size(80, 17);
            this.hintLabel.TabIndex = 27;
            this.hintLabel.Text = "视频播放器：";
            // 
            // inputBox
            // 
            this.inputBox.Location = new System.Drawing.Point(97, 32);
            this.inputBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.inputBox.Name = "txtSetVideoPlayer";
            this.inputBox.Size = new System.Drawing.Size(329, 23);
            this.inputBox.TabIndex = 26;
            // 
            // autoPlayCheck
            // 
            this.autoPlayCheck.AutoSize = true;
            this.autoPlayCheck.Location = new System.Drawing.Point(118, 9);
            this.autoPlayCheck.Name = "checkShortCut";
            this.autoPlayCheck.Size = new System.Drawing.Size(75, 21);
            this.autoPlayCheck.TabIndex = 24;
            this.autoPlayCheck.Text = "快捷打开";
            this.autoPlayCheck.UseVisualStyleBackColor = true;
            this.autoPlayCheck.CheckedChanged += new System.EventHandler(this.SaveAutoPlayOption);
            // 
            // questionCountBox
            // 
            this.questionCountBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.questionCountBox.Location = new System.Drawing.Point(70, 8);
            this.questionCountBox.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.questionCountBox.Minimum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.questionCountBox.Name = "numFontSize";
            this.questionCountBox.Size = new System.Drawing.Size(38, 23);
            this.questionCountBox.TabIndex = 23;
            this.questionCountBox.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.questionCountBox.ValueChanged += new System.EventHandler(this.SaveTimeLimit);
            // 
            // countLabel
            // 
            this.countLabel.AutoSize = true;
            this.countLabel.Location = new System.Drawing.Point(14, 11);
            this.countLabel.Name = "lblSetFont";
            this.countLabel.Size = new System.Drawing.Size(68, 17);
            this.countLabel.TabIndex = 18;
            this.countLabel.Text = "题目字号：";
            // 
            // aboutTab
            // 
            this.aboutTab.BackColor = System.Drawing.Color.White;
            this.aboutTab.Controls.Add(this.mainSplit2);
            this.aboutTab.Controls.Add(this.noteRtf);
            this.aboutTab.Location = new System.Drawing.Point(4, 34);
            this.aboutTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aboutTab.Name = "tabPageReg";
            this.aboutTab.Padding = new System.Windows.Forms.Padding(23, 28, 23, 28);
            this.aboutTab.Size = new System.Drawing.Size(778, 367);
            this.aboutTab.TabIndex = 5;
            this.aboutTab.Text = "激活注册";
            this.aboutTab.DoubleClick += new System.EventHandler(this.OnShowSidePanelLinkClick);
            // 
            // mainSplit2
            // 
            this.mainSplit2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mainSplit2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mainSplit2.Location = new System.Drawing.Point(23, 152);
            this.mainSplit2.Margin = new System.Windows.Forms.Padding(3, 4, 0, 4);
            this.mainSplit2.Name = "split6Reg";
            // 
            // mainSplit2.Panel1
            // 
            this.mainSplit2.Panel1.Controls.Add(this.accountBox);
            this.mainSplit2.Panel1.Controls.Add(this.infoTextBox);
            this.mainSplit2.Panel1.Controls.Add(this.nameLabel);
            this.mainSplit2.Panel1.Controls.Add(this.registerInfoLabel);
            this.mainSplit2.Panel1.Controls.Add(this.registerButton);
            this.mainSplit2.Panel1.Controls.Add(this.helpButton);
            this.mainSplit2.Panel1.Controls.Add(this.accountLabel);
            this.mainSplit2.Panel1.Controls.Add(this.copyrightLabel);
            this.mainSplit2.Panel1.Controls.Add(this.agreeCheckBox);
            this.mainSplit2.Panel1.Controls.Add(this.autoConnectLabel);
            this.mainSplit2.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawPanelBorder2);
            // 
            // mainSplit2.Panel2
            // 
            this.mainSplit2.Panel2.Controls.Add(this.progressLabel);
            this.mainSplit2.Panel2.Controls.Add(this.passLabel);
            this.mainSplit2.Panel2.Controls.Add(this.payHintLabel);
            this.mainSplit2.Panel2.Controls.Add(this.logoPicture);
            this.mainSplit2.Panel2.Controls.Add(this.rankLabel);
            this.mainSplit2.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawPanelBorder1);
            this.mainSplit2.Size = new System.Drawing.Size(732, 187);
            this.mainSplit2.SplitterDistance = 373;
            this.mainSplit2.SplitterWidth = 1;
            this.mainSplit2.TabIndex = 8;
            this.mainSplit2.DoubleClick += new System.EventHandler(this.OnShowSidePanelClick);
            // 
            // accountBox
            // 
            this.accountBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.accountBox.ForeColor = System.Drawing.Color.Gray;
            this.accountBox.Location = new System.Drawing.Point(88, 46);
            this.accountBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.accountBox.Name = "txtRegSqm";
            this.accountBox.Size = new System.Drawing.Size(216, 23);
            this.accountBox.TabIndex = 4;
            this.accountBox.Tag = "请输入购买的授权码";
            this.accountBox.Text = "请输入购买的授权码";
            this.accountBox.Enter += new System.EventHandler(this.SearchBoxEnter);
            this.accountBox.Leave += new System.EventHandler(this.SearchBoxLeave);
            // 
            // infoTextBox
            // 
            this.infoTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.infoTextBox.ForeColor = System.Drawing.Color.Silver;
            this.infoTextBox.Location = new System.Drawing.Point(88, 14);
            this.infoTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.infoTextBox.Name = "txtRegKhh";
            this.infoTextBox.Size = new System.Drawing.Size(184, 16);
            this.infoTextBox.TabIndex = 3;
            this.infoTextBox.Tag = "";
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.ForeColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.nameLabel.Location = new System.Drawing.Point(19, 18);
            this.nameLabel.Name = "lblRegKhh";
            this.nameLabel.Size = new System.Drawing.Size(56, 17);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = "客户号：";
            // 
            // registerInfoLabel
            // 
            this.registerInfoLabel.AutoSize = true;
            this.registerInfoLabel.BackColor = System.Drawing.Color.Transparent;
            this.registerInfoLabel.Location = new System.Drawing.Point(19, 106);
            this.registerInfoLabel.Name = "lblEndDay";
            this.registerInfoLabel.Size = new System.Drawing.Size(0, 17);
            this.registerInfoLabel.TabIndex = 5;
            // 
            // registerButton
            // 
            this.registerButton.BackColor = System.Drawing.Color.FromArgb(0, 133, 208);
            this.registerButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.registerButton.Location = new System.Drawing.Point(155, 129);
            this.registerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.registerButton.Name = "btnReg";
            this.registerButton.Size = new System.Drawing.Size(115, 34);
            this.registerButton.TabIndex = 0;
            this.registerButton.Text = "确定注册";
            this.registerButton.UseVisualStyleBackColor = true;
            this.registerButton.Click += new System.EventHandler(this.OnRegisterClick);
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.White;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.helpButton.ForeColor = System.Drawing.Color.White;
            this.helpButton.Location = new System.Drawing.Point(347, 129);
            this.helpButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.helpButton.Name = "btnOffline";
            this.helpButton.Size = new System.Drawing.Size(17, 30);
            this.helpButton.TabIndex = 6;
            this.helpButton.Text = "离线";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.RegisterOffline);
            this.helpButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RefreshKeyDisplay);
            // 
            // accountLabel
            // 
            this.accountLabel.AutoSize = true;
            this.accountLabel.ForeColor = System.Drawing.Color.Red;
            this.accountLabel.Location = new System.Drawing.Point(19, 50);
            this.accountLabel.Name = "lblRegSqm";
            this.accountLabel.Size = new System.Drawing.Size(56, 17);
            this.accountLabel.TabIndex = 2;
            this.accountLabel.Text = "授权码：";
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.AutoSize = true;
            this.copyrightLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.copyrightLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.copyrightLabel.Location = new System.Drawing.Point(85, 75);
            this.copyrightLabel.Name = "lblHelpSqm";
            this.copyrightLabel.Size = new System.Drawing.Size(104, 17);
            this.copyrightLabel.TabIndex = 10;
            this.copyrightLabel.Text = "授权码如何填写？";
            this.copyrightLabel.Click += new System.EventHandler(this.ShowAuthCodeFillHelp);
            // 
            // agreeCheckBox
            // 
            this.agreeCheckBox.AutoSize = true;
            this.agreeCheckBox.Checked = true;
            this.agreeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.agreeCheckBox.Location = new System.Drawing.Point(34, 137);
            this.agreeCheckBox.Name = "checkAgreement";
            this.agreeCheckBox.Size = new System.Drawing.Size(15, 14);
            this.agreeCheckBox.TabIndex = 8;
            this.agreeCheckBox.UseVisualStyleBackColor = true;
            // 
            // autoConnectLabel
            // 
            this.autoConnectLabel.AutoSize = true;
            this.autoConnectLabel.Location = new System.Drawing.Point(55, 135);
            this.autoConnectLabel.Name = "lblAgreement";
            this.autoConnectLabel.Size = new System.Drawing.Size(80, 17);
            this.autoConnectLabel.TabIndex = 9;
            this.autoConnectLabel.Text = "同意许可协议";
            this.autoConnectLabel.Click += new System.EventHandler(this.OpenLicenseAgreement);
            // 
            // progressLabel
            // 
            this.progressLabel.AutoSize = true;
            this.progressLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.progressLabel.ForeColor = System.Drawing.Color.Gray;
            this.progressLabel.Location = new System.Drawing.Point(189, 123);
            this.progressLabel.Name = "lblGetPayZCM";
            this.progressLabel.Size = new System.Drawing.Size(104, 17);
            this.progressLabel.TabIndex = 5;
            this.progressLabel.Text = "付款后授权码在哪";
            this.progressLabel.Click += new System.EventHandler(this.ShowAuthCodeQueryHelp);
            // 
            // passLabel
            // 
            this.passLabel.AutoSize = true;
            this.passLabel.Location = new System.Drawing.Point(10, 156);
            this.passLabel.Name = "lblRegPayInfo1";
            this.passLabel.Size = new System.Drawing.Size(134, 17);
            this.passLabel.TabIndex = 2;
            this.passLabel.Text = "支付宝或微信扫码购买↑";
            this.passLabel.Click += new System.EventHandler(this.OnPayInfoLinkClick);
            // 
            // payHintLabel
            // 
            this.payHintLabel.AutoSize = true;
            this.payHintLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.payHintLabel.Location = new System.Drawing.Point(189, 156);
            this.payHintLabel.Name = "lblRegTaobao";
            this.payHintLabel.Size = new System.Drawing.Size(123, 17);
            this.payHintLabel.TabIndex = 0;
            this.payHintLabel.Text = "◇其它方式获取授权码";
            this.payHintLabel.Click += new System.EventHandler(this.OnHelpLink3Click);
            // 
            // logoPicture
            // 
            this.logoPicture.Location = new System.Drawing.Point(13, 10);
            this.logoPicture.Margin = new System.Windows.Forms.Padding(2);
            this.logoPicture.Name = "picRegPay";
            this.logoPicture.Size = new System.Drawing.Size(127, 130);
            this.logoPicture.TabIndex = 4;
            this.logoPicture.TabStop = false;
            this.logoPicture.Click += new System.EventHandler(this.OnPayInfoButtonClick);
            // 
            // rankLabel
            // 
            this.rankLabel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.rankLabel.Location = new System.Drawing.Point(189, 14);
            this.rankLabel.Name = "lblRegPayInfo2";
            this.rankLabel.Size = new System.Drawing.Size(146, 100);
            this.rankLabel.TabIndex = 3;
            this.rankLabel.Text = "若扫码付款30秒未收到授权码可以联系左边客服";
            this.rankLabel.Click += new System.EventHandler(this.OnPayInfoClick);
            // 
            // noteRtf
            // 
            this.noteRtf.BackColor = System.Drawing.Color.White;
            this.noteRtf.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.noteRtf.Dock = System.Windows.Forms.DockStyle.Top;
            this.noteRtf.Location = new System.Drawing.Point(23, 28);
            this.noteRtf.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.noteRtf.Name = "richTextReg";
            this.noteRtf.ReadOnly = true;
            this.noteRtf.Size = new System.Drawing.Size(732, 257);
            this.noteRtf.TabIndex = 6;
            this.noteRtf.Text = "";
            this.noteRtf.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.OnLinkClick1);
            // 
            // topButton
            // 
            this.topButton.BackColor = System.Drawing.Color.Transparent;
            this.topButton.FlatAppearance.BorderSize = 0;
            this.topButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.topButton.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.topButton.ForeColor = System.Drawing.Color.White;
            this.topButton.Location = new System.Drawing.Point(965, 9);
            this.topButton.Margin = new System.Windows.Forms.Padding(0);
            this.topButton.Name = "btnClose";
            this.topButton.Size = new System.Drawing.Size(29, 28);
            this.topButton.TabIndex = 11;
            this.topButton.Text = "×";
            this.topButton.UseVisualStyleBackColor = false;
            this.topButton.Click += new System.EventHandler(this.OnExitClick);
            // 
            // schoolLabel
            // 
            this.schoolLabel.AutoSize = true;
            this.schoolLabel.BackColor = System.Drawing.Color.Transparent;
            this.schoolLabel.ForeColor = System.Drawing.Color.Black;
            this.schoolLabel.Location = new System.Drawing.Point(17, 4);
            this.schoolLabel.Name = "lblgrade";
            this.schoolLabel.Size = new System.Drawing.Size(40, 17);
            this.schoolLabel.TabIndex = 13;
            this.schoolLabel.Text = "GALLARO";
            this.schoolLabel.DoubleClick += new System.EventHandler(this.OpenMainWindow);
            // 
            // areaLabel
            // 
            this.areaLabel.AutoSize = true;
            this.areaLabel.BackColor = System.Drawing.Color.Transparent;
            this.areaLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.areaLabel.ForeColor = System.Drawing.Color.Black;
            this.areaLabel.Location = new System.Drawing.Point(93, 4);
            this.areaLabel.Name = "lblarea";
            this.areaLabel.Size = new System.Drawing.Size(44, 17);
            this.areaLabel.TabIndex = 14;
            this.areaLabel.Text = "学生端";
            this.areaLabel.DoubleClick += new System.EventHandler(this.OpenAreaSetup);
            // 
            // versionLabel
            // 
            this.versionLabel.BackColor = System.Drawing.Color.Transparent;
            this.versionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.versionLabel.Location = new System.Drawing.Point(0, 0);
            this.versionLabel.Name = "lblMove";
            this.versionLabel.Size = new System.Drawing.Size(1022, 75);
            this.versionLabel.TabIndex = 15;
            this.versionLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFormMouseDown);
            this.versionLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnFormMouseMove);
            // 
            // mainSplit
            // 
            this.mainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mainSplit.IsSplitterFixed = true;
            this.mainSplit.Location = new System.Drawing.Point(0, 0);
            this.mainSplit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mainSplit.Name = "split2Main";
            this.mainSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mainSplit.Panel1
            // 
            this.mainSplit.Panel1.Controls.Add(this.sideSplit);
            // 
            // mainSplit.Panel2
            // 
            this.mainSplit.Panel2.Controls.Add(this.headerPanel);
            this.mainSplit.Size = new System.Drawing.Size(1022, 517);
            this.mainSplit.SplitterDistance = 405;
            this.mainSplit.SplitterWidth = 6;
            this.mainSplit.TabIndex = 16;
            // 
            // sideSplit
            // 
            this.sideSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sideSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sideSplit.IsSplitterFixed = true;
            this.sideSplit.Location = new System.Drawing.Point(0, 0);
            this.sideSplit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sideSplit.Name = "split3Content";
            // 
            // sideSplit.Panel1
            // 
            this.sideSplit.Panel1.Controls.Add(this.bottomSplit);
            // 
            // sideSplit.Panel2
            // 
            this.sideSplit.Panel2.Controls.Add(this.mainTabs);
            this.sideSplit.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.sideSplit.Size = new System.Drawing.Size(1022, 405);
            this.sideSplit.SplitterDistance = 224;
            this.sideSplit.SplitterWidth = 5;
            this.sideSplit.TabIndex = 0;
            // 
            // bottomSplit
            // 
            this.bottomSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.bottomSplit.Location = new System.Drawing.Point(0, 0);
            this.bottomSplit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bottomSplit.Name = "split4Left";
            this.bottomSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // bottomSplit.Panel1
            // 
            this.bottomSplit.Panel1.Controls.Add(this.dateValueLabel);
            this.bottomSplit.Panel1.Controls.Add(this.schoolNameLabel);
            this.bottomSplit.Panel1.Controls.Add(this.areaLabel);
            this.bottomSplit.Panel1.Controls.Add(this.schoolLabel);
            this.bottomSplit.Panel1.Padding = new System.Windows.Forms.Padding(17, 21, 0, 0);
            this.bottomSplit.Panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnSiteMouseDown);
            // 
            // bottomSplit.Panel2
            // 
            this.bottomSplit.Panel2.Controls.Add(this.subtitleLabel);
            this.bottomSplit.Panel2.Controls.Add(this.timeLabel);
            this.bottomSplit.Panel2.Controls.Add(this.wechatPicture);
            this.bottomSplit.Panel2.Controls.Add(this.shareLabel);
            this.bottomSplit.Panel2.Controls.Add(this.hotlineLabel);
            this.bottomSplit.Panel2.Controls.Add(this.qqLabel);
            this.bottomSplit.Panel2.Controls.Add(this.websiteLabel);
            this.bottomSplit.Panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnServiceMouseDown);
            this.bottomSplit.Size = new System.Drawing.Size(224, 405);
            this.bottomSplit.SplitterDistance = 200;
            this.bottomSplit.SplitterWidth = 6;
            this.bottomSplit.TabIndex = 15;
            // 
            // dateValueLabel
            // 
            this.dateValueLabel.AutoSize = true;
            this.dateValueLabel.BackColor = System.Drawing.Color.White;
            this.dateValueLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.dateValueLabel.Font = new System.Drawing.Font("微软雅黑", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateValueLabel.ForeColor = System.Drawing.Color.FromArgb(0, 133, 208);
            this.dateValueLabel.Location = new System.Drawing.Point(30, 120);
            this.dateValueLabel.Name = "lblYear";
            this.dateValueLabel.Size = new System.Drawing.Size(139, 62);
            this.dateValueLabel.TabIndex = 16;
            this.dateValueLabel.Text = "2025";
            // 
            // schoolNameLabel
            // 
            this.schoolNameLabel.AutoSize = true;
            this.schoolNameLabel.BackColor = System.Drawing.Color.White;
            this.schoolNameLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.schoolNameLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.schoolNameLabel.Location = new System.Drawing.Point(12, 34);
            this.schoolNameLabel.Name = "lblSchool";
            this.schoolNameLabel.Size = new System.Drawing.Size(115, 17);
            this.schoolNameLabel.TabIndex = 15;
            this.schoolNameLabel.Text = "MiteRex";
            this.schoolNameLabel.DoubleClick += new System.EventHandler(this.OnPracticeClick);
            // 
            // subtitleLabel
            // 
            this.subtitleLabel.AutoSize = true;
            this.subtitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.subtitleLabel.ForeColor = System.Drawing.Color.FromArgb(0, 75, 132);
            this.subtitleLabel.Location = new System.Drawing.Point(17, 260);
            this.subtitleLabel.Name = "lblConWeixin";
            this.subtitleLabel.Size = new System.Drawing.Size(196, 17);
            this.subtitleLabel.TabIndex = 18;
            this.subtitleLabel.Text = "有问题请扫码联系人工微信(服务号)";
            // 
            // timeLabel
            // 
            this.timeLabel.AutoSize = true;
            this.timeLabel.BackColor = System.Drawing.Color.Transparent;
            this.timeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.timeLabel.ForeColor = System.Drawing.Color.FromArgb(99, 99, 99);
            this.timeLabel.Location = new System.Drawing.Point(17, 182);
            this.timeLabel.Name = "lblPhone1";
            this.timeLabel.Size = new System.Drawing.Size(133, 17);
            this.timeLabel.TabIndex = 17;
            this.timeLabel.Text = "电话：010-55550002";
            this.timeLabel.Click += new System.EventHandler(this.OnAboutMenuClick);
            // 
            // shareLabel
            // 
            this.shareLabel.AutoSize = true;
            this.shareLabel.BackColor = System.Drawing.Color.Transparent;
            this.shareLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.shareLabel.ForeColor = System.Drawing.Color.FromArgb(0, 75, 132);
            this.shareLabel.Location = new System.Drawing.Point(17, 208);
            this.shareLabel.Name = "lblWeixSaoInf";
            this.shareLabel.Size = new System.Drawing.Size(196, 17);
            this.shareLabel.TabIndex = 12;
            this.shareLabel.Text = "人工微信(服务号)：上面二维码就是";
            this.shareLabel.Click += new System.EventHandler(this.OnWeChatTipClick);
            // 
            // headerSplit
            // 
            this.headerSplit.BackColor = System.Drawing.Color.Transparent;
            this.headerSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.headerSplit.IsSplitterFixed = true;
            this.headerSplit.Location = new System.Drawing.Point(1, 1);
            this.headerSplit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.headerSplit.Name = "split1Outer";
            this.headerSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // headerSplit.Panel1
            // 
            this.headerSplit.Panel1.Controls.Add(this.shortcutButton);
            this.headerSplit.Panel1.Controls.Add(this.topButton);
            this.headerSplit.Panel1.Controls.Add(this.titleLabel);
            this.headerSplit.Panel1.Controls.Add(this.versionLabel);
            // 
            // headerSplit.Panel2
            // 
            this.headerSplit.Panel2.Controls.Add(this.mainSplit);
            this.headerSplit.Size = new System.Drawing.Size(1022, 598);
            this.headerSplit.SplitterDistance = 75;
            this.headerSplit.SplitterWidth = 6;
            this.headerSplit.TabIndex = 17;
            // 
            // shortcutButton
            // 
            this.shortcutButton.BackColor = System.Drawing.Color.Transparent;
            this.shortcutButton.FlatAppearance.BorderSize = 0;
            this.shortcutButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.shortcutButton.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.shortcutButton.ForeColor = System.Drawing.Color.White;
            this.shortcutButton.Location = new System.Drawing.Point(936, 13);
            this.shortcutButton.Margin = new System.Windows.Forms.Padding(0);
            this.shortcutButton.Name = "btnMinWindow";
            this.shortcutButton.Size = new System.Drawing.Size(29, 28);
            this.shortcutButton.TabIndex = 16;
            this.shortcutButton.Text = "－";
            this.shortcutButton.UseVisualStyleBackColor = false;
            this.shortcutButton.Click += new System.EventHandler(this.MinimizeWindow);
            // 
            // checkTimer
            // 
            this.checkTimer.Interval = 200;
            this.checkTimer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // startupTimer
            // 
            this.startupTimer.Interval = 2000;
            this.startupTimer.Tick += new System.EventHandler(this.OnUpdateTimerTick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(0, 133, 208);
            this.ClientSize = new System.Drawing.Size(1024, 600);
            this.Controls.Add(this.headerSplit);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmCover";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "中星睿典考试练习系统";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.OnLaunchClicked);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updatePicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wechatPicture)).EndInit();
            this.mainTabs.ResumeLayout(false);
            this.homeTab.ResumeLayout(false);
            this.detailSplit.Panel1.ResumeLayout(false);
            this.detailSplit.Panel2.ResumeLayout(false);
            this.detailSplit.Panel2.PerformLayout();
            this.detailSplit.ResumeLayout(false);
            this.firstTabPage.ResumeLayout(false);
            this.gridSplitter.Panel1.ResumeLayout(false);
            this.gridSplitter.Panel2.ResumeLayout(false);
            this.gridSplitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.examGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.practiceGrid)).EndInit();
            this.examTab.ResumeLayout(false);
            this.listSplit.Panel1.ResumeLayout(false);
            this.listSplit.Panel2.ResumeLayout(false);
            this.listSplit.ResumeLayout(false);
            this.introSplit.Panel1.ResumeLayout(false);
            this.introSplit.Panel1.PerformLayout();
            this.introSplit.Panel2.ResumeLayout(false);
            this.introSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.examGrid)).EndInit();
            this.networkTab.ResumeLayout(false);
            this.networkSplit.Panel1.ResumeLayout(false);
            this.networkSplit.Panel2.ResumeLayout(false);
            this.networkSplit.ResumeLayout(false);
            this.historySplit.Panel1.ResumeLayout(false);
            this.historySplit.Panel2.ResumeLayout(false);
            this.historySplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.favoritesGrid)).EndInit();
            this.noteTab.ResumeLayout(false);
            this.aboutSplit.Panel1.ResumeLayout(false);
            this.aboutSplit.Panel2.ResumeLayout(false);
            this.aboutSplit.ResumeLayout(false);
            this.tabSplit.Panel1.ResumeLayout(false);
            this.tabSplit.Panel2.ResumeLayout(false);
            this.tabSplit.ResumeLayout(false);
            this.settingsTab.ResumeLayout(false);
            this.footerPanel.ResumeLayout(false);
            this.footerPanel.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.unitPanel.ResumeLayout(false);
            this.unitPanel.PerformLayout();
            this.settingsPanel.ResumeLayout(false);
            this.settingsPanel.PerformLayout();
            this.examPanel.ResumeLayout(false);
            this.examPanel.PerformLayout();
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            this.optionPanel.ResumeLayout(false);
            this.optionPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.questionCountBox)).EndInit();
            this.aboutTab.ResumeLayout(false);
            this.mainSplit2.Panel1.ResumeLayout(false);
            this.mainSplit2.Panel1.PerformLayout();
            this.mainSplit2.Panel2.ResumeLayout(false);
            this.mainSplit2.Panel2.PerformLayout();
            this.mainSplit2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).EndInit();
            this.mainSplit.Panel1.ResumeLayout(false);
            this.mainSplit.Panel2.ResumeLayout(false);
            this.mainSplit.ResumeLayout(false);
            this.sideSplit.Panel1.ResumeLayout(false);
            this.sideSplit.Panel2.ResumeLayout(false);
            this.sideSplit.ResumeLayout(false);
            this.bottomSplit.Panel1.ResumeLayout(false);
            this.bottomSplit.Panel1.PerformLayout();
            this.bottomSplit.Panel2.ResumeLayout(false);
            this.bottomSplit.Panel2.PerformLayout();
            this.bottomSplit.ResumeLayout(false);
            this.headerSplit.Panel1.ResumeLayout(false);
            this.headerSplit.Panel2.ResumeLayout(false);
            this.headerSplit.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

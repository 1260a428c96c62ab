using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Exam
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            this.homeSplit = new System.Windows.Forms.SplitContainer();
            this.broadcastCheck = new System.Windows.Forms.CheckBox();
            this.versionIconPictureBox = new System.Windows.Forms.PictureBox();
            this.examVersionLabel = new System.Windows.Forms.Label();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.ipLabel = new System.Windows.Forms.Label();
            this.hintLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.registerStatusLabel = new System.Windows.Forms.Label();
            this.areaLabel = new System.Windows.Forms.Label();
            this.gradeLabel = new System.Windows.Forms.Label();
            this.subjectTitleLabel = new System.Windows.Forms.Label();
            this.mainTabs = new System.Windows.Forms.TabControl();
            this.homeTab = new System.Windows.Forms.TabPage();
            this.homeContentSplit = new System.Windows.Forms.SplitContainer();
            this.registerPanel = new System.Windows.Forms.Panel();
            this.teacherInfoLabel = new System.Windows.Forms.Label();
            this.supportLabel = new System.Windows.Forms.Label();
            this.weixinLabel = new System.Windows.Forms.Label();
            this.contactHintLabel = new System.Windows.Forms.Label();
            this.weixinQrPictureBox = new System.Windows.Forms.PictureBox();
            this.websiteLabel = new System.Windows.Forms.Label();
            this.qqGroupLabel = new System.Windows.Forms.Label();
            this.serviceQqLabel = new System.Windows.Forms.Label();
            this.servicePhoneLabel = new System.Windows.Forms.Label();
            this.toolbarPanel = new System.Windows.Forms.Panel();
            this.scoreExportButton = new System.Windows.Forms.Button();
            this.scoreClearButton = new System.Windows.Forms.Button();
            this.toolbarExitButton = new System.Windows.Forms.Button();
            this.toolbarSettingsButton = new System.Windows.Forms.Button();
            this.toolbarImportButton = new System.Windows.Forms.Button();
            this.examButton = new System.Windows.Forms.Button();
            this.toolbarBackupButton = new System.Windows.Forms.Button();
            this.toolbarRestoreButton = new System.Windows.Forms.Button();
            this.toolbarPrintButton = new System.Windows.Forms.Button();
            this.toolbarHelpButton = new System.Windows.Forms.Button();
            this.toolbarFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.helpIconPictureBox = new System.Windows.Forms.PictureBox();
            this.examTab = new System.Windows.Forms.TabPage();
            this.examSplit = new System.Windows.Forms.SplitContainer();
            this.pathNoteLabel = new System.Windows.Forms.Label();
            this.examOptionsGroup = new System.Windows.Forms.GroupBox();
            this.settingsApplyButton = new System.Windows.Forms.Button();
            this.realExamCheck = new System.Windows.Forms.CheckBox();
            this.aboutOpenButton = new System.Windows.Forms.Button();
            this.autoStartCheck = new System.Windows.Forms.CheckBox();
            this.openFolderButton = new System.Windows.Forms.Button();
            this.autoExportCheck = new System.Windows.Forms.CheckBox();
            this.exportButton = new System.Windows.Forms.Button();
            this.importButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.refreshButton = new System.Windows.Forms.Button();
            this.clearButton = new System.Windows.Forms.Button();
            this.examGrid = new System.Windows.Forms.DataGridView();
            this.pageContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pageMenuReload = new System.Windows.Forms.ToolStripMenuItem();
            this.pageMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.pageMenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.pageMenuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.trayMenuSeparatorTop = new System.Windows.Forms.ToolStripSeparator();
            this.trayMenuShow = new System.Windows.Forms.ToolStripMenuItem();
            this.trayMenuSeparatorExtra = new System.Windows.Forms.ToolStripSeparator();
            this.trayMenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.practiceTab = new System.Windows.Forms.TabPage();
            this.practiceSplit = new System.Windows.Forms.SplitContainer();
            this.pathGroup = new System.Windows.Forms.GroupBox();
            this.scoreSubjectLabel = new System.Windows.Forms.Label();
            this.practiceSaveButton = new System.Windows.Forms.Button();
            this.scoreSubjectCombo = new System.Windows.Forms.ComboBox();
            this.practiceResetButton = new System.Windows.Forms.Button();
            this.forcePanel = new System.Windows.Forms.Panel();
            this.allowRepeatCheck = new System.Windows.Forms.CheckBox();
            this.randomPanel = new System.Windows.Forms.Panel();
            this.randomLabel = new System.Windows.Forms.Label();
            this.randomCountBox = new System.Windows.Forms.TextBox();
            this.randomApplyButton = new System.Windows.Forms.Button();
            this.practiceExportButton = new System.Windows.Forms.Button();
            this.forceSubmitCheck = new System.Windows.Forms.CheckBox();
            this.practiceStopButton = new System.Windows.Forms.Button();
            this.practiceStartButton = new System.Windows.Forms.Button();
            this.practiceGrid = new System.Windows.Forms.DataGridView();
            this.reportTab = new System.Windows.Forms.TabPage();
            this.reportSplit = new System.Windows.Forms.SplitContainer();
            this.serverGroup = new System.Windows.Forms.GroupBox();
            this.pathHintLabel = new System.Windows.Forms.Label();
            this.serverStatusLabel = new System.Windows.Forms.Label();
            this.reportCountLabel = new System.Windows.Forms.Label();
            this.reportRefreshButton = new System.Windows.Forms.Button();
            this.reportCountInput = new System.Windows.Forms.NumericUpDown();
            this.reportExportButton = new System.Windows.Forms.Button();
            this.reportPrintButton = new System.Windows.Forms.Button();
            this.reportGrid = new System.Windows.Forms.DataGridView();
            this.fileContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fileMenuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.fileMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuRename = new System.Windows.Forms.ToolStripMenuItem();
            this.trayMenuSeparatorBottom = new System.Windows.Forms.ToolStripSeparator();
            this.trayMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.payTab = new System.Windows.Forms.TabPage();
            this.payOuterSplit = new System.Windows.Forms.SplitContainer();
            this.payInnerSplit = new System.Windows.Forms.SplitContainer();
            this.paySideSplit = new System.Windows.Forms.SplitContainer();
            this.payMainSplit = new System.Windows.Forms.SplitContainer();
            this.payCodeLabel = new System.Windows.Forms.Label();
            this.payTypeCombo = new System.Windows.Forms.ComboBox();
            this.payAmountLabel = new System.Windows.Forms.Label();
            this.payStatusLabel = new System.Windows.Forms.Label();
            this.bankGrid = new System.Windows.Forms.DataGridView();
            this.payDetailSplit = new System.Windows.Forms.SplitContainer();
            this.scoreSearchButton = new System.Windows.Forms.Button();
            this.payQueryButton = new System.Windows.Forms.Button();
            this.payNoteLabel = new System.Windows.Forms.Label();
            this.payTimeLabel = new System.Windows.Forms.Label();
            this.examGrid2 = new System.Windows.Forms.DataGridView();
            this.payFormSplit = new System.Windows.Forms.SplitContainer();
            this.pathBrowseButton = new System.Windows.Forms.Button();
            this.payNameBox = new System.Windows.Forms.TextBox();
            this.paySubmitButton = new System.Windows.Forms.Button();
            this.payNameLabel = new System.Windows.Forms.Label();
            this.payPhoneBox = new System.Windows.Forms.TextBox();
            this.payAccountBox = new System.Windows.Forms.TextBox();
            this.payAccountLabel = new System.Windows.Forms.Label();
            this.payCancelButton = new System.Windows.Forms.Button();
            this.payHintLabel = new System.Windows.Forms.Label();
            this.currentClassLabel = new System.Windows.Forms.Label();
            this.payDateLabel = new System.Windows.Forms.Label();
            this.payRefreshButton = new System.Windows.Forms.Button();
            this.durationBox = new System.Windows.Forms.TextBox();
            this.payCopyButton = new System.Windows.Forms.Button();
            this.payCountLabel = new System.Windows.Forms.Label();
            this.examNoBox = new System.Windows.Forms.Label();
            this.examNameBox = new System.Windows.Forms.TextBox();
            this.payBindButton = new System.Windows.Forms.Button();
            this.payUnbindButton = new System.Windows.Forms.Button();
            this.payBalanceLabel = new System.Windows.Forms.Label();
            this.payMoreButton = new System.Windows.Forms.Button();
            this.payBottomSplit = new System.Windows.Forms.SplitContainer();
            this.payListSplit = new System.Windows.Forms.SplitContainer();
            this.currentPaperGrid = new System.Windows.Forms.DataGridView();
            this.payListLabel = new System.Windows.Forms.Label();
            this.payListGrid = new System.Windows.Forms.DataGridView();
            this.reportCheck = new System.Windows.Forms.CheckBox();
            this.examSubmitCheck = new System.Windows.Forms.CheckBox();
            this.moduleOpenButton = new System.Windows.Forms.Button();
            this.serverStartButton = new System.Windows.Forms.Button();
            this.serverStopButton = new System.Windows.Forms.Button();
            this.aboutCopyButton = new System.Windows.Forms.Button();
            this.payListPrintButton = new System.Windows.Forms.Button();
            this.payListExportButton = new System.Windows.Forms.Button();
            this.payListHintLabel = new System.Windows.Forms.Label();
            this.settingsTab = new System.Windows.Forms.TabPage();
            this.settingsSplit = new System.Windows.Forms.SplitContainer();
            this.aboutPanel = new System.Windows.Forms.Panel();
            this.aboutTitleLabel = new System.Windows.Forms.Label();
            this.aboutSupportLabel = new System.Windows.Forms.Label();
            this.aboutPhoneLabel = new System.Windows.Forms.Label();
            this.aboutQqLabel = new System.Windows.Forms.Label();
            this.aboutQrPictureBox = new System.Windows.Forms.PictureBox();
            this.aboutWebsiteLabel = new System.Windows.Forms.Label();
            this.aboutQqGroupLabel = new System.Windows.Forms.Label();
            this.aboutServiceQqLabel = new System.Windows.Forms.Label();
            this.aboutServicePhoneLabel = new System.Windows.Forms.Label();
            this.pathPanel = new System.Windows.Forms.Panel();
            this.logEnabledCheck = new System.Windows.Forms.CheckBox();
            this.moduleRefreshButton = new System.Windows.Forms.Button();
            this.aboutVersionLabel = new System.Windows.Forms.Label();
            this.optionsPanel = new System.Windows.Forms.Panel();
            this.noPathCheck = new System.Windows.Forms.CheckBox();
            this.randomPathCheck = new System.Windows.Forms.CheckBox();
            this.showAnswerCheck = new System.Windows.Forms.CheckBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.saveSettingsButton = new System.Windows.Forms.Button();
            this.userPathLabel = new System.Windows.Forms.Label();
            this.openUserPathButton = new System.Windows.Forms.Button();
            this.resetPathButton = new System.Windows.Forms.Button();
            this.checkUpdateButton = new System.Windows.Forms.Button();
            this.currentPathLabel = new System.Windows.Forms.Label();
            this.pathTitleLabel = new System.Windows.Forms.Label();
            this.licensePanel = new System.Windows.Forms.Panel();
            this.optionHintLabel = new System.Windows.Forms.Label();
            this.showScoreCheck = new System.Windows.Forms.CheckBox();
            this.registerButton = new System.Windows.Forms.Button();
            this.verifyButton = new System.Windows.Forms.Button();
            this.licenseCodeBox = new System.Windows.Forms.TextBox();
            this.noticePanel = new System.Windows.Forms.Panel();
            this.copyQuestionsCheck = new System.Windows.Forms.CheckBox();
            this.unitLogCheck = new System.Windows.Forms.CheckBox();
            this.backupAnswersCheck = new System.Windows.Forms.CheckBox();
            this.maxFrameCheck = new System.Windows.Forms.CheckBox();
            this.moduleButton = new System.Windows.Forms.Button();
            this.aboutCheckButton = new System.Windows.Forms.Button();
            this.noticeRichBox = new System.Windows.Forms.RichTextBox();
            this.schoolPanel = new System.Windows.Forms.Panel();
            this.registerCodeBox2 = new System.Windows.Forms.TextBox();
            this.autoBroadcastCheck = new System.Windows.Forms.CheckBox();
            this.serverPortLabel = new System.Windows.Forms.Label();
            this.schoolNameLabel = new System.Windows.Forms.Label();
            this.schoolNameBox = new System.Windows.Forms.TextBox();
            this.schoolSaveButton = new System.Windows.Forms.Button();
            this.schoolCodeLabel = new System.Windows.Forms.Label();
            this.registerCodeBox = new System.Windows.Forms.TextBox();
            this.schoolBindButton = new System.Windows.Forms.Button();
            this.schoolHintLabel = new System.Windows.Forms.Label();
            this.licenseQrPanel = new System.Windows.Forms.Panel();
            this.repeatPanel = new System.Windows.Forms.Panel();
            this.wxLoginQrPictureBox = new System.Windows.Forms.PictureBox();
            this.helpVideoBox = new System.Windows.Forms.RichTextBox();
            this.realExamLabel = new System.Windows.Forms.Label();
            this.homeNoticeLabel = new System.Windows.Forms.Label();
            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.getLicenseLabel = new System.Windows.Forms.Label();
            this.reconnectTimer = new System.Windows.Forms.Timer(this.components);
            this.startupTimer = new System.Windows.Forms.Timer(this.components);
            this.checkTimer = new System.Windows.Forms.Timer(this.components);
            this.helpToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.homeSplit.Panel1.SuspendLayout();
            this.homeSplit.Panel2.SuspendLayout();
            this.homeSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.versionIconPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.mainTabs.SuspendLayout();
            this.homeTab.SuspendLayout();
            this.homeContentSplit.Panel1.SuspendLayout();
            this.homeContentSplit.Panel2.SuspendLayout();
            this.homeContentSplit.SuspendLayout();
            this.registerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weixinQrPictureBox)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            this.toolbarFlowPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIconPictureBox)).BeginInit();
            this.examTab.SuspendLayout();
            this.examSplit.Panel1.SuspendLayout();
            this.examSplit.Panel2.SuspendLayout();
            this.examSplit.SuspendLayout();
            this.examOptionsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.examGrid)).BeginInit();
            this.pageContextMenu.SuspendLayout();
            this.practiceTab.SuspendLayout();
            this.practiceSplit.Panel1.SuspendLayout();
            this.practiceSplit.Panel2.SuspendLayout();
            this.practiceSplit.SuspendLayout();
            this.pathGroup.SuspendLayout();
            this.forcePanel.SuspendLayout();
            this.randomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.practiceGrid)).BeginInit();
            this.reportTab.SuspendLayout();
            this.reportSplit.Panel1.SuspendLayout();
            this.reportSplit.Panel2.SuspendLayout();
            this.reportSplit.SuspendLayout();
            this.serverGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportCountInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportGrid)).BeginInit();
            this.fileContextMenu.SuspendLayout();
            this.payTab.SuspendLayout();
            this.payOuterSplit.Panel1.SuspendLayout();
            this.payOuterSplit.Panel2.SuspendLayout();
            this.payOuterSplit.SuspendLayout();
            this.payInnerSplit.Panel1.SuspendLayout();
            this.payInnerSplit.Panel2.SuspendLayout();
            this.payInnerSplit.SuspendLayout();
            this.paySideSplit.Panel1.SuspendLayout();
            this.paySideSplit.Panel2.SuspendLayout();
            this.paySideSplit.SuspendLayout();
            this.payMainSplit.Panel1.SuspendLayout();
            this.payMainSplit.Panel2.SuspendLayout();
            this.payMainSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bankGrid)).BeginInit();
            this.payDetailSplit.Panel1.SuspendLayout();
            this.payDetailSplit.Panel2.SuspendLayout();
            this.payDetailSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.examGrid2)).BeginInit();
            this.payFormSplit.Panel1.SuspendLayout();
            this.payFormSplit.Panel2.SuspendLayout();
            this.payFormSplit.SuspendLayout();
            this.payBottomSplit.Panel1.SuspendLayout();
            this.payBottomSplit.Panel2.SuspendLayout();
            this.payBottomSplit.SuspendLayout();
            this.payListSplit.Panel1.SuspendLayout();
            this.payListSplit.Panel2.SuspendLayout();
            this.payListSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.currentPaperGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.payListGrid)).BeginInit();
            this.settingsTab.SuspendLayout();
            this.settingsSplit.Panel1.SuspendLayout();
            this.settingsSplit.Panel2.SuspendLayout();
            this.settingsSplit.SuspendLayout();
            this.aboutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aboutQrPictureBox)).BeginInit();
            this.pathPanel.SuspendLayout();
            this.optionsPanel.SuspendLayout();
            this.licensePanel.SuspendLayout();
            this.noticePanel.SuspendLayout();
            this.schoolPanel.SuspendLayout();
            this.licenseQrPanel.SuspendLayout();
            this.repeatPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wxLoginQrPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // homeSplit
            // 
            this.homeSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.homeSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.homeSplit.IsSplitterFixed = true;
            this.homeSplit.Location = new System.Drawing.Point(0, 0);
            this.homeSplit.Name = "splitConMax";
            this.homeSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // homeSplit.Panel1
            // 
            this.homeSplit.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(169)))), ((int)(((byte)(76)))));
            this.homeSplit.Panel1.Controls.Add(this.broadcastCheck);
            this.homeSplit.Panel1.Controls.Add(this.versionIconPictureBox);
            this.homeSplit.Panel1.Controls.Add(this.examVersionLabel);
            this.homeSplit.Panel1.Controls.Add(this.logoPictureBox);
            this.homeSplit.Panel1.Controls.Add(this.ipLabel);
            this.homeSplit.Panel1.Controls.Add(this.hintLabel);
            this.homeSplit.Panel1.Controls.Add(this.versionLabel);
            this.homeSplit.Panel1.Controls.Add(this.registerStatusLabel);
            this.homeSplit.Panel1.Controls.Add(this.areaLabel);
            this.homeSplit.Panel1.Controls.Add(this.gradeLabel);
            this.homeSplit.Panel1.Controls.Add(this.subjectTitleLabel);
            this.homeSplit.Panel1.Click += new System.EventHandler(this.OnActivityClick);
            // 
            // homeSplit.Panel2
            // 
            this.homeSplit.Panel2.Controls.Add(this.mainTabs);
            this.homeSplit.Size = new System.Drawing.Size(1350, 721);
            this.homeSplit.SplitterDistance = 83;
            this.homeSplit.TabIndex = 0;
            // 
            // broadcastCheck
            // 
            this.broadcastCheck.AutoSize = true;
            this.broadcastCheck.ForeColor = System.Drawing.Color.White;
            this.broadcastCheck.Location = new System.Drawing.Point(12, 59);
            this.broadcastCheck.Name = "checkBroad";
            this.broadcastCheck.Size = new System.Drawing.Size(96, 16);
            this.broadcastCheck.TabIndex = 26;
            this.broadcastCheck.Text = "广播教师机IP";
            this.broadcastCheck.UseVisualStyleBackColor = true;
            this.broadcastCheck.CheckedChanged += new System.EventHandler(this.OnBroadcastCheckedChanged);
            // 
            // versionIconPictureBox
            // 
            this.versionIconPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.versionIconPictureBox.Location = new System.Drawing.Point(493, 59);
            this.versionIconPictureBox.Name = "picUpdata";
            this.versionIconPictureBox.Size = new System.Drawing.Size(16, 16);
            this.versionIconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.versionIconPictureBox.TabIndex = 25;
            this.versionIconPictureBox.TabStop = false;
            this.versionIconPictureBox.Click += new System.EventHandler(this.OnIconClick);
            // 
            // examVersionLabel
            // 
            this.examVersionLabel.AutoSize = true;
            this.examVersionLabel.BackColor = System.Drawing.Color.Transparent;
            this.examVersionLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.examVersionLabel.ForeColor = System.Drawing.Color.Yellow;
            this.examVersionLabel.Location = new System.Drawing.Point(800, 8);
            this.examVersionLabel.Name = "lblEDataVer";
            this.examVersionLabel.Size = new System.Drawing.Size(227, 36);
            this.examVersionLabel.TabIndex = 22;
            this.examVersionLabel.Text = "请关闭防火墙，学生端安装包点这里-> 囗\r\n\r\n一定要固定教师端IP地址，学生端可随意";
            this.examVersionLabel.Click += new System.EventHandler(this.ExportStudentPackage);
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Location = new System.Drawing.Point(12, 12);
            this.logoPictureBox.Name = "pictureBox1";
            this.logoPictureBox.Size = new System.Drawing.Size(92, 40);
            this.logoPictureBox.TabIndex = 21;
            this.logoPictureBox.TabStop = false;
            this.logoPictureBox.DoubleClick += new System.EventHandler(this.OnStartExamClick);
            // 
            // ipLabel
            // 
            this.ipLabel.AutoSize = true;
            this.ipLabel.BackColor = System.Drawing.Color.Transparent;
            this.ipLabel.ForeColor = System.Drawing.Color.White;
            this.ipLabel.Location = new System.Drawing.Point(574, 59);
            this.ipLabel.Name = "lblCurIP";
            this.ipLabel.Size = new System.Drawing.Size(131, 12);
            this.ipLabel.TabIndex = 20;
            this.ipLabel.Text = "教师机IP：192.168.1.1";
            this.ipLabel.DoubleClick += new System.EventHandler(this.SendBroadcastIp);
            // 
            // hintLabel
            // 
            this.hintLabel.AutoSize = true;
            this.hintLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.hintLabel.Font = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.hintLabel.ForeColor = System.Drawing.Color.White;
            this.hintLabel.Location = new System.Drawing.Point(1225, 0);
            this.hintLabel.Name = "lblCurTime";
            this.hintLabel.Size = new System.Drawing.Size(125, 38);
            this.hintLabel.TabIndex = 19;
            this.hintLabel.Text = "启动中...";
            this.hintLabel.Click += new System.EventHandler(this.OnReloadRequested);
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.BackColor = System.Drawing.Color.Transparent;
            this.versionLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.versionLabel.ForeColor = System.Drawing.Color.White;
            this.versionLabel.Location = new System.Drawing.Point(410, 59);
            this.versionLabel.Name = "lblSoftVer";
            this.versionLabel.Size = new System.Drawing.Size(77, 12);
            this.versionLabel.TabIndex = 18;
            this.versionLabel.Text = "正在连接题库";
            this.versionLabel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnIconMouseDown);
            // 
            // registerStatusLabel
            // 
            this.registerStatusLabel.AutoSize = true;
            this.registerStatusLabel.BackColor = System.Drawing.Color.Transparent;
            this.registerStatusLabel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.registerStatusLabel.ForeColor = System.Drawing.Color.Yellow;
            this.registerStatusLabel.Location = new System.Drawing.Point(317, 59);
            this.registerStatusLabel.Name = "lblIsReg";
            this.registerStatusLabel.Size = new System.Drawing.Size(75, 12);
            this.registerStatusLabel.TabIndex = 17;
            this.registerStatusLabel.Text = "connecting";
            // 
            // areaLabel
            // 
            this.areaLabel.AutoSize = true;
            this.areaLabel.BackColor = System.Drawing.Color.Transparent;
            this.areaLabel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.areaLabel.ForeColor = System.Drawing.Color.White;
            this.areaLabel.Location = new System.Drawing.Point(189, 59);
            this.areaLabel.Name = "lblarea";
            this.areaLabel.Size = new System.Drawing.Size(41, 12);
            this.areaLabel.TabIndex = 16;
            this.areaLabel.Text = "网络版";
            this.areaLabel.DoubleClick += new System.EventHandler(this.OnSubjectButtonClick);
            // 
            // gradeLabel
            // 
            this.gradeLabel.AutoSize = true;
            this.gradeLabel.BackColor = System.Drawing.Color.Transparent;
            this.gradeLabel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gradeLabel.ForeColor = System.Drawing.Color.White;
            this.gradeLabel.Location = new System.Drawing.Point(130, 59);
            this.gradeLabel.Name = "lblgrade";
            this.gradeLabel.Size = new System.Drawing.Size(29, 12);
            this.gradeLabel.TabIndex = 15;
            this.gradeLabel.Text = "中学";
            this.gradeLabel.DoubleClick += new System.EventHandler(this.OnSubjectMenuClick);
            // 
            // subjectTitleLabel
            // 
            this.subjectTitleLabel.AutoSize = true;
            this.subjectTitleLabel.Font = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.subjectTitleLabel.ForeColor = System.Drawing.Color.White;
            this.subjectTitleLabel.Location = new System.Drawing.Point(125, 12);
            this.subjectTitleLabel.Name = "lblSubject";
            this.subjectTitleLabel.Size = new System.Drawing.Size(444, 38);
            this.subjectTitleLabel.TabIndex = 1;
            this.subjectTitleLabel.Text = "考试练习系统（教师端）启动中...";
            // 
            // mainTabs
            // 
            this.mainTabs.Controls.Add(this.homeTab);
            this.mainTabs.Controls.Add(this.examTab);
            this.mainTabs.Controls.Add(this.practiceTab);
            this.mainTabs.Controls.Add(this.reportTab);
            this.mainTabs.Controls.Add(this.payTab);
            this.mainTabs.Controls.Add(this.settingsTab);
            this.mainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabs.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mainTabs.ItemSize = new System.Drawing.Size(150, 30);
            this.mainTabs.Location = new System.Drawing.Point(0, 0);
            this.mainTabs.Name = "tabMain";
            this.mainTabs.SelectedIndex = 0;
            this.mainTabs.Size = new System.Drawing.Size(1350, 634);
            this.mainTabs.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.mainTabs.TabIndex = 0;
            this.mainTabs.SelectedIndexChanged += new System.EventHandler(this.OnTimerTick);
            // 
            // homeTab
            // 
            this.homeTab.BackColor = System.Drawing.Color.White;
            this.homeTab.Controls.Add(this.homeContentSplit);
            this.homeTab.Location = new System.Drawing.Point(4, 34);
            this.homeTab.Name = "tabPageIntroduction";
            this.homeTab.Padding = new System.Windows.Forms.Padding(3);
            this.homeTab.Size = new System.Drawing.Size(1342, 596);
            this.homeTab.TabIndex = 6;
            this.homeTab.Text = "使用说明";
            // 
            // homeContentSplit
            // 
            this.homeContentSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.homeContentSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.homeContentSplit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.homeContentSplit.IsSplitterFixed = true;
            this.homeContentSplit.Location = new System.Drawing.Point(3, 3);
            this.homeContentSplit.Name = "splitContainer6";
            // 
            // homeContentSplit.Panel1
            // 
            this.homeContentSplit.Panel1.Controls.Add(this.registerPanel);
            this.homeContentSplit.Panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnActivityMouseLeave);
            // 
            // homeContentSplit.Panel2
            // 
            this.homeContentSplit.Panel2.Controls.Add(this.toolbarPanel);
            this.homeContentSplit.Panel2.Controls.Add(this.toolbarFlowPanel);
            this.homeContentSplit.Size = new System.Drawing.Size(1336, 590);
            this.homeContentSplit.SplitterDistance = 252;
            this.homeContentSplit.TabIndex = 1;
            // 
            // registerPanel
            // 
            this.registerPanel.BackColor = System.Drawing.Color.Transparent;
            this.registerPanel.Controls.Add(this.teacherInfoLabel);
            this.registerPanel.Controls.Add(this.supportLabel);
            this.registerPanel.Controls.Add(this.weixinLabel);
            this.registerPanel.Controls.Add(this.contactHintLabel);
            this.registerPanel.Controls.Add(this.weixinQrPictureBox);
            this.registerPanel.Controls.Add(this.websiteLabel);
            this.registerPanel.Controls.Add(this.qqGroupLabel);
            this.registerPanel.Controls.Add(this.serviceQqLabel);
            this.registerPanel.Controls.Add(this.servicePhoneLabel);
            this.registerPanel.Location = new System.Drawing.Point(5, 14);
            this.registerPanel.Name = "panAbout";
            this.registerPanel.Size = new System.Drawing.Size(196, 497);
            this.registerPanel.TabIndex = 13;
            this.registerPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnActivityMouseUp);
            // 
            // teacherInfoLabel
            // 
            this.teacherInfoLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.teacherInfoLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.teacherInfoLabel.Location = new System.Drawing.Point(4, 411);
            this.teacherInfoLabel.Name = "lblClassHelp";
            this.teacherInfoLabel.Size = new System.Drawing.Size(185, 63);
            this.teacherInfoLabel.TabIndex = 13;
            this.teacherInfoLabel.Text = "关注微信号，输入“班级管理”，建立班级，学生在家练习时可以上传成绩到班级数据库，方便您布置作业、检查学生的学习情况。";
            this.teacherInfoLabel.Click += new System.EventHandler(this.ShowHelpMessage);
            // 
            // supportLabel
            // 
            this.supportLabel.AutoSize = true;
            this.supportLabel.BackColor = System.Drawing.Color.Transparent;
            this.supportLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.supportLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.supportLabel.Location = new System.Drawing.Point(3, 119);
            this.supportLabel.Name = "lblJiao";
            this.supportLabel.Size = new System.Drawing.Size(179, 12);
            this.supportLabel.TabIndex = 12;
            this.supportLabel.Text = "教师端技术QQ、微信：10000001";
            // 
            // weixinLabel
            // 
            this.weixinLabel.AutoSize = true;
            this.weixinLabel.BackColor = System.Drawing.Color.Transparent;
            this.weixinLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(75)))), ((int)(((byte)(132)))));
            this.weixinLabel.Location = new System.Drawing.Point(30, 377);
            this.weixinLabel.Name = "lblWeixinQr";
            this.weixinLabel.Size = new System.Drawing.Size(113, 12);
            this.weixinLabel.TabIndex = 15;
            this.weixinLabel.Text = "扫一扫，用微信咨询";
            // 
            // contactHintLabel
            // 
            this.contactHintLabel.AutoSize = true;
            this.contactHintLabel.BackColor = System.Drawing.Color.Transparent;
            this.contactHintLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(75)))), ((int)(((byte)(132)))));
            this.contactHintLabel.Location = new System.Drawing.Point(3, 186);
            this.contactHintLabel.Name = "lblWorkTime";
            this.contactHintLabel.Size = new System.Drawing.Size(149, 12);
            this.contactHintLabel.TabIndex = 11;
            this.contactHintLabel.Text = "客服工作时间：8:00-22:00";
            // 
            // weixinQrPictureBox
            // 
            this.weixinQrPictureBox.Location = new System.Drawing.Point(32, 263);
            this.weixinQrPictureBox.Name = "picWeiXin";
            this.weixinQrPictureBox.Size = new System.Drawing.Size(111, 111);
            this.weixinQrPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.weixinQrPictureBox.TabIndex = 14;
            this.weixinQrPictureBox.TabStop = false;
            // 
            // websiteLabel
            // 
            this.websiteLabel.AutoSize = true;
            this.websiteLabel.BackColor = System.Drawing.Color.Transparent;
            this.websiteLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.websiteLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(75)))), ((int)(((byte)(132)))));
            this.websiteLabel.Location = new System.Drawing.Point(3, 50);
            this.websiteLabel.Name = "lblURL1";
            this.websiteLabel.Size = new System.Drawing.Size(149, 12);
            this.websiteLabel.TabIndex = 10;
            this.websiteLabel.Text = "官方网站：www.product.example";
            this.websiteLabel.Click += new System.EventHandler(this.OnHomeLinkClick);
            // 
            // qqGroupLabel
            // 
            this.qqGroupLabel.AutoSize = true;
            this.qqGroupLabel.BackColor = System.Drawing.Color.Transparent;
            this.qqGroupLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.qqGroupLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(75)))), ((int)(((byte)(132)))));
            this.qqGroupLabel.Location = new System.Drawing.Point(3, 142);
            this.qqGroupLabel.Name = "lblQQQun";
            this.qqGroupLabel.Size = new System.Drawing.Size(185, 12);
            this.qqGroupLabel.TabIndex = 7;
            this.qqGroupLabel.Text = "联系时请盯着本软件以便解决问题";
            this.qqGroupLabel.Click += new System.EventHandler(this.OnWebLinkClick);
            // 
            // serviceQqLabel
            // 
            this.serviceQqLabel.AutoSize = true;
            this.serviceQqLabel.BackColor = System.Drawing.Color.Transparent;
            this.serviceQqLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serviceQqLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(75)))), ((int)(((byte)(132)))));
            this.serviceQqLabel.Location = new System.Drawing.Point(3, 96);
            this.serviceQqLabel.Name = "lblQQ1";
            this.serviceQqLabel.Size = new System.Drawing.Size(107, 12);
            this.serviceQqLabel.TabIndex = 6;
            this.serviceQqLabel.Text = "客服QQ：10000002";
            this.serviceQqLabel.Click += new System.EventHandler(this.OnSupportLinkClick);
            // 
            // servicePhoneLabel
            // 
            this.servicePhoneLabel.AutoSize = true;
            this.servicePhoneLabel.BackColor = System.Drawing.Color.Transparent;
            this.servicePhoneLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(75)))), ((int)(((byte)(132)))));
            this.servicePhoneLabel.Location = new System.Drawing.Point(3, 73);
            this.servicePhoneLabel.Name = "lblPhone1";
            this.servicePhoneLabel.Size = new System.Drawing.Size(143, 12);
            this.servicePhoneLabel.TabIndex = 5;
            this.servicePhoneLabel.Text = "客服电话：000-00000000";
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Controls.Add(this.scoreExportButton);
            this.toolbarPanel.Controls.Add(this.scoreClearButton);
            this.toolbarPanel.Controls.Add(this.toolbarExitButton);
            this.toolbarPanel.Controls.Add(this.toolbarSettingsButton);
            this.toolbarPanel.Controls.Add(this.toolbarImportButton);
            this.toolbarPanel.Controls.Add(this.examButton);
            this.toolbarPanel.Controls.Add(this.toolbarBackupButton);
            this.toolbarPanel.Controls.Add(this.toolbarRestoreButton);
            this.toolbarPanel.Controls.Add(this.toolbarPrintButton);
            this.toolbarPanel.Controls.Add(this.toolbarHelpButton);
            this.toolbarPanel.Location = new System.Drawing.Point(538, 10);
            this.toolbarPanel.Name = "panel2";
            this.toolbarPanel.Size = new System.Drawing.Size(192, 469);
            this.toolbarPanel.TabIndex = 2;
            // 
            // scoreExportButton
            // 
            this.scoreExportButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.scoreExportButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.scoreExportButton.ForeColor = System.Drawing.Color.Black;
            this.scoreExportButton.Location = new System.Drawing.Point(16, 288);
            this.scoreExportButton.Name = "btnMainQues";
            this.scoreExportButton.Size = new System.Drawing.Size(139, 30);
            this.scoreExportButton.TabIndex = 11;
            this.scoreExportButton.Text = "常见故障解决方案";
            this.scoreExportButton.UseVisualStyleBackColor = true;
            this.scoreExportButton.Click += new System.EventHandler(this.ToggleHelpImage);
            // 
            // scoreClearButton
            // 
            this.scoreClearButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.scoreClearButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.scoreClearButton.ForeColor = System.Drawing.Color.Gray;
            this.scoreClearButton.Location = new System.Drawing.Point(16, 198);
            this.scoreClearButton.Name = "btnMainChouti";
            this.scoreClearButton.Size = new System.Drawing.Size(139, 30);
            this.scoreClearButton.TabIndex = 10;
            this.scoreClearButton.Text = "如何组织测验考试";
            this.scoreClearButton.UseVisualStyleBackColor = true;
            this.scoreClearButton.Click += new System.EventHandler(this.OnVideoHelpClick);
            // 
            // toolbarExitButton
            // 
            this.toolbarExitButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.toolbarExitButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolbarExitButton.ForeColor = System.Drawing.Color.Gray;
            this.toolbarExitButton.Location = new System.Drawing.Point(16, 423);
            this.toolbarExitButton.Name = "btnMainUpdata";
            this.toolbarExitButton.Size = new System.Drawing.Size(139, 30);
            this.toolbarExitButton.TabIndex = 9;
            this.toolbarExitButton.Text = "手动升级软件";
            this.toolbarExitButton.UseVisualStyleBackColor = true;
            this.toolbarExitButton.Click += new System.EventHandler(this.OnLogoClick);
            // 
            // toolbarSettingsButton
            // 
            this.toolbarSettingsButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.toolbarSettingsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolbarSettingsButton.ForeColor = System.Drawing.Color.Gray;
            this.toolbarSettingsButton.Location = new System.Drawing.Point(16, 333);
            this.toolbarSettingsButton.Name = "btnMainSer";
            this.toolbarSettingsButton.Size = new System.Drawing.Size(139, 30);
            this.toolbarSettingsButton.TabIndex = 8;
            this.toolbarSettingsButton.Text = "启动服务器";
            this.toolbarSettingsButton.UseVisualStyleBackColor = true;
            this.toolbarSettingsButton.Click += new System.EventHandler(this.OnServerStartClick);
            // 
            // toolbarImportButton
            // 
            this.toolbarImportButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.toolbarImportButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolbarImportButton.ForeColor = System.Drawing.Color.Gray;
            this.toolbarImportButton.Location = new System.Drawing.Point(16, 243);
            this.toolbarImportButton.Name = "btnMainHomeWork";
            this.toolbarImportButton.Size = new System.Drawing.Size(139, 30);
            this.toolbarImportButton.TabIndex = 7;
            this.toolbarImportButton.Text = "如何布置家庭作业";
            this.toolbarImportButton.UseVisualStyleBackColor = true;
            this.toolbarImportButton.Click += new System.EventHandler(this.OnSettingsClick);
            // 
            // examButton
            // 
            this.examButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.examButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.examButton.ForeColor = System.Drawing.Color.Gray;
            this.examButton.Location = new System.Drawing.Point(16, 153);
            this.examButton.Name = "btnMainGetSQM";
            this.examButton.Size = new System.Drawing.Size(139, 30);
            this.examButton.TabIndex = 6;
            this.examButton.Text = "如何获取授权码";
            this.examButton.UseVisualStyleBackColor = true;
            this.examButton.Click += new System.EventHandler(this.OnPracticeClick);
            // 
            // toolbarBackupButton
            // 
            this.toolbarBackupButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.toolbarBackupButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolbarBackupButton.ForeColor = System.Drawing.Color.Gray;
            this.toolbarBackupButton.Location = new System.Drawing.Point(16, 378);
            this.toolbarBackupButton.Name = "btnMainJIP";
            this.toolbarBackupButton.Size = new System.Drawing.Size(139, 30);
            this.toolbarBackupButton.TabIndex = 5;
            this.toolbarBackupButton.Text = "手动发送教师端IP";
            this.toolbarBackupButton.UseVisualStyleBackColor = true;
            this.toolbarBackupButton.Click += new System.EventHandler(this.OnHelpClick);
            // 
            // toolbarRestoreButton
            // 
            this.toolbarRestoreButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.toolbarRestoreButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolbarRestoreButton.ForeColor = System.Drawing.Color.Gray;
            this.toolbarRestoreButton.Location = new System.Drawing.Point(16, 63);
            this.toolbarRestoreButton.Name = "btnMainHelpVideo";
            this.toolbarRestoreButton.Size = new System.Drawing.Size(139, 30);
            this.toolbarRestoreButton.TabIndex = 4;
            this.toolbarRestoreButton.Text = "快速入门--视频";
            this.toolbarRestoreButton.UseVisualStyleBackColor = true;
            this.toolbarRestoreButton.Click += new System.EventHandler(this.OpenTeacherGuide);
            // 
            // toolbarPrintButton
            // 
            this.toolbarPrintButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.toolbarPrintButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolbarPrintButton.ForeColor = System.Drawing.Color.Gray;
            this.toolbarPrintButton.Location = new System.Drawing.Point(16, 108);
            this.toolbarPrintButton.Name = "btnMainHelpDoc";
            this.toolbarPrintButton.Size = new System.Drawing.Size(139, 30);
            this.toolbarPrintButton.TabIndex = 3;
            this.toolbarPrintButton.Text = "使用帮助--图文";
            this.toolbarPrintButton.UseVisualStyleBackColor = true;
            this.toolbarPrintButton.Click += new System.EventHandler(this.OpenManual);
            // 
            // toolbarHelpButton
            // 
            this.toolbarHelpButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.toolbarHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolbarHelpButton.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolbarHelpButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(146)))), ((int)(((byte)(20)))));
            this.toolbarHelpButton.Location = new System.Drawing.Point(16, 18);
            this.toolbarHelpButton.Name = "btnMainDown";
            this.toolbarHelpButton.Size = new System.Drawing.Size(139, 30);
            this.toolbarHelpButton.TabIndex = 2;
            this.toolbarHelpButton.Text = "学生端安装包下载";
            this.toolbarHelpButton.UseVisualStyleBackColor = true;
            this.toolbarHelpButton.Click += new System.EventHandler(this.OnExportClick);
            // 
            // toolbarFlowPanel
            // 
            this.toolbarFlowPanel.AutoScroll = true;
            this.toolbarFlowPanel.Controls.Add(this.helpIconPictureBox);
            this.toolbarFlowPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolbarFlowPanel.Location = new System.Drawing.Point(0, 0);
            this.toolbarFlowPanel.Name = "flowLayoutPanel1";
            this.toolbarFlowPanel.Size = new System.Drawing.Size(488, 590);
            this.toolbarFlowPanel.TabIndex = 1;
            this.toolbarFlowPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnActivityMouseDown);
            // 
            // helpIconPictureBox
            // 
            this.helpIconPictureBox.Location = new System.Drawing.Point(3, 3);
            this.helpIconPictureBox.Name = "picHelp";
            this.helpIconPictureBox.Size = new System.Drawing.Size(421, 610);
            this.helpIconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.helpIconPictureBox.TabIndex = 0;
            this.helpIconPictureBox.TabStop = false;
            this.helpIconPictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnExportAreaMouseDown);
            this.helpIconPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMoveShowLocation);
            // 
            // examTab
            // 
            this.examTab.BackColor = System.Drawing.Color.White;
            this.examTab.Controls.Add(this.examSplit);
            this.examTab.Location = new System.Drawing.Point(4, 34);
            this.examTab.Name = "tabPageExamState";
            this.examTab.Padding = new System.Windows.Forms.Padding(3);
            this.examTab.Size = new System.Drawing.Size(1342, 596);
            this.examTab.TabIndex = 1;
            this.examTab.Text = "考试状态";
            // 
            // examSplit
            // 
            this.examSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.examSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.examSplit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.examSplit.IsSplitterFixed = true;
            this.examSplit.Location = new System.Drawing.Point(3, 3);
            this.examSplit.Name = "splitContainer1";
            // 
            // examSplit.Panel1
            // 
            this.examSplit.Panel1.Controls.Add(this.pathNoteLabel);
            this.examSplit.Panel1.Controls.Add(this.examOptionsGroup);
            // 
            // examSplit.Panel2
            // 
            this.examSplit.Panel2.Controls.Add(this.examGrid);
            this.examSplit.Size = new System.Drawing.Size(1336, 590);
            this.examSplit.SplitterDistance = 203;
            this.examSplit.TabIndex = 0;
            // 
            // pathNoteLabel
            // 
            this.pathNoteLabel.AutoSize = true;
            this.pathNoteLabel.Location = new System.Drawing.Point(18, 526);
            this.pathNoteLabel.Name = "lblKaoshiState";
            this.pathNoteLabel.Size = new System.Drawing.Size(41, 12);
            this.pathNoteLabel.TabIndex = 10;
            this.pathNoteLabel.Text = "      ";
            // 
            // examOptionsGroup
            // 
            this.examOptionsGroup.Controls.Add(this.settingsApplyButton);
            this.examOptionsGroup.Controls.Add(this.realExamCheck);
            this.examOptionsGroup.Controls.Add(this.aboutOpenButton);
            this.examOptionsGroup.Controls.Add(this.autoStartCheck);
            this.examOptionsGroup.Controls.Add(this.openFolderButton);
            this.examOptionsGroup.Controls.Add(this.autoExportCheck);
            this.examOptionsGroup.Controls.Add(this.exportButton);
            this.examOptionsGroup.Controls.Add(this.importButton);
            this.examOptionsGroup.Controls.Add(this.deleteButton);
            this.examOptionsGroup.Controls.Add(this.refreshButton);
            this.examOptionsGroup.Controls.Add(this.clearButton);
            this.examOptionsGroup.Location = new System.Drawing.Point(14, 14);
            this.examOptionsGroup.Name = "groupScore";
            this.examOptionsGroup.Size = new System.Drawing.Size(174, 497);
            this.examOptionsGroup.TabIndex = 9;
            this.examOptionsGroup.TabStop = false;
            this.examOptionsGroup.Text = "成绩信息";
            // 
            // settingsApplyButton
            // 
            this.settingsApplyButton.Location = new System.Drawing.Point(18, 154);
            this.settingsApplyButton.Name = "btnReNewKaoshi";
            this.settingsApplyButton.Size = new System.Drawing.Size(139, 30);
            this.settingsApplyButton.TabIndex = 14;
            this.settingsApplyButton.Text = "初始化考试信息";
            this.settingsApplyButton.UseVisualStyleBackColor = true;
            this.settingsApplyButton.Click += new System.EventHandler(this.OnResetExamDataClick);
            // 
            // realExamCheck
            // 
            this.realExamCheck.AutoSize = true;
            this.realExamCheck.Location = new System.Drawing.Point(18, 404);
            this.realExamCheck.Name = "checkExamStyle";
            this.realExamCheck.Size = new System.Drawing.Size(120, 16);
            this.realExamCheck.TabIndex = 13;
            this.realExamCheck.Text = "强制全真考试模式";
            this.realExamCheck.UseVisualStyleBackColor = true;
            this.realExamCheck.CheckedChanged += new System.EventHandler(this.OnExamStyleChanged);
            // 
            // aboutOpenButton
            // 
            this.aboutOpenButton.Location = new System.Drawing.Point(18, 352);
            this.aboutOpenButton.Name = "btnHighSet";
            this.aboutOpenButton.Size = new System.Drawing.Size(139, 30);
            this.aboutOpenButton.TabIndex = 12;
            this.aboutOpenButton.Text = "高级设置";
            this.aboutOpenButton.UseVisualStyleBackColor = true;
            this.aboutOpenButton.Click += new System.EventHandler(this.ShowOverlayTab);
            // 
            // autoStartCheck
            // 
            this.autoStartCheck.AutoSize = true;
            this.autoStartCheck.Location = new System.Drawing.Point(18, 426);
            this.autoStartCheck.Name = "checkAutoBrush";
            this.autoStartCheck.Size = new System.Drawing.Size(72, 16);
            this.autoStartCheck.TabIndex = 11;
            this.autoStartCheck.Text = "自动刷新";
            this.autoStartCheck.UseVisualStyleBackColor = true;
            this.autoStartCheck.CheckedChanged += new System.EventHandler(this.OnAutoRefreshCheckedChanged);
            // 
            // openFolderButton
            // 
            this.openFolderButton.Location = new System.Drawing.Point(18, 111);
            this.openFolderButton.Name = "btnKaoDelAll";
            this.openFolderButton.Size = new System.Drawing.Size(139, 30);
            this.openFolderButton.TabIndex = 2;
            this.openFolderButton.Text = "删除全部信息";
            this.openFolderButton.UseVisualStyleBackColor = true;
            this.openFolderButton.Click += new System.EventHandler(this.OnDeleteAllExamsClick);
            // 
            // autoExportCheck
            // 
            this.autoExportCheck.AutoSize = true;
            this.autoExportCheck.Location = new System.Drawing.Point(18, 449);
            this.autoExportCheck.Name = "checkSetAutoDaochu";
            this.autoExportCheck.Size = new System.Drawing.Size(132, 16);
            this.autoExportCheck.TabIndex = 10;
            this.autoExportCheck.Text = "退出时存入历史记录";
            this.autoExportCheck.UseVisualStyleBackColor = true;
            this.autoExportCheck.CheckedChanged += new System.EventHandler(this.OnRefreshOptionChanged);
            // 
            // exportButton
            // 
            this.exportButton.Location = new System.Drawing.Point(18, 68);
            this.exportButton.Name = "btnKaoDelSelect";
            this.exportButton.Size = new System.Drawing.Size(139, 30);
            this.exportButton.TabIndex = 1;
            this.exportButton.Text = "删除选中信息";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.OnDeleteSelectedExamsClick);
            // 
            // importButton
            // 
            this.importButton.Location = new System.Drawing.Point(18, 283);
            this.importButton.Name = "btnKaoViewHist";
            this.importButton.Size = new System.Drawing.Size(139, 30);
            this.importButton.TabIndex = 5;
            this.importButton.Text = "查看历史记录";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.OnToggleHistoryClick);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(18, 25);
            this.deleteButton.Name = "btnKaoRefresh";
            this.deleteButton.Size = new System.Drawing.Size(139, 30);
            this.deleteButton.TabIndex = 0;
            this.deleteButton.Text = "刷新信息";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.OnExamListRefresh);
            // 
            // refreshButton
            // 
            this.refreshButton.Location = new System.Drawing.Point(18, 240);
            this.refreshButton.Name = "btnKaoToHist";
            this.refreshButton.Size = new System.Drawing.Size(139, 30);
            this.refreshButton.TabIndex = 4;
            this.refreshButton.Text = "保存到历史记录";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.OnArchiveExamsClick);
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point(18, 197);
            this.clearButton.Name = "btnKaoToExcel";
            this.clearButton.Size = new System.Drawing.Size(139, 30);
            this.clearButton.TabIndex = 3;
            this.clearButton.Text = "导出到Excel文件";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.OnExportExamClick);
            // 
            // examGrid
            // 
            this.examGrid.AllowUserToAddRows = false;
            this.examGrid.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.examGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.examGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.examGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.examGrid.BackgroundColor = System.Drawing.Color.White;
            this.examGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.examGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.examGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.examGrid.ContextMenuStrip = this.pageContextMenu;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.examGrid.DefaultCellStyle = dataGridViewCellStyle3;
            this.examGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.examGrid.GridColor = System.Drawing.Color.CornflowerBlue;
            this.examGrid.Location = new System.Drawing.Point(0, 0);
            this.examGrid.Name = "dGridKaoshiList";
            this.examGrid.ReadOnly = true;
            this.examGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.examGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.examGrid.RowHeadersVisible = false;
            this.examGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.examGrid.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.examGrid.RowTemplate.Height = 23;
            this.examGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.examGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.examGrid.Size = new System.Drawing.Size(1129, 590);
            this.examGrid.TabIndex = 8;
            this.examGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnExamCellEnter);
            this.examGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnScoreCellFormatting);
            this.examGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnExamGridCellMouseDown);
            // 
            // pageContextMenu
            // 
            this.pageContextMenu.ImageScalingSize = new System.Drawing.Size(28, 28);
            this.pageContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pageMenuReload,
            this.pageMenuSeparator,
            this.pageMenuCopy,
            this.pageMenuRefresh,
            this.trayMenuSeparatorTop,
            this.trayMenuShow,
            this.trayMenuSeparatorExtra,
            this.trayMenuHelp});
            this.pageContextMenu.Name = "contextMenuKaoshi";
            this.pageContextMenu.Size = new System.Drawing.Size(202, 132);
            // 
            // pageMenuReload
            // 
            this.pageMenuReload.Name = "ToolStripMenuItemKaoshiBrush";
            this.pageMenuReload.Size = new System.Drawing.Size(201, 22);
            this.pageMenuReload.Text = "刷新信息";
            this.pageMenuReload.Click += new System.EventHandler(this.OnQueryToolClick);
            // 
            // pageMenuSeparator
            // 
            this.pageMenuSeparator.Name = "toolStripSeparator1";
            this.pageMenuSeparator.Size = new System.Drawing.Size(198, 6);
            // 
            // pageMenuCopy
            // 
            this.pageMenuCopy.Name = "ToolStripMenuItemKaoshiDelSel";
            this.pageMenuCopy.Size = new System.Drawing.Size(201, 22);
            this.pageMenuCopy.Text = "删除选中信息";
            this.pageMenuCopy.Click += new System.EventHandler(this.OnResetToolClick);
            // 
            // pageMenuRefresh
            // 
            this.pageMenuRefresh.Name = "ToolStripMenuItemKaoshiDelAll";
            this.pageMenuRefresh.Size = new System.Drawing.Size(201, 22);
            this.pageMenuRefresh.Text = "删除全部信息";
            this.pageMenuRefresh.Click += new System.EventHandler(this.OnExportToolClick);
            // 
            // trayMenuSeparatorTop
            // 
            this.trayMenuSeparatorTop.Name = "toolStripMenuItem1";
            this.trayMenuSeparatorTop.Size = new System.Drawing.Size(198, 6);
            // 
            // trayMenuShow
            // 
            this.trayMenuShow.Name = "ToolStripMenuCopy";
            this.trayMenuShow.Size = new System.Drawing.Size(201, 22);
            this.trayMenuShow.Text = "复制                Ctrl+C";
            this.trayMenuShow.Click += new System.EventHandler(this.OnCopyKeysClick);
            // 
            // trayMenuSeparatorExtra
            // 
            this.trayMenuSeparatorExtra.Name = "toolStripMenuItem3";
            this.trayMenuSeparatorExtra.Size = new System.Drawing.Size(198, 6);
            // 
            // trayMenuHelp
            // 
            this.trayMenuHelp.Name = "ToolStripMenuItemKaoshiDaochu";
            this.trayMenuHelp.Size = new System.Drawing.Size(201, 22);
            this.trayMenuHelp.Text = "导出到Excel";
            this.trayMenuHelp.Click += new System.EventHandler(this.OnRefreshToolClick);
            // 
            // practiceTab
            // 
            this.practiceTab.BackColor = System.Drawing.Color.White;
            this.practiceTab.Controls.Add(this.practiceSplit);
            this.practiceTab.Location = new System.Drawing.Point(4, 34);
            this.practiceTab.Name = "tabPageStuInfo";
            this.practiceTab.Padding = new System.Windows.Forms.Padding(3);
            this.practiceTab.Size = new System.Drawing.Size(1342, 596);
            this.practiceTab.TabIndex = 2;
            this.practiceTab.Text = "学生信息";
            // 
            // practiceSplit
            // 
            this.practiceSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.practiceSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.practiceSplit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.practiceSplit.IsSplitterFixed = true;
            this.practiceSplit.Location = new System.Drawing.Point(3, 3);
            this.practiceSplit.Name = "splitContainer2";
            // 
            // practiceSplit.Panel1
            // 
            this.practiceSplit.Panel1.Controls.Add(this.pathGroup);
            // 
            // practiceSplit.Panel2
            // 
            this.practiceSplit.Panel2.Controls.Add(this.practiceGrid);
            this.practiceSplit.Size = new System.Drawing.Size(1336, 590);
            this.practiceSplit.SplitterDistance = 203;
            this.practiceSplit.TabIndex = 1;
            // 
            // pathGroup
            // 
            this.pathGroup.Controls.Add(this.scoreSubjectLabel);
            this.pathGroup.Controls.Add(this.practiceSaveButton);
            this.pathGroup.Controls.Add(this.scoreSubjectCombo);
            this.pathGroup.Controls.Add(this.practiceResetButton);
            this.pathGroup.Controls.Add(this.forcePanel);
            this.pathGroup.Controls.Add(this.practiceExportButton);
            this.pathGroup.Controls.Add(this.forceSubmitCheck);
            this.pathGroup.Controls.Add(this.practiceStopButton);
            this.pathGroup.Controls.Add(this.practiceStartButton);
            this.pathGroup.Location = new System.Drawing.Point(14, 14);
            this.pathGroup.Name = "groupUser";
            this.pathGroup.Size = new System.Drawing.Size(174, 497);
            this.pathGroup.TabIndex = 0;
            this.pathGroup.TabStop = false;
            this.pathGroup.Text = "学生信息";
            // 
            // scoreSubjectLabel
            // 
            this.scoreSubjectLabel.AutoSize = true;
            this.scoreSubjectLabel.Location = new System.Drawing.Point(122, 249);
            this.scoreSubjectLabel.Name = "lblUserCount";
            this.scoreSubjectLabel.Size = new System.Drawing.Size(53, 12);
            this.scoreSubjectLabel.TabIndex = 16;
            this.scoreSubjectLabel.Text = "显示指定";
            // 
            // practiceSaveButton
            // 
            this.practiceSaveButton.Location = new System.Drawing.Point(18, 25);
            this.practiceSaveButton.Name = "btnUserDownMB";
            this.practiceSaveButton.Size = new System.Drawing.Size(139, 30);
            this.practiceSaveButton.TabIndex = 0;
            this.practiceSaveButton.Text = "下载学生信息模板";
            this.practiceSaveButton.UseVisualStyleBackColor = true;
            this.practiceSaveButton.Click += new System.EventHandler(this.OnSaveStudentTemplateClick);
            // 
            // scoreSubjectCombo
            // 
            this.scoreSubjectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scoreSubjectCombo.FormattingEnabled = true;
            this.scoreSubjectCombo.Location = new System.Drawing.Point(19, 245);
            this.scoreSubjectCombo.Name = "comboBox1";
            this.scoreSubjectCombo.Size = new System.Drawing.Size(102, 20);
            this.scoreSubjectCombo.TabIndex = 15;
            this.scoreSubjectCombo.SelectedIndexChanged += new System.EventHandler(this.OnClassFilterChanged);
            // 
            // practiceResetButton
            // 
            this.practiceResetButton.Location = new System.Drawing.Point(18, 68);
            this.practiceResetButton.Name = "btnUserImport";
            this.practiceResetButton.Size = new System.Drawing.Size(139, 30);
            this.practiceResetButton.TabIndex = 1;
            this.practiceResetButton.Text = "导入学生信息";
            this.practiceResetButton.UseVisualStyleBackColor = true;
            this.practiceResetButton.Click += new System.EventHandler(this.OnImportStudentsClick);
            // 
            // forcePanel
            // 
            this.forcePanel.Controls.Add(this.allowRepeatCheck);
            this.forcePanel.Controls.Add(this.randomPanel);
            this.forcePanel.Location = new System.Drawing.Point(15, 371);
            this.forcePanel.Name = "panQiangZhi";
            this.forcePanel.Size = new System.Drawing.Size(149, 103);
            this.forcePanel.TabIndex = 14;
            this.forcePanel.Visible = false;
            // 
            // allowRepeatCheck
            // 
            this.allowRepeatCheck.AutoSize = true;
            this.allowRepeatCheck.Checked = true;
            this.allowRepeatCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.allowRepeatCheck.Location = new System.Drawing.Point(3, 2);
            this.allowRepeatCheck.Name = "checkRepeat";
            this.allowRepeatCheck.Size = new System.Drawing.Size(96, 16);
            this.allowRepeatCheck.TabIndex = 13;
            this.allowRepeatCheck.Text = "允许重复登录";
            this.allowRepeatCheck.UseVisualStyleBackColor = true;
            this.allowRepeatCheck.CheckedChanged += new System.EventHandler(this.OnRepeatLoginChanged);
            // 
            // randomPanel
            // 
            this.randomPanel.Controls.Add(this.randomLabel);
            this.randomPanel.Controls.Add(this.randomCountBox);
            this.randomPanel.Controls.Add(this.randomApplyButton);
            this.randomPanel.Location = new System.Drawing.Point(2, 26);
            this.randomPanel.Name = "panRepeat";
            this.randomPanel.Size = new System.Drawing.Size(146, 75);
            this.randomPanel.TabIndex = 5;
            // 
            // randomLabel
            // 
            this.randomLabel.AutoSize = true;
            this.randomLabel.Location = new System.Drawing.Point(10, 1);
            this.randomLabel.Name = "label22";
            this.randomLabel.Size = new System.Drawing.Size(89, 12);
            this.randomLabel.TabIndex = 14;
            this.randomLabel.Text = "允许以下考号：";
            // 
            // randomCountBox
            // 
            this.randomCountBox.BackColor = System.Drawing.Color.White;
            this.randomCountBox.Location = new System.Drawing.Point(3, 16);
            this.randomCountBox.Name = "txtRepeatKsNo";
            this.randomCountBox.Size = new System.Drawing.Size(140, 21);
            this.randomCountBox.TabIndex = 15;
            // 
            // randomApplyButton
            // 
            this.randomApplyButton.Location = new System.Drawing.Point(12, 43);
            this.randomApplyButton.Name = "btnRepeat";
            this.randomApplyButton.Size = new System.Drawing.Size(124, 30);
            this.randomApplyButton.TabIndex = 16;
            this.randomApplyButton.Text = "再登录一次";
            this.randomApplyButton.UseVisualStyleBackColor = true;
            this.randomApplyButton.Click += new System.EventHandler(this.OnCheckRepeatLoginClick);
            // 
            // practiceExportButton
            // 
            this.practiceExportButton.Location = new System.Drawing.Point(18, 111);
            this.practiceExportButton.Name = "btnUserDelSelect";
            this.practiceExportButton.Size = new System.Drawing.Size(139, 30);
            this.practiceExportButton.TabIndex = 2;
            this.practiceExportButton.Text = "删除选中信息";
            this.practiceExportButton.UseVisualStyleBackColor = true;
            this.practiceExportButton.Click += new System.EventHandler(this.OnDeleteSelectedStudentsClick);
            // 
            // forceSubmitCheck
            // 
            this.forceSubmitCheck.AutoSize = true;
            this.forceSubmitCheck.Location = new System.Drawing.Point(18, 336);
            this.forceSubmitCheck.Name = "checkQiangZhi";
            this.forceSubmitCheck.Size = new System.Drawing.Size(144, 16);
            this.forceSubmitCheck.TabIndex = 12;
            this.forceSubmitCheck.Text = "强制考生输入正确考号";
            this.forceSubmitCheck.UseVisualStyleBackColor = true;
            this.forceSubmitCheck.CheckedChanged += new System.EventHandler(this.OnForceUniqueNoChanged);
            // 
            // practiceStopButton
            // 
            this.practiceStopButton.Location = new System.Drawing.Point(18, 154);
            this.practiceStopButton.Name = "btnUserDelAll";
            this.practiceStopButton.Size = new System.Drawing.Size(139, 30);
            this.practiceStopButton.TabIndex = 3;
            this.practiceStopButton.Text = "删除全部信息";
            this.practiceStopButton.UseVisualStyleBackColor = true;
            this.practiceStopButton.Click += new System.EventHandler(this.OnDeleteAllStudentsClick);
            // 
            // practiceStartButton
            // 
            this.practiceStartButton.Location = new System.Drawing.Point(18, 197);
            this.practiceStartButton.Name = "btnUserCancelSel";
            this.practiceStartButton.Size = new System.Drawing.Size(139, 30);
            this.practiceStartButton.TabIndex = 4;
            this.practiceStartButton.Text = "取消选择";
            this.practiceStartButton.UseVisualStyleBackColor = true;
            this.practiceStartButton.Click += new System.EventHandler(this.OnClearStudentSelectionClick);
            // 
            // practiceGrid
            // 
            this.practiceGrid.AllowUserToAddRows = false;
            this.practiceGrid.AllowUserToDeleteRows = false;
            dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.practiceGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.practiceGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.practiceGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.practiceGrid.BackgroundColor = System.Drawing.Color.White;
            this.practiceGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.practiceGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.practiceGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.practiceGrid.DefaultCellStyle = dataGridViewCellStyle8;
            this.practiceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.practiceGrid.GridColor = System.Drawing.Color.CornflowerBlue;
            this.practiceGrid.Location = new System.Drawing.Point(0, 0);
            this.practiceGrid.Name = "dGridUserList";
            this.practiceGrid.ReadOnly = true;
            this.practiceGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.practiceGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.practiceGrid.RowHeadersVisible = false;
            this.practiceGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle10.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.practiceGrid.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.practiceGrid.RowTemplate.Height = 23;
            this.practiceGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.practiceGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.practiceGrid.Size = new System.Drawing.Size(1129, 590);
            this.practiceGrid.TabIndex = 8;
            this.practiceGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnUserNoCellClick);
            this.practiceGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnPcGridCellMouseDown);
            // 
            // reportTab
            // 
            this.reportTab.BackColor = System.Drawing.Color.White;
            this.reportTab.Controls.Add(this.reportSplit);
            this.reportTab.Location = new System.Drawing.Point(4, 34);
            this.reportTab.Name = "tabPagePCInfo";
            this.reportTab.Padding = new System.Windows.Forms.Padding(3);
            this.reportTab.Size = new System.Drawing.Size(1342, 596);
            this.reportTab.TabIndex = 3;
            this.reportTab.Text = "机器信息";
            // 
            // reportSplit
            // 
            this.reportSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.reportSplit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.reportSplit.IsSplitterFixed = true;
            this.reportSplit.Location = new System.Drawing.Point(3, 3);
            this.reportSplit.Name = "splitContainer3";
            // 
            // reportSplit.Panel1
            // 
            this.reportSplit.Panel1.Controls.Add(this.serverGroup);
            // 
            // reportSplit.Panel2
            // 
            this.reportSplit.Panel2.Controls.Add(this.reportGrid);
            this.reportSplit.Size = new System.Drawing.Size(1336, 590);
            this.reportSplit.SplitterDistance = 203;
            this.reportSplit.TabIndex = 1;
            // 
            // serverGroup
            // 
            this.serverGroup.Controls.Add(this.pathHintLabel);
            this.serverGroup.Controls.Add(this.serverStatusLabel);
            this.serverGroup.Controls.Add(this.reportCountLabel);
            this.serverGroup.Controls.Add(this.reportRefreshButton);
            this.serverGroup.Controls.Add(this.reportCountInput);
            this.serverGroup.Controls.Add(this.reportExportButton);
            this.serverGroup.Controls.Add(this.reportPrintButton);
            this.serverGroup.Location = new System.Drawing.Point(14, 14);
            this.serverGroup.Name = "groupSysPC";
            this.serverGroup.Size = new System.Drawing.Size(174, 497);
            this.serverGroup.TabIndex = 5;
            this.serverGroup.TabStop = false;
            this.serverGroup.Text = "机器信息";
            // 
            // pathHintLabel
            // 
            this.pathHintLabel.AutoSize = true;
            this.pathHintLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.pathHintLabel.Location = new System.Drawing.Point(20, 260);
            this.pathHintLabel.Name = "lblSubmit";
            this.pathHintLabel.Size = new System.Drawing.Size(53, 12);
            this.pathHintLabel.TabIndex = 6;
            this.pathHintLabel.Text = "动态数据";
            // 
            // serverStatusLabel
            // 
            this.serverStatusLabel.AutoSize = true;
            this.serverStatusLabel.ForeColor = System.Drawing.Color.White;
            this.serverStatusLabel.Location = new System.Drawing.Point(20, 220);
            this.serverStatusLabel.Name = "lblPCCount";
            this.serverStatusLabel.Size = new System.Drawing.Size(53, 12);
            this.serverStatusLabel.TabIndex = 5;
            this.serverStatusLabel.Text = "动态数据";
            // 
            // reportCountLabel
            // 
            this.reportCountLabel.AutoSize = true;
            this.reportCountLabel.Location = new System.Drawing.Point(20, 164);
            this.reportCountLabel.Name = "label8";
            this.reportCountLabel.Size = new System.Drawing.Size(77, 12);
            this.reportCountLabel.TabIndex = 4;
            this.reportCountLabel.Text = "刷新间隔(秒)";
            // 
            // reportRefreshButton
            // 
            this.reportRefreshButton.Location = new System.Drawing.Point(18, 68);
            this.reportRefreshButton.Name = "btnPCDelSelect";
            this.reportRefreshButton.Size = new System.Drawing.Size(139, 30);
            this.reportRefreshButton.TabIndex = 1;
            this.reportRefreshButton.Text = "删除选中机器";
            this.reportRefreshButton.UseVisualStyleBackColor = true;
            this.reportRefreshButton.Click += new System.EventHandler(this.DeleteSelectedMachines);
            // 
            // reportCountInput
            // 
            this.reportCountInput.Location = new System.Drawing.Point(120, 160);
            this.reportCountInput.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.reportCountInput.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.reportCountInput.Name = "numericUpDown1";
            this.reportCountInput.Size = new System.Drawing.Size(37, 21);
            this.reportCountInput.TabIndex = 3;
            this.reportCountInput.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.reportCountInput.ValueChanged += new System.EventHandler(this.OnRefreshIntervalChanged);
            // 
            // reportExportButton
            // 
            this.reportExportButton.Location = new System.Drawing.Point(18, 111);
            this.reportExportButton.Name = "btnPCDelAll";
            this.reportExportButton.Size = new System.Drawing.Size(139, 30);
            this.reportExportButton.TabIndex = 2;
            this.reportExportButton.Text = "删除全部机器";
            this.reportExportButton.UseVisualStyleBackColor = true;
            this.reportExportButton.Click += new System.EventHandler(this.DeleteAllMachines);
            // 
            // reportPrintButton
            // 
            this.reportPrintButton.Location = new System.Drawing.Point(18, 25);
            this.reportPrintButton.Name = "btnPCReFresh";
            this.reportPrintButton.Size = new System.Drawing.Size(139, 30);
            this.reportPrintButton.TabIndex = 0;
            this.reportPrintButton.Text = "刷新学生机信息";
            this.reportPrintButton.UseVisualStyleBackColor = true;
            this.reportPrintButton.Click += new System.EventHandler(this.RefreshAll);
            // 
            // reportGrid
            // 
            this.reportGrid.AllowUserToAddRows = false;
            this.reportGrid.AllowUserToDeleteRows = false;
            dataGridViewCellStyle11.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.reportGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle11;
            this.reportGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.reportGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.reportGrid.BackgroundColor = System.Drawing.Color.White;
            this.reportGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.reportGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.reportGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.reportGrid.ContextMenuStrip = this.fileContextMenu;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.reportGrid.DefaultCellStyle = dataGridViewCellStyle13;
            this.reportGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportGrid.GridColor = System.Drawing.Color.CornflowerBlue;
            this.reportGrid.Location = new System.Drawing.Point(0, 0);
            this.reportGrid.Name = "dGridPCList";
            this.reportGrid.ReadOnly = true;
            this.reportGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.reportGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.reportGrid.RowHeadersVisible = false;
            this.reportGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle15.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.reportGrid.RowsDefaultCellStyle = dataGridViewCellStyle15;
            this.reportGrid.RowTemplate.Height = 23;
            this.reportGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.reportGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.reportGrid.Size = new System.Drawing.Size(1129, 590);
            this.reportGrid.TabIndex = 8;
            this.reportGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnStudentGridCellMouseDown);
            // 
            // fileContextMenu
            // 
            this.fileContextMenu.ImageScalingSize = new System.Drawing.Size(28, 28);
            this.fileContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuOpen,
            this.fileMenuSeparator,
            this.fileMenuDelete,
            this.fileMenuRename,
            this.trayMenuSeparatorBottom,
            this.trayMenuExit});
            this.fileContextMenu.Name = "contextMenuPC";
            this.fileContextMenu.Size = new System.Drawing.Size(202, 104);
            // 
            // fileMenuOpen
            // 
            this.fileMenuOpen.Name = "ToolStripMenuItemPCBrush";
            this.fileMenuOpen.Size = new System.Drawing.Size(201, 22);
            this.fileMenuOpen.Text = "刷新学生机信息";
            this.fileMenuOpen.Click += new System.EventHandler(this.OnRefreshMenuClick);
            // 
            // fileMenuSeparator
            // 
            this.fileMenuSeparator.Name = "toolStripSeparator2";
            this.fileMenuSeparator.Size = new System.Drawing.Size(198, 6);
            // 
            // fileMenuDelete
            // 
            this.fileMenuDelete.Name = "ToolStripMenuItemPCDelSel";
            this.fileMenuDelete.Size = new System.Drawing.Size(201, 22);
            this.fileMenuDelete.Text = "删除选中机器";
            this.fileMenuDelete.Click += new System.EventHandler(this.OnDeleteSelectedMenuClick);
            // 
            // fileMenuRename
            // 
            this.fileMenuRename.Name = "ToolStripMenuItemPCDelAll";
            this.fileMenuRename.Size = new System.Drawing.Size(201, 22);
            this.fileMenuRename.Text = "删除全部机器";
            this.fileMenuRename.Click += new System.EventHandler(this.OnDeleteAllMenuClick);
            // 
            // trayMenuSeparatorBottom
            // 
            this.trayMenuSeparatorBottom.Name = "toolStripMenuItem2";
            this.trayMenuSeparatorBottom.Size = new System.Drawing.Size(198, 6);
            // 
            // trayMenuExit
            // 
            this.trayMenuExit.Name = "ToolStripMenuStuCopy";
            this.trayMenuExit.Size = new System.Drawing.Size(201, 22);
            this.trayMenuExit.Text = "复制                Ctrl+C";
            this.trayMenuExit.Click += new System.EventHandler(this.OnCopyMenuClick);
            // 
            // payTab
            // 
            this.payTab.Controls.Add(this.payOuterSplit);
            this.payTab.Location = new System.Drawing.Point(4, 34);
            this.payTab.Name = "tabPageSelf";
            this.payTab.Padding = new System.Windows.Forms.Padding(10);
            this.payTab.Size = new System.Drawing.Size(1342, 596);
            this.payTab.TabIndex = 7;
            this.payTab.Text = "组卷考试";
            this.payTab.UseVisualStyleBackColor = true;
            // 
            // payOuterSplit
            // 
            this.payOuterSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.payOuterSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.payOuterSplit.Location = new System.Drawing.Point(10, 10);
            this.payOuterSplit.Name = "splitConSelf_All";
            // 
            // payOuterSplit.Panel1
            // 
            this.payOuterSplit.Panel1.Controls.Add(this.payInnerSplit);
            this.payOuterSplit.Panel1.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            // 
            // payOuterSplit.Panel2
            // 
            this.payOuterSplit.Panel2.Controls.Add(this.payBottomSplit);
            this.payOuterSplit.Size = new System.Drawing.Size(1322, 576);
            this.payOuterSplit.SplitterDistance = 1118;
            this.payOuterSplit.TabIndex = 0;
            // 
            // payInnerSplit
            // 
            this.payInnerSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.payInnerSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.payInnerSplit.Location = new System.Drawing.Point(0, 0);
            this.payInnerSplit.Name = "splitConSelf_Left";
            this.payInnerSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // payInnerSplit.Panel1
            // 
            this.payInnerSplit.Panel1.Controls.Add(this.paySideSplit);
            // 
            // payInnerSplit.Panel2
            // 
            this.payInnerSplit.Panel2.Controls.Add(this.payFormSplit);
            this.payInnerSplit.Panel2.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.payInnerSplit.Size = new System.Drawing.Size(1113, 576);
            this.payInnerSplit.SplitterDistance = 418;
            this.payInnerSplit.TabIndex = 0;
            // 
            // paySideSplit
            // 
            this.paySideSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paySideSplit.Location = new System.Drawing.Point(0, 0);
            this.paySideSplit.Name = "splitConUnit";
            // 
            // paySideSplit.Panel1
            // 
            this.paySideSplit.Panel1.Controls.Add(this.payMainSplit);
            // 
            // paySideSplit.Panel2
            // 
            this.paySideSplit.Panel2.Controls.Add(this.payDetailSplit);
            this.paySideSplit.Size = new System.Drawing.Size(1113, 418);
            this.paySideSplit.SplitterDistance = 423;
            this.paySideSplit.TabIndex = 0;
            // 
            // payMainSplit
            // 
            this.payMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.payMainSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.payMainSplit.IsSplitterFixed = true;
            this.payMainSplit.Location = new System.Drawing.Point(0, 0);
            this.payMainSplit.Name = "splitC1";
            this.payMainSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // payMainSplit.Panel1
            // 
            this.payMainSplit.Panel1.Controls.Add(this.payCodeLabel);
            this.payMainSplit.Panel1.Controls.Add(this.payTypeCombo);
            this.payMainSplit.Panel1.Controls.Add(this.payAmountLabel);
            this.payMainSplit.Panel1.Controls.Add(this.payStatusLabel);
            // 
            // payMainSplit.Panel2
            // 
            this.payMainSplit.Panel2.Controls.Add(this.bankGrid);
            this.payMainSplit.Size = new System.Drawing.Size(423, 418);
            this.payMainSplit.SplitterDistance = 31;
            this.payMainSplit.TabIndex = 11;
            // 
            // payCodeLabel
            // 
            this.payCodeLabel.AutoSize = true;
            this.payCodeLabel.Location = new System.Drawing.Point(75, 8);
            this.payCodeLabel.Name = "label10";
            this.payCodeLabel.Size = new System.Drawing.Size(35, 14);
            this.payCodeLabel.TabIndex = 24;
            this.payCodeLabel.Text = "题型";
            // 
            // payTypeCombo
            // 
            this.payTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.payTypeCombo.FormattingEnabled = true;
            this.payTypeCombo.Location = new System.Drawing.Point(113, 3);
            this.payTypeCombo.Name = "icomClass";
            this.payTypeCombo.Size = new System.Drawing.Size(200, 22);
            this.payTypeCombo.TabIndex = 14;
            this.payTypeCombo.SelectedIndexChanged += new System.EventHandler(this.OnTypeComboChanged);
            // 
            // payAmountLabel
            // 
            this.payAmountLabel.AutoSize = true;
            this.payAmountLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.payAmountLabel.Location = new System.Drawing.Point(12, 8);
            this.payAmountLabel.Name = "label1";
            this.payAmountLabel.Size = new System.Drawing.Size(63, 14);
            this.payAmountLabel.TabIndex = 4;
            this.payAmountLabel.Text = "题库列表";
            // 
            // payStatusLabel
            // 
            this.payStatusLabel.AutoSize = true;
            this.payStatusLabel.Location = new System.Drawing.Point(319, 9);
            this.payStatusLabel.Name = "lblAddClass";
            this.payStatusLabel.Size = new System.Drawing.Size(63, 14);
            this.payStatusLabel.TabIndex = 23;
            this.payStatusLabel.Text = "已选类型";
            this.payStatusLabel.Visible = false;
            // 
            // bankGrid
            // 
            this.bankGrid.AllowUserToAddRows = false;
            this.bankGrid.AllowUserToDeleteRows = false;
            dataGridViewCellStyle16.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.bankGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle16;
            this.bankGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.bankGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.bankGrid.BackgroundColor = System.Drawing.Color.White;
            this.bankGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.bankGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.bankGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bankGrid.GridColor = System.Drawing.Color.CornflowerBlue;
            this.bankGrid.Location = new System.Drawing.Point(0, 0);
            this.bankGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bankGrid.MultiSelect = false;
            this.bankGrid.Name = "dGridQuesClassData";
            this.bankGrid.ReadOnly = true;
            this.bankGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.bankGrid.RowHeadersVisible = false;
            this.bankGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle17.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.bankGrid.RowsDefaultCellStyle = dataGridViewCellStyle17;
            this.bankGrid.RowTemplate.Height = 23;
            this.bankGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.bankGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.bankGrid.Size = new System.Drawing.Size(423, 383);
            this.bankGrid.TabIndex = 10;
            this.bankGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnBankGridCellClick);
            this.bankGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnQuestionGridSort);
            // 
            // payDetailSplit
            // 
            this.payDetailSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.payDetailSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.payDetailSplit.IsSplitterFixed = true;
            this.payDetailSplit.Location = new System.Drawing.Point(0, 0);
            this.payDetailSplit.Name = "splitC2";
            this.payDetailSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // payDetailSplit.Panel1
            // 
            this.payDetailSplit.Panel1.Controls.Add(this.scoreSearchButton);
            this.payDetailSplit.Panel1.Controls.Add(this.payQueryButton);
            this.payDetailSplit.Panel1.Controls.Add(this.payNoteLabel);
            this.payDetailSplit.Panel1.Controls.Add(this.payTimeLabel);
            // 
            // payDetailSplit.Panel2
            // 
            this.payDetailSplit.Panel2.Controls.Add(this.examGrid2);
            this.payDetailSplit.Size = new System.Drawing.Size(686, 418);
            this.payDetailSplit.SplitterDistance = 31;
            this.payDetailSplit.TabIndex = 12;
            // 
            // scoreSearchButton
            // 
            this.scoreSearchButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.scoreSearchButton.Location = new System.Drawing.Point(536, 2);
            this.scoreSearchButton.Margin = new System.Windows.Forms.Padding(0);
            this.scoreSearchButton.Name = "btnVideo";
            this.scoreSearchButton.Size = new System.Drawing.Size(82, 25);
            this.scoreSearchButton.TabIndex = 37;
            this.scoreSearchButton.Text = "视频教程";
            this.scoreSearchButton.UseVisualStyleBackColor = true;
            this.scoreSearchButton.Click += new System.EventHandler(this.OpenVideoHelp);
            // 
            // payQueryButton
            // 
            this.payQueryButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.payQueryButton.Location = new System.Drawing.Point(450, 2);
            this.payQueryButton.Margin = new System.Windows.Forms.Padding(0);
            this.payQueryButton.Name = "btnHelp";
            this.payQueryButton.Size = new System.Drawing.Size(82, 25);
            this.payQueryButton.TabIndex = 36;
            this.payQueryButton.Text = "使用帮助";
            this.payQueryButton.UseVisualStyleBackColor = true;
            this.payQueryButton.Click += new System.EventHandler(this.ForwardSelectionChange);
            // 
            // payNoteLabel
            // 
            this.payNoteLabel.AutoSize = true;
            this.payNoteLabel.Location = new System.Drawing.Point(89, 8);
            this.payNoteLabel.Name = "label11";
            this.payNoteLabel.Size = new System.Drawing.Size(336, 14);
            this.payNoteLabel.TabIndex = 33;
            this.payNoteLabel.Text = "自定义测试题目在学生端的“模拟考场-组卷考试”下";
            // 
            // payTimeLabel
            // 
            this.payTimeLabel.AutoSize = true;
            this.payTimeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.payTimeLabel.Location = new System.Drawing.Point(14, 8);
            this.payTimeLabel.Name = "label7";
            this.payTimeLabel.Size = new System.Drawing.Size(63, 14);
            this.payTimeLabel.TabIndex = 32;
            this.payTimeLabel.Text = "已选题目";
            // 
            // examGrid2
            // 
            this.examGrid2.AllowUserToAddRows = false;
            this.examGrid2.AllowUserToDeleteRows = false;
            dataGridViewCellStyle18.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.examGrid2.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle18;
            this.examGrid2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.examGrid2.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.examGrid2.BackgroundColor = System.Drawing.Color.White;
            this.examGrid2.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.examGrid2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.examGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.examGrid2.GridColor = System.Drawing.Color.CornflowerBlue;
            this.examGrid2.Location = new System.Drawing.Point(0, 0);
            this.examGrid2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.examGrid2.MultiSelect = false;
            this.examGrid2.Name = "dGridPaperStructure";
            this.examGrid2.ReadOnly = true;
            this.examGrid2.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.examGrid2.RowHeadersVisible = false;
            this.examGrid2.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle19.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.examGrid2.RowsDefaultCellStyle = dataGridViewCellStyle19;
            this.examGrid2.RowTemplate.Height = 23;
            this.examGrid2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.examGrid2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.examGrid2.Size = new System.Drawing.Size(686, 383);
            this.examGrid2.TabIndex = 11;
            this.examGrid2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnExamGridCellClick);
            // 
            // payFormSplit
            // 
            this.payFormSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.payFormSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.payFormSplit.Location = new System.Drawing.Point(10, 5);
            this.payFormSplit.Name = "splitConEdit";
            // 
            // payFormSplit.Panel1
            // 
            this.payFormSplit.Panel1.Controls.Add(this.pathBrowseButton);
            this.payFormSplit.Panel1.Controls.Add(this.payNameBox);
            this.payFormSplit.Panel1.Controls.Add(this.paySubmitButton);
            this.payFormSplit.Panel1.Controls.Add(this.payNameLabel);
            this.payFormSplit.Panel1.Controls.Add(this.payPhoneBox);
            this.payFormSplit.Panel1.Controls.Add(this.payAccountBox);
            this.payFormSplit.Panel1.Controls.Add(this.payAccountLabel);
            // 
            // payFormSplit.Panel2
            // 
            this.payFormSplit.Panel2.Controls.Add(this.payCancelButton);
            this.payFormSplit.Panel2.Controls.Add(this.payHintLabel);
            this.payFormSplit.Panel2.Controls.Add(this.currentClassLabel);
            this.payFormSplit.Panel2.Controls.Add(this.payDateLabel);
            this.payFormSplit.Panel2.Controls.Add(this.payRefreshButton);
            this.payFormSplit.Panel2.Controls.Add(this.durationBox);
            this.payFormSplit.Panel2.Controls.Add(this.payCopyButton);
            this.payFormSplit.Panel2.Controls.Add(this.payCountLabel);
            this.payFormSplit.Panel2.Controls.Add(this.examNoBox);
            this.payFormSplit.Panel2.Controls.Add(this.examNameBox);
            this.payFormSplit.Panel2.Controls.Add(this.payBindButton);
            this.payFormSplit.Panel2.Controls.Add(this.payUnbindButton);
            this.payFormSplit.Panel2.Controls.Add(this.payBalanceLabel);
            this.payFormSplit.Panel2.Controls.Add(this.payMoreButton);
            this.payFormSplit.Size = new System.Drawing.Size(1093, 144);
            this.payFormSplit.SplitterDistance = 416;
            this.payFormSplit.TabIndex = 32;
            // 
            // pathBrowseButton
            // 
            this.pathBrowseButton.ForeColor = System.Drawing.Color.Red;
            this.pathBrowseButton.Location = new System.Drawing.Point(5, 90);
            this.pathBrowseButton.Name = "btnSelfQuickAdd";
            this.pathBrowseButton.Size = new System.Drawing.Size(86, 25);
            this.pathBrowseButton.TabIndex = 33;
            this.pathBrowseButton.Text = "快速添加";
            this.pathBrowseButton.UseVisualStyleBackColor = true;
            this.pathBrowseButton.Click += new System.EventHandler(this.GenerateFromStructureFile);
            // 
            // payNameBox
            // 
            this.payNameBox.BackColor = System.Drawing.Color.White;
            this.payNameBox.Location = new System.Drawing.Point(103, 3);
            this.payNameBox.Multiline = true;
            this.payNameBox.Name = "txtCurQues";
            this.payNameBox.ReadOnly = true;
            this.payNameBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.payNameBox.ShortcutsEnabled = false;
            this.payNameBox.Size = new System.Drawing.Size(281, 115);
            this.payNameBox.TabIndex = 32;
            this.payNameBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDownCopy);
            this.payNameBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleKeyUpCopy);
            this.payNameBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleMouseDownCopy);
            this.payNameBox.Move += new System.EventHandler(this.HandleTabCopy);
            // 
            // paySubmitButton
            // 
            this.paySubmitButton.Location = new System.Drawing.Point(5, 59);
            this.paySubmitButton.Name = "btnSelfQuesAdd";
            this.paySubmitButton.Size = new System.Drawing.Size(86, 25);
            this.paySubmitButton.TabIndex = 16;
            this.paySubmitButton.Text = "添加选中";
            this.paySubmitButton.UseVisualStyleBackColor = true;
            this.paySubmitButton.Click += new System.EventHandler(this.AddSelectedQuestions);
            // 
            // payNameLabel
            // 
            this.payNameLabel.AutoSize = true;
            this.payNameLabel.Location = new System.Drawing.Point(4, 27);
            this.payNameLabel.Name = "label2";
            this.payNameLabel.Size = new System.Drawing.Size(35, 14);
            this.payNameLabel.TabIndex = 5;
            this.payNameLabel.Text = "分值";
            // 
            // payPhoneBox
            // 
            this.payPhoneBox.BackColor = System.Drawing.Color.White;
            this.payPhoneBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.payPhoneBox.Enabled = false;
            this.payPhoneBox.Location = new System.Drawing.Point(60, 5);
            this.payPhoneBox.Name = "txtSelfTno";
            this.payPhoneBox.Size = new System.Drawing.Size(311, 16);
            this.payPhoneBox.TabIndex = 25;
            this.payPhoneBox.Text = "请在上面选择试题";
            // 
            // payAccountBox
            // 
            this.payAccountBox.Location = new System.Drawing.Point(42, 21);
            this.payAccountBox.Name = "txtSelfValue";
            this.payAccountBox.Size = new System.Drawing.Size(49, 23);
            this.payAccountBox.TabIndex = 15;
            // 
            // payAccountLabel
            // 
            this.payAccountLabel.AutoSize = true;
            this.payAccountLabel.Location = new System.Drawing.Point(4, 2);
            this.payAccountLabel.Name = "label3";
            this.payAccountLabel.Size = new System.Drawing.Size(49, 14);
            this.payAccountLabel.TabIndex = 24;
            this.payAccountLabel.Text = "题库No";
            // 
            // payCancelButton
            // 
            this.payCancelButton.Location = new System.Drawing.Point(93, 9);
            this.payCancelButton.Name = "button1";
            this.payCancelButton.Size = new System.Drawing.Size(57, 25);
            this.payCancelButton.TabIndex = 35;
            this.payCancelButton.Text = "新建";
            this.payCancelButton.UseVisualStyleBackColor = true;
            this.payCancelButton.Click += new System.EventHandler(this.ClearExamItems);
            // 
            // payHintLabel
            // 
            this.payHintLabel.AutoSize = true;
            this.payHintLabel.Location = new System.Drawing.Point(224, 88);
            this.payHintLabel.Name = "label6";
            this.payHintLabel.Size = new System.Drawing.Size(21, 14);
            this.payHintLabel.TabIndex = 30;
            this.payHintLabel.Text = "分";
            // 
            // currentClassLabel
            // 
            this.currentClassLabel.AutoSize = true;
            this.currentClassLabel.Location = new System.Drawing.Point(15, 45);
            this.currentClassLabel.Name = "lblCurClass";
            this.currentClassLabel.Size = new System.Drawing.Size(63, 14);
            this.currentClassLabel.TabIndex = 21;
            this.currentClassLabel.Text = "当前类型";
            this.currentClassLabel.Visible = false;
            // 
            // payDateLabel
            // 
            this.payDateLabel.AutoSize = true;
            this.payDateLabel.Location = new System.Drawing.Point(92, 53);
            this.payDateLabel.Name = "label4";
            this.payDateLabel.Size = new System.Drawing.Size(63, 14);
            this.payDateLabel.TabIndex = 27;
            this.payDateLabel.Text = "考试名称";
            // 
            // payRefreshButton
            // 
            this.payRefreshButton.Location = new System.Drawing.Point(361, 9);
            this.payRefreshButton.Name = "btnSelfQuesGJ";
            this.payRefreshButton.Size = new System.Drawing.Size(95, 25);
            this.payRefreshButton.TabIndex = 33;
            this.payRefreshButton.Text = "高级修改";
            this.payRefreshButton.UseVisualStyleBackColor = true;
            this.payRefreshButton.Click += new System.EventHandler(this.EnableAdvancedEdit);
            // 
            // durationBox
            // 
            this.durationBox.Location = new System.Drawing.Point(160, 83);
            this.durationBox.Name = "txtSelfTime";
            this.durationBox.Size = new System.Drawing.Size(54, 23);
            this.durationBox.TabIndex = 29;
            this.durationBox.Text = "60";
            // 
            // payCopyButton
            // 
            this.payCopyButton.Location = new System.Drawing.Point(227, 9);
            this.payCopyButton.Name = "btnSelfQuesDown";
            this.payCopyButton.Size = new System.Drawing.Size(57, 25);
            this.payCopyButton.TabIndex = 2;
            this.payCopyButton.Text = "下移";
            this.payCopyButton.UseVisualStyleBackColor = true;
            this.payCopyButton.Click += new System.EventHandler(this.MoveItemDown);
            // 
            // payCountLabel
            // 
            this.payCountLabel.AutoSize = true;
            this.payCountLabel.Location = new System.Drawing.Point(92, 86);
            this.payCountLabel.Name = "label5";
            this.payCountLabel.Size = new System.Drawing.Size(63, 14);
            this.payCountLabel.TabIndex = 28;
            this.payCountLabel.Text = "考试时间";
            // 
            // examNoBox
            // 
            this.examNoBox.AutoSize = true;
            this.examNoBox.ForeColor = System.Drawing.Color.Silver;
            this.examNoBox.Location = new System.Drawing.Point(512, 59);
            this.examNoBox.Name = "lblSelfEno";
            this.examNoBox.Size = new System.Drawing.Size(63, 14);
            this.examNoBox.TabIndex = 31;
            this.examNoBox.Text = "当前试卷";
            this.examNoBox.Visible = false;
            // 
            // examNameBox
            // 
            this.examNameBox.Location = new System.Drawing.Point(160, 50);
            this.examNameBox.MaxLength = 50;
            this.examNameBox.Name = "txtSelfExamName";
            this.examNameBox.Size = new System.Drawing.Size(296, 23);
            this.examNameBox.TabIndex = 26;
            // 
            // payBindButton
            // 
            this.payBindButton.Location = new System.Drawing.Point(294, 9);
            this.payBindButton.Name = "btnSelfQuesDel";
            this.payBindButton.Size = new System.Drawing.Size(57, 25);
            this.payBindButton.TabIndex = 3;
            this.payBindButton.Text = "删除";
            this.payBindButton.UseVisualStyleBackColor = true;
            this.payBindButton.Click += new System.EventHandler(this.RemoveSelectedItem);
            // 
            // payUnbindButton
            // 
            this.payUnbindButton.ForeColor = System.Drawing.Color.Red;
            this.payUnbindButton.Location = new System.Drawing.Point(306, 83);
            this.payUnbindButton.Name = "btnSelfQuesSave";
            this.payUnbindButton.Size = new System.Drawing.Size(150, 25);
            this.payUnbindButton.TabIndex = 18;
            this.payUnbindButton.Text = "组卷保存";
            this.payUnbindButton.UseVisualStyleBackColor = true;
            this.payUnbindButton.Click += new System.EventHandler(this.SaveExam);
            // 
            // payBalanceLabel
            // 
            this.payBalanceLabel.AutoSize = true;
            this.payBalanceLabel.Location = new System.Drawing.Point(512, 21);
            this.payBalanceLabel.Name = "lblCurTno";
            this.payBalanceLabel.Size = new System.Drawing.Size(63, 14);
            this.payBalanceLabel.TabIndex = 20;
            this.payBalanceLabel.Text = "当前题号";
            this.payBalanceLabel.Visible = false;
            // 
            // payMoreButton
            // 
            this.payMoreButton.Location = new System.Drawing.Point(160, 9);
            this.payMoreButton.Name = "btnSelfQuesUp";
            this.payMoreButton.Size = new System.Drawing.Size(57, 25);
            this.payMoreButton.TabIndex = 22;
            this.payMoreButton.Text = "上移";
            this.payMoreButton.UseVisualStyleBackColor = true;
            this.payMoreButton.Click += new System.EventHandler(this.MoveItemUp);
            // 
            // payBottomSplit
            // 
            this.payBottomSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.payBottomSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.payBottomSplit.Location = new System.Drawing.Point(0, 0);
            this.payBottomSplit.Name = "splitCon_Right";
            this.payBottomSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // payBottomSplit.Panel1
            // 
            this.payBottomSplit.Panel1.Controls.Add(this.payListSplit);
            // 
            // payBottomSplit.Panel2
            // 
            this.payBottomSplit.Panel2.Controls.Add(this.reportCheck);
            this.payBottomSplit.Panel2.Controls.Add(this.examSubmitCheck);
            this.payBottomSplit.Panel2.Controls.Add(this.moduleOpenButton);
            this.payBottomSplit.Panel2.Controls.Add(this.serverStartButton);
            this.payBottomSplit.Panel2.Controls.Add(this.serverStopButton);
            this.payBottomSplit.Panel2.Controls.Add(this.aboutCopyButton);
            this.payBottomSplit.Panel2.Controls.Add(this.payListPrintButton);
            this.payBottomSplit.Panel2.Controls.Add(this.payListExportButton);
            this.payBottomSplit.Panel2.Controls.Add(this.payListHintLabel);
            this.payBottomSplit.Panel2.Padding = new System.Windows.Forms.Padding(5);
            this.payBottomSplit.Size = new System.Drawing.Size(200, 576);
            this.payBottomSplit.SplitterDistance = 418;
            this.payBottomSplit.TabIndex = 10;
            // 
            // payListSplit
            // 
            this.payListSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.payListSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.payListSplit.IsSplitterFixed = true;
            this.payListSplit.Location = new System.Drawing.Point(0, 0);
            this.payListSplit.Name = "splitC3";
            this.payListSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // payListSplit.Panel1
            // 
            this.payListSplit.Panel1.Controls.Add(this.currentPaperGrid);
            this.payListSplit.Panel1.Controls.Add(this.payListLabel);
            // 
            // payListSplit.Panel2
            // 
            this.payListSplit.Panel2.Controls.Add(this.payListGrid);
            this.payListSplit.Size = new System.Drawing.Size(200, 418);
            this.payListSplit.SplitterDistance = 96;
            this.payListSplit.TabIndex = 12;
            // 
            // currentPaperGrid
            // 
            this.currentPaperGrid.AllowUserToAddRows = false;
            this.currentPaperGrid.AllowUserToDeleteRows = false;
            dataGridViewCellStyle20.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.currentPaperGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle20;
            this.currentPaperGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.currentPaperGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.currentPaperGrid.BackgroundColor = System.Drawing.Color.White;
            this.currentPaperGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.currentPaperGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.currentPaperGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currentPaperGrid.GridColor = System.Drawing.Color.CornflowerBlue;
            this.currentPaperGrid.Location = new System.Drawing.Point(0, 0);
            this.currentPaperGrid.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.currentPaperGrid.MultiSelect = false;
            this.currentPaperGrid.Name = "dGridPaperCur";
            this.currentPaperGrid.ReadOnly = true;
            this.currentPaperGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.currentPaperGrid.RowHeadersVisible = false;
            this.currentPaperGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle21.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.currentPaperGrid.RowsDefaultCellStyle = dataGridViewCellStyle21;
            this.currentPaperGrid.RowTemplate.Height = 23;
            this.currentPaperGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.currentPaperGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.currentPaperGrid.Size = new System.Drawing.Size(200, 96);
            this.currentPaperGrid.TabIndex = 23;
            this.currentPaperGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCurrentPaperCellClick);
            this.currentPaperGrid.SelectionChanged += new System.EventHandler(this.ClearCurrentSelection);
            // 
            // payListLabel
            // 
            this.payListLabel.AutoSize = true;
            this.payListLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.payListLabel.Location = new System.Drawing.Point(14, 8);
            this.payListLabel.Name = "lblHisPaper";
            this.payListLabel.Size = new System.Drawing.Size(77, 14);
            this.payListLabel.TabIndex = 22;
            this.payListLabel.Text = "历次试卷库";
            // 
            // payListGrid
            // 
            this.payListGrid.AllowUserToAddRows = false;
            this.payListGrid.AllowUserToDeleteRows = false;
            dataGridViewCellStyle22.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.payListGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle22;
            this.payListGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.payListGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.payListGrid.BackgroundColor = System.Drawing.Color.White;
            this.payListGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.payListGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.payListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.payListGrid.GridColor = System.Drawing.Color.CornflowerBlue;
            this.payListGrid.Location = new System.Drawing.Point(0, 0);
            this.payListGrid.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.payListGrid.MultiSelect = false;
            this.payListGrid.Name = "dGridPaperList";
            this.payListGrid.ReadOnly = true;
            this.payListGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.payListGrid.RowHeadersVisible = false;
            this.payListGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle23.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.payListGrid.RowsDefaultCellStyle = dataGridViewCellStyle23;
            this.payListGrid.RowTemplate.Height = 23;
            this.payListGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.payListGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.payListGrid.Size = new System.Drawing.Size(200, 318);
            this.payListGrid.TabIndex = 9;
            this.payListGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnSavedExamCellClick);
            // 
            // reportCheck
            // 
            this.reportCheck.AutoSize = true;
            this.reportCheck.Checked = true;
            this.reportCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.reportCheck.Location = new System.Drawing.Point(8, 27);
            this.reportCheck.Name = "checkShowReport";
            this.reportCheck.Size = new System.Drawing.Size(166, 18);
            this.reportCheck.TabIndex = 41;
            this.reportCheck.Text = "交卷后可以看评分报告";
            this.reportCheck.UseVisualStyleBackColor = true;
            this.reportCheck.CheckedChanged += new System.EventHandler(this.OnReportToggled);
            // 
            // examSubmitCheck
            // 
            this.examSubmitCheck.AutoSize = true;
            this.examSubmitCheck.Location = new System.Drawing.Point(8, 3);
            this.examSubmitCheck.Name = "checkAnsJiao";
            this.examSubmitCheck.Size = new System.Drawing.Size(166, 18);
            this.examSubmitCheck.TabIndex = 40;
            this.examSubmitCheck.Text = "强制考生作答当前试卷";
            this.examSubmitCheck.UseVisualStyleBackColor = true;
            this.examSubmitCheck.CheckedChanged += new System.EventHandler(this.OnSubmitAnswerToggled);
            // 
            // moduleOpenButton
            // 
            this.moduleOpenButton.Location = new System.Drawing.Point(6, 80);
            this.moduleOpenButton.Name = "btnSelfBrush";
            this.moduleOpenButton.Size = new System.Drawing.Size(82, 25);
            this.moduleOpenButton.TabIndex = 39;
            this.moduleOpenButton.Text = "刷新";
            this.moduleOpenButton.UseVisualStyleBackColor = true;
            this.moduleOpenButton.Click += new System.EventHandler(this.HandleRefreshClick);
            // 
            // serverStartButton
            // 
            this.serverStartButton.Location = new System.Drawing.Point(6, 110);
            this.serverStartButton.Name = "btnSelfQuesbk";
            this.serverStartButton.Size = new System.Drawing.Size(82, 25);
            this.serverStartButton.TabIndex = 37;
            this.serverStartButton.Text = "备份试卷";
            this.serverStartButton.UseVisualStyleBackColor = true;
            this.serverStartButton.Click += new System.EventHandler(this.ExportExamList);
            // 
            // serverStopButton
            // 
            this.serverStopButton.Location = new System.Drawing.Point(89, 110);
            this.serverStopButton.Name = "btnSelfQuesImport";
            this.serverStopButton.Size = new System.Drawing.Size(90, 25);
            this.serverStopButton.TabIndex = 38;
            this.serverStopButton.Text = "导入备份";
            this.serverStopButton.UseVisualStyleBackColor = true;
            this.serverStopButton.Click += new System.EventHandler(this.ImportExamInfo);
            // 
            // aboutCopyButton
            // 
            this.aboutCopyButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.aboutCopyButton.Location = new System.Drawing.Point(89, 50);
            this.aboutCopyButton.Name = "btnSelfDelCur";
            this.aboutCopyButton.Size = new System.Drawing.Size(90, 25);
            this.aboutCopyButton.TabIndex = 36;
            this.aboutCopyButton.Text = "清空当前卷";
            this.aboutCopyButton.UseVisualStyleBackColor = true;
            this.aboutCopyButton.Click += new System.EventHandler(this.ClearCurrentPaper);
            // 
            // payListPrintButton
            // 
            this.payListPrintButton.ForeColor = System.Drawing.Color.Red;
            this.payListPrintButton.Location = new System.Drawing.Point(6, 50);
            this.payListPrintButton.Name = "btnSelfQuesSend";
            this.payListPrintButton.Size = new System.Drawing.Size(82, 25);
            this.payListPrintButton.TabIndex = 33;
            this.payListPrintButton.Text = "发送试卷";
            this.payListPrintButton.UseVisualStyleBackColor = true;
            this.payListPrintButton.Click += new System.EventHandler(this.SendExamPaper);
            // 
            // payListExportButton
            // 
            this.payListExportButton.Location = new System.Drawing.Point(89, 80);
            this.payListExportButton.Name = "btnSelfDelHis";
            this.payListExportButton.Size = new System.Drawing.Size(90, 25);
            this.payListExportButton.TabIndex = 34;
            this.payListExportButton.Text = "删除历次卷";
            this.payListExportButton.UseVisualStyleBackColor = true;
            this.payListExportButton.Click += new System.EventHandler(this.DeleteSelectedExams);
            // 
            // payListHintLabel
            // 
            this.payListHintLabel.ForeColor = System.Drawing.Color.Gray;
            this.payListHintLabel.Location = new System.Drawing.Point(8, 3);
            this.payListHintLabel.Name = "label9";
            this.payListHintLabel.Size = new System.Drawing.Size(152, 20);
            this.payListHintLabel.TabIndex = 35;
            this.payListHintLabel.Text = "第一条为考生当前题目";
            this.payListHintLabel.Visible = false;
            // 
            // settingsTab
            // 
            this.settingsTab.BackColor = System.Drawing.Color.White;
            this.settingsTab.Controls.Add(this.settingsSplit);
            this.settingsTab.Location = new System.Drawing.Point(4, 34);
            this.settingsTab.Name = "tabPageReg";
            this.settingsTab.Padding = new System.Windows.Forms.Padding(3);
            this.settingsTab.Size = new System.Drawing.Size(1342, 596);
            this.settingsTab.TabIndex = 5;
            this.settingsTab.Text = "激活注册";
            // 
            // settingsSplit
            // 
            this.settingsSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.settingsSplit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.settingsSplit.IsSplitterFixed = true;
            this.settingsSplit.Location = new System.Drawing.Point(3, 3);
            this.settingsSplit.Name = "splitContainer5";
            // 
            // settingsSplit.Panel1
            // 
            this.settingsSplit.Panel1.Controls.Add(this.aboutPanel);
            // 
            // settingsSplit.Panel2
            // 
            this.settingsSplit.Panel2.Controls.Add(this.pathPanel);
            this.settingsSplit.Panel2.Controls.Add(this.noticeRichBox);
            this.settingsSplit.Panel2.Controls.Add(this.schoolPanel);
            this.settingsSplit.Panel2.Controls.Add(this.licenseQrPanel);
            this.settingsSplit.Panel2.DoubleClick += new System.EventHandler(this.ShowOverlay);
            this.settingsSplit.Size = new System.Drawing.Size(1336, 590);
            this.settingsSplit.SplitterDistance = 203;
            this.settingsSplit.TabIndex = 2;
            // 
            // aboutPanel
            // 
            this.aboutPanel.BackColor = System.Drawing.Color.Transparent;
            this.aboutPanel.Controls.Add(this.aboutTitleLabel);
            this.aboutPanel.Controls.Add(this.aboutSupportLabel);
            this.aboutPanel.Controls.Add(this.aboutPhoneLabel);
            this.aboutPanel.Controls.Add(this.aboutQqLabel);
            this.aboutPanel.Controls.Add(this.aboutQrPictureBox);
            this.aboutPanel.Controls.Add(this.aboutWebsiteLabel);
            this.aboutPanel.Controls.Add(this.aboutQqGroupLabel);
            this.aboutPanel.Controls.Add(this.aboutServiceQqLabel);
            this.aboutPanel.Controls.Add(this.aboutServicePhoneLabel);
            this.aboutPanel.Location = new System.Drawing.Point(5, 14);
            this.aboutPanel.Name = "panel1";
            this.aboutPanel.Size = new System.Drawing.Size(196, 497);
            this.aboutPanel.TabIndex = 14;
            // 
            // aboutTitleLabel
            // 
            this.aboutTitleLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aboutTitleLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.aboutTitleLabel.Location = new System.Drawing.Point(4, 411);
            this.aboutTitleLabel.Name = "label15";
            this.aboutTitleLabel.Size = new System.Drawing.Size(185, 63);
            this.aboutTitleLabel.TabIndex = 13;
            this.aboutTitleLabel.Text = "关注微信号，输入“班级管理”，建立班级，学生在家练习时可以上传成绩到班级数据库，方便您布置作业、检查学生的学习情况。";
            // 
            // aboutSupportLabel
            // 
            this.aboutSupportLabel.AutoSize = true;
            this.aboutSupportLabel.BackColor = System.Drawing.Color.Transparent;
            this.aboutSupportLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aboutSupportLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.aboutSupportLabel.Location = new System.Drawing.Point(3, 119);
            this.aboutSupportLabel.Name = "lblJiao2";
            this.aboutSupportLabel.Size = new System.Drawing.Size(185, 12);
            this.aboutSupportLabel.TabIndex = 12;
            this.aboutSupportLabel.Text = "教师端技术QQ：10000001 (忙碌)";
            // 
            // aboutPhoneLabel
            // 
            this.aboutPhoneLabel.AutoSize = true;
            this.aboutPhoneLabel.BackColor = System.Drawing.Color.Transparent;
            this.aboutPhoneLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(75)))), ((int)(((byte)(132)))));
            this.aboutPhoneLabel.Location = new System.Drawing.Point(30, 377);
            this.aboutPhoneLabel.Name = "label17";
            this.aboutPhoneLabel.Size = new System.Drawing.Size(113, 12);
            this.aboutPhoneLabel.TabIndex = 15;
            this.aboutPhoneLabel.Text = "扫一扫，用微信咨询";
            // 
            // aboutQqLabel
            // 
            this.aboutQqLabel.AutoSize = true;
            this.aboutQqLabel.BackColor = System.Drawing.Color.Transparent;
            this.aboutQqLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(75)))), ((int)(((byte)(132)))));
            this.aboutQqLabel.Location = new System.Drawing.Point(3, 186);
            this.aboutQqLabel.Name = "label18";
            this.aboutQqLabel.Size = new System.Drawing.Size(149, 12);
            this.aboutQqLabel.TabIndex = 11;
            this.aboutQqLabel.Text = "客服工作时间：8:00-22:00";
            // 
            // aboutQrPictureBox
            // 
            this.aboutQrPictureBox.Location = new System.Drawing.Point(32, 263);
            this.aboutQrPictureBox.Name = "picWeiXin2";
            this.aboutQrPictureBox.Size = new System.Drawing.Size(111, 111);
            this.aboutQrPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.aboutQrPictureBox.TabIndex = 14;
            this.aboutQrPictureBox.TabStop = false;
            // 
            // aboutWebsiteLabel
            // 
            this.aboutWebsiteLabel.AutoSize = true;
            this.aboutWebsiteLabel.BackColor = System.Drawing.Color.Transparent;
            this.aboutWebsiteLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aboutWebsiteLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(75)))), ((int)(((byte)(132)))));
            this.aboutWebsiteLabel.Location = new System.Drawing.Point(3, 50);
            this.aboutWebsiteLabel.Name = "lblURL2";
            this.aboutWebsiteLabel.Size = new System.Drawing.Size(149, 12);
            this.aboutWebsiteLabel.TabIndex = 10;
            this.aboutWebsiteLabel.Text = "官方网站：www.product.example";
            // 
            // aboutQqGroupLabel
            // 
            this.aboutQqGroupLabel.AutoSize = true;
            this.aboutQqGroupLabel.BackColor = System.Drawing.Color.Transparent;
            this.aboutQqGroupLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aboutQqGroupLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(75)))), ((int)(((byte)(132)))));
            this.aboutQqGroupLabel.Location = new System.Drawing.Point(3, 142);
            this.aboutQqGroupLabel.Name = "lblQQQun2";
            this.aboutQqGroupLabel.Size = new System.Drawing.Size(185, 12);
            this.aboutQqGroupLabel.TabIndex = 7;
            this.aboutQqGroupLabel.Text = "联系时请盯着本软件以便解决问题";
            // 
            // aboutServiceQqLabel
            // 
            this.aboutServiceQqLabel.AutoSize = true;
            this.aboutServiceQqLabel.BackColor = System.Drawing.Color.Transparent;
            this.aboutServiceQqLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aboutServiceQqLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(75)))), ((int)(((byte)(132)))));
            this.aboutServiceQqLabel.Location = new System.Drawing.Point(3, 96);
            this.aboutServiceQqLabel.Name = "lblQQ2";
            this.aboutServiceQqLabel.Size = new System.Drawing.Size(107, 12);
            this.aboutServiceQqLabel.TabIndex = 6;
            this.aboutServiceQqLabel.Text = "客服QQ：10000002";
            // 
            // aboutServicePhoneLabel
            // 
            this.aboutServicePhoneLabel.AutoSize = true;
            this.aboutServicePhoneLabel.BackColor = System.Drawing.Color.Transparent;
            this.aboutServicePhoneLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(75)))), ((int)(((byte)(132)))));
            this.aboutServicePhoneLabel.Location = new System.Drawing.Point(3, 73);
            this.aboutServicePhoneLabel.Name = "lblPhone2";
            this.aboutServicePhoneLabel.Size = new System.Drawing.Size(143, 12);
            this.aboutServicePhoneLabel.TabIndex = 5;
            this.aboutServicePhoneLabel.Text = "客服电话：000-00000000";
            // 
            // pathPanel
            // 
            this.pathPanel.AutoScroll = true;
            this.pathPanel.Controls.Add(this.logEnabledCheck);
            this.pathPanel.Controls.Add(this.moduleRefreshButton);
            this.pathPanel.Controls.Add(this.aboutVersionLabel);
            this.pathPanel.Controls.Add(this.optionsPanel);
            this.pathPanel.Controls.Add(this.licensePanel);
            this.pathPanel.Controls.Add(this.noticePanel);
            this.pathPanel.Location = new System.Drawing.Point(36, 17);
            this.pathPanel.Margin = new System.Windows.Forms.Padding(0);
            this.pathPanel.Name = "panSetMain";
            this.pathPanel.Size = new System.Drawing.Size(937, 270);
            this.pathPanel.TabIndex = 24;
            this.pathPanel.Visible = false;
            this.pathPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintBorder);
            // 
            // logEnabledCheck
            // 
            this.logEnabledCheck.AutoSize = true;
            this.logEnabledCheck.Checked = true;
            this.logEnabledCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.logEnabledCheck.Location = new System.Drawing.Point(482, 242);
            this.logEnabledCheck.Name = "chckAutoUp";
            this.logEnabledCheck.Size = new System.Drawing.Size(114, 16);
            this.logEnabledCheck.TabIndex = 27;
            this.logEnabledCheck.Text = "教师端自动更新 ";
            this.logEnabledCheck.UseVisualStyleBackColor = true;
            this.logEnabledCheck.CheckedChanged += new System.EventHandler(this.SaveDeviceOption);
            // 
            // moduleRefreshButton
            // 
            this.moduleRefreshButton.Location = new System.Drawing.Point(619, 234);
            this.moduleRefreshButton.Name = "button2";
            this.moduleRefreshButton.Size = new System.Drawing.Size(114, 30);
            this.moduleRefreshButton.TabIndex = 22;
            this.moduleRefreshButton.Text = "关闭设置";
            this.moduleRefreshButton.UseVisualStyleBackColor = true;
            this.moduleRefreshButton.Click += new System.EventHandler(this.HideOverlay);
            // 
            // aboutVersionLabel
            // 
            this.aboutVersionLabel.AutoSize = true;
            this.aboutVersionLabel.Location = new System.Drawing.Point(32, 236);
            this.aboutVersionLabel.Name = "label24";
            this.aboutVersionLabel.Size = new System.Drawing.Size(305, 12);
            this.aboutVersionLabel.TabIndex = 21;
            this.aboutVersionLabel.Text = "以上设置对所有学生机有效，学生自己设置的不起作用。";
            // 
            // optionsPanel
            // 
            this.optionsPanel.Controls.Add(this.noPathCheck);
            this.optionsPanel.Controls.Add(this.randomPathCheck);
            this.optionsPanel.Controls.Add(this.showAnswerCheck);
            this.optionsPanel.Controls.Add(this.browseButton);
            this.optionsPanel.Controls.Add(this.saveSettingsButton);
            this.optionsPanel.Controls.Add(this.userPathLabel);
            this.optionsPanel.Controls.Add(this.openUserPathButton);
            this.optionsPanel.Controls.Add(this.resetPathButton);
            this.optionsPanel.Controls.Add(this.checkUpdateButton);
            this.optionsPanel.Controls.Add(this.currentPathLabel);
            this.optionsPanel.Controls.Add(this.pathTitleLabel);
            this.optionsPanel.Location = new System.Drawing.Point(29, 58);
            this.optionsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.optionsPanel.Name = "panSetUserPath";
            this.optionsPanel.Padding = new System.Windows.Forms.Padding(5);
            this.optionsPanel.Size = new System.Drawing.Size(721, 71);
            this.optionsPanel.TabIndex = 17;
            // 
            // noPathCheck
            // 
            this.noPathCheck.AutoSize = true;
            this.noPathCheck.Location = new System.Drawing.Point(453, 8);
            this.noPathCheck.Name = "chckContainNo";
            this.noPathCheck.Size = new System.Drawing.Size(60, 16);
            this.noPathCheck.TabIndex = 27;
            this.noPathCheck.Text = "含题号";
            this.noPathCheck.UseVisualStyleBackColor = true;
            this.noPathCheck.CheckedChanged += new System.EventHandler(this.SaveQnoPathOption);
            // 
            // randomPathCheck
            // 
            this.randomPathCheck.AutoSize = true;
            this.randomPathCheck.Location = new System.Drawing.Point(536, 9);
            this.randomPathCheck.Name = "chckRndPath";
            this.randomPathCheck.Size = new System.Drawing.Size(48, 16);
            this.randomPathCheck.TabIndex = 26;
            this.randomPathCheck.Text = "随机";
            this.randomPathCheck.UseVisualStyleBackColor = true;
            this.randomPathCheck.CheckedChanged += new System.EventHandler(this.SaveRndPathOption);
            // 
            // showAnswerCheck
            // 
            this.showAnswerCheck.AutoSize = true;
            this.showAnswerCheck.Location = new System.Drawing.Point(453, 38);
            this.showAnswerCheck.Name = "checkUserPath";
            this.showAnswerCheck.Size = new System.Drawing.Size(96, 16);
            this.showAnswerCheck.TabIndex = 24;
            this.showAnswerCheck.Text = "应用于学生端";
            this.showAnswerCheck.UseVisualStyleBackColor = true;
            // 
            // browseButton
            // 
            this.browseButton.BackColor = System.Drawing.Color.White;
            this.browseButton.FlatAppearance.BorderSize = 0;
            this.browseButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseButton.Location = new System.Drawing.Point(329, 30);
            this.browseButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.browseButton.Name = "btnSetPathVisual";
            this.browseButton.Size = new System.Drawing.Size(100, 30);
            this.browseButton.TabIndex = 23;
            this.browseButton.Text = "虚拟盘符";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.EditUserPath);
            // 
            // saveSettingsButton
            // 
            this.saveSettingsButton.BackColor = System.Drawing.Color.White;
            this.saveSettingsButton.FlatAppearance.BorderSize = 0;
            this.saveSettingsButton.ForeColor = System.Drawing.Color.Maroon;
            this.saveSettingsButton.Location = new System.Drawing.Point(571, 30);
            this.saveSettingsButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.saveSettingsButton.Name = "btnSetPathEnter";
            this.saveSettingsButton.Size = new System.Drawing.Size(135, 30);
            this.saveSettingsButton.TabIndex = 17;
            this.saveSettingsButton.Text = "保存文件夹设置";
            this.saveSettingsButton.UseVisualStyleBackColor = true;
            this.saveSettingsButton.Click += new System.EventHandler(this.SaveUserPathSettings);
            // 
            // userPathLabel
            // 
            this.userPathLabel.AutoSize = true;
            this.userPathLabel.Location = new System.Drawing.Point(294, 6);
            this.userPathLabel.Name = "txtSetNewUserPath";
            this.userPathLabel.Size = new System.Drawing.Size(29, 12);
            this.userPathLabel.TabIndex = 16;
            this.userPathLabel.Text = "默认";
            // 
            // openUserPathButton
            // 
            this.openUserPathButton.BackColor = System.Drawing.Color.White;
            this.openUserPathButton.FlatAppearance.BorderSize = 0;
            this.openUserPathButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.openUserPathButton.Location = new System.Drawing.Point(222, 30);
            this.openUserPathButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.openUserPathButton.Name = "btnSetPathSelf";
            this.openUserPathButton.Size = new System.Drawing.Size(100, 30);
            this.openUserPathButton.TabIndex = 15;
            this.openUserPathButton.Text = "自定义";
            this.openUserPathButton.UseVisualStyleBackColor = true;
            this.openUserPathButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BrowseExamFolder);
            // 
            // resetPathButton
            // 
            this.resetPathButton.BackColor = System.Drawing.Color.White;
            this.resetPathButton.FlatAppearance.BorderSize = 0;
            this.resetPathButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.resetPathButton.Location = new System.Drawing.Point(115, 30);
            this.resetPathButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.resetPathButton.Name = "btnSetPathDoc";
            this.resetPathButton.Size = new System.Drawing.Size(100, 30);
            this.resetPathButton.TabIndex = 14;
            this.resetPathButton.Text = "我的文档";
            this.resetPathButton.UseVisualStyleBackColor = true;
            this.resetPathButton.Click += new System.EventHandler(this.ResetPathToDefault);
            // 
            // checkUpdateButton
            // 
            this.checkUpdateButton.BackColor = System.Drawing.Color.White;
            this.checkUpdateButton.FlatAppearance.BorderSize = 0;
            this.checkUpdateButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkUpdateButton.Location = new System.Drawing.Point(8, 30);
            this.checkUpdateButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkUpdateButton.Name = "btnSetPathDefault";
            this.checkUpdateButton.Size = new System.Drawing.Size(100, 30);
            this.checkUpdateButton.TabIndex = 13;
            this.checkUpdateButton.Text = "默认";
            this.checkUpdateButton.UseVisualStyleBackColor = true;
            this.checkUpdateButton.Click += new System.EventHandler(this.ShowDefaultPath);
            // 
            // currentPathLabel
            // 
            this.currentPathLabel.AutoSize = true;
            this.currentPathLabel.Location = new System.Drawing.Point(187, 6);
            this.currentPathLabel.Name = "lblSetKsPathN";
            this.currentPathLabel.Size = new System.Drawing.Size(101, 12);
            this.currentPathLabel.TabIndex = 12;
            this.currentPathLabel.Text = "新设考生文件夹：";
            // 
            // pathTitleLabel
            // 
            this.pathTitleLabel.AutoSize = true;
            this.pathTitleLabel.Location = new System.Drawing.Point(8, 5);
            this.pathTitleLabel.Name = "lblSetUserPath";
            this.pathTitleLabel.Size = new System.Drawing.Size(101, 12);
            this.pathTitleLabel.TabIndex = 11;
            this.pathTitleLabel.Text = "当前考生文件夹：";
            // 
            // licensePanel
            // 
            this.licensePanel.Controls.Add(this.optionHintLabel);
            this.licensePanel.Controls.Add(this.showScoreCheck);
            this.licensePanel.Controls.Add(this.registerButton);
            this.licensePanel.Controls.Add(this.verifyButton);
            this.licensePanel.Controls.Add(this.licenseCodeBox);
            this.licensePanel.Location = new System.Drawing.Point(29, 137);
            this.licensePanel.Margin = new System.Windows.Forms.Padding(0);
            this.licensePanel.Name = "panSetApp";
            this.licensePanel.Padding = new System.Windows.Forms.Padding(5);
            this.licensePanel.Size = new System.Drawing.Size(721, 94);
            this.licensePanel.TabIndex = 20;
            // 
            // optionHintLabel
            // 
            this.optionHintLabel.AutoSize = true;
            this.optionHintLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.optionHintLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.optionHintLabel.Location = new System.Drawing.Point(448, 35);
            this.optionHintLabel.Name = "label13";
            this.optionHintLabel.Size = new System.Drawing.Size(101, 12);
            this.optionHintLabel.TabIndex = 26;
            this.optionHintLabel.Text = "先选择设置的科目";
            // 
            // showScoreCheck
            // 
            this.showScoreCheck.AutoSize = true;
            this.showScoreCheck.Location = new System.Drawing.Point(453, 54);
            this.showScoreCheck.Name = "checkExePath";
            this.showScoreCheck.Size = new System.Drawing.Size(96, 16);
            this.showScoreCheck.TabIndex = 25;
            this.showScoreCheck.Text = "应用于学生端";
            this.showScoreCheck.UseVisualStyleBackColor = true;
            // 
            // registerButton
            // 
            this.registerButton.BackColor = System.Drawing.Color.White;
            this.registerButton.FlatAppearance.BorderSize = 0;
            this.registerButton.Location = new System.Drawing.Point(571, 9);
            this.registerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.registerButton.Name = "btnSetAppTest";
            this.registerButton.Size = new System.Drawing.Size(135, 30);
            this.registerButton.TabIndex = 16;
            this.registerButton.Tag = "###test####";
            this.registerButton.Text = "测试打开程序";
            this.registerButton.UseVisualStyleBackColor = true;
            this.registerButton.Click += new System.EventHandler(this.OpenAppProgram);
            // 
            // verifyButton
            // 
            this.verifyButton.BackColor = System.Drawing.Color.White;
            this.verifyButton.FlatAppearance.BorderSize = 0;
            this.verifyButton.ForeColor = System.Drawing.Color.Maroon;
            this.verifyButton.Location = new System.Drawing.Point(571, 46);
            this.verifyButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.verifyButton.Name = "btnSetAppPath";
            this.verifyButton.Size = new System.Drawing.Size(135, 30);
            this.verifyButton.TabIndex = 15;
            this.verifyButton.Text = "保存程序路径设置";
            this.verifyButton.UseVisualStyleBackColor = true;
            this.verifyButton.Click += new System.EventHandler(this.ChangeAppPath);
            // 
            // licenseCodeBox
            // 
            this.licenseCodeBox.Location = new System.Drawing.Point(8, 38);
            this.licenseCodeBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.licenseCodeBox.MaxLength = 250;
            this.licenseCodeBox.Multiline = true;
            this.licenseCodeBox.Name = "txtSetAppPath";
            this.licenseCodeBox.Size = new System.Drawing.Size(422, 46);
            this.licenseCodeBox.TabIndex = 3;
            // 
            // noticePanel
            // 
            this.noticePanel.Controls.Add(this.copyQuestionsCheck);
            this.noticePanel.Controls.Add(this.unitLogCheck);
            this.noticePanel.Controls.Add(this.backupAnswersCheck);
            this.noticePanel.Controls.Add(this.maxFrameCheck);
            this.noticePanel.Controls.Add(this.moduleButton);
            this.noticePanel.Controls.Add(this.aboutCheckButton);
            this.noticePanel.Location = new System.Drawing.Point(29, 6);
            this.noticePanel.Margin = new System.Windows.Forms.Padding(0);
            this.noticePanel.Name = "panSetData";
            this.noticePanel.Padding = new System.Windows.Forms.Padding(5);
            this.noticePanel.Size = new System.Drawing.Size(721, 44);
            this.noticePanel.TabIndex = 15;
            // 
            // copyQuestionsCheck
            // 
            this.copyQuestionsCheck.AutoSize = true;
            this.copyQuestionsCheck.Checked = true;
            this.copyQuestionsCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.copyQuestionsCheck.Location = new System.Drawing.Point(135, 16);
            this.copyQuestionsCheck.Name = "checkCopy";
            this.copyQuestionsCheck.Size = new System.Drawing.Size(72, 16);
            this.copyQuestionsCheck.TabIndex = 38;
            this.copyQuestionsCheck.Text = "题框复制";
            this.copyQuestionsCheck.UseVisualStyleBackColor = true;
            this.copyQuestionsCheck.CheckedChanged += new System.EventHandler(this.SaveQuesCopyOption);
            // 
            // unitLogCheck
            // 
            this.unitLogCheck.AutoSize = true;
            this.unitLogCheck.Location = new System.Drawing.Point(41, 16);
            this.unitLogCheck.Name = "checkUniLog";
            this.unitLogCheck.Size = new System.Drawing.Size(72, 16);
            this.unitLogCheck.TabIndex = 37;
            this.unitLogCheck.Text = "单元登录";
            this.unitLogCheck.UseVisualStyleBackColor = true;
            this.unitLogCheck.CheckedChanged += new System.EventHandler(this.SaveUnitLogOption);
            // 
            // backupAnswersCheck
            // 
            this.backupAnswersCheck.AutoSize = true;
            this.backupAnswersCheck.Location = new System.Drawing.Point(323, 16);
            this.backupAnswersCheck.Name = "checkBakAns";
            this.backupAnswersCheck.Size = new System.Drawing.Size(72, 16);
            this.backupAnswersCheck.TabIndex = 33;
            this.backupAnswersCheck.Text = "备份答卷";
            this.backupAnswersCheck.UseVisualStyleBackColor = true;
            this.backupAnswersCheck.CheckedChanged += new System.EventHandler(this.SaveBakAnsOption);
            // 
            // maxFrameCheck
            // 
            this.maxFrameCheck.AutoSize = true;
            this.maxFrameCheck.Location = new System.Drawing.Point(229, 16);
            this.maxFrameCheck.Name = "checkMax";
            this.maxFrameCheck.Size = new System.Drawing.Size(72, 16);
            this.maxFrameCheck.TabIndex = 25;
            this.maxFrameCheck.Text = "全屏考试";
            this.maxFrameCheck.UseVisualStyleBackColor = true;
            this.maxFrameCheck.CheckedChanged += new System.EventHandler(this.SaveMaxFrameOption);
            // 
            // moduleButton
            // 
            this.moduleButton.BackColor = System.Drawing.Color.White;
            this.moduleButton.FlatAppearance.BorderSize = 0;
            this.moduleButton.Location = new System.Drawing.Point(442, 8);
            this.moduleButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.moduleButton.Name = "btnSetSub";
            this.moduleButton.Size = new System.Drawing.Size(135, 30);
            this.moduleButton.TabIndex = 20;
            this.moduleButton.Tag = "###test####";
            this.moduleButton.Text = "考试模块设置";
            this.moduleButton.UseVisualStyleBackColor = true;
            this.moduleButton.Click += new System.EventHandler(this.OpenStartupDialog);
            // 
            // aboutCheckButton
            // 
            this.aboutCheckButton.Location = new System.Drawing.Point(590, 8);
            this.aboutCheckButton.Name = "btnDownSelfStu";
            this.aboutCheckButton.Size = new System.Drawing.Size(114, 30);
            this.aboutCheckButton.TabIndex = 14;
            this.aboutCheckButton.Text = "自行下载学生端";
            this.aboutCheckButton.UseVisualStyleBackColor = true;
            this.aboutCheckButton.Click += new System.EventHandler(this.ShowServerStatus);
            // 
            // noticeRichBox
            // 
            this.noticeRichBox.BackColor = System.Drawing.Color.White;
            this.noticeRichBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.noticeRichBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.noticeRichBox.Location = new System.Drawing.Point(36, 290);
            this.noticeRichBox.Name = "richTextReg";
            this.noticeRichBox.ReadOnly = true;
            this.noticeRichBox.Size = new System.Drawing.Size(398, 188);
            this.noticeRichBox.TabIndex = 7;
            this.noticeRichBox.Text = "";
            this.noticeRichBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.OnLinkOpened);
            // 
            // schoolPanel
            // 
            this.schoolPanel.Controls.Add(this.registerCodeBox2);
            this.schoolPanel.Controls.Add(this.autoBroadcastCheck);
            this.schoolPanel.Controls.Add(this.serverPortLabel);
            this.schoolPanel.Controls.Add(this.schoolNameLabel);
            this.schoolPanel.Controls.Add(this.schoolNameBox);
            this.schoolPanel.Controls.Add(this.schoolSaveButton);
            this.schoolPanel.Controls.Add(this.schoolCodeLabel);
            this.schoolPanel.Controls.Add(this.registerCodeBox);
            this.schoolPanel.Controls.Add(this.schoolBindButton);
            this.schoolPanel.Controls.Add(this.schoolHintLabel);
            this.schoolPanel.Location = new System.Drawing.Point(532, 290);
            this.schoolPanel.Name = "panRegGo";
            this.schoolPanel.Size = new System.Drawing.Size(345, 198);
            this.schoolPanel.TabIndex = 6;
            // 
            // registerCodeBox2
            // 
            this.registerCodeBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.registerCodeBox2.ForeColor = System.Drawing.Color.Silver;
            this.registerCodeBox2.Location = new System.Drawing.Point(90, 4);
            this.registerCodeBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.registerCodeBox2.Name = "txtRegKhh";
            this.registerCodeBox2.Size = new System.Drawing.Size(175, 14);
            this.registerCodeBox2.TabIndex = 13;
            this.registerCodeBox2.Tag = "有则填写，没有不填";
            // 
            // autoBroadcastCheck
            // 
            this.autoBroadcastCheck.AutoSize = true;
            this.autoBroadcastCheck.Checked = true;
            this.autoBroadcastCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoBroadcastCheck.Location = new System.Drawing.Point(22, 138);
            this.autoBroadcastCheck.Name = "checkAgreement";
            this.autoBroadcastCheck.Size = new System.Drawing.Size(15, 14);
            this.autoBroadcastCheck.TabIndex = 12;
            this.autoBroadcastCheck.UseVisualStyleBackColor = true;
            // 
            // serverPortLabel
            // 
            this.serverPortLabel.AutoSize = true;
            this.serverPortLabel.Location = new System.Drawing.Point(38, 138);
            this.serverPortLabel.Name = "lblAgreement";
            this.serverPortLabel.Size = new System.Drawing.Size(77, 12);
            this.serverPortLabel.TabIndex = 11;
            this.serverPortLabel.Text = "同意许可协议";
            this.serverPortLabel.Click += new System.EventHandler(this.ShowLicenseAgreement);
            // 
            // schoolNameLabel
            // 
            this.schoolNameLabel.AutoSize = true;
            this.schoolNameLabel.ForeColor = System.Drawing.Color.Red;
            this.schoolNameLabel.Location = new System.Drawing.Point(20, 37);
            this.schoolNameLabel.Name = "label12";
            this.schoolNameLabel.Size = new System.Drawing.Size(53, 12);
            this.schoolNameLabel.TabIndex = 8;
            this.schoolNameLabel.Text = "学校名：";
            // 
            // schoolNameBox
            // 
            this.schoolNameBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.schoolNameBox.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.schoolNameBox.Location = new System.Drawing.Point(79, 32);
            this.schoolNameBox.MaxLength = 20;
            this.schoolNameBox.Name = "txtRegName";
            this.schoolNameBox.Size = new System.Drawing.Size(210, 23);
            this.schoolNameBox.TabIndex = 9;
            this.schoolNameBox.Text = "示例学校(请修改)";
            // 
            // schoolSaveButton
            // 
            this.schoolSaveButton.BackColor = System.Drawing.Color.White;
            this.schoolSaveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.schoolSaveButton.ForeColor = System.Drawing.Color.White;
            this.schoolSaveButton.Location = new System.Drawing.Point(261, 127);
            this.schoolSaveButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.schoolSaveButton.Name = "btnOffline";
            this.schoolSaveButton.Size = new System.Drawing.Size(77, 34);
            this.schoolSaveButton.TabIndex = 7;
            this.schoolSaveButton.Text = "离线注册";
            this.schoolSaveButton.UseVisualStyleBackColor = false;
            this.schoolSaveButton.Click += new System.EventHandler(this.ActivateLicenseCode);
            // 
            // schoolCodeLabel
            // 
            this.schoolCodeLabel.AutoSize = true;
            this.schoolCodeLabel.BackColor = System.Drawing.Color.Transparent;
            this.schoolCodeLabel.Location = new System.Drawing.Point(20, 100);
            this.schoolCodeLabel.Name = "lblEndDay";
            this.schoolCodeLabel.Size = new System.Drawing.Size(0, 12);
            this.schoolCodeLabel.TabIndex = 6;
            // 
            // registerCodeBox
            // 
            this.registerCodeBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.registerCodeBox.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.registerCodeBox.Location = new System.Drawing.Point(79, 61);
            this.registerCodeBox.Name = "txtRegSqm";
            this.registerCodeBox.Size = new System.Drawing.Size(210, 23);
            this.registerCodeBox.TabIndex = 4;
            // 
            // schoolBindButton
            // 
            this.schoolBindButton.Location = new System.Drawing.Point(131, 128);
            this.schoolBindButton.Name = "btnReg";
            this.schoolBindButton.Size = new System.Drawing.Size(119, 33);
            this.schoolBindButton.TabIndex = 0;
            this.schoolBindButton.Text = "确定注册";
            this.schoolBindButton.UseVisualStyleBackColor = true;
            this.schoolBindButton.Click += new System.EventHandler(this.RegisterLicense);
            // 
            // schoolHintLabel
            // 
            this.schoolHintLabel.AutoSize = true;
            this.schoolHintLabel.ForeColor = System.Drawing.Color.Red;
            this.schoolHintLabel.Location = new System.Drawing.Point(20, 66);
            this.schoolHintLabel.Name = "lblRegSqm";
            this.schoolHintLabel.Size = new System.Drawing.Size(53, 12);
            this.schoolHintLabel.TabIndex = 2;
            this.schoolHintLabel.Text = "授权码：";
            // 
            // licenseQrPanel
            // 
            this.licenseQrPanel.Controls.Add(this.repeatPanel);
            this.licenseQrPanel.Controls.Add(this.iconPictureBox);
            this.licenseQrPanel.Controls.Add(this.getLicenseLabel);
            this.licenseQrPanel.Location = new System.Drawing.Point(65, 11);
            this.licenseQrPanel.Name = "panGetZcm";
            this.licenseQrPanel.Size = new System.Drawing.Size(889, 273);
            this.licenseQrPanel.TabIndex = 25;
            // 
            // repeatPanel
            // 
            this.repeatPanel.Controls.Add(this.wxLoginQrPictureBox);
            this.repeatPanel.Controls.Add(this.helpVideoBox);
            this.repeatPanel.Controls.Add(this.realExamLabel);
            this.repeatPanel.Controls.Add(this.homeNoticeLabel);
            this.repeatPanel.Location = new System.Drawing.Point(203, 3);
            this.repeatPanel.Name = "panInitClass";
            this.repeatPanel.Size = new System.Drawing.Size(675, 267);
            this.repeatPanel.TabIndex = 21;
            // 
            // wxLoginQrPictureBox
            // 
            this.wxLoginQrPictureBox.Location = new System.Drawing.Point(16, 11);
            this.wxLoginQrPictureBox.Name = "picPhoneCur";
            this.wxLoginQrPictureBox.Size = new System.Drawing.Size(111, 111);
            this.wxLoginQrPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.wxLoginQrPictureBox.TabIndex = 17;
            this.wxLoginQrPictureBox.TabStop = false;
            // 
            // helpVideoBox
            // 
            this.helpVideoBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.helpVideoBox.Location = new System.Drawing.Point(190, 3);
            this.helpVideoBox.Name = "rTxtPhone";
            this.helpVideoBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.helpVideoBox.Size = new System.Drawing.Size(440, 270);
            this.helpVideoBox.TabIndex = 16;
            this.helpVideoBox.Text = "";
            this.helpVideoBox.Visible = false;
            // 
            // realExamLabel
            // 
            this.realExamLabel.AutoSize = true;
            this.realExamLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.realExamLabel.ForeColor = System.Drawing.Color.Red;
            this.realExamLabel.Location = new System.Drawing.Point(0, 234);
            this.realExamLabel.Name = "lblClassVideo";
            this.realExamLabel.Size = new System.Drawing.Size(191, 12);
            this.realExamLabel.TabIndex = 20;
            this.realExamLabel.Text = "如何创建和加入班级?(点此看视频)";
            this.realExamLabel.Click += new System.EventHandler(this.OpenHelpVideo);
            // 
            // homeNoticeLabel
            // 
            this.homeNoticeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.homeNoticeLabel.ForeColor = System.Drawing.Color.Black;
            this.homeNoticeLabel.Location = new System.Drawing.Point(14, 144);
            this.homeNoticeLabel.Name = "lblPhoneCur";
            this.homeNoticeLabel.Size = new System.Drawing.Size(151, 76);
            this.homeNoticeLabel.TabIndex = 19;
            this.homeNoticeLabel.Text = "班级管理-（请教师绑定微信登录）也可以关注微信公众号（左下角二维码），输入“管理班级”或者“查看成绩”登录";
            this.homeNoticeLabel.Click += new System.EventHandler(this.ShowInfoBox);
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.Location = new System.Drawing.Point(13, 14);
            this.iconPictureBox.Name = "picGetZCM";
            this.iconPictureBox.Size = new System.Drawing.Size(111, 111);
            this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.iconPictureBox.TabIndex = 15;
            this.iconPictureBox.TabStop = false;
            // 
            // getLicenseLabel
            // 
            this.getLicenseLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.getLicenseLabel.ForeColor = System.Drawing.Color.Black;
            this.getLicenseLabel.Location = new System.Drawing.Point(11, 147);
            this.getLicenseLabel.Name = "lblGetKhhSqm";
            this.getLicenseLabel.Size = new System.Drawing.Size(128, 31);
            this.getLicenseLabel.TabIndex = 11;
            this.getLicenseLabel.Text = "点此获取授权码(不能上网可以扫码)";
            this.getLicenseLabel.Click += new System.EventHandler(this.OnTitleClick);
            // 
            // reconnectTimer
            // 
            this.reconnectTimer.Interval = 3000;
            this.reconnectTimer.Tick += new System.EventHandler(this.OnExamGridRefreshTick);
            // 
            // startupTimer
            // 
            this.startupTimer.Interval = 500;
            this.startupTimer.Tick += new System.EventHandler(this.OnStartupTimerTick);
            // 
            // checkTimer
            // 
            this.checkTimer.Interval = 1000;
            this.checkTimer.Tick += new System.EventHandler(this.OnClockTick);
            // 
            // FrmTeacher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1350, 721);
            this.Controls.Add(this.homeSplit);
            this.Name = "FrmTeacher";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "考试练习系统（教师端）";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.homeSplit.Panel1.ResumeLayout(false);
            this.homeSplit.Panel1.PerformLayout();
            this.homeSplit.Panel2.ResumeLayout(false);
            this.homeSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.versionIconPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.mainTabs.ResumeLayout(false);
            this.homeTab.ResumeLayout(false);
            this.homeContentSplit.Panel1.ResumeLayout(false);
            this.homeContentSplit.Panel2.ResumeLayout(false);
            this.homeContentSplit.ResumeLayout(false);
            this.registerPanel.ResumeLayout(false);
            this.registerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weixinQrPictureBox)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            this.toolbarFlowPanel.ResumeLayout(false);
            this.toolbarFlowPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIconPictureBox)).EndInit();
            this.examTab.ResumeLayout(false);
            this.examSplit.Panel1.ResumeLayout(false);
            this.examSplit.Panel1.PerformLayout();
            this.examSplit.Panel2.ResumeLayout(false);
            this.examSplit.ResumeLayout(false);
            this.examOptionsGroup.ResumeLayout(false);
            this.examOptionsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.examGrid)).EndInit();
            this.pageContextMenu.ResumeLayout(false);
            this.practiceTab.ResumeLayout(false);
            this.practiceSplit.Panel1.ResumeLayout(false);
            this.practiceSplit.Panel2.ResumeLayout(false);
            this.practiceSplit.ResumeLayout(false);
            this.pathGroup.ResumeLayout(false);
            this.pathGroup.PerformLayout();
            this.forcePanel.ResumeLayout(false);
            this.forcePanel.PerformLayout();
            this.randomPanel.ResumeLayout(false);
            this.randomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.practiceGrid)).EndInit();
            this.reportTab.ResumeLayout(false);
            this.reportSplit.Panel1.ResumeLayout(false);
            this.reportSplit.Panel2.ResumeLayout(false);
            this.reportSplit.ResumeLayout(false);
            this.serverGroup.ResumeLayout(false);
            this.serverGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportCountInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportGrid)).EndInit();
            this.fileContextMenu.ResumeLayout(false);
            this.payTab.ResumeLayout(false);
            this.payOuterSplit.Panel1.ResumeLayout(false);
            this.payOuterSplit.Panel2.ResumeLayout(false);
            this.payOuterSplit.ResumeLayout(false);
            this.payInnerSplit.Panel1.ResumeLayout(false);
            this.payInnerSplit.Panel2.ResumeLayout(false);
            this.payInnerSplit.ResumeLayout(false);
            this.paySideSplit.Panel1.ResumeLayout(false);
            this.paySideSplit.Panel2.ResumeLayout(false);
            this.paySideSplit.ResumeLayout(false);
            this.payMainSplit.Panel1.ResumeLayout(false);
            this.payMainSplit.Panel1.PerformLayout();
            this.payMainSplit.Panel2.ResumeLayout(false);
            this.payMainSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bankGrid)).EndInit();
            this.payDetailSplit.Panel1.ResumeLayout(false);
            this.payDetailSplit.Panel1.PerformLayout();
            this.payDetailSplit.Panel2.ResumeLayout(false);
            this.payDetailSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.examGrid2)).EndInit();
            this.payFormSplit.Panel1.ResumeLayout(false);
            this.payFormSplit.Panel1.PerformLayout();
            this.payFormSplit.Panel2.ResumeLayout(false);
            this.payFormSplit.Panel2.PerformLayout();
            this.payFormSplit.ResumeLayout(false);
            this.payBottomSplit.Panel1.ResumeLayout(false);
            this.payBottomSplit.Panel2.ResumeLayout(false);
            this.payBottomSplit.Panel2.PerformLayout();
            this.payBottomSplit.ResumeLayout(false);
            this.payListSplit.Panel1.ResumeLayout(false);
            this.payListSplit.Panel1.PerformLayout();
            this.payListSplit.Panel2.ResumeLayout(false);
            this.payListSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.currentPaperGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.payListGrid)).EndInit();
            this.settingsTab.ResumeLayout(false);
            this.settingsSplit.Panel1.ResumeLayout(false);
            this.settingsSplit.Panel2.ResumeLayout(false);
            this.settingsSplit.ResumeLayout(false);
            this.aboutPanel.ResumeLayout(false);
            this.aboutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aboutQrPictureBox)).EndInit();
            this.pathPanel.ResumeLayout(false);
            this.pathPanel.PerformLayout();
            this.optionsPanel.ResumeLayout(false);
            this.optionsPanel.PerformLayout();
            this.licensePanel.ResumeLayout(false);
            this.licensePanel.PerformLayout();
            this.noticePanel.ResumeLayout(false);
            this.noticePanel.PerformLayout();
            this.schoolPanel.ResumeLayout(false);
            this.schoolPanel.PerformLayout();
            this.licenseQrPanel.ResumeLayout(false);
            this.licenseQrPanel.PerformLayout();
            this.repeatPanel.ResumeLayout(false);
            this.repeatPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wxLoginQrPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

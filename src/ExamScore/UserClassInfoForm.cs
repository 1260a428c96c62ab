/*
 * Shows a form whose two embedded browsers load a user page and a score page built from a
 * per-machine user code, while its other tabs turn those URLs, and per-exam or per-unit score
 * URLs, into QR images. The constructor fills the exam and unit grids from lists held in
 * AppCore.AppConfig, then works out userCode, and only then calls LoadUserPages, because every URL
 * embeds that code. Clicking a grid's button column builds a submitscore URL, draws it as a QR
 * image and keeps it in the picture box's Tag, where the picture's click handler reads it back.
 * CheckSubmitResult runs after each browser load, after a refresh and on closing, and writes local
 * files once either page's text contains a fixed marker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ExamScore
{
    public class UserClassInfoForm:Form
    {
        /// <summary>
        /// Identifier embedded in every URL this form builds; it is set once in the constructor and
        /// read by LoadUserPages, both score-button handlers and CheckSubmitResult.
        /// </summary>
        private string userCode;

        #region 设计器生成代码

        private global::System.ComponentModel.IContainer components;

        private global::System.Windows.Forms.TabControl tabControl1;

        private global::System.Windows.Forms.TabPage tabPage1;

        private global::System.Windows.Forms.TabPage tabPage2;

        private global::System.Windows.Forms.TabPage tabPage3;

        private global::System.Windows.Forms.TabPage tabPage4;

        private global::System.Windows.Forms.WebBrowser webBUser;

        private global::System.Windows.Forms.WebBrowser webBScore;

        private global::System.Windows.Forms.RichTextBox richTextBox1;

        private global::System.Windows.Forms.PictureBox picUser;

        private global::System.Windows.Forms.PictureBox picSubmitScore;

        private global::System.Windows.Forms.SplitContainer splitContainer1;

        private global::System.Windows.Forms.RichTextBox richTextBox2;

        private global::System.Windows.Forms.Label lblExamInfo;

        private global::System.Windows.Forms.Label label3;

        private global::System.Windows.Forms.Label label2;

        private global::System.Windows.Forms.PictureBox picScoreList;

        private global::System.Windows.Forms.SplitContainer splitConMain;

        private global::System.Windows.Forms.Button button2;

        private global::System.Windows.Forms.Button button1;

        private global::System.Windows.Forms.Label label1;

        private global::System.Windows.Forms.TabPage tabPage5;

        private global::System.Windows.Forms.SplitContainer splitUnit;

        private global::System.Windows.Forms.SplitContainer splitConUnitList;

        private global::System.Windows.Forms.DataGridView dGridUnitList;

        private global::System.Windows.Forms.Label label5;

        private global::System.Windows.Forms.Label lblUnitInfo;

        private global::System.Windows.Forms.PictureBox picUnitScore;

        private global::System.Windows.Forms.DataGridView dGridUnitDetail;

        private global::System.Windows.Forms.DataGridView dGridExamList;

        #endregion

        public UserClassInfoForm()
        {
            InitializeComponent();
            this.Icon = AppCore.AppConfig.GetIcon();

            this.InitExamGrid(); // ********* 考场功能
            this.InitUnitGrid(); // ********* 单元功能

            // userCode starts as the machine record's pcNumZcm. When the ActivationChecker digit
            // summary of that value begins with the product code (IndexOf returns 0), the result
            // of ReadMachineKey is appended. CheckSubmitResult repeats the same test.
            this.userCode = AppCore.AppConfig.GetPcRecord().pcNumZcm;
            if (new Domain.ActivationChecker().BuildDigitSummary(AppCore.AppConfig.GetPcRecord().pcNumZcm).IndexOf(AppCore.AppConfig.GetProductCode()) == 0)
            {
                this.userCode = AppCore.AppConfig.GetPcRecord().pcNumZcm + new Domain.ActivationChecker().ReadMachineKey();
            }


            // Must follow the userCode assignment, since both page URLs and their QR images are
            // built from it.
            this.LoadUserPages();
        }
        private void LoadUserPages()
        {
            // Both URLs share one query suffix from fde, so the two pages differ only in their
            // path segment, loguser or userscore.
            string text = "?r=" + (new dn.StringHelper()).fde();
            string url = AppCore.AppConfig.GetAltHomeUrl() + "User/loguser/" + this.userCode + text;
            string url2 = AppCore.AppConfig.GetAltHomeUrl() + "User/userscore/" + this.userCode + text;
            this.webBUser.Navigate(url);
            this.webBScore.Navigate(url2);

            // The QR images encode exactly the URLs loaded into the browsers, with 150 passed to
            // CreateQrCode for both.
            this.picUser.Image = (new App.Barcodes.BarcodeHelper()).CreateQrCode(url, 150);
            this.picScoreList.Image = (new App.Barcodes.BarcodeHelper()).CreateQrCode(url2, 150);
            // Replaces the shorter designer text in richTextBox2 each time the pages load,
            // including on refresh.
            this.richTextBox2.Text = "当您的电脑不能上网，或者网络状况不好时，或者没有自动提交成功时，\r\n都可以用手机扫码来提交您的练习成绩。\r\n若有网也可以点击二维码手动提交。\r\n\r\n常用的扫码APP有：QQ、UC浏览器、小米浏览器、微信等。";
        }

        private void InitExamGrid()
        {
            // A missing exam list is replaced by an empty one stored back into AppConfig, so the
            // grid binds to the list AppConfig holds and shows no rows instead of failing.
            if (AppCore.AppConfig.GetExamInfos() == null)
            {
                AppCore.AppConfig.SetExamInfos(new List<Exercises.ExerciseRecord>());
            }
            this.dGridExamList.DataSource = AppCore.AppConfig.GetExamInfos();
            this.dGridExamList.Visible = true;
            for (int i = 0; i < this.dGridExamList.ColumnCount; i++)
            {
                this.dGridExamList.Columns[i].Visible = false;
            }
            this.dGridExamList.Columns["eName"].Visible = true;
            // In Fill mode the weights are relative: with 18, 28, 12 and the button column's 20
            // (total 78), the name column takes about 23% of the width.
            this.dGridExamList.Columns["eName"].FillWeight = 18f;
            this.dGridExamList.Columns["eName"].HeaderText = "考场名称";
            this.dGridExamList.Columns["eLastTime"].Visible = true;
            this.dGridExamList.Columns["eLastTime"].FillWeight = 28f;
            this.dGridExamList.Columns["eLastTime"].HeaderText = "最后答题时间";
            this.dGridExamList.Columns["eGoodScore"].Visible = true;
            this.dGridExamList.Columns["eGoodScore"].FillWeight = 12f;
            this.dGridExamList.Columns["eGoodScore"].HeaderText = "成绩";
            // Added after the hiding loop, so this unbound button column stays visible, and every
            // row shows the same fixed button text.
            DataGridViewButtonColumn dataGridViewButtonColumn = new DataGridViewButtonColumn();
            dataGridViewButtonColumn.FillWeight = 20f;
            dataGridViewButtonColumn.HeaderText = "二维码";
            dataGridViewButtonColumn.UseColumnTextForButtonValue = true;
            dataGridViewButtonColumn.Text = "生成二维码";
            this.dGridExamList.Columns.Add(dataGridViewButtonColumn);
        }

        private void dGridExamList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            // RowIndex is -1 for header clicks, which are ignored; only cells in the button column
            // react.
            if (e.RowIndex >= 0)
            {
                if (dataGridView.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
                {
                    // The exam tag is EXAM plus one more than fcl of the row's Number cell; if
                    // that call gives 2, the tag is EXAM3.
                    string eClass = "EXAM" + (dn.StringHelper.fcl(dataGridView.Rows[e.RowIndex].Cells["Number"].Value) + 1).ToString();
                    double num = dn.StringHelper.fck(dataGridView.Rows[e.RowIndex].Cells["eGoodScore"].Value);
                    // The score is scaled by 100 and converted to an integer: a score of 0.85
                    // becomes 85, so the URL ends in _EXAM3_85 for the example above.
                    string text = Convert.ToInt32(num * 100.0).ToString();
                    this.lblExamInfo.Text = "当前：" + dataGridView.Rows[e.RowIndex].Cells["eName"].Value + "," + num;
                    string text2 = AppCore.AppConfig.GetAltHomeUrl() + "User/submitscore/" + this.userCode + "_" + eClass + "_" + text;
                    this.picSubmitScore.Image = (new App.Barcodes.BarcodeHelper()).CreateQrCode(text2, 150);
                    // The URL is kept in Tag so picSubmitScore_Click can open it. Until the first
                    // button click, Tag stays null and clicking the picture does nothing.
                    this.picSubmitScore.Tag = text2;
                }
            }
        }
        private void InitUnitGrid()
        {
            // A missing unit list is filled from ItemSource.GetClassItems and stored in AppConfig
            // before binding.
            if (AppCore.AppConfig.GetRecords() == null) { AppCore.AppConfig.SetRecords((new Catalog.ItemSource()).GetClassItems()); }
            this.dGridUnitList.DataSource = AppCore.AppConfig.GetRecords();
            for (int i = 0; i < this.dGridUnitList.ColumnCount; i++)
                this.dGridUnitList.Columns[i].Visible = false;
            this.dGridUnitList.Columns["uName"].Visible = true;
            this.dGridUnitList.Columns["uName"].HeaderText = "单元列表";
            // Loads the detail grid for kind 0 only when it has no data source yet; later kinds
            // come from row clicks in the unit list.
            if (this.dGridUnitDetail.DataSource == null) { this.LoadUnitDetail(0); }
            this.dGridUnitDetail.Visible = true;
        }
        private void LoadUnitDetail(int eClass)
        {
            // A null result from GetItemsForKind becomes an empty list, so the detail grid still
            // gets a data source.
            List<App.Exam.Progress.ProgressRecord> list = Catalog.ItemSource.GetItemsForKind(eClass); if (list == null) { list = new List<App.Exam.Progress.ProgressRecord>(); }
            this.dGridUnitDetail.DataSource = list;
            for (int i = 0; i < this.dGridUnitDetail.ColumnCount; i++) { this.dGridUnitDetail.Columns[i].Visible = false; }
            this.dGridUnitDetail.Columns["uName"].Visible = true;
            this.dGridUnitDetail.Columns["uName"].FillWeight = 26f;
            this.dGridUnitDetail.Columns["uName"].HeaderText = "单元名称";
            this.dGridUnitDetail.Columns["eLastTime"].Visible = true;
            this.dGridUnitDetail.Columns["eLastTime"].FillWeight = 26f;
            this.dGridUnitDetail.Columns["eLastTime"].HeaderText = "最后练习时间";
            this.dGridUnitDetail.Columns["eGoodScore"].Visible = true;
            this.dGridUnitDetail.Columns["eGoodScore"].FillWeight = 10f;
            this.dGridUnitDetail.Columns["eGoodScore"].HeaderText = "成绩";
            DataGridViewButtonColumn dataGridViewButtonColumn = new DataGridViewButtonColumn();
            dataGridViewButtonColumn.FillWeight = 16f;
            dataGridViewButtonColumn.HeaderText = "二维码";
            dataGridViewButtonColumn.UseColumnTextForButtonValue = true;
            dataGridViewButtonColumn.Text = "生成二维码";
            this.dGridUnitDetail.Columns.Add(dataGridViewButtonColumn);
        }

        private void dGridUnitList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            if (e.RowIndex >= 0)
            {
                // Any cell in a unit row, not only a button, reloads the detail grid for the kind
                // fcl returns from the row's Number cell. It also sets the status text from the
                // row's uClass cell.
                int @class = dn.StringHelper.fcl(dataGridView.Rows[e.RowIndex].Cells["Number"].Value);
                this.LoadUnitDetail(@class);
                AppCore.AppConfig.SetStatusText(dn.StringHelper.fcn(dataGridView.Rows[e.RowIndex].Cells["uClass"].Value));
            }
        }

        private void dGridUnitDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            if (e.RowIndex >= 0)
            {
                DataGridViewColumn dataGridViewColumn = dataGridView.Columns[e.ColumnIndex];
                if (dataGridViewColumn is DataGridViewButtonColumn)
                {
                    // The unit tag is UNIT, then far applied to the uClass text with argument 1, a
                    // dash, and one more than fcl of AttemptNumber taken mod 1000. An attempt
                    // value of 999 gives 1000 % 1000 = 0, so the tag ends in -0. A null uClass
                    // cell throws at ToString.
                    string uNo = "UNIT" + dn.StringHelper.far(dataGridView.Rows[e.RowIndex].Cells["uClass"].Value.ToString(), 1) + '-' + (dn.StringHelper.fcl(dataGridView.Rows[e.RowIndex].Cells["AttemptNumber"].Value) + 1) % 1000;
                    double num = dn.StringHelper.fck(dataGridView.Rows[e.RowIndex].Cells["eGoodScore"].Value);
                    string text = Convert.ToInt32(num * 100.0).ToString();
                    this.lblUnitInfo.Text = "当前：" + uNo + "," + num;
                    string text2 = AppCore.AppConfig.GetAltHomeUrl() + "User/submitscore/" + this.userCode + "_" + uNo + "_" + text;
                    this.picUnitScore.Image = (new App.Barcodes.BarcodeHelper()).CreateQrCode(text2, 150);
                    // Kept for picUnitScore_Click, the same way the exam tab keeps its URL.
                    this.picUnitScore.Tag = text2;
                }
            }
        }
        private void UserClassInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs the marker check one last time on whatever pages the browsers hold at closing;
            // closing is never cancelled here.
            this.CheckSubmitResult();
        }

        private void CheckSubmitResult()
        {
            // Each page's text is trimmed, passed through fbg and lowercased before the search, so
            // any letter case of the marker in that processed text matches.
            string text = dn.StringHelper.fbg(this.webBUser.DocumentText.Trim());
            text = text.ToLower();
            string text2 = this.webBScore.DocumentText;
            text2 = dn.StringHelper.fbg(text2.Trim());
            text2 = text2.ToLower();
            // A marker in either page is enough. The text auto is then written to the submit path
            // in GB2312. When the same activation test as in the constructor passes, userCode is
            // also written to the subject order path.
            if (text.IndexOf("zxrdsuccess") >= 0 || text2.IndexOf("zxrdsuccess") >= 0)
            {
                FileIO.FileHelper.WriteTextFile((new AppFiles.AppFilePaths()).GetSubmitPath(), "auto", "GB2312");
                if (new Domain.ActivationChecker().BuildDigitSummary(AppCore.AppConfig.GetPcRecord().pcNumZcm).IndexOf(AppCore.AppConfig.GetProductCode()) == 0)
                {
                    FileIO.FileHelper.WriteTextFile((new AppFiles.AppFilePaths()).GetSubjectOrderPath(), this.userCode, "GB2312");
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Rebuilds and re-navigates both URLs, then reloads. WebBrowser navigation is
            // asynchronous, so this check sees the text the browsers hold right now, and the
            // DocumentCompleted handlers check again once the pages arrive.
            this.LoadUserPages();
            this.webBUser.Refresh();
            this.webBScore.Refresh();
            this.CheckSubmitResult();
        }

        /// <summary>
        /// Each finished load of either page triggers the same marker check.
        /// </summary>
        private void webBUser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            this.CheckSubmitResult();
        }

        private void webBScore_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            this.CheckSubmitResult();
        }

        private void picSubmitScore_Click(object sender, EventArgs e)
        {
            if (this.picSubmitScore.Tag == null)
            {
                return;
            }
            // The stored URL is passed to a new WebBrowseForm, which is shown and at once hidden,
            // so it does not stay on screen.
            Preview2.WebBrowseForm hb = new Preview2.WebBrowseForm(this.picSubmitScore.Tag.ToString());
            hb.Show();
            hb.Hide();
        }

        private void picUnitScore_Click(object sender, EventArgs e)
        {
            if (this.picUnitScore.Tag == null)
            {
                return;
            }
            Preview2.WebBrowseForm hb = new Preview2.WebBrowseForm(this.picUnitScore.Tag.ToString());
            hb.Show();
            hb.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only when called through Dispose() and when it
            // exists, then lets the base Form release its controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top strip with refresh and close buttons, and a five-tab control.
        /// The first two tabs hold the browsers, the third the two page QR codes, the fourth the
        /// exam grid beside its QR panel, and the fifth the unit list, unit QR panel and detail
        /// grid. It also wires every event handler above. The exam and detail grids start hidden
        /// until InitExamGrid and InitUnitGrid show them.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle5 = new DataGridViewCellStyle();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.webBUser = new WebBrowser();
            this.tabPage2 = new TabPage();
            this.webBScore = new WebBrowser();
            this.tabPage3 = new TabPage();
            this.label3 = new Label();
            this.label2 = new Label();
            this.picScoreList = new PictureBox();
            this.picUser = new PictureBox();
            this.richTextBox1 = new RichTextBox();
            this.tabPage4 = new TabPage();
            this.splitContainer1 = new SplitContainer();
            this.lblExamInfo = new Label();
            this.richTextBox2 = new RichTextBox();
            this.picSubmitScore = new PictureBox();
            this.dGridExamList = new DataGridView();
            this.tabPage5 = new TabPage();
            this.splitUnit = new SplitContainer();
            this.splitConUnitList = new SplitContainer();
            this.dGridUnitList = new DataGridView();
            this.label5 = new Label();
            this.lblUnitInfo = new Label();
            this.picUnitScore = new PictureBox();
            this.dGridUnitDetail = new DataGridView();
            this.splitConMain = new SplitContainer();
            this.button2 = new Button();
            this.button1 = new Button();
            this.label1 = new Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((ISupportInitialize)(this.picScoreList)).BeginInit();
            ((ISupportInitialize)(this.picUser)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.picSubmitScore)).BeginInit();
            ((ISupportInitialize)(this.dGridExamList)).BeginInit();
            this.tabPage5.SuspendLayout();
            this.splitUnit.Panel1.SuspendLayout();
            this.splitUnit.Panel2.SuspendLayout();
            this.splitUnit.SuspendLayout();
            this.splitConUnitList.Panel1.SuspendLayout();
            this.splitConUnitList.Panel2.SuspendLayout();
            this.splitConUnitList.SuspendLayout();
            ((ISupportInitialize)(this.dGridUnitList)).BeginInit();
            ((ISupportInitialize)(this.picUnitScore)).BeginInit();
            ((ISupportInitialize)(this.dGridUnitDetail)).BeginInit();
            this.splitConMain.Panel1.SuspendLayout();
            this.splitConMain.Panel2.SuspendLayout();
            this.splitConMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(654, 696);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.webBUser);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(646, 670);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "个人信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // webBUser
            // 
            this.webBUser.Dock = DockStyle.Fill;
            this.webBUser.Location = new Point(3, 3);
            this.webBUser.MinimumSize = new Size(20, 20);
            this.webBUser.Name = "webBUser";
            this.webBUser.Size = new Size(640, 664);
            this.webBUser.TabIndex = 0;
            this.webBUser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBUser_DocumentCompleted);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.webBScore);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(605, 670);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "我提交成功的成绩";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // webBScore
            // 
            this.webBScore.Dock = DockStyle.Fill;
            this.webBScore.Location = new Point(3, 3);
            this.webBScore.MinimumSize = new Size(20, 20);
            this.webBScore.Name = "webBScore";
            this.webBScore.Size = new Size(599, 664);
            this.webBScore.TabIndex = 1;
            this.webBScore.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBScore_DocumentCompleted);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label3);
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.picScoreList);
            this.tabPage3.Controls.Add(this.picUser);
            this.tabPage3.Controls.Add(this.richTextBox1);
            this.tabPage3.Location = new Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(605, 670);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "手动编辑个人信息";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = Color.Red;
            this.label3.Location = new Point(271, 192);
            this.label3.Name = "label3";
            this.label3.Size = new Size(133, 14);
            this.label3.TabIndex = 13;
            this.label3.Text = "查询个人提交的成绩";
            // 
            // Label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = Color.Red;
            this.label2.Location = new Point(48, 192);
            this.label2.Name = "Label2";
            this.label2.Size = new Size(133, 14);
            this.label2.TabIndex = 12;
            this.label2.Text = "查询或编辑个人信息";
            // 
            // picScoreList
            // 
            this.picScoreList.Cursor = Cursors.Default;
            this.picScoreList.Location = new Point(273, 46);
            this.picScoreList.Margin = new Padding(3, 4, 3, 4);
            this.picScoreList.Name = "picScoreList";
            this.picScoreList.Size = new Size(111, 111);
            this.picScoreList.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picScoreList.TabIndex = 11;
            this.picScoreList.TabStop = false;
            // 
            // picUser
            // 
            this.picUser.Cursor = Cursors.Default;
            this.picUser.Location = new Point(50, 46);
            this.picUser.Margin = new Padding(3, 4, 3, 4);
            this.picUser.Name = "picUser";
            this.picUser.Size = new Size(111, 111);
            this.picUser.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picUser.TabIndex = 10;
            this.picUser.TabStop = false;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = Color.White;
            this.richTextBox1.BorderStyle = BorderStyle.None;
            this.richTextBox1.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.richTextBox1.Location = new Point(23, 282);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new Size(466, 134);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "当您的电脑不能上网，或者网络状况不好时，可以用手机扫码来编辑您的个人信息。\n这里的个人信息供您任课教师检查您的练习成绩使用。\n常用的扫码APP有：微信、QQ、UC浏览器、小米浏览器等。\n一般主流的APP在右上角都有扫码工具。";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.splitContainer1);
            this.tabPage4.Location = new Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new Size(605, 670);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "手动提交考场成绩";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lblExamInfo);
            this.splitContainer1.Panel1.Controls.Add(this.richTextBox2);
            this.splitContainer1.Panel1.Controls.Add(this.picSubmitScore);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dGridExamList);
            this.splitContainer1.Size = new Size(599, 664);
            this.splitContainer1.SplitterDistance = 189;
            this.splitContainer1.TabIndex = 11;
            // 
            // lblExamInfo
            // 
            this.lblExamInfo.AutoSize = true;
            this.lblExamInfo.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblExamInfo.ForeColor = Color.Red;
            this.lblExamInfo.Location = new Point(23, 167);
            this.lblExamInfo.Name = "lblExamInfo";
            this.lblExamInfo.Size = new Size(133, 14);
            this.lblExamInfo.TabIndex = 12;
            this.lblExamInfo.Text = "当前练习名称，成绩";
            // 
            // richTextBox2
            // 
            this.richTextBox2.BackColor = Color.White;
            this.richTextBox2.BorderStyle = BorderStyle.None;
            this.richTextBox2.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.richTextBox2.Location = new Point(5, 235);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.ReadOnly = true;
            this.richTextBox2.Size = new Size(177, 289);
            this.richTextBox2.TabIndex = 11;
            this.richTextBox2.Text = "当您的电脑不能上网，或者网络状况不好时，或者没有自动提交成功时，";
            // 
            // picSubmitScore
            // 
            this.picSubmitScore.Cursor = Cursors.Hand;
            this.picSubmitScore.Location = new Point(18, 23);
            this.picSubmitScore.Margin = new Padding(3, 4, 3, 4);
            this.picSubmitScore.Name = "picSubmitScore";
            this.picSubmitScore.Size = new Size(130, 130);
            this.picSubmitScore.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picSubmitScore.TabIndex = 10;
            this.picSubmitScore.TabStop = false;
            this.picSubmitScore.Click += new EventHandler(this.picSubmitScore_Click);
            // 
            // dGridExamList
            // 
            this.dGridExamList.AllowUserToAddRows = false;
            this.dGridExamList.AllowUserToDeleteRows = false;
            cellStyle.Padding = new Padding(3, 0, 3, 0);
            this.dGridExamList.AlternatingRowsDefaultCellStyle = cellStyle;
            this.dGridExamList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridExamList.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dGridExamList.BackgroundColor = Color.White;
            this.dGridExamList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dGridExamList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridExamList.Dock = DockStyle.Fill;
            this.dGridExamList.GridColor = Color.CornflowerBlue;
            this.dGridExamList.Location = new Point(0, 0);
            this.dGridExamList.Margin = new Padding(3, 4, 3, 4);
            this.dGridExamList.MultiSelect = false;
            this.dGridExamList.Name = "dGridExamList";
            this.dGridExamList.ReadOnly = true;
            this.dGridExamList.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dGridExamList.RowHeadersVisible = false;
            this.dGridExamList.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            cellStyle1.Padding = new Padding(3, 0, 3, 0);
            this.dGridExamList.RowsDefaultCellStyle = cellStyle1;
            this.dGridExamList.RowTemplate.Height = 23;
            this.dGridExamList.ScrollBars = ScrollBars.Vertical;
            this.dGridExamList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dGridExamList.Size = new Size(406, 664);
            this.dGridExamList.TabIndex = 8;
            this.dGridExamList.Visible = false;
            this.dGridExamList.CellClick += new DataGridViewCellEventHandler(this.dGridExamList_CellClick);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.splitUnit);
            this.tabPage5.Location = new Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new Size(605, 670);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "手动提交单元成绩";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // splitUnit
            // 
            this.splitUnit.Dock = DockStyle.Fill;
            this.splitUnit.FixedPanel = FixedPanel.Panel1;
            this.splitUnit.ForeColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.splitUnit.IsSplitterFixed = true;
            this.splitUnit.Location = new Point(0, 0);
            this.splitUnit.Name = "splitUnit";
            // 
            // splitUnit.Panel1
            // 
            this.splitUnit.Panel1.Controls.Add(this.splitConUnitList);
            // 
            // splitUnit.Panel2
            // 
            this.splitUnit.Panel2.BackgroundImage = global::ZalneVik.Properties.Resources.exambak;
            this.splitUnit.Panel2.BackgroundImageLayout = ImageLayout.Center;
            this.splitUnit.Panel2.Controls.Add(this.dGridUnitDetail);
            this.splitUnit.Size = new Size(605, 670);
            this.splitUnit.SplitterDistance = 169;
            this.splitUnit.SplitterWidth = 5;
            this.splitUnit.TabIndex = 1;
            // 
            // splitConUnitList
            // 
            this.splitConUnitList.Dock = DockStyle.Fill;
            this.splitConUnitList.FixedPanel = FixedPanel.Panel2;
            this.splitConUnitList.IsSplitterFixed = true;
            this.splitConUnitList.Location = new Point(0, 0);
            this.splitConUnitList.Margin = new Padding(0);
            this.splitConUnitList.Name = "splitConUnitList";
            this.splitConUnitList.Orientation = Orientation.Horizontal;
            // 
            // splitConUnitList.Panel1
            // 
            this.splitConUnitList.Panel1.Controls.Add(this.dGridUnitList);
            // 
            // splitConUnitList.Panel2
            // 
            this.splitConUnitList.Panel2.Controls.Add(this.label5);
            this.splitConUnitList.Panel2.Controls.Add(this.lblUnitInfo);
            this.splitConUnitList.Panel2.Controls.Add(this.picUnitScore);
            this.splitConUnitList.Size = new Size(169, 670);
            this.splitConUnitList.SplitterDistance = 442;
            this.splitConUnitList.TabIndex = 9;
            // 
            // dGridUnitList
            // 
            this.dGridUnitList.AllowUserToAddRows = false;
            this.dGridUnitList.AllowUserToDeleteRows = false;
            cellStyle2.Padding = new Padding(3);
            this.dGridUnitList.AlternatingRowsDefaultCellStyle = cellStyle2;
            this.dGridUnitList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridUnitList.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dGridUnitList.BackgroundColor = Color.White;
            this.dGridUnitList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dGridUnitList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridUnitList.ColumnHeadersVisible = false;
            this.dGridUnitList.Dock = DockStyle.Fill;
            this.dGridUnitList.GridColor = Color.White;
            this.dGridUnitList.Location = new Point(0, 0);
            this.dGridUnitList.Margin = new Padding(3, 4, 3, 4);
            this.dGridUnitList.MultiSelect = false;
            this.dGridUnitList.Name = "dGridUnitList";
            this.dGridUnitList.ReadOnly = true;
            this.dGridUnitList.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dGridUnitList.RowHeadersVisible = false;
            this.dGridUnitList.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            cellStyle3.Padding = new Padding(3);
            this.dGridUnitList.RowsDefaultCellStyle = cellStyle3;
            this.dGridUnitList.RowTemplate.DefaultCellStyle.ForeColor = Color.MidnightBlue;
            this.dGridUnitList.RowTemplate.DividerHeight = 5;
            this.dGridUnitList.RowTemplate.Height = 32;
            this.dGridUnitList.RowTemplate.ReadOnly = true;
            this.dGridUnitList.RowTemplate.Resizable = DataGridViewTriState.True;
            this.dGridUnitList.ScrollBars = ScrollBars.Vertical;
            this.dGridUnitList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dGridUnitList.Size = new Size(169, 442);
            this.dGridUnitList.TabIndex = 8;
            this.dGridUnitList.CellClick += new DataGridViewCellEventHandler(this.dGridUnitList_CellClick);
            // 
            // label5
            // 
            this.label5.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = SystemColors.ActiveCaptionText;
            this.label5.Location = new Point(16, 178);
            this.label5.Name = "label5";
            this.label5.Size = new Size(133, 41);
            this.label5.TabIndex = 15;
            this.label5.Text = "网络不好的用户请扫码提交成绩";
            // 
            // lblUnitInfo
            // 
            this.lblUnitInfo.AutoSize = true;
            this.lblUnitInfo.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblUnitInfo.ForeColor = Color.Red;
            this.lblUnitInfo.Location = new Point(16, 154);
            this.lblUnitInfo.Name = "lblUnitInfo";
            this.lblUnitInfo.Size = new Size(133, 14);
            this.lblUnitInfo.TabIndex = 14;
            this.lblUnitInfo.Text = "当前练习名称，成绩";
            // 
            // picUnitScore
            // 
            this.picUnitScore.Cursor = Cursors.Hand;
            this.picUnitScore.Location = new Point(19, 13);
            this.picUnitScore.Margin = new Padding(3, 4, 3, 4);
            this.picUnitScore.Name = "picUnitScore";
            this.picUnitScore.Size = new Size(130, 130);
            this.picUnitScore.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picUnitScore.TabIndex = 13;
            this.picUnitScore.TabStop = false;
            this.picUnitScore.Click += new EventHandler(this.picUnitScore_Click);
            // 
            // dGridUnitDetail
            // 
            this.dGridUnitDetail.AllowUserToAddRows = false;
            this.dGridUnitDetail.AllowUserToDeleteRows = false;
            cellStyle4.Padding = new Padding(3, 0, 3, 0);
            this.dGridUnitDetail.AlternatingRowsDefaultCellStyle = cellStyle4;
            this.dGridUnitDetail.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridUnitDetail.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dGridUnitDetail.BackgroundColor = Color.White;
            this.dGridUnitDetail.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dGridUnitDetail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridUnitDetail.Dock = DockStyle.Fill;
            this.dGridUnitDetail.GridColor = Color.CornflowerBlue;
            this.dGridUnitDetail.Location = new Point(0, 0);
            this.dGridUnitDetail.Margin = new Padding(3, 4, 3, 4);
            this.dGridUnitDetail.MultiSelect = false;
            this.dGridUnitDetail.Name = "dGridUnitDetail";
            this.dGridUnitDetail.ReadOnly = true;
            this.dGridUnitDetail.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dGridUnitDetail.RowHeadersVisible = false;
            this.dGridUnitDetail.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            cellStyle5.Padding = new Padding(3, 0, 3, 0);
            this.dGridUnitDetail.RowsDefaultCellStyle = cellStyle5;
            this.dGridUnitDetail.RowTemplate.Height = 23;
            this.dGridUnitDetail.ScrollBars = ScrollBars.Vertical;
            this.dGridUnitDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dGridUnitDetail.Size = new Size(431, 670);
            this.dGridUnitDetail.TabIndex = 9;
            this.dGridUnitDetail.Visible = false;
            this.dGridUnitDetail.CellClick += new DataGridViewCellEventHandler(this.dGridUnitDetail_CellClick);
            // 
            // splitConMain
            // 
            this.splitConMain.Dock = DockStyle.Fill;
            this.splitConMain.FixedPanel = FixedPanel.Panel1;
            this.splitConMain.IsSplitterFixed = true;
            this.splitConMain.Location = new Point(0, 0);
            this.splitConMain.Name = "splitConMain";
            this.splitConMain.Orientation = Orientation.Horizontal;
            // 
            // splitConMain.Panel1
            // 
            this.splitConMain.Panel1.Controls.Add(this.button2);
            this.splitConMain.Panel1.Controls.Add(this.button1);
            this.splitConMain.Panel1.Controls.Add(this.label1);
            // 
            // splitConMain.Panel2
            // 
            this.splitConMain.Panel2.Controls.Add(this.tabControl1);
            this.splitConMain.Size = new Size(654, 739);
            this.splitConMain.SplitterDistance = 39;
            this.splitConMain.TabIndex = 1;
            // 
            // button2
            // 
            this.button2.Location = new Point(555, 6);
            this.button2.Name = "button2";
            this.button2.Size = new Size(86, 30);
            this.button2.TabIndex = 2;
            this.button2.Text = "关闭";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new Point(460, 6);
            this.button1.Name = "button1";
            this.button1.Size = new Size(86, 30);
            this.button1.TabIndex = 1;
            this.button1.Text = "刷新";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(14, 14);
            this.label1.Name = "label1";
            this.label1.Size = new Size(437, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "不能上网的用户请“手动”扫码。下面5个选项卡，后3个供不能上网的用户使用。";
            // 
            // FrmCovClass
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(654, 739);
            this.Controls.Add(this.splitConMain);
            this.Name = "FrmCovClass";
            this.Text = "用户及班级信息";
            this.FormClosing += new FormClosingEventHandler(this.UserClassInfoForm_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((ISupportInitialize)(this.picScoreList)).EndInit();
            ((ISupportInitialize)(this.picUser)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.picSubmitScore)).EndInit();
            ((ISupportInitialize)(this.dGridExamList)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.splitUnit.Panel1.ResumeLayout(false);
            this.splitUnit.Panel2.ResumeLayout(false);
            this.splitUnit.ResumeLayout(false);
            this.splitConUnitList.Panel1.ResumeLayout(false);
            this.splitConUnitList.Panel2.ResumeLayout(false);
            this.splitConUnitList.Panel2.PerformLayout();
            this.splitConUnitList.ResumeLayout(false);
            ((ISupportInitialize)(this.dGridUnitList)).EndInit();
            ((ISupportInitialize)(this.picUnitScore)).EndInit();
            ((ISupportInitialize)(this.dGridUnitDetail)).EndInit();
            this.splitConMain.Panel1.ResumeLayout(false);
            this.splitConMain.Panel1.PerformLayout();
            this.splitConMain.Panel2.ResumeLayout(false);
            this.splitConMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Builds a borderless, topmost 40-pixel bar across the top of the primary screen that drives an
 * exam session. It shows candidate details and a countdown, and has buttons to toggle the question
 * window, open the answer card, open help and submit. The caller passes in three forms; the exam
 * form is shown when the bar initialises, and the bar closes all three on exit. A one-second timer
 * decrements the shared remaining count in AppConfig and calls FinishExam at zero. Submission
 * opens a modal score report; if that report leaves the status text "backques", the session
 * switches to offline debug review.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExamUi
{
	public class ExamMainForm : Form
	{
		/// <summary>
		/// InitializeComponent must run before InitForm, because InitForm writes to the controls it
		/// creates and calls Show on the exam form stored just before it.
		/// </summary>
		public ExamMainForm(ExamPractice.MainForm frmMain, Exam.Choice.ChoiceForm questionForm, ChoiceExam.ChoiceExamForm examForm)
		{
			this.InitializeComponent();
			base.Icon = AppCore.AppConfig.GetIcon();
			this.mainForm = frmMain;
			this.choiceForm = questionForm;
			this.choiceExamForm = examForm;
			this.InitForm();
		}

		private void InitForm()
		{
			this.lblStuName.Text = AppCore.AppConfig.GetProfile().userName;
			this.lblStuKsNo.Text = AppCore.AppConfig.GetProfile().userNo;
			this.lblCaption.Text = AppCore.AppConfig.GetExamConfig().subject + "-【" + AppCore.AppConfig.GetSelectedSubject() + "】";
			// Manual start position lets the (0,0) location take effect, so the bar sits at the
			// screen's top-left and spans the full primary-screen width.
			base.StartPosition = FormStartPosition.Manual;
			this.ExpandBar();
			base.Width = Screen.PrimaryScreen.Bounds.Width;
			base.Height = 4;
			base.Location = new global::System.Drawing.Point(0, 0);
			// Bitmap loads each image from the zxrddata/img folder under the startup path and
			// throws if a file is missing, which aborts construction.
			this.manLogo1.Image = new global::System.Drawing.Bitmap(Application.StartupPath + "/zxrddata/img/670001.jpg");
			this.picUser.Image = new global::System.Drawing.Bitmap(Application.StartupPath + "/zxrddata/img/680000.jpg");
			this.btnCtrlCard.Text = "";
			this.btnCtrlCard.Image = new global::System.Drawing.Bitmap(Application.StartupPath + "/zxrddata/img/680001.jpg");
			this.btnHelp.Text = "";
			this.btnHelp.Image = new global::System.Drawing.Bitmap(Application.StartupPath + "/zxrddata/img/680003.jpg");
			this.btnHideTop.Text = "";
			this.btnHideTop.Image = new global::System.Drawing.Bitmap(Application.StartupPath + "/zxrddata/img/680004.jpg");
			this.btnShowQues.Text = "";
			this.btnShowQues.Image = new global::System.Drawing.Bitmap(Application.StartupPath + "/zxrddata/img/680002.jpg");
			// The countdown starts only once the exam window is shown, so time is counted from
			// when the bar appears.
			this.choiceExamForm.Show();
			this.timerCountdown.Enabled = true;
			base.Height = 40;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// The debug flag marks a session already graded once, so the prompt warns that a
			// repeat grading does not count toward the highest score.
			string text = "";
			if (AppCore.AppConfig.GetIsDebug())
			{
				text = "已经交过卷，还要再次交卷吗？\r\n再次交卷显示的成绩不记入最高分。\r\n\r\n【是】-再次评分\r\n【否】-退出系统\r\n【取消】-先不评分，再看看";
			}
			else
			{
				text = "您要交卷评分吗？\r\n\r\n【是】-交卷评分\r\n【否】-退出系统\r\n【取消】-先不评分，再看看";
			}
			DialogResult dialogResult = MessageBox.Show(text, "交卷提示，请仔细阅读", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			// Outside debug mode, Yes first counts questions whose page size is 0 as unanswered;
			// for example, page sizes 2, 0, 0 give num = 2 in the confirmation text.
			if (dialogResult == DialogResult.Yes && !AppCore.AppConfig.GetIsDebug())
			{
				this.choiceExamForm.Visible = false;
				int num = 0;
				int num2 = 0;
				while (num2 < AppCore.AppConfig.GetQuestionCount())
				{
					if (AppCore.AppConfig.GetQuestions()[num2].GetPageSize() == 0)
					{
						num++;
					}
					num2++;
				}
				AppCore.AppConfig.SetStatusText("当前部分还有" + num + "题未作答，退出后不能再次进行作答，确认结束该部分？");
				new CardSelection.QuestionCardForm(1, 1).ShowDialog();
				// The card dialog answers through the shared status text: only "askqueryokexits"
				// finishes the exam, and any other value restores the exam window.
				if (AppCore.AppConfig.GetStatusText() == "askqueryokexits")
				{
					this.FinishExam();
					return;
				}
				this.choiceExamForm.Visible = true;
			}
			else
			{
				// In debug review, Yes grades again directly, without the unanswered-question
				// check.
				if (dialogResult == DialogResult.Yes)
				{
					this.FinishExam();
					return;
				}
				if (dialogResult == DialogResult.No)
				{
					// No quits without grading: it kills Office processes, ensures the data
					// directory exists, returns to the main form and closes every exam window.
					this.KillOfficeProcesses();
					new AppBootstrap.AppInitializer().EnsureDataDirectory();
					this.mainForm.SelectTabByState();
					this.mainForm.Show();
					this.choiceForm.Close();
					this.choiceExamForm.Close();
					base.Close();
				}
			}
		}

		private void btnHideTop_Click(object sender, EventArgs e)
		{
			this.CollapseBar();
		}

		private void btnShowQues_Click(object sender, EventArgs e)
		{
			// A hidden or minimised exam window is restored to normal; otherwise it is hidden.
			if (!this.choiceExamForm.Visible || this.choiceExamForm.WindowState == FormWindowState.Minimized)
			{
				this.choiceExamForm.Visible = true;
				this.choiceExamForm.WindowState = FormWindowState.Normal;
				return;
			}
			this.choiceExamForm.Visible = false;
		}

		private void btnCtrlCard_Click(object sender, EventArgs e)
		{
			// The exam window stays hidden while the answer card is open modally, and is restored
			// to normal afterwards.
			this.choiceExamForm.Visible = false;
			new CardSelection.QuestionCardForm(1, 0).ShowDialog();
			this.choiceExamForm.Visible = true;
			this.choiceExamForm.WindowState = FormWindowState.Normal;
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			string text = "没什么好说的，按钮不多，随便点点就明白了。";
			try
			{
				// Any exception, including one from Process.Start opening the page, falls back to
				// the short help message.
				string text2 = ExamFiles.ExamFilePaths.GetDataFolder(AppCore.AppConfig.GetSubjectCode()) + "\\help\\HELP_NCRE.htm";
				if (global::System.IO.File.Exists(text2))
				{
					global::System.Diagnostics.Process.Start(text2);
				}
				else
				{
					MessageBox.Show(text, "使用帮助");
				}
			}
			catch
			{
				MessageBox.Show(text, "使用帮助");
			}
		}

		private void CollapseBar()
		{
			// The 4-pixel sliver stays on screen, so a mouse move over the docked panels or labels
			// calls ExpandBar and brings the bar back.
			base.Height = 4;
		}

		private void ExpandBar()
		{
			base.Height = 40;
		}

		private void splitContainerLeft_Panel1_MouseMove(object sender, MouseEventArgs e)
		{
			this.ExpandBar();
		}

		private void splitContainerLeft_Panel2_MouseMove(object sender, MouseEventArgs e)
		{
			this.ExpandBar();
		}

		private void splitContainerMain_Panel2_MouseMove(object sender, MouseEventArgs e)
		{
			this.ExpandBar();
		}

		private void lblCaption_MouseMove(object sender, MouseEventArgs e)
		{
			this.ExpandBar();
		}

		private void lblStuName_MouseMove(object sender, MouseEventArgs e)
		{
			this.ExpandBar();
		}

		private void lblStuKsNo_MouseMove(object sender, MouseEventArgs e)
		{
			this.ExpandBar();
		}

		private void KillOfficeProcesses()
		{
			new FileIO.FileHelper().KillOfficeProcesses();
		}

		public void FinishExam()
		{
			// This sequence stops the timer, kills Office processes, hides the bar and blocks on
			// the score report. The report's status text then decides whether review mode follows.
			this.timerCountdown.Enabled = false;
			this.KillOfficeProcesses();
			this.btnHideTop.Focus();
			this.btnClose.Enabled = false;
			this.timerCountdown.Enabled = false;
			base.Visible = false;
			ScoreReport.ScoreReportForm scoreForm = new ScoreReport.ScoreReportForm(this, this.mainForm);
			scoreForm.ShowDialog();
			if (AppCore.AppConfig.GetStatusText() != "backques")
			{
				return;
			}
			// Review mode sets offline and debug flags, then rebuilds the question cards and
			// navigation. The last score goes in the candidate-number label and the total score in
			// the timer label, and submit is re-enabled for re-grading.
			AppCore.AppConfig.SetIsOffline(true);
			AppCore.AppConfig.SetIsDebug(true);
			this.choiceForm.BuildQuestionCards();
			this.choiceForm.ShowQuestion(AppCore.AppConfig.GetQuestionIndex());
			this.choiceExamForm.BuildNavigation();
			this.timerCountdown.Enabled = false;
			this.lblStuKsNo.Text = "成绩：" + AppCore.AppConfig.GetExamInfo().eLastScore.ToString("0.##");
			this.lblCurTimer.Text = AppCore.AppConfig.GetTotalScore().ToString("0.##");
			this.btnClose.Enabled = true;
			this.choiceExamForm.Visible = true;
			this.choiceExamForm.WindowState = FormWindowState.Normal;
		}

		private void timerCountdown_Tick(object sender, EventArgs e)
		{
			// Each tick is one second, so at 300 remaining five minutes are left. The label is
			// updated only outside debug mode, which keeps the score shown during review.
			AppCore.AppConfig.SetMaxCount(AppCore.AppConfig.GetMaxCount() - 1);
			if (!AppCore.AppConfig.GetIsDebug())
			{
				this.lblCurTimer.Text = dn.StringHelper.FormatTime(AppCore.AppConfig.GetMaxCount(), 0);
			}
			if (AppCore.AppConfig.GetMaxCount() == 300)
			{
				MessageBox.Show("答题时间还剩余5分钟。\r\n请注意先保存好您的文件！", "时间提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
			}
			// At zero the exam is submitted automatically, except in NCREMockExam display mode,
			// where the count keeps decreasing.
			if (AppCore.AppConfig.GetMaxCount() == 0 && AppCore.AppConfig.GetDisplayMode() != bd.ExamMode.NCREMockExam)
			{
				this.timerCountdown.Enabled = false;
				MessageBox.Show("答题时间已到，将要交卷。\r\n请注意先保存好您的文件，关闭文件后，再点确定！", "时间提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
				this.timerCountdown.Enabled = false;
				AppCore.AppConfig.SetMaxCount(10);
				this.FinishExam();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
                this.components.Dispose();
            }
            base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnShowQues = new Button();
			this.btnHideTop = new Button();
			this.btnHelp = new Button();
			this.picUser = new PictureBox();
			this.btnCtrlCard = new Button();
			this.lblStuKsNo = new Label();
			this.manLogo1 = new PictureBox();
			this.lblCaption = new Label();
			this.lblStuName = new Label();
			this.btnClose = new Button();
			this.lblCurTimer = new Label();
			this.timerCountdown = new Timer(this.components);
			this.splitContainerMain = new SplitContainer();
			this.splitContainerLeft = new SplitContainer();
			((System.ComponentModel.ISupportInitialize)this.picUser).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.manLogo1).BeginInit();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			this.splitContainerLeft.Panel1.SuspendLayout();
			this.splitContainerLeft.Panel2.SuspendLayout();
			this.splitContainerLeft.SuspendLayout();
			base.SuspendLayout();
			this.btnShowQues.BackColor = Color.SteelBlue;
			this.btnShowQues.Cursor = Cursors.Hand;
			this.btnShowQues.FlatAppearance.BorderSize = 0;
			this.btnShowQues.FlatAppearance.MouseOverBackColor = Color.White;
			this.btnShowQues.FlatStyle = FlatStyle.Flat;
			this.btnShowQues.Font = new global::System.Drawing.Font("宋体", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.btnShowQues.ForeColor = Color.White;
			this.btnShowQues.Location = new global::System.Drawing.Point(62, 4);
			this.btnShowQues.Name = "btnShowQues";
			this.btnShowQues.Size = new global::System.Drawing.Size(40, 40);
			this.btnShowQues.TabIndex = 59;
			this.btnShowQues.Text = "题";
			this.btnShowQues.UseVisualStyleBackColor = false;
			this.btnShowQues.Click += this.btnShowQues_Click;
			this.btnHideTop.BackColor = Color.SteelBlue;
			this.btnHideTop.Cursor = Cursors.Hand;
			this.btnHideTop.FlatAppearance.BorderSize = 0;
			this.btnHideTop.FlatAppearance.MouseOverBackColor = Color.White;
			this.btnHideTop.FlatStyle = FlatStyle.Flat;
			this.btnHideTop.Font = new global::System.Drawing.Font("宋体", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.btnHideTop.ForeColor = Color.White;
			this.btnHideTop.Location = new global::System.Drawing.Point(18, 4);
			this.btnHideTop.Name = "btnHideTop";
			this.btnHideTop.Size = new global::System.Drawing.Size(40, 41);
			this.btnHideTop.TabIndex = 58;
			this.btnHideTop.Text = "隐";
			this.btnHideTop.UseVisualStyleBackColor = false;
			this.btnHideTop.Click += this.btnHideTop_Click;
			this.btnHelp.BackColor = Color.SteelBlue;
			this.btnHelp.Cursor = Cursors.Hand;
			this.btnHelp.FlatAppearance.BorderSize = 0;
			this.btnHelp.FlatAppearance.MouseOverBackColor = Color.White;
			this.btnHelp.FlatStyle = FlatStyle.Flat;
			this.btnHelp.Font = new global::System.Drawing.Font("宋体", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.btnHelp.ForeColor = Color.White;
			this.btnHelp.Location = new global::System.Drawing.Point(150, 4);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new global::System.Drawing.Size(40, 40);
			this.btnHelp.TabIndex = 57;
			this.btnHelp.Text = "助";
			this.btnHelp.UseVisualStyleBackColor = false;
			this.btnHelp.Click += this.btnHelp_Click;
			this.picUser.Location = new global::System.Drawing.Point(460, 4);
			this.picUser.Name = "picUser";
			this.picUser.Size = new global::System.Drawing.Size(32, 32);
			this.picUser.SizeMode = PictureBoxSizeMode.AutoSize;
			this.picUser.TabIndex = 56;
			this.picUser.TabStop = false;
			this.btnCtrlCard.BackColor = Color.SteelBlue;
			this.btnCtrlCard.Cursor = Cursors.Hand;
			this.btnCtrlCard.FlatAppearance.BorderSize = 0;
			this.btnCtrlCard.FlatAppearance.MouseOverBackColor = Color.White;
			this.btnCtrlCard.FlatStyle = FlatStyle.Flat;
			this.btnCtrlCard.Font = new global::System.Drawing.Font("宋体", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.btnCtrlCard.ForeColor = Color.White;
			this.btnCtrlCard.Location = new global::System.Drawing.Point(106, 4);
			this.btnCtrlCard.Name = "btnCtrlCard";
			this.btnCtrlCard.Size = new global::System.Drawing.Size(40, 41);
			this.btnCtrlCard.TabIndex = 53;
			this.btnCtrlCard.Text = "卡";
			this.btnCtrlCard.UseVisualStyleBackColor = false;
			this.btnCtrlCard.Click += this.btnCtrlCard_Click;
			this.lblStuKsNo.AutoSize = true;
			this.lblStuKsNo.Font = new global::System.Drawing.Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.lblStuKsNo.ForeColor = Color.White;
			this.lblStuKsNo.Location = new global::System.Drawing.Point(609, 13);
			this.lblStuKsNo.Name = "lblStuKsNo";
			this.lblStuKsNo.Size = new global::System.Drawing.Size(105, 14);
			this.lblStuKsNo.TabIndex = 52;
			this.lblStuKsNo.Text = "考号：89945166";
			this.lblStuKsNo.MouseMove += this.lblStuKsNo_MouseMove;
			this.manLogo1.Location = new global::System.Drawing.Point(7, 4);
			this.manLogo1.Name = "manLogo1";
			this.manLogo1.Size = new global::System.Drawing.Size(75, 32);
			this.manLogo1.SizeMode = PictureBoxSizeMode.StretchImage;
			this.manLogo1.TabIndex = 54;
			this.manLogo1.TabStop = false;
			this.lblCaption.AutoSize = true;
			this.lblCaption.BackColor = Color.Transparent;
			this.lblCaption.Font = new global::System.Drawing.Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.lblCaption.ForeColor = Color.White;
			this.lblCaption.Location = new global::System.Drawing.Point(88, 13);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new global::System.Drawing.Size(126, 14);
			this.lblCaption.TabIndex = 55;
			this.lblCaption.Text = "二级C语言程序设计";
			this.lblCaption.MouseMove += this.lblCaption_MouseMove;
			this.lblStuName.AutoSize = true;
			this.lblStuName.Font = new global::System.Drawing.Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.lblStuName.ForeColor = Color.White;
			this.lblStuName.Location = new global::System.Drawing.Point(498, 13);
			this.lblStuName.Name = "lblStuName";
			this.lblStuName.Size = new global::System.Drawing.Size(105, 14);
			this.lblStuName.TabIndex = 51;
			this.lblStuName.Text = "姓名：张三";
			this.lblStuName.MouseMove += this.lblStuName_MouseMove;
			this.btnClose.BackColor = Color.Red;
			this.btnClose.FlatAppearance.BorderSize = 0;
			this.btnClose.FlatStyle = FlatStyle.Flat;
			this.btnClose.Font = new global::System.Drawing.Font("宋体", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.btnClose.ForeColor = Color.White;
			this.btnClose.Location = new global::System.Drawing.Point(3, 3);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new global::System.Drawing.Size(74, 35);
			this.btnClose.TabIndex = 45;
			this.btnClose.Text = "交卷";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += this.btnClose_Click;
			this.lblCurTimer.AutoSize = true;
			this.lblCurTimer.Font = new global::System.Drawing.Font("黑体", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.lblCurTimer.ForeColor = Color.White;
			this.lblCurTimer.Location = new global::System.Drawing.Point(196, 14);
			this.lblCurTimer.Name = "lblCurTimer";
			this.lblCurTimer.Size = new global::System.Drawing.Size(70, 21);
			this.lblCurTimer.TabIndex = 5;
			this.lblCurTimer.Text = "60:00";
			this.timerCountdown.Interval = 1000;
			this.timerCountdown.Tick += this.timerCountdown_Tick;
			this.splitContainerMain.Dock = DockStyle.Fill;
			this.splitContainerMain.FixedPanel = FixedPanel.Panel2;
			this.splitContainerMain.IsSplitterFixed = true;
			this.splitContainerMain.Location = new global::System.Drawing.Point(0, 0);
			this.splitContainerMain.Name = "splitContainerMain";
			this.splitContainerMain.Panel1.Controls.Add(this.splitContainerLeft);
			this.splitContainerMain.Panel2.Controls.Add(this.btnClose);
			this.splitContainerMain.Panel2.MouseMove += this.splitContainerMain_Panel2_MouseMove;
			this.splitContainerMain.Size = new global::System.Drawing.Size(1270, 40);
			this.splitContainerMain.SplitterDistance = 1148;
			this.splitContainerMain.TabIndex = 61;
			this.splitContainerLeft.Dock = DockStyle.Fill;
			this.splitContainerLeft.FixedPanel = FixedPanel.Panel2;
			this.splitContainerLeft.IsSplitterFixed = true;
			this.splitContainerLeft.Location = new global::System.Drawing.Point(0, 0);
			this.splitContainerLeft.Name = "splitContainerLeft";
			this.splitContainerLeft.Panel1.Controls.Add(this.lblCaption);
			this.splitContainerLeft.Panel1.Controls.Add(this.picUser);
			this.splitContainerLeft.Panel1.Controls.Add(this.lblStuName);
			this.splitContainerLeft.Panel1.Controls.Add(this.lblStuKsNo);
			this.splitContainerLeft.Panel1.Controls.Add(this.manLogo1);
			this.splitContainerLeft.Panel1.MouseMove += this.splitContainerLeft_Panel1_MouseMove;
			this.splitContainerLeft.Panel2.Controls.Add(this.btnCtrlCard);
			this.splitContainerLeft.Panel2.Controls.Add(this.btnShowQues);
			this.splitContainerLeft.Panel2.Controls.Add(this.lblCurTimer);
			this.splitContainerLeft.Panel2.Controls.Add(this.btnHelp);
			this.splitContainerLeft.Panel2.Controls.Add(this.btnHideTop);
			this.splitContainerLeft.Panel2.MouseMove += this.splitContainerLeft_Panel2_MouseMove;
			this.splitContainerLeft.Size = new global::System.Drawing.Size(1148, 40);
			this.splitContainerLeft.SplitterDistance = 717;
			this.splitContainerLeft.TabIndex = 0;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.SteelBlue;
			base.ClientSize = new global::System.Drawing.Size(1270, 40);
			base.Controls.Add(this.splitContainerMain);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "FrmMNCREMain";
			this.Text = "全国计算机等级考试";
			base.TopMost = true;
			((System.ComponentModel.ISupportInitialize)this.picUser).EndInit();
			((System.ComponentModel.ISupportInitialize)this.manLogo1).EndInit();
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel2.ResumeLayout(false);
			this.splitContainerMain.ResumeLayout(false);
			this.splitContainerLeft.Panel1.ResumeLayout(false);
			this.splitContainerLeft.Panel1.PerformLayout();
			this.splitContainerLeft.Panel2.ResumeLayout(false);
			this.splitContainerLeft.Panel2.PerformLayout();
			this.splitContainerLeft.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Kept so review mode can rebuild question cards and show the current question, and so
		/// exit can close this form.
		/// </summary>
		private Exam.Choice.ChoiceForm choiceForm;

		private ChoiceExam.ChoiceExamForm choiceExamForm;

		private ExamPractice.MainForm mainForm;

		private global::System.ComponentModel.IContainer components;

		private Button btnClose;

		private Label lblCurTimer;

		private Button btnHelp;

		private PictureBox picUser;

		private Button btnCtrlCard;

		private Label lblStuKsNo;

		private PictureBox manLogo1;
		private Label lblCaption;
		private Label lblStuName;
		private Button btnShowQues;
		private Button btnHideTop;
		/// <summary>
		/// Ticks every 1000 ms; it is started in InitForm and stopped in FinishExam.
		/// </summary>
		private System.Windows.Forms.Timer timerCountdown;
		private SplitContainer splitContainerMain;
		private SplitContainer splitContainerLeft;
	}
}

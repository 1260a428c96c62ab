/*
 * Shows a maximized, topmost, borderless submission confirmation screen. Its single button either
 * starts the next exam session or just closes the screen, chosen by the legacy examreport setting.
 * The constructor sets the button text, and the click handler compares that text to decide which
 * path to take.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ExamPractice;
using App.Exam2;
using App.Settings2;
using dn;
using AppCore;
using PracticeForm = App.Exam4.LoginNoticeForm;

namespace ExamSubmission
{
    /// <summary>
    /// 交卷成功界面
    /// </summary>
    public class SubmitSuccessForm : Form
    {
        private Form examForm;
        private MainForm mainForm;
        private Label lblSubmitInfo;
        private Button btnClose;
        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainer1;

        /// <summary>
        /// 构造交卷成功界面
        /// </summary>
        /// <param name="frmMdlExam">考试窗口</param>
        /// <param name="examInfo">主界面</param>
        public SubmitSuccessForm(Form frmMdlExam, MainForm examInfo)
        {
             InitializeComponent();
            this.examForm = frmMdlExam;
            this.mainForm = examInfo;
            // The button text set here picks the click behaviour, so it must match the string
            // btnClose_Click compares against.
            this.btnClose.Focus();
            if (SettingsService.ReadLegacySetting("examreport") == "NOREPORT")
            {
                this.btnClose.Text = "请点击此按钮进入下一场考试";
            }
            else
            {
                this.btnClose.Text = "考生慢走，点这里看评分详情【真正考试无此按钮】";
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.btnClose.Text == "请点击此按钮进入下一场考试")
            {
                //重新开始下场考试
                if (examForm != null)
                {
                    examForm.Visible = false;
                }
                // A new MainForm is created when none was supplied, since the notice form needs
                // one.
                if (mainForm == null)
                {
                   mainForm = new MainForm();
                }
                
                // Resets the question index, sets a fresh backup path from a session key, closes
                // the login windows and turns off debug before showing the notice form. This form
                // then hides rather than closes.
                AppConfig.SetQuestionIndex(0);
                AppConfig.SetBackupPath(CreateSessionKey());
                new ExamFormHelper().CloseForm("FrmLogPre");   //预登录窗口  
                new ExamFormHelper().CloseForm("FrmLogin");    //登录窗口
                AppConfig.SetIsDebug(false);
                PracticeForm frmLoginsucess = new PracticeForm(mainForm);
                frmLoginsucess.Show();
                this.Hide();

            }
            else
            {
                this.Close();
            }
        }

        private string CreateSessionKey()
        {
            // Combines a value built from the PC's IP, the current time as HH:mm:ss and
            // lg.fcf(50), and keeps the first 50 characters; Substring throws
            // ArgumentOutOfRangeException if the result is shorter than 50.
            return lg.fbh(lg.fbh(AppConfig.GetPcRecord().pcIP) + DateTime.Now.ToString("HH:mm:ss") + lg.fcf(50)).Substring(0, 50);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblSubmitInfo = new Label();
            this.btnClose = new Button();
            this.splitContainer1 = new SplitContainer();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            base.SuspendLayout();
            this.lblSubmitInfo.Dock = DockStyle.Fill;
            this.lblSubmitInfo.Font = new Font("微软雅黑", 36f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.lblSubmitInfo.ForeColor = Color.White;
            this.lblSubmitInfo.Location = new Point(0, 0);
            this.lblSubmitInfo.Name = "lblSubmitInfo";
            this.lblSubmitInfo.Size = new Size(760, 355);
            this.lblSubmitInfo.TabIndex = 0;
            this.lblSubmitInfo.Text = " 交卷成功，请离开考场";
            this.lblSubmitInfo.TextAlign = ContentAlignment.MiddleCenter;
            this.btnClose.Dock = DockStyle.Top;
            this.btnClose.Location = new Point(0, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(760, 29);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "考生慢走，点这里看评分详情【真正考试无此按钮】";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.lblSubmitInfo);
            this.splitContainer1.Panel2.Controls.Add(this.btnClose);
            this.splitContainer1.Size = new Size(760, 459);
            this.splitContainer1.SplitterDistance = 355;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 2;
            base.AcceptButton = this.btnClose;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 133, 208);
            base.ClientSize = new Size(760, 459);
            base.Controls.Add(this.splitContainer1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FrmSubmitEnd";
            this.Text = "考试系统交卷成功";
            base.TopMost = true;
            base.WindowState = FormWindowState.Maximized;
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}

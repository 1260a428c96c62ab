/*
 * Shows the pre-exam notice window and then starts the exam main form. The constructor loads the
 * exam questions and config, and Load fills the notice text, the time labels and, when its panel
 * is visible, a per-class score list. The main form is started in one of three ways: at once on
 * Load in one display mode, by the enter button once the agree box is ticked, or by the timer
 * after a few ticks. RunMain resets shared AppConfig values, opens one of two main forms, and
 * closes this window.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using App.Exam2;
using AppCore;
using Study.Catalog;
using Config;
using FileIO;
using ExamDataLoader;
using dn;
using App.Settings2;
using ExamPractice;
using Exam.Choice;
using ChoiceExam;
namespace App.Exam4
{
    /// <summary>
    /// 登录准备
    /// </summary>
    public class LoginNoticeForm : Form
    {
        /// <summary>
        /// The login form is kept so the exit button can show it again, and RunMain hands it to the
        /// main form.
        /// </summary>
        MainForm petLogForm;
        /// <summary>
        /// Counts timer ticks. RunMain runs on the fourth tick, when mIdx reaches 4, which is about
        /// 800 ms at the 200 ms interval.
        /// </summary>
        int mIdx = 0;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox logPrerTxt;
        private System.Windows.Forms.Button btnPreLogEnter;
        private System.Windows.Forms.Label lblPreExamName;
        private System.Windows.Forms.Button btnPreLogExit;
        private System.Windows.Forms.Panel PanClassList;
        private System.Windows.Forms.ProgressBar progBar;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.CheckBox chckAgree;
        private System.Windows.Forms.Label lblTimeCount;
        private System.Windows.Forms.Label lblShengTime;

        /// <summary>
        /// 初始化
        /// </summary>
        public LoginNoticeForm(MainForm loginForm)
        {
            this.InitializeComponent();
            this.Icon = AppConfig.GetIcon();
            petLogForm = loginForm;
            // Cache path and directory must be set before questions are loaded, because RunMain
            // later copies from GetCachePath().
            AppConfig.SetCachePath(new AppBootstrap.AppInitializer().GetUserDataPath());
            AppConfig.SetCacheDir(new AppBootstrap.AppInitializer().ResolveVisualDrive());
            new QuestionDataLoader().LoadExamQuestions(AppConfig.GetExamInfo());
            new ExamFormHelper().ApplyFormSettings(this, 0);
            this.Text = AppConfig.GetExamConfig().subject;
            lblPreExamName.Text = AppConfig.GetSelectedSubject();
        }

        //加载考生须知
        private void FrmLogPre_Load(object sender, EventArgs e)
        {
            StringBuilder mSb = new StringBuilder();
            mSb.Append("              【考生须知】\r\n\r\n");
            mSb.Append("    1、请认真按题目要求答题，作答完毕后，要关闭所有所有所有所有打开的文件和文件夹，再进行交卷评分。否则下次作答时会出现错误。\r\n");
            mSb.Append("    2、试题交卷评分后，点评分报告（计算器按钮会变成评分报告），可以查看每道题目的错误信息。点击题号，也可以再次答题，答题后，也可以继续评分，但第二次评分结果不记成绩记录。\r\n");
            mSb.Append("    3、答题的关键所在是读懂试题。\r\n");
            mSb.Append("    4、如果答题有困难，可以先做单元练习，单元练习和模拟考场题目是一样的，但是单元练习可以看答案。\r\n");
            mSb.Append("    5、只要认识字，您使用过程中遇到的问题，90%都可以自行解决。\r\n");
            logPrerTxt.Text = mSb.ToString();
            progBar.Visible = false;

            // eTime and GetMaxCount() are treated as seconds and shown as whole minutes. For
            // example, a max count of 5430 shows "90 分 30 秒".
            lblTimeCount.Text = (AppConfig.GetExamInfo().eTime / 60) + " 分";
            lblShengTime.Text = (AppConfig.GetMaxCount() / 60) + " 分 " + (AppConfig.GetMaxCount() % 60) + " 秒";
            // The timer auto-start runs only when the agree checkbox is hidden; otherwise the user
            // must tick it and press enter.
            timer1.Enabled = !chckAgree.Visible;
            btnPreLogEnter.Enabled = false;

            if (PanClassList.Visible)
            {
                FillClassList();
            }
            //单元练习模式直接进入
            if ((int)AppConfig.GetDisplayMode() == 0 && SettingsService.ReadSetting("unitlog") != "1")
            {
                RunMain();
            }
        }

        /// <summary>
        /// 按班级汇总分数并显示
        /// </summary>
        private void FillClassList()
        {
            // "dddd" marks that no group has started yet, so the first change of class code writes
            // no label.
            string preClass = "dddd";
            string thisClassCode = "";
            float allResult = 0f;
            float thisResult = 0f;
            string className = "";
            int colIdx = 0;
            int colSpace = 350;
            int rowSpace = 30;
            // The loop runs one step past the last question. The extra step uses the code "ppp"
            // and a score of 0 to flush the final group. With no questions, only that step runs
            // and no label is added.
            for (int i = 0; i <= AppConfig.GetQuestions().Count; i++)
            {
                if (i < AppConfig.GetQuestions().Count)
                {
                    thisClassCode = AppConfig.GetQuestions()[i].qClass;
                    //去掉班级后面的考号
                    if (QuestionCatalog.IsSpecialClass(thisClassCode))
                    {
                        thisClassCode = thisClassCode.Substring(0, 1);
                    }
                    thisResult = AppConfig.GetQuestions()[i].GetFullScore();
                }
                else
                {
                    thisClassCode = "ppp";
                    thisResult = 0;
                }
                // Only consecutive questions with the same code are summed. If a class appears
                // again after another class, it gets a second label.
                if (thisClassCode != preClass && preClass != "dddd")
                {
                    className = QuestionCatalog.FindQuestionClass(preClass).qCName;
                    Label mLabel = new Label();
                    // Labels fill two columns left to right. For example, colIdx 0,1,2,3 gives
                    // (0,0), (350,0), (0,30), (350,30).
                    mLabel.Location = new System.Drawing.Point(colSpace * (colIdx % 2), rowSpace * (colIdx / 2));
                    mLabel.Font = new System.Drawing.Font("Microsoft Yahei", 12F, System.Drawing.FontStyle.Regular);
                    // The group's score total is truncated to a whole number for display.
                    mLabel.Text = className + "  " + (int)allResult + "分";
                    mLabel.Visible = true;
                    mLabel.AutoSize = true;
                    PanClassList.Controls.Add(mLabel);

                    colIdx += 1;
                    allResult = 0;
                }
                allResult += thisResult;
                preClass = thisClassCode;
            }

        }

        private void FrmLogPre_Shown(object sender, EventArgs e)
        {
        }

        //按钮“开始考试”——进入主程序
        private void btnPreLogEnter_Click(object sender, EventArgs e)
        {
            RunMain();
            btnPreLogEnter.Enabled = false;
        }

        //按钮“退出登录”——返回登录窗体
        private void btnPreLogExit_Click(object sender, EventArgs e)
        {
            petLogForm.SelectTabByState();
            petLogForm.Show();
            this.Close();
        }

        //进入考试主窗体
        private void RunMain()
        {
            // The progress bar is shown before initDataFile so that call can report its progress
            // on it.
            new ExamFormHelper().BeginExamRecord(AppConfig.GetBackupPath());
            progBar.Visible = true;
            new QuestionDataLoader().initDataFile(progBar);
            Form formToMain;
            if (ConfigReader.IsNcreArea() == 1)
            {
                ChoiceForm sheetCarrier = new ChoiceForm(null);
                ChoiceExamForm sheetPusher = new ChoiceExamForm(sheetCarrier);
                formToMain = new ExamUi.ExamMainForm(petLogForm, sheetCarrier, sheetPusher);
                //备份文件夹路径
                string mTopicOrderFilePath = StringHelper.RemoveTrailingChar(AppConfig.GetCachePath(), '\\') + "_Source";
                //删除原有的备份文件夹
                FileHelper.DeletePath(mTopicOrderFilePath);
                //将缓存目录复制到备份文件夹
                FileHelper.CopyDirectoryTree(AppConfig.GetCachePath(), mTopicOrderFilePath);
            }
            else
            {
                formToMain = new ExamClient.ExamMainForm(petLogForm, progBar);
            }
            // Resets the shared score, column count and header before the main form starts.
            AppConfig.SetTotalScore(-1d);
            AppConfig.SetColumnCount(0);
            AppConfig.SetHeaderText("");
            // Stops the timer so a later tick cannot call RunMain a second time.
            timer1.Enabled = false;

            formToMain.Show();
            this.Close();
        }

        /// <summary>
        /// 计时器：倒计时结束后自动进入
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            mIdx += 1;
            if (mIdx > 3)
            {
                timer1.Enabled = false;
                RunMain();
            }
        }

        //同意之后允许启用
        private void chckAgree_CheckedChanged(object sender, EventArgs e)
        {
            // The enter button stays enabled only while the box is ticked; unticking disables it
            // again.
            btnPreLogEnter.Enabled = chckAgree.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The class panel, agree box, time labels and exit button start hidden,
        /// and the timer ticks every 200 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.logPrerTxt = new System.Windows.Forms.RichTextBox();
            this.btnPreLogEnter = new System.Windows.Forms.Button();
            this.lblPreExamName = new System.Windows.Forms.Label();
            this.btnPreLogExit = new System.Windows.Forms.Button();
            this.PanClassList = new System.Windows.Forms.Panel();
            this.progBar = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.chckAgree = new System.Windows.Forms.CheckBox();
            this.lblTimeCount = new System.Windows.Forms.Label();
            this.lblShengTime = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // logPrerTxt
            // 
            this.logPrerTxt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.logPrerTxt.Location = new System.Drawing.Point(43, 152);
            this.logPrerTxt.Name = "logPrerTxt";
            this.logPrerTxt.Size = new System.Drawing.Size(439, 157);
            this.logPrerTxt.TabIndex = 0;
            this.logPrerTxt.Text = "            考生须知";
            // 
            // btnPreLogEnter
            // 
            this.btnPreLogEnter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreLogEnter.Location = new System.Drawing.Point(438, 376);
            this.btnPreLogEnter.Name = "btnPreLogEnter";
            this.btnPreLogEnter.Size = new System.Drawing.Size(80, 25);
            this.btnPreLogEnter.TabIndex = 1;
            this.btnPreLogEnter.Text = " 开始考试";
            this.btnPreLogEnter.UseVisualStyleBackColor = true;
            this.btnPreLogEnter.Click += new System.EventHandler(this.btnPreLogEnter_Click);
            // 
            // lblPreExamName
            // 
            this.lblPreExamName.AutoSize = true;
            this.lblPreExamName.BackColor = System.Drawing.Color.Transparent;
            this.lblPreExamName.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPreExamName.Location = new System.Drawing.Point(72, 376);
            this.lblPreExamName.Name = "lblPreExamName";
            this.lblPreExamName.Size = new System.Drawing.Size(88, 25);
            this.lblPreExamName.TabIndex = 14;
            this.lblPreExamName.Text = "考试名称";
            // 
            // btnPreLogExit
            // 
            this.btnPreLogExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreLogExit.Location = new System.Drawing.Point(352, 376);
            this.btnPreLogExit.Name = "btnPreLogExit";
            this.btnPreLogExit.Size = new System.Drawing.Size(80, 25);
            this.btnPreLogExit.TabIndex = 15;
            this.btnPreLogExit.Text = "退出登录";
            this.btnPreLogExit.UseVisualStyleBackColor = true;
            this.btnPreLogExit.Visible = false;
            this.btnPreLogExit.Click += new System.EventHandler(this.btnPreLogExit_Click);
            // 
            // PanClassList
            // 
            this.PanClassList.Location = new System.Drawing.Point(26, 46);
            this.PanClassList.Name = "PanClassList";
            this.PanClassList.Size = new System.Drawing.Size(603, 155);
            this.PanClassList.TabIndex = 16;
            this.PanClassList.Visible = false;
            // 
            // progBar
            // 
            this.progBar.Location = new System.Drawing.Point(142, 415);
            this.progBar.Name = "progBar";
            this.progBar.Size = new System.Drawing.Size(357, 22);
            this.progBar.TabIndex = 17;
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // chckAgree
            // 
            this.chckAgree.AutoSize = true;
            this.chckAgree.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chckAgree.Location = new System.Drawing.Point(244, 378);
            this.chckAgree.Name = "chckAgree";
            this.chckAgree.Size = new System.Drawing.Size(68, 18);
            this.chckAgree.TabIndex = 18;
            this.chckAgree.Text = "已阅读";
            this.chckAgree.UseVisualStyleBackColor = true;
            this.chckAgree.Visible = false;
            this.chckAgree.CheckedChanged += new System.EventHandler(this.chckAgree_CheckedChanged);
            // 
            // lblTimeCount
            // 
            this.lblTimeCount.AutoSize = true;
            this.lblTimeCount.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeCount.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTimeCount.Location = new System.Drawing.Point(191, 335);
            this.lblTimeCount.Name = "lblTimeCount";
            this.lblTimeCount.Size = new System.Drawing.Size(107, 25);
            this.lblTimeCount.TabIndex = 19;
            this.lblTimeCount.Text = "考试总时间";
            this.lblTimeCount.Visible = false;
            // 
            // lblShengTime
            // 
            this.lblShengTime.AutoSize = true;
            this.lblShengTime.BackColor = System.Drawing.Color.Transparent;
            this.lblShengTime.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblShengTime.Location = new System.Drawing.Point(325, 335);
            this.lblShengTime.Name = "lblShengTime";
            this.lblShengTime.Size = new System.Drawing.Size(126, 25);
            this.lblShengTime.TabIndex = 20;
            this.lblShengTime.Text = "考试剩余时间";
            this.lblShengTime.Visible = false;
            // 
            // LoginNoticeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(701, 449);
            this.Controls.Add(this.lblShengTime);
            this.Controls.Add(this.lblTimeCount);
            this.Controls.Add(this.chckAgree);
            this.Controls.Add(this.progBar);
            this.Controls.Add(this.PanClassList);
            this.Controls.Add(this.btnPreLogExit);
            this.Controls.Add(this.btnPreLogEnter);
            this.Controls.Add(this.logPrerTxt);
            this.Controls.Add(this.lblPreExamName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmLogPre";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录须知";
            this.Load += new System.EventHandler(this.FrmLogPre_Load);
            this.Shown += new System.EventHandler(this.FrmLogPre_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Runs one timed typing question. The constructor loads the current question, restores any saved
 * answer and colours the read-only source box to match it. Start and Pause turn typing and the
 * one-second countdown on and off. Every change to the input box calls CompareText, which repaints
 * the source box and writes the right count into a hidden label. SaveResult reads that label,
 * scores the attempt and writes the score, report, typed text and remaining seconds back into the
 * question list. It runs when time runs out, on Back and on the scoring button.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace TypingPractice
{
    /// <summary>
    /// 打字题窗体
    /// </summary>
    public class TypingForm : Form
    {
        /// <summary>
        /// Trimmed standard answer of the current question; only this text is compared and
        /// coloured, never qTitle.
        /// </summary>
        private string sourceText;
        /// <summary>
        /// Length of sourceText, or 100 when it is empty; used as the comparison bound and as the
        /// scoring divisor.
        /// </summary>
        private int totalChars;
        private int totalSeconds;
        /// <summary>
        /// Counts down from totalSeconds and is saved back into the question by SaveResult, so a
        /// reopened question resumes with the time that was left.
        /// </summary>
        private int remainingSeconds;

        /// <summary>
        /// Back returns to examMainForm when one was given, otherwise to mainForm.
        /// </summary>
        private ExamPractice.MainForm mainForm = null;
        private ExamClient.ExamMainForm examMainForm = null;
        /// <summary>
        /// The entry read from the question list at the current index; SaveResult stores it back at
        /// that index.
        /// </summary>
        private App.Exam.Config.ExamSettings question = null;

        #region 控件

        /// <summary>
        /// Owns timerType, so Dispose releases the timer with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.SplitContainer splitText;
        private System.Windows.Forms.RichTextBox rtbSource;
        private System.Windows.Forms.RichTextBox rtbUser;
        private System.Windows.Forms.Label lblWordWrong;
        private System.Windows.Forms.Label lblWordRight;
        private System.Windows.Forms.Label lblWordAlready;
        private System.Windows.Forms.Label lblWordCount;
        private System.Windows.Forms.Label lblTimeRest;
        private System.Windows.Forms.Label lblTimeCount;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Timer timerType;
        /// <summary>
        /// Hidden label that carries the right count from CompareText to SaveResult as text.
        /// </summary>
        private System.Windows.Forms.Label intWordRight;
        private System.Windows.Forms.Button btnTypPing;
        private System.Windows.Forms.Button btnTypPause;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnHelp;

        #endregion


        /// <summary>
        /// 构造函数
        /// </summary>
        public TypingForm(ExamPractice.MainForm owner, ExamClient.ExamMainForm examForm = null)
        {
            // Must run first, since every line below uses the controls it creates.
            InitializeComponent();

            base.Icon = AppCore.AppConfig.GetIcon();

            mainForm = owner;
            examMainForm = examForm;
            // Takes the question at the current index; the same index is written back in
            // SaveResult.
            question = AppCore.AppConfig.GetQuestions()[AppCore.AppConfig.GetQuestionIndex()];

            sourceText = question.qStAnswer.Trim(); // 初始化文字（当前题）
            totalChars = sourceText.Length;    // 初始化总字（当前题）
            // The fallback keeps the divisor in SaveResult from being zero.
            if (totalChars <= 0) { totalChars = 100; } // 保证不等于零
            // The stored time limit is capped at GetMaxCount, so a large saved value cannot exceed
            // the configured maximum.
            totalSeconds = dn.StringHelper.ToInt(question.GetSeparator()); // 初始化总秒（当前题）
            if (totalSeconds > AppCore.AppConfig.GetMaxCount()) { totalSeconds = AppCore.AppConfig.GetMaxCount(); }
            remainingSeconds = totalSeconds;       // 初始化剩秒

            // The total shown comes from GetSuffix, while the countdown starts from totalSeconds.
            lblTimeCount.Text = "总时：" + question.GetSuffix() + "秒";
            lblTimeRest.Text = "剩余：" + remainingSeconds + "秒";
            lblWordCount.Text = "总字：" + totalChars;

            timerType.Interval = 1000; // 计时器间隔=1秒
            rtbSource.Text = "请点击“开始”按钮，进行操作。上面的文本框内（就是这个）是原始文本内容，请在下面的文本框内对照录入。注意标点符号，全半角字符的录入。";
            rtbSource.Text = question.qTitle;   // 初始化原文文本框

            // The scoring button is offered only in Practice display mode.
            btnTypPing.Visible = AppCore.AppConfig.GetDisplayMode() == bd.ExamMode.Practice;

            // 无论是不是继续操作，都应该把已操作区域按绿色和红色字体恢复，
            string s = question.GetUserAnswer();
            // Colours the source box and sets the counters for an answer saved earlier, before the
            // user presses Start.
            CompareText(s);

            // 然后再把操作器的原有内容添加上去！
            rtbUser.Text = s;

            // 开发者提示功能
            if (AppCore.AppConfig.GetExamConfig().specialPar.IndexOf("showsave") >= 0)
            {
                // Shown only when the exam's special parameters contain "showsave".
                btnSave.Visible = true;
            }

        }

        #region 操作

        //   开始键

        private void btnStart_Click(object sender, EventArgs e)
        {
            // 无论是不是继续操作，都应该把已操作区域按绿色和红色字体恢复，
            string s = question.GetUserAnswer();
            // Start reloads the answer saved by Pause, so text typed after the last save is
            // replaced by the saved copy.
            CompareText(s);

            // 然后再把操作器的原有内容添加上去！
            rtbUser.Text = s;

            rtbUser.Enabled = true;
            btnTypPause.Enabled = true;
            btnStart.Enabled = false;
            // Timing starts only here; the input box stays disabled until Start is pressed.
            timerType.Enabled = true;
            rtbUser.Focus();
        }

        //   暂停键

        private void btnTypPause_Click(object sender, EventArgs e)
        {
            // Saving before disabling lets the next Start restore exactly this text.
            question.SetUserAnswer(rtbUser.Text);
            rtbUser.Enabled = false;

            btnTypPause.Enabled = false;
            btnStart.Enabled = true;
            timerType.Enabled = false;
        }

        //   操作文本改变事件，实时比较并刷新界面

        private void rtbUser_TextChanged(object sender, EventArgs e)
        {
            // Recomparison runs on every keystroke, so the cost grows with the length of the text.
            CompareText(rtbUser.Text);
        }

        /// <summary>
        /// Escapes the three RTF control characters so a source character cannot break the markup
        /// built in CompareText.
        /// </summary>
        private static string EscapeRtf(string s)
        {
            // Backslash is replaced first; doing it last would double the backslashes just added
            // before braces, turning "{" into "\\{".
            return s.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}");
        }

        //   比较文本并着色显示

        private void CompareText(string typedText)
        {
            // Any exception is swallowed, leaving the labels and the source box as they were.
            try
            {
                // 生成目标文本（带颜色设定）
                System.Text.StringBuilder rtf = new System.Text.StringBuilder();

                // 生成比较用的数据
                int typedCount = typedText.Length;
                // Characters typed past the end of the source are ignored. Example: source "abcd",
                // typed "abxde" gives 4 typed, 3 right, 1 wrong.
                if (typedCount > totalChars) typedCount = totalChars; // 已打字数≤总字数
                int rightCount = 0; // 正确字数
                int wrongCount = 0; // 错误字数

                // 生成颜色及字体设置头
                rtf.Append(@"{\rtf1\fbidis\ansi\ansicpg936\deff0{\fonttbl{\f0\fnil\fprq2\fcharset134 \'cb\'ce\'cc\'e5;}}"); // 设定字体
                // Colour 1 is red and colour 2 is green; the \cf codes below refer to them by
                // these indexes.
                rtf.Append(@"{\colortbl ;\red255\green0\blue0;\red0\green128\blue0;}"); // 设定颜色
                rtf.Append(@"\viewkind4\uc1\pard\ltrpar\nowidctlpar\sl-340\slmult0\qj\lang1033\kerning2\f0\fs22 "); // 设定页面和段落参数
                // The source character, not the typed one, is written in green or red, so the box
                // always shows the original text.
                for (int i = 0; i < typedCount; i++)
                {
                    string sourceChar = sourceText.Substring(i, 1); // 原
                    string typedChar = typedText.Substring(i, 1); // 操作
                    if (sourceChar == typedChar)             // 生成状态
                    {
                        rightCount++;
                        rtf.Append(@"\cf2 ");
                    }
                    else
                    {
                        wrongCount++;
                        rtf.Append(@"\cf1 ");
                    }
                    rtf.Append(EscapeRtf(sourceChar));
                }
                // \cf0 returns to the default colour for the part not yet typed.
                rtf.Append(@"\cf0 ");
                for (int j = typedCount; j < totalChars; j++) // 剩下的原文本。没打字！
                {
                    string restChar = sourceText.Substring(j, 1);
                    rtf.Append(EscapeRtf(restChar));
                }
                //生成最后标志
                rtf.Append(@"}");
                

                lblWordAlready.Text = "已打：" + typedCount;
                lblWordRight.Text = "正确：" + rightCount;
                lblWordWrong.Text = "错误：" + wrongCount;
                // SaveResult reads its score input from this label.
                intWordRight.Text = rightCount.ToString();
                // Replaces the whole source box content on each call.
                rtbSource.Rtf = rtf.ToString();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// 防止复制粘贴错误
        /// </summary>
        private void ClearClipboard()
        {
            // Clipboard access can throw, so failures are ignored.
            try
            {
                System.Windows.Forms.Clipboard.Clear();
                // Also clears the selection in the source box.
                rtbSource.SelectionLength = 0;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 防止复制粘贴错误
        /// </summary>
        private void rtbSource_KeyUp(object sender, KeyEventArgs e)
        {
            // CompareTo(Keys.Control) == 0 matches Ctrl with no other modifier, so Ctrl+Shift+C is
            // not caught.
            if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.C)      // Ctrl+C
                this.ClearClipboard();
            if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.Insert) // Ctrl+Insert
                this.ClearClipboard();
        }

        /// <summary>
        /// Handled on both key down and key up, so the clipboard is cleared at either point of the
        /// copy key press.
        /// </summary>
        private void rtbSource_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.C)      // Ctrl+C
                this.ClearClipboard();
            if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.Insert) // Ctrl+Insert
                this.ClearClipboard();
        }

        /// <summary>
        /// Paste keys in the input box clear the clipboard, so pasted text cannot replace typing.
        /// </summary>
        private void rtbUser_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.V)      // Ctrl+V
                this.ClearClipboard();
            if (e.Modifiers.CompareTo(Keys.Shift) == 0 && e.KeyCode == Keys.Insert)   // Shift+Insert
                this.ClearClipboard();
        }

        private void rtbUser_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.V)      // Ctrl+V
                this.ClearClipboard();
            if (e.Modifiers.CompareTo(Keys.Shift) == 0 && e.KeyCode == Keys.Insert)   // Shift+Insert
                this.ClearClipboard();
        }

        #endregion

        #region 计时器

        private void timerType_Tick(object sender, EventArgs e)
        {
            // Runs once per second while timerType is enabled.
            remainingSeconds--;
            lblTimeRest.Text = "剩余：" + remainingSeconds + "秒";
            // At zero, Start is also disabled, so the attempt cannot be resumed after it is saved.
            if (remainingSeconds <= 0)
            {
                timerType.Enabled = false;
                rtbUser.Enabled = false;
                btnStart.Enabled = false;
                lblTimeRest.Text = "打字时间已经用完";
                SaveResult(); // 先保存进去...
            }
        }

        #endregion

        #region 返回

        /// <summary>
        /// 返回上级窗体
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Nothing is saved if the user answers No.
            string s = "退出打字";
            if (MessageBox.Show(@"您要退出本次打字吗？", s, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveResult();
                // Shows the parent form before closing this one.
                if (examMainForm == null) mainForm.Show();
                else examMainForm.Show();
                this.Close();
            }
        }

        #endregion

        #region 保存与评分

        private void SaveResult()
        {
            // Reads the count that CompareText last wrote into the hidden label.
            int rightCount = Convert.ToInt16(intWordRight.Text);
            if (rightCount > totalChars) { rightCount = totalChars; }
            // Example: full score 10, 200 right of 400 gives 5.
            float score = question.GetFullScore() * rightCount / totalChars; // 计算分数
            // For texts of at least 400 characters, a numeric class setting of 20 or more replaces
            // the length as the scoring base. Example: 500 characters with base 300 and 450 right
            // is capped to 300, which gives full score.
            if (totalChars >= 400)
            {
                ClassConfig.ClassSettings classSettings = Study.Catalog.QuestionCatalog.FindQuestionClass(question.qClass); // 确认子项目信息
                if (cc.CodeValidator.IsNumber(classSettings.GetSourceDir()))
                {
                    int limit = dn.StringHelper.ToInt(classSettings.GetSourceDir());
                    if (limit >= 20)
                    {
                        if (rightCount > limit) { rightCount = limit; } // 不能超出指定的范围的字数
                        score = question.GetFullScore() * rightCount / limit;
                    }
                }
            }
            question.SetScore(score);
            // The report keeps totalChars even when a base replaced it, but shows the capped right
            // count.
            question.SetReport("共" + totalChars + "字，正确" + rightCount + "字");
            question.SetUserAnswer(rtbUser.Text);
            // Stops the countdown; the scoring button restarts it afterwards if time remains.
            timerType.Enabled = false;
            // 把剩余时间，计算进去！

            question.SetSeparator(remainingSeconds.ToString());

            // 最后更新内容
            AppCore.AppConfig.GetQuestions()[AppCore.AppConfig.GetQuestionIndex()] = question;
        }

        /// <summary>
        /// Scores and submits without closing the form, then refreshes the score rows on mainForm.
        /// </summary>
        private void btnTypPing_Click(object sender, EventArgs e)
        {
            SaveResult();
            AppCore.AppConfig.GetExamInfo().eLastScore = question.GetScore();
            // The score is shown rounded to two decimals against the full score.
            MessageBox.Show("您当前题的成绩是：" + Math.Round(AppCore.AppConfig.GetExamInfo().eLastScore, 2) + "/" + question.GetFullScore().ToString());

            // 各种保存与刷新
            new App.Exam2.ExamFormHelper().SaveLastScore();
            new App.Exam2.ExamFormHelper().SubmitExam();
            mainForm.UpdateRowStats(AppCore.AppConfig.GetCategories()); // 刷新成绩

            // 如果还有时间，则继续计时
            if (remainingSeconds > 10) { timerType.Enabled = true; }
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Stores the typed text only; no score is computed.
            question.SetUserAnswer(rtbUser.Text);
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the prompt form non-modally, so typing and timing go on.
            PromptForms.PromptForm s = new PromptForms.PromptForm(2);
            s.Show();
        }

        #endregion


        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent did not run.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            splitMain = new System.Windows.Forms.SplitContainer();
            splitText = new System.Windows.Forms.SplitContainer();
            rtbSource = new System.Windows.Forms.RichTextBox();
            rtbUser = new System.Windows.Forms.RichTextBox();
            btnSave = new System.Windows.Forms.Button();
            btnTypPause = new System.Windows.Forms.Button();
            btnTypPing = new System.Windows.Forms.Button();
            intWordRight = new System.Windows.Forms.Label();
            lblWordWrong = new System.Windows.Forms.Label();
            lblWordRight = new System.Windows.Forms.Label();
            lblWordAlready = new System.Windows.Forms.Label();
            lblWordCount = new System.Windows.Forms.Label();
            lblTimeRest = new System.Windows.Forms.Label();
            lblTimeCount = new System.Windows.Forms.Label();
            btnBack = new System.Windows.Forms.Button();
            btnStart = new System.Windows.Forms.Button();
            timerType = new System.Windows.Forms.Timer(this.components);
            btnHelp = new Button();
            splitMain.Panel1.SuspendLayout();
            splitMain.Panel2.SuspendLayout();
            splitMain.SuspendLayout();
            splitText.Panel1.SuspendLayout();
            splitText.Panel2.SuspendLayout();
            splitText.SuspendLayout();
            this.SuspendLayout();
            //
            // splitMain
            //
            splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitMain.Location = new System.Drawing.Point(0, 0);
            splitMain.Name = "splitMain";
            splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // splitMain.Panel1
            //
            splitMain.Panel1.Controls.Add(this.splitText);
            //
            // splitMain.Panel2
            //
            splitMain.Panel2.Controls.Add(this.btnHelp);
            splitMain.Panel2.Controls.Add(this.btnSave);
            splitMain.Panel2.Controls.Add(this.btnTypPause);
            splitMain.Panel2.Controls.Add(this.btnTypPing);
            splitMain.Panel2.Controls.Add(this.intWordRight);
            splitMain.Panel2.Controls.Add(this.lblWordWrong);
            splitMain.Panel2.Controls.Add(this.lblWordRight);
            splitMain.Panel2.Controls.Add(this.lblWordAlready);
            splitMain.Panel2.Controls.Add(this.lblWordCount);
            splitMain.Panel2.Controls.Add(this.lblTimeRest);
            splitMain.Panel2.Controls.Add(this.lblTimeCount);
            splitMain.Panel2.Controls.Add(this.btnBack);
            splitMain.Panel2.Controls.Add(this.btnStart);
            //
            splitMain.Size = new System.Drawing.Size(735, 409);
            splitMain.SplitterDistance = 358;
            splitMain.TabIndex = 0;
            //
            // splitText
            //
            splitText.Dock = System.Windows.Forms.DockStyle.Fill;
            splitText.Location = new System.Drawing.Point(0, 0);
            splitText.Name = "splitText";
            splitText.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // splitText.Panel1
            //
            splitText.Panel1.Controls.Add(this.rtbSource);
            //
            // splitText.Panel2
            //
            splitText.Panel2.Controls.Add(this.rtbUser);
            //
            splitText.Size = new System.Drawing.Size(735, 358);
            splitText.SplitterDistance = 179;
            splitText.TabIndex = 0;
            //
            // rtbSource
            //
            rtbSource.BackColor = System.Drawing.Color.White;
            rtbSource.Dock = System.Windows.Forms.DockStyle.Fill;
            rtbSource.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            rtbSource.ImeMode = System.Windows.Forms.ImeMode.Off;
            rtbSource.Location = new System.Drawing.Point(0, 0);
            rtbSource.Name = "rtbSource";
            rtbSource.ReadOnly = true;
            rtbSource.Size = new System.Drawing.Size(735, 179);
            rtbSource.TabIndex = 0;
            rtbSource.Text = "";
            rtbSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbSource_KeyDown);
            rtbSource.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rtbSource_KeyUp);
            //
            // rtbUser
            //
            rtbUser.Dock = System.Windows.Forms.DockStyle.Fill;
            rtbUser.Enabled = false;
            rtbUser.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            rtbUser.Location = new System.Drawing.Point(0, 0);
            rtbUser.Name = "rtbUser";
            rtbUser.Size = new System.Drawing.Size(735, 175);
            rtbUser.TabIndex = 1;
            rtbUser.Text = "";
            rtbUser.TextChanged += new System.EventHandler(this.rtbUser_TextChanged);
            rtbUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbUser_KeyDown);
            rtbUser.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rtbUser_KeyUp);
            //
            // btnSave
            //
            btnSave.Location = new System.Drawing.Point(451, 9);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(63, 26);
            btnSave.TabIndex = 11;
            btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            btnSave.Visible = false;
            btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnTypPause
            //
            btnTypPause.Enabled = false;
            btnTypPause.Location = new System.Drawing.Point(589, 9);
            btnTypPause.Name = "btnTypPause";
            btnTypPause.Size = new System.Drawing.Size(63, 26);
            btnTypPause.TabIndex = 10;
            btnTypPause.Text = "暂停";
            this.btnTypPause.UseVisualStyleBackColor = true;
            btnTypPause.Click += new System.EventHandler(this.btnTypPause_Click);
            btnTypPing.Location = new System.Drawing.Point(382, 9);
            btnTypPing.Name = "btnTypPing";
            btnTypPing.Size = new System.Drawing.Size(63, 26);
            btnTypPing.TabIndex = 9;
            btnTypPing.Text = "评分";
            this.btnTypPing.UseVisualStyleBackColor = true;
            btnTypPing.Click += new System.EventHandler(this.btnTypPing_Click);
            //
            // intWordRight
            //
            intWordRight.AutoSize = true;
            intWordRight.ForeColor = System.Drawing.Color.Green;
            intWordRight.Location = new System.Drawing.Point(375, 28);
            intWordRight.Name = "intWordRight";
            intWordRight.Size = new System.Drawing.Size(11, 12);
            intWordRight.TabIndex = 8;
            intWordRight.Text = "0";
            intWordRight.Visible = false;
            //
            // lblWordWrong
            //
            lblWordWrong.AutoSize = true;
            lblWordWrong.ForeColor = System.Drawing.Color.Red;
            lblWordWrong.Location = new System.Drawing.Point(211, 28);
            lblWordWrong.Name = "lblWordWrong";
            lblWordWrong.Size = new System.Drawing.Size(47, 12);
            lblWordWrong.TabIndex = 7;
            lblWordWrong.Text = "错误：0";
            //
            // lblWordRight
            //
            lblWordRight.AutoSize = true;
            lblWordRight.ForeColor = System.Drawing.Color.Green;
            lblWordRight.Location = new System.Drawing.Point(211, 9);
            lblWordRight.Name = "lblWordRight";
            lblWordRight.Size = new System.Drawing.Size(47, 12);
            lblWordRight.TabIndex = 6;
            lblWordRight.Text = "正确：0";
            //
            // lblWordAlready
            //
            lblWordAlready.AutoSize = true;
            lblWordAlready.Location = new System.Drawing.Point(120, 28);
            lblWordAlready.Name = "lblWordAlready";
            lblWordAlready.Size = new System.Drawing.Size(47, 12);
            lblWordAlready.TabIndex = 5;
            lblWordAlready.Text = "已打：0";
            //
            // lblWordCount
            //
            lblWordCount.AutoSize = true;
            lblWordCount.Location = new System.Drawing.Point(120, 9);
            lblWordCount.Name = "lblWordCount";
            lblWordCount.Size = new System.Drawing.Size(47, 12);
            lblWordCount.TabIndex = 4;
            lblWordCount.Text = "总字：0";
            //
            // lblTimeRest
            //
            lblTimeRest.AutoSize = true;
            lblTimeRest.Location = new System.Drawing.Point(12, 28);
            lblTimeRest.Name = "lblTimeRest";
            lblTimeRest.Size = new System.Drawing.Size(47, 12);
            lblTimeRest.TabIndex = 3;
            lblTimeRest.Text = "剩余：0";
            //
            // lblTimeCount
            //
            lblTimeCount.AutoSize = true;
            lblTimeCount.Location = new System.Drawing.Point(12, 9);
            lblTimeCount.Name = "lblTimeCount";
            lblTimeCount.Size = new System.Drawing.Size(47, 12);
            lblTimeCount.TabIndex = 2;
            lblTimeCount.Text = "总时：0";
            //
            // btnBack
            //
            btnBack.Location = new System.Drawing.Point(658, 9);
            btnBack.Name = "btnBack";
            btnBack.Size = new System.Drawing.Size(63, 26);
            btnBack.TabIndex = 1;
            btnBack.Text = "返回";
            this.btnBack.UseVisualStyleBackColor = true;
            btnBack.Click += new System.EventHandler(this.btnBack_Click);
            //
            // btnStart
            //
            btnStart.Location = new System.Drawing.Point(520, 9);
            btnStart.Name = "btnStart";
            btnStart.Size = new System.Drawing.Size(63, 26);
            btnStart.TabIndex = 0;
            btnStart.Text = "开始";
            this.btnStart.UseVisualStyleBackColor = true;
            btnStart.Click += new System.EventHandler(this.btnStart_Click);
            //
            // timerType
            //
            timerType.Interval = 1000;
            timerType.Tick += new System.EventHandler(this.timerType_Tick);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(313, 9);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(63, 26);
            this.btnHelp.TabIndex = 12;
            this.btnHelp.Text = "提示";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            //
            // FrmMTyper
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 12.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(735, 409);
            this.ControlBox = false;
            this.Controls.Add(this.splitMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmMTyper";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "蓝海打字题";
            this.TopMost = true;
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.Panel2.PerformLayout();
            this.splitMain.ResumeLayout(false);
            this.splitText.Panel1.ResumeLayout(false);
            this.splitText.Panel2.ResumeLayout(false);
            this.splitText.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

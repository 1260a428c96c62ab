/*
 * Runs one exam or practice session in a borderless window. Load reads the parts and questions
 * from AppConfig, builds one answer panel and one navigation button per question, then shows the
 * first question. Keywords found in the Tag strings of designer controls switch much of the
 * layout, and hidden designer controls act as style templates for the controls built at run time.
 * AppConfig holds the shared state: the current question index, each answer, the answered flag
 * (PageSize 1), the part number (Level), the remaining seconds, and the debug flag that the code
 * treats as "already scored". SubmitPaper and the timer lead to the score report, and closing
 * shows MainForm again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using AppCore;
using App.Settings2;
using App.Exam2;
using App.Barcodes;
using App.Controls;
using App.LineEditor;
using App.RedoDialogs;
using App.SignHelpDialogs;
using ExamPractice;
using ExamPractice.PictureView;
using ExamPractice.SubmitConfirm;
using ScoreEntries;
using ClassConfig;
using FileIO;
using Study.Catalog;
using Study.Downloads;
using Study.Favorites;
using Study.Paths;
using AppFiles;
using CardSelection;
using ExamFiles;
using QuestionLoading;
using OperationQuestionUi;
using TypingPractice;
using ScoreReport;
using PromptForms;
using AppBootstrap;
using RtfExport;
using dn;

namespace ExamClient
{
    /// <summary>
    /// 答题主界面
    /// </summary>
    public class ExamMainForm : Form
    {
        /// <summary>
        /// Parent window. FormClosing shows it again, and it is passed on to TypingForm and
        /// ScoreReportForm.
        /// </summary>
        private MainForm mainForm;
        /// <summary>
        /// Mouse position inside the pressed label or panel, recorded at MouseDown. The MouseMove
        /// handlers move the borderless form by the offset from this point, which is what lets it
        /// be dragged.
        /// </summary>
        private Point mousePoint;
        /// <summary>
        /// Index of the question shown last, or -1 before the first ShowOneQuestion call. It is
        /// used to clear that question button's border and, in fold mode, to tell whether the part
        /// has changed.
        /// </summary>
        private int lastIndex;
        /// <summary>
        /// True when flowMainPanel.Tag contains "allshow". All question panels then stay visible in
        /// one scrolling list, and ShowOneQuestion scrolls instead of swapping panels.
        /// BtnCtrlWeiDa_Click and BtnCtrlAll_Click act only in this mode.
        /// </summary>
        private bool isAllShow;
        /// <summary>
        /// True when btnBigList.Tag contains "fold". The navigation list then shows only the
        /// question buttons of one part at a time.
        /// </summary>
        private bool isFold;
        /// <summary>
        /// Visibility of the question card panel as loaded. When the card starts hidden,
        /// QuestionButton_Click hides it again after each pick.
        /// </summary>
        private bool isCardVisible;
        /// <summary>
        /// One panel per question, indexed by question number and added to flowMainPanel in exam
        /// order.
        /// </summary>
        private FlowLayoutPanel[] questionPanels;
        /// <summary>
        /// Fill-in panels, one per question whatever its class, so indexing by question number
        /// never finds a gap. Only classes starting with "Y" get content from ShowBlankQuestion.
        /// </summary>
        private Panel[] blankPanels;
        /// <summary>
        /// Clickable "[n]" labels, one per question. Clicking one toggles that question's favorite
        /// mark, which is shown as an underline.
        /// </summary>
        private Label[] questionNoLabels;
        /// <summary>
        /// Navigation buttons, one per question. When btnHerList.Tag contains "noshow", invisible
        /// placeholder buttons are stored instead, so code that sets borders, colors and visibility
        /// by question number still finds a button.
        /// </summary>
        private Button[] questionButtons;
        /// <summary>
        /// Part buttons, one per part. An entry stays null when the part buttons are suppressed,
        /// and ShowOneQuestion checks for that before reading its text.
        /// </summary>
        private Button[] partButtons;
        /// <summary>
        /// Preface per part, taken from the "partface[...]" section of the exam note. Each entry is
        /// an empty string when the note has no such section.
        /// </summary>
        private string[] partPrefaces;
        /// <summary>
        /// Index of the first question whose class is not special, or the question count when every
        /// class is special. With "onlychoice" in panControlBtn.Tag, Next and Last stop before this
        /// index.
        /// </summary>
        private int choiceEnd;
        /// <summary>
        /// Set to 1 when the "exammaxfrm" setting is "1". The drag handlers move the window only
        /// while this is 0.
        /// </summary>
        private int isMaxForm;
        /// <summary>
        /// Per-question holders inside panAnswerChoices. They are created only when choicePanelTag
        /// contains "show", and the answer controls are then placed in them instead of under the
        /// question text.
        /// </summary>
        private Panel[] choicePanels;
        /// <summary>
        /// Optional progress bar supplied by the caller. SetPrintExamData advances it while the
        /// panels are being built.
        /// </summary>
        private ProgressBar progressBar;
        /// <summary>
        /// Click counter for the row-end operation buttons. Load resets it to 0.
        /// </summary>
        private int smallBtnClicks;
        private System.ComponentModel.IContainer components;
        private Panel panTop;
        private Label lblMove;
        private Button btnClose;
        private Label lblCaption;
        private PictureBox manLogo1;
        /// <summary>
        /// Tag text of panAnswerChoices, read on Load. When it contains "show", answer controls
        /// move into separate per-question holders.
        /// </summary>
        private string choicePanelTag = "";

        private Panel panTmCur;
        private Label lblTmScore;
        private Label lblTmCount;
        private Label lblTmAlready;
        private Label lblTmCurNo;
        private Label lblCurTimer;
        private Panel panStudent;
        private Label lblStuKsNo;
        private Label lblStuStartTime;
        private Label lblStuPCName;
        private Label lblStuIP;
        private Label lblStuName;
        private Panel panControlBtn;
        private Button btnCtrlSelect;
        private Button btnCtrlClose;
        private Button btnCtrlFirst;
        private Button btnCtrlSign;
        private Button btnCtrlLast;
        private Button btnCtrlNext;
        private Button btnCtrlJiaoJuan;
        private Button btnCtrlCalculator;
        private Button btnCtrlPrevious;
        private Panel panFrmSelectQues;
        private FlowLayoutPanel flowMainPanel;
        private FlowLayoutPanel flowPanQuestion;
        /// <summary>
        /// btnBigList and btnHerList are never shown. Their size, colors, font, flat style and Tag
        /// keywords are copied to the part buttons and question buttons built at run time.
        /// </summary>
        private Label btnBigList;
        private Label btnHerList;
        /// <summary>
        /// Counts down the exam. InitializeComponent sets a 1000 ms interval, so each tick removes
        /// one second from AppConfig.GetMaxCount().
        /// </summary>
        private System.Windows.Forms.Timer timerL;
        /// <summary>
        /// Hidden holder for the template controls: the start, redo and choice buttons and the
        /// question-number label. Their size, font, colors and positions are copied for every
        /// question.
        /// </summary>
        private Panel panHide;
        private Button btnMainStart;
        private Button btnCtrlAnswer;
        /// <summary>
        /// Read-only rich text box placed over flowMainPanel. After scoring it shows the score
        /// report in place of the question list.
        /// </summary>
        public RichTextBox questionText;
        private Button btnCtrlWeiDa;
        private Button btnCtrlAll;
        private Panel panJiaoBtn;
        private Label lblSubject;
        private Button btnCtrlCard;
        private Panel panAnswerChoices;
        private Button btnChoiceBlank;
        private Button btnChoiceMain;
        private Button btnCtrlCheck;
        private Label lblCurqNo;
        private Label lblBigCaption;
        /// <summary>
        /// Shows the current part's preface as RTF. ShowPreface resizes it and flowMainPanel
        /// together.
        /// </summary>
        public RichTextBox prefaceText;
        private Button btnCtrlPreFace;
        private Label lblTmp1;
        private Label lblTmp2;
        private Button btnMainReDo;
        /// <summary>
        /// Answer log that Choice_Changed writes to. It is deleted on every Load, so entries from
        /// an earlier session are removed before the new one starts.
        /// </summary>
        private string answerLogFile = "ansc.txt";   //作答记录文件

        /// <summary>
        /// 初始化函数
        /// </summary>
        /// <param name="parent">父窗体</param>
        /// <param name="progress">进度条对象</param>
        public ExamMainForm(MainForm parent, ProgressBar progress = null)
        {
            // The designer controls must exist before the icon and fields are set. The progress
            // bar may be null, and every use of it checks for that.
            this.InitializeComponent();

            this.Icon = AppConfig.GetIcon();
            this.mainForm = parent;
            this.progressBar = progress;         
        }

        /// <summary>
        /// 窗体加载函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMainExam_Load(object sender, EventArgs e)
        {
            // The window mode comes from the "exammaxfrm" setting and is read before
            // ExamFormHelper applies the form settings, so the helper receives 1 for the maximized
            // layout.
            if (SettingsService.ReadSetting("exammaxfrm").Trim() == "1")
            {
                this.isMaxForm = 1;
            }
            new ExamFormHelper().ApplyFormSettings(this, this.isMaxForm);

            //大屏设备占据整个屏幕，不然位置不居中（设备高宽比大于16:9）
            if (this.Width > Screen.PrimaryScreen.Bounds.Width + 1)
            {
                // Example of the centered case: a 1128 x 800 form on a 1920 x 1080 primary screen
                // is placed at ((1920 - 1128) / 2, (1080 - 800) / 2) = (396, 140).
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new Point(0, 0);
            }
            else
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            }
            
            // Recorded before any click, so QuestionButton_Click can restore the initial hidden
            // state after a pick.
            this.isCardVisible = this.panFrmSelectQues.Visible;
            //界面元素定位
            if (this.panAnswerChoices.Tag != null && this.panAnswerChoices.Tag.ToString() != "")
            {
                this.choicePanelTag = StringHelper.fcn(this.panAnswerChoices.Tag);
            }
            // SetupInterface must run before SetPrintExamData because it sets isAllShow and
            // isFold, and the panel building reads both flags.
            this.SetupInterface();
            if (this.progressBar != null)
            {
                this.progressBar.Minimum = 0;
                // The maximum equals the question count. SetPrintExamData sets Value to each
                // question index from 0 to count - 1, so the bar never reaches the maximum.
                this.progressBar.Maximum = AppConfig.GetQuestionCount();
            }

            // Builds every question panel and navigation button. Passing true also records each
            // question's part number as its Level.
            this.SetPrintExamData(true);
            // Clears the last question button's border. ShowOneQuestion then puts a 1-pixel border
            // on the current question's button.
            this.questionButtons[AppConfig.GetQuestionCount() - 1].FlatAppearance.BorderSize = 0;
            // The value -1 tells ShowOneQuestion there is no earlier border to clear. In fold mode
            // it also forces the first part's buttons to be shown.
            this.lastIndex = -1;
            AppConfig.SetQuestionIndex(0);
            this.ShowOneQuestion(AppConfig.GetQuestionIndex(), 0);
            // With "starthide" in flowMainPanel.Tag the question list is hidden right after the
            // first question is shown. The next ShowOneQuestion call makes it visible again.
            if (this.flowMainPanel.Tag.ToString().IndexOf("starthide") >= 0)
            {
                this.flowMainPanel.Visible = false;
            }
            // The countdown starts only after all panels exist. The answer log from an earlier
            // session is then deleted.
            this.timerL.Enabled = true;
            FileHelper.DeletePath(this.answerLogFile);
            this.smallBtnClicks = 0;
        }

        /// <summary>
        /// 界面元素定位
        /// </summary>
        private void SetupInterface()
        {
            // Fills the candidate labels and the exam labels. lblStuKsNo keeps its designer prefix
            // and has the number appended, while the other labels are replaced completely.
            this.lblStuName.Text = "姓名：" + AppConfig.GetProfile().userName;
            this.lblStuIP.Text = "IP：" + AppConfig.GetPcRecord().pcIP;
            this.lblStuKsNo.Text += "：" + AppConfig.GetProfile().userNo;
            this.lblStuPCName.Text = "机器：" + AppConfig.GetPcRecord().pcName;
            this.lblStuStartTime.Text = "开考时间：" + DateTime.Now.ToString("HH:mm:ss");
            this.lblTmAlready.Text = "已答：" + 0;
            this.lblTmCurNo.Text = "当前：" + 0;
            this.lblTmCount.Text = "总题：" + AppConfig.GetExamInfo().GetQuestionCount();
            // GetMaxCount() holds the remaining time in seconds, so integer division gives whole
            // minutes. Example: 5400 seconds is shown as "考试时长：90分".
            this.lblTmScore.Text = "考试时长：" + AppConfig.GetMaxCount() / 60 + "分";
            this.lblCaption.Text = AppConfig.GetExamConfig().subject + "-【" + AppConfig.GetSelectedSubject() + "】";
            // lblSubject is replaced by the selected subject only when its text has no "【". Text
            // that already contains a bracket is left as it is.
            if (this.lblSubject.Text.IndexOf("【") < 0)
            {
                this.lblSubject.Text = AppConfig.GetSelectedSubject();
            }

            // App class 0 reuses the IP label and the machine label to show the program version
            // and a support contact read from settings.
            if (AppConfig.GetAppClass() == 0)
            {
                this.lblStuIP.Text = "Ver：" + Application.ProductVersion;
                this.lblStuPCName.Text = "客服：" + SettingsService.ReadSetting("sWeiXin2T") + "（微信、QQ）";
            }

            // questionText is given exactly the size and position of flowMainPanel and then
            // hidden. BtnCtrlCalculator_Click swaps the two controls to show the score report.
            this.questionText.Size = this.flowMainPanel.Size;
            this.questionText.Location = this.flowMainPanel.Location;
            this.questionText.Visible = false;

            // Both flags are substring tests on Tag text, so a keyword matches anywhere in the
            // string.
            this.isAllShow = this.flowMainPanel.Tag.ToString().IndexOf("allshow") >= 0;
            this.isFold = this.btnBigList.Tag.ToString().IndexOf("fold") >= 0;
            // choiceEnd becomes the index of the first question whose class is not special; the
            // loop is stopped by pushing i past the count. Example: classes special, special,
            // other, other give choiceEnd = 2. If every class is special, choiceEnd stays at the
            // question count.
            this.choiceEnd = AppConfig.GetQuestionCount();
            for (int i = 0; i < AppConfig.GetQuestionCount(); i++)
            {
                if (!QuestionCatalog.IsSpecialClass(AppConfig.GetQuestions()[i].qClass))
                {
                    this.choiceEnd = i;
                    i = AppConfig.GetQuestionCount() + 3;
                }
            }
            // With fewer than 5 questions the progress check button is hidden.
            if (AppConfig.GetQuestionCount() < 5)
            {
                this.btnCtrlCheck.Visible = false;
            }
        }

        /// <summary>
        /// 显示试题
        /// </summary>
        /// <param name="isInit">是否初始化记录做答信息</param>
        private void SetPrintExamData(bool isInit)
        {
            try
            {
                // eTypeList and eTypeNum are parallel comma lists: entry k gives the class code of
                // part k and how many consecutive questions belong to it. Example: "A,B" with
                // "3,2" puts questions 0 to 2 in part 0 and questions 3 and 4 in part 1.
                List<string> typeList = StringHelper.fbm(AppConfig.GetExamInfo().eTypeList, 0, ',');
                List<string> list2 = StringHelper.fbm(AppConfig.GetExamInfo().eTypeNum, 0, ',');
                // num is the width given to headings, prefaces and question panels, 25 pixels less
                // than flowMainPanel. num4 is a running y position for list buttons, and num5 is
                // the index of the first question of the current part.
                int num = this.flowMainPanel.Width - 25;
                int btnBigListW = this.btnBigList.Width;
                int btnBigListH = this.btnBigList.Height;
                int btnHerListW = this.btnHerList.Width;
                int btnHerListH = this.btnHerList.Height;
                int num4 = 0;
                int num5 = 0;
                // Both containers are cleared first. Calling this method again, as SubmitPaper
                // does for review, therefore rebuilds everything from scratch.
                this.flowMainPanel.Controls.Clear();
                this.flowPanQuestion.Controls.Clear();
                this.questionPanels = new FlowLayoutPanel[AppConfig.GetQuestionCount()];
                // The per-question holders are stacked at (0,0) inside panAnswerChoices with its
                // full size and background. ShowOneQuestion keeps only the current holder visible.
                if (this.choicePanelTag.IndexOf("show") >= 0)
                {
                    this.panAnswerChoices.Visible = true;
                    this.panAnswerChoices.Controls.Clear();
                    this.choicePanels = new Panel[AppConfig.GetQuestionCount()];
                }
                this.blankPanels = new Panel[AppConfig.GetQuestionCount()];
                for (int i = 0; i < AppConfig.GetQuestionCount(); i++)
                {
                    this.blankPanels[i] = new Panel();
                    this.blankPanels[i].Width = this.flowMainPanel.Width - 25;
                    this.blankPanels[i].Font = this.flowMainPanel.Font;

                    if (this.choicePanelTag.IndexOf("show") >= 0)
                    {
                        this.choicePanels[i] = new Panel();
                        this.choicePanels[i].Location = new Point(0, 0);
                        this.choicePanels[i].Size = this.panAnswerChoices.Size;
                        this.choicePanels[i].BackColor = this.panAnswerChoices.BackColor;
                        this.choicePanels[i].BackgroundImage = this.panAnswerChoices.BackgroundImage;
                        this.panAnswerChoices.Controls.Add(this.choicePanels[i]);
                    }
                }
                this.questionButtons = new Button[AppConfig.GetQuestionCount()];
                this.questionNoLabels = new Label[AppConfig.GetQuestionCount()];
                this.partButtons = new Button[typeList.Count];
                this.partPrefaces = new string[typeList.Count];
                // The variable is named fontSize but holds the banner's row height. It is used
                // only as the last argument to StringHelper.fby when a button label gets its
                // score.
                int fontSize = AppConfig.GetBanner().GetRowHeight();
                // With "horizontal" in the Tag, the navigation buttons stay on one line instead of
                // wrapping.
                if (this.flowPanQuestion.Tag.ToString().IndexOf("horizontal") >= 0)
                {
                    this.flowPanQuestion.WrapContents = false;
                }
                // The current index is saved because the loop below moves AppConfig's index to
                // each question it builds. It is restored after the loop.
                int num8 = AppConfig.GetQuestionIndex();
                for (int num9 = 0; num9 < typeList.Count; num9++)
                {
                    this.partPrefaces[num9] = "";
                    // The part title starts as the class name of the part's class code. The Tag
                    // keywords and placeholders below may replace it.
                    string text = QuestionCatalog.FindQuestionClass(typeList[num9]).qCName;
                    // Font size for the part titles. A value below 8 is replaced by 12.
                    int num10 = StringHelper.fcl(this.btnBigList.Font.Size);
                    if (num10 < 8)
                    {
                        num10 = 12;
                    }
                    if (this.btnBigList.Tag.ToString().IndexOf("onlyno") >= 0)
                    {
                        text = (num9 + 1).ToString();
                    }
                    int index;
                    // [bigno] becomes the part number written as a Chinese numeral taken from a
                    // 20-character list that runs from one to ten twice, so part 11 gets the same
                    // numeral as part 1. A 21st part makes Substring throw, and the catch at the
                    // end of the method logs it.
                    if (text.IndexOf("[bigno]") >= 0)
                    {
                        string str2 = "一二三四五六七八九十一二三四五六七八九十".Substring(num9, 1);
                        text = text.Replace("[bigno]", str2);
                    }
                    // [bignoen] becomes the 1-based part number written in digits.
                    if (text.IndexOf("[bignoen]") >= 0)
                    {
                        text = text.Replace("[bignoen]", (num9 + 1).ToString());
                    }
                    // In display mode bd.ExamMode.fNone with a single part, the title is always
                    // "单元练习题".
                    if (AppConfig.GetDisplayMode() == bd.ExamMode.fNone && typeList.Count == 1)
                    {
                        text = "单元练习题";
                    }
                    // This is a substring test, so a Tag containing "allnoshow" also matches
                    // "noshow" here and suppresses the part buttons.
                    if (this.btnBigList.Tag.ToString().IndexOf("noshow") < 0)
                    {
                        Button btn = new Button();
                        btn.Location = new Point(1, num4);
                        btn.Size = new Size(btnBigListW, btnBigListH);
                        num4 += btnBigListH;
                        btn.Text = text;
                        // Tag holds the part number, which ShowPartQuestions uses. AccessibleName
                        // holds the index of the part's first question, which PartButton_Click
                        // jumps to. Example: with parts of 3 and 2 questions, part 1's button gets
                        // Tag 1 and AccessibleName "3".
                        btn.Tag = num9;
                        btn.AccessibleName = num5.ToString();
                        if (this.btnBigList.Tag.ToString().IndexOf("centre") >= 0)
                        {
                            btn.TextAlign = ContentAlignment.MiddleCenter;
                        }
                        else
                        {
                            btn.TextAlign = ContentAlignment.MiddleLeft;
                        }
                        FontStyle style = FontStyle.Bold;
                        if (this.btnBigList.Tag.ToString().IndexOf("nobold") >= 0)
                        {
                            style = FontStyle.Regular;
                        }
                        btn.Font = new Font(this.btnCtrlJiaoJuan.Font.Name, (float)num10, style);
                        btn.ForeColor = this.btnBigList.ForeColor;
                        btn.BackColor = this.btnBigList.BackColor;
                        btn.Margin = new Padding(0);
                        btn.Padding = new Padding(0);
                        btn.FlatStyle = this.btnBigList.FlatStyle;
                        if (this.btnBigList.Tag.ToString().IndexOf("noborder") >= 0)
                        {
                            btn.FlatStyle = FlatStyle.Flat;
                            btn.Margin = new Padding(0, 5, 0, 0);
                        }
                        if (btn.FlatStyle == FlatStyle.Flat)
                        {
                            btn.FlatAppearance.BorderSize = 0;
                        }
                        // With "openoper" the part button is restyled by
                        // ExamFormHelper.StyleQuestionButton, using the index of the part's first
                        // question.
                        if (this.btnBigList.Tag.ToString().IndexOf("openoper") >= 0)
                        {
                            btn = ExamFormHelper.StyleQuestionButton(btn, num5);
                        }

                        // An exam note containing "partface[...]" supplies the prefaces. The
                        // bracketed text is passed to StringHelper.fbm together with the part
                        // count and '|', and entry k of the result becomes part k's preface.
                        if (AppConfig.GetExamInfo().GetNote().IndexOf("partface") >= 0)
                        {
                            List<string> prefaceList = StringHelper.fbm(StringHelper.faz(AppConfig.GetExamInfo().GetNote(), "partface[", "]"), typeList.Count, '|');
                            this.partPrefaces[num9] = prefaceList[num9];
                        }
                        // Two handlers are wired: Click navigates, and MouseUp with the right
                        // button opens the help dialog.
                        this.partButtons[num9] = btn;
                        this.flowPanQuestion.Controls.Add(this.partButtons[num9]);
                        this.partButtons[num9].Click += new EventHandler(PartButton_Click);
                        this.partButtons[num9].MouseUp += new MouseEventHandler(PartButton_MouseUp);
                    }
                    // In all-show mode each part gets a heading label and, when prefaces exist, a
                    // rendered preface panel in front of its questions, so the scrolling list
                    // reads part by part.
                    if (this.isAllShow)
                    {
                        if (this.btnBigList.Tag.ToString().IndexOf("allnoshow") < 0)
                        {
                            Label labHead = new Label();
                            labHead.Size = new Size(num, btnBigListH);
                            labHead.Text = text;
                            labHead.ForeColor = Color.FromArgb(0, 0, 0);
                            labHead.BackColor = Color.White;
                            labHead.Margin = new Padding(0);
                            labHead.TextAlign = ContentAlignment.MiddleLeft;
                            labHead.Font = new Font("Microsoft Yahei", (float)num10, FontStyle.Bold);
                            labHead.AutoSize = false;
                            this.flowMainPanel.Controls.Add(labHead);
                        }
                        if (AppConfig.GetExamInfo().GetNote().IndexOf("partface") >= 0)
                        {
                            Panel PanPreFaceBig = new Panel();
                            PanPreFaceBig.Width = num;
                            PanPreFaceBig.Font = this.flowMainPanel.Font;
                            // RenderContent draws the preface into the panel and returns the y
                            // position it reached. The panel height is that value plus 10.
                            int h = ExamFormHelper.RenderContent(this.partPrefaces[num9], PanPreFaceBig, 2, num - 22, 3, 28, 8, 8);
                            PanPreFaceBig.Height = h + 10;
                            this.flowMainPanel.Controls.Add(PanPreFaceBig);
                        }
                    }
                    // Number of questions in this part. The loop builds questions num5 to num5 +
                    // index - 1.
                    index = Convert.ToInt16(list2[num9]);
                    for (int num11 = num5; num11 < index + num5; num11++)
                    {
                        // The "[n]" label is created here, but ShowQuestion is what places it in a
                        // panel. Its font carries the underline when the question is already
                        // marked as a favorite.
                        Label qNo = new Label();
                        qNo.Visible = true;
                        qNo.AutoSize = true;
                        qNo.BackColor = Color.White;
                        qNo.Text = "[" + (num11 + 1).ToString() + "]";
                        qNo.Font = new Font(AppConfig.GetFontFamily(), (float)AppConfig.GetFontSize(), FontStyle.Regular);
                        qNo.ForeColor = this.lblCurqNo.ForeColor;
                        qNo.Tag = num11;
                        qNo.Cursor = this.lblCurqNo.Cursor;
                        qNo.Font = ExamFormHelper.CreateFontWithUnderline(qNo, AppConfig.GetQuestions()[num11].GetIsMarked());
                        qNo.Click += new EventHandler(QuestionNo_Click);
                        this.questionNoLabels[num11] = qNo;
                        // Button text depends on btnHerList.Tag: "onlyno" gives the bare number,
                        // "dinoti" gives "第n题", and otherwise the number, class name and full
                        // score are used. With the debug flag on, the current score is put in
                        // front, e.g. "3/5分". An unknown class keeps the bare number.
                        if (this.btnHerList.Tag.ToString().IndexOf("noshow") < 0)
                        {
                            Button btn2 = new Button();
                            btn2.Location = new Point(1, num4);
                            num4 += btnHerListH;
                            ClassSettings question = QuestionCatalog.FindQuestionClass(AppConfig.GetQuestions()[num11].qClass);
                            string text2 = (num11 + 1).ToString();
                            if (this.btnHerList.Tag.ToString().IndexOf("onlyno") >= 0)
                            {
                                text2 = (num11 + 1).ToString();
                            }
                            else if (this.btnHerList.Tag.ToString().IndexOf("dinoti") >= 0)
                            {
                                text2 = "第" + (num11 + 1).ToString() + "题";
                            }
                            else if (question != null)
                            {
                                text2 = (num11 + 1).ToString() + "." + question.qCName;
                                string val2 = AppConfig.GetQuestions()[num11].GetFullScore() + "分";
                                if (AppConfig.GetIsDebug())
                                {
                                    val2 = AppConfig.GetQuestions()[num11].GetScore() + "/" + val2;
                                }
                                text2 = StringHelper.fby(text2, val2, fontSize);
                            }
                            btn2.TextAlign = ContentAlignment.MiddleLeft;
                            btn2.Padding = new Padding(0, 0, 0, 0);
                            btn2.Margin = new Padding(0, 0, 0, 0);
                            btn2.Tag = num11;
                            btn2.FlatStyle = this.btnHerList.FlatStyle;
                            btn2.FlatAppearance.BorderSize = 0;
                            // The saved index is put back into AppConfig before each button is
                            // styled. The index is moved to the question being built only
                            // afterwards.
                            AppConfig.SetQuestionIndex(num8);
                            btn2 = ExamFormHelper.StyleQuestionButton(btn2, num11);
                            btn2.Text = text2;
                            btn2.Size = new Size(btnHerListW, btnHerListH);
                            btn2.AutoSize = false;
                            if (this.btnHerList.Tag.ToString().IndexOf("centre") >= 0 || this.btnBigList.Tag.ToString().IndexOf("centre") >= 0)
                            {
                                btn2.TextAlign = ContentAlignment.MiddleCenter;
                            }
                            // Tag holds the question index that QuestionButton_Click jumps to.
                            this.questionButtons[num11] = btn2;
                            this.questionButtons[num11].Click += new EventHandler(QuestionButton_Click);
                            this.flowPanQuestion.Controls.Add(this.questionButtons[num11]);
                        }
                        else
                        {
                            // Invisible placeholder, so questionButtons[i] is never null for code
                            // that sets borders, colors or visibility.
                            this.questionButtons[num11] = new Button();
                            this.questionButtons[num11].Visible = false;
                        }
                        // ShowBlankQuestion reads AppConfig.GetQuestionIndex() to get the picture
                        // file class and to store the row-end file name on the question. The index
                        // must therefore point at the question being built.
                        AppConfig.SetQuestionIndex(num11);
                        this.questionPanels[num11] = this.CreateQuestionPanel(num11, num);
                        this.flowMainPanel.Controls.Add(this.questionPanels[num11]);
                        // Level records the part number, which ShowPartQuestions and
                        // ShowOneQuestion read. The review rebuild passes false, so the stored
                        // levels are kept.
                        if (isInit)
                        {
                            AppConfig.GetQuestions()[num11].SetLevel(num9);
                        }
                        if (this.progressBar != null)
                        {
                            this.progressBar.Value = num11;
                        }
                    }
                    // Moves num5 to the first question of the next part.
                    num5 += index;
                }
                // Restores the saved index and, in fold mode, shows only the buttons of part 0.
                AppConfig.SetQuestionIndex(num8);
                this.ShowPartQuestions(0);
            }
            catch (Exception ex)
            {
                // Any exception stops the build. The message is logged with the machine number, or
                // with "111" when no PC record is loaded, plus the subject code.
                string text = AppConfig.GetPcRecord() == null ? "111" : AppConfig.GetPcRecord().pcNumZcm;
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "SetPrintExamData", ex.Message, text, AppConfig.GetSubjectCode());
            }
        }

        /// <summary>
        /// 显示试题
        /// </summary>
        /// <param name="qIndex"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        private FlowLayoutPanel CreateQuestionPanel(int qIndex, int width)
        {
            // The caller fixes the width, and ShowQuestion sets the height to fit the content. In
            // all-show mode a dotted border is painted so the stacked questions stay visually
            // separated.
            FlowLayoutPanel flowPanel = new FlowLayoutPanel();
            flowPanel.Width = width;
            flowPanel.Font = this.flowMainPanel.Font;
            if (this.isAllShow)
            {
                flowPanel.Paint += new PaintEventHandler(QuestionPanel_Paint);
            }
            this.ShowQuestion(qIndex, flowPanel);
            return flowPanel;
        }

        /// <summary>
        /// 鼠标右键打开辅助窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PartButton_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a right-button release opens the help dialog, which runs modally.
            if (e.Button == MouseButtons.Right)
            {
                SignHelpForm helpForm = new SignHelpForm();
                helpForm.ShowDialog();
            }
        }

        /// <summary>
        /// 大题按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PartButton_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // With "openoper" the part button opens the part's first question, taken from
            // AccessibleName, and marks it as answered. With "showclassqus" it only displays that
            // question.
            if (this.btnBigList.Tag.ToString().IndexOf("openoper") >= 0)
            {
                AppConfig.SetQuestionIndex(Convert.ToInt16(button.AccessibleName));
                this.OpenCurrentQuestion();
                AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()].SetPageSize(1);

                // After opening, the button is recolored. With "foreans" and the debug flag off,
                // its foreground goes back to the template color; otherwise its background takes
                // the banner's answered color.
                if (this.btnBigList.Tag.ToString().IndexOf("foreans") >= 0 && !AppConfig.GetIsDebug())
                {
                    button.ForeColor = this.btnBigList.ForeColor;
                }
                else
                {
                    button.BackColor = AppConfig.GetBanner().GetBackgroundColor();
                }
            }
            else if (this.btnBigList.Tag.ToString().IndexOf("showclassqus") >= 0)
            {
                AppConfig.SetQuestionIndex(Convert.ToInt16(button.AccessibleName));
                this.ShowOneQuestion(AppConfig.GetQuestionIndex(), 0);
            }

            // Without fold mode nothing else changes. In fold mode the list switches to the
            // clicked part's buttons, using the part number stored in Tag.
            if (!this.isFold)
            {
                return;
            }

            int g = Convert.ToInt16(button.Tag);
            this.ShowPartQuestions(g);
        }

        /// <summary>
        /// 控制右边【大题】列表
        /// </summary>
        /// <param name="part"></param>
        private void ShowPartQuestions(int part)
        {
            if (!this.isFold)
            {
                return;
            }
            // Shows the buttons whose question Level equals the given part and hides all others.
            // The method does nothing unless fold mode is on.
            for (int i = 0; i < AppConfig.GetExamInfo().GetQuestionCount(); i++)
            {
                if (AppConfig.GetQuestions()[i].GetLevel() == part)
                {
                    this.questionButtons[i].Visible = true;
                }
                else
                {
                    this.questionButtons[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// 绘制面板边框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuestionPanel_Paint(object sender, PaintEventArgs e)
        {
            // Draws a dotted grey (200,200,200) border on the panel. The "T" argument is passed to
            // BarcodeHelper.DrawPanelBorder unchanged.
            new BarcodeHelper().DrawPanelBorder((Panel)sender, e, 200, 200, 200, "T", ButtonBorderStyle.Dotted);
        }

        /// <summary>
        /// 显示一道题目
        /// </summary>
        /// <param name="qIndex">题目编号</param>
        /// <param name="flowPanel">工作区面板</param>
        private void ShowQuestion(int qIndex, FlowLayoutPanel flowPanel)
        {
            // Negative indexes are ignored. The panel is rebuilt from scratch, and num5 is the
            // running y position that finally becomes the panel height.
            if (qIndex < 0)
            {
                return;
            }
            flowPanel.Controls.Clear();
            Panel panel = new Panel();
            panel.AutoScroll = true;
            panel.Visible = true;
            panel.Width = flowPanel.Width;
            panel.Font = flowPanel.Font;
            int morex = 2;
            int height = 28;
            // Text width is the panel width minus 20 pixels and minus the 2-pixel left margin
            // morex.
            int x = flowPanel.Width - 20 - morex;
            int fontSize = 8;
            int num5 = 5;
            string pastr = "[" + (qIndex + 1).ToString() + "] " + AppConfig.GetQuestions()[qIndex].qTitle;
            // The first question may carry the exam's preface from the "preface[...]" part of the
            // note. It is joined to the title with "◎", and the separate "[1]" label is not added.
            if (qIndex == 0 && AppConfig.GetExamInfo().GetNote().IndexOf("preface[") >= 0)
            {
                string val = StringHelper.faz(AppConfig.GetExamInfo().GetNote(), "preface[", "]");
                pastr = val + "◎[" + (qIndex + 1).ToString() + "] " + AppConfig.GetQuestions()[qIndex].qTitle;
            }
            else
            {
                // The shared "[n]" label is moved into this panel. A WinForms control has only one
                // parent, so the label ends up in the last panel built for the question.
                this.questionNoLabels[qIndex].Location = new Point(morex - 2, num5);
                panel.Controls.Add(this.questionNoLabels[qIndex]);
            }
            // Color markup tags are stripped before rendering. RenderContent returns the y
            // position just below the text.
            pastr = pastr.Replace("[red]", "").Replace("[/red]", "").Replace("[green]", "").Replace("[/green]", "").Replace("[blue]", "").Replace("[/blue]", "");
            num5 = ExamFormHelper.RenderContent(pastr, panel, morex, x, num5, height, fontSize, 0);

            int xleftstart = 10;
            x = panel.Width - 20 - xleftstart;

            // Special-class questions get a choice button copied from the btnChoiceMain template
            // and loaded with the stored user answer, the standard answer and the debug flag.
            if (QuestionCatalog.IsSpecialClass(AppConfig.GetQuestions()[qIndex].qClass))
            {
                //【单选】
                al.ChoiceButton choiceBtn = new al.ChoiceButton();
                choiceBtn.fvh = this.btnChoiceMain.BackgroundImage;
                choiceBtn.fvk = this.btnChoiceMain.Width;
                choiceBtn.fvi = 0;
                // fvi starts at 0 and becomes 1 for class codes beginning with "B". A question
                // code starting with "A_" or "B_" then overrides the class. Example: class "B1"
                // with code "A_07" ends at 0.
                if (AppConfig.GetQuestions()[qIndex].qClass.Substring(0, 1) == "B")
                {
                    choiceBtn.fvi = 1;
                }
                if (AppConfig.GetQuestions()[qIndex].GetCode().IndexOf("A_") == 0)
                {
                    choiceBtn.fvi = 0;
                }
                if (AppConfig.GetQuestions()[qIndex].GetCode().IndexOf("B_") == 0)
                {
                    choiceBtn.fvi = 1;
                }
                choiceBtn.fvj = AppConfig.GetQuestions()[qIndex].GetMaxLength();
                choiceBtn.fvl = (int)this.btnChoiceMain.Font.Size;
                choiceBtn.fvm = this.btnChoiceMain.ForeColor;
                choiceBtn.OperationResult = AppConfig.GetQuestions()[qIndex].GetUserAnswer();
                choiceBtn.fvo = AppConfig.GetQuestions()[qIndex].qStAnswer;
                choiceBtn.fvn = AppConfig.GetIsDebug();
                choiceBtn.AccessibleName = qIndex.ToString();
                choiceBtn.Tag = qIndex.ToString();
                // Changes go to Choice_Changed, which finds the question through AccessibleName.
                choiceBtn.AddChangedHandler(new EventHandler(Choice_Changed));
                choiceBtn.qw(this.btnChoiceMain.BackgroundImage);
                // With separate answer holders, the button keeps the template position inside the
                // question's holder and num5 is not advanced. Otherwise it is placed num5 pixels
                // lower, below the question text.
                if (this.choicePanelTag.IndexOf("show") >= 0)
                {
                    choiceBtn.Location = this.btnChoiceMain.Location;
                    this.choicePanels[qIndex].Controls.Add(choiceBtn);
                }
                else
                {
                    choiceBtn.Location = new Point(this.btnChoiceMain.Left, this.btnChoiceMain.Top + num5);
                    panel.Controls.Add(choiceBtn);
                    // The next content starts half the template image's height below the button's
                    // top, plus 5 pixels.
                    num5 = choiceBtn.Top + choiceBtn.fvh.Size.Height / 2 + 5;
                }
            }
            else if (AppConfig.GetQuestions()[qIndex].qClass.Substring(0, 1) == "Y")
            {
                //【填空】
                this.ShowBlankQuestion(qIndex);
                // The blank panel is filled first and then placed, either in the holder at the
                // template position or below the question text.
                if (this.choicePanelTag.IndexOf("show") >= 0)
                {
                    this.blankPanels[qIndex].Location = this.btnChoiceBlank.Location;
                    this.choicePanels[qIndex].Controls.Add(this.blankPanels[qIndex]);
                }
                else
                {
                    this.blankPanels[qIndex].Location = new Point(0, num5);
                    panel.Controls.Add(this.blankPanels[qIndex]);
                    num5 = this.blankPanels[qIndex].Top + this.blankPanels[qIndex].Height;
                }
            }
            else
            {
                //客观题外的其他题
                Button first = new Button();
                // Other question classes get a start button and a redo button copied from the
                // hidden templates. Both buttons carry the question index in Tag for their click
                // handlers.
                first.Size = this.btnMainStart.Size;
                first.Font = this.btnMainStart.Font;
                first.BackColor = this.btnMainStart.BackColor;
                first.ForeColor = this.btnMainStart.ForeColor;
                first.Text = this.btnMainStart.Text;
                first.Tag = qIndex.ToString();
                first.FlatStyle = FlatStyle.Flat;
                first.FlatAppearance.BorderSize = 0;
                first.Click += new EventHandler(StartButton_Click);

                Button btnmain3 = new Button();
                btnmain3.Size = this.btnMainReDo.Size;
                btnmain3.Font = this.btnMainReDo.Font;
                btnmain3.BackColor = this.btnMainReDo.BackColor;
                btnmain3.ForeColor = this.btnMainReDo.ForeColor;
                btnmain3.Text = this.btnMainReDo.Text;
                btnmain3.Tag = qIndex.ToString();
                btnmain3.FlatStyle = FlatStyle.Flat;
                btnmain3.FlatAppearance.BorderSize = 0;
                btnmain3.Click += new EventHandler(RedoButton_Click);

                // Positions follow the choice branch: template coordinates inside a holder, or
                // offset by num5 inside the question panel. In the second case num5 moves below
                // the start button.
                if (this.choicePanelTag.IndexOf("show") >= 0)
                {
                    first.Location = new Point(this.btnMainStart.Left, this.btnMainStart.Top);
                    this.choicePanels[qIndex].Controls.Add(first);
                    btnmain3.Location = new Point(this.btnMainReDo.Left, this.btnMainReDo.Top);
                    this.choicePanels[qIndex].Controls.Add(btnmain3);
                }
                else
                {
                    first.Location = new Point(this.btnMainStart.Left, this.btnMainStart.Top + num5);
                    panel.Controls.Add(first);
                    btnmain3.Location = new Point(this.btnMainReDo.Left, this.btnMainReDo.Top + num5);
                    panel.Controls.Add(btnmain3);
                    num5 = first.Top + first.Height + 5;
                }
            }

            //显示答案
            if (AppConfig.GetIsDebug())
            {
                // With the debug flag on, the question's report is rendered from the xleftstart
                // margin and num5 moves below it. With the offline flag on, the analysis follows
                // under a fixed heading.
                num5 = ExamFormHelper.RenderContent(AppConfig.GetQuestions()[qIndex].GetReport(), panel, xleftstart, x, num5, height, fontSize, 0);
            }
            //显示提示
            if (AppConfig.GetIsOffline())
            {
                num5 = ExamFormHelper.RenderContent("【解析】本题作答过程参考：◎" + AppConfig.GetQuestions()[qIndex].qAnalysis, panel, xleftstart, x, num5, height, fontSize, 1);
            }

            // The panel and its wrapper both take the final y plus 1 pixel, so each question panel
            // is exactly as tall as its content.
            panel.Height = num5 + 1;
            flowPanel.Height = panel.Height;
            flowPanel.Controls.Add(panel);
        }

        /// <summary>
        /// 行尾按钮点击事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void SmallButton_Click(object sender, EventArgs e)
        {
            // Counts the click. Only buttons whose Tag contains "smallBtn", set in
            // ShowBlankQuestion as "q-smallBtn", open the operation window, and this form is then
            // hidden.
            this.smallBtnClicks++;
            if (this.smallBtnClicks < 1)
            {
                return;
            }
            if (((Button)sender).Tag.ToString().IndexOf("smallBtn") < 0)
            {
                return;
            }
            OperationQuestionForm operForm = new OperationQuestionForm(this);
            operForm.Show();
            base.Visible = false;
        }

        /// <summary>
        /// 显示填空题
        /// </summary>
        /// <param name="qIndex"></param>
        private void ShowBlankQuestion(int qIndex)
        {
            // Lays out a fill-in question by scanning its qInit text one character at a time. num
            // and num2 are the x and y of the next control, and index counts the blanks created so
            // far. Marker characters create pictures, input boxes, buttons, links or choice
            // controls; other characters become wrapped text labels.
            if (qIndex < 0)
            {
                return;
            }
            int blankLeft = 2;
            int blankHeight = 28;
            // Usable width is the panel width minus 20 pixels and the left margin. Each row is 28
            // pixels high, and each blank character is 8 pixels wide.
            int blankWidth = this.blankPanels[qIndex].Width - 20 - blankLeft;
            int blankFontSize = 8;
            int num = blankLeft;
            int num2 = 5;
            int index = 0;
            this.blankPanels[qIndex].Visible = true;
            this.blankPanels[qIndex].Controls.Clear();
            // Five spaces are appended and the loop stops at Length - 2. This leaves room for
            // one-character look-aheads, such as the check made after "_".
            string text = StringHelper.fas(AppConfig.GetQuestions()[qIndex].qInit, "[qInit]") + "     ";
            text = text.Replace("[blue]", "").Replace("[/blue]", "");
            text = text.Replace("[red]", "").Replace("[/red]", "");
            text = text.Replace("[green]", "").Replace("[/green]", "");
            // Saved answers hold one entry per blank, separated by '|'. The 25 extra separators
            // give at least 26 entries, so array[index] exists even for a question that was never
            // answered.
            string[] array = (AppConfig.GetQuestions()[qIndex].GetUserAnswer() + "|||||||||||||||||||||||||").ToString().Split(new char[]{'|'});
            int num3;
            int num4 = text.Length - 2;
            num2 = 3;
            this.lblTmp1.Font = this.blankPanels[qIndex].Font;
            this.lblTmp2.Font = this.blankPanels[qIndex].Font;
            string prestr;
            // Default options for a combo blank whose marker text is "same" or empty.
            string morestr = "A,B,C,D";
            // File class of the question at AppConfig's current index. SetPrintExamData points
            // that index at the question being built before this method runs.
            string FileClass = AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()].qClass;
            for (int x = 0; x < num4; x++)
            {
                prestr = text.Substring(x, 1);
                bool isText = false;
                switch (prestr)
                {
                    // Line break: x returns to the left margin and y moves down one row.
                    case "◎":
                        num = blankLeft;
                        num2 += blankHeight;
                        break;

                    //图片
                    case "¤":
                    // Picture marker. The next character is the placement style and the following
                    // six characters are the file code, 8 characters in all, which x += 7 plus the
                    // loop step skip. "€" and "‰" show fixed picture files instead and make the
                    // picture clickable for the file code.
                    case "€":
                    case "‰":
                        string picStype = text.Substring(x + 1, 1);
                        string fileCode = text.Substring(x + 2, 6);
                        string filename = fileCode;
                        if (prestr == "€")
                        {
                            filename = "266003";
                        }
                        if (prestr == "‰")
                        {
                            filename = "266004";
                        }
                        PictureBox pic1 = new PictureBox();
                        pic1.SizeMode = PictureBoxSizeMode.AutoSize;
                        string tp = PathHelper.EnsureLocalFile(filename, FileClass, 0);
                        pic1.Image = (Image)AppConfig.GetPic(filename, tp, ".rar");
                        if (picStype == "N")
                        {
                            if (num + pic1.Width > blankWidth)
                            {
                                num = blankLeft;
                                num2 += blankHeight;
                            }
                            pic1.Location = new Point(num, num2);
                            num = pic1.Location.X + pic1.Width;
                            this.blankPanels[qIndex].Controls.Add(pic1);
                        }
                        else
                        {
                            num = blankLeft;
                            num2 += blankHeight;
                            int mX = num + 20;
                            if (picStype == "M")
                            {
                                mX = (blankWidth - pic1.Width) / 2 - 50;
                            }
                            if (mX + pic1.Width > blankWidth || mX < 0)
                            {
                                mX = 0;
                            }
                            pic1.Location = new Point(mX, num2);
                            num2 += pic1.Height;
                            this.blankPanels[qIndex].Controls.Add(pic1);
                        }
                        pic1.Visible = true;
                        // Clickable pictures keep the file code in Tag and the class in
                        // AccessibleDescription, which Picture_Click reads.
                        if (prestr == "€" || prestr == "‰")
                        {
                            pic1.Cursor = Cursors.Hand;
                            PathHelper.EnsureLocalFile(fileCode, FileClass, 0);
                            pic1.Tag = fileCode;
                            pic1.AccessibleDescription = FileClass;
                            pic1.Click += new EventHandler(Picture_Click);
                        }
                        x += 7;
                        break;

                    //下划线填空
                    case "_":
                        // A single underscore is drawn as plain text, pulled 3 pixels left. Two or
                        // more underscores make a one-line input box.
                        if (text.Substring(x + 1, 1) != "_")
                        {
                            num -= 3;
                            isText = true;
                            break;
                        }
                        // num3 counts the run plus one. For "___" followed by text, the loop ends
                        // with num3 = 4, x is stepped back to the last underscore, and the box is
                        // 4 × 8 = 32 pixels wide.
                        num3 = 1;
                        do
                        {
                            x++;
                            prestr = text.Substring(x, 1);
                            num3++;
                        }
                        while (prestr == "_");
                        x--;
                        TextBox lineTextBox = new TextBox();
                        lineTextBox.Location = new Point(num + 1, num2 - 1);
                        lineTextBox.BackColor = this.flowMainPanel.BackColor;
                        lineTextBox.BorderStyle = BorderStyle.None;
                        // Tag "q-i|" identifies the question and the blank. The trailing '|' keeps
                        // blank 1 from matching blank 10 in Choice_Changed's prefix test.
                        lineTextBox.Tag = qIndex.ToString() + "-" + index.ToString() + "|";
                        lineTextBox.Size = new Size(num3 * blankFontSize, 16);
                        // Restores the saved answer for this blank; entries beyond the saved ones
                        // are empty.
                        lineTextBox.Text = array[index];
                        lineTextBox.TextChanged += new EventHandler(BlankTextBox_TextChanged);
                        lineTextBox.Visible = true;
                        // A box that would pass the line end moves to the start of the next row.
                        if (lineTextBox.Left + lineTextBox.Width - 2 > blankWidth)
                        {
                            num = blankLeft;
                            num2 += blankHeight;
                            lineTextBox.Location = new Point(num + 1, num2 - 1);
                        }
                        this.blankPanels[qIndex].Controls.Add(lineTextBox);
                        // A 1-pixel dark label under the box draws the visible line. It shares the
                        // box's Tag, so a following choice marker can hide both.
                        Label underLine = new Label();
                        underLine.Location = new Point(num, lineTextBox.Location.Y + lineTextBox.Size.Height);
                        underLine.Size = new Size(lineTextBox.Size.Width + 5, 1);
                        underLine.BackColor = Color.FromArgb(0, 0, 10);
                        underLine.Tag = lineTextBox.Tag;
                        this.blankPanels[qIndex].Controls.Add(underLine);
                        num = num + lineTextBox.Size.Width + 2;
                        index++;
                        break;

                    //行尾加操作按钮
                    case "◇":
                        // Row-end button. The text between "[" and "]<" is the caption, the text
                        // between "]<" and ">■" is stored as the question's oMainFileName, and x
                        // jumps to the "■". Nothing is built when "■" is within the first 3
                        // characters or the caption is empty.
                        string delstr = text.Substring(x);
                        int t3 = delstr.IndexOf("■");
                        string p3 = StringHelper.faz(delstr, "[", "]<");
                        if (t3 > 2 && p3 != "")
                        {
                            Button smallBtn = new Button();

                            smallBtn.Location = new Point(blankLeft + 100, num2);
                            smallBtn.Tag = qIndex.ToString() + "-smallBtn";
                            // The width grows with the caption: 28 pixels per character plus 20.
                            // Example: a 4-character caption gives a 132-pixel button.
                            smallBtn.Size = new Size(p3.Length * blankHeight + 20, 35);
                            smallBtn.Text = p3;
                            smallBtn.Visible = true;
                            string tempDll = StringHelper.faz(delstr, "]<", ">■");
                            AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()].oMainFileName = tempDll;
                            smallBtn.Click += new EventHandler(SmallButton_Click);

                            num = blankLeft;
                            // The next row starts below the button plus 40 percent of a row, which
                            // integer math makes 11 pixels.
                            num2 = num2 + smallBtn.Height + blankHeight * 4 / 10;
                            this.blankPanels[qIndex].Controls.Add(smallBtn);

                            x = x + t3;
                        }
                        break;

                    //选择类填空
                    case "◆":
                        // Choice marker. It replaces the blank created just before it (number
                        // index - 1). That blank's text box and underline are hidden and disabled
                        // but kept, so SaveBlanks still reads the answer Choice_Changed writes
                        // into the box.
                        List<ScoreEntry> answerList = ScoreEntry.SplitEntries(AppConfig.GetQuestions()[qIndex].qStAnswer, '◎');
                        string key3 = qIndex.ToString() + "-" + (index - 1).ToString() + "|";
                        foreach (Control control2 in this.blankPanels[qIndex].Controls)
                        {
                            if (control2 is TextBox || control2 is Label)
                            {
                                if (StringHelper.fcn(control2.Tag) == key3)
                                {
                                    control2.Enabled = false;
                                    control2.Visible = false;
                                }
                            }
                        }
                        string choiceStr = text.Substring(x, num4 - x);
                        int choiceType = 0;
                        // The control kind comes from a START marker that begins within the first
                        // 8 characters: RADIO is 0, CHECK 1, COMBO 2, FLINE 3 and FDRAG 4.
                        // choiceStr then becomes the text between the START and END markers.
                        if (choiceStr.IndexOf("[START-RADIO]") >= 0 && choiceStr.IndexOf("[START-RADIO]") <= 7)
                        {
                            choiceType = 0;
                            choiceStr = StringHelper.faz(choiceStr, "[START-RADIO]", "[END-RADIO]");
                        }
                        else if (choiceStr.IndexOf("[START-CHECK]") >= 0 && choiceStr.IndexOf("[START-CHECK]") <= 7)
                        {
                            choiceType = 1;
                            choiceStr = StringHelper.faz(choiceStr, "[START-CHECK]", "[END-CHECK]");
                        }
                        else if (choiceStr.IndexOf("[START-COMBO]") >= 0 && choiceStr.IndexOf("[START-COMBO]") <= 7)
                        {
                            choiceType = 2;
                            choiceStr = StringHelper.faz(choiceStr, "[START-COMBO]", "[END-COMBO]");
                        }
                        else if (choiceStr.IndexOf("[START-FLINE]") >= 0 && choiceStr.IndexOf("[START-FLINE]") <= 7)
                        {
                            choiceType = 3;
                            choiceStr = StringHelper.faz(choiceStr, "[START-FLINE]", "[END-FLINE]");
                        }
                        else if (choiceStr.IndexOf("[START-FDRAG]") >= 0 && choiceStr.IndexOf("[START-FDRAG]") <= 7)
                        {
                            choiceType = 4;
                            choiceStr = StringHelper.faz(choiceStr, "[START-FDRAG]", "[END-FDRAG]");
                        }
                        // The number StringHelper.fcl takes from choiceStr sets the option count.
                        // Any value outside 2 to 9 falls back to 4.
                        int optionCount = StringHelper.fcl(choiceStr);
                        if (optionCount >= 10 || optionCount <= 1)
                        {
                            optionCount = 4;
                        }
                        int choiceHeight = 35;
                        // Kinds 3 and 4 load a material control from a data-directory folder named
                        // after the current index and choiceStr, e.g. "im_4-xyz\" for question 4.
                        // The row ends after the control, and choiceHeight is cleared.
                        if (choiceType == 3 || choiceType == 4)
                        {
                            string materialFolder = AppConfig.GetDataDirectory() + "im_" + AppConfig.GetQuestionIndex() + "-" + choiceStr + "\\";
                            MaterialControl material;
                            if (choiceType == 4)
                            {
                                material = new c.DragBlankControl();
                            }
                            else
                            {
                                material = new LineEditorControl();
                            }
                            material.MaterialFolder = materialFolder;
                            material.Font = this.blankPanels[qIndex].Font;
                            material.ForeColor = this.btnChoiceBlank.ForeColor;
                            material.BackColor = SystemColors.Window;
                            // array[index - 1] is the saved answer of the hidden blank that this
                            // control replaces.
                            material.OperationResult = array[index - 1];
                            material.AccessibleName = qIndex.ToString();
                            material.Tag = key3 + "=blank-";
                            material.AddChangedHandler(new EventHandler(Choice_Changed));
                            material.Location = new Point(num - 4 * blankFontSize, num2 - 3);
                            this.blankPanels[qIndex].Controls.Add(material);
                            material.CreateControl();
                            num = blankLeft;
                            num2 = num2 + material.Height - 2;
                            choiceHeight = 0;
                        }
                        else if (choiceType == 2)
                        {
                            // Combo items come from choiceStr unless it is "same" or blank, in
                            // which case "A,B,C,D" is used. An empty item is inserted first.
                            if (choiceStr.ToLower() != "same" && choiceStr.Trim() != "")
                            {
                                morestr = choiceStr;
                            }
                            List<string> items = StringHelper.fbm(morestr, 0, ',');
                            items.Insert(0, "");
                            // Width is the longest item as measured by StringHelper.fbw (at least
                            // 1), plus 4, times 8 pixels. If every item measures 1, the combo is
                            // 40 pixels wide.
                            int maxLen = 1;
                            foreach (string item in items)
                            {
                                int len = new StringHelper().fbw(item);
                                if (len > maxLen)
                                {
                                    maxLen = len;
                                }
                            }
                            br.ListBlankControl combo = new br.ListBlankControl();
                            combo.rp(items);
                            combo.Size = new Size((maxLen + 4) * blankFontSize, choiceHeight);
                            combo.Font = this.blankPanels[qIndex].Font;
                            combo.ForeColor = this.btnChoiceBlank.ForeColor;
                            combo.BackColor = SystemColors.Window;
                            combo.OperationResult = array[index - 1];
                            // The standard-answer entry whose summary number equals index passes
                            // its tags to the control. The first match wins.
                            foreach (ScoreEntry entry in answerList)
                            {
                                if (StringHelper.fcl(entry.GetSummary()) == index)
                                {
                                    combo.fvq = entry.GetTags();
                                    break;
                                }
                            }
                            combo.fvp = AppConfig.GetIsDebug();
                            combo.AccessibleName = qIndex.ToString();
                            combo.Tag = key3 + "=blank-";
                            combo.AddChangedHandler(new EventHandler(Choice_Changed));
                            combo.Location = new Point(num - 4 * blankFontSize, num2 - 3);
                            num = combo.Left + combo.Width + blankFontSize;
                            combo.rs();
                            this.blankPanels[qIndex].Controls.Add(combo);
                            choiceHeight = combo.Height;
                        }
                        else
                        {
                            // Radio and check kinds use a choice button copied from
                            // btnChoiceBlank, with the kind and the option count passed in.
                            al.ChoiceButton blankChoice = new al.ChoiceButton();
                            blankChoice.fvh = this.btnChoiceBlank.BackgroundImage;
                            blankChoice.fvk = this.btnChoiceBlank.Width;
                            blankChoice.fvi = choiceType;
                            blankChoice.fvj = optionCount;
                            blankChoice.fvl = (int)this.btnChoiceBlank.Font.Size;
                            blankChoice.fvm = this.btnChoiceBlank.ForeColor;
                            blankChoice.OperationResult = array[index - 1];
                            foreach (ScoreEntry entry in answerList)
                            {
                                if (StringHelper.fcl(entry.GetSummary()) == index)
                                {
                                    blankChoice.fvo = entry.GetTags();
                                    break;
                                }
                            }
                            blankChoice.fvn = AppConfig.GetIsDebug();
                            blankChoice.AccessibleName = qIndex.ToString();
                            blankChoice.Tag = key3 + "=blank-";
                            blankChoice.AddChangedHandler(new EventHandler(Choice_Changed));
                            blankChoice.Location = new Point(num - 10, num2);
                            blankChoice.qw(this.btnChoiceBlank.BackgroundImage);
                            num = num + blankChoice.Width + 2;
                            this.blankPanels[qIndex].Controls.Add(blankChoice);
                            choiceHeight = blankChoice.Height;
                        }
                        // Skips past the markers: every START marker is 13 characters and every
                        // END marker 11, hence 24. Example: "◆[START-RADIO]4[END-RADIO]" with "◆"
                        // at x moves x to the closing "]" at x + 25, and the loop step then passes
                        // it.
                        x = x + choiceStr.Length + 24;
                        // When the value StringHelper.fax returns at the new position is "◎", the
                        // next control starts a new row below this one.
                        prestr = StringHelper.fax(text, x, 1);
                        if (prestr == "◎")
                        {
                            num2 = num2 + choiceHeight + 2;
                            num = blankLeft;
                        }
                        break;

                    // Link marker "〓[key]<target>■". The key is the link text, optionally preceded
                    // by a two-character placement code starting with "#" or "¤", which
                    // StringHelper.fay removes for display.
                    case "〓":
                        //行尾加文件链接
                        string linkKey = StringHelper.faz(text.Substring(x), "〓[", "]<");
                        string linkText = linkKey;
                        string val = StringHelper.far(linkText, 2);
                        if (val.IndexOf("#") == 0 || val.IndexOf("¤") == 0)
                        {
                            linkText = StringHelper.fay(linkKey, 2);
                        }
                        string str2 = StringHelper.faz(text.Substring(x), "]<", ">");
                        string b = str2;
                        // The target file name is appended to the question directory after doubled
                        // backslashes are collapsed and StringHelper.fba is applied. The resulting
                        // path is stored in the link's Tag.
                        b = StringHelper.fba(AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()].GetDirectory().Replace("\\\\", "\\"), '\\') + "\\" + b;

                        LinkLabel linkLab1 = new LinkLabel();
                        linkLab1.AutoSize = true;
                        linkLab1.BackColor = Color.Transparent;
                        linkLab1.Font = new Font(AppConfig.GetFontFamily(), (float)AppConfig.GetFontSize(), FontStyle.Regular);
                        linkLab1.Text = linkText;
                        linkLab1.Tag = b;
                        // Placement codes: R right-aligns on its own row, M centers, N continues
                        // inline, and anything else takes its own row. Width is estimated at 15
                        // pixels per character. Example: for R, a 6-character text on a 600-pixel
                        // line goes to x = 600 - 90 - 4 = 506.
                        if (val == "#R" || val == "¤R")
                        {
                            num = blankLeft;
                            num2 += blankHeight;
                            linkLab1.Location = new Point(blankWidth - linkText.Length * 15 - 2 * blankLeft, num2);
                            num2 += blankHeight;
                        }
                        else if (val == "#M" || val == "¤M")
                        {
                            num = blankLeft;
                            num2 += blankHeight;
                            linkLab1.Location = new Point((blankWidth - linkText.Length * 15) / 2 - blankLeft, num2);
                            num2 += blankHeight;
                        }
                        else if (val == "#N" || val == "¤N")
                        {
                            linkLab1.Location = new Point(num, num2);
                            num = num + linkLab1.Width + 2;
                        }
                        else
                        {
                            num = blankLeft;
                            num2 += blankHeight;
                            linkLab1.Location = new Point(num, num2);
                            num2 += blankHeight;
                        }
                        if (val.IndexOf("¤") == 0)
                        {
                            PictureBox pic2 = new PictureBox();
                            pic2.SizeMode = PictureBoxSizeMode.AutoSize;
                            string tp2 = PathHelper.EnsureLocalFile(StringHelper.far(linkText, 6), FileClass, 0);
                            pic2.Image = (Image)AppConfig.GetPic(StringHelper.far(linkText, 6), tp2, ".rar");
                            pic2.Location = linkLab1.Location;
                            linkLab1.AutoSize = false;
                            linkLab1.Text = "  " + StringHelper.fay(linkText, 6);
                            this.blankPanels[qIndex].Controls.Add(pic2);
                        }
                        linkLab1.LinkClicked += new LinkLabelLinkClickedEventHandler(Link_LinkClicked);
                        this.blankPanels[qIndex].Controls.Add(linkLab1);

                        str2 = StringHelper.faz(text.Substring(x), "]<", "■");
                        // Advances x by the key length, the target text up to "■", and the five
                        // marker characters 〓 [ ] < ■.
                        x = x + linkKey.Length + str2.Length + 5;
                        break;

                    // Long answer. A run of "□" starts on a new row and makes a full-width
                    // multi-line box one row taller than the run. Example: "□□" gives num3 = 3 and
                    // a height of 84 pixels.
                    case "□":
                        //填空
                        num3 = 1;
                        do
                        {
                            x++;
                            prestr = text.Substring(x, 1);
                            num3++;
                        }
                        while (prestr == "□");
                        x--;
                        num2 += blankHeight;

                        TextBox textBlankLong = new TextBox();
                        textBlankLong.Location = new Point(blankLeft + 1, num2);
                        textBlankLong.BackColor = flowMainPanel.BackColor;
                        textBlankLong.BorderStyle = BorderStyle.FixedSingle;
                        textBlankLong.Multiline = true;
                        textBlankLong.ScrollBars = ScrollBars.Vertical;
                        textBlankLong.Tag = qIndex.ToString() + "-" + index.ToString() + "|";
                        textBlankLong.Size = new Size(blankWidth - 6, num3 * blankHeight);
                        textBlankLong.Text = array[index];
                        textBlankLong.TextChanged += new EventHandler(BlankTextBox_TextChanged);
                        textBlankLong.Visible = true;

                        num = blankLeft;
                        num2 = num2 + textBlankLong.Height + (blankHeight * 4 / 10);
                        this.blankPanels[qIndex].Controls.Add(textBlankLong);
                        index++;
                        break;

                    default:
                        isText = true;
                        break;
                }
                // Markers that built their own control skip the text step. Plain characters, and a
                // lone underscore, fall through to it.
                if (!isText)
                {
                    continue;
                }

                //普通文字
                if (num > blankWidth)
                {
                    num = blankLeft;
                    num2 += blankHeight;
                }
                // Plain text: a label starts at the current x and grows one character at a time.
                // It stops when it would pass the line end, when the text ends, or when "◎", "¤",
                // "_", "□" or "◇" comes next. x is then stepped back, so the outer loop resumes at
                // that character.
                Label textLabel = new Label();
                textLabel.Location = new Point(num, num2);
                textLabel.AutoSize = true;
                textLabel.BackColor = Color.Transparent;
                this.blankPanels[qIndex].Controls.Add(textLabel);
                num3 = x;
                do
                {
                    x++;
                    prestr = text.Substring(x, 1);
                    textLabel.Text = text.Substring(num3, x - num3);
                    // The font is chosen on each step from the character just past the label's
                    // current text. A character listed in AppConfig.SuperscriptDigits selects
                    // Constantia at the configured size.
                    if (AppConfig.SuperscriptDigits.IndexOf(prestr) >= 0)
                    {
                        textLabel.Font = new Font("Constantia", (float)AppConfig.GetFontSize(), FontStyle.Regular);
                    }
                    else
                    {
                        textLabel.Font = this.blankPanels[qIndex].Font;
                    }
                    if ("◎¤_□◇".IndexOf(prestr) >= 0)
                    {
                        break;
                    }
                }
                while (num + textLabel.Size.Width <= blankWidth && x < num4);
                x--;
                textLabel.Visible = true;
                num = num + textLabel.Size.Width;
            }
            // When the trimmed text ends with a radio or check END marker, extra height of half
            // the template image is added. The panel is then made one row taller than the last y.
            if (StringHelper.fat(text.Trim(), 11).IndexOf("[END-RADIO]") >= 0 || StringHelper.fat(text.Trim(), 11).IndexOf("[END-CHECK]") >= 0)
            {
                num2 += this.btnChoiceBlank.BackgroundImage.Height / 2;
            }
            this.blankPanels[qIndex].Height = num2 + blankHeight;
        }

        /// <summary>
        /// 文本框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BlankTextBox_TextChanged(object sender, EventArgs e)
        {
            // The question index is parsed from the box's Tag "q-i|". Every keystroke saves all
            // blanks of the question, marks it answered and redisplays it without scrolling, then
            // gives focus back to the box.
            int num = StringHelper.fcl(StringHelper.fas(((TextBox)sender).Tag.ToString(), "-"));
            this.SaveBlanks(num);
            AppConfig.SetQuestionIndex(num);
            AppConfig.GetQuestions()[num].SetPageSize(1);
            this.MarkAnswered(num);
            ((TextBox)sender).Focus();
        }

        /// <summary>
        /// 图片点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Picture_Click(object sender, EventArgs e)
        {
            // Static handler. Plays the file code stored in Tag for the class stored in
            // AccessibleDescription; ShowBlankQuestion sets both.
            PictureBox pictureBox = (PictureBox)sender;

            ExamFormHelper.PlayVideoFile(pictureBox.Tag.ToString(), pictureBox.AccessibleDescription);
        }

        /// <summary>
        /// 链接点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Tag holds the full target path. Targets ending in jpg, png or gif, compared after
            // lower-casing, open in the picture viewer; anything else is passed to Process.Start.
            string str = ((LinkLabel)sender).Tag.ToString();
            string text = StringHelper.fat(str, 3).ToLower();
            if (text == "jpg" || text == "png" || text == "gif")
            {
                PictureViewForm hd = new PictureViewForm(str);
                hd.ShowDialog();
                return;
            }
            System.Diagnostics.Process.Start(str);
        }

        /// <summary>
        /// 按钮事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void Choice_Changed(object sender, EventArgs e)
        {
            // Shared by choice buttons, combo controls and material controls. AccessibleName gives
            // the question, OperationResult becomes its answer, and the change is written to the
            // answer log.
            MaterialControl ls = (MaterialControl)sender;
            int num = StringHelper.fcl(ls.AccessibleName);
            AppConfig.GetQuestions()[num].SetUserAnswer(ls.OperationResult.ToString());
            FileHelper.WriteLog(this.answerLogFile, num.ToString(), AppConfig.GetQuestions()[num].GetUserAnswer(), "", "");
            string key = StringHelper.fcn(ls.Tag);
            // For a control that replaces a blank, its value is copied into the hidden text box
            // whose Tag starts its own Tag, e.g. "3-1|" for "3-1|=blank-". SaveBlanks then
            // rebuilds the full answer from all boxes, overwriting the single value set above.
            if (key.IndexOf("=blank-") >= 0)
            {
                string bValue = ls.OperationResult;
                foreach (Control control in this.blankPanels[num].Controls)
                {
                    if (control is TextBox && key.IndexOf(control.Tag.ToString()) == 0)
                    {
                        control.Text = bValue;
                        control.Enabled = false;
                    }
                }
                this.SaveBlanks(num);
                AppConfig.SetQuestionIndex(num);
            }
            // Marks the question answered and redisplays it without scrolling.
            this.MarkAnswered(num);
        }

        /// <summary>
        /// 保存填空
        /// </summary>
        /// <param name="qIndex"></param>
        private void SaveBlanks(int qIndex)
        {
            // Only classes starting with "Y" have blank panels with text boxes. Other questions
            // keep their answer as it was set elsewhere.
            if (AppConfig.GetQuestions()[qIndex].qClass.Substring(0, 1) != "Y")
            {
                return;
            }
            string value = "";
            // Each box writes its text to the slot of its blank number, read from the Tag. num2
            // ends one above the number of boxes, and that many slots are joined. Example: two
            // boxes holding "a" and "b" give "a|b||", because an unset slot adds nothing.
            int num2 = 1;
            string[] list = new string[100];
            foreach (Control control in this.blankPanels[qIndex].Controls)
            {
                if (control is TextBox)
                {
                    num2++;
                    int index = StringHelper.fcl(StringHelper.faz(((TextBox)control).Tag.ToString(), "-", "|"));
                    list[index] = ((TextBox)control).Text;
                }
            }
            for (int i = 0; i < num2; i++)
            {
                value = value + list[i] + "|";
            }
            AppConfig.GetQuestions()[qIndex].SetUserAnswer(value);
            // The same string is also written as UTF-8 to iblank_<index>.txt in the data
            // directory.
            FileHelper.WriteTextFile(AppConfig.GetDataDirectory() + "iblank_" + qIndex + ".txt", value, "utf-8");
        }

        /// <summary>
        /// 重做本题事件
        /// </summary>
        /// <param name="sender">按钮</param>
        /// <param name="e">参数</param>
        private void RedoButton_Click(object sender, EventArgs e)
        {
            // The redo button's Tag carries the question index. Cancelling the confirmation leaves
            // the question unchanged.
            int num = Convert.ToInt16(((Button)sender).Tag);
            DialogResult dialogResult = MessageBox.Show("将要重置试题，本题作答信息将删除。\r\n确定重新加载试题吗？", "重做本题", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            // The status text is preset before the redo password dialog runs. The question is
            // reloaded and its resources installed again only when the dialog leaves the status
            // text equal to "gallaro".
            AppConfig.SetStatusText("xxxx");
            new RedoPasswordForm().ShowDialog();
            if (AppConfig.GetStatusText() == "gallaro")
            {
                App.Exam.Config.ExamSettings quest = AppConfig.GetQuestions()[num];
                quest = new QuestionBuilder().LoadQuestion(quest);
                new ResourceInstaller().InstallResource(quest);
            }
        }

        /// <summary>
        /// 开始答题按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartButton_Click(object sender, EventArgs e)
        {
            // Tag carries the question index that ShowQuestion set on the start button.
            int num = Convert.ToInt16(((Button)sender).Tag);
            AppConfig.SetQuestionIndex(num);
            this.OpenCurrentQuestion();
        }

        /// <summary>
        /// 打开当前题目
        /// </summary>
        private void OpenCurrentQuestion()
        {
            // Marks the question answered before opening it, then branches on the first letter of
            // its class. "Z" opens the typing form modally and "Y" needs nothing more. Special
            // classes are shown in the main panel. All others open the operation window and the
            // question's file, and this form hides.
            this.MarkAnswered(AppConfig.GetQuestionIndex());
            string text = AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()].qClass.Substring(0, 1);
            
            if (text == "Z")
            {
                if (this.flowMainPanel.Tag.ToString().IndexOf("noshow") >= 0)
                {
                    this.flowMainPanel.Visible = false;
                }
                TypingForm typingForm = new TypingForm(this.mainForm, this);
                typingForm.ShowDialog();
            }
            else if (!(text == "Y"))
            {
                if (QuestionCatalog.IsSpecialClass(text))
                {
                    this.ShowOneQuestion(AppConfig.GetQuestionIndex(), 0);
                    this.flowMainPanel.Visible = true;
                }
                else
                {
                    OperationQuestionForm operForm = new OperationQuestionForm(this);
                    operForm.Show();
                    // One character of the exam configuration's ehf() value is passed to
                    // OpenExamFile together with the question.
                    string tstr = StringHelper.fax(AppConfig.GetExamConfig().ehf(), 1, 1);
                    new ExamFormHelper().OpenExamFile(AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()], tstr);
                    if (this.flowMainPanel.Tag.ToString().IndexOf("noshow") >= 0)
                    {
                        this.flowMainPanel.Visible = false;
                    }
                    base.Visible = false;
                }
            }
            // With "onlychoice", the control buttons are visible only for special-class questions.
            if (this.panControlBtn.Tag.ToString().IndexOf("onlychoice") >= 0)
            {
                this.panControlBtn.Visible = QuestionCatalog.IsSpecialClass(AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()].qClass);
            }
        }

        /// <summary>
        /// 切换收藏状态
        /// </summary>
        /// <param name="qIndex"></param>
        private void ToggleFavorite(int qIndex)
        {
            // Flips the mark and updates the underline and the button caption. It then hands the
            // question at AppConfig's current index to FavoriteManager; both callers set that
            // index to qIndex first.
            AppConfig.GetQuestions()[qIndex].SetIsMarked(!AppConfig.GetQuestions()[qIndex].GetIsMarked());
            this.ShowFavoriteState(qIndex);
            FavoriteManager.SetFavoriteFor(AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()]);
        }

        /// <summary>
        /// 显示按钮是否加粗
        /// </summary>
        /// <param name="qIndex"></param>
        private void ShowFavoriteState(int qIndex)
        {
            // A marked question gets the underlined font on both its list button and its "[n]"
            // label, and the favorite button caption switches to match.
            bool flag = AppConfig.GetQuestions()[qIndex].GetIsMarked();
            this.questionButtons[qIndex].Font = ExamFormHelper.CreateFontWithUnderline(this.questionButtons[qIndex], flag);
            this.questionNoLabels[qIndex].Font = ExamFormHelper.CreateFontWithUnderline(this.questionNoLabels[qIndex], flag);
            this.btnCtrlSign.Text = (flag ? "取消收藏" : "收藏本题");
        }

        /// <summary>
        /// 设置按钮样式
        /// </summary>
        /// <param name="qIndex"></param>
        private void MarkAnswered(int qIndex)
        {
            // PageSize 1 is the answered flag that ShowProgress and BtnCtrlWeiDa_Click read. The
            // button takes the banner's answered color, and the question is redisplayed with
            // scrollMode 1, which keeps all-show mode from scrolling.
            AppConfig.GetQuestions()[qIndex].SetPageSize(1);
            this.questionButtons[qIndex].BackColor = AppConfig.GetBanner().GetBackgroundColor();
            this.ShowOneQuestion(qIndex, 1);
        }

        /// <summary>
        /// 答题进度
        /// </summary>
        private void ShowProgress()
        {
            // Lists unanswered questions (PageSize 0) grouped under their title. The "XXXX" start
            // value makes the first unanswered question open a group. Example: questions 2 and 5
            // unanswered under one title give that title once, then "2.<class>,5.<class>," and
            // "以上2题未做答。".
            string str = "XXXX";
            string str2 = "未答题目：\r\n";
            int num = 0;
            for (int i = 0; i < AppConfig.GetExamInfo().GetQuestionCount(); i++)
            {
                if (AppConfig.GetQuestions()[i].GetPageSize() == 0)
                {
                    if (AppConfig.GetQuestions()[i].GetTitle() != str)
                    {
                        str = AppConfig.GetQuestions()[i].GetTitle();
                        str2 = str2 + "\r\n【" + str + "】\r\n";
                    }
                    str2 = str2 + (AppConfig.GetQuestions()[i].GetIndex() + 1).ToString() + "." + QuestionCatalog.FindQuestionClass(AppConfig.GetQuestions()[i].qClass).qCName + ",";
                    num++;
                }
            }
            if (num == 0)
            {
                str2 = "全部做答完毕！";
            }
            else
            {
                str2 = str2 + "\r\n\r\n以上" + num + "题未做答。";
            }
            MessageBox.Show(str2, "答题进度", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 关闭正在使用的文件
        /// </summary>
        private void CloseOpenFiles()
        {
            // Delegates to FileHelper.KillOfficeProcesses. It runs before scoring and before
            // closing.
            new FileHelper().KillOfficeProcesses();
        }

        /// <summary>
        /// 交卷评分
        /// </summary>
        private void SubmitPaper()
        {
            // With the debug flag on, the paper was scored before. Yes scores again, No closes the
            // exam and Cancel returns. In unit and practice modes the prompt adds that a new score
            // does not count toward the best score.
            if (AppConfig.GetIsDebug())
            {
                string text = "";
                if (AppConfig.GetDisplayMode() == bd.ExamMode.fUnit || AppConfig.GetDisplayMode() == bd.ExamMode.fPrac)
                {
                    text = "\r\n再次评分显示的成绩不记入最高分。";
                }
                DialogResult dialogResult = MessageBox.Show(string.Concat(new string[]
				{
					"已经评分过，还要再次交卷并评分吗？",
					text,
					"\r\n\r\n【是】-再次评分\r\n【否】-直接关闭本考试\r\n【取消】-先不关闭，再看看"
				}), "再次评分", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dialogResult != DialogResult.Yes)
                {
                    if (dialogResult == DialogResult.No)
                    {
                        this.CloseExam();
                    }
                    return;
                }
            }
            else
            {
                // The message text is cleared, so a "nosubfirm" left over from an earlier attempt
                // cannot cancel this submission.
                AppConfig.SetMessageText("");
                string value = SettingsService.ReadSetting("unitlog");
                // For a single-question fNone exercise without the "unitlog" setting, answering No
                // skips scoring. The debug flag is set so FormClosing closes without asking, the
                // timer stops and the exam closes.
                if (AppConfig.GetDisplayMode() == bd.ExamMode.fNone && AppConfig.GetQuestionCount() == 1 && value != "1")
                {
                    if (MessageBox.Show("评分前请关闭所有打开的文件和文件夹。要交卷并评分吗？ \r\n\r\n【是】-交卷评分\r\n【否】-直接返回首页", "交卷评分", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        AppConfig.SetIsDebug(true);
                        this.timerL.Enabled = false;
                        this.CloseExam();
                        return;
                    }
                }
                else if (AppConfig.GetDisplayMode() == bd.ExamMode.fUnit || AppConfig.GetDisplayMode() == bd.ExamMode.fPrac)
                {
                    // In unit and practice modes, with "confirm" in the submit button's Tag and
                    // more than 15 seconds left, the progress list and the confirmation form come
                    // first. "nosubfirm" in the message text then stops the submission and
                    // restarts the timer.
                    if (this.btnCtrlJiaoJuan.Tag.ToString().ToLower().IndexOf("confirm") >= 0 && AppConfig.GetMaxCount() > 15)
                    {
                        AppConfig.SetMessageText("");
                        this.ShowProgress();
                        new SubmitConfirmForm().ShowDialog();
                        if (AppConfig.GetMessageText().IndexOf("nosubfirm") >= 0)
                        {
                            this.timerL.Enabled = true;
                            return;
                        }
                    }
                }
            }
            // Open files are closed before scoring starts.
            this.CloseOpenFiles();
            if (AppConfig.GetMessageText().IndexOf("nosubfirm") < 0)
            {
                // The form hides while the modal score report runs. The submit button stays
                // disabled unless the report asks for review.
                this.questionText.Focus();
                this.btnCtrlJiaoJuan.Enabled = false;
                base.Visible = false;
                ScoreReportForm reportForm = new ScoreReportForm(this, this.mainForm);
                reportForm.ShowDialog();
                // Status "backques" switches to review. The offline and debug flags are turned on,
                // and the panels are rebuilt with isInit false so the part levels are kept. The
                // first question is then shown with answers and analysis, the final score goes to
                // lblTmScore and the total to the timer label.
                if (AppConfig.GetStatusText() != "backques")
                {
                    return;
                }
                AppConfig.SetIsOffline(true);
                AppConfig.SetIsDebug(true);
                this.SetPrintExamData(false);
                AppConfig.SetQuestionIndex(0);
                this.ShowOneQuestion(AppConfig.GetQuestionIndex(), 0);
                this.btnCtrlCalculator.Text = "评分报告";
                this.lblTmScore.Text = "成绩：" + AppConfig.GetExamInfo().eLastScore.ToString("0.##");
                this.lblCurTimer.Text = AppConfig.GetTotalScore().ToString("0.##");
                this.btnCtrlWeiDa.Text = "答错题";
                this.btnCtrlJiaoJuan.Enabled = true;
            }
        }

        /// <summary>
        /// 关闭考试
        /// </summary>
        private void CloseExam()
        {
            // Files are closed first. Close then raises FrmMainExam_FormClosing, which decides
            // whether the exam really closes.
            this.CloseOpenFiles();
            base.Close();
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void FrmMainExam_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Before scoring, closing asks first. Yes submits and keeps the form open, and Cancel
            // also keeps it open. No sets the debug flag so the exam counts as scored, then
            // returns to MainForm on the tab chosen by its state.
            if (!AppConfig.GetIsDebug())
            {
                DialogResult dialogResult = MessageBox.Show("您还没有交卷，要交卷吗？\r\n\r\n【是】-交卷评分\r\n【否】-直接关闭本考试\r\n【取消】-先不关闭，再看看", "关闭当前考试", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                //要交卷
                if (dialogResult == DialogResult.Yes)
                {
                    this.SubmitPaper();
                    e.Cancel = true;
                    return;
                }

                //先不关闭
                if (dialogResult == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }

                AppConfig.SetIsDebug(true);

                new AppInitializer().EnsureDataDirectory();

                this.mainForm.SelectTabByState();
                this.mainForm.Show();
                return;
            }

            // After scoring the form closes without asking. The data directory is ensured and
            // MainForm is shown again.
            new AppInitializer().EnsureDataDirectory();
            this.mainForm.Show();
        }

        /// <summary>
        /// 关闭按钮事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.CloseExam();
        }

        /// <summary>
        /// Runs every second. It decrements AppConfig's remaining seconds and, before scoring,
        /// shows them in lblCurTimer. The three checks below act on the count for single-question
        /// exercises and for timed modes.
        /// </summary>
        private void TimerL_Tick(object sender, EventArgs e)
        {
            AppConfig.SetMaxCount(AppConfig.GetMaxCount() - 1);
            if (!AppConfig.GetIsDebug())
            {
                this.lblCurTimer.Text = StringHelper.fcp(AppConfig.GetMaxCount(), 0);
            }
            // For a single-question fNone exercise, the tick on which the count reaches
            // GetMaxRows() - 1 opens question 0 automatically, unless the "unitlog" setting is
            // "1". Example: MaxRows 100 with the count starting at 100 fires on the first tick.
            if (AppConfig.GetMaxCount() == AppConfig.GetMaxRows() - 1 && AppConfig.GetDisplayMode() == bd.ExamMode.fNone && AppConfig.GetQuestionCount() == 1)
            {
                string val = SettingsService.ReadSetting("unitlog");
                if (val != "1")
                {
                    AppConfig.SetQuestionIndex(0);
                    this.OpenCurrentQuestion();
                    return;
                }
            }
            else
            {
                // In unit, practice and exam modes, reaching 0 stops the timer, shows a notice
                // with MessageBoxOptions.ServiceNotification, sets 10 seconds and submits. If the
                // submission is backed out, the restarted timer reaches 0 again ten seconds later.
                if (AppConfig.GetMaxCount() == 0 && (AppConfig.GetDisplayMode() == bd.ExamMode.fUnit || AppConfig.GetDisplayMode() == bd.ExamMode.fPrac || AppConfig.GetDisplayMode() == bd.ExamMode.fExam))
                {
                    this.timerL.Enabled = false;
                    MessageBox.Show("答题时间已到，将要交卷。 \r\n请注意先保存好您的文件，关闭文件后，再点确定！", "时间用完", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    AppConfig.SetMaxCount(10);
                    this.SubmitPaper();
                    return;
                }
                // A single-question fNone exercise whose class does not start with "Y" is
                // submitted once the count is above GetMaxRows(). The count is first set to
                // MaxRows - 2, so this check cannot fire on the next tick.
                if (AppConfig.GetMaxCount() > AppConfig.GetMaxRows() && AppConfig.GetDisplayMode() == bd.ExamMode.fNone && AppConfig.GetQuestionCount() == 1 && AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()].qClass.IndexOf("Y") != 0)
                {
                    AppConfig.SetMaxCount(AppConfig.GetMaxRows() - 2);
                    this.SubmitPaper();
                    return;
                }
            }
        }

        /// <summary>
        /// 鼠标滑动试题框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblMove_MouseDown(object sender, MouseEventArgs e)
        {
            // Records where the drag started inside lblMove. The other MouseDown handlers do the
            // same for their own controls.
            this.mousePoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// 鼠标滑动试题框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblMove_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.isMaxForm == 0)
            {
                // Moves the window by the mouse offset from the press point. Nothing moves while
                // the maximized layout (isMaxForm 1) is active.
                base.Location = new Point(base.Location.X + e.X - this.mousePoint.X, base.Location.Y + e.Y - this.mousePoint.Y);
            }
        }

        /// <summary>
        /// 鼠标滑动试题框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblCaption_MouseDown(object sender, MouseEventArgs e)
        {
            this.mousePoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// 鼠标滑动试题框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblCaption_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.isMaxForm == 0)
            {
                base.Location = new Point(base.Location.X + e.X - this.mousePoint.X, base.Location.Y + e.Y - this.mousePoint.Y);
            }
        }

        /// <summary>
        /// 鼠标滑动试题框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PanTmCur_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.isMaxForm == 0)
            {
                base.Location = new Point(base.Location.X + e.X - this.mousePoint.X, base.Location.Y + e.Y - this.mousePoint.Y);
            }
        }

        /// <summary>
        /// 鼠标滑动试题框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PanTmCur_MouseDown(object sender, MouseEventArgs e)
        {
            this.mousePoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// 鼠标滑动试题框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblSubject_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.isMaxForm == 0)
            {
                base.Location = new Point(base.Location.X + e.X - this.mousePoint.X, base.Location.Y + e.Y - this.mousePoint.Y);
            }
        }

        /// <summary>
        /// 鼠标滑动试题框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblSubject_MouseDown(object sender, MouseEventArgs e)
        {
            this.mousePoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// 显示一题
        /// </summary>
        /// <param name="qIndex"></param>
        /// <param name="scrollMode"></param>
        private void ShowOneQuestion(int qIndex, int scrollMode = 0)
        {
            // Clamps the index at 0 from below and stores it in AppConfig. It returns when there
            // are no questions, and otherwise clamps the index at the last question.
            if (qIndex < 0)
            {
                qIndex = 0;
            }
            AppConfig.SetQuestionIndex(qIndex);
            if (AppConfig.GetQuestions() == null || AppConfig.GetQuestions().Count < 1)
            {
                return;
            }
            if (qIndex >= AppConfig.GetQuestions().Count)
            {
                qIndex = AppConfig.GetQuestions().Count - 1;
            }
            // Level is the question's part. In fold mode the button list switches only when the
            // part differs from the last shown question's part, or on the first call when
            // lastIndex is -1.
            int num = AppConfig.GetQuestions()[qIndex].GetLevel();
            if (this.isFold)
            {
                int predgang = -1;
                if (this.lastIndex >= 0)
                {
                    predgang = AppConfig.GetQuestions()[this.lastIndex].GetLevel();
                }
                if (predgang != num)
                {
                    this.ShowPartQuestions(num);
                }
            }
            // The part caption shows the part button's text when that button exists.
            if (num >= 0 && num < this.partButtons.Length && this.partButtons[num] != null)
            {
                this.lblBigCaption.Text = this.partButtons[num].Text;
            }
            // When the preface box is visible, the part's preface is wrapped in a temporary
            // question (index -5, subject code as class) and converted to RTF. A preface shorter
            // than 10 characters collapses the box instead.
            if (this.prefaceText.Visible && this.partPrefaces != null)
            {
                App.Exam.Config.ExamSettings question = new App.Exam.Config.ExamSettings();
                question.qTitle = this.partPrefaces[num];
                if (question.qTitle == null)
                {
                    question.qTitle = "";
                }
                question.qClass = AppConfig.GetSubjectCode();
                question.SetIndex(-5);
                if (question.qTitle.Length >= 10)
                {
                    this.prefaceText.Rtf = RtfFormatter.BuildQuestionRtf(question, false, false);
                    this.ShowPreface(1);
                }
                else
                {
                    this.prefaceText.Rtf = "";
                    this.ShowPreface(0);
                }
            }
            if (this.isAllShow)
            {
                try
                {
                    // In all-show mode the list scrolls to the question unless scrollMode is 1,
                    // which MarkAnswered uses so typing does not move the view. Errors are logged
                    // rather than rethrown.
                    if (scrollMode == 0)
                    {
                        this.flowMainPanel.ScrollControlIntoView(this.questionPanels[qIndex]);
                    }
                }
                catch (Exception ex)
                {
                    FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "mainshowques", ex.Message, AppConfig.GetPcRecord().pcNumZcm, AppConfig.GetSubjectCode());
                }
            }
            else
            {
                // Otherwise only the current question panel and its answer holder are visible.
                // Every other panel is hidden and its button loses the border.
                for (int i = 0; i < AppConfig.GetExamInfo().GetQuestionCount(); i++)
                {
                    if (i == qIndex)
                    {
                        if (!this.questionPanels[i].Visible)
                        {
                            this.questionPanels[i].Visible = true;
                        }
                        if (this.choicePanelTag.IndexOf("show") >= 0 && !this.choicePanels[i].Visible)
                        {
                            this.choicePanels[i].Visible = true;
                        }
                    }
                    else
                    {
                        if (this.questionPanels[i].Visible)
                        {
                            this.questionPanels[i].Visible = false;
                        }
                        this.questionButtons[i].FlatAppearance.BorderSize = 0;
                        if (this.choicePanelTag.IndexOf("show") >= 0 && this.choicePanels[i].Visible)
                        {
                            this.choicePanels[i].Visible = false;
                        }
                    }
                }
            }
            // The current label shows the number, class code and Number, e.g. "当前：4[A1,2]". The
            // answered count comes from ExamFormHelper.CountAnsweredItems.
            this.lblTmCurNo.Text = "当前：" + (qIndex + 1).ToString() + "[" + AppConfig.GetQuestions()[qIndex].qClass + "," + AppConfig.GetQuestions()[qIndex].Number.ToString() + "]";
            this.lblTmAlready.Text = "已答：" + ExamFormHelper.CountAnsweredItems().ToString();
            // Next and Last are disabled on the last question, and First and Previous on the
            // first. With a single question all four are disabled.
            if (AppConfig.GetQuestionIndex() == AppConfig.GetQuestionCount() - 1)
            {
                this.btnCtrlNext.Enabled = false;
                this.btnCtrlLast.Enabled = false;
            }
            else
            {
                this.btnCtrlNext.Enabled = true;
                this.btnCtrlLast.Enabled = true;
            }
            if (AppConfig.GetQuestionIndex() == 0)
            {
                this.btnCtrlPrevious.Enabled = false;
                this.btnCtrlFirst.Enabled = false;
            }
            else
            {
                this.btnCtrlPrevious.Enabled = true;
                this.btnCtrlFirst.Enabled = true;
            }
            // Moves the 1-pixel border from the previous question's button to the current one.
            if (this.lastIndex != -1)
            {
                this.questionButtons[this.lastIndex].FlatAppearance.BorderSize = 0;
            }
            this.questionButtons[qIndex].FlatAppearance.BorderSize = 1;
            this.ShowFavoriteState(qIndex);
            this.lastIndex = AppConfig.GetQuestionIndex();
            // With "onlychoice", the control panel is shown only for special-class questions and
            // only while flowMainPanel is visible. This test reads the visibility before it is
            // forced on a few lines below.
            if (StringHelper.fcn(this.panControlBtn.Tag).IndexOf("onlychoice") >= 0)
            {
                this.panControlBtn.Visible = (QuestionCatalog.IsSpecialClass(AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()].qClass) && this.flowMainPanel.Visible);
            }
            // Any score report shown in questionText is hidden, and the question list is shown
            // again.
            if (this.questionText.Visible)
            {
                this.questionText.Visible = false;
            }
            if (!this.flowMainPanel.Visible)
            {
                this.flowMainPanel.Visible = true;
            }
            if (AppConfig.GetIsDebug())
            {
                this.btnCtrlCalculator.Text = "评分报告";
            }
            // The current question's index, its class, and its directory joined with the main file
            // name are written as three lines, in GB2312, to the current-paper file.
            string path = new AppFilePaths().GetCurPaperNoPath();
            string contents = string.Concat(new object[] { qIndex, "\r\n", AppConfig.GetQuestions()[qIndex].qClass, "\r\n", AppConfig.GetQuestions()[qIndex].GetDirectory(), AppConfig.GetQuestions()[qIndex].oMainFileName });
            FileHelper.WriteTextFile(path, contents, "GB2312");
        }

        /// <summary>
        /// 跳转到某一题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuestionButton_Click(object sender, EventArgs e)
        {
            // Jumps to the index in Tag. When the card panel started hidden, it is hidden again
            // after the pick.
            AppConfig.SetQuestionIndex(Convert.ToInt16(((Button)sender).Tag));
            this.ShowOneQuestion(AppConfig.GetQuestionIndex(), 0);
            if (!this.isCardVisible)
            {
                this.panFrmSelectQues.Visible = this.isCardVisible;
            }
        }

        /// <summary>
        /// 上一题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCtrlPrevious_Click(object sender, EventArgs e)
        {
            // Steps back one question and clamps at 0, so Previous on the first question stays
            // there.
            AppConfig.SetQuestionIndex(AppConfig.GetQuestionIndex() - 1);
            if (AppConfig.GetQuestionIndex() < 0)
            {
                AppConfig.SetQuestionIndex(0);
            }
            this.ShowOneQuestion(AppConfig.GetQuestionIndex(), 0);
        }

        /// <summary>
        /// 下一题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCtrlNext_Click(object sender, EventArgs e)
        {
            // Steps forward and clamps at the question count, or at choiceEnd with "onlychoice".
            // Example: choiceEnd 3 and current 2: the index becomes 3, is set back to 2, and
            // question 2 is shown again.
            AppConfig.SetQuestionIndex(AppConfig.GetQuestionIndex() + 1);
            int num = AppConfig.GetQuestionCount();
            if (this.panControlBtn.Tag.ToString().IndexOf("onlychoice") >= 0)
            {
                num = this.choiceEnd;
            }
            if (AppConfig.GetQuestionIndex() >= num)
            {
                AppConfig.SetQuestionIndex(num - 1);
            }
            this.ShowOneQuestion(AppConfig.GetQuestionIndex(), 0);
        }

        /// <summary>
        /// 最后一题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCtrlLast_Click(object sender, EventArgs e)
        {
            // Jumps to the last question, or to choiceEnd - 1 with "onlychoice". A choiceEnd of 0
            // gives -1, which ShowOneQuestion clamps to 0.
            int num = AppConfig.GetQuestionCount();
            if (this.panControlBtn.Tag.ToString().IndexOf("onlychoice") >= 0)
            {
                num = this.choiceEnd;
            }
            AppConfig.SetQuestionIndex(num - 1);
            this.ShowOneQuestion(AppConfig.GetQuestionIndex(), 0);
        }

        /// <summary>
        /// 第一题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCtrlFirst_Click(object sender, EventArgs e)
        {
            AppConfig.SetQuestionIndex(0);
            this.ShowOneQuestion(AppConfig.GetQuestionIndex(), 0);
        }

        /// <summary>
        /// 选题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCtrlSelect_Click(object sender, EventArgs e)
        {
            // Tag keywords "styleall" and "isaskall" become the 1/0 flags for the card dialog.
            // Afterwards the question index that AppConfig then holds is shown.
            int num = 0;
            int num2 = 0;
            string tag = ((Button)sender).Tag.ToString();
            if (tag.IndexOf("styleall") >= 0)
            {
                num = 1;
            }
            if (tag.IndexOf("isaskall") >= 0)
            {
                num2 = 1;
            }
            new QuestionCardForm(num, num2).ShowDialog();
            this.ShowOneQuestion(AppConfig.GetQuestionIndex(), 0);
        }

        /// <summary>
        /// 收藏本题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCtrlSign_Click(object sender, EventArgs e)
        {
            this.ToggleFavorite(AppConfig.GetQuestionIndex());
        }

        /// <summary>
        /// 收藏题目列表编号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuestionNo_Click(object sender, EventArgs e)
        {
            // The label's Tag is its question index. The click makes that question current and
            // toggles its favorite mark, without changing which panel is shown.
            AppConfig.SetQuestionIndex(StringHelper.fcl(((Label)sender).Tag));
            this.ToggleFavorite(AppConfig.GetQuestionIndex());
        }

        /// <summary>
        /// 切换序言显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCtrlPreFace_Click(object sender, EventArgs e)
        {
            // The button caption doubles as the state: "显示序言" means the preface is hidden, so the
            // click shows it.
            if (this.btnCtrlPreFace.Text == "显示序言")
            {
                this.ShowPreface(1);
                return;
            }
            this.ShowPreface(0);
        }

        /// <summary>
        /// 显示和隐藏序言
        /// </summary>
        /// <param name="show"></param>
        private void ShowPreface(int show)
        {
            // The original heights are saved once, in the Tag of btnCtrlPrevious for the preface
            // and btnCtrlNext for the main panel. A btnCtrlNext.Tag value below 5 counts as not
            // saved yet.
            if (StringHelper.fcl(this.btnCtrlNext.Tag) < 5)
            {
                this.btnCtrlPrevious.Tag = this.prefaceText.Height;
                this.btnCtrlNext.Tag = this.flowMainPanel.Height;
            }
            if (show == 1)
            {
                this.prefaceText.Height = StringHelper.fcl(this.btnCtrlPrevious.Tag);
                this.flowMainPanel.Top = this.prefaceText.Top + this.prefaceText.Height;
                this.flowMainPanel.Height = StringHelper.fcl(this.btnCtrlNext.Tag);
                this.btnCtrlPreFace.Text = "隐藏序言";
                return;
            }
            // Hiding shrinks the preface to 1 pixel and gives its height to flowMainPanel.
            // Example: a 120-pixel preface and a 400-pixel main panel give a 520-pixel main panel
            // starting at the preface's top.
            this.prefaceText.Height = 1;
            this.flowMainPanel.Top = this.prefaceText.Top;
            this.flowMainPanel.Height = StringHelper.fcl(this.btnCtrlNext.Tag) + StringHelper.fcl(this.btnCtrlPrevious.Tag);
            this.btnCtrlPreFace.Text = "显示序言";
        }

        /// <summary>
        /// 交卷
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCtrlJiaoJuan_Click(object sender, EventArgs e)
        {
            this.SubmitPaper();
        }

        /// <summary>
        /// 显示计算器或评分报告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCtrlCalculator_Click(object sender, EventArgs e)
        {
            try
            {
                // Before scoring, the button starts calc.exe. After scoring it toggles between the
                // score report RTF from the log path, shown in questionText over the list, and the
                // questions; its caption holds the state. Exceptions are ignored.
                if (!AppConfig.GetIsDebug())
                {
                    System.Diagnostics.Process.Start("calc.exe");
                }
                else if (this.btnCtrlCalculator.Text == "评分报告")
                {
                    this.questionText.Rtf = RtfFormatter.ConvertToRtf(AppConfig.GetLogPath());
                    this.btnCtrlCalculator.Text = "显示题目";
                    this.questionText.Visible = true;
                    this.flowMainPanel.Visible = false;
                }
                else
                {
                    this.ShowOneQuestion(AppConfig.GetQuestionIndex(), 0);
                    this.btnCtrlCalculator.Text = "评分报告";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 关闭考试
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCtrlClose_Click(object sender, EventArgs e)
        {
            this.CloseExam();
        }

        /// <summary>
        /// 检查答题进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCtrlCheck_Click(object sender, EventArgs e)
        {
            this.ShowProgress();
        }

        /// <summary>
        /// 试题解析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCtrlAnswer_Click(object sender, EventArgs e)
        {
            // In practice, unit and exam modes the analysis window is refused until the debug flag
            // is on; other modes open it at any time. -1 is passed to PromptForm unchanged.
            if (AppConfig.GetDisplayMode() == bd.ExamMode.fPrac || AppConfig.GetDisplayMode() == bd.ExamMode.fUnit || AppConfig.GetDisplayMode() == bd.ExamMode.fExam)
            {
                if (!AppConfig.GetIsDebug())
                {
                    MessageBox.Show("考试期间不能查看答案解析，您可以交卷后再看答案解析。");
                    return;
                }
            }
            new PromptForm(-1).Show();
        }

        /// <summary>
        /// 页面导航到之前未做正确的题目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCtrlWeiDa_Click(object sender, EventArgs e)
        {
            // Acts only in all-show mode. After scoring it shows only questions below full score;
            // before scoring, only unanswered ones (PageSize 0 or less).
            if (!this.isAllShow)
            {
                return;
            }
            for (int i = 0; i < AppConfig.GetExamInfo().GetQuestionCount(); i++)
            {
                if (AppConfig.GetIsDebug())
                {
                    if (AppConfig.GetQuestions()[i].GetFullScore() > AppConfig.GetQuestions()[i].GetScore())
                    {
                        this.questionPanels[i].Visible = true;
                    }
                    else
                    {
                        this.questionPanels[i].Visible = false;
                    }
                }
                else if (AppConfig.GetQuestions()[i].GetPageSize() <= 0)
                {
                    this.questionPanels[i].Visible = true;
                }
                else
                {
                    this.questionPanels[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// 显示全部试题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCtrlAll_Click(object sender, EventArgs e)
        {
            // Makes every question panel visible again after the filter applied by
            // BtnCtrlWeiDa_Click.
            if (!this.isAllShow)
            {
                return;
            }
            for (int i = 0; i < AppConfig.GetExamInfo().GetQuestionCount(); i++)
            {
                this.questionPanels[i].Visible = true;
            }
        }

        /// <summary>
        /// 显示答题卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCtrlCard_Click(object sender, EventArgs e)
        {
            // Toggles the question card. QuestionButton_Click may hide it again after a pick when
            // it started hidden.
            this.panFrmSelectQues.Visible = !this.panFrmSelectQues.Visible;
        }

        /// <summary>
        /// 显示版本和IP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblStuIP_Click(object sender, EventArgs e)
        {
            // Shows the program version, the question bank version with the upper-case subject
            // code, and the machine IP, in a message box titled with the brand text.
            string str = "软件版本：" + AppConfig.GetProductVersion() + "\r\n\r\n题库版本：" + AppConfig.GetExamConfig().verQues + "(" + AppConfig.GetSubjectCode().ToUpper() + ")\r\n\r\n本机IP：" + AppConfig.GetPcRecord().pcIP;
            string str2 = AppConfig.GetBrandText() + "考试软件-学生端";
            MessageBox.Show(str, str2);
        }

        /// <summary>
        /// 显示关于窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblStuPCName_Click(object sender, EventArgs e)
        {
            new d.AboutForm().ShowDialog();
        }

        /// <summary>
        /// 特殊启动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlowPanQuestion_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the question list opens the same help dialog as right-clicking a
            // part button.
            SignHelpForm helpForm = new SignHelpForm();
            helpForm.ShowDialog();
        }

        /// <summary>
        /// Disposes the component container, which holds timerL, before the base class disposes the
        /// form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 构件设置
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panTop = new System.Windows.Forms.Panel();
            this.manLogo1 = new System.Windows.Forms.PictureBox();
            this.lblCaption = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblMove = new System.Windows.Forms.Label();
            this.panTmCur = new System.Windows.Forms.Panel();
            this.lblTmScore = new System.Windows.Forms.Label();
            this.lblTmCount = new System.Windows.Forms.Label();
            this.lblTmAlready = new System.Windows.Forms.Label();
            this.lblTmCurNo = new System.Windows.Forms.Label();
            this.lblCurTimer = new System.Windows.Forms.Label();
            this.panStudent = new System.Windows.Forms.Panel();
            this.lblStuKsNo = new System.Windows.Forms.Label();
            this.lblStuStartTime = new System.Windows.Forms.Label();
            this.lblStuPCName = new System.Windows.Forms.Label();
            this.lblStuIP = new System.Windows.Forms.Label();
            this.lblStuName = new System.Windows.Forms.Label();
            this.panControlBtn = new System.Windows.Forms.Panel();
            this.btnCtrlPreFace = new System.Windows.Forms.Button();
            this.btnCtrlCard = new System.Windows.Forms.Button();
            this.btnCtrlNext = new System.Windows.Forms.Button();
            this.btnCtrlPrevious = new System.Windows.Forms.Button();
            this.btnCtrlWeiDa = new System.Windows.Forms.Button();
            this.btnCtrlAll = new System.Windows.Forms.Button();
            this.btnCtrlAnswer = new System.Windows.Forms.Button();
            this.btnCtrlSelect = new System.Windows.Forms.Button();
            this.btnCtrlFirst = new System.Windows.Forms.Button();
            this.btnCtrlSign = new System.Windows.Forms.Button();
            this.btnCtrlLast = new System.Windows.Forms.Button();
            this.btnCtrlCalculator = new System.Windows.Forms.Button();
            this.btnCtrlClose = new System.Windows.Forms.Button();
            this.btnCtrlJiaoJuan = new System.Windows.Forms.Button();
            this.panFrmSelectQues = new System.Windows.Forms.Panel();
            this.flowPanQuestion = new System.Windows.Forms.FlowLayoutPanel();
            this.btnBigList = new System.Windows.Forms.Label();
            this.btnHerList = new System.Windows.Forms.Label();
            this.flowMainPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.timerL = new System.Windows.Forms.Timer(this.components);
            this.panHide = new System.Windows.Forms.Panel();
            this.btnMainReDo = new System.Windows.Forms.Button();
            this.lblCurqNo = new System.Windows.Forms.Label();
            this.btnChoiceBlank = new System.Windows.Forms.Button();
            this.btnChoiceMain = new System.Windows.Forms.Button();
            this.btnMainStart = new System.Windows.Forms.Button();
            this.questionText = new System.Windows.Forms.RichTextBox();
            this.panJiaoBtn = new System.Windows.Forms.Panel();
            this.btnCtrlCheck = new System.Windows.Forms.Button();
            this.lblSubject = new System.Windows.Forms.Label();
            this.panAnswerChoices = new System.Windows.Forms.Panel();
            this.lblBigCaption = new System.Windows.Forms.Label();
            this.prefaceText = new System.Windows.Forms.RichTextBox();
            this.lblTmp1 = new System.Windows.Forms.Label();
            this.lblTmp2 = new System.Windows.Forms.Label();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.manLogo1)).BeginInit();
            this.panTmCur.SuspendLayout();
            this.panStudent.SuspendLayout();
            this.panControlBtn.SuspendLayout();
            this.panFrmSelectQues.SuspendLayout();
            this.flowPanQuestion.SuspendLayout();
            this.panHide.SuspendLayout();
            this.panJiaoBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panTop.Controls.Add(this.manLogo1);
            this.panTop.Controls.Add(this.lblCaption);
            this.panTop.Controls.Add(this.btnClose);
            this.panTop.Controls.Add(this.lblMove);
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(874, 49);
            this.panTop.TabIndex = 0;
            // 
            // manLogo1
            // 
            this.manLogo1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.manLogo1.Location = new System.Drawing.Point(91, 3);
            this.manLogo1.Name = "manLogo1";
            this.manLogo1.Size = new System.Drawing.Size(20, 20);
            this.manLogo1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.manLogo1.TabIndex = 46;
            this.manLogo1.TabStop = false;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(294, 6);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(149, 12);
            this.lblCaption.TabIndex = 45;
            this.lblCaption.Text = "示例考试系统  df df ";
            this.lblCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LblCaption_MouseDown);
            this.lblCaption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LblCaption_MouseMove);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(159)))), ((int)(((byte)(197)))));
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Location = new System.Drawing.Point(548, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(15, 15);
            this.btnClose.TabIndex = 44;
            this.btnClose.Text = "×";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // lblMove
            // 
            this.lblMove.BackColor = System.Drawing.Color.Transparent;
            this.lblMove.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMove.Location = new System.Drawing.Point(0, 0);
            this.lblMove.Name = "lblMove";
            this.lblMove.Size = new System.Drawing.Size(874, 29);
            this.lblMove.TabIndex = 40;
            this.lblMove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LblMove_MouseDown);
            this.lblMove.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LblMove_MouseMove);
            // 
            // panTmCur
            // 
            this.panTmCur.BackColor = System.Drawing.Color.Transparent;
            this.panTmCur.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panTmCur.Controls.Add(this.lblTmScore);
            this.panTmCur.Controls.Add(this.lblTmCount);
            this.panTmCur.Controls.Add(this.lblTmAlready);
            this.panTmCur.Controls.Add(this.lblTmCurNo);
            this.panTmCur.Controls.Add(this.lblCurTimer);
            this.panTmCur.Location = new System.Drawing.Point(12, 206);
            this.panTmCur.Name = "panTmCur";
            this.panTmCur.Size = new System.Drawing.Size(238, 52);
            this.panTmCur.TabIndex = 43;
            this.panTmCur.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PanTmCur_MouseDown);
            this.panTmCur.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PanTmCur_MouseMove);
            // 
            // lblTmScore
            // 
            this.lblTmScore.AutoSize = true;
            this.lblTmScore.Location = new System.Drawing.Point(0, 37);
            this.lblTmScore.Name = "lblTmScore";
            this.lblTmScore.Size = new System.Drawing.Size(53, 12);
            this.lblTmScore.TabIndex = 9;
            this.lblTmScore.Text = "成绩：90";
            // 
            // lblTmCount
            // 
            this.lblTmCount.AutoSize = true;
            this.lblTmCount.Location = new System.Drawing.Point(76, 37);
            this.lblTmCount.Name = "lblTmCount";
            this.lblTmCount.Size = new System.Drawing.Size(53, 12);
            this.lblTmCount.TabIndex = 8;
            this.lblTmCount.Text = "总题：22";
            // 
            // lblTmAlready
            // 
            this.lblTmAlready.AutoSize = true;
            this.lblTmAlready.Location = new System.Drawing.Point(76, 20);
            this.lblTmAlready.Name = "lblTmAlready";
            this.lblTmAlready.Size = new System.Drawing.Size(53, 12);
            this.lblTmAlready.TabIndex = 7;
            this.lblTmAlready.Text = "已答：12";
            // 
            // lblTmCurNo
            // 
            this.lblTmCurNo.AutoSize = true;
            this.lblTmCurNo.Location = new System.Drawing.Point(100, 0);
            this.lblTmCurNo.Name = "lblTmCurNo";
            this.lblTmCurNo.Size = new System.Drawing.Size(47, 12);
            this.lblTmCurNo.TabIndex = 6;
            this.lblTmCurNo.Text = "当前：6";
            // 
            // lblCurTimer
            // 
            this.lblCurTimer.AutoSize = true;
            this.lblCurTimer.Font = new System.Drawing.Font("黑体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCurTimer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.lblCurTimer.Location = new System.Drawing.Point(0, 12);
            this.lblCurTimer.Name = "lblCurTimer";
            this.lblCurTimer.Size = new System.Drawing.Size(70, 21);
            this.lblCurTimer.TabIndex = 5;
            this.lblCurTimer.Text = "60:00";
            // 
            // panStudent
            // 
            this.panStudent.BackColor = System.Drawing.Color.Transparent;
            this.panStudent.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panStudent.Controls.Add(this.lblStuKsNo);
            this.panStudent.Controls.Add(this.lblStuStartTime);
            this.panStudent.Controls.Add(this.lblStuPCName);
            this.panStudent.Controls.Add(this.lblStuIP);
            this.panStudent.Controls.Add(this.lblStuName);
            this.panStudent.Location = new System.Drawing.Point(12, 73);
            this.panStudent.Name = "panStudent";
            this.panStudent.Size = new System.Drawing.Size(238, 127);
            this.panStudent.TabIndex = 42;
            // 
            // lblStuKsNo
            // 
            this.lblStuKsNo.AutoSize = true;
            this.lblStuKsNo.Location = new System.Drawing.Point(8, 44);
            this.lblStuKsNo.Name = "lblStuKsNo";
            this.lblStuKsNo.Size = new System.Drawing.Size(89, 12);
            this.lblStuKsNo.TabIndex = 5;
            this.lblStuKsNo.Text = "考号：89945166";
            // 
            // lblStuStartTime
            // 
            this.lblStuStartTime.AutoSize = true;
            this.lblStuStartTime.Location = new System.Drawing.Point(115, 14);
            this.lblStuStartTime.Name = "lblStuStartTime";
            this.lblStuStartTime.Size = new System.Drawing.Size(113, 12);
            this.lblStuStartTime.TabIndex = 4;
            this.lblStuStartTime.Text = "开考时间：15:34:22";
            // 
            // lblStuPCName
            // 
            this.lblStuPCName.AutoSize = true;
            this.lblStuPCName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblStuPCName.Location = new System.Drawing.Point(115, 97);
            this.lblStuPCName.Name = "lblStuPCName";
            this.lblStuPCName.Size = new System.Drawing.Size(107, 12);
            this.lblStuPCName.TabIndex = 3;
            this.lblStuPCName.Text = "机器名：示例1";
            this.lblStuPCName.Click += new System.EventHandler(this.LblStuPCName_Click);
            // 
            // lblStuIP
            // 
            this.lblStuIP.AutoSize = true;
            this.lblStuIP.Location = new System.Drawing.Point(8, 97);
            this.lblStuIP.Name = "lblStuIP";
            this.lblStuIP.Size = new System.Drawing.Size(101, 12);
            this.lblStuIP.TabIndex = 1;
            this.lblStuIP.Text = "IP：192.168.1.23";
            this.lblStuIP.Click += new System.EventHandler(this.LblStuIP_Click);
            // 
            // lblStuName
            // 
            this.lblStuName.AutoSize = true;
            this.lblStuName.Location = new System.Drawing.Point(8, 15);
            this.lblStuName.Name = "lblStuName";
            this.lblStuName.Size = new System.Drawing.Size(89, 12);
            this.lblStuName.TabIndex = 0;
            this.lblStuName.Text = "姓名：示例";
            // 
            // panControlBtn
            // 
            this.panControlBtn.BackColor = System.Drawing.Color.Transparent;
            this.panControlBtn.Controls.Add(this.btnCtrlPreFace);
            this.panControlBtn.Controls.Add(this.btnCtrlCard);
            this.panControlBtn.Controls.Add(this.btnCtrlNext);
            this.panControlBtn.Controls.Add(this.btnCtrlPrevious);
            this.panControlBtn.Controls.Add(this.btnCtrlWeiDa);
            this.panControlBtn.Controls.Add(this.btnCtrlAll);
            this.panControlBtn.Controls.Add(this.btnCtrlAnswer);
            this.panControlBtn.Controls.Add(this.btnCtrlSelect);
            this.panControlBtn.Controls.Add(this.btnCtrlFirst);
            this.panControlBtn.Controls.Add(this.btnCtrlSign);
            this.panControlBtn.Controls.Add(this.btnCtrlLast);
            this.panControlBtn.Controls.Add(this.btnCtrlCalculator);
            this.panControlBtn.Location = new System.Drawing.Point(16, 459);
            this.panControlBtn.Name = "panControlBtn";
            this.panControlBtn.Size = new System.Drawing.Size(599, 147);
            this.panControlBtn.TabIndex = 50;
            // 
            // btnCtrlPreFace
            // 
            this.btnCtrlPreFace.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCtrlPreFace.FlatAppearance.BorderSize = 0;
            this.btnCtrlPreFace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtrlPreFace.Location = new System.Drawing.Point(369, 100);
            this.btnCtrlPreFace.Name = "btnCtrlPreFace";
            this.btnCtrlPreFace.Size = new System.Drawing.Size(84, 32);
            this.btnCtrlPreFace.TabIndex = 13;
            this.btnCtrlPreFace.Text = "显示序言";
            this.btnCtrlPreFace.UseVisualStyleBackColor = false;
            this.btnCtrlPreFace.Visible = false;
            this.btnCtrlPreFace.Click += new System.EventHandler(this.BtnCtrlPreFace_Click);
            // 
            // btnCtrlCard
            // 
            this.btnCtrlCard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCtrlCard.FlatAppearance.BorderSize = 0;
            this.btnCtrlCard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtrlCard.Location = new System.Drawing.Point(491, 55);
            this.btnCtrlCard.Name = "btnCtrlCard";
            this.btnCtrlCard.Size = new System.Drawing.Size(84, 32);
            this.btnCtrlCard.TabIndex = 12;
            this.btnCtrlCard.Text = "答题卡";
            this.btnCtrlCard.UseVisualStyleBackColor = false;
            this.btnCtrlCard.Visible = false;
            this.btnCtrlCard.Click += new System.EventHandler(this.BtnCtrlCard_Click);
            // 
            // btnCtrlNext
            // 
            this.btnCtrlNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCtrlNext.FlatAppearance.BorderSize = 0;
            this.btnCtrlNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtrlNext.Location = new System.Drawing.Point(98, 6);
            this.btnCtrlNext.Name = "btnCtrlNext";
            this.btnCtrlNext.Size = new System.Drawing.Size(84, 32);
            this.btnCtrlNext.TabIndex = 5;
            this.btnCtrlNext.Text = "下一题(&N)";
            this.btnCtrlNext.UseVisualStyleBackColor = false;
            this.btnCtrlNext.Click += new System.EventHandler(this.BtnCtrlNext_Click);
            // 
            // btnCtrlPrevious
            // 
            this.btnCtrlPrevious.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCtrlPrevious.FlatAppearance.BorderSize = 0;
            this.btnCtrlPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtrlPrevious.Location = new System.Drawing.Point(98, 55);
            this.btnCtrlPrevious.Name = "btnCtrlPrevious";
            this.btnCtrlPrevious.Size = new System.Drawing.Size(84, 32);
            this.btnCtrlPrevious.TabIndex = 0;
            this.btnCtrlPrevious.Text = "上一题(&Z)";
            this.btnCtrlPrevious.UseVisualStyleBackColor = false;
            this.btnCtrlPrevious.Click += new System.EventHandler(this.BtnCtrlPrevious_Click);
            // 
            // btnCtrlWeiDa
            // 
            this.btnCtrlWeiDa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCtrlWeiDa.FlatAppearance.BorderSize = 0;
            this.btnCtrlWeiDa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtrlWeiDa.Location = new System.Drawing.Point(454, 6);
            this.btnCtrlWeiDa.Name = "btnCtrlWeiDa";
            this.btnCtrlWeiDa.Size = new System.Drawing.Size(84, 32);
            this.btnCtrlWeiDa.TabIndex = 11;
            this.btnCtrlWeiDa.Text = "未答题";
            this.btnCtrlWeiDa.UseVisualStyleBackColor = false;
            this.btnCtrlWeiDa.Visible = false;
            this.btnCtrlWeiDa.Click += new System.EventHandler(this.BtnCtrlWeiDa_Click);
            // 
            // btnCtrlAll
            // 
            this.btnCtrlAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCtrlAll.FlatAppearance.BorderSize = 0;
            this.btnCtrlAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtrlAll.Location = new System.Drawing.Point(387, 55);
            this.btnCtrlAll.Name = "btnCtrlAll";
            this.btnCtrlAll.Size = new System.Drawing.Size(84, 32);
            this.btnCtrlAll.TabIndex = 10;
            this.btnCtrlAll.Text = "显示全部";
            this.btnCtrlAll.UseVisualStyleBackColor = false;
            this.btnCtrlAll.Visible = false;
            this.btnCtrlAll.Click += new System.EventHandler(this.BtnCtrlAll_Click);
            // 
            // btnCtrlAnswer
            // 
            this.btnCtrlAnswer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCtrlAnswer.FlatAppearance.BorderSize = 0;
            this.btnCtrlAnswer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtrlAnswer.Location = new System.Drawing.Point(297, 55);
            this.btnCtrlAnswer.Name = "btnCtrlAnswer";
            this.btnCtrlAnswer.Size = new System.Drawing.Size(84, 32);
            this.btnCtrlAnswer.TabIndex = 9;
            this.btnCtrlAnswer.Text = "查看答案";
            this.btnCtrlAnswer.UseVisualStyleBackColor = false;
            this.btnCtrlAnswer.Visible = false;
            this.btnCtrlAnswer.Click += new System.EventHandler(this.BtnCtrlAnswer_Click);
            // 
            // btnCtrlSelect
            // 
            this.btnCtrlSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCtrlSelect.FlatAppearance.BorderSize = 0;
            this.btnCtrlSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtrlSelect.Location = new System.Drawing.Point(194, 55);
            this.btnCtrlSelect.Name = "btnCtrlSelect";
            this.btnCtrlSelect.Size = new System.Drawing.Size(84, 32);
            this.btnCtrlSelect.TabIndex = 8;
            this.btnCtrlSelect.Text = "选题";
            this.btnCtrlSelect.UseVisualStyleBackColor = false;
            this.btnCtrlSelect.Click += new System.EventHandler(this.BtnCtrlSelect_Click);
            // 
            // btnCtrlFirst
            // 
            this.btnCtrlFirst.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCtrlFirst.FlatAppearance.BorderSize = 0;
            this.btnCtrlFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtrlFirst.Location = new System.Drawing.Point(12, 55);
            this.btnCtrlFirst.Name = "btnCtrlFirst";
            this.btnCtrlFirst.Size = new System.Drawing.Size(82, 32);
            this.btnCtrlFirst.TabIndex = 4;
            this.btnCtrlFirst.Text = "第一题";
            this.btnCtrlFirst.UseVisualStyleBackColor = false;
            this.btnCtrlFirst.Click += new System.EventHandler(this.BtnCtrlFirst_Click);
            // 
            // btnCtrlSign
            // 
            this.btnCtrlSign.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCtrlSign.FlatAppearance.BorderSize = 0;
            this.btnCtrlSign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtrlSign.Location = new System.Drawing.Point(208, 6);
            this.btnCtrlSign.Name = "btnCtrlSign";
            this.btnCtrlSign.Size = new System.Drawing.Size(102, 32);
            this.btnCtrlSign.TabIndex = 6;
            this.btnCtrlSign.Text = "收藏本题";
            this.btnCtrlSign.UseVisualStyleBackColor = false;
            this.btnCtrlSign.Click += new System.EventHandler(this.BtnCtrlSign_Click);
            // 
            // btnCtrlLast
            // 
            this.btnCtrlLast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCtrlLast.FlatAppearance.BorderSize = 0;
            this.btnCtrlLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtrlLast.Location = new System.Drawing.Point(11, 6);
            this.btnCtrlLast.Name = "btnCtrlLast";
            this.btnCtrlLast.Size = new System.Drawing.Size(84, 32);
            this.btnCtrlLast.TabIndex = 3;
            this.btnCtrlLast.Text = "最后一题";
            this.btnCtrlLast.UseVisualStyleBackColor = false;
            this.btnCtrlLast.Click += new System.EventHandler(this.BtnCtrlLast_Click);
            // 
            // btnCtrlCalculator
            // 
            this.btnCtrlCalculator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCtrlCalculator.FlatAppearance.BorderSize = 0;
            this.btnCtrlCalculator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtrlCalculator.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCtrlCalculator.Location = new System.Drawing.Point(329, 6);
            this.btnCtrlCalculator.Name = "btnCtrlCalculator";
            this.btnCtrlCalculator.Size = new System.Drawing.Size(84, 32);
            this.btnCtrlCalculator.TabIndex = 1;
            this.btnCtrlCalculator.Text = "计算器";
            this.btnCtrlCalculator.UseVisualStyleBackColor = false;
            this.btnCtrlCalculator.Click += new System.EventHandler(this.BtnCtrlCalculator_Click);
            // 
            // btnCtrlClose
            // 
            this.btnCtrlClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCtrlClose.FlatAppearance.BorderSize = 0;
            this.btnCtrlClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtrlClose.Location = new System.Drawing.Point(77, 12);
            this.btnCtrlClose.Name = "btnCtrlClose";
            this.btnCtrlClose.Size = new System.Drawing.Size(84, 32);
            this.btnCtrlClose.TabIndex = 7;
            this.btnCtrlClose.Text = "关闭";
            this.btnCtrlClose.UseVisualStyleBackColor = false;
            this.btnCtrlClose.Click += new System.EventHandler(this.BtnCtrlClose_Click);
            // 
            // btnCtrlJiaoJuan
            // 
            this.btnCtrlJiaoJuan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCtrlJiaoJuan.FlatAppearance.BorderSize = 0;
            this.btnCtrlJiaoJuan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtrlJiaoJuan.Location = new System.Drawing.Point(3, 12);
            this.btnCtrlJiaoJuan.Name = "btnCtrlJiaoJuan";
            this.btnCtrlJiaoJuan.Size = new System.Drawing.Size(84, 32);
            this.btnCtrlJiaoJuan.TabIndex = 2;
            this.btnCtrlJiaoJuan.Text = "交卷";
            this.btnCtrlJiaoJuan.UseVisualStyleBackColor = false;
            this.btnCtrlJiaoJuan.Click += new System.EventHandler(this.BtnCtrlJiaoJuan_Click);
            // 
            // panFrmSelectQues
            // 
            this.panFrmSelectQues.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panFrmSelectQues.Controls.Add(this.flowPanQuestion);
            this.panFrmSelectQues.Location = new System.Drawing.Point(650, 65);
            this.panFrmSelectQues.Name = "panFrmSelectQues";
            this.panFrmSelectQues.Size = new System.Drawing.Size(267, 135);
            this.panFrmSelectQues.TabIndex = 51;
            // 
            // flowPanQuestion
            // 
            this.flowPanQuestion.AutoScroll = true;
            this.flowPanQuestion.BackColor = System.Drawing.Color.Transparent;
            this.flowPanQuestion.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.flowPanQuestion.Controls.Add(this.btnBigList);
            this.flowPanQuestion.Controls.Add(this.btnHerList);
            this.flowPanQuestion.Location = new System.Drawing.Point(24, 19);
            this.flowPanQuestion.Name = "flowPanQuestion";
            this.flowPanQuestion.Size = new System.Drawing.Size(148, 76);
            this.flowPanQuestion.TabIndex = 50;
            this.flowPanQuestion.DoubleClick += new System.EventHandler(this.FlowPanQuestion_DoubleClick);
            // 
            // btnBigList
            // 
            this.btnBigList.Location = new System.Drawing.Point(3, 0);
            this.btnBigList.Name = "btnBigList";
            this.btnBigList.Size = new System.Drawing.Size(65, 12);
            this.btnBigList.TabIndex = 0;
            this.btnBigList.Text = "btnBigList";
            this.btnBigList.Visible = false;
            // 
            // btnHerList
            // 
            this.btnHerList.Location = new System.Drawing.Point(74, 0);
            this.btnHerList.Name = "btnHerList";
            this.btnHerList.Size = new System.Drawing.Size(65, 12);
            this.btnHerList.TabIndex = 1;
            this.btnHerList.Text = "btnHerList";
            this.btnHerList.Visible = false;
            // 
            // flowMainPanel
            // 
            this.flowMainPanel.AutoScroll = true;
            this.flowMainPanel.Location = new System.Drawing.Point(345, 257);
            this.flowMainPanel.Name = "flowMainPanel";
            this.flowMainPanel.Size = new System.Drawing.Size(227, 139);
            this.flowMainPanel.TabIndex = 52;
            // 
            // timerL
            // 
            this.timerL.Interval = 1000;
            this.timerL.Tick += new System.EventHandler(this.TimerL_Tick);
            // 
            // panHide
            // 
            this.panHide.Controls.Add(this.btnMainReDo);
            this.panHide.Controls.Add(this.lblCurqNo);
            this.panHide.Controls.Add(this.btnChoiceBlank);
            this.panHide.Controls.Add(this.btnChoiceMain);
            this.panHide.Controls.Add(this.btnMainStart);
            this.panHide.Location = new System.Drawing.Point(451, 633);
            this.panHide.Name = "panHide";
            this.panHide.Size = new System.Drawing.Size(319, 134);
            this.panHide.TabIndex = 53;
            this.panHide.Visible = false;
            // 
            // btnMainReDo
            // 
            this.btnMainReDo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.btnMainReDo.FlatAppearance.BorderSize = 0;
            this.btnMainReDo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMainReDo.Location = new System.Drawing.Point(162, 14);
            this.btnMainReDo.Name = "btnMainReDo";
            this.btnMainReDo.Size = new System.Drawing.Size(124, 20);
            this.btnMainReDo.TabIndex = 63;
            this.btnMainReDo.Text = "重做本题";
            this.btnMainReDo.UseVisualStyleBackColor = false;
            // 
            // lblCurqNo
            // 
            this.lblCurqNo.AutoSize = true;
            this.lblCurqNo.BackColor = System.Drawing.Color.Transparent;
            this.lblCurqNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCurqNo.Location = new System.Drawing.Point(78, 104);
            this.lblCurqNo.Name = "lblCurqNo";
            this.lblCurqNo.Size = new System.Drawing.Size(59, 12);
            this.lblCurqNo.TabIndex = 62;
            this.lblCurqNo.Text = "lblCurqNo";
            // 
            // btnChoiceBlank
            // 
            this.btnChoiceBlank.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(144)))), ((int)(((byte)(77)))));
            this.btnChoiceBlank.BackgroundImage = global::ZalneVik.Properties.Resources._951000;
            this.btnChoiceBlank.FlatAppearance.BorderSize = 0;
            this.btnChoiceBlank.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChoiceBlank.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChoiceBlank.ForeColor = System.Drawing.Color.Black;
            this.btnChoiceBlank.Location = new System.Drawing.Point(0, 0);
            this.btnChoiceBlank.Name = "btnChoiceBlank";
            this.btnChoiceBlank.Size = new System.Drawing.Size(7, 47);
            this.btnChoiceBlank.TabIndex = 61;
            this.btnChoiceBlank.Tag = "A";
            this.btnChoiceBlank.Text = "A";
            this.btnChoiceBlank.UseVisualStyleBackColor = false;
            this.btnChoiceBlank.Visible = false;
            // 
            // btnChoiceMain
            // 
            this.btnChoiceMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(186)))), ((int)(((byte)(253)))));
            this.btnChoiceMain.BackgroundImage = global::ZalneVik.Properties.Resources._951000;
            this.btnChoiceMain.FlatAppearance.BorderSize = 0;
            this.btnChoiceMain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChoiceMain.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChoiceMain.ForeColor = System.Drawing.Color.Black;
            this.btnChoiceMain.Location = new System.Drawing.Point(20, 5);
            this.btnChoiceMain.Name = "btnChoiceMain";
            this.btnChoiceMain.Size = new System.Drawing.Size(10, 47);
            this.btnChoiceMain.TabIndex = 60;
            this.btnChoiceMain.Tag = "A";
            this.btnChoiceMain.Text = "A";
            this.btnChoiceMain.UseVisualStyleBackColor = false;
            this.btnChoiceMain.Visible = false;
            // 
            // btnMainStart
            // 
            this.btnMainStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.btnMainStart.FlatAppearance.BorderSize = 0;
            this.btnMainStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMainStart.Location = new System.Drawing.Point(13, 14);
            this.btnMainStart.Name = "btnMainStart";
            this.btnMainStart.Size = new System.Drawing.Size(124, 20);
            this.btnMainStart.TabIndex = 7;
            this.btnMainStart.Text = "开始答题";
            this.btnMainStart.UseVisualStyleBackColor = false;
            // 
            // rTextQuestion
            // 
            this.questionText.BackColor = System.Drawing.Color.White;
            this.questionText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.questionText.DetectUrls = false;
            this.questionText.Location = new System.Drawing.Point(129, 325);
            this.questionText.Name = "rTextQuestion";
            this.questionText.ReadOnly = true;
            this.questionText.Size = new System.Drawing.Size(129, 71);
            this.questionText.TabIndex = 54;
            this.questionText.Text = "";
            // 
            // panJiaoBtn
            // 
            this.panJiaoBtn.BackColor = System.Drawing.Color.Transparent;
            this.panJiaoBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panJiaoBtn.Controls.Add(this.btnCtrlCheck);
            this.panJiaoBtn.Controls.Add(this.btnCtrlJiaoJuan);
            this.panJiaoBtn.Controls.Add(this.btnCtrlClose);
            this.panJiaoBtn.Location = new System.Drawing.Point(650, 459);
            this.panJiaoBtn.Name = "panJiaoBtn";
            this.panJiaoBtn.Size = new System.Drawing.Size(289, 62);
            this.panJiaoBtn.TabIndex = 55;
            // 
            // btnCtrlCheck
            // 
            this.btnCtrlCheck.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCtrlCheck.FlatAppearance.BorderSize = 0;
            this.btnCtrlCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCtrlCheck.Location = new System.Drawing.Point(167, 12);
            this.btnCtrlCheck.Name = "btnCtrlCheck";
            this.btnCtrlCheck.Size = new System.Drawing.Size(84, 32);
            this.btnCtrlCheck.TabIndex = 8;
            this.btnCtrlCheck.Text = "检查";
            this.btnCtrlCheck.UseVisualStyleBackColor = false;
            this.btnCtrlCheck.Visible = false;
            this.btnCtrlCheck.Click += new System.EventHandler(this.BtnCtrlCheck_Click);
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.BackColor = System.Drawing.Color.Transparent;
            this.lblSubject.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSubject.ForeColor = System.Drawing.Color.Black;
            this.lblSubject.Location = new System.Drawing.Point(662, 422);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(186, 21);
            this.lblSubject.TabIndex = 58;
            this.lblSubject.Text = "示例考试系统";
            this.lblSubject.Visible = false;
            this.lblSubject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LblSubject_MouseDown);
            this.lblSubject.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LblSubject_MouseMove);
            // 
            // panAnswerChoices
            // 
            this.panAnswerChoices.AutoScroll = true;
            this.panAnswerChoices.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panAnswerChoices.Location = new System.Drawing.Point(781, 243);
            this.panAnswerChoices.Name = "panAnswerChoices";
            this.panAnswerChoices.Size = new System.Drawing.Size(375, 95);
            this.panAnswerChoices.TabIndex = 59;
            this.panAnswerChoices.Visible = false;
            // 
            // lblBigCaption
            // 
            this.lblBigCaption.AutoSize = true;
            this.lblBigCaption.Font = new System.Drawing.Font("黑体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBigCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.lblBigCaption.Location = new System.Drawing.Point(527, 142);
            this.lblBigCaption.Name = "lblBigCaption";
            this.lblBigCaption.Size = new System.Drawing.Size(102, 21);
            this.lblBigCaption.TabIndex = 60;
            this.lblBigCaption.Text = "综合题一";
            this.lblBigCaption.Visible = false;
            // 
            // rTextPreface
            // 
            this.prefaceText.BackColor = System.Drawing.Color.White;
            this.prefaceText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.prefaceText.DetectUrls = false;
            this.prefaceText.Enabled = false;
            this.prefaceText.Location = new System.Drawing.Point(529, 170);
            this.prefaceText.Name = "rTextPreface";
            this.prefaceText.ReadOnly = true;
            this.prefaceText.Size = new System.Drawing.Size(100, 30);
            this.prefaceText.TabIndex = 62;
            this.prefaceText.Text = "preface序言";
            this.prefaceText.Visible = false;
            // 
            // lblTmp1
            // 
            this.lblTmp1.AutoSize = true;
            this.lblTmp1.Location = new System.Drawing.Point(246, 719);
            this.lblTmp1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTmp1.Name = "lblTmp1";
            this.lblTmp1.Size = new System.Drawing.Size(41, 12);
            this.lblTmp1.TabIndex = 63;
            this.lblTmp1.Text = "label1";
            this.lblTmp1.Visible = false;
            // 
            // lblTmp2
            // 
            this.lblTmp2.AutoSize = true;
            this.lblTmp2.Location = new System.Drawing.Point(315, 717);
            this.lblTmp2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTmp2.Name = "lblTmp2";
            this.lblTmp2.Size = new System.Drawing.Size(41, 12);
            this.lblTmp2.TabIndex = 64;
            this.lblTmp2.Text = "label2";
            this.lblTmp2.Visible = false;
            // 
            // FrmMainExam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1128, 800);
            this.Controls.Add(this.lblTmp2);
            this.Controls.Add(this.lblTmp1);
            this.Controls.Add(this.prefaceText);
            this.Controls.Add(this.lblBigCaption);
            this.Controls.Add(this.panAnswerChoices);
            this.Controls.Add(this.lblSubject);
            this.Controls.Add(this.panFrmSelectQues);
            this.Controls.Add(this.panJiaoBtn);
            this.Controls.Add(this.questionText);
            this.Controls.Add(this.panHide);
            this.Controls.Add(this.flowMainPanel);
            this.Controls.Add(this.panControlBtn);
            this.Controls.Add(this.panTmCur);
            this.Controls.Add(this.panStudent);
            this.Controls.Add(this.panTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmMainExam";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "示例考试练习系统";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMainExam_FormClosing);
            this.Load += new System.EventHandler(this.FrmMainExam_Load);
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.manLogo1)).EndInit();
            this.panTmCur.ResumeLayout(false);
            this.panTmCur.PerformLayout();
            this.panStudent.ResumeLayout(false);
            this.panStudent.PerformLayout();
            this.panControlBtn.ResumeLayout(false);
            this.panFrmSelectQues.ResumeLayout(false);
            this.flowPanQuestion.ResumeLayout(false);
            this.panHide.ResumeLayout(false);
            this.panHide.PerformLayout();
            this.panJiaoBtn.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

/*
 * Builds and drives a question-navigation window with three parts: a row of class buttons across
 * the top, one read-only rich-text view and one numbered button for each non-special question, and
 * previous/next buttons. BuildNavigation creates those controls from the exam's comma-separated
 * class list and per-class counts. The class buttons, number buttons and previous/next buttons all
 * end in ShowQuestion, which shows one view, updates button states and writes the current position
 * to a file. The current question index is shared through AppConfig, so the handlers read and
 * write it there and keep no copy of their own. Questions below firstOperIndex are reached only
 * through a panel that opens the separate ChoiceForm dialog. The help and tool context menus are
 * filled from the current question's video list and from a tool list file.
 */
namespace ChoiceExam
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using App.Exam.Config;
    using App.Exam2;
    using AppCore;
    using AppFiles;
    using bd;
    using ClassConfig;
    using d;
    using dn;
    using Exam.Choice;
    using ExamDataLoader;
    using ExamFiles;
    using FileIO;
    using PromptForms;
    using RtfExport;
    using Study.Catalog;
    using Study.Favorites;
    using Study.Paths;

    /// <summary>
    /// The title-bar close command is swallowed in WndProc, so this window closes only through code
    /// outside this class.
    /// </summary>
    public class ChoiceExamForm : Form
    {
        /// <summary>
        /// Dialog opened by the start button. The caller supplies it and the same instance is
        /// reshown on each entry.
        /// </summary>
        private ChoiceForm choiceForm;
        /// <summary>
        /// One view per question index. Entries for special-class questions stay null, because
        /// BuildNavigation creates no view for them.
        /// </summary>
        private RichTextBox[] questionViews;
        /// <summary>
        /// One button per question index. Special-class questions get a hidden placeholder that is
        /// never added to a panel, so indexing this array by question number never returns null.
        /// </summary>
        private Button[] questionButtons;
        /// <summary>
        /// One button per entry in the exam's class list. Tag holds the class position and
        /// AccessibleName holds the index of the class's first question.
        /// </summary>
        private Button[] classButtons;
        /// <summary>
        /// Index of the first question whose class is not special. It equals the question count
        /// when every question is special. Navigation never shows a question below it.
        /// </summary>
        private int firstOperIndex;
        /// <summary>
        /// Set to 1 after the choice dialog is first opened outside debug mode. A later attempt is
        /// then refused whenever the display mode is non-zero.
        /// </summary>
        private int choiceEntered;
        /// <summary>
        /// Video names split from the current question's qBack1. It is null when that field is
        /// shorter than 6 characters or when loading failed.
        /// </summary>
        private List<string> videoList;
        private IContainer components;
        private SplitContainer splitFrmOper;
        private SplitContainer splitConTool;
        private Button btnBakPath;
        private Button btnKsPath;
        private Button btnTool;
        private Button btnNext;
        private Button btnPres;
        private Button btnHelp;
        private SplitContainer splitConContent;
        private SplitContainer splitConBottom;
        private Button btnNext2;
        private Button btnPres2;
        private Label label3;
        private Label label2;
        private Label label1;
        private Button btnStartChoice;
        private Panel panNBigClass;
        private Label label4;
        private Panel panOpenChoice;
        private SplitContainer splitConFrm;
        private ContextMenuStrip contextMenuHelp;
        private ToolStripMenuItem helpMenuHand;
        private ToolStripMenuItem helpMenuVideo1;
        private ToolStripMenuItem helpMenuVideo2;
        private ToolStripMenuItem helpMenuVideo3;
        private ToolStripMenuItem helpMenuVideo4;
        private ToolStripMenuItem helpMenuVideo5;
        private ToolStripMenuItem helpMenuVideo6;
        private ToolStripMenuItem helpMenuVideo7;
        private ToolStripMenuItem helpMenuVideo8;
        private ToolStripMenuItem helpMenuVideo9;
        private ToolStripMenuItem helpMenuVideo10;
        private ToolStripMenuItem helpMenuPhoneVideo;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem helpMenuOpenView;
        private ToolStripMenuItem helpMenuAppDown;
        private ToolStripMenuItem helpMenuSetUpView;
        private ToolStripMenuItem helpMenuPlayer;
        private Button btnCurNo;
        private ContextMenuStrip contextMenuTool;
        private ToolStripMenuItem MenuToolItem1;
        private ToolStripMenuItem MenuToolItem2;
        private ToolStripMenuItem MenuToolItem3;
        private ToolStripMenuItem MenuToolItem4;
        private ToolStripMenuItem MenuToolItem5;
        private Button btnSetTop;
        private SplitContainer splitConTop;
        private Label btnBigList;
        private ToolStripMenuItem helpMenuAppQues;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem helpMenuDownElse;
        private ToolStripMenuItem helpMenuKefu;
        /// <summary>
        /// Question last shown by ShowQuestion. It is null until then, and the help handlers read
        /// their class and code from it.
        /// </summary>
        private ExamSettings currentQuestion;

        public ChoiceExamForm(ChoiceForm form)
        {
            this.InitializeComponent();
            base.Icon = AppConfig.GetIcon();
            // Must run before BuildNavigation, because BuildNavigation sizes the class buttons
            // from this hidden label's width and font size.
            ExamFormHelper.ApplyControlSettings(this.btnBigList);
            this.choiceForm = form;
            // Starts at the count so that, if no question is non-special, the value stays past the
            // end. Example: classes special, special, normal give 2.
            this.firstOperIndex = AppConfig.GetQuestionCount();
            for (int i = 0; i < AppConfig.GetQuestionCount(); i++)
            {
                if (!QuestionCatalog.IsSpecialClass(AppConfig.GetQuestions()[i].qClass))
                {
                    this.firstOperIndex = i;
                    break;
                }
            }
            // Both panels fill the same area. ShowClass decides which one is visible.
            this.panOpenChoice.Dock = DockStyle.Fill;
            this.splitFrmOper.Dock = DockStyle.Fill;
            this.BuildNavigation();
            AppConfig.SetQuestionIndex(0);
            // Question 0 opens the choice panel when firstOperIndex is above 0; otherwise it shows
            // the first question directly.
            this.ShowClass(0);
            this.btnSetTop.Text = "";
            // Any missing or unreadable image file stops the remaining assignments in this block.
            // Those buttons are then left without images and no error is shown.
            try
            {
                this.btnPres.Image = new Bitmap(Application.StartupPath + @"\zxrddata\img\681001.jpg");
                this.btnPres2.Image = new Bitmap(Application.StartupPath + @"\zxrddata\img\681001.jpg");
                this.btnNext.Image = new Bitmap(Application.StartupPath + @"\zxrddata\img\681002.jpg");
                this.btnNext2.Image = new Bitmap(Application.StartupPath + @"\zxrddata\img\681002.jpg");
                this.btnTool.Image = new Bitmap(Application.StartupPath + @"\zxrddata\img\681003.jpg");
                this.btnKsPath.Image = new Bitmap(Application.StartupPath + @"\zxrddata\img\681004.jpg");
                this.btnBakPath.Image = new Bitmap(Application.StartupPath + @"\zxrddata\img\681005.jpg");
                this.btnHelp.Image = new Bitmap(Application.StartupPath + @"\zxrddata\img\681006.jpg");
                this.btnSetTop.Image = new Bitmap(Application.StartupPath + @"\zxrddata\img\680008.jpg");
                this.btnCurNo.Image = new Bitmap(new ExamFilePaths().GetAlbumArchivePath(0));
            }
            catch
            {
            }
            // Moves the current-number button from its designer position to the left edge, just
            // below the 47-pixel top bar.
            this.btnCurNo.Location = new Point(0, 0x2f);
            // At this point currentQuestion is set only if ShowClass reached ShowQuestion;
            // otherwise LoadVideoList returns null.
            this.videoList = this.LoadVideoList();
            this.LoadTools();
        }

        public void BuildNavigation()
        {
            // Parallel lists: eTypeList holds class codes and eTypeNum holds the number of
            // questions in each class. eTypeNum needs at least as many entries as eTypeList, and
            // the counts must not add up to more than the question count, or the indexing below
            // throws.
            List<string> typeList = StringHelper.SplitToList(AppConfig.GetExamInfo().eTypeList, 0, ',');
            List<string> typeNums = StringHelper.SplitToList(AppConfig.GetExamInfo().eTypeNum, 0, ',');
            int width = this.btnBigList.Width;
            float size = this.btnBigList.Font.Size;
            int classButtonHeight = 0x2f;
            int navButtonWidth = 0x20;
            int navButtonHeight = 30;
            int navLeft = 2;
            int startIndex = 0;
            this.panNBigClass.Controls.Clear();
            this.splitConBottom.Panel1.Controls.Clear();
            this.splitConContent.Panel1.Controls.Clear();
            this.questionViews = new RichTextBox[AppConfig.GetQuestionCount()];
            this.questionButtons = new Button[AppConfig.GetQuestionCount()];
            this.classButtons = new Button[typeList.Count];
            AppConfig.GetBanner().Reset();
            // The shared index is moved to each question while its view is built and is restored
            // from this value after the loop.
            int savedIndex = AppConfig.GetQuestionIndex();
            for (int i = 0; i < typeList.Count; i++)
            {
                Button classButton = new Button {
                    Location = new Point(i * width, 2),
                    Size = new Size(width, classButtonHeight),
                    Text = " " + QuestionCatalog.FindQuestionClass(typeList[i]).qCName,
                    Tag = i,
                    ForeColor = Color.White,
                    BackColor = Color.SteelBlue,
                    Margin = new Padding(0),
                    FlatStyle = FlatStyle.Flat
                };
                classButton.FlatAppearance.BorderSize = 0;
                classButton.Font = new Font("Microsoft Yahei", size, FontStyle.Regular);
                classButton.Padding = new Padding(0, 0, 0, 0);
                // ClassButton_Click reads AccessibleName to jump to the class's first question.
                // HighlightClassButton compares Tag with each question's level.
                classButton.AccessibleName = startIndex.ToString();
                classButton.TextAlign = ContentAlignment.MiddleCenter;
                classButton.TextImageRelation = TextImageRelation.ImageBeforeText;
                string path = new ExamFilePaths().GetPhotoPath(i);
                // Each class photo file must exist, because this load is not wrapped in a try the
                // way the constructor's image loads are.
                classButton.Image = new Bitmap(path.Replace('\\', '/'));
                // StyleNavButton compares the shared index at this moment with startIndex. Only a
                // class whose first question equals that index is drawn white.
                classButton = StyleNavButton(classButton, startIndex);
                this.classButtons[i] = classButton;
                this.panNBigClass.Controls.Add(this.classButtons[i]);
                this.classButtons[i].Click += new EventHandler(this.ClassButton_Click);
                // Number of questions in this class. The inner loop covers indexes startIndex to
                // startIndex + count - 1.
                int count = Convert.ToInt16(typeNums[i]);
                for (int j = startIndex; j < (startIndex + count); j++)
                {
                    if (!QuestionCatalog.IsSpecialClass(AppConfig.GetQuestions()[j].qClass))
                    {
                        Button navButton = new Button {
                            Location = new Point(navLeft, 2),
                            Size = new Size(navButtonWidth, navButtonHeight)
                        };
                        // Each number button advances x by 32 * 1.2 = 38.4, truncated to 38,
                        // giving x = 2, 40, 78 and so on. The position carries on across classes,
                        // so all number buttons share one row.
                        navLeft += (int) (navButtonWidth * 1.2);
                        navButton.Text = (j + 1).ToString();
                        navButton.TextAlign = ContentAlignment.MiddleLeft;
                        navButton.Padding = new Padding(0, 0, 0, 0);
                        navButton.Margin = new Padding(0, 0, 0, 0);
                        navButton.Tag = j;
                        navButton.FlatStyle = FlatStyle.Flat;
                        navButton.FlatAppearance.BorderSize = 0;
                        navButton.TextAlign = ContentAlignment.MiddleCenter;
                        navButton.ImageAlign = ContentAlignment.MiddleCenter;
                        navButton.TextImageRelation = TextImageRelation.Overlay;
                        navButton.Image = new Bitmap(new ExamFilePaths().GetAlbumArchivePath(0).Replace('\\', '/'));
                        navButton = ExamFormHelper.StyleQuestionButton(navButton, j);
                        navButton.AutoSize = false;
                        this.questionButtons[j] = navButton;
                        this.questionButtons[j].Click += new EventHandler(this.QuestionButton_Click);
                        this.splitConBottom.Panel1.Controls.Add(this.questionButtons[j]);
                        AppConfig.SetQuestionIndex(j);
                        this.questionViews[j] = this.CreateQuestionView(j);
                        this.questionViews[j].Click += new EventHandler(this.QuestionView_Click);
                        this.splitConContent.Panel1.Controls.Add(this.questionViews[j]);
                        this.questionViews[j].Dock = DockStyle.Fill;
                    }
                    else
                    {
                        // Hidden placeholder, so later code that styles buttons by index still
                        // finds an object.
                        this.questionButtons[j] = new Button {
                            Visible = false
                        };
                    }
                    // Every question, special or not, records the position of its class.
                    // HighlightClassButton uses this to pick the class button to highlight.
                    AppConfig.GetQuestions()[j].SetLevel(i);
                }
                // Example: eTypeNum "2,3" makes class 0 cover questions 0 to 1 and class 1 cover
                // questions 2 to 4.
                startIndex += count;
            }
            AppConfig.SetQuestionIndex(savedIndex);
        }

        /// <summary>
        /// Read-only, borderless view with URL detection off. Its RTF is built from the question
        /// together with the debug and offline flags.
        /// </summary>
        private RichTextBox CreateQuestionView(int index) => 
            new RichTextBox { 
                DetectUrls = false,
                ReadOnly = true,
                BackColor = Color.White,
                BorderStyle = BorderStyle.None,
                Rtf = RtfFormatter.BuildQuestionRtf(AppConfig.GetQuestions()[index], AppConfig.GetIsDebug(), AppConfig.GetIsOffline()),
                Visible = true
            };

        /// <summary>
        /// AccessibleName holds a question index, not a class position. For example, a class
        /// starting at question 2 calls ShowClass(2).
        /// </summary>
        private void ClassButton_Click(object sender, EventArgs e)
        {
            Button button = (Button) sender;
            this.ShowClass(Convert.ToInt16(button.AccessibleName));
        }

        /// <summary>
        /// Index 0, when non-special questions start later, shows the choice panel with the first
        /// class highlighted. Any other index goes through ShowQuestion. The current-number button
        /// is visible only together with the operations area.
        /// </summary>
        private void ShowClass(int index)
        {
            AppConfig.SetQuestionIndex(index);
            if ((AppConfig.GetQuestionIndex() == 0) && (this.firstOperIndex > 0))
            {
                this.panOpenChoice.Visible = true;
                this.splitFrmOper.Visible = false;
                this.HighlightClassButton(AppConfig.GetQuestionIndex());
            }
            else
            {
                this.panOpenChoice.Visible = false;
                this.splitFrmOper.Visible = true;
                this.ShowQuestion(index);
            }
            this.btnCurNo.Visible = this.splitFrmOper.Visible;
        }

        private void QuestionButton_Click(object sender, EventArgs e)
        {
            // Tag holds the question index the button was created for.
            AppConfig.SetQuestionIndex(Convert.ToInt16(((Button) sender).Tag));
            this.ShowQuestion(AppConfig.GetQuestionIndex());
        }

        public void ShowQuestion(int index)
        {
            // Indexes below firstOperIndex or past the end are ignored without any change to the
            // display.
            if ((index < this.firstOperIndex) || (index >= AppConfig.GetQuestionCount()))
            {
                return;
            }
            AppConfig.SetQuestionIndex(index);
            this.currentQuestion = AppConfig.GetQuestions()[index];
            // Walks every view from firstOperIndex on. The exit branch below runs once i reaches
            // the exam's question count.
            int i = this.firstOperIndex;
            while (true)
            {
                if (i >= AppConfig.GetExamInfo().GetQuestionCount())
                {
                    // Next is disabled on the last question, and previous is disabled at or below
                    // firstOperIndex. Both copies of each button are kept in step.
                    if (AppConfig.GetQuestionIndex() >= (AppConfig.GetQuestionCount() - 1))
                    {
                        this.btnNext2.Enabled = false;
                        this.btnNext.Enabled = false;
                    }
                    else
                    {
                        this.btnNext2.Enabled = true;
                        this.btnNext.Enabled = true;
                    }
                    if (AppConfig.GetQuestionIndex() <= this.firstOperIndex)
                    {
                        this.btnPres2.Enabled = false;
                        this.btnPres.Enabled = false;
                    }
                    else
                    {
                        this.btnPres2.Enabled = true;
                        this.btnPres.Enabled = true;
                    }
                    this.HighlightClassButton(AppConfig.GetQuestionIndex());
                    // The floating number button copies the nav button's styling and shows the
                    // 1-based number.
                    this.btnCurNo = ExamFormHelper.StyleQuestionButton(this.btnCurNo, index);
                    this.btnCurNo.FlatAppearance.BorderSize = 0;
                    this.btnCurNo.Text = (index + 1).ToString();
                    this.RefreshNavButton(index);
                    // Writes three lines in GB2312: the index, the class code, and the directory
                    // joined with the main file name. For example, index 4 writes "4" on the first
                    // line.
                    FileHelper.WriteTextFile(new AppFilePaths().GetCurPaperNoPath(), AppConfig.GetQuestionIndex().ToString() + "\r\n" + this.currentQuestion.qClass + "\r\n" + this.currentQuestion.GetDirectory() + this.currentQuestion.oMainFileName, "GB2312");
                    break;
                }
                // Only the chosen view is visible, and a 2-pixel border marks its number button.
                if (i == index)
                {
                    if (!this.questionViews[i].Visible)
                    {
                        this.questionViews[i].Visible = true;
                    }
                    this.questionButtons[i].FlatAppearance.BorderSize = 2;
                }
                else
                {
                    if (this.questionViews[i].Visible)
                    {
                        this.questionViews[i].Visible = false;
                    }
                    this.questionButtons[i].FlatAppearance.BorderSize = 0;
                }
                i++;
            }
        }

        /// <summary>
        /// Example: with firstOperIndex 3 and current index 3, the index drops to 2 and is clamped
        /// back to 3, so question 3 is simply redrawn.
        /// </summary>
        private void btnPres_Click(object sender, EventArgs e)
        {
            AppConfig.SetQuestionIndex(AppConfig.GetQuestionIndex() - 1);
            if (AppConfig.GetQuestionIndex() < this.firstOperIndex)
            {
                AppConfig.SetQuestionIndex(this.firstOperIndex);
            }
            this.ShowQuestion(AppConfig.GetQuestionIndex());
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Clamped to the last index, so clicking on the last question redraws it.
            AppConfig.SetQuestionIndex(AppConfig.GetQuestionIndex() + 1);
            int count = AppConfig.GetQuestionCount();
            if (AppConfig.GetQuestionIndex() >= count)
            {
                AppConfig.SetQuestionIndex(count - 1);
            }
            this.ShowQuestion(AppConfig.GetQuestionIndex());
        }

        /// <summary>
        /// The bottom pair of buttons repeats the top pair.
        /// </summary>
        private void btnPres2_Click(object sender, EventArgs e)
        {
            this.btnPres_Click(sender, e);
        }

        private void btnNext2_Click(object sender, EventArgs e)
        {
            this.btnNext_Click(sender, e);
        }

        /// <summary>
        /// Draws the button black on white when the given index equals the shared index, and white
        /// on blue otherwise.
        /// </summary>
        public static Button StyleNavButton(Button button, int index)
        {
            if (AppConfig.GetQuestionIndex() == index)
            {
                button.ForeColor = Color.Black;
                button.BackColor = Color.White;
            }
            else
            {
                button.ForeColor = Color.White;
                button.BackColor = Color.SteelBlue;
            }
            return button;
        }

        private void HighlightClassButton(int index)
        {
            // Class buttons store their position as a boxed int in Tag, so the comparison is done
            // on strings.
            int level = AppConfig.GetQuestions()[index].GetLevel();
            foreach (Control control in this.panNBigClass.Controls)
            {
                if (control is Button)
                {
                    Button button = (Button) control;
                    if (button.Tag.ToString() == level.ToString())
                    {
                        button.ForeColor = Color.Black;
                        button.BackColor = Color.White;
                    }
                    else
                    {
                        button.ForeColor = Color.White;
                        button.BackColor = Color.SteelBlue;
                    }
                }
            }
        }

        private void btnTool_Click(object sender, EventArgs e)
        {
            this.contextMenuTool.Show(Cursor.Position);
        }

        /// <summary>
        /// Opens the answer folder, then rechecks the current question's main file so its number
        /// button reflects any change.
        /// </summary>
        private void btnKsPath_Click(object sender, EventArgs e)
        {
            new FileHelper().OpenFolderInExplorer(AppConfig.GetCachePath());
            this.RefreshNavButton(AppConfig.GetQuestionIndex());
        }

        private void btnBakPath_Click(object sender, EventArgs e)
        {
            // Trailing backslashes are trimmed before the suffix is added, so a folder ending in
            // "\" gives a sibling folder ending in "_Source".
            string text = StringHelper.TrimEndChar(AppConfig.GetCachePath(), '\\') + "_Source";
            // The dialog result is not read, so the folder opens whichever button is pressed.
            MessageBox.Show("原始素材已下载至：\r\n" + text + "\r\n请勿在该文件下作答，该文件仅展示原始素材。\r\n（答题文件不可恢复时可用此文件夹的文件替换。不理解不要操作）", "原始素材", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            new FileHelper().OpenFolderInExplorer(text);
        }

        private void btnSetTop_Click(object sender, EventArgs e)
        {
            // TopMost flips before the image swap, so an image that fails to load leaves the state
            // changed but the old picture shown.
            base.TopMost = !base.TopMost;
            try
            {
                if (base.TopMost)
                {
                    this.btnSetTop.Image = new Bitmap(Application.StartupPath + @"\zxrddata\img\680009.jpg");
                }
                else
                {
                    this.btnSetTop.Image = new Bitmap(Application.StartupPath + @"\zxrddata\img\680008.jpg");
                }
            }
            catch
            {
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Reloaded on each click, so the video items match the question currently shown.
            this.videoList = this.LoadVideoList();
            ClassSettings settings = QuestionCatalog.FindQuestionClass(this.currentQuestion.qClass);
            string classType = StringHelper.Left(this.currentQuestion.qClass, 1).ToUpper();
            string notes = settings.GetNotes();
            // Notes shorter than 2 characters, or equal to "visualie" in any case, fall back to
            // the class name.
            if ((notes.Length < 2) || notes.ToLower().Equals("visualie"))
            {
                notes = settings.qCName;
            }
            // The first letter of the class code chooses the labels. X, I, N, M and O get fixed
            // labels; V hides the setup and open items; every other letter gets labels built from
            // the notes.
            if ((((classType == "X") || (classType == "I")) || (classType == "N")) || ((classType == "M") || (classType == "O")))
            {
                this.helpMenuSetUpView.Text = "如何显示文件扩展名";
                this.helpMenuAppDown.Text = "如何新建文本文档(记事本)";
            }
            else if (classType != "V")
            {
                this.helpMenuSetUpView.Text = notes + "-安装方法演示";
                this.helpMenuAppDown.Text = notes + "-下载地址";
            }
            if (classType == "V")
            {
                this.helpMenuSetUpView.Visible = false;
                this.helpMenuOpenView.Visible = false;
            }
            else
            {
                this.helpMenuSetUpView.Visible = true;
                this.helpMenuOpenView.Visible = true;
                this.helpMenuAppQues.Text = notes + "-常见问题 解决方案";
                this.helpMenuOpenView.Text = notes + "-打开方式演示";
            }
            this.contextMenuHelp.Show(Cursor.Position);
        }

        private void btnStartChoice_Click(object sender, EventArgs e)
        {
            string caption = "选择题提示";
            // Debug mode resets the flag on each click and never sets it, so the dialog can be
            // reopened any number of times.
            if (AppConfig.GetIsDebug())
            {
                this.choiceEntered = 0;
            }
            if ((this.choiceEntered == 1) && (AppConfig.GetDisplayMode() != 0))
            {
                MessageBox.Show("考试模式下，选择题退出后不能再次进入！", caption, MessageBoxButtons.OK);
            }
            else
            {
                if (!AppConfig.GetIsDebug())
                {
                    this.choiceEntered = 1;
                }
                // If an open form with this name is found, it is shrunk to 5 pixels high before
                // the dialog opens.
                Form form = new ExamFormHelper().FindOpenForm("FrmMNCREMain");
                if (form != null)
                {
                    form.Height = 5;
                }
                // Clears always-on-top and resets its icon, so the modal dialog is not covered by
                // this form.
                base.TopMost = false;
                try
                {
                    this.btnSetTop.Image = new Bitmap(Application.StartupPath + @"\zxrddata\img\680008.jpg");
                }
                catch
                {
                }
                this.choiceForm.ShowDialog();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // WM_SYSCOMMAND with SC_CLOSE, sent by the title-bar close button and by the system
            // menu, is answered with a message box instead of closing. All other messages pass to
            // the base handler.
            if ((m.Msg == 0x112) && (((int) m.WParam) == 0xf060))
            {
                MessageBox.Show("请点屏幕右上角的红色“交卷”按钮来关闭作答。\r\n若未找到“交卷”，可以用鼠标放到到屏幕最上方移动一下。", "关闭提示");
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Returns 0, after a message, in timed, mock or formal exam modes unless debug is on;
        /// otherwise returns 1. Every answer-viewing menu item checks this first.
        /// </summary>
        private int CanViewAnswer()
        {
            if (((AppConfig.GetDisplayMode() == ExamMode.TimedExam) || (AppConfig.GetDisplayMode() == ExamMode.MockExam)) || (AppConfig.GetDisplayMode() == ExamMode.FormalExam))
            {
                if (!AppConfig.GetIsDebug())
                {
                    MessageBox.Show("考试期间不能查看答案，您可以交卷后再看答案或解析。");
                    return 0;
                }
            }
            return 1;
        }

        private void PlayVideoAt(int index = 0)
        {
            try
            {
                // Does nothing when the list is null, empty or shorter than index + 1.
                if (((this.videoList != null) && (this.videoList.Count != 0)) && (this.videoList.Count > index))
                {
                    string video = this.videoList[index];
                    // Entries shorter than six characters are skipped silently.
                    if (video.Length >= 6)
                    {
                        // Playback is refused only when all three hold: pcIsReg is below 2, the
                        // page index is not a multiple of 100, and the custom URL lacks
                        // "videofreeall". In that case the text between "video[" and "]" in the
                        // custom URL is shown instead.
                        if (((AppConfig.GetPcRecord().pcIsReg < 2) && ((AppConfig.GetPageIndex() % 100) != 0)) && (AppConfig.GetCustomUrl().IndexOf("videofreeall") < 0))
                        {
                            MessageBox.Show(StringHelper.GetBetween(AppConfig.GetCustomUrl(), "video[", "]"));
                        }
                        else
                        {
                            ExamFormHelper.PlayVideo(video, this.currentQuestion.qClass);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Failures are logged under the tag "oprvideo" and never reach the user.
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "oprvideo", exception.Message, AppConfig.GetPcRecord().pcNumZcm, AppConfig.GetSubjectCode());
            }
        }

        private void ShowPrompt(int kind)
        {
            new PromptForm(kind).Show();
        }

        private void helpMenuHand_Click(object sender, EventArgs e)
        {
            if (this.CanViewAnswer() != 0)
            {
                // Opens prompt kind 2 only after CanViewAnswer allows it.
                this.ShowPrompt(2);
            }
        }

        private void helpMenuOpenView_Click(object sender, EventArgs e)
        {
            // The video id is "2630" followed by the first two characters of the question code.
            ExamFormHelper.PlayVideo("2630" + StringHelper.Left(this.currentQuestion.GetCode(), 2), this.currentQuestion.qClass);
        }

        private void helpMenuAppDown_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(AppConfig.GetHomeUrl() + "Itexam/DownAPP/" + this.currentQuestion.qClass);
        }

        private void helpMenuSetUpView_Click(object sender, EventArgs e)
        {
            // E and P share the W videos. For example, class "E12" plays "2630VW" with class
            // "W12". An empty class code makes Substring throw.
            string prefix = this.currentQuestion.qClass.Substring(0, 1);
            if ((prefix == "E") || (prefix == "P"))
            {
                prefix = "W";
            }
            string video = "2630V" + prefix;
            string questionClass = prefix + this.currentQuestion.qClass.Substring(1);
            ExamFormHelper.PlayVideo(video, questionClass);
        }

        private void helpMenuPlayer_Click(object sender, EventArgs e)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // A sample video is copied to the desktop first, so the player can be tested once it
            // is installed.
            FileHelper.CopyFileToFolder(Application.StartupPath + @"\videos\mp4视频测试文件.mp4", folderPath, "");
            string path = Application.StartupPath + @"\videos\playsetup.exe";
            // Runs the bundled installer if it exists. Otherwise the download page is both
            // announced and opened.
            if (File.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
            }
            else
            {
                string url = AppConfig.GetHomeUrl() + "Itexam/DownSoft/play";
                MessageBox.Show("请打开网页\r\n" + url + "\r\n下载视频播放工具\r\n\r\n三个地址都可以下载，\r\n若一个不行，可以试另一个\r\n", "下载播放器");
                System.Diagnostics.Process.Start(url);
            }
        }

        private void helpMenuAppQues_Click(object sender, EventArgs e)
        {
            // Opens the home URL followed by the question-help path and the current class code.
            System.Diagnostics.Process.Start(AppConfig.GetHomeUrl() + "Itexam/AppQues/" + this.currentQuestion.qClass);
        }

        private void helpMenuDownElse_Click(object sender, EventArgs e)
        {
            // Starts whatever path or URL GetStatus returns through the shell.
            System.Diagnostics.Process.Start(new PathHelper().GetStatus());
        }

        private void helpMenuKefu_Click(object sender, EventArgs e)
        {
            new AboutForm().ShowDialog();
        }

        /// <summary>
        /// Video items 1 to 10 map to list indexes 0 to 9, and each is gated by CanViewAnswer.
        /// </summary>
        private void helpMenuVideo1_Click(object sender, EventArgs e)
        {
            if (this.CanViewAnswer() != 0)
            {
                this.PlayVideoAt(0);
            }
        }

        private void helpMenuVideo2_Click(object sender, EventArgs e)
        {
            if (this.CanViewAnswer() != 0)
            {
                this.PlayVideoAt(1);
            }
        }

        private void helpMenuVideo3_Click(object sender, EventArgs e)
        {
            if (this.CanViewAnswer() != 0)
            {
                this.PlayVideoAt(2);
            }
        }

        private void helpMenuVideo4_Click(object sender, EventArgs e)
        {
            if (this.CanViewAnswer() != 0)
            {
                this.PlayVideoAt(3);
            }
        }

        private void helpMenuVideo5_Click(object sender, EventArgs e)
        {
            if (this.CanViewAnswer() != 0)
            {
                this.PlayVideoAt(4);
            }
        }

        private void helpMenuVideo6_Click(object sender, EventArgs e)
        {
            if (this.CanViewAnswer() != 0)
            {
                this.PlayVideoAt(5);
            }
        }

        private void helpMenuVideo7_Click(object sender, EventArgs e)
        {
            if (this.CanViewAnswer() != 0)
            {
                this.PlayVideoAt(6);
            }
        }

        private void helpMenuVideo8_Click(object sender, EventArgs e)
        {
            if (this.CanViewAnswer() != 0)
            {
                this.PlayVideoAt(7);
            }
        }

        private void helpMenuVideo9_Click(object sender, EventArgs e)
        {
            if (this.CanViewAnswer() != 0)
            {
                this.PlayVideoAt(8);
            }
        }

        private void helpMenuVideo10_Click(object sender, EventArgs e)
        {
            if (this.CanViewAnswer() != 0)
            {
                this.PlayVideoAt(9);
            }
        }

        private void helpMenuPhoneVideo_Click(object sender, EventArgs e)
        {
        }

        private List<string> LoadVideoList()
        {
            try
            {
                // Fields shorter than 6 characters count as having no videos and return null.
                if ((this.currentQuestion != null) && ((this.currentQuestion.qBack1 != null) && (this.currentQuestion.qBack1.Length >= 6)))
                {
                    List<string> list = StringHelper.SplitToList(this.currentQuestion.qBack1, 0, ',');
                    if (list == null)
                    {
                        return null;
                    }
                    int count = list.Count;
                    // Menu visibility is updated only when a list was split.
                    this.ShowVideoMenus(count);
                    return list;
                }
            }
            catch (Exception exception)
            {
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "getVideo", exception.Message, AppConfig.GetPcRecord().pcNumZcm, AppConfig.GetSubjectCode());
            }
            return null;
        }

        /// <summary>
        /// Hides all ten items, then shows the first count of them. Example: 3 shows items 1 to 3,
        /// and any count of 10 or more shows all ten.
        /// </summary>
        private void ShowVideoMenus(int count)
        {
            this.helpMenuVideo1.Visible = false;
            this.helpMenuVideo2.Visible = false;
            this.helpMenuVideo3.Visible = false;
            this.helpMenuVideo4.Visible = false;
            this.helpMenuVideo5.Visible = false;
            this.helpMenuVideo6.Visible = false;
            this.helpMenuVideo7.Visible = false;
            this.helpMenuVideo8.Visible = false;
            this.helpMenuVideo9.Visible = false;
            this.helpMenuVideo10.Visible = false;
            if (count >= 10)
            {
                this.helpMenuVideo10.Visible = true;
            }
            if (count >= 9)
            {
                this.helpMenuVideo9.Visible = true;
            }
            if (count >= 8)
            {
                this.helpMenuVideo8.Visible = true;
            }
            if (count >= 7)
            {
                this.helpMenuVideo7.Visible = true;
            }
            if (count >= 6)
            {
                this.helpMenuVideo6.Visible = true;
            }
            if (count >= 5)
            {
                this.helpMenuVideo5.Visible = true;
            }
            if (count >= 4)
            {
                this.helpMenuVideo4.Visible = true;
            }
            if (count >= 3)
            {
                this.helpMenuVideo3.Visible = true;
            }
            if (count >= 2)
            {
                this.helpMenuVideo2.Visible = true;
            }
            if (count >= 1)
            {
                this.helpMenuVideo1.Visible = true;
            }
            // With a single video, the first item drops its numbered label.
            if (count == 1)
            {
                this.helpMenuVideo1.Text = "操作演示";
            }
        }

        private void LoadTools()
        {
            try
            {
                // Reads the tool list in GB2312, keeping only non-empty lines; read failures are
                // logged under "getTool".
                List<string> list = FileHelper.ReadAllNonEmptyLines(new ExamFilePaths().GetRar289039Path(), "GB2312");
                this.ShowToolMenus(list);
            }
            catch (Exception exception)
            {
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "getTool", exception.Message, AppConfig.GetPcRecord().pcNumZcm, AppConfig.GetSubjectCode());
            }
        }

        private void ShowToolMenus(List<string> tools)
        {
            int count = 0;
            // A null or empty list counts as zero, which hides all five items.
            if ((tools == null) || (tools.Count < 1))
            {
                count = 0;
            }
            else
            {
                count = tools.Count;
            }
            this.MenuToolItem1.Visible = false;
            this.MenuToolItem2.Visible = false;
            this.MenuToolItem3.Visible = false;
            this.MenuToolItem4.Visible = false;
            this.MenuToolItem5.Visible = false;
            // Each line is split at the comma: the part before it becomes the Tag and the part
            // after it the label. Example: "A1,Editor" gives Tag "A1" and label "Editor". Lines
            // after the fifth are ignored.
            if (count >= 5)
            {
                this.MenuToolItem5.Visible = true;
                this.MenuToolItem5.Tag = StringHelper.GetBefore(tools[4], ",");
                this.MenuToolItem5.Text = StringHelper.GetAfter(tools[4], ",");
            }
            if (count >= 4)
            {
                this.MenuToolItem4.Visible = true;
                this.MenuToolItem4.Tag = StringHelper.GetBefore(tools[3], ",");
                this.MenuToolItem4.Text = StringHelper.GetAfter(tools[3], ",");
            }
            if (count >= 3)
            {
                this.MenuToolItem3.Visible = true;
                this.MenuToolItem3.Tag = StringHelper.GetBefore(tools[2], ",");
                this.MenuToolItem3.Text = StringHelper.GetAfter(tools[2], ",");
            }
            if (count >= 2)
            {
                this.MenuToolItem2.Visible = true;
                this.MenuToolItem2.Tag = StringHelper.GetBefore(tools[1], ",");
                this.MenuToolItem2.Text = StringHelper.GetAfter(tools[1], ",");
            }
            if (count >= 1)
            {
                this.MenuToolItem1.Visible = true;
                this.MenuToolItem1.Tag = StringHelper.GetBefore(tools[0], ",");
                this.MenuToolItem1.Text = StringHelper.GetAfter(tools[0], ",");
            }
        }

        /// <summary>
        /// Builds the question's main file path. When the loader reports the file as stale, it sets
        /// the question's page size to 1 and restyles its number button.
        /// </summary>
        public void RefreshNavButton(int index)
        {
            string path = AppConfig.GetQuestions()[index].GetDirectory() + AppConfig.GetQuestions()[index].oMainFileName;
            if (new QuestionDataLoader().IsFileStale(path))
            {
                AppConfig.GetQuestions()[index].SetPageSize(1);
                this.questionButtons[index] = ExamFormHelper.StyleQuestionButton(this.questionButtons[index], index);
            }
        }

        private void QuestionView_Click(object sender, EventArgs e)
        {
            this.RefreshNavButton(AppConfig.GetQuestionIndex());
        }

        private void btnCurNo_Click(object sender, EventArgs e)
        {
            this.ToggleMark(AppConfig.GetQuestionIndex());
        }

        /// <summary>
        /// Flips the question's mark and underlines its number button while it is marked. It then
        /// passes the current question to the favorites store.
        /// </summary>
        public void ToggleMark(int index)
        {
            AppConfig.GetQuestions()[index].SetIsMarked(!AppConfig.GetQuestions()[index].GetIsMarked());
            if (AppConfig.GetQuestions()[index].GetIsMarked())
            {
                this.questionButtons[index].Font = ExamFormHelper.CreateFontWithUnderline(this.questionButtons[index], true);
            }
            else
            {
                this.questionButtons[index].Font = ExamFormHelper.CreateFontWithUnderline(this.questionButtons[index], false);
            }
            // Uses the shared index, not the parameter. The two are equal when called from
            // btnCurNo_Click.
            FavoriteManager.SetFavoriteFor(AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()]);
            // Keeps the floating number button's underline in step with the nav button.
            this.btnCurNo.Font = this.questionButtons[index].Font;
        }

        /// <summary>
        /// All five tool items share OpenTool, which reads the tool code from the clicked item's
        /// Tag.
        /// </summary>
        private void MenuToolItem1_Click(object sender, EventArgs e)
        {
            this.OpenTool(sender, e);
        }

        private void MenuToolItem2_Click(object sender, EventArgs e)
        {
            this.OpenTool(sender, e);
        }

        private void MenuToolItem3_Click(object sender, EventArgs e)
        {
            this.OpenTool(sender, e);
        }

        private void MenuToolItem4_Click(object sender, EventArgs e)
        {
            this.OpenTool(sender, e);
        }

        private void MenuToolItem5_Click(object sender, EventArgs e)
        {
            this.OpenTool(sender, e);
        }

        /// <summary>
        /// Tries three sources for the tool's executable and starts the first one whose file
        /// exists.
        /// </summary>
        private void OpenTool(object sender, EventArgs e)
        {
            string code = ((ToolStripMenuItem) sender).Tag.ToString();
            string path = QuestionCatalog.FindQuestionClass(code).GetTargetDir();
            if (File.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
            }
            else
            {
                // Second source: the first line of "<startup folder>\<code>exepath.txt", read in
                // GB2312.
                path = FileHelper.ReadFirstLine(Application.StartupPath + @"\" + code + "exepath.txt", "GB2312");
                if (File.Exists(path))
                {
                    System.Diagnostics.Process.Start(path);
                }
                else
                {
                    // Last source. If this path does not exist either, nothing is started and no
                    // message is shown.
                    path = new QuestionCatalog().ResolveExecutable(code);
                    if (File.Exists(path))
                    {
                        System.Diagnostics.Process.Start(path);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container that owns the two context menus, then the base
            // form.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The form holds one horizontal split whose 47-pixel top panel has the
        /// class bar and the always-on-top button. Its bottom panel holds the choice panel, the
        /// operations area (toolbar, content views, number buttons), the floating number button and
        /// the hidden sizing label. Layout is suspended while everything is added and resumed at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.splitFrmOper = new SplitContainer();
            this.splitConTool = new SplitContainer();
            this.btnBakPath = new Button();
            this.btnKsPath = new Button();
            this.btnTool = new Button();
            this.btnNext = new Button();
            this.btnPres = new Button();
            this.btnHelp = new Button();
            this.splitConContent = new SplitContainer();
            this.splitConBottom = new SplitContainer();
            this.btnNext2 = new Button();
            this.btnPres2 = new Button();
            this.btnCurNo = new Button();
            this.panNBigClass = new Panel();
            this.btnStartChoice = new Button();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.label4 = new Label();
            this.panOpenChoice = new Panel();
            this.splitConFrm = new SplitContainer();
            this.splitConTop = new SplitContainer();
            this.btnSetTop = new Button();
            this.btnBigList = new Label();
            this.contextMenuHelp = new ContextMenuStrip(this.components);
            this.helpMenuHand = new ToolStripMenuItem();
            this.helpMenuVideo1 = new ToolStripMenuItem();
            this.helpMenuVideo2 = new ToolStripMenuItem();
            this.helpMenuVideo3 = new ToolStripMenuItem();
            this.helpMenuVideo4 = new ToolStripMenuItem();
            this.helpMenuVideo5 = new ToolStripMenuItem();
            this.helpMenuVideo6 = new ToolStripMenuItem();
            this.helpMenuVideo7 = new ToolStripMenuItem();
            this.helpMenuVideo8 = new ToolStripMenuItem();
            this.helpMenuVideo9 = new ToolStripMenuItem();
            this.helpMenuVideo10 = new ToolStripMenuItem();
            this.helpMenuPhoneVideo = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.helpMenuOpenView = new ToolStripMenuItem();
            this.helpMenuAppDown = new ToolStripMenuItem();
            this.helpMenuSetUpView = new ToolStripMenuItem();
            this.helpMenuPlayer = new ToolStripMenuItem();
            this.contextMenuTool = new ContextMenuStrip(this.components);
            this.MenuToolItem1 = new ToolStripMenuItem();
            this.MenuToolItem2 = new ToolStripMenuItem();
            this.MenuToolItem3 = new ToolStripMenuItem();
            this.MenuToolItem4 = new ToolStripMenuItem();
            this.MenuToolItem5 = new ToolStripMenuItem();
            this.helpMenuAppQues = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.helpMenuDownElse = new ToolStripMenuItem();
            this.helpMenuKefu = new ToolStripMenuItem();
            this.splitFrmOper.Panel1.SuspendLayout();
            this.splitFrmOper.Panel2.SuspendLayout();
            this.splitFrmOper.SuspendLayout();
            this.splitConTool.Panel1.SuspendLayout();
            this.splitConTool.Panel2.SuspendLayout();
            this.splitConTool.SuspendLayout();
            this.splitConContent.Panel2.SuspendLayout();
            this.splitConContent.SuspendLayout();
            this.splitConBottom.Panel2.SuspendLayout();
            this.splitConBottom.SuspendLayout();
            this.panOpenChoice.SuspendLayout();
            this.splitConFrm.Panel1.SuspendLayout();
            this.splitConFrm.Panel2.SuspendLayout();
            this.splitConFrm.SuspendLayout();
            this.splitConTop.Panel1.SuspendLayout();
            this.splitConTop.Panel2.SuspendLayout();
            this.splitConTop.SuspendLayout();
            this.contextMenuHelp.SuspendLayout();
            this.contextMenuTool.SuspendLayout();
            base.SuspendLayout();
            this.splitFrmOper.FixedPanel = FixedPanel.Panel1;
            this.splitFrmOper.IsSplitterFixed = true;
            this.splitFrmOper.Location = new Point(12, 0xd0);
            this.splitFrmOper.Margin = new Padding(1);
            this.splitFrmOper.Name = "splitFrmOper";
            this.splitFrmOper.Orientation = Orientation.Horizontal;
            this.splitFrmOper.Panel1.Controls.Add(this.splitConTool);
            this.splitFrmOper.Panel2.BackColor = Color.White;
            this.splitFrmOper.Panel2.Controls.Add(this.splitConContent);
            this.splitFrmOper.Size = new Size(0x292, 0xf4);
            this.splitFrmOper.SplitterDistance = 0x2b;
            this.splitFrmOper.SplitterWidth = 1;
            this.splitFrmOper.TabIndex = 1;
            this.splitConTool.BackColor = Color.White;
            this.splitConTool.Dock = DockStyle.Fill;
            this.splitConTool.FixedPanel = FixedPanel.Panel2;
            this.splitConTool.IsSplitterFixed = true;
            this.splitConTool.Location = new Point(0, 0);
            this.splitConTool.Name = "splitConTool";
            this.splitConTool.Panel1.Controls.Add(this.btnBakPath);
            this.splitConTool.Panel1.Controls.Add(this.btnKsPath);
            this.splitConTool.Panel1.Controls.Add(this.btnTool);
            this.splitConTool.Panel1.Controls.Add(this.btnNext);
            this.splitConTool.Panel1.Controls.Add(this.btnPres);
            this.splitConTool.Panel2.Controls.Add(this.btnHelp);
            this.splitConTool.Size = new Size(0x292, 0x2b);
            this.splitConTool.SplitterDistance = 0x228;
            this.splitConTool.TabIndex = 1;
            this.btnBakPath.BackColor = SystemColors.Control;
            this.btnBakPath.FlatAppearance.BorderColor = SystemColors.ButtonShadow;
            this.btnBakPath.FlatStyle = FlatStyle.Flat;
            this.btnBakPath.Location = new Point(0x182, 5);
            this.btnBakPath.Name = "btnBakPath";
            this.btnBakPath.Size = new Size(0x73, 0x20);
            this.btnBakPath.TabIndex = 4;
            this.btnBakPath.Text = " 查看原始素材";
            this.btnBakPath.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnBakPath.UseVisualStyleBackColor = false;
            this.btnBakPath.Click += new EventHandler(this.btnBakPath_Click);
            this.btnKsPath.BackColor = SystemColors.Control;
            this.btnKsPath.FlatAppearance.BorderColor = SystemColors.ButtonShadow;
            this.btnKsPath.FlatStyle = FlatStyle.Flat;
            this.btnKsPath.Location = new Point(0x114, 5);
            this.btnKsPath.Name = "btnKsPath";
            this.btnKsPath.Size = new Size(0x6a, 0x20);
            this.btnKsPath.TabIndex = 3;
            this.btnKsPath.Text = " 考生文件夹";
            this.btnKsPath.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnKsPath.UseVisualStyleBackColor = false;
            this.btnKsPath.Click += new EventHandler(this.btnKsPath_Click);
            this.btnTool.BackColor = SystemColors.Control;
            this.btnTool.FlatAppearance.BorderColor = SystemColors.ButtonShadow;
            this.btnTool.FlatStyle = FlatStyle.Flat;
            this.btnTool.Location = new Point(0xb9, 5);
            this.btnTool.Name = "btnTool";
            this.btnTool.Size = new Size(0x57, 0x20);
            this.btnTool.TabIndex = 2;
            this.btnTool.Text = " 工具箱";
            this.btnTool.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnTool.UseVisualStyleBackColor = false;
            this.btnTool.Click += new EventHandler(this.btnTool_Click);
            this.btnNext.BackColor = SystemColors.Control;
            this.btnNext.FlatAppearance.BorderColor = SystemColors.ButtonShadow;
            this.btnNext.FlatStyle = FlatStyle.Flat;
            this.btnNext.Location = new Point(0x5e, 5);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(0x57, 0x20);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = " 下一题";
            this.btnNext.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnPres.BackColor = SystemColors.Control;
            this.btnPres.FlatAppearance.BorderColor = SystemColors.ButtonShadow;
            this.btnPres.FlatStyle = FlatStyle.Flat;
            this.btnPres.Location = new Point(3, 5);
            this.btnPres.Name = "btnPres";
            this.btnPres.Size = new Size(0x57, 0x20);
            this.btnPres.TabIndex = 0;
            this.btnPres.Text = " 上一题";
            this.btnPres.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnPres.UseVisualStyleBackColor = false;
            this.btnPres.Click += new EventHandler(this.btnPres_Click);
            this.btnHelp.BackColor = SystemColors.Control;
            this.btnHelp.FlatAppearance.BorderColor = SystemColors.ButtonShadow;
            this.btnHelp.FlatStyle = FlatStyle.Flat;
            this.btnHelp.Location = new Point(3, 5);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(0x5f, 0x20);
            this.btnHelp.TabIndex = 3;
            this.btnHelp.Text = " 答案演示";
            this.btnHelp.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            this.splitConContent.BackColor = Color.FromArgb(0x99, 180, 0xd1);
            this.splitConContent.Dock = DockStyle.Fill;
            this.splitConContent.FixedPanel = FixedPanel.Panel2;
            this.splitConContent.IsSplitterFixed = true;
            this.splitConContent.Location = new Point(0, 0);
            this.splitConContent.Margin = new Padding(1);
            this.splitConContent.Name = "splitConContent";
            this.splitConContent.Orientation = Orientation.Horizontal;
            this.splitConContent.Panel1.BackColor = Color.White;
            this.splitConContent.Panel1.Padding = new Padding(8);
            this.splitConContent.Panel2.Controls.Add(this.splitConBottom);
            this.splitConContent.Size = new Size(0x292, 200);
            this.splitConContent.SplitterDistance = 0xa9;
            this.splitConContent.SplitterWidth = 1;
            this.splitConContent.TabIndex = 0;
            this.splitConBottom.BackColor = Color.White;
            this.splitConBottom.Dock = DockStyle.Fill;
            this.splitConBottom.FixedPanel = FixedPanel.Panel2;
            this.splitConBottom.IsSplitterFixed = true;
            this.splitConBottom.Location = new Point(0, 0);
            this.splitConBottom.Name = "splitConBottom";
            this.splitConBottom.Panel2.Controls.Add(this.btnNext2);
            this.splitConBottom.Panel2.Controls.Add(this.btnPres2);
            this.splitConBottom.Size = new Size(0x292, 30);
            this.splitConBottom.SplitterDistance = 0x1cc;
            this.splitConBottom.TabIndex = 0;
            this.btnNext2.BackColor = SystemColors.Control;
            this.btnNext2.FlatAppearance.BorderColor = SystemColors.ButtonShadow;
            this.btnNext2.FlatStyle = FlatStyle.Flat;
            this.btnNext2.Location = new Point(100, 3);
            this.btnNext2.Name = "btnNext2";
            this.btnNext2.Size = new Size(0x57, 30);
            this.btnNext2.TabIndex = 3;
            this.btnNext2.Text = " 下一题";
            this.btnNext2.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnNext2.UseVisualStyleBackColor = false;
            this.btnNext2.Click += new EventHandler(this.btnNext2_Click);
            this.btnPres2.BackColor = SystemColors.Control;
            this.btnPres2.FlatAppearance.BorderColor = SystemColors.ButtonShadow;
            this.btnPres2.FlatStyle = FlatStyle.Flat;
            this.btnPres2.Location = new Point(7, 3);
            this.btnPres2.Name = "btnPres2";
            this.btnPres2.Size = new Size(0x57, 30);
            this.btnPres2.TabIndex = 2;
            this.btnPres2.Text = " 上一题";
            this.btnPres2.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnPres2.UseVisualStyleBackColor = false;
            this.btnPres2.Click += new EventHandler(this.btnPres2_Click);
            this.btnCurNo.BackColor = Color.White;
            this.btnCurNo.FlatAppearance.BorderColor = Color.FromArgb(0x81, 0xa2, 180);
            this.btnCurNo.FlatAppearance.BorderSize = 0;
            this.btnCurNo.FlatStyle = FlatStyle.Flat;
            this.btnCurNo.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnCurNo.Location = new Point(0x241, 0x2f);
            this.btnCurNo.Margin = new Padding(0);
            this.btnCurNo.Name = "btnCurNo";
            this.btnCurNo.Size = new Size(0x22, 30);
            this.btnCurNo.TabIndex = 1;
            this.btnCurNo.Text = "20";
            this.btnCurNo.UseVisualStyleBackColor = false;
            this.btnCurNo.Click += new EventHandler(this.btnCurNo_Click);
            this.panNBigClass.BackColor = Color.SteelBlue;
            this.panNBigClass.Dock = DockStyle.Fill;
            this.panNBigClass.Location = new Point(0, 0);
            this.panNBigClass.Name = "panNBigClass";
            this.panNBigClass.Size = new Size(0x2c2, 0x2f);
            this.panNBigClass.TabIndex = 0;
            this.btnStartChoice.BackColor = Color.FromArgb(0, 0x99, 0xff);
            this.btnStartChoice.FlatStyle = FlatStyle.Flat;
            this.btnStartChoice.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnStartChoice.ForeColor = Color.White;
            this.btnStartChoice.Location = new Point(0x103, 0x5d);
            this.btnStartChoice.Name = "btnStartChoice";
            this.btnStartChoice.Size = new Size(0x90, 0x26);
            this.btnStartChoice.TabIndex = 4;
            this.btnStartChoice.Text = "开始作答";
            this.btnStartChoice.UseVisualStyleBackColor = false;
            this.btnStartChoice.Click += new EventHandler(this.btnStartChoice_Click);
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label3.Location = new Point(0x58, 0xc1);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x13b, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "选择题部分只能进入一次，退出后不能再次进入。";
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label2.Location = new Point(0x58, 0xa5);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x19d, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "作答选择题时键盘被封锁，使用键盘无效，考生须使用鼠标作答。";
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label1.Location = new Point(40, 0x2c);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x1e3, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "点击下方【开始作答】按钮，启动选择题考试程序，按照题目要求作答试题。";
            this.label4.AutoSize = true;
            this.label4.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label4.Location = new Point(0x58, 0xdd);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0xa1, 14);
            this.label4.TabIndex = 5;
            this.label4.Text = "选择题部分不单独计时。";
            this.panOpenChoice.BackColor = Color.White;
            this.panOpenChoice.Controls.Add(this.label4);
            this.panOpenChoice.Controls.Add(this.btnStartChoice);
            this.panOpenChoice.Controls.Add(this.label3);
            this.panOpenChoice.Controls.Add(this.label2);
            this.panOpenChoice.Controls.Add(this.label1);
            this.panOpenChoice.Location = new Point(12, 3);
            this.panOpenChoice.Name = "panOpenChoice";
            this.panOpenChoice.Size = new Size(0x20f, 0xbc);
            this.panOpenChoice.TabIndex = 2;
            this.splitConFrm.BackColor = Color.FromArgb(0x99, 180, 0xd1);
            this.splitConFrm.Dock = DockStyle.Fill;
            this.splitConFrm.FixedPanel = FixedPanel.Panel1;
            this.splitConFrm.IsSplitterFixed = true;
            this.splitConFrm.Location = new Point(0, 0);
            this.splitConFrm.Name = "splitConFrm";
            this.splitConFrm.Orientation = Orientation.Horizontal;
            this.splitConFrm.Panel1.Controls.Add(this.splitConTop);
            this.splitConFrm.Panel2.Controls.Add(this.btnCurNo);
            this.splitConFrm.Panel2.Controls.Add(this.panOpenChoice);
            this.splitConFrm.Panel2.Controls.Add(this.splitFrmOper);
            this.splitConFrm.Panel2.Controls.Add(this.btnBigList);
            this.splitConFrm.Size = new Size(0x2f3, 0x205);
            this.splitConFrm.SplitterDistance = 0x2f;
            this.splitConFrm.SplitterWidth = 1;
            this.splitConFrm.TabIndex = 3;
            this.splitConTop.BackColor = Color.SteelBlue;
            this.splitConTop.Dock = DockStyle.Fill;
            this.splitConTop.FixedPanel = FixedPanel.Panel2;
            this.splitConTop.IsSplitterFixed = true;
            this.splitConTop.Location = new Point(0, 0);
            this.splitConTop.Margin = new Padding(0);
            this.splitConTop.Name = "splitConTop";
            this.splitConTop.Panel1.BackColor = Color.SteelBlue;
            this.splitConTop.Panel1.Controls.Add(this.panNBigClass);
            this.splitConTop.Panel2.BackColor = Color.SteelBlue;
            this.splitConTop.Panel2.Controls.Add(this.btnSetTop);
            this.splitConTop.Size = new Size(0x2f3, 0x2f);
            this.splitConTop.SplitterDistance = 0x2c2;
            this.splitConTop.TabIndex = 0;
            this.btnSetTop.BackColor = Color.SteelBlue;
            this.btnSetTop.Cursor = Cursors.Hand;
            this.btnSetTop.Dock = DockStyle.Fill;
            this.btnSetTop.FlatAppearance.BorderSize = 0;
            this.btnSetTop.FlatAppearance.MouseOverBackColor = Color.White;
            this.btnSetTop.FlatStyle = FlatStyle.Flat;
            this.btnSetTop.Font = new Font("宋体", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnSetTop.ForeColor = Color.White;
            this.btnSetTop.Location = new Point(0, 0);
            this.btnSetTop.Name = "btnSetTop";
            this.btnSetTop.Size = new Size(0x2d, 0x2f);
            this.btnSetTop.TabIndex = 0x37;
            this.btnSetTop.Text = "前";
            this.btnSetTop.UseVisualStyleBackColor = false;
            this.btnSetTop.Click += new EventHandler(this.btnSetTop_Click);
            this.btnBigList.Location = new Point(0x2a6, 0x12a);
            this.btnBigList.Name = "btnBigList";
            this.btnBigList.Size = new Size(0x41, 12);
            this.btnBigList.TabIndex = 3;
            this.btnBigList.Text = "btnBigList";
            this.btnBigList.Visible = false;
            this.contextMenuHelp.Items.AddRange(new ToolStripItem[] { 
                this.helpMenuHand, this.helpMenuVideo1, this.helpMenuVideo2, this.helpMenuVideo3, this.helpMenuVideo4, this.helpMenuVideo5, this.helpMenuVideo6, this.helpMenuVideo7, this.helpMenuVideo8, this.helpMenuVideo9, this.helpMenuVideo10, this.helpMenuPhoneVideo, this.toolStripMenuItem2, this.helpMenuOpenView, this.helpMenuSetUpView, this.helpMenuAppDown, 
                this.helpMenuAppQues, this.toolStripSeparator1, this.helpMenuPlayer, this.helpMenuDownElse, this.helpMenuKefu
             });
            this.contextMenuHelp.Name = "contextMenuHelp";
            this.contextMenuHelp.Size = new Size(0xb9, 0x1c8);
            this.helpMenuHand.Name = "helpMenuHand";
            this.helpMenuHand.Size = new Size(0xb8, 0x16);
            this.helpMenuHand.Text = "文字解析";
            this.helpMenuHand.Click += new EventHandler(this.helpMenuHand_Click);
            this.helpMenuVideo1.Name = "helpMenuVideo1";
            this.helpMenuVideo1.Size = new Size(0xb8, 0x16);
            this.helpMenuVideo1.Text = "操作演示_1";
            this.helpMenuVideo1.Visible = false;
            this.helpMenuVideo1.Click += new EventHandler(this.helpMenuVideo1_Click);
            this.helpMenuVideo2.Name = "helpMenuVideo2";
            this.helpMenuVideo2.Size = new Size(0xb8, 0x16);
            this.helpMenuVideo2.Text = "操作演示_2";
            this.helpMenuVideo2.Visible = false;
            this.helpMenuVideo2.Click += new EventHandler(this.helpMenuVideo2_Click);
            this.helpMenuVideo3.Name = "helpMenuVideo3";
            this.helpMenuVideo3.Size = new Size(0xb8, 0x16);
            this.helpMenuVideo3.Text = "操作演示_3";
            this.helpMenuVideo3.Visible = false;
            this.helpMenuVideo3.Click += new EventHandler(this.helpMenuVideo3_Click);
            this.helpMenuVideo4.Name = "helpMenuVideo4";
            this.helpMenuVideo4.Size = new Size(0xb8, 0x16);
            this.helpMenuVideo4.Text = "操作演示_4";
            this.helpMenuVideo4.Visible = false;
            this.helpMenuVideo4.Click += new EventHandler(this.helpMenuVideo4_Click);
            this.helpMenuVideo5.Name = "helpMenuVideo5";
            this.helpMenuVideo5.Size = new Size(0xb8, 0x16);
            this.helpMenuVideo5.Text = "操作演示_5";
            this.helpMenuVideo5.Visible = false;
            this.helpMenuVideo5.Click += new EventHandler(this.helpMenuVideo5_Click);
            this.helpMenuVideo6.Name = "helpMenuVideo6";
            this.helpMenuVideo6.Size = new Size(0xb8, 0x16);
            this.helpMenuVideo6.Text = "操作演示_6";
            this.helpMenuVideo6.Visible = false;
            this.helpMenuVideo6.Click += new EventHandler(this.helpMenuVideo6_Click);
            this.helpMenuVideo7.Name = "helpMenuVideo7";
            this.helpMenuVideo7.Size = new Size(0xb8, 0x16);
            this.helpMenuVideo7.Text = "操作演示_7";
            this.helpMenuVideo7.Visible = false;
            this.helpMenuVideo7.Click += new EventHandler(this.helpMenuVideo7_Click);
            this.helpMenuVideo8.Name = "helpMenuVideo8";
            this.helpMenuVideo8.Size = new Size(0xb8, 0x16);
            this.helpMenuVideo8.Text = "操作演示_8";
            this.helpMenuVideo8.Visible = false;
            this.helpMenuVideo8.Click += new EventHandler(this.helpMenuVideo8_Click);
            this.helpMenuVideo9.Name = "helpMenuVideo9";
            this.helpMenuVideo9.Size = new Size(0xb8, 0x16);
            this.helpMenuVideo9.Text = "操作演示_9";
            this.helpMenuVideo9.Visible = false;
            this.helpMenuVideo9.Click += new EventHandler(this.helpMenuVideo9_Click);
            this.helpMenuVideo10.Name = "helpMenuVideo10";
            this.helpMenuVideo10.Size = new Size(0xb8, 0x16);
            this.helpMenuVideo10.Text = "操作演示_10";
            this.helpMenuVideo10.Visible = false;
            this.helpMenuVideo10.Click += new EventHandler(this.helpMenuVideo10_Click);
            this.helpMenuPhoneVideo.Name = "helpMenuPhoneVideo";
            this.helpMenuPhoneVideo.Size = new Size(0xb8, 0x16);
            this.helpMenuPhoneVideo.Text = "手机操作演示";
            this.helpMenuPhoneVideo.Visible = false;
            this.helpMenuPhoneVideo.Click += new EventHandler(this.helpMenuPhoneVideo_Click);
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(0xb5, 6);
            this.helpMenuOpenView.Name = "helpMenuOpenView";
            this.helpMenuOpenView.Size = new Size(0xb8, 0x16);
            this.helpMenuOpenView.Text = "本题打开方式演示";
            this.helpMenuOpenView.Click += new EventHandler(this.helpMenuOpenView_Click);
            this.helpMenuAppDown.Name = "helpMenuAppDown";
            this.helpMenuAppDown.Size = new Size(0xb8, 0x16);
            this.helpMenuAppDown.Text = "应用程序下载";
            this.helpMenuAppDown.Click += new EventHandler(this.helpMenuAppDown_Click);
            this.helpMenuSetUpView.Name = "helpMenuSetUpView";
            this.helpMenuSetUpView.Size = new Size(0xb8, 0x16);
            this.helpMenuSetUpView.Text = "应用程序安装演示";
            this.helpMenuSetUpView.Click += new EventHandler(this.helpMenuSetUpView_Click);
            this.helpMenuPlayer.Name = "helpMenuPlayer";
            this.helpMenuPlayer.Size = new Size(0xb8, 0x16);
            this.helpMenuPlayer.Text = "视频播放器安装";
            this.helpMenuPlayer.Click += new EventHandler(this.helpMenuPlayer_Click);
            this.contextMenuTool.Items.AddRange(new ToolStripItem[] { this.MenuToolItem1, this.MenuToolItem2, this.MenuToolItem3, this.MenuToolItem4, this.MenuToolItem5 });
            this.contextMenuTool.Name = "contextMenuTool";
            this.contextMenuTool.Size = new Size(0x6c, 0x72);
            this.MenuToolItem1.Name = "MenuToolItem1";
            this.MenuToolItem1.Size = new Size(0x6b, 0x16);
            this.MenuToolItem1.Text = "工具1";
            this.MenuToolItem1.Click += new EventHandler(this.MenuToolItem1_Click);
            this.MenuToolItem2.Name = "MenuToolItem2";
            this.MenuToolItem2.Size = new Size(0x6b, 0x16);
            this.MenuToolItem2.Text = "工具2";
            this.MenuToolItem2.Click += new EventHandler(this.MenuToolItem2_Click);
            this.MenuToolItem3.Name = "MenuToolItem3";
            this.MenuToolItem3.Size = new Size(0x6b, 0x16);
            this.MenuToolItem3.Text = "工具3";
            this.MenuToolItem3.Click += new EventHandler(this.MenuToolItem3_Click);
            this.MenuToolItem4.Name = "MenuToolItem4";
            this.MenuToolItem4.Size = new Size(0x6b, 0x16);
            this.MenuToolItem4.Text = "工具4";
            this.MenuToolItem4.Click += new EventHandler(this.MenuToolItem4_Click);
            this.MenuToolItem5.Name = "MenuToolItem5";
            this.MenuToolItem5.Size = new Size(0x6b, 0x16);
            this.MenuToolItem5.Text = "工具5";
            this.MenuToolItem5.Click += new EventHandler(this.MenuToolItem5_Click);
            this.helpMenuAppQues.Name = "helpMenuAppQues";
            this.helpMenuAppQues.Size = new Size(0xb8, 0x16);
            this.helpMenuAppQues.Text = "常见问题解决方案";
            this.helpMenuAppQues.Click += new EventHandler(this.helpMenuAppQues_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(0xb5, 6);
            this.helpMenuDownElse.Name = "helpMenuDownElse";
            this.helpMenuDownElse.Size = new Size(0xb8, 0x16);
            this.helpMenuDownElse.Text = "下载其它资源";
            this.helpMenuDownElse.Click += new EventHandler(this.helpMenuDownElse_Click);
            this.helpMenuKefu.Name = "helpMenuKefu";
            this.helpMenuKefu.Size = new Size(0xb8, 0x16);
            this.helpMenuKefu.Text = "搞不定了 联系客服";
            this.helpMenuKefu.Click += new EventHandler(this.helpMenuKefu_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2f3, 0x205);
            base.Controls.Add(this.splitConFrm);
            base.Name = "FrmMNCREOper";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "全国计算机等级考试";
            this.splitFrmOper.Panel1.ResumeLayout(false);
            this.splitFrmOper.Panel2.ResumeLayout(false);
            this.splitFrmOper.ResumeLayout(false);
            this.splitConTool.Panel1.ResumeLayout(false);
            this.splitConTool.Panel2.ResumeLayout(false);
            this.splitConTool.ResumeLayout(false);
            this.splitConContent.Panel2.ResumeLayout(false);
            this.splitConContent.ResumeLayout(false);
            this.splitConBottom.Panel2.ResumeLayout(false);
            this.splitConBottom.ResumeLayout(false);
            this.panOpenChoice.ResumeLayout(false);
            this.panOpenChoice.PerformLayout();
            this.splitConFrm.Panel1.ResumeLayout(false);
            this.splitConFrm.Panel2.ResumeLayout(false);
            this.splitConFrm.ResumeLayout(false);
            this.splitConTop.Panel1.ResumeLayout(false);
            this.splitConTop.Panel2.ResumeLayout(false);
            this.splitConTop.ResumeLayout(false);
            this.contextMenuHelp.ResumeLayout(false);
            this.contextMenuTool.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}

/*
 * A topmost window that presents one hands-on exam question. The constructor takes the current
 * question from AppConfig, records it in the current-paper file, loads its video codes and renders
 * the question text. When the question class's open-check mode is "1", it builds per-file
 * window-title lists. The one-second countdown timer and UpdateOpenFlags poll those lists, mark
 * which answer files have been seen open, and write the flags back through SetLeftOffset. A help
 * context menu offers explanations, numbered demo videos gated by CanViewAnswer, redo, favourites
 * and download links. Closing kills the related application processes and helper forms, then
 * re-shows the owning main form.
 */
namespace OperationQuestionUi
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using bd;
    using AppCore;
    using ClassConfig;
    using App.Exam.Config;
    using FileIO;
    using App.Exam2;
    using d;
    using dn;
    using Study.Downloads;
    using Study.Catalog;
    using RtfExport;
    using Study.Favorites;
    using Study.Paths;
    using AppFiles;
    using App.Settings2;
    using ExamFiles;
    using QuestionLoading;
    using QuestionBank;
    using h;
    using ExamClient;
    using DragLine.Forms;
    using App.VideoDialogs;
    using App.RedoDialogs;
    using PromptForms;

    /// <summary>
    /// The form has no control box and stays on top, so btnBack, the countdown expiry and redo are
    /// the paths in this class that close it or reset its content.
    /// </summary>
    public class OperationQuestionForm : Form
    {
        /// <summary>
        /// The main form argument is optional; when it is null, FormClosing has no window to show
        /// again. InitializeComponent must run first because every later step writes to designer
        /// controls.
        /// </summary>
        public OperationQuestionForm(ExamClient.ExamMainForm e = null)
        {
            this.InitializeComponent();
            base.Icon = AppConfig.GetIcon();
            this.mainForm = e;
            new ExamFormHelper().ApplyFormSettings(this, 0);
            this.btnAnswer.Text = this.btnAnswer.Text.Replace("答案提示", "答案演示");
            // With operbigfrm set to "1" the client area becomes 800x600, and PlaceWindow then
            // leaves the position alone.
            if (SettingsService.ReadSetting("operbigfrm").Trim() == "1")
            {
                base.ClientSize = new System.Drawing.Size(800, 600);
            }
            this.lblOpCurTimer.Text = "";
            this.lblOpCurTimer2.Text = "";
            // GetQuestions()[GetQuestionIndex()] picks the active question; ShowQuestion,
            // LoadVideoCodes and the open-check setup below all depend on this field being set
            // first.
            this.question = AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()];
            // The current-paper file gets three lines in GB2312: the question index, the question
            // class, and the full path of the main answer file.
            FileHelper.WriteTextFile(new AppFilePaths().GetCurPaperNoPath(), AppConfig.GetQuestionIndex().ToString() + "\r\n" + this.question.qClass + "\r\n" + this.question.GetDirectory() + this.question.oMainFileName, "GB2312");
            // LoadVideoCodes also shows or hides the numbered video menu items, so it needs the
            // controls created above.
            this.videoCodes = this.LoadVideoCodes();
            this.ShowQuestion();
            ClassSettings classSettings = QuestionCatalog.FindQuestionClass(this.question.qClass);
            // The class banner value picks the open-check mode; "3" is folded into "1" below, and
            // any other value leaves window tracking off.
            this.openCheckMode = classSettings.GetBanner();
            // The open log is rewritten with a single start line each time the form is built.
            FileHelper.WriteTextFile(this.openLogPath, "start....\r\n", "GB2312");
            if (this.openCheckMode == "3")
            {
                this.openCheckMode = "1";
            }
            if (this.openCheckMode == "1")
            {
                // When the main file name has no dot but the standard answer holds "@@@@@@@="
                // entries, the file list is rebuilt. It takes one name from each '◎'-separated
                // part that contains the marker and joins the names with '|'.
                string fileNames = this.question.oMainFileName;
                if (fileNames.IndexOf(".") < 0 && this.question.qStAnswer.IndexOf("@@@@@@@=") >= 0)
                {
                    fileNames = "";
                    foreach (string part in StringHelper.fbm(this.question.qStAnswer, 0, '◎'))
                    {
                        if (part.IndexOf("@@@@@@@=") >= 0)
                        {
                            fileNames = fileNames + StringHelper.fau(part, "#") + "|";
                        }
                    }
                    fileNames = StringHelper.fba(fileNames, '|');
                }
                // Both lists start from the same lowercased '|' list. windowTitles loses the
                // extension. windowAltTitles holds a second name to search for, and the timer
                // accepts a window matching either.
                this.windowTitles = StringHelper.fbm(fileNames.ToLower(), 0, '|');
                this.windowAltTitles = StringHelper.fbm(fileNames.ToLower(), 0, '|');
                this.fileCount = this.windowTitles.Count;
                // For each file, "psd" maps the alternate title to "photoshop" and "fla" to
                // "flash". Any other extension keeps the bare stem, so both titles are the same.
                for (int i = 0; i < this.fileCount; i++)
                {
                    string ext = StringHelper.fau(this.windowTitles[i], ".");
                    this.windowTitles[i] = StringHelper.fas(this.windowTitles[i], ".");
                    if (ext == "psd")
                    {
                        this.windowAltTitles[i] = "photoshop";
                    }
                    else if (ext == "fla")
                    {
                        this.windowAltTitles[i] = "flash";
                    }
                    else
                    {
                        this.windowAltTitles[i] = this.windowTitles[i];
                    }
                }
                // The stored left-offset string is split into fileCount entries, one per file. The
                // timer and UpdateOpenFlags treat "0" as not yet opened and "1" as opened.
                this.openFlags = StringHelper.fbm(this.question.GetLeftOffset(), this.fileCount, '|');
            }
            // btnOpen is hidden when the custom URL contains "noopenbtn", unless this class's
            // source dir contains "showopenbtn".
            if (AppConfig.GetCustomUrl().IndexOf("noopenbtn") >= 0 && classSettings.GetSourceDir().IndexOf("showopenbtn") < 0)
            {
                this.btnOpen.Visible = false;
            }
            // A second hide rule depends on the first character returned by far of the exam
            // config's ehf value being "E".
            if (StringHelper.far(AppConfig.GetExamConfig().ehf(), 1) == "E")
            {
                this.btnOpen.Visible = false;
            }
            // With "autoopen" and no "thisexe", the file is opened in mode "1" when the template
            // process is not already running. With both markers, the drag-line form is shown
            // instead of launching anything.
            if (classSettings.GetSourceDir().IndexOf("autoopen") >= 0 && classSettings.GetSourceDir().IndexOf("thisexe") < 0 && !FileHelper.IsProcessRunning(classSettings.GetTemplate()))
            {
                new ExamFormHelper().OpenExamFile(this.question, "1");
            }
            else if (classSettings.GetSourceDir().IndexOf("autoopen") >= 0 && classSettings.GetSourceDir().IndexOf("thisexe") >= 0)
            {
                this.ShowDragLine();
            }
        }

        /// <summary>
        /// Renders the question into the form. It runs from the constructor, after a redo and from
        /// the refresh menu, so each step here must tolerate being repeated.
        /// </summary>
        private void ShowQuestion()
        {
            // Doubled backslashes in the question folder are collapsed before the path is shown.
            string folder = StringHelper.fba(this.question.GetDirectory().Replace("\\\\", "\\"), '\\');
            this.lblPath.Text = "考生答题文件夹：" + folder;
            // The score text replaces the label only while it still holds the designer placeholder
            // or "-1", so a repeat call does not overwrite other text.
            if ((this.lblOperationInfo.Text == "其它信息") || (this.lblOperationInfo.Text == "-1"))
            {
                this.lblOperationInfo.Text = "本题满分：" + this.question.GetFullScore();
            }
            string savedTitle = this.question.qTitle;
            string init = this.question.qInit;
            // For classes starting with "Y" whose init string has "&" and a "◇[" after position 0,
            // the init segment with path tokens replaced stands in as the title. This lasts only
            // while the RTF is built.
            if ((this.question.qClass.IndexOf("Y") == 0) && ((init.IndexOf("&") >= 0) && (init.IndexOf("◇[") > 0)))
            {
                string initTitle = StringHelper.faz(init, "&", "◇[");
                initTitle = new QuestionBuilder().ReplacePathTokens(initTitle, this.question, true);
                this.question.qTitle = initTitle;
            }
            this.rOperTextQuestion.Rtf = RtfFormatter.BuildQuestionRtf(this.question, AppConfig.GetIsDebug(), AppConfig.GetIsOffline());
            // Restoring qTitle matters because rOperTextQuestion_DoubleClick later parses the
            // stored title, not the substituted one.
            this.question.qTitle = savedTitle;
            string caption = this.question.GetTip();
            // A tip longer than 50 characters is too long for the caption, so the title text is
            // used instead.
            if (caption.Length > 50)
            {
                caption = this.question.GetTitle();
            }
            // The caption is the 1-based index, a dash, the tip or title, then a bracket holding
            // the class, the formatted number, the default name, the app class and two pieces of
            // the product version.
            this.Text = (this.question.GetIndex() + 1).ToString() + "-" + caption + "[" + this.question.qClass + StringHelper.fcc(this.question.Number, 2) + this.question.GetDefaultName() + AppConfig.GetAppClass() + "_" + StringHelper.fax(AppConfig.GetProductVersion(), 4, 2) + StringHelper.fax(AppConfig.GetProductVersion(), 8, 1) + "]";
            if (this.question.GetIsMarked())
            {
                this.helpMenuShouCang.Text = "取消收藏";
                this.Text = this.Text + "【已收藏】";
            }
            else
            {
                this.helpMenuShouCang.Text = "收藏本题";
            }
            // Display mode 0 hides both timer labels and stops the countdown. Any other mode shows
            // them and restarts it.
            bool hideTimer = (int)AppConfig.GetDisplayMode() == 0;
            this.lblOpCurTimer.Visible = !hideTimer;
            this.lblOpCurTimer2.Visible = !hideTimer;
            this.timerCountdown.Enabled = !hideTimer;
            // Only in mode 0 with a single question does the back button read as
            // submit-and-return; btnBack_Click checks the same pair of conditions.
            if (((int)AppConfig.GetDisplayMode() == 0) && (AppConfig.GetQuestionCount() == 1))
            {
                this.btnBack.Text = "交卷返回";
            }
            this.PlaceWindow();
            if (!File.Exists(Application.StartupPath + "\\videos\\playsetup.exe"))
            {
                this.helpMenuPlayer.Text = "视频播放器下载";
            }
            // When the shortcut file's first line is "1", a .bat is written next to each answer
            // file. Its one line is the quoted application path followed by the quoted file path.
            if (FileHelper.ReadFirstLine(new AppFilePaths().GetShortCutPath(), "GB2312") == "1")
            {
                string mainFile = this.question.oMainFileName;
                string filePath = this.question.GetDirectory() + mainFile;
                string appPath = this.question.GetTooltip().Trim();
                if (this.question.qStAnswer.IndexOf("@@@@@@@=") >= 0)
                {
                    // In the marker case each part resolves its own application through the target
                    // dir of the class named between "=" and "-". A .bat is written only when both
                    // the answer file and that application exist.
                    foreach (string part in StringHelper.fbm(this.question.qStAnswer, 0, '◎'))
                    {
                        if (part.IndexOf("@@@@@@@=") >= 0)
                        {
                            string fileName = StringHelper.fau(part, "#");
                            filePath = this.question.GetDirectory() + fileName;
                            if (File.Exists(filePath))
                            {
                                appPath = QuestionLoader.FindQuestionClass(StringHelper.faz(part, "=", "-")).GetTargetDir().Trim();
                                if (File.Exists(appPath))
                                {
                                    string batLine = "\"" + appPath + "\" \"" + filePath + "\"";
                                    FileHelper.WriteTextFile(filePath + ".bat", batLine, "GB2312");
                                }
                            }
                        }
                    }
                }
                else if (File.Exists(filePath) && File.Exists(appPath))
                {
                    string batLine = "\"" + appPath + "\" \"" + filePath + "\"";
                    FileHelper.WriteTextFile(filePath + ".bat", batLine, "GB2312");
                }
            }
        }

        /// <summary>
        /// Moves the form to a screen corner unless the big-form setting is on. The default is
        /// bottom-right, lifted 25 pixels (0x19) above the screen bottom. Tag markers [start:lt],
        /// [start:lb] and [start:rt] pick the other corners. Example: on a 1920x1080 screen a
        /// 560x300 form lands at (1360, 755).
        /// </summary>
        private void PlaceWindow()
        {
            if (SettingsService.ReadSetting("operbigfrm").Trim() != "1")
            {
                string tag = this.Tag.ToString();
                base.StartPosition = FormStartPosition.Manual;
                int width = Screen.PrimaryScreen.Bounds.Width - base.Width;
                int height = (Screen.PrimaryScreen.Bounds.Height - base.Height) - 0x19;
                if (tag.IndexOf("[start:lt]") >= 0)
                {
                    width = 0;
                    height = 0;
                }
                else if (tag.IndexOf("[start:lb]") >= 0)
                {
                    width = 0;
                    height = (Screen.PrimaryScreen.Bounds.Height - base.Height) - 0x19;
                }
                else if (tag.IndexOf("[start:rt]") >= 0)
                {
                    width = Screen.PrimaryScreen.Bounds.Width - base.Width;
                    height = 0;
                }
                base.Location = new Point(width, height);
            }
        }

        /// <summary>
        /// Sets help-menu labels and visibility from the class letter, the first character of
        /// qClass after uppercasing.
        /// </summary>
        private void OperationQuestionForm_Load(object sender, EventArgs e)
        {
            ClassSettings classSettings = QuestionCatalog.FindQuestionClass(this.question.qClass);
            string classLetter = StringHelper.far(this.question.qClass, 1).ToUpper();
            string appName = classSettings.GetNotes();
            // The app name comes from the class notes unless they are shorter than 2 characters or
            // equal "visualie", in which case the class's qCName is used.
            if ((appName.Length < 2) || (appName.ToLower() == "visualie"))
            {
                appName = classSettings.qCName;
            }
            // Classes X, I, N, M and O get file-extension help and a notepad item. Any class
            // except V gets install, download and open labels built from the app name.
            if ((classLetter == "X") || (classLetter == "I") || (classLetter == "N") || (classLetter == "M") || (classLetter == "O"))
            {
                this.helpMenuSetUpView.Text = "如何显示文件扩展名";
                this.helpMenuAppDown.Text = "打开记事本程序";
            }
            else if (classLetter != "V")
            {
                this.helpMenuSetUpView.Text = appName + "-安装方法演示";
                this.helpMenuAppDown.Text = appName + "-下载地址";
                this.helpMenuOpenExe.Text = "打开程序(文件)-" + appName;
            }
            // The open-program item shows only when the template contains ".exe", ".bat" or ".com"
            // past position 0 and the app class is 0. The V branch below can hide it again.
            if ((((classSettings.GetTemplate().ToLower().IndexOf(".exe") > 0) || (classSettings.GetTemplate().ToLower().IndexOf(".bat") > 0)) || (classSettings.GetTemplate().ToLower().IndexOf(".com") > 0)) && (AppConfig.GetAppClass() == 0))
            {
                this.helpMenuOpenExe.Visible = true;
            }
            else
            {
                this.helpMenuOpenExe.Visible = false;
            }
            if (classLetter == "V")
            {
                this.helpMenuSetUpView.Visible = false;
                this.helpMenuOpenView.Visible = false;
                this.helpMenuOpenExe.Visible = false;
            }
            else
            {
                this.helpMenuSetUpView.Visible = true;
                this.helpMenuOpenView.Visible = true;
                this.helpMenuAppQues.Text = appName + "-常见问题 解决方案";
            }
            if (classLetter == "G")
            {
                this.helpMenuOpenView.ForeColor = Color.Red;
            }
            else
            {
                this.helpMenuOpenView.ForeColor = Color.Black;
            }
            string source = classSettings.GetSourceDir();
            // "[V-NULL]" in the source dir hides the open-method video item and returns early.
            // Otherwise the text inside "[V-...]" becomes that item's label.
            if (source.IndexOf("[V-NULL]") >= 0)
            {
                this.helpMenuOpenView.Visible = false;
                return;
            }
            if (source.IndexOf("[V-") >= 0)
            {
                string label = StringHelper.faz(source, "[V-", "]");
                this.helpMenuOpenView.Text = label;
            }
        }

        /// <summary>
        /// Ends work on the question. Flag saving starts on a background thread before the
        /// confirmation, so it runs even when the user cancels.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            new Thread(new ThreadStart(this.UpdateOpenFlags)) { IsBackground = true }.Start();
            // The confirmation is skipped only in display mode 0 with a single question.
            if (((int)AppConfig.GetDisplayMode() != 0) || (AppConfig.GetQuestionCount() != 1))
            {
                if (MessageBox.Show("请注意保存并关闭打开的文件。\r\n确定要结束本题作答吗？", "请注意", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }
            }
            this.PlaceWindow();
            base.StartPosition = FormStartPosition.Manual;
            base.Location = new Point(Screen.PrimaryScreen.Bounds.Width - base.Width, (Screen.PrimaryScreen.Bounds.Height - base.Height) - 0x19);
            // Application processes are killed on a background thread. The 300 ms sleep gives that
            // work a head start before Close runs FormClosing, which closes helper windows again.
            new Thread(new ThreadStart(this.CloseOpenedApps)) { IsBackground = true }.Start();
            Thread.Sleep(300);
            // In mode 0 with one question, when the class does not start with "Y" and unitlog is
            // not "1", the max count is set to max rows plus 10 before closing.
            if ((((int)AppConfig.GetDisplayMode() == 0) && (AppConfig.GetQuestionCount() == 1)) && ((this.question.qClass.IndexOf("Y") != 0) && (SettingsService.ReadSetting("unitlog") != "1")))
            {
                AppConfig.SetMaxCount(AppConfig.GetMaxRows() + 10);
            }
            base.Close();
        }

        /// <summary>
        /// The answer button only pops up the help context menu at the mouse position; each menu
        /// item does its own gating.
        /// </summary>
        private void btnAnswer_Click(object sender, EventArgs e)
        {
            this.contextMenuHelp.Show(Cursor.Position);
        }

        /// <summary>
        /// Returns 0 and shows a message in exam modes X, H and T unless debug is on, and returns 1
        /// in every other case. Callers compare the result with 0.
        /// </summary>
        private int CanViewAnswer()
        {
            if (((AppConfig.GetDisplayMode() == ExamMode.X) || (AppConfig.GetDisplayMode() == ExamMode.H)) || (AppConfig.GetDisplayMode() == ExamMode.T))
            {
                if (!AppConfig.GetIsDebug())
                {
                    MessageBox.Show("考试期间不能查看答案，您可以交卷后再看答案或解析。");
                    return 0;
                }
            }
            return 1;
        }

        private void helpMenuPhoneVideo_Click(object sender, EventArgs e)
        {
            // The URL is the video base plus the class, "/", and the question code with "02"
            // appended. The form moves to the bottom-right corner before the prompt opens.
            string url = AppConfig.GetVideoUrl() + this.question.qClass + "/" + this.question.GetCode() + "02";
            base.Location = new Point(Screen.PrimaryScreen.Bounds.Width - base.Width, (Screen.PrimaryScreen.Bounds.Height - base.Height) - 0x19);
            new VideoPromptForm(url).Show();
        }

        private void helpMenuHand_Click(object sender, EventArgs e)
        {
            if (this.CanViewAnswer() != 0)
            {
                this.ShowPrompt(2);
            }
        }

        private void helpMenuOpenExe_Click(object sender, EventArgs e)
        {
            new ExamFormHelper().OpenExamFile(this.question, "1");
        }

        private void helpMenuShouCang_Click(object sender, EventArgs e)
        {
            // The mark flag is toggled and the title marker stripped before it is re-added, so
            // repeated clicks never stack more than one marker. FavoriteManager then stores the
            // new state.
            this.question.SetIsMarked(!this.question.GetIsMarked());
            this.Text = this.Text.Replace("【已收藏】", "");
            if (this.question.GetIsMarked())
            {
                this.helpMenuShouCang.Text = "取消收藏";
                this.Text = this.Text + "【已收藏】";
            }
            else
            {
                this.helpMenuShouCang.Text = "收藏本题";
            }
            FavoriteManager.SetFavoriteFor(this.question);
        }

        private void helpMenuRedo_Click(object sender, EventArgs e)
        {
            this.PlaceWindow();
            string message = "将要重置试题，本题作答信息将删除。\r\n确定重新加载试题吗？";
            string title = "重做本题";
            if (MessageBox.Show(message, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The status text is reset before the password dialog opens. Only when the dialog
                // leaves the expected fixed value is the question rebuilt.
                AppConfig.SetStatusText("xxxx");
                new RedoPasswordForm().ShowDialog();
                if (AppConfig.GetStatusText() == "gallaro")
                {
                    // Related windows close before the question reloads, so applications holding
                    // the answer files are gone while resources are reinstalled and the view is
                    // rendered again.
                    this.CloseRelatedWindows();
                    this.question = new QuestionBuilder().LoadQuestion(this.question);
                    new ResourceInstaller().InstallResource(this.question);
                    this.ShowQuestion();
                }
            }
        }

        private void helpMenuReFresh_Click(object sender, EventArgs e)
        {
            this.ShowQuestion();
        }

        private void helpMenuOpenView_Click(object sender, EventArgs e)
        {
            // The video code is "2630" followed by far of the question code with 2.
            ExamFormHelper.PlayVideo("2630" + StringHelper.far(this.question.GetCode(), 2), this.question.qClass);
        }

        private void helpMenuSetUpView_Click(object sender, EventArgs e)
        {
            // Classes E and P share the W install video. Example: class "P05" plays code "2630VW"
            // under class "W05".
            string letter = this.question.qClass.Substring(0, 1);
            if ((letter == "E") || (letter == "P"))
            {
                letter = "W";
            }
            string videoCode = "2630V" + letter;
            string videoClass = letter + this.question.qClass.Substring(1);
            ExamFormHelper.PlayVideo(videoCode, videoClass);
        }

        private void helpMenuAppDown_Click(object sender, EventArgs e)
        {
            string target = "";
            // The label set in the Load handler decides the action. Labels containing "下载" open
            // the download page; the notepad label launches notepad from the first path that
            // exists. The last fallback is used even if it is missing.
            if (this.helpMenuAppDown.Text.IndexOf("下载") >= 0)
            {
                target = AppConfig.GetHomeUrl() + "Itexam/DownAPP/" + this.question.qClass;
            }
            else
            {
                target = @"C:\Windows\System32\notepad.exe";
                if (!File.Exists(target))
                {
                    target = Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\notepad.exe";
                }
                if (!File.Exists(target))
                {
                    target = @"C:\Windows\SysWOW64\notepad.exe";
                }
            }
            Process.Start(target);
        }

        private void ShowPrompt(int mode)
        {
            new PromptForm(mode).Show();
        }

        private void helpMenuPlayer_Click(object sender, EventArgs e)
        {
            // A sample mp4 is always copied to the desktop first. The bundled player setup runs if
            // present; otherwise a message shows the download page, which is then opened.
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            FileHelper.CopyFileToFolder(Application.StartupPath + @"\videos\mp4视频测试文件.mp4", desktop, "");
            string setupPath = Application.StartupPath + @"\videos\playsetup.exe";
            if (File.Exists(setupPath))
            {
                Process.Start(setupPath);
            }
            else
            {
                string url = AppConfig.GetHomeUrl() + "Itexam/DownSoft/play";
                MessageBox.Show("请打开网页\r\n" + url + "\r\n下载视频播放工具\r\n\r\n" + "三个地址都可以下载，\r\n若一个不行，可以试另一个\r\n", "下载播放器");
                Process.Start(url);
            }
        }

        private void helpMenuAppQues_Click(object sender, EventArgs e)
        {
            Process.Start(AppConfig.GetHomeUrl() + "Itexam/AppQues/" + this.question.qClass);
        }

        private void helpMenuDownElse_Click(object sender, EventArgs e)
        {
            Process.Start(new PathHelper().GetStatus());
        }

        private void helpMenuKefu_Click(object sender, EventArgs e)
        {
            new AboutForm().ShowDialog();
        }

        /// <summary>
        /// Asks ExamFormHelper to close any form named "FrmMDragLine" before opening a fresh
        /// DragLineForm.
        /// </summary>
        private void ShowDragLine()
        {
            new ExamFormHelper().CloseForm("FrmMDragLine");
            new DragLineForm().Show();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            ClassSettings classSettings = QuestionCatalog.FindQuestionClass(this.question.qClass);
            // The tip dialog appears unless showinfo.txt starts with "1", the class starts with
            // "M" or "N", or the app class is non-zero.
            if (((FileHelper.ReadFirstLine(Application.StartupPath + "\\showinfo.txt", "GB2312") != "1") && (this.question.qClass.IndexOf("M") != 0)) && ((this.question.qClass.IndexOf("N") != 0) && (AppConfig.GetAppClass() == 0)))
            {
                new TipForm().ShowDialog();
            }
            // Nothing opens when the class is "autoopen" and its template process, looked up with
            // ".exe" removed, is already running. Otherwise "thisexe" shows the drag-line form,
            // and any other class opens the file in the mode read from the exam config.
            if ((classSettings.GetSourceDir().IndexOf("autoopen") < 0) || !FileHelper.IsProcessRunning(classSettings.GetTemplate().Replace(".exe", "")))
            {
                if (classSettings.GetSourceDir().IndexOf("thisexe") >= 0)
                {
                    this.ShowDragLine();
                }
                else
                {
                    string openMode = StringHelper.far(AppConfig.GetExamConfig().ehf(), 1);
                    new ExamFormHelper().OpenExamFile(this.question, openMode);
                }
            }
        }

        private void btnExe_Click(object sender, EventArgs e)
        {
            // A Tag containing ".exe" past position 0 is run relative to the startup folder; any
            // other Tag falls back to opening the question file in mode "1".
            if (this.btnExe.Tag.ToString().IndexOf(".exe") > 0)
            {
                Process.Start(Application.StartupPath + @"\" + this.btnExe.Tag.ToString());
            }
            else
            {
                new ExamFormHelper().OpenExamFile(this.question, "1");
            }
        }

        /// <summary>
        /// Kills the class's template process, named in uppercase without ".EXE", and closes the
        /// three helper forms. Any exception is logged under "opclose" instead of stopping the
        /// close or redo.
        /// </summary>
        private void CloseRelatedWindows()
        {
            try
            {
                ClassSettings classSettings = QuestionCatalog.FindQuestionClass(this.question.qClass);
                if (classSettings != null)
                {
                    FileHelper.KillProcessByName(classSettings.GetTemplate().ToUpper().Replace(".EXE", ""));
                    new ExamFormHelper().CloseForm("FrmPrompt");
                    new ExamFormHelper().CloseForm("FrmHelp");
                    new ExamFormHelper().CloseForm("FrmMDragLine");
                }
            }
            catch (Exception ex)
            {
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "opclose", ex.Message, AppConfig.GetPcRecord().pcNumZcm, AppConfig.GetSubjectCode());
            }
        }

        /// <summary>
        /// Menu items Video1 to Video10 map to indexes 0 to 9 of videoCodes, each behind the same
        /// answer-view check.
        /// </summary>
        private void helpMenuVideo1_Click(object sender, EventArgs e)
        {
            if (this.CanViewAnswer() != 0)
            {
                this.PlayVideoAt();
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

        /// <summary>
        /// Does nothing when there are no codes, the index is past the list, or the code is shorter
        /// than 6 characters.
        /// </summary>
        private void PlayVideoAt(int index = 0)
        {
            try
            {
                if ((this.videoCodes != null) && (this.videoCodes.Count != 0))
                {
                    if (this.videoCodes.Count > index)
                    {
                        string videoCode = this.videoCodes[index];
                        if (videoCode.Length >= 6)
                        {
                            // Playback is allowed when the registration level is at least 2, the
                            // page index is a multiple of 100 (0 included), or the custom URL
                            // contains "videofreeall".
                            if (((AppConfig.GetPcRecord().pcIsReg >= 2) || ((AppConfig.GetPageIndex() % 100L) == 0L)) || (AppConfig.GetCustomUrl().IndexOf("videofreeall") >= 0))
                            {
                                ExamFormHelper.PlayVideo(videoCode, this.question.qClass);
                            }
                            else
                            {
                                // Otherwise the text inside "video[...]" of the custom URL is
                                // shown with '◎' turned into line breaks, captioned with the
                                // sWeiXin2T setting.
                                MessageBox.Show(StringHelper.faz(AppConfig.GetCustomUrl(), "video[", "]").Replace("◎", "\r\n"), SettingsService.ReadSetting("sWeiXin2T"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "oprvideo", ex.Message, AppConfig.GetPcRecord().pcNumZcm, AppConfig.GetSubjectCode());
            }
        }

        /// <summary>
        /// Returns null when there is no question or qBack1 is null or shorter than 6 characters.
        /// Otherwise qBack1 is split on commas and that many menu items are shown. Exceptions are
        /// logged under "getVideo" and also yield null.
        /// </summary>
        private List<string> LoadVideoCodes()
        {
            try
            {
                if (this.question == null)
                {
                    return null;
                }
                if ((this.question.qBack1 == null) || (this.question.qBack1.Length < 6))
                {
                    return null;
                }
                List<string> codes = StringHelper.fbm(this.question.qBack1, 0, ',');
                if (codes != null)
                {
                    int count = codes.Count;
                    this.ShowVideoMenus(count);
                    return codes;
                }
            }
            catch (Exception ex)
            {
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "getVideo", ex.Message, AppConfig.GetPcRecord().pcNumZcm, AppConfig.GetSubjectCode());
            }
            return null;
        }

        /// <summary>
        /// Hides all ten video items, then shows the first count of them. Example: count 3 shows
        /// items 1 to 3. Count above 10 shows all ten and leaves later codes unreachable. With
        /// exactly one code, item 1 loses its number suffix.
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
            if (count == 1)
            {
                this.helpMenuVideo1.Text = "操作演示";
            }
        }

        /// <summary>
        /// Runs every 1000 ms. Mode 0 stops the timer at once; any other mode tracks opened files
        /// and refreshes the countdown labels.
        /// </summary>
        private void timerCountdown_Tick(object sender, EventArgs e)
        {
            if ((int)AppConfig.GetDisplayMode() == 0)
            {
                this.timerCountdown.Enabled = false;
            }
            else
            {
                // A file counts as opened once a window matches its title or alternate title.
                // openedCount counts flags that were already "1" when the tick began, so
                // allFilesOpened turns true one tick after the last file is seen. Example: two
                // files both found on tick 1 give 0; tick 2 gives 2 and stops the scanning.
                if ((this.openCheckMode == "1") && !this.allFilesOpened)
                {
                    int openedCount = 0;
                    for (int i = 0; i < this.fileCount; i++)
                    {
                        if (this.openFlags[i] == "0")
                        {
                            if (FileHelper.FindWindowHandleByTitle(this.windowTitles[i]) != IntPtr.Zero)
                            {
                                this.openFlags[i] = "1";
                            }
                            else if (FileHelper.FindWindowHandleByTitle(this.windowAltTitles[i]) != IntPtr.Zero)
                            {
                                this.openFlags[i] = "1";
                            }
                        }
                        else
                        {
                            openedCount++;
                        }
                    }
                    if (openedCount >= this.fileCount)
                    {
                        this.allFilesOpened = true;
                    }
                }
                if (!AppConfig.GetIsDebug())
                {
                    // Both labels show the remaining count read from AppConfig; this method only
                    // displays it and never changes it.
                    this.lblOpCurTimer.Text = StringHelper.fcp(AppConfig.GetMaxCount(), 0);
                    this.lblOpCurTimer2.Text = StringHelper.fcp(AppConfig.GetMaxCount(), 0);
                    if (AppConfig.GetIsDebug())
                    {
                        this.lblOpCurTimer.Visible = false;
                        this.lblOpCurTimer2.Visible = false;
                        this.timerCountdown.Enabled = false;
                    }
                    // Below 2, and outside mode 1, the timer stops, the open flags are saved and
                    // the form closes without the back-button confirmation.
                    if ((AppConfig.GetMaxCount() < 2) && ((int)AppConfig.GetDisplayMode() != 1))
                    {
                        this.timerCountdown.Enabled = false;
                        this.UpdateOpenFlags();
                        base.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Scans the same way as the timer, then joins the flags with '|' and stores them through
        /// SetLeftOffset. The constructor reads that value back, so open progress carries over to
        /// the next showing of this question. Example: flags "1","0" build "1|0|" before fba runs
        /// on it. Errors are swallowed.
        /// </summary>
        private void UpdateOpenFlags()
        {
            if (this.openCheckMode == "1")
            {
                try
                {
                    for (int i = 0; i < this.fileCount; i++)
                    {
                        if (this.openFlags[i] == "0")
                        {
                            if (FileHelper.FindWindowHandleByTitle(this.windowTitles[i]) != IntPtr.Zero)
                            {
                                this.openFlags[i] = "1";
                            }
                            else if (FileHelper.FindWindowHandleByTitle(this.windowAltTitles[i]) != IntPtr.Zero)
                            {
                                this.openFlags[i] = "1";
                            }
                        }
                    }
                    string flags = "";
                    for (int j = 0; j < this.fileCount; j++)
                    {
                        flags = flags + this.openFlags[j] + "|";
                    }
                    this.question.SetLeftOffset(StringHelper.fba(flags, '|'));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Kills processes named after the tooltip and hint file names without extension, the
        /// question code plus "02", and SAFlashPlayer. It then closes the explorer window for the
        /// question folder and the helper forms. It runs on a background thread from btnBack_Click,
        /// and errors are ignored.
        /// </summary>
        private void CloseOpenedApps()
        {
            try
            {
                FileHelper.KillProcessByName(Path.GetFileNameWithoutExtension(this.question.GetTooltip()));
                FileHelper.KillProcessByName(Path.GetFileNameWithoutExtension(this.question.GetHint()));
                FileHelper.KillProcessByName(this.question.GetCode() + "02");
                FileHelper.KillProcessByName("SAFlashPlayer");
                new FileHelper().CloseExplorerWindowFor(this.question.GetDirectory());
                new ExamFormHelper().CloseForm("FrmPrompt");
                new ExamFormHelper().CloseForm("FrmHelp");
                new ExamFormHelper().CloseForm("FrmMDragLine");
            }
            catch
            {
            }
        }

        private void lblPath_DoubleClick(object sender, EventArgs e)
        {
            string folder = this.question.GetDirectory();
            new FileHelper().OpenFolderInExplorer(folder);
        }

        /// <summary>
        /// The info label is hidden by default; when shown, double-clicking it also opens the
        /// question folder.
        /// </summary>
        private void lblOperationInfo_DoubleClick(object sender, EventArgs e)
        {
            this.lblPath_DoubleClick(sender, e);
        }

        private void lblPath_MouseClick(object sender, MouseEventArgs e)
        {
            // Only in debug mode, a right click copies the stored answer archive (question code
            // plus "07.rar" in the class data folder) over the main answer file. Overwrite is on,
            // and failures are silent.
            if (AppConfig.GetIsDebug() && (e.Button == MouseButtons.Right))
            {
                try
                {
                    string answerArchive = ExamFilePaths.GetDataFolder(this.question.qClass) + this.question.GetCode() + "07.rar";
                    string targetFile = this.question.GetDirectory() + this.question.oMainFileName;
                    FileHelper.CopyFile(answerArchive, targetFile, true);
                    MessageBox.Show("已生成本题答案，你可以参考操作或者直接进行评分！");
                }
                catch
                {
                }
            }
        }

        private void rOperTextQuestion_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // With "nocopyc" the clipboard is emptied after the C key (0x43) is released. With
                // "nocopyall" it is emptied after any key.
                if ((AppConfig.GetCustomUrl().IndexOf("nocopyc") >= 0) && (e.KeyValue == 0x43))
                {
                    Clipboard.SetDataObject("");
                }
                if (AppConfig.GetCustomUrl().IndexOf("nocopyall") >= 0)
                {
                    Clipboard.SetDataObject("");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closing is never cancelled here. The form moves to the bottom-right corner, helper
        /// windows and the template process are closed, and the main form is shown again when one
        /// was passed in.
        /// </summary>
        private void OperationQuestionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            base.StartPosition = FormStartPosition.Manual;
            base.Location = new Point(Screen.PrimaryScreen.Bounds.Width - base.Width, (Screen.PrimaryScreen.Bounds.Height - base.Height) - 0x19);
            e.Cancel = false;
            this.CloseRelatedWindows();
            if (this.mainForm != null)
            {
                this.mainForm.Show();
            }
        }

        private void rOperTextQuestion_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The file name is the text between "]<" and ">■" in the stored title. Names of at
                // least 2 characters are joined to the question folder and opened only if the file
                // exists.
                string filePath = StringHelper.faz(this.question.qTitle, "]<", ">■");
                if (filePath.Length >= 2)
                {
                    filePath = StringHelper.fba(this.question.GetDirectory().Replace("\\\\", "\\"), '\\') + @"\" + filePath;
                    if (File.Exists(filePath))
                    {
                        Process.Start(filePath);
                    }
                }
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the question text fills the upper split, path and timer labels sit
        /// above it, and the buttons are in the fixed lower panel. The countdown timer starts
        /// enabled with a 1000 ms interval; ShowQuestion can disable it again.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblOpCurTimer = new Label();
            this.btnOpen = new Button();
            this.btnAnswer = new Button();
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
            this.helpMenuOpenExe = new ToolStripMenuItem();
            this.helpMenuRedo = new ToolStripMenuItem();
            this.helpMenuReFresh = new ToolStripMenuItem();
            this.helpMenuShouCang = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.helpMenuSetUpView = new ToolStripMenuItem();
            this.helpMenuAppDown = new ToolStripMenuItem();
            this.helpMenuAppQues = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.helpMenuPlayer = new ToolStripMenuItem();
            this.helpMenuDownElse = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.helpMenuKefu = new ToolStripMenuItem();
            this.btnBack = new Button();
            this.lblPath = new Label();
            this.rOperTextQuestion = new RichTextBox();
            this.timerCountdown = new System.Windows.Forms.Timer(this.components);
            this.splitConMain = new SplitContainer();
            this.splitConText = new SplitContainer();
            this.lblOperationInfo = new Label();
            this.btnExe = new Button();
            this.lblOpCurTimer2 = new Label();
            this.contextMenuHelp.SuspendLayout();
            this.splitConMain.Panel1.SuspendLayout();
            this.splitConMain.Panel2.SuspendLayout();
            this.splitConMain.SuspendLayout();
            this.splitConText.Panel1.SuspendLayout();
            this.splitConText.Panel2.SuspendLayout();
            this.splitConText.SuspendLayout();
            base.SuspendLayout();
            this.lblOpCurTimer.BackColor = SystemColors.Control;
            this.lblOpCurTimer.Font = new Font("黑体", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblOpCurTimer.ForeColor = Color.FromArgb(0, 0xc0, 0xc0);
            this.lblOpCurTimer.Location = new Point(0xff, 1);
            this.lblOpCurTimer.Name = "lblOpCurTimer";
            this.lblOpCurTimer.Size = new Size(70, 0x13);
            this.lblOpCurTimer.TabIndex = 11;
            this.lblOpCurTimer.Text = "60:00";
            this.btnOpen.BackColor = Color.FromArgb(0, 0x85, 0xd0);
            this.btnOpen.FlatAppearance.BorderSize = 0;
            this.btnOpen.FlatStyle = FlatStyle.Flat;
            this.btnOpen.ForeColor = Color.White;
            this.btnOpen.Location = new Point(0x60, 3);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new Size(0x4b, 0x19);
            this.btnOpen.TabIndex = 12;
            this.btnOpen.Text = "打开本题";
            this.btnOpen.UseVisualStyleBackColor = false;
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            this.btnAnswer.BackColor = Color.FromArgb(0, 0x85, 0xd0);
            this.btnAnswer.FlatAppearance.BorderSize = 0;
            this.btnAnswer.FlatStyle = FlatStyle.Flat;
            this.btnAnswer.ForeColor = Color.White;
            this.btnAnswer.Location = new Point(0xb1, 4);
            this.btnAnswer.Name = "btnAnswer";
            this.btnAnswer.Size = new Size(0x4b, 0x19);
            this.btnAnswer.TabIndex = 8;
            this.btnAnswer.Text = "答案演示";
            this.btnAnswer.UseVisualStyleBackColor = false;
            this.btnAnswer.Click += new EventHandler(this.btnAnswer_Click);
            this.contextMenuHelp.ImageScalingSize = new Size(0x1c, 0x1c);
            this.contextMenuHelp.Items.AddRange(new ToolStripItem[] {
                this.helpMenuHand,
                this.helpMenuVideo1,
                this.helpMenuVideo2,
                this.helpMenuVideo3,
                this.helpMenuVideo4,
                this.helpMenuVideo5,
                this.helpMenuVideo6,
                this.helpMenuVideo7,
                this.helpMenuVideo8,
                this.helpMenuVideo9,
                this.helpMenuVideo10,
                this.helpMenuPhoneVideo,
                this.toolStripMenuItem2,
                this.helpMenuOpenView,
                this.helpMenuOpenExe,
                this.helpMenuRedo,
                this.helpMenuReFresh,
                this.helpMenuShouCang,
                this.toolStripSeparator1,
                this.helpMenuSetUpView,
                this.helpMenuAppDown,
                this.helpMenuAppQues,
                this.toolStripMenuItem1,
                this.helpMenuPlayer,
                this.helpMenuDownElse,
                this.toolStripSeparator2,
                this.helpMenuKefu
            });
            this.contextMenuHelp.Name = "contextMenuHelp";
            this.contextMenuHelp.Size = new Size(0xb9, 0x216);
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
            this.helpMenuOpenExe.Name = "helpMenuOpenExe";
            this.helpMenuOpenExe.Size = new Size(0xb8, 0x16);
            this.helpMenuOpenExe.Text = "打开应用程序";
            this.helpMenuOpenExe.Click += new EventHandler(this.helpMenuOpenExe_Click);
            this.helpMenuRedo.Name = "helpMenuRedo";
            this.helpMenuRedo.Size = new Size(0xb8, 0x16);
            this.helpMenuRedo.Text = "重做本题";
            this.helpMenuRedo.Click += new EventHandler(this.helpMenuRedo_Click);
            this.helpMenuReFresh.Name = "helpMenuReFresh";
            this.helpMenuReFresh.Size = new Size(0xb8, 0x16);
            this.helpMenuReFresh.Text = "刷新试题";
            this.helpMenuReFresh.Click += new EventHandler(this.helpMenuReFresh_Click);
            this.helpMenuShouCang.Name = "helpMenuShouCang";
            this.helpMenuShouCang.Size = new Size(0xb8, 0x16);
            this.helpMenuShouCang.Text = "收藏本题";
            this.helpMenuShouCang.Click += new EventHandler(this.helpMenuShouCang_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(0xb5, 6);
            this.helpMenuSetUpView.Name = "helpMenuSetUpView";
            this.helpMenuSetUpView.Size = new Size(0xb8, 0x16);
            this.helpMenuSetUpView.Text = "应用程序安装演示";
            this.helpMenuSetUpView.Click += new EventHandler(this.helpMenuSetUpView_Click);
            this.helpMenuAppDown.Name = "helpMenuAppDown";
            this.helpMenuAppDown.Size = new Size(0xb8, 0x16);
            this.helpMenuAppDown.Text = "应用程序下载";
            this.helpMenuAppDown.Click += new EventHandler(this.helpMenuAppDown_Click);
            this.helpMenuAppQues.Name = "helpMenuAppQues";
            this.helpMenuAppQues.Size = new Size(0xb8, 0x16);
            this.helpMenuAppQues.Text = "常见问题 解决方案";
            this.helpMenuAppQues.Click += new EventHandler(this.helpMenuAppQues_Click);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(0xb5, 6);
            this.helpMenuPlayer.Name = "helpMenuPlayer";
            this.helpMenuPlayer.Size = new Size(0xb8, 0x16);
            this.helpMenuPlayer.Text = "不能播放视频怎么办";
            this.helpMenuPlayer.Click += new EventHandler(this.helpMenuPlayer_Click);
            this.helpMenuDownElse.Name = "helpMenuDownElse";
            this.helpMenuDownElse.Size = new Size(0xb8, 0x16);
            this.helpMenuDownElse.Text = "下载其它资源";
            this.helpMenuDownElse.Click += new EventHandler(this.helpMenuDownElse_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(0xb5, 6);
            this.helpMenuKefu.Name = "helpMenuKefu";
            this.helpMenuKefu.Size = new Size(0xb8, 0x16);
            this.helpMenuKefu.Text = "搞不定了 联系客服";
            this.helpMenuKefu.Click += new EventHandler(this.helpMenuKefu_Click);
            this.btnBack.BackColor = Color.FromArgb(0, 0x85, 0xd0);
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatStyle = FlatStyle.Flat;
            this.btnBack.ForeColor = Color.White;
            this.btnBack.Location = new Point(0x103, 5);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(0x4b, 0x19);
            this.btnBack.TabIndex = 10;
            this.btnBack.Text = "返回主页";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            this.lblPath.AutoSize = true;
            this.lblPath.BackColor = Color.Transparent;
            this.lblPath.ForeColor = Color.DodgerBlue;
            this.lblPath.Location = new Point(11, 8);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new Size(113, 12);
            this.lblPath.TabIndex = 1;
            this.lblPath.Text = "考生文件夹：c:\\ks\\";
            this.lblPath.DoubleClick += new EventHandler(this.lblPath_DoubleClick);
            this.lblPath.MouseClick += new MouseEventHandler(this.lblPath_MouseClick);
            this.rOperTextQuestion.BackColor = Color.White;
            this.rOperTextQuestion.DetectUrls = false;
            this.rOperTextQuestion.Dock = DockStyle.Fill;
            this.rOperTextQuestion.Location = new Point(0, 0);
            this.rOperTextQuestion.Name = "rOperTextQuestion";
            this.rOperTextQuestion.ReadOnly = true;
            this.rOperTextQuestion.Size = new Size(0x220, 0xc0);
            this.rOperTextQuestion.TabIndex = 2;
            this.rOperTextQuestion.Text = "";
            this.rOperTextQuestion.DoubleClick += new EventHandler(this.rOperTextQuestion_DoubleClick);
            this.rOperTextQuestion.KeyUp += new KeyEventHandler(this.rOperTextQuestion_KeyUp);
            this.timerCountdown.Enabled = true;
            this.timerCountdown.Interval = 0x3e8;
            this.timerCountdown.Tick += new EventHandler(this.timerCountdown_Tick);
            this.splitConMain.Dock = DockStyle.Fill;
            this.splitConMain.FixedPanel = FixedPanel.Panel2;
            this.splitConMain.IsSplitterFixed = true;
            this.splitConMain.Location = new Point(0, 0);
            this.splitConMain.Name = "splitConMain";
            this.splitConMain.Orientation = Orientation.Horizontal;
            this.splitConMain.Panel1.Controls.Add(this.splitConText);
            this.splitConMain.Panel2.Controls.Add(this.btnExe);
            this.splitConMain.Panel2.Controls.Add(this.lblOpCurTimer2);
            this.splitConMain.Panel2.Controls.Add(this.btnBack);
            this.splitConMain.Panel2.Controls.Add(this.btnOpen);
            this.splitConMain.Panel2.Controls.Add(this.btnAnswer);
            this.splitConMain.Size = new Size(0x220, 0x108);
            this.splitConMain.SplitterDistance = 0xdd;
            this.splitConMain.TabIndex = 3;
            this.splitConText.Dock = DockStyle.Fill;
            this.splitConText.FixedPanel = FixedPanel.Panel1;
            this.splitConText.IsSplitterFixed = true;
            this.splitConText.Location = new Point(0, 0);
            this.splitConText.Name = "splitConText";
            this.splitConText.Orientation = Orientation.Horizontal;
            this.splitConText.Panel1.Controls.Add(this.lblOperationInfo);
            this.splitConText.Panel1.Controls.Add(this.lblOpCurTimer);
            this.splitConText.Panel1.Controls.Add(this.lblPath);
            this.splitConText.Panel2.Controls.Add(this.rOperTextQuestion);
            this.splitConText.Size = new Size(0x220, 0xdd);
            this.splitConText.SplitterDistance = 0x19;
            this.splitConText.TabIndex = 0;
            this.lblOperationInfo.AutoSize = true;
            this.lblOperationInfo.Location = new Point(0x14f, 6);
            this.lblOperationInfo.Name = "lblOperationInfo";
            this.lblOperationInfo.Size = new Size(0x35, 12);
            this.lblOperationInfo.TabIndex = 12;
            this.lblOperationInfo.Text = "其它信息";
            this.lblOperationInfo.Visible = false;
            this.lblOperationInfo.DoubleClick += new EventHandler(this.lblOperationInfo_DoubleClick);
            this.btnExe.BackColor = Color.FromArgb(0, 0x85, 0xd0);
            this.btnExe.FlatAppearance.BorderSize = 0;
            this.btnExe.FlatStyle = FlatStyle.Flat;
            this.btnExe.ForeColor = Color.White;
            this.btnExe.Location = new Point(0x160, 5);
            this.btnExe.Name = "btnExe";
            this.btnExe.Size = new Size(0x4b, 0x19);
            this.btnExe.TabIndex = 14;
            this.btnExe.Text = "打开应用";
            this.btnExe.UseVisualStyleBackColor = false;
            this.btnExe.Visible = false;
            this.btnExe.Click += new EventHandler(this.btnExe_Click);
            this.lblOpCurTimer2.BackColor = SystemColors.Control;
            this.lblOpCurTimer2.Font = new Font("黑体", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblOpCurTimer2.ForeColor = Color.FromArgb(0, 0xc0, 0xc0);
            this.lblOpCurTimer2.Location = new Point(0x1d7, 9);
            this.lblOpCurTimer2.Name = "lblOpCurTimer2";
            this.lblOpCurTimer2.Size = new Size(70, 0x13);
            this.lblOpCurTimer2.TabIndex = 13;
            this.lblOpCurTimer2.Text = "60:00";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x220, 0x108);
            base.ControlBox = false;
            base.Controls.Add(this.splitConMain);
            base.MaximizeBox = false;
            base.Name = "FrmMOpertion";
            this.Text = "智练宝-操作题";
            base.TopMost = true;
            base.FormClosing += new FormClosingEventHandler(this.OperationQuestionForm_FormClosing);
            base.Load += new EventHandler(this.OperationQuestionForm_Load);
            this.contextMenuHelp.ResumeLayout(false);
            this.splitConMain.Panel1.ResumeLayout(false);
            this.splitConMain.Panel2.ResumeLayout(false);
            this.splitConMain.ResumeLayout(false);
            this.splitConText.Panel1.ResumeLayout(false);
            this.splitConText.Panel1.PerformLayout();
            this.splitConText.Panel2.ResumeLayout(false);
            this.splitConText.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Window shown again on close; null when the form was opened without one.
        /// </summary>
        private ExamMainForm mainForm;
        /// <summary>
        /// The active question. Redo replaces it with a reloaded copy, and other code reads it on
        /// background threads.
        /// </summary>
        private ExamSettings question;
        /// <summary>
        /// Codes behind the numbered video items, in menu order; null when the question has none.
        /// </summary>
        private List<string> videoCodes;
        /// <summary>
        /// One "0"/"1" entry per tracked file, index-aligned with windowTitles and windowAltTitles.
        /// </summary>
        private List<string> openFlags;
        private List<string> windowTitles;
        private List<string> windowAltTitles;
        /// <summary>
        /// Only "1" turns on window tracking; the default "0" leaves the timer and UpdateOpenFlags
        /// doing no scanning.
        /// </summary>
        private string openCheckMode = "0";
        /// <summary>
        /// Number of tracked files. It is reset from the title list only when tracking is on, and
        /// loops use it as the bound for all three lists.
        /// </summary>
        private int fileCount = 1;
        /// <summary>
        /// Set once every file has been seen open, after which the timer stops scanning.
        /// </summary>
        private bool allFilesOpened;
        private IContainer components;
        /// <summary>
        /// Log file that the constructor overwrites with a start line.
        /// </summary>
        private string openLogPath = (@"C:\gallaro\STUDENT\GALLARO_IT_STUDENT\openlog.ini");
        private Label lblOpCurTimer;
        private Label lblPath;
        private RichTextBox rOperTextQuestion;
        private System.Windows.Forms.Timer timerCountdown;
        private Button btnOpen;
        private Button btnAnswer;
        private Button btnBack;
        private ContextMenuStrip contextMenuHelp;
        private ToolStripMenuItem helpMenuVideo1;
        private ToolStripMenuItem helpMenuHand;
        private SplitContainer splitConMain;
        private SplitContainer splitConText;
        private Label lblOpCurTimer2;
        private ToolStripMenuItem helpMenuPhoneVideo;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem helpMenuOpenView;
        private ToolStripMenuItem helpMenuAppDown;
        private Label lblOperationInfo;
        private ToolStripMenuItem helpMenuSetUpView;
        private ToolStripMenuItem helpMenuVideo2;
        private ToolStripMenuItem helpMenuVideo3;
        private ToolStripMenuItem helpMenuVideo4;
        private ToolStripMenuItem helpMenuVideo5;
        private ToolStripMenuItem helpMenuVideo6;
        private ToolStripMenuItem helpMenuVideo7;
        private ToolStripMenuItem helpMenuVideo8;
        private ToolStripMenuItem helpMenuVideo9;
        private ToolStripMenuItem helpMenuVideo10;
        private ToolStripMenuItem helpMenuPlayer;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem helpMenuKefu;
        private ToolStripMenuItem helpMenuAppQues;
        private ToolStripMenuItem helpMenuDownElse;
        private ToolStripMenuItem helpMenuOpenExe;
        private Button btnExe;
        private ToolStripMenuItem helpMenuShouCang;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem helpMenuRedo;
        private ToolStripMenuItem helpMenuReFresh;
    }
}

/*
 * Shows the leading run of special-class questions from AppCore.AppConfig in a borderless window,
 * one question panel at a time, with a strip of numbered card buttons along the bottom for jumping
 * between them. The constructor runs InitializeHeader, which sets questionCount, then
 * BuildQuestionCards, which sizes its arrays from that count, then ShowQuestion(0), which needs
 * those arrays. Navigation, answering and marking all go through the shared question index held in
 * AppConfig. Answers flow from each choice control back into its question through
 * OnChoiceAnswered, which sets page size 1. BtnClose counts questions still at page size 0 as
 * unanswered.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;


namespace Exam.Choice
{
	public class ChoiceForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// selectedIndex starts at -1 so the first ShowQuestion has no earlier card button border
		/// to clear. The countdown timer runs in every display mode except Practice.
		/// </summary>
		public ChoiceForm(ExamPractice.MainForm mainForm = null)
		{
			InitializeComponent();
			Icon = AppCore.AppConfig.GetIcon();
			ownerForm = mainForm;
			selectedIndex = -1;
			InitializeHeader();
			BuildQuestionCards();
			ShowQuestion(0);
            if (AppCore.AppConfig.GetDisplayMode() != bd.ExamMode.Practice)
			{
				timerCountdown.Enabled = true;
			}
		}

		/// <summary>
		/// Fills the header from the user profile and exam config, stacks the control bar and
		/// content panel below the top bar, and loads the header images. An exception on any image
		/// load skips the loads after it in that block and is swallowed, so the form still opens.
		/// </summary>
		private void InitializeHeader()
		{
            lblStuName.Text = AppCore.AppConfig.GetProfile().userName;
            lblStuKsNo.Text = AppCore.AppConfig.GetProfile().userNo;
            lblCaption.Text = AppCore.AppConfig.GetExamConfig().subject + "-【" + AppCore.AppConfig.GetSelectedSubject() + "】";
            panControlBtn.Width = Width;
            panChContent.Width = Width;
            panControlBtn.Location = new System.Drawing.Point(0, panCNTop.Height);
            panChContent.Location = new System.Drawing.Point(0, panCNTop.Height + panControlBtn.Height);
            // The content panel fills the space between the control bar and the bottom card strip,
            // whose height is subtracted here.
            panChContent.Height = Height - panChContent.Top - panChCard.Height;
            btnHelp.Text = "";
            btnCtrlCard.Text = "";
			try
			{
				picLogo.Image = Image.FromFile(System.Windows.Forms.Application.StartupPath + "\\zxrddata\\img\\670001.jpg");
				picUser.Image = Image.FromFile(System.Windows.Forms.Application.StartupPath + "\\zxrddata\\img\\680000.jpg");
				btnCtrlCard.Image = Image.FromFile(System.Windows.Forms.Application.StartupPath + "\\zxrddata\\img\\680001.jpg");
				btnHelp.Image = Image.FromFile(System.Windows.Forms.Application.StartupPath + "\\zxrddata\\img\\680003.jpg");
				btnCtrlPrevious.Image = Image.FromFile(System.Windows.Forms.Application.StartupPath + "\\zxrddata\\img\\681001.jpg");
				btnCtrlNext.Image = Image.FromFile(System.Windows.Forms.Application.StartupPath + "\\zxrddata\\img\\681002.jpg");
				btnCurNo.Image = new Bitmap(new ExamFiles.ExamFilePaths().GetAlbumArchivePath(0));
			}
			catch
			{
			}
			// questionCount starts as the full total and is cut to the index of the first question
			// whose class is not special. For example, with classes special, special, other,
			// special it becomes 2. If every class is special it stays at the total.
			questionCount = AppCore.AppConfig.GetQuestionCount();
            for (int i = 0; i < AppCore.AppConfig.GetQuestionCount(); i++)
            {
                if (!Study.Catalog.QuestionCatalog.IsSpecialClass(AppCore.AppConfig.GetQuestions()[i].qClass))
                {
                    questionCount = i;
                    break;
                }
            }
		}

		/// <summary>
		/// Creates one numbered card button and one hidden question panel per question. With the
		/// designer width of 1024, columns = 1024 / 43 - 2 = 21. So button 22 (i = 22) gets x = 34
		/// + 1 * 43 = 77 and y = 10 + 1 * 45 = 55.
		/// </summary>
		public void BuildQuestionCards()
		{
			int buttonWidth = 34;
			int buttonHeight = 30;
			int columnStep = 43;
			int rowStep = 45;
			int columns = panChCard.Width / columnStep - 2;
			int panelWidth = flowMainPanel.Width - 25;
			questionPanels = new FlowLayoutPanel[questionCount];
			questionButtons = new Button[questionCount];
			panChCard.Controls.Clear();
			flowMainPanel.Controls.Clear();
			// The shared question index is set to each i while its button and panel are built, and
			// it is restored afterwards so callers see it unchanged.
			int savedIndex = AppCore.AppConfig.GetQuestionIndex();
			int last = questionCount - 1;
			for (int i = 0; i <= last; i++)
			{
				Button button = new Button();
				button.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
				button.Padding = new Padding(0);
				button.Margin = new Padding(10, 5, 0, 5);
				button.Tag = i;
				button.FlatStyle = FlatStyle.Flat;
				button.FlatAppearance.BorderSize = 0;
				// StyleQuestionButton returns the button to keep, so its result replaces the local
				// reference before the text and image are set.
				button = App.Exam2.ExamFormHelper.StyleQuestionButton(button, i);
				button.Text = (i + 1).ToString();
				button.TextAlign = ContentAlignment.MiddleCenter;
				button.ImageAlign = ContentAlignment.MiddleCenter;
				button.TextImageRelation = TextImageRelation.Overlay;
				button.Image = new Bitmap(new ExamFiles.ExamFilePaths().GetAlbumArchivePath(0).Replace('\\', '/'));
				button.Location = new System.Drawing.Point(buttonWidth + i % columns * columnStep, 10 + i / columns * rowStep);
				button.Font = new Font("Microsoft Yahei", button.Font.Size, FontStyle.Bold);
				button.AutoSize = false;
				button.Click += QuestionButton_Click;
				questionButtons[i] = button;
				panChCard.Controls.Add(questionButtons[i]);
				AppCore.AppConfig.SetQuestionIndex(i);
				questionPanels[i] = CreateQuestionPanel(i, panelWidth);
				questionPanels[i].Visible = false;
				flowMainPanel.Controls.Add(questionPanels[i]);
			}
			AppCore.AppConfig.SetQuestionIndex(savedIndex);
		}

		/// <summary>
		/// Stacks the question's content in a scrollable panel: the numbered title, the choice
		/// control, then the report in debug mode and the analysis when offline. Each RenderContent
		/// call returns the y position where the next block starts. The panel height is the final y
		/// plus 1, and the wrapping flow panel takes the same height.
		/// </summary>
		private FlowLayoutPanel CreateQuestionPanel(int index, int width)
		{
			FlowLayoutPanel flowLayoutPanel = new FlowLayoutPanel();
			flowLayoutPanel.Width = width;
			flowLayoutPanel.Font = flowMainPanel.Font;
			string questionClass = AppCore.AppConfig.GetQuestions()[index].qClass;
			flowLayoutPanel.Controls.Clear();
			Panel panel = new Panel();
			panel.AutoScroll = true;
			panel.Visible = true;
			panel.Width = flowLayoutPanel.Width;
			panel.Font = flowLayoutPanel.Font;
			int left = 2;
			int lineHeight = 28;
            int contentWidth = flowLayoutPanel.Width - 20 - left;
			int lineSpacing = 8;
			int top = 5;
			top = App.Exam2.ExamFormHelper.RenderContent(string.Concat("[", (index + 1).ToString(), "] ", AppCore.AppConfig.GetQuestions()[index].qTitle), panel, left, contentWidth, top, lineHeight, lineSpacing, 0);
			left = 10;
            contentWidth = panel.Width - 20 - left;
			AppCore.AppConfig.GetQuestions()[index].GetUserAnswer().ToString();
			al.ChoiceButton choiceButton = new al.ChoiceButton();
			choiceButton.OptionImage = btnChoiceMain.BackgroundImage;
			choiceButton.ButtonWidth = btnChoiceMain.Width;
			choiceButton.ChoiceType = 0;
			// ChoiceType defaults to 0 and becomes 1 for classes starting with "B". A code prefix
			// of "A_" or "B_" overrides the class. For example, class "B…" with code "A_…" ends as
			// 0.
			if (AppCore.AppConfig.GetQuestions()[index].qClass.Substring(0, 1) == "B")
			{
				choiceButton.ChoiceType = 1;
			}
			if (AppCore.AppConfig.GetQuestions()[index].GetCode().IndexOf("A_") == 0)
			{
				choiceButton.ChoiceType = 0;
			}
			if (AppCore.AppConfig.GetQuestions()[index].GetCode().IndexOf("B_") == 0)
			{
				choiceButton.ChoiceType = 1;
			}
			choiceButton.Options = AppCore.AppConfig.GetQuestions()[index].GetMaxLength();
            choiceButton.OptionFontSize = (int)btnChoiceMain.Font.Size;
			choiceButton.OptionForeColor = btnChoiceMain.ForeColor;
			choiceButton.SelectedAnswer = AppCore.AppConfig.GetQuestions()[index].GetUserAnswer();
			choiceButton.StandardAnswer = AppCore.AppConfig.GetQuestions()[index].qStAnswer;
			// The stored standard answer is shown on the control only in debug mode.
			choiceButton.ShowAnswer = AppCore.AppConfig.GetIsDebug();
			// The question index is kept as a string in AccessibleName so OnChoiceAnswered can
			// find the question again from the sender.
			choiceButton.AccessibleName = index.ToString();
			choiceButton.Tag = index.ToString();
			choiceButton.SetAnswerChangedHandler(OnChoiceAnswered);
			choiceButton.BuildOptions(btnChoiceMain.BackgroundImage);
			choiceButton.Location = new System.Drawing.Point(btnChoiceMain.Left, btnChoiceMain.Top + top);
			panel.Controls.Add(choiceButton);
			// The next block starts half the option image height plus 5 below the choice control's
			// top edge.
			top = choiceButton.Top + choiceButton.OptionImage.Size.Height / 2 + 5;
			if (AppCore.AppConfig.GetIsDebug())
			{
				top = App.Exam2.ExamFormHelper.RenderContent(AppCore.AppConfig.GetQuestions()[index].GetReport(), panel, left, contentWidth, top, lineHeight, lineSpacing, 0);
			}
			if (AppCore.AppConfig.GetIsOffline())
			{
				top = App.Exam2.ExamFormHelper.RenderContent("【解析】本题作答过程参考：◎" + AppCore.AppConfig.GetQuestions()[index].qAnalysis, panel, left, contentWidth, top, lineHeight, lineSpacing, 1);
			}
			panel.Height = top + 1;
			flowLayoutPanel.Height = panel.Height;
			flowLayoutPanel.Controls.Add(panel);
			return flowLayoutPanel;
		}

		/// <summary>
		/// Copies the control's selected answer into its question, then MarkAnswered restyles the
		/// card button and redisplays that question.
		/// </summary>
		private void OnChoiceAnswered(object sender, System.EventArgs e)
		{
			al.ChoiceButton choiceButton = (al.ChoiceButton)sender;
			int index = dn.StringHelper.ToInt(choiceButton.AccessibleName);
			AppCore.AppConfig.GetQuestions()[index].SetUserAnswer(choiceButton.SelectedAnswer.ToString());
			dn.StringHelper.ToText(choiceButton.Tag);
			MarkAnswered(index);
		}

		private void QuestionButton_Click(object sender, EventArgs e)
		{
			int index = dn.StringHelper.ToInt(((Button)sender).Tag);
            ShowQuestion(index);
		}

        /// <summary>
        /// Indexes outside 0 to questionCount - 1 are ignored. Otherwise only the panel at index is
        /// made visible, and Visible is only written when it would change. Next is disabled on the
        /// last question and Previous on the first, so with a single question both are disabled.
        /// </summary>
        public void ShowQuestion(int index)
        {
            if (index < 0) return;
            if (index >= questionCount) return;
            AppCore.AppConfig.SetQuestionIndex(index);
            int last = questionCount - 1;
            for (int i = 0; i <= last; i++)
            {
                if (i != index)
                {
                    if (questionPanels[i].Visible)
                    {
                        questionPanels[i].Visible = false;
                    }
                }
                else if (!questionPanels[i].Visible)
                {
                    questionPanels[i].Visible = true;
                }
            }
            if (AppCore.AppConfig.GetQuestionIndex() == questionCount - 1)
            {
                btnCtrlNext.Enabled = false;
            }
            else
            {
                btnCtrlNext.Enabled = true;
            }
            if (AppCore.AppConfig.GetQuestionIndex() == 0)
            {
                btnCtrlPrevious.Enabled = false;
            }
            else
            {
                btnCtrlPrevious.Enabled = true;
            }
            // The border moves from the previously highlighted card button to the current one: 0
            // on the old, 2 on the new.
            if (selectedIndex != -1)
            {
                questionButtons[selectedIndex].FlatAppearance.BorderSize = 0;
            }
            questionButtons[index].FlatAppearance.BorderSize = 2;
            // This reads back the index stored above, so selectedIndex always equals the index
            // just shown.
            selectedIndex = AppCore.AppConfig.GetQuestionIndex();
            // btnCurNo mirrors the current question's card styling and shows its 1-based number.
            btnCurNo = App.Exam2.ExamFormHelper.StyleQuestionButton(btnCurNo, index);
            btnCurNo.FlatAppearance.BorderSize = 0;
            btnCurNo.Text = (index + 1).ToString();
        }

		/// <summary>
		/// Page size 1 is the answered flag that BtnClose counts against. The card button is
		/// restyled to reflect it.
		/// </summary>
		public void MarkAnswered(int index)
		{
			AppCore.AppConfig.GetQuestions()[index].SetPageSize(1);
			questionButtons[index] = App.Exam2.ExamFormHelper.StyleQuestionButton(questionButtons[index], index);
            ShowQuestion(index);
        }

		private void BtnCurNo_Click(object sender, EventArgs e)
		{
			ToggleMark(AppCore.AppConfig.GetQuestionIndex());
		}

        /// <summary>
        /// Flips the question's marked flag and underlines its card button while it is marked.
        /// btnCurNo copies that font. The favorite update uses the current shared index rather than
        /// the index argument; BtnCurNo_Click always passes the current index.
        /// </summary>
        public void ToggleMark(int index)
        {
            AppCore.AppConfig.GetQuestions()[index].SetIsMarked(!AppCore.AppConfig.GetQuestions()[index].GetIsMarked());
            if (AppCore.AppConfig.GetQuestions()[index].GetIsMarked())
            {
                questionButtons[index].Font = App.Exam2.ExamFormHelper.CreateFontWithUnderline(questionButtons[index], true);
            }
            else
            {
                questionButtons[index].Font = App.Exam2.ExamFormHelper.CreateFontWithUnderline(questionButtons[index], false);
            }
            Study.Favorites.FavoriteManager.SetFavoriteFor(AppCore.AppConfig.GetQuestions()[AppCore.AppConfig.GetQuestionIndex()]);
            btnCurNo.Font = questionButtons[index].Font;
        }
        /// <summary>
        /// Advances the shared index and clamps it to questionCount - 1 before showing the
        /// question.
        /// </summary>
        private void BtnNext_Click(object sender, EventArgs e)
		{
			AppCore.AppConfig.SetQuestionIndex(AppCore.AppConfig.GetQuestionIndex() + 1);
			int count = questionCount;
			if (AppCore.AppConfig.GetQuestionIndex() >= count)
			{
				AppCore.AppConfig.SetQuestionIndex(count - 1);
			}
            ShowQuestion(AppCore.AppConfig.GetQuestionIndex());
        }
        /// <summary>
        /// Steps the shared index back and clamps it to 0.
        /// </summary>
        private void BtnPrevious_Click(object sender, EventArgs e)
		{
			AppCore.AppConfig.SetQuestionIndex(AppCore.AppConfig.GetQuestionIndex() - 1);
			if (AppCore.AppConfig.GetQuestionIndex() < 0)
			{
				AppCore.AppConfig.SetQuestionIndex(0);
			}
            ShowQuestion(AppCore.AppConfig.GetQuestionIndex());
        }
        private void BtnCard_Click(object sender, EventArgs e)
		{
			// Opens the card form modally with second argument 0; the close path uses 1.
			CardSelection.QuestionCardForm cardForm = new CardSelection.QuestionCardForm(0, 0);
			cardForm.ShowDialog();
		}

		/// <summary>
		/// In Formal, Mock and Timed modes the analysis is refused unless debug mode is on. Each ◎
		/// in the assembled text becomes a line break. For a question whose class prefix is neither
		/// special nor U, Y, O or G, analysis "x" becomes "x◎◎…" and displays as "x", a blank line,
		/// then the demo hint.
		/// </summary>
		private void BtnAnswer_Click(object sender, EventArgs e)
		{
			if (AppCore.AppConfig.GetDisplayMode() == bd.ExamMode.Formal || AppCore.AppConfig.GetDisplayMode() == bd.ExamMode.Mock || AppCore.AppConfig.GetDisplayMode() == bd.ExamMode.Timed)
			{
				if (!AppCore.AppConfig.GetIsDebug())
				{
					MessageBox.Show("考试期间不能查看答案解析，您可以交卷后再看答案解析。");
					return;
				}
			}
			int index = AppCore.AppConfig.GetQuestionIndex();
			string analysis = AppCore.AppConfig.GetQuestions()[index].qAnalysis;
			string classPrefix = dn.StringHelper.Left(AppCore.AppConfig.GetQuestions()[index].qClass, 1);
			// The check is made on the first character of the class only, while InitializeHeader
			// checks the full class string.
			if (Study.Catalog.QuestionCatalog.IsSpecialClass(classPrefix))
			{
				analysis = "【解析】本题参考答案：" + AppCore.AppConfig.GetQuestions()[index].qStAnswer + "◎" + analysis;
			}
			else if (classPrefix == "U" || classPrefix == "Y" || classPrefix == "O" || classPrefix == "G")
			{
				analysis += "◎";
			}
			else
			{
				analysis += "◎◎操作演示请进入操作后点“答案演示”-“操作演示”观看！";
			}
			analysis = analysis.Replace("◎", "\r\n");
			MessageBox.Show(analysis);
		}

        private void ChoiceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// In debug mode the form closes at once. Otherwise the count of questions at page size 0
        /// is put into the status text and the card form is shown in mode 1. The form closes only
        /// if the status text reads "askqueryokexits" after that dialog returns, and then an open
        /// form with that name, if any, is shrunk to 40 pixels high.
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            if (AppCore.AppConfig.GetIsDebug())
            {
                Close();
                return;
            }
            int unanswered = 0;
            int last = questionCount - 1;
            for (int i = 0; i <= last; i++)
            {
                if (AppCore.AppConfig.GetQuestions()[i].GetPageSize() == 0)
                {
                    unanswered++;
                }
            }
            AppCore.AppConfig.SetStatusText("当前部分还有" + unanswered + "题未作答，退出后不能再次进行作答，确认结束该部分？");
            CardSelection.QuestionCardForm cardForm = new CardSelection.QuestionCardForm(0, 1);
            cardForm.ShowDialog();
            if (AppCore.AppConfig.GetStatusText() == "askqueryokexits")
            {
                Close();
                Form mainWindow = new App.Exam2.ExamFormHelper().FindOpenForm("FrmMNCREMain");
                if (mainWindow != null)
                {
                    mainWindow.Height = 40;
                }
            }
        }

        /// <summary>
        /// Opens the help page under the temp path; if starting it throws, a short help message box
        /// is shown instead.
        /// </summary>
        private void BtnHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				Process.Start(AppCore.AppConfig.GetTempPath() + "\\zxrditdata\\help\\HELP_NCRE.htm");
			}
			catch
			{
                MessageBox.Show("没什么好说的，按钮不多，随便点点就明白了。", "使用帮助");
			}
		}

		/// <summary>
		/// Records where the press happened, in label coordinates, for the drag in
		/// LblMove_MouseMove.
		/// </summary>
		private void LblMove_MouseDown(object sender, MouseEventArgs e)
		{
			dragOrigin = new Point(e.X, e.Y);
		}

		/// <summary>
		/// Moves the form by the cursor's offset from the press point. Pressed at (100, 10) and now
		/// at (130, 15), the form moves 30 right and 5 down. Since the label moves with the form,
		/// the cursor stays on the same spot of the label.
		/// </summary>
		private void LblMove_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Location = new System.Drawing.Point(Location.X + e.X - dragOrigin.X, Location.Y + e.Y - dragOrigin.Y);
			}
		}

		/// <summary>
		/// Shares dragOrigin with lblMove, so either label can drag the window.
		/// </summary>
		private void LblCaption_MouseDown(object sender, MouseEventArgs e)
		{
			dragOrigin = new Point(e.X, e.Y);
		}

		private void LblCaption_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Location = new System.Drawing.Point(Location.X + e.X - dragOrigin.X, Location.Y + e.Y - dragOrigin.Y);
			}
		}

		/// <summary>
		/// All three panels draw the same solid border through the same helper and arguments.
		/// </summary>
		private void PanControlBtn_Paint(object sender, PaintEventArgs e)
		{
			new App.Barcodes.BarcodeHelper().DrawPanelBorder((Panel)sender, e, 202, 206, 219, "A", ButtonBorderStyle.Solid);
		}

		private void PanChContent_Paint(object sender, PaintEventArgs e)
		{
			new App.Barcodes.BarcodeHelper().DrawPanelBorder((Panel)sender, e, 202, 206, 219, "A", ButtonBorderStyle.Solid);
		}

		private void PanChCard_Paint(object sender, PaintEventArgs e)
		{
			new App.Barcodes.BarcodeHelper().DrawPanelBorder((Panel)sender, e, 202, 206, 219, "A", ButtonBorderStyle.Solid);
		}

		/// <summary>
		/// Fires every 1000 ms per the designer setting and redisplays the formatted value of
		/// GetMaxCount. This handler does not change that count.
		/// </summary>
		private void TimerCountdown_Tick(object sender, EventArgs e)
		{
			lblCurTimer.Text = dn.StringHelper.FormatTime(AppCore.AppConfig.GetMaxCount(), 0);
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
			components = new Container();
			btnClose = new Button();
			lblMove = new Label();
			picLogo = new PictureBox();
			lblCaption = new Label();
			panChContent = new Panel();
			btnCurNo = new Button();
			flowMainPanel = new FlowLayoutPanel();
			lblHint = new Label();
			panControlBtn = new Panel();
			btnCtrlNext = new Button();
			btnCtrlPrevious = new Button();
			btnCtrlAnswer = new Button();
			btnCtrlCard = new Button();
			timerCountdown = new Timer(components);
			lblCurTimer = new Label();
			lblStuKsNo = new Label();
			lblStuName = new Label();
			panCNTop = new Panel();
			btnHelp = new Button();
			picUser = new PictureBox();
			panChCard = new FlowLayoutPanel();
			btnChoiceMain = new Button();
			((ISupportInitialize)picLogo).BeginInit();
			panChContent.SuspendLayout();
			flowMainPanel.SuspendLayout();
			panControlBtn.SuspendLayout();
			panCNTop.SuspendLayout();
			((ISupportInitialize)picUser).BeginInit();
			panChCard.SuspendLayout();
			SuspendLayout();
			btnClose.BackColor = Color.Red;
			btnClose.FlatAppearance.BorderSize = 0;
			btnClose.FlatStyle = FlatStyle.Flat;
			btnClose.Font = new Font("宋体", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			btnClose.ForeColor = Color.White;
			btnClose.Location = new System.Drawing.Point(918, 2);
			btnClose.Name = "btnClose";
			btnClose.Size = new System.Drawing.Size(103, 35);
			btnClose.TabIndex = 45;
			btnClose.Text = "结束选择题";
			btnClose.UseVisualStyleBackColor = false;
			btnClose.Click += BtnClose_Click;
			lblMove.BackColor = Color.Transparent;
			lblMove.Dock = DockStyle.Fill;
			lblMove.Location = new System.Drawing.Point(0, 0);
			lblMove.Name = "lblMove";
			lblMove.Size = new System.Drawing.Size(1024, 38);
			lblMove.TabIndex = 46;
			lblMove.MouseDown += LblMove_MouseDown;
			lblMove.MouseMove += LblMove_MouseMove;
			picLogo.Location = new System.Drawing.Point(7, 2);
			picLogo.Name = "manLogo1";
			picLogo.Size = new System.Drawing.Size(75, 32);
			picLogo.SizeMode = PictureBoxSizeMode.StretchImage;
			picLogo.TabIndex = 47;
			picLogo.TabStop = false;
			lblCaption.AutoSize = true;
			lblCaption.BackColor = Color.Transparent;
			lblCaption.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			lblCaption.ForeColor = Color.White;
			lblCaption.Location = new System.Drawing.Point(88, 12);
			lblCaption.Name = "lblCaption";
            lblCaption.Size = new System.Drawing.Size(126, 14);
			lblCaption.TabIndex = 48;
			lblCaption.Text = "二级C语言程序设计";
			lblCaption.MouseDown += LblCaption_MouseDown;
			lblCaption.MouseMove += LblCaption_MouseMove;
			panChContent.AutoScroll = true;
			panChContent.BackColor = Color.White;
			panChContent.Controls.Add(btnCurNo);
			panChContent.Controls.Add(flowMainPanel);
			panChContent.Location = new System.Drawing.Point(2, 90);
			panChContent.Margin = new Padding(0);
			panChContent.Name = "panChContent";
			panChContent.Size = new System.Drawing.Size(1019, 411);
			panChContent.TabIndex = 53;
			panChContent.Paint += PanChContent_Paint;
			btnCurNo.BackColor = Color.White;
			btnCurNo.FlatAppearance.BorderColor = Color.FromArgb(129, 162, 180);
			btnCurNo.FlatAppearance.BorderSize = 0;
			btnCurNo.FlatStyle = FlatStyle.Flat;
			btnCurNo.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			btnCurNo.Location = new System.Drawing.Point(6, 3);
			btnCurNo.Margin = new Padding(0);
			btnCurNo.Name = "btnCurNo";
			btnCurNo.Size = new System.Drawing.Size(34, 30);
			btnCurNo.TabIndex = 0;
			btnCurNo.Text = "20";
			btnCurNo.UseVisualStyleBackColor = false;
			btnCurNo.Click += BtnCurNo_Click;
			flowMainPanel.AutoScroll = true;
			flowMainPanel.Controls.Add(lblHint);
			flowMainPanel.Location = new System.Drawing.Point(39, 3);
			flowMainPanel.Name = "flowMainPanel";
			flowMainPanel.Size = new System.Drawing.Size(971, 405);
			flowMainPanel.TabIndex = 53;
			lblHint.AutoSize = true;
			lblHint.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
			lblHint.Location = new System.Drawing.Point(3, 0);
			lblHint.Name = "label1";
			lblHint.Padding = new Padding(20);
			lblHint.Size = new System.Drawing.Size(448, 56);
			lblHint.TabIndex = 0;
			lblHint.Text = "  请点击“题号”或者“上一题”“下一题”进行选题。";
			panControlBtn.BackColor = Color.Transparent;
			panControlBtn.Controls.Add(btnCtrlNext);
			panControlBtn.Controls.Add(btnCtrlPrevious);
			panControlBtn.Controls.Add(btnCtrlAnswer);
			panControlBtn.Location = new System.Drawing.Point(2, 44);
			panControlBtn.Margin = new Padding(0);
			panControlBtn.Name = "panControlBtn";
			panControlBtn.Size = new System.Drawing.Size(1019, 40);
			panControlBtn.TabIndex = 55;
			panControlBtn.Paint += PanControlBtn_Paint;
			btnCtrlNext.BackColor = Color.FromArgb(224, 224, 224);
			btnCtrlNext.FlatAppearance.BorderColor = Color.SteelBlue;
			btnCtrlNext.FlatStyle = FlatStyle.Flat;
			btnCtrlNext.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			btnCtrlNext.Location = new System.Drawing.Point(107, 3);
			btnCtrlNext.Name = "btnCtrlNext";
			btnCtrlNext.Size = new System.Drawing.Size(95, 32);
			btnCtrlNext.TabIndex = 5;
			btnCtrlNext.Text = "下一题";
			btnCtrlNext.TextImageRelation = TextImageRelation.ImageBeforeText;
			btnCtrlNext.UseVisualStyleBackColor = false;
			btnCtrlNext.Click += BtnNext_Click;
			btnCtrlPrevious.BackColor = Color.FromArgb(224, 224, 224);
			btnCtrlPrevious.FlatAppearance.BorderColor = Color.SteelBlue;
			btnCtrlPrevious.FlatStyle = FlatStyle.Flat;
			btnCtrlPrevious.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			btnCtrlPrevious.Location = new System.Drawing.Point(6, 3);
			btnCtrlPrevious.Name = "btnCtrlPrevious";
			btnCtrlPrevious.Size = new System.Drawing.Size(95, 32);
			btnCtrlPrevious.TabIndex = 0;
			btnCtrlPrevious.Text = "上一题";
			btnCtrlPrevious.TextImageRelation = TextImageRelation.ImageBeforeText;
			btnCtrlPrevious.UseVisualStyleBackColor = false;
			btnCtrlPrevious.Click += BtnPrevious_Click;
			btnCtrlAnswer.BackColor = Color.FromArgb(224, 224, 224);
			btnCtrlAnswer.FlatAppearance.BorderColor = Color.SteelBlue;
			btnCtrlAnswer.FlatStyle = FlatStyle.Flat;
			btnCtrlAnswer.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			btnCtrlAnswer.Location = new System.Drawing.Point(208, 3);
			btnCtrlAnswer.Name = "btnCtrlAnswer";
			btnCtrlAnswer.Size = new System.Drawing.Size(95, 32);
			btnCtrlAnswer.TabIndex = 9;
			btnCtrlAnswer.Text = "查看答案";
			btnCtrlAnswer.TextImageRelation = TextImageRelation.ImageBeforeText;
			btnCtrlAnswer.UseVisualStyleBackColor = false;
			btnCtrlAnswer.Click += BtnAnswer_Click;
			btnCtrlCard.BackColor = Color.SteelBlue;
			btnCtrlCard.Cursor = Cursors.Hand;
			btnCtrlCard.FlatAppearance.BorderSize = 0;
			btnCtrlCard.FlatAppearance.MouseOverBackColor = Color.White;
			btnCtrlCard.FlatStyle = FlatStyle.Flat;
			btnCtrlCard.Font = new Font("宋体", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			btnCtrlCard.ForeColor = Color.White;
			btnCtrlCard.Location = new System.Drawing.Point(722, -1);
			btnCtrlCard.Name = "btnCtrlCard";
			btnCtrlCard.Size = new System.Drawing.Size(40, 41);
			btnCtrlCard.TabIndex = 12;
			btnCtrlCard.Text = "答";
			btnCtrlCard.UseVisualStyleBackColor = false;
			btnCtrlCard.Click += BtnCard_Click;
			timerCountdown.Interval = 1000;
			timerCountdown.Tick += TimerCountdown_Tick;
			lblCurTimer.AutoSize = true;
			lblCurTimer.Font = new Font("黑体", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 134);
			lblCurTimer.ForeColor = Color.White;
			lblCurTimer.Location = new System.Drawing.Point(830, 9);
			lblCurTimer.Name = "lblCurTimer";
			lblCurTimer.Size = new System.Drawing.Size(70, 21);
			lblCurTimer.TabIndex = 5;
			lblCurTimer.Text = "60:00";
			lblStuKsNo.AutoSize = true;
			lblStuKsNo.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			lblStuKsNo.ForeColor = Color.White;
			lblStuKsNo.Location = new System.Drawing.Point(572, 12);
			lblStuKsNo.Name = "lblStuKsNo";
            lblStuKsNo.Size = new System.Drawing.Size(105, 14);
			lblStuKsNo.TabIndex = 5;
			lblStuKsNo.Text = "考号：89945166";
			lblStuName.AutoSize = true;
			lblStuName.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			lblStuName.ForeColor = Color.White;
			lblStuName.Location = new System.Drawing.Point(461, 12);
			lblStuName.Name = "lblStuName";
            lblStuName.Size = new System.Drawing.Size(105, 14);
			lblStuName.TabIndex = 0;
			lblStuName.Text = "姓名：云帆教育";
			panCNTop.BackColor = Color.SteelBlue;
			panCNTop.Controls.Add(btnHelp);
			panCNTop.Controls.Add(picUser);
			panCNTop.Controls.Add(btnCtrlCard);
			panCNTop.Controls.Add(lblStuKsNo);
			panCNTop.Controls.Add(picLogo);
			panCNTop.Controls.Add(btnClose);
			panCNTop.Controls.Add(lblCurTimer);
			panCNTop.Controls.Add(lblCaption);
			panCNTop.Controls.Add(lblStuName);
			panCNTop.Controls.Add(lblMove);
			panCNTop.Dock = DockStyle.Top;
			panCNTop.Location = new System.Drawing.Point(0, 0);
			panCNTop.Margin = new Padding(0);
			panCNTop.Name = "panCNTop";
			panCNTop.Size = new System.Drawing.Size(1024, 38);
			panCNTop.TabIndex = 59;
			btnHelp.BackColor = Color.SteelBlue;
			btnHelp.Cursor = Cursors.Hand;
			btnHelp.FlatAppearance.BorderSize = 0;
			btnHelp.FlatAppearance.MouseOverBackColor = Color.White;
			btnHelp.FlatStyle = FlatStyle.Flat;
			btnHelp.Font = new Font("宋体", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			btnHelp.ForeColor = Color.White;
			btnHelp.Location = new System.Drawing.Point(768, -1);
			btnHelp.Name = "btnHelp";
			btnHelp.Size = new System.Drawing.Size(40, 40);
			btnHelp.TabIndex = 50;
			btnHelp.Text = "助";
			btnHelp.UseVisualStyleBackColor = false;
			btnHelp.Click += BtnHelp_Click;
			picUser.Location = new System.Drawing.Point(428, 3);
			picUser.Name = "picUser";
			picUser.Size = new System.Drawing.Size(32, 32);
			picUser.SizeMode = PictureBoxSizeMode.AutoSize;
			picUser.TabIndex = 49;
			picUser.TabStop = false;
			panChCard.AutoScroll = true;
			panChCard.BackColor = Color.White;
			panChCard.Controls.Add(btnChoiceMain);
			panChCard.Dock = DockStyle.Bottom;
			panChCard.Location = new System.Drawing.Point(0, 504);
			panChCard.Name = "panChCard";
			panChCard.Padding = new Padding(5, 0, 5, 0);
			panChCard.Size = new System.Drawing.Size(1024, 96);
			panChCard.TabIndex = 60;
			panChCard.Paint += PanChCard_Paint;
			btnChoiceMain.BackColor = Color.FromArgb(155, 186, 253);
            btnChoiceMain.BackgroundImage = ZalneVik.Properties.Resources._951000;
			btnChoiceMain.FlatAppearance.BorderSize = 0;
			btnChoiceMain.FlatStyle = FlatStyle.Flat;
			btnChoiceMain.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			btnChoiceMain.ForeColor = Color.Black;
			btnChoiceMain.Location = new System.Drawing.Point(8, 3);
			btnChoiceMain.Name = "btnChoiceMain";
			btnChoiceMain.Size = new System.Drawing.Size(10, 32);
			btnChoiceMain.TabIndex = 61;
			btnChoiceMain.Tag = "A";
			btnChoiceMain.Text = "A";
			btnChoiceMain.UseVisualStyleBackColor = false;
			btnChoiceMain.Visible = false;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(1024, 600);
			Controls.Add(panChCard);
			Controls.Add(panCNTop);
			Controls.Add(panControlBtn);
			Controls.Add(panChContent);
			FormBorderStyle = FormBorderStyle.None;
			Name = "FrmMNChoice";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "云帆教育选择题";
			FormClosing += ChoiceForm_FormClosing;
			((ISupportInitialize)picLogo).EndInit();
			panChContent.ResumeLayout(false);
			flowMainPanel.ResumeLayout(false);
			flowMainPanel.PerformLayout();
			panControlBtn.ResumeLayout(false);
			panCNTop.ResumeLayout(false);
			panCNTop.PerformLayout();
			((ISupportInitialize)picUser).EndInit();
			panChCard.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Press position inside the dragged label, in that label's coordinates.
		/// </summary>
		private System.Drawing.Point dragOrigin;

		/// <summary>
		/// Number of leading questions shown. It sizes both arrays and bounds every index loop
		/// here.
		/// </summary>
		private int questionCount;

		/// <summary>
		/// One panel per question, in the same order as the questions in AppConfig; only the
		/// current one is visible.
		/// </summary>
		private FlowLayoutPanel[] questionPanels;

		/// <summary>
		/// Card buttons in the same order; each Tag holds the 0-based index.
		/// </summary>
		private Button[] questionButtons;

		private ExamPractice.MainForm ownerForm;

		/// <summary>
		/// Index of the card button with the highlight border, or -1 before the first ShowQuestion.
		/// </summary>
		private int selectedIndex;

		private System.ComponentModel.IContainer components;

		private Button btnClose;

		private Label lblMove;

		private PictureBox picLogo;

		private Label lblCaption;

		private Panel panChContent;

		private Panel panControlBtn;

		private Button btnCtrlCard;

		private Button btnCtrlNext;

		private Button btnCtrlPrevious;

		private Button btnCtrlAnswer;

		private System.Windows.Forms.Timer timerCountdown;

		private Label lblCurTimer;

		private Label lblStuKsNo;

		private Label lblStuName;

		private Panel panCNTop;

		private Button btnCurNo;

		private FlowLayoutPanel flowMainPanel;

		private PictureBox picUser;

		private Button btnHelp;

		private FlowLayoutPanel panChCard;

		private Label lblHint;

		private Button btnChoiceMain;
	}
}

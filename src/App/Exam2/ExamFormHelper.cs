/*
 * Applies per-name layout records from UnitCatalog2 to WinForms forms and controls, renders
 * question text with inline markers into a panel as labels, pictures and links, and launches exam
 * files and videos and handles score records. ApplyFormSettings walks a form's control tree and
 * hands each control to ApplyControlSettings, and can rescale everything to the screen's working
 * area. InitHideLabelStyles fills the AppConfig banner colour scheme that StyleQuestionButton and
 * RenderContent read, so it has to have run before either of them. RenderContent attaches click
 * handlers that use the clicked control's Tag: picture clicks go to PlayVideoFile and link clicks
 * to linkLbl1_LinkClicked. Exam sessions are created by BeginExamRecord and completed by
 * SubmitExam, which uses GetJiLu to build a per-class score string, while SaveLastScore updates
 * the stored exercise summary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using AppCore;
using AppFiles;
using App.Exam.Config;
using App.Exam.Layout;
using App.Exam.Sessions;
using App.Exam.Theme;
using App.VideoDialogs;
using bd;
using ClassConfig;
using dn;
using Domain;
using ExamData;
using ExamFiles;
using ExamPractice.PictureView;
using ExerciseSummaries;
using FileIO;
using FileSync;
using Preview2;
using Study.Catalog;
using Study.Paths;
using UnitCatalog;
using UnitScores;


namespace App.Exam2
{
    /// <summary>
    /// Instance members share ctrlList during ApplyFormSettings; the static members read and write
    /// global state in AppConfig and can be called without an instance.
    /// </summary>
    public  class ExamFormHelper
    {
        /// <summary>
        /// Accumulator for getSubControls; it is recreated at the start of each ApplyFormSettings
        /// call, so controls from an earlier form do not carry over.
        /// </summary>
        List<Control> ctrlList;

        /// <summary>
        /// Collects every descendant of e depth-first into ctrlList, adding a parent before its own
        /// children, and returns that same shared list rather than a new one.
        /// </summary>
        private List<Control> getSubControls(Control e)
        {
            foreach (Control myCtrl in e.Controls)
            {
                ctrlList.Add(myCtrl);
                if (myCtrl.Controls != null)
                {
                    //递归调用
                    getSubControls(myCtrl);
                }
            }
            return ctrlList;
        }

        /// <summary>
        /// 每个form 在load之前调用
        /// </summary>
        /// <param name="e"></param>
        public void ApplyFormSettings(Form e,int cmdLineParam=0)
        {
            // The layout record is looked up by the form's Name, so a form whose Name has no
            // record keeps its designer settings and only gets Tag "nono".
            GridLayout fa=UnitCatalog2.FindUnit(e.Name);
            if (fa != null)
            {
                e.ClientSize = new Size(fa.GetWidth(), fa.GetHeight());
                // Only a background value exactly six characters long is treated as an image code;
                // it is resolved to a local path through PathHelper.EnsureLocalFile under
                // AppConfig.face and loaded with GetPic.
                if (fa.GetBackground().Length == 6)
                {
                    string pt = PathHelper.EnsureLocalFile(fa.GetBackground(), AppConfig.face, 0);
                    e.BackgroundImage = (Image)AppConfig.GetPic(fa.GetBackground(), pt, ".rar");
                }
                // A null flag string is replaced with "nono" and written back into the layout
                // object, so the substring tests below never run on null; "nono" contains none of
                // the tested flags.
                if (fa.GetFlags() == null)
                {
                    fa.SetFlags("nono");
                }
                // Flags are matched with IndexOf, so they are substrings of one free-form string
                // and several can apply at once; because the border checks run in order, "none"
                // overrides "fixedsingle", which overrides "sizable", though sizable's Stretch
                // layout stays set.
                if (fa.GetFlags().IndexOf("sizable") >= 0)
                {
                    e.FormBorderStyle = FormBorderStyle.Sizable;
                    e.BackgroundImageLayout = ImageLayout.Stretch;
                }

                if (fa.GetFlags().IndexOf("fixedsingle") >= 0)
                {
                    e.FormBorderStyle = FormBorderStyle.FixedSingle;
                }
                if (fa.GetFlags().IndexOf("none") >= 0)
                {
                    e.FormBorderStyle = FormBorderStyle.None;
                }
                if (fa.GetFlags().IndexOf("nocontrol") >= 0)
                {
                    e.ControlBox = false;
                }
                if (fa.GetFlags().IndexOf("topmost") >= 0)
                {
                    e.TopMost = true;
                }
                // The full flag string is stored in Tag; the else branch stores "nono", so after
                // this step Tag holds a string in both cases.
                e.Tag = fa.GetFlags();
                // A text of "-1" keeps the designer's caption; FromArgb(1, 2, 3) on the next test
                // plays the same role for BackColor, leaving the colour unchanged.
                if (fa.GetText() != "-1")
                    e.Text = fa.GetText();
                if (fa.GetBackColor() != Color.FromArgb(1, 2, 3))
                {
                    e.BackColor = fa.GetBackColor();//表单
                }
            }
            else
            {
                e.Tag = "nono";
            }

            double wRatioPx = 1.0;
            double hRatioPx = 1.0;

            // Mode 1 stretches the form to the working area of the screen it is on and computes
            // scale factors against the layout's design size.
            if (cmdLineParam == 1)
            {
                Rectangle workArea = Screen.GetWorkingArea(e);
                int formW = workArea.Width;
                int formH = workArea.Height;
                // Without a layout record, or with a zero width or height, the design size falls
                // back to 1366 by 720 so the ratios never divide by zero; for a found record these
                // defaults are written into it.
                if (fa == null) { fa = new GridLayout(); }
                if (fa.GetWidth() == 0) { fa.SetWidth(1366); }
                if (fa.GetHeight() == 0) { fa.SetHeight(720); }
                //文件面板比例
                wRatioPx = formW * 1.0 / fa.GetWidth();
                hRatioPx = formH * 1.0 / fa.GetHeight();
                //面板按当前窗口大小调整
                e.Width = formW;
                e.Height = formH;
                e.Location = new Point(workArea.Left, workArea.Top);
            }

            // The list is rebuilt for this form before walking; getSubControls fills and returns
            // the same list object.
            ctrlList = new List<Control>();
            ctrlList = getSubControls(e);
            // Each control gets its layout record first and is scaled afterwards, so scaling acts
            // on the layout's positions; children are positioned relative to their parent, so each
            // is scaled once in its own coordinates. Example with wRatioPx 1.4056: Left 100 and
            // Width 200 become 140 and 281, since the int casts truncate.
            foreach (Control ctrl in ctrlList)
            {
                ApplyControlSettings(ctrl);
                if (cmdLineParam == 1)
                {
                    ctrl.Width = (int)(ctrl.Width * wRatioPx);
                    ctrl.Height = (int)(ctrl.Height * hRatioPx);
                    ctrl.Left = (int)(ctrl.Left * wRatioPx);
                    ctrl.Top = (int)(ctrl.Top * hRatioPx);
                }
            }
        }

        /// <summary>
        /// 每个控键用后调用
        /// </summary>
        /// <param name="e"></param>

        public static void ApplyControlSettings(Control e)
        {
            // Every exception in here is swallowed, so a failure part way through keeps the
            // settings made up to that point and leaves the rest unapplied.
            try
            {
                GridLayout fc=UnitCatalog2.FindUnit(e.Name);
                if (fc != null)
                {
                    e.Tag = fc.GetFlags();
                    // Tag falls back to "nono" when the record has no flags.
                    if (e.Tag == null)
                        e.Tag = "nono";
                    // noautosize only affects Label controls; a Label left with AutoSize on would
                    // size itself to its text instead of keeping the width set below.
                    if (fc.GetFlags().IndexOf("noautosize") >= 0)
                    {
                        if (e is Label)
                            ((Label)e).AutoSize = false;
                    }
                    // Text is replaced unless it is "-1" or contains "NULL"; each ◎ becomes a line
                    // break, the same character RenderContent treats as a new line.
                    if (fc.GetText() != "-1"&& fc.GetText().IndexOf("NULL") < 0)  
                        e.Text = fc.GetText().Replace("◎", "\r\n");
                    // Left and Top are always taken from the record, unlike width and height,
                    // which are only applied when positive.
                    e.Left = fc.GetLeft();
                    e.Top = fc.GetTop();
                    if (fc.GetWidth() > 0)
                    {
                        e.Width = fc.GetWidth();//控件
                    }
                    // Any width of 3000 or more, whether from the record or the control's own, is
                    // replaced by the primary screen's full width.
                    if (e.Width >= 3000)
                    {
                        e.Width = Screen.PrimaryScreen.Bounds.Width;
                    }
                    if (fc.GetHeight() > 0)
                    {
                        e.Height = fc.GetHeight();
                    }
                    // Fonts are rebuilt in the fixed family 宋体; the bold flag reuses the current
                    // size, so a record with bold and no font size keeps the control's existing
                    // size.
                    if (fc.GetFontSize() > 0)
                    {
                        e.Font = new Font("宋体", fc.GetFontSize(), FontStyle.Regular);
                    }
                    if (fc.GetFlags().IndexOf("bold") >= 0)
                    {
                        e.Font = new Font("宋体", e.Font.Size, FontStyle.Bold);
                    }
                    // The same FromArgb(1, 2, 3) value means leave unchanged for both back and
                    // fore colour.
                    if (fc.GetBackColor() != Color.FromArgb(1, 2, 3))
                    {
                        e.BackColor = fc.GetBackColor();
                    }
                    if (fc.GetForeColor() != Color.FromArgb(1, 2, 3))
                    {
                        e.ForeColor = fc.GetForeColor();
                    }
                    // Visible and Enabled are three-way: 1 sets true, 0 sets false, and any other
                    // value leaves the control as designed.
                    if (fc.GetVisible() == 1)
                    {
                        e.Visible = true;
                    }
                    else if (fc.GetVisible() == 0)
                    {
                        e.Visible = false;
                    }

                    if (fc.GetEnabled() == 1)
                    {
                        e.Enabled = true;
                    }
                    else if (fc.GetEnabled() == 0)
                    {
                        e.Enabled = false;
                    }

                    // The background field has two uses: a six-character value is an image code
                    // loaded as for forms, while "1" and "0" choose standard or flat look for
                    // buttons and labels below.
                    if (fc.GetBackground().Length == 6)
                    {
                        string pt = PathHelper.EnsureLocalFile(fc.GetBackground(), AppConfig.face, 0);
                        e.BackgroundImage = (Image)AppConfig.GetPic(fc.GetBackground(), pt, ".rar");
                    }

                    if (e is Button)
                    {//是否实体按钮
                        // For buttons, "1" restores the standard style and "0" gives a flat style
                        // with a zero border width.
                        if (fc.GetBackground() == "1")
                        {
                            ((Button)e).FlatStyle = FlatStyle.Standard;
                        }
                        else if (fc.GetBackground() == "0")
                        {
                            ((Button)e).FlatStyle = FlatStyle.Flat;
                            ((Button)e).FlatAppearance.BorderSize = 0;
                        }
                    }

                    if (e is Label)
                    {
                        if (fc.GetBackground() == "1")
                        {
                            ((Label)e).FlatStyle = FlatStyle.Standard;
                        }
                        else if (fc.GetBackground() == "0")
                        {
                            ((Label)e).FlatStyle = FlatStyle.Flat;
                        }
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Builds a new Font with the control's family and size that is either underlined or
        /// regular; other styles such as bold are not carried over, and each call allocates a new
        /// Font.
        /// </summary>
        public static Font CreateFontWithUnderline(Control e,bool qIsUnderline)
        {
            FontStyle uStyle = FontStyle.Regular;
            if(qIsUnderline)
                uStyle= FontStyle.Underline;
            else
                uStyle= FontStyle.Regular;
            return new Font(e.Font.Name, e.Font.Size, uStyle);
        }

        /// <summary>
        ///  显示答题卡用他人的考试时调用
        /// </summary>

        public void InitHideLabelStyles()
        {
            // The scheme is built only while GetBanner() is null; a new ColorScheme is stored and
            // then filled from three hidden-label layout records.
            if(AppConfig.GetBanner() == null)
            {
                try
                {
                    // The scheme is stored before it is filled, so if a record lookup fails, the
                    // catch leaves a non-null scheme holding only the values set so far, and later
                    // calls do not retry.
                    AppConfig.SetBanner(new ColorScheme());
                    // lblHideRight supplies the row height from its Left value, the pass colour
                    // from its fore colour and the fail colour from its back colour; the other two
                    // records give the accent, text, background and panel colours.
                    GridLayout ct = UnitCatalog2.FindUnit("lblHideRight");
                    AppConfig.GetBanner().SetRowHeight(ct.GetLeft());
                    AppConfig.GetBanner().SetPassColor(ct.GetForeColor());
                    AppConfig.GetBanner().SetFailColor(ct.GetBackColor());
                    GridLayout ct1 = UnitCatalog2.FindUnit("lblHideSign");
                    AppConfig.GetBanner().SetAccentColor(ct1.GetBackColor());
                    AppConfig.GetBanner().SetTextColor(ct1.GetForeColor());
                    GridLayout ct2 = UnitCatalog2.FindUnit("lblHideAlready");
                    AppConfig.GetBanner().SetBackgroundColor(ct2.GetForeColor());
                    AppConfig.GetBanner().SetPanelColor(ct2.GetBackColor());
                }
                catch { }
            }
        }

        /// <summary>
        /// Styles the navigation button for question i; AppConfig.GetBanner() must already be set
        /// and i must be a valid index into AppConfig.GetQuestions().
        /// </summary>
        public static Button StyleQuestionButton(Button Btn, int i)
        {
            // In debug mode the text colour shows the score: pass colour at full score, fail
            // colour at zero, accent colour between; outside debug mode every button uses the
            // plain text colour. A question whose full score is 0 matches the first test and gets
            // the pass colour.
            if (AppConfig.GetIsDebug())
            {
                if (AppConfig.GetQuestions()[i].GetScore() == AppConfig.GetQuestions()[i].GetFullScore())
                {
                    Btn.ForeColor = AppConfig.GetBanner().GetPassColor();
                }
                else if (AppConfig.GetQuestions()[i].GetScore() == 0)
                {
                    Btn.ForeColor = AppConfig.GetBanner().GetFailColor();
                }
                else
                {
                    Btn.ForeColor = AppConfig.GetBanner().GetAccentColor();
                }
            }
            else
            {
                Btn.ForeColor = AppConfig.GetBanner().GetTextColor();
            }

            // GetPageSize above zero picks archive image 1, otherwise image 0; when that file is
            // missing, the matching banner colour fills the background instead. CountAnsweredItems
            // counts questions by the same test.
            if (AppConfig.GetQuestions()[i].GetPageSize() > 0)
            {
                ExamFilePaths me = new ExamFilePaths();
                string picPath = me.GetAlbumArchivePath(1);
                if (System.IO.File.Exists(picPath))
                {
                    // Backslashes are turned into forward slashes before loading, and a new Bitmap
                    // is created on every call.
                    Btn.Image = new Bitmap(picPath.Replace('\\', '/'));
                }
                else
                {
                    Btn.BackColor = AppConfig.GetBanner().GetBackgroundColor();
                }
            }
            else
            {
                ExamFilePaths me = new ExamFilePaths();
                string picPath = me.GetAlbumArchivePath(0);
                if (System.IO.File.Exists(picPath))
                {
                    Btn.Image = new Bitmap(picPath.Replace('\\', '/'));
                }
                else
                {
                    Btn.BackColor = AppConfig.GetBanner().GetPanelColor();
                }
            }
            // Marked questions show an underlined font, and only the current question gets a
            // border of width 2.
            Btn.Font = CreateFontWithUnderline(Btn,AppConfig.GetQuestions()[i].GetIsMarked());
            Btn.FlatAppearance.BorderSize = AppConfig.GetQuestionIndex()== i ? 2 : 0;
            return Btn;
        }

        /// <param name="isHistory">0考试时，1可显示答案考试,8题目讲解</param>
        public static int RenderContent(String txtLinesIn, Panel TypePanel, int myX, int myXMax, int myY,int myStep,int charType, int isHistory = 0)
        {
            // Lays txtLinesIn out in TypePanel starting at (myX, myY), wrapping at myXMax and
            // moving down myStep per line, and returns the Y just below the last line. Picture
            // files are looked up under the current question's class, or under the subject code
            // when isHistory is 8.
            string qClass = AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()].qClass;
            Color rightColor = AppConfig.GetBanner().GetPassColor();
            Color errColor = AppConfig.GetBanner().GetFailColor();
            // In mode 1, right answers use a fixed blue and errColor becomes FromArgb(1, 2, 3),
            // which the label loop below tests to give plain text the right-answer colour.
            if (isHistory == 1)
            {
                rightColor = Color.FromArgb(0, 140, 210);
                errColor = Color.FromArgb(1, 2, 3);
            }
            else if (isHistory == 8)
            {
                qClass = ""+AppConfig.GetSubjectCode();
            }
            // Five trailing spaces give the look-ahead substrings below room to read past the last
            // real character; tLen stops the scan two characters before the padded end.
            string txtLines = txtLinesIn + "     ";
            int mX = myX;
            int i, j;
            int tLen = txtLines.Length - 2;
            string s;
            for (i = 0; i < tLen; i++)
            {
                s = txtLines.Substring(i, 1);
                switch (s)
                {
                    // ◎ starts a new line: X returns to myX and Y moves down one step.
                    case "◎":
                        mX = myX;
                        myY = myY + myStep;
                        break;
                    // Picture markers are followed by one type character and a six-character code.
                    // ¤ shows the code's own picture, while € and ‰ show the fixed picture 266003
                    // or 266004 and keep the code for the click handler.
                    case "¤":
                    case "€"://图
                    case "‰":
                        string ctype = txtLines.Substring(i + 1, 1);
                        string code = txtLines.Substring(i + 2, 6);
                        string qPicCode = code;
                        if (s == "€")
                            qPicCode = "266003";
                        if (s == "‰")
                            qPicCode = "266004";
                        PictureBox qPicLbl = new PictureBox();
                        // AutoSize makes Width and Height follow the loaded image, and the
                        // placement arithmetic below depends on that.
                        qPicLbl.SizeMode = PictureBoxSizeMode.AutoSize;
                        string fpath= PathHelper.EnsureLocalFile(qPicCode, qClass, 0);
                        qPicLbl.Image = (Image)AppConfig.GetPic(qPicCode, fpath, ".rar");

                        // Type N places the picture inline, wrapping first if it would pass
                        // myXMax. A picture taller than 1.8 steps pushes Y down by its extra
                        // height: with myStep 20 and height 50, 50 - 20 = 30 exceeds 16, so myY
                        // grows by 30.
                        if (ctype == "N")
                        {
                            if (mX + qPicLbl.Width > myXMax)
                            {
                                mX = myX;
                                myY = myY + myStep;
                            }
                            qPicLbl.Location = new Point(mX, myY);
                            if (qPicLbl.Height - myStep > 0.8 * myStep)
                            {
                                myY = myY + qPicLbl.Height - myStep;
                            }
                            mX = qPicLbl.Location.X + qPicLbl.Width;
                            TypePanel.Controls.Add(qPicLbl);
                        }
                        else//M单独一行
                        {
                            // Any other type puts the picture on its own line: M centres it and
                            // then shifts it 50 left, the rest indent it 20 from myX, and a
                            // position that is negative or would overflow is reset to 0.
                            mX = myX;
                            myY = myY + myStep;
                            int mX2 = mX + 20;
                            if (ctype == "M")
                            {
                                mX2 = (myXMax - qPicLbl.Width) / 2 - 50;
                            }
                            if ((mX2 + qPicLbl.Width > myXMax) || mX2 < 0)
                            {
                                mX2 = 0;
                            }
                            qPicLbl.Location = new Point(mX2, myY);
                            // The three characters starting at the code's last character are
                            // searched for a ◎ after it; if one follows, Y advances by height
                            // minus half a step, since that ◎ adds a step of its own, otherwise by
                            // height plus half a step.
                            if (txtLines.Substring(i + 7, 3).IndexOf("◎") > 0)
                            {
                                myY = myY + qPicLbl.Height - myStep / 2;
                            }
                            else
                            {
                                myY = myY + qPicLbl.Height + myStep / 2;
                            }
                            TypePanel.Controls.Add(qPicLbl);
                        }
                        qPicLbl.Visible = true;

                        // Only € and ‰ pictures are clickable: the code goes in Tag, and
                        // videoPicLbl_Click passes it to PlayVideoFile.
                        if (s == "€" || s == "‰")
                        {
                            qPicLbl.Cursor = System.Windows.Forms.Cursors.Hand;
                            PathHelper.EnsureLocalFile(code, qClass, 0);
                            qPicLbl.Tag = code;
                            qPicLbl.Click += new System.EventHandler(videoPicLbl_Click);
                        }
                        // i moves to the code's last character and up to two following spaces are
                        // skipped, so the loop's increment lands on the next real character.
                        i = i + 1 + 6;
                        if (txtLines.Substring(i + 1, 1) == " ") { i++; }//跳过空格
                        if (txtLines.Substring(i + 1, 1) == " ") { i++; }
                        break;
                    case "〓":
                        //〓[40259e] 下载文件(绝对路径)<\Itexam\wky.exe>
                        string showStr = StringHelper.faz(txtLines.Substring(i), "〓[", "]<");
                        string showStr2 = showStr;
                        string showType = StringHelper.far(showStr2, 2);
                        if (showType.IndexOf("#") == 0 || (showType.IndexOf("¤") == 0))
                        {
                            showStr2 = StringHelper.fay(showStr, 2);
                        }
                        string pathStr = StringHelper.faz(txtLines.Substring(i), "]<", ">");
                        string pathStr2 = pathStr;
                        // The link target is the relative path joined to a directory derived from
                        // the current question's directory with StringHelper.fba; it is stored in
                        // Tag for linkLbl1_LinkClicked.
                        pathStr2 = StringHelper.fba(AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()].GetDirectory().Replace("\\\\", "\\"), '\\') + "\\" + pathStr2; 
                        LinkLabel lbl = new LinkLabel();
                        lbl.AutoSize = true;
                        lbl.BackColor = Color.Transparent;
                        lbl.Font = new Font(AppConfig.GetFontFamily(), AppConfig.GetFontSize(), FontStyle.Regular);
                        lbl.Text = showStr2;
                        lbl.Tag = pathStr2;
                        // Placement has # and ¤ forms: R right-aligns and M centres using an
                        // estimate of 15 pixels per character, both on their own line with a step
                        // before and after; N continues the current line; anything else also gets
                        // a line of its own.
                        if (showType == "#R" || (showType == "¤R"))
                        {
                            mX = myX;
                            myY = myY + myStep;
                            lbl.Location = new Point(myXMax - showStr2.Length * 15 - 2 * myX, myY);
                            myY = myY + myStep;
                        }
                        else if (showType == "#M" || (showType == "¤M"))
                        {
                            mX = myX;
                            myY = myY + myStep;
                            lbl.Location = new Point((myXMax - showStr2.Length * 15) / 2 - myX, myY);
                            myY = myY + myStep;
                        }
                        else if (showType == "#N" || (showType == "¤N"))
                        {
                            lbl.Location = new Point(mX, myY);
                            mX = mX + lbl.Width + 2;
                        }
                        else
                        {
                            mX = myX;
                            myY = myY + myStep;
                            lbl.Location = new Point(mX, myY);
                            myY = myY + myStep;
                        }
                        //checkbox
                        if (showType.IndexOf("¤") == 0)
                        {
                            // ¤ types add a picture at the link's position, loaded by a code taken
                            // from the label text with StringHelper.far, and the label text is
                            // rebuilt with two leading spaces.
                            PictureBox checkbox = new PictureBox();
                            checkbox.SizeMode = PictureBoxSizeMode.AutoSize;
                            string fpath2= PathHelper.EnsureLocalFile(StringHelper.far(showStr2,6), qClass, 0);
                            checkbox.Image = (Image)AppConfig.GetPic(StringHelper.far(showStr2, 6), fpath2, ".rar");
                            checkbox.Location = lbl.Location;
                            lbl.AutoSize = false;
                            lbl.Text = "  " + StringHelper.fay(showStr2, 6);
                            TypePanel.Controls.Add(checkbox);
                        }
                        lbl.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLbl1_LinkClicked);
                        TypePanel.Controls.Add(lbl);
                        // i then skips past the link by the lengths of showStr and this
                        // re-extracted pathStr plus 5, before the loop's own increment.
                        pathStr = StringHelper.faz(txtLines.Substring(i), "]<", "■");
                        i += showStr.Length + pathStr.Length + 5;
                        break;
                    // Plain text: one Label grows a character at a time until it would pass
                    // myXMax, the text ends, or a marker character comes next; when X is already
                    // at or past myXMax it wraps to a new line first.
                    default:
                        if (mX >= myXMax)
                        {
                            mX = myX;
                            myY = myY + myStep;
                        }
                        Label newLbl = new Label();
                        newLbl.Location = new Point(mX, myY);
                        newLbl.AutoSize = true;
                        newLbl.BackColor = System.Drawing.Color.Transparent;
                        TypePanel.Controls.Add(newLbl);
                        j = i;
                        // Colour depends only on the label's first character: √ gives rightColor,
                        // × gives errColor, and other text stays black except in mode 1, where
                        // errColor is the FromArgb(1, 2, 3) value and rightColor is used.
                        Color foreLblColor = System.Drawing.Color.Black;
                        do
                        {
                            i++;
                            s = txtLines.Substring(i, 1);
                            newLbl.Text = txtLines.Substring(j, i - j);

                            // When the next character is in AppConfig.SuperscriptDigits the whole
                            // label switches to Constantia; the font is reset on every step, so
                            // the last character looked at decides it.
                            if (AppConfig.SuperscriptDigits.IndexOf(s)>=0)
                            {
                                newLbl.Font = new Font("Constantia", AppConfig.GetFontSize(), FontStyle.Regular);
                            }
                            else
                            {
                                newLbl.Font = new Font(AppConfig.GetFontFamily(), AppConfig.GetFontSize(), FontStyle.Regular);
                            }
                            if (newLbl.Text.Substring(0, 1) == "√")
                                foreLblColor = rightColor;
                            else if (newLbl.Text.Substring(0, 1) == "×")
                                foreLblColor = errColor;
                            else if(errColor == Color.FromArgb(1, 2, 3))
                                foreLblColor = rightColor;
                            newLbl.ForeColor = foreLblColor;
                            // A marker character ends the label without being added to it.
                            if ("◎¤€‰〓".IndexOf(s) >= 0)
                                break;
                        }
                        while (mX + newLbl.Size.Width <= myXMax && i < tLen);
                        // Stepping back one lets the for loop's increment return to the character
                        // that stopped the label, so markers reach their own case and wrapped text
                        // continues in a new label.
                        i = i - 1;
                        newLbl.Visible = true;
                        mX = mX + newLbl.Size.Width;
                        break;
                }
            }
            // The returned value is one step below the last line, where the next block of content
            // can start.
            return myY + myStep;
        }

        /// <summary>
        /// Opens a link's Tag path: endings jpg, png and gif in any letter case show in
        /// PictureViewForm as a modal dialog, and everything else goes to Process.Start, which
        /// passes it to the shell.
        /// </summary>
        private static void linkLbl1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string vPath = ((LinkLabel)sender).Tag.ToString();            
            string fileExt=StringHelper.fat(vPath, 3).ToLower();
            if (fileExt== "jpg" || fileExt == "png" || fileExt == "gif")
            {
                PictureViewForm y = new PictureViewForm(vPath);
                y.ShowDialog();
            }
            else
            {
                System.Diagnostics.Process.Start(vPath);
            }
        }

        /// <summary>
        /// Opens the exam's working file or program for qMsg; sOpenFile "0" does nothing, and
        /// branches that cannot start a program fall back to opening workDir in Explorer. Progress
        /// is logged to openfile.txt in the startup folder.
        /// </summary>
        public void OpenExamFile(ExamSettings qMsg, string sOpenFile)
        {
            if (sOpenFile == "0")
                return;
            string workDir = qMsg.GetDirectory();
            string fileClass = qMsg.qClass;
            // Here fileExt holds a program path, starting with the trimmed tooltip; later steps
            // replace it with other paths.
            string fileExt = qMsg.GetTooltip().Trim();
            string openFileName = qMsg.oMainFileName;

            FileHelper.WriteLog(Application.StartupPath + "\\openfile.txt", "exeName=？ ", fileExt + "_" + openFileName, "", "");
            // Mode 2 for classes not starting with N or M, and mode 3 for any class, set fileExt
            // to "W"; at one character it fails the length test below, so the working folder is
            // opened instead of a program.
            if ((sOpenFile == "2" && fileClass.Substring(0, 1) != "N"  && fileClass.Substring(0, 1) != "M") || sOpenFile == "3")
            {
                fileExt = "W";
            }
            try
            {
                FileHelper.WriteLog(Application.StartupPath + "\\openfile.txt", "open=2 ", fileExt + "_" + openFileName, "", "");
                // Paths of 4 characters or more are tried as programs. A missing one is replaced
                // by the first line of <qClass>exepath.txt, after classes starting with N, M, O or
                // V set the row count to 1 and copy their special file list.
                if (fileExt.Length > 3)
                {
                    if (!System.IO.File.Exists(fileExt))
                    {
                        if (fileClass.Substring(0, 1) == "N" || fileClass.Substring(0, 1) == "M" || fileClass.Substring(0, 1) == "O" || fileClass.Substring(0, 1) == "V")
                        {
                            AppConfig.SetRowCount(1);
                            new QuestionCatalog().copySpecialFileList(QuestionCatalog.FindQuestionClass(fileClass));
                        }
                        fileExt = FileHelper.ReadFirstLine(Application.StartupPath + "\\" + qMsg.qClass + "exepath.txt", "GB2312");
                    }
                    // When the file name has a dot after its first character, the program is
                    // started with that quoted file from the question directory, but only when
                    // both exist.
                    if (openFileName.IndexOf(".") > 0)
                    {
                        string openFileStr = qMsg.GetDirectory() + openFileName;
                        if (System.IO.File.Exists(openFileStr) && System.IO.File.Exists(fileExt))
                        {
                            System.Diagnostics.Process.Start("\"" + fileExt + "\"", "\"" + openFileStr + "\"");
                        }
                        else
                        {
                            new FileHelper().OpenFolderInExplorer(workDir);
                            FileHelper.WriteLog(Application.StartupPath + "\\openfile.txt", "openG2", fileExt + "_" + openFileName, "", "");
                        }
                    }
                    else if (System.IO.File.Exists(fileExt))
                    {
                        System.Diagnostics.Process.Start(fileExt);
                        FileHelper.WriteLog(Application.StartupPath + "\\openfile.txt", "open<30", fileExt + "_" + openFileName, "", "");
                    }
                    else
                    {
                        // Last try in this branch: a program with the tooltip's file name inside
                        // the startup folder.
                        string fileExeName = System.IO.Path.GetFileName(qMsg.GetTooltip().Trim());
                        fileExt = Application.StartupPath + "\\" + fileExeName;
                        FileHelper.WriteLog(Application.StartupPath + "\\openfile.txt", "open<42", fileExt + "_" + openFileName, "", "");
                        if (System.IO.File.Exists(fileExt))
                        {                            
                            System.Diagnostics.Process.Start(fileExt);
                            FileHelper.WriteLog(Application.StartupPath + "\\openfile.txt", "open<33", fileExt + "_" + openFileName, "", "");
                        }
                        else
                        {
                            new FileHelper().OpenFolderInExplorer(workDir);
                            FileHelper.WriteLog(Application.StartupPath + "\\openfile.txt", "open<31", fileExt + "_" + openFileName, "", "");
                        }
                    }
                }
                else
                {
                    new FileHelper().OpenFolderInExplorer(workDir);
                    FileHelper.WriteLog(Application.StartupPath + "\\openfile.txt", "open<32", fileExt + "_" + openFileName, "", "");
                }
            }
            catch(Exception e)
            {
                // Any exception leads to a second attempt with the class's target directory as a
                // program, or with the path from ResolveExecutable when that is not empty; on
                // success that path is saved with SaveExecutablePath.
                FileHelper.WriteLog(Application.StartupPath + "\\openfile.txt", "open1", e.Message, "", "");
                ClassSettings fd = QuestionCatalog.FindQuestionClass(qMsg.qClass);
                string appPath = fd.GetTargetDir();
                string appPath2 = new QuestionCatalog().ResolveExecutable(qMsg.qClass); ;
                if (appPath2 != "")
                    appPath = appPath2;
                try
                {
                    fileExt = appPath.Trim();
                    System.Diagnostics.Process.Start(fileExt);
                    new QuestionCatalog().SaveExecutablePath(fd.qClass, fileExt);
                }
                catch (Exception e1)
                {
                    FileHelper.WriteLog(Application.StartupPath + "\\openfile.txt", "open2", e1.Message, "", "");
                    // If that also fails and 263000.exe exists in the startup folder, the user is
                    // told the software may not be installed and that program is started;
                    // otherwise the working folder opens.
                    string myInstallPath = Application.StartupPath + "\\263000.exe";
                    if (System.IO.File.Exists(myInstallPath))
                    {
                        MessageBox.Show("好像打不开，可能是没有安装" + fd.GetNotes() + "!\r\n请仔细观看下载安装" + fd.GetNotes() + "的视频！");
                        System.Diagnostics.Process.Start(myInstallPath);
                    }
                    else
                    {
                        new FileHelper().OpenFolderInExplorer(workDir);
                    }
                }
            }
        }

        /// <summary>
        /// Counts questions whose GetPageSize() is above zero, the same test StyleQuestionButton
        /// uses to pick its image.
        /// </summary>
        public static int CountAnsweredItems()
        {
            int jj = 0;
            foreach (ExamSettings fg in AppConfig.GetQuestions())
            {
                if (fg.GetPageSize() > 0)
                    jj++;
            }
            return jj;
        }

        /// <summary>
        /// 多客户端考试时开始保存，从服务器返回入考时间
        /// </summary>
        public void BeginExamRecord(string qMemo)
        {
            // Only app classes 1 and 3 keep a session record; it starts with score 0, state 开始考试
            // and a start time from StringHelper.fcz, commas are removed from the user and PC
            // names, and it is passed to ExamRecordExporter.GetRecordPosition. SubmitExam later
            // updates this same session object.
            if (AppConfig.GetAppClass() == 1 || (AppConfig.GetAppClass() == 3))
            {
                AppConfig.SetSessions(new ExamSession()
                {
                    userNo = AppConfig.GetProfile().userNo,
                    userName = AppConfig.GetProfile().userName.Replace(",", ""),
                    userClass = AppConfig.GetProfile().userClass,
                    userMemo = "0",
                    pcName = AppConfig.GetPcRecord().pcName.Replace(",", ""),
                    pcIP = AppConfig.GetPcRecord().pcIP,
                    starttime = new StringHelper().fcz(),
                    overtime = "",
                    state = "开始考试",
                    ques = AppConfig.GetExamInfo().eName,
                    score = "0",
                    memo = qMemo,
                    scorelist = ""
                });
                ExamRecordExporter.GetRecordPosition(AppConfig.GetSessions());
            }
        }

        /// <summary>
        /// 多客户端考试时，交卷.
        /// 返回多客户端用户记录的修改数量
        /// </summary>
        public int SubmitExam()
        {
            // r1 starts at 1 and is only replaced by the exporter's result for app classes 1 and
            // 3; class 3 also runs the online submission block below.
            int r1 = 1;
            if (AppConfig.GetAppClass() == 1 || AppConfig.GetAppClass() == 3)//单考试模式    
            {
                AppConfig.GetSessions().overtime = new StringHelper().fcz();
                AppConfig.GetSessions().state = "已交卷";
                // Modes pEba and 0 rebuild the score list with GetJiLu every time; other modes
                // reuse the header text and build it with GetJiLu only when it is shorter than 5
                // characters.
                if (AppConfig.GetDisplayMode() == ExamMode.pEba || (int)AppConfig.GetDisplayMode() == 0)
                    AppConfig.GetSessions().scorelist = GetJiLu();
                else//练习
                {
                    if (AppConfig.GetHeaderText() == "" || AppConfig.GetHeaderText().Length < 5)
                    {
                        AppConfig.SetHeaderText(GetJiLu());
                    }
                    AppConfig.GetSessions().scorelist = AppConfig.GetHeaderText();
                }
                // Scores are formatted with 0.##, so 87.5 stays 87.5 and 90 becomes 90.
                AppConfig.GetSessions().score = AppConfig.GetTotalScore().ToString("0.##");
                AppConfig.GetSessions().userMemo = AppConfig.GetExamInfo().eLastScore.ToString("0.##");
                r1 = ExamRecordExporter.GetRecordPosition(AppConfig.GetSessions());
            }
            if (AppConfig.GetAppClass() == 0 || AppConfig.GetAppClass() == 3)
            {
                // Online submission needs a registered PC, a column count of 0 and auto in the
                // first line of the submit file; the column count is set to 1 afterwards, so later
                // calls skip it until the count is reset.
                if (AppConfig.GetPcRecord().pcIsReg >= 1 && AppConfig.GetColumnCount() == 0 && (FileHelper.ReadFirstLine(new AppFilePaths().GetSubmitPath(), "GB2312").IndexOf("auto") >= 0))
                {
                    string cType = "Exam";
                    // cType names the kind of test and carries a 1-based page number; in mode 0 it
                    // joins Unit, a part of the first question's class and the page number modulo
                    // 1000, so page index 4 gives the suffix -5.
                    if ((int)AppConfig.GetDisplayMode() == 0)
                    {
                        cType = "Unit" + StringHelper.far(AppConfig.GetQuestions()[0].qClass, 1) + "-" + (AppConfig.GetPageIndex() + 1) % 1000; 
                    }
                    else if (AppConfig.GetDisplayMode() == ExamMode.pEba)
                        cType = "Moni" + (AppConfig.GetPageIndex() + 1);
                    else if (AppConfig.GetDisplayMode() == ExamMode.pEbb)
                        cType = "Exam" + (AppConfig.GetPageIndex() + 1);
                    else if (AppConfig.GetDisplayMode() == ExamMode.pEbc)
                        cType="ExamSelf";
                    else
                        cType = "Else" + (AppConfig.GetPageIndex() + 1);
                    string pcNumZcm = AppConfig.GetPcRecord().pcNumZcm;
                    // When BuildDigitSummary of the registration code starts with the product
                    // code, the machine key is appended to the code sent.
                    if (new ActivationChecker().BuildDigitSummary(AppConfig.GetPcRecord().pcNumZcm).IndexOf(AppConfig.GetProductCode()) == 0)
                    {
                        pcNumZcm = AppConfig.GetPcRecord().pcNumZcm + new ActivationChecker().ReadMachineKey();
                    }
                    // The score sent is StringHelper.fck of the total, or of the last score in
                    // modes pEba and 0, multiplied by 100 and converted to an integer: a value of
                    // 87.5 is sent as 8750.
                    double score100 = StringHelper.fck(AppConfig.GetTotalScore());
                    if (AppConfig.GetDisplayMode() == ExamMode.pEba || (int)AppConfig.GetDisplayMode() == 0)
                        score100 = StringHelper.fck(AppConfig.GetExamInfo().eLastScore);
                    string strScore100 = Convert.ToInt32(score100 * 100).ToString();
                    // The submission URL joins the registration code, cType and score with
                    // underscores; the form is shown and hidden straight away.
                    WebBrowseForm am9=new WebBrowseForm(AppConfig.GetAltHomeUrl() + "User/submitscore/" + pcNumZcm + "_" + cType + "_" + strScore100);
                    am9.Show();
                    am9.Hide();
                    AppConfig.SetColumnCount(1);
                }
            }
            return r1;
        }
        /// <summary>
        /// 用于得分记录,保存至本机,练习时与服务器无关
        /// </summary>
        private string GetJiLu()
        {
            // aa collects class subtotals and bb every single score. Questions are grouped by runs
            // of equal qClass in list order: classes A, A, B with scores 2, 3, 5 give "A 5,B
            // 5||2,3,5,". A class that comes back after another class starts a new subtotal, and
            // the list must hold at least one question.
            StringBuilder aa = new StringBuilder();
            StringBuilder bb = new StringBuilder();
            double classScore = 0;
            string  tClass = AppConfig.GetQuestions()[0].qClass;
            for (int i = 0; i < AppConfig.GetQuestions().Count; i++)
            {
                if (AppConfig.GetQuestions()[i].qClass == tClass)
                {
                    classScore += AppConfig.GetQuestions()[i].GetScore();
                }
                else
                {
                    aa.Append(tClass);
                    aa.Append(" ");
                    aa.Append(classScore.ToString("0.##"));
                    aa.Append(",");
                    classScore = AppConfig.GetQuestions()[i].GetScore();
                    tClass = AppConfig.GetQuestions()[i].qClass;
                }
                bb.Append(AppConfig.GetQuestions()[i].GetScore().ToString("0.##"));
                bb.Append(",");
            }
            aa.Append(tClass);
            aa.Append(" ");
            aa.Append(classScore.ToString("0.##"));
            aa.Append("||");
            aa.Append(bb.ToString());            
            // The result also becomes the header text, but only while the header is still empty.
            if (AppConfig.GetHeaderText() == "")
            {
                AppConfig.SetHeaderText(aa.ToString());
            }
            return aa.ToString();
        }
        /// <summary>
        /// 保存最近用时、得分到本地数据表file_ass
        /// </summary>
        public void SaveLastScore()
        {
            // A total below -0.05 is replaced by the exam's last score before saving.
            if (AppConfig.GetTotalScore() < -0.05)//空格提交时为-1
                AppConfig.SetTotalScore(AppConfig.GetExamInfo().eLastScore);            
            // Loads the stored summary for this exam, sets the last time and score, raises the
            // best score when it is beaten, counts one more attempt, saves it and publishes it
            // through SetCategories.
            ExerciseSummary MyScore = ScoreStore.LoadScore(AppConfig.GetExamInfo().eNoString);
            MyScore.eLastTime = new StringHelper().fcz();
            MyScore.eLastScore = AppConfig.GetExamInfo().eLastScore;
            if (MyScore.eLastScore > MyScore.eGoodScore)
                MyScore.eGoodScore = MyScore.eLastScore;
            MyScore.eDoTimes = MyScore.eDoTimes + 1;
            new ScoreStore().SaveScore(MyScore);
            AppConfig.SetCategories(MyScore);
        }
        /// <summary>
        /// 从可显示历史的答案窗体得到原题查看
        /// </summary>        
        public Form FindOpenForm(String calledName)
        {
            // The placeholder form keeps the name test below working when nothing matches; the
            // first open form with that Name is returned, otherwise null.
            Form findedFm = new Form();
            foreach (Form fm in Application.OpenForms)
            {
                if (fm.Name == calledName)
                {
                    findedFm = fm;
                    break;
                }
            }
            if (findedFm.Name != calledName)
                return null;
            return findedFm;
        }
        public void CloseForm(String calledName)
        {
            // Closes the first open form with that name; any error while closing is ignored.
            try
            {
                Form cf2 = FindOpenForm(calledName);
                if (cf2 != null)
                {
                    cf2.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// 播放视频
        /// </summary>
        public static void PlayVideo(string vCode, string vClass)
        {
            // Fetches the video with FileDownloader and then plays it from the local archive.
            FileDownloader.DownloadFile(vCode, vClass, 0);
            PlayVideoFile(vCode, vClass);
        }

        /// <summary>
        /// Returns 1 when something was started or a message shown, 0 when the local archive does
        /// not exist, and -1 on failure. vidfile.txt in the working directory is overwritten with
        /// progress details along the way.
        /// </summary>
        public static int PlayVideoFile(string vCode, string qClass)
        {
            string vidFile = "vidfile.txt";
            try
            {
                // LoadPlayerPath gives either a mode word, net or ewm, or a player program path
                // used further down. In those two modes, with a class of 3 or more characters, the
                // video URL is opened through the shell for net or shown in VideoPromptForm for
                // ewm; shorter classes go on to local playback.
                string netMode = new AppFilePaths().LoadPlayerPath();
                if (netMode == "net" || netMode == "ewm")
                {
                    if (qClass.Length >= 3)
                    {
                        string at = AppConfig.GetVideoUrl() + qClass + "/" + vCode;
                        if (netMode == "net")
                        {
                            System.Diagnostics.Process.Start(at);
                        }
                        else
                        {
                            VideoPromptForm et1 = new VideoPromptForm(at);
                            et1.Show();
                        }
                        return 1;
                    }
                }
                string tempClass = qClass;               
                FileHelper.WriteTextFile(vidFile, AppConfig.GetQuestionIndex().ToString(), "GB2312");
                string vPath = ExamFilePaths.BuildArchivePath(vCode,tempClass);

                FileHelper.WriteTextFile(vidFile, AppConfig.GetQuestionIndex().ToString() + vPath + tempClass, "GB2312");
                if (System.IO.File.Exists(vPath))
                {
                    // The file's leading bytes, as hex, decide how it is played; each kind is
                    // copied into the videos folder under vCode with a matching extension before
                    // starting.
                    string head20 = FileHelper.ReadFileHeaderHex(vPath);
                    string exefile = Application.StartupPath + "\\videos\\" + vCode + ".exe";
                    string lxefile = Application.StartupPath + "\\videos\\" + vCode + ".lxe";
                    string mp4File = Application.StartupPath + "\\videos\\" + vCode + ".mp4";
                    string swfFile = Application.StartupPath + "\\videos\\" + vCode + ".swf";
                    string swfPlayer = Application.StartupPath + "\\SAFlashPlayer.exe";
                    string playExe = Application.StartupPath + "\\Play.exe";
                    // The first group is copied as mp4, or as mp3 for the two prefixes tested in
                    // the inner condition, then played with the configured player when netMode
                    // names an existing file, otherwise through the shell.
                    if (head20.IndexOf("66747970") == 8 || head20.IndexOf("4944330400000000") == 0 || head20.IndexOf("FFF360C0") == 0)
                    {
                        if(head20.IndexOf("4944330400000000") == 0 || head20.IndexOf("FFF360C0") == 0)
                        {
                            mp4File = Application.StartupPath + "\\videos\\" + vCode + ".mp3";
                        }
                        // The copy is skipped only when the target exists and is locked, so a file
                        // held open by a running player is reused rather than overwritten.
                        if (!System.IO.File.Exists(mp4File) || (!FileHelper.IsFileLocked(mp4File)))
                        {
                            FileHelper.CopyFile(vPath, mp4File, true);
                        }
                        try
                        {
                            if (System.IO.File.Exists(netMode))
                            {
                                System.Diagnostics.Process.Start("\"" + netMode + "\"", "\"" + mp4File + "\"");
                                FileHelper.WriteTextFile(vidFile, "\"" + netMode + "\"" + mp4File, "GB2312");
                                return 1;
                            }
                            else
                            {
                                System.Diagnostics.Process.Start(mp4File);
                                FileHelper.WriteTextFile(vidFile, mp4File, "GB2312");
                                return 1;
                            }
                        }
                        catch (Exception e)
                        {
                            // When playback cannot start, the user is sent to the download page
                            // and a test mp4 is copied to the desktop so an open-with choice can
                            // be tried.
                            MessageBox.Show("您的电脑可能没有安装视频播放器，进入网站下载安装！\r\n如果有播放软件，请在桌面上右击 “mp4视频测试文件”，选打开方式");
                            System.Diagnostics.Process.Start(AppConfig.GetHomeUrl() + "Itexam/DownSoft/PLAY");
                            string desktopPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                            FileHelper.CopyFileToFolder(Application.StartupPath + "\\videos\\mp4视频测试文件.mp4", desktopPath, "");
                            FileHelper.WriteLog(Application.StartupPath + "\\errvideo.txt", "ShowVideo", "mp4" + e.Message, "", "");
                            return -1;
                        }
                    }
                    else if (head20.IndexOf("46575306") == 0 && System.IO.File.Exists(swfPlayer))
                    {
                        // This kind plays only when SAFlashPlayer.exe exists in the startup
                        // folder; otherwise it falls through to the later tests.
                        if (!System.IO.File.Exists(swfFile) || (!FileHelper.IsFileLocked(swfFile)))
                        {
                            FileHelper.CopyFile(vPath, swfFile, true);
                        }
                        try
                        {
                            System.Diagnostics.Process.Start(swfPlayer, "\"" + swfFile + "\"");
                            return 1;
                        }
                        catch (Exception e)
                        {
                            FileHelper.WriteLog(Application.StartupPath + "\\errvideo.txt", "ShowVideo", "swf" + e.Message, "", "");
                            return -1;
                        }
                    }
                    else if (head20.IndexOf("4D5A50") == 0)
                    {
                        // This kind is started as a program after copying; any exception from it
                        // reaches the outer catch.
                        if (!System.IO.File.Exists(exefile) || (!FileHelper.IsFileLocked(exefile)))
                        {
                            FileHelper.CopyFile(vPath, exefile, true); //新文件复盖更新
                        }
                        System.Diagnostics.Process.Start(exefile);
                        return 1;
                    }
                    else if (head20.IndexOf("789CECBD0F7C") == 0)
                    {
                        // This kind is copied as .lxe and opened with Play.exe from the startup
                        // folder.
                        if (!System.IO.File.Exists(lxefile) || (!FileHelper.IsFileLocked(lxefile)))
                        {
                            FileHelper.CopyFile(vPath, lxefile, true);
                        }
                        try
                        {
                            System.Diagnostics.Process.Start(playExe, "\"" + lxefile + "\"");
                            return 1;
                        }
                        catch (Exception e)
                        {
                            FileHelper.WriteLog(Application.StartupPath + "\\errvideo.txt", "ShowVideo", "lxe" + e.Message, "", "");
                            return -1;
                        }
                    }
                    else
                    {
                        // Unrecognised content shows a message and still returns 1.
                        MessageBox.Show("操作较易，无演示！");
                        return 1;
                    }
                }
                else
                {
                    // With no local archive, the file is requested through
                    // PathHelper.EnsureLocalFile and 0 tells the caller nothing was played.
                    PathHelper.EnsureLocalFile(vCode, qClass, 0);
                    return 0;
                }
            }
            catch (Exception e)
            {
                FileHelper.WriteLog(Application.StartupPath + "\\errvideo.txt", "ShowVideo", e.Message, "", "");
                return -1;
            }
        }


        private static void videoPicLbl_Click(object sender,System.EventArgs e)
        {
            // The picture's Tag holds the code RenderContent stored, and the class is always the
            // current question's, which is also what RenderContent used for pictures outside mode
            // 8.
            string vCode = ((PictureBox)sender).Tag.ToString();
            string qClass = AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()].qClass;
            PlayVideoFile(vCode,qClass); 
        }
    }
}

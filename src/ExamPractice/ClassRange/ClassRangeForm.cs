/*
 * Lets the user pick which question numbers of one question class to practise, either by ticking
 * rows in a grid of that class's questions or by typing number ranges, and saves the choice to the
 * class's range file. The constructor loads the class settings and binds the question list. Row
 * clicks preview a question and rebuild the selection from the ticked rows, and header clicks sort
 * the bound list in place and rebind it. lblSelfTno holds the current selection throughout, and OK
 * writes whatever it shows, so the last of ticking, verifying or "all" wins.
 */
using System;
using ClassConfig;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using FileIO;
using Models;
using Data;
using Study.Catalog;
using dn;
using ExamFiles;

namespace ExamPractice.ClassRange
{
    public class ClassRangeForm : Form
    {
        /// <summary>
        /// Bound to the grid and reordered in place by header clicks; it is null until
        /// LoadQuestions runs, which the header handler checks for.
        /// </summary>
        private List<Question2> questionList;
        /// <summary>
        /// Supplies the display name, the valid numbers used for verification and for "all", and
        /// the qClass key that names and prefixes the saved range file. If FindQuestionClass
        /// returns null, the constructor fails on the next line.
        /// </summary>
        private ClassSettings classSettings;
        private System.ComponentModel.IContainer components;
        private Label lblSelfTno;
        private DataGridView dGridQuesClassData;
        private TextBox txtCurQues;
        private Button btnCancel;
        private Label lblClassTxt;
        private Button btnOk;
        private Label lblClassName;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Button btnHand;
        private TextBox txtHandTno;
        private Label lblHandInfo;
        private Button btnAll;

        /// <summary>
        /// The incoming selection is shown after LoadQuestions and is not checked against the
        /// class. Since OK starts enabled, confirming at once saves it unchanged.
        /// </summary>
        public ClassRangeForm(String className, String selectedNumbers)
        {
            InitializeComponent();
            Icon = AppCore.AppConfig.GetIcon();
            classSettings = QuestionCatalog.FindQuestionClass(className);
            lblClassTxt.Text = "试题类型：" + classSettings.qCName;
            lblClassName.Text = className;
            IntPtr gridHandle = dGridQuesClassData.Handle; //先建好句柄：Mono 在建句柄时会重新绑定，丢掉已设好的列
            LoadQuestions(className);
            lblSelfTno.Text = selectedNumbers;
            txtHandTno.Text = lblSelfTno.Text;
        }

        /// <summary>
        /// Clearing DataSource before reassigning it forces the grid to rebuild its rows and
        /// generated columns, which is why SetupColumns must run afterwards.
        /// </summary>
        private void LoadQuestions(String className)
        {
            questionList = ItemLookup.GetItemList(className, "tea");
            dGridQuesClassData.DataSource = null;
            dGridQuesClassData.DataSource = questionList;
            SetupColumns();
        }

        /// <summary>
        /// Hides every column, then shows only the tick column, Number and qDescription. With Fill
        /// sizing, the visible weights 4, 5 and 40 split the width in proportion, so in the
        /// 395-pixel grid they get roughly 32, 40 and 322 pixels. Columns[name] returns null for a
        /// missing name, so the bound type must expose Number and qDescription.
        /// </summary>
        private void SetupColumns()
        {
            for (int i = 0; i < dGridQuesClassData.ColumnCount; i++)
            {
                dGridQuesClassData.Columns[i].Visible = false;

                // Programmatic sort mode makes header clicks raise ColumnHeaderMouseClick without
                // the grid sorting itself. Column 0 is skipped because it is the tick column once
                // one has been inserted.
                if (i > 0)
                {
                    dGridQuesClassData.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                }
            }

            dGridQuesClassData.Columns["Number"].Visible = true;
            dGridQuesClassData.Columns["Number"].FillWeight = 5f;
            dGridQuesClassData.Columns["Number"].HeaderText = "No";
            dGridQuesClassData.Columns["qDescription"].Visible = true;
            dGridQuesClassData.Columns["qDescription"].FillWeight = 40f;
            dGridQuesClassData.Columns["qDescription"].HeaderText = "待选试题（题库列表）";

            // Checking the first header stops repeated calls after a rebind from inserting a
            // second tick column while the earlier one still sits first.
            if (dGridQuesClassData.Columns[0].HeaderText != "选")
            {
                DataGridViewCheckBoxColumn checkColumn = new DataGridViewCheckBoxColumn();
                checkColumn.HeaderText = "选";
                checkColumn.Name = "IsChecked";
                checkColumn.TrueValue = true;
                checkColumn.FalseValue = false;
                checkColumn.DataPropertyName = "IsChecked";
                dGridQuesClassData.Columns.Insert(0, checkColumn);
            }

            dGridQuesClassData.Columns[0].Visible = true;
            dGridQuesClassData.Columns[0].FillWeight = 4f;
            dGridQuesClassData.PerformLayout(); //Mono 隐藏列后不重算填充列宽
        }

        /// <summary>
        /// Toggles the tick on the clicked row and previews its question, then rebuilds the
        /// selection text from every ticked row in grid order. For example, ticked numbers 3, 7 and
        /// 12 give "3,7,12," and the trailing comma is trimmed to "3,7,12". The rebuild also runs
        /// for header clicks, and it replaces any list set by manual entry or by the all button.
        /// </summary>
        private void DGridQuesClassData_CellClick(Object sender, DataGridViewCellEventArgs args)
        {
            DataGridView grid = (DataGridView)sender;
            StringBuilder selected;

            // RowIndex -1 is the header row and ColumnIndex -1 is the row header, so only data
            // cells toggle a tick.
            if (args.RowIndex >= 0 && args.ColumnIndex != -1)
            {
                int number = StringHelper.ToInt(grid.Rows[args.RowIndex].Cells["Number"].Value);
                ShowQuestion(lblClassName.Text, number);

                // EditedFormattedValue is read rather than Value, so an uncommitted edit in the
                // cell counts as its current state.
                if ((Boolean)dGridQuesClassData.Rows[args.RowIndex].Cells[0].EditedFormattedValue)
                {
                    dGridQuesClassData.Rows[args.RowIndex].Cells[0].Value = false;
                }
                else
                {
                    dGridQuesClassData.Rows[args.RowIndex].Cells[0].Value = true;
                }
            }

            selected = new StringBuilder();

            for (int row = 0; row < dGridQuesClassData.RowCount; row++)
            {
                if ((Boolean)dGridQuesClassData.Rows[row].Cells[0].EditedFormattedValue)
                {
                    selected.Append(dGridQuesClassData.Rows[row].Cells["Number"].Value + ",");
                }
            }

            lblSelfTno.Text = StringHelper.TrimEndChar(selected.ToString(), ',');
        }

        /// <summary>
        /// A number of zero or below shows a hint instead of a question; otherwise the question is
        /// fetched by class and number.
        /// </summary>
        private void ShowQuestion(String className, int number)
        {
            if (number > 0)
            {
                Question2 question = ItemLookup.GetItemByKey(className, number);
                String text = "";

                // Special classes show only the title; other classes put the description on a line
                // above it.
                if (!QuestionCatalog.IsSpecialClass(className))
                {
                    text = question.qDescription + "\r\n" + question.qTitle;
                }
                else
                {
                    text = question.qTitle;
                }

                // The ◎ mark in stored text acts as a line separator and becomes a Windows line
                // break.
                txtCurQues.Text = text.Replace("◎", "\r\n");
            }
            else
            {
                txtCurQues.Text = "还未选择试题，或者选题不止一个（请自行在右边点击预览）";
            }
        }

        /// <summary>
        /// Each click sorts ascending again, using an in-place exchange sort over all pairs. This
        /// takes n(n-1)/2 comparisons and does not keep equal items in their earlier order. The
        /// description sort uses culture-sensitive String.Compare. A List raises no change
        /// notifications, so the grid is rebound to show the new order and SetupColumns restores
        /// the layout; clicks on any other header only rebind.
        /// </summary>
        private void DGridQuesClassData_ColumnHeaderMouseClick(Object sender, DataGridViewCellMouseEventArgs args)
        {
            if (questionList == null)
            {
                return;
            }

            String header = dGridQuesClassData.Columns[args.ColumnIndex].HeaderText;

            // The sort is chosen by a substring of the header text set in SetupColumns, so
            // renaming those headers changes which sort runs.
            if (header.IndexOf("No") >= 0)
            {
                for (int i = 0; i < questionList.Count; i++)
                {
                    for (int j = i + 1; j < questionList.Count; j++)
                    {
                        if (questionList[j].Number < questionList[i].Number)
                        {
                            Question2 swap = questionList[j];
                            questionList[j] = questionList[i];
                            questionList[i] = swap;
                        }
                    }
                }
            }
            else if (header.IndexOf("待选试题") >= 0)
            {
                for (int i = 0; i < questionList.Count; i++)
                {
                    for (int j = i + 1; j < questionList.Count; j++)
                    {
                        if (String.Compare(questionList[j].qDescription, questionList[i].qDescription) < 0)
                        {
                            Question2 swap = questionList[j];
                            questionList[j] = questionList[i];
                            questionList[i] = swap;
                        }
                    }
                }
            }

            dGridQuesClassData.DataSource = null;
            dGridQuesClassData.DataSource = questionList;
            SetupColumns();
        }

        /// <summary>
        /// The button's text is its state. From the initial text, a click shows the entry box and
        /// hint and switches to the verify text. From the verify text, a click checks each parsed
        /// number against the class's valid numbers, and OK stays disabled until a check passes.
        /// </summary>
        private void BtnHand_Click(Object sender, EventArgs args)
        {
            if (btnHand.Text == "验证题号")
            {
                btnHand.Text = "手动填写";
                btnOk.Enabled = false;
                // The first number not in the class stops the check, names that number and
                // restores the verify text so the user can edit and retry. An empty parse result
                // passes, because there is nothing to check.
                List<int> numbers = StringHelper.ParseNumberRange(txtHandTno.Text);

                foreach (int number in numbers)
                {
                    if (!classSettings.GetChoices().Contains(number))
                    {
                        lblHandInfo.Text = classSettings.qCName + "中没有这个题号：" + number + "！修改后可以再次点击“验证题号”";
                        btnHand.Text = "验证题号";
                        btnOk.Enabled = false;
                        return;
                    }
                }

                // On success the selection is replaced by the list re-formatted from the parsed
                // numbers. The button keeps its initial text, so a further click only returns it
                // to the verify state.
                lblSelfTno.Text = StringHelper.FormatNumberRange(numbers);
                lblHandInfo.Text = classSettings.qCName + "全部试题检测通过！";
                btnOk.Enabled = true;
            }
            else
            {
                btnHand.Text = "验证题号";
                txtHandTno.Visible = true;
                lblHandInfo.Visible = true;
                btnOk.Enabled = false;
            }
        }

        /// <summary>
        /// Takes every valid number of the class, so OK is enabled without verification.
        /// </summary>
        private void BtnAll_Click(Object sender, EventArgs args)
        {
            txtHandTno.Text = StringHelper.FormatNumberRange(classSettings.GetChoices());
            lblSelfTno.Text = txtHandTno.Text;
            btnOk.Enabled = true;
        }

        private void BtnCancel_Click(Object sender, EventArgs args)
        {
            Close();
        }

        /// <summary>
        /// Writes one line to the class's range file, made of qClass, "-teaNo:" and the selection
        /// and encoded as GB2312. For qClass "A" and selection "1-5,13" the line is
        /// "A-teaNo:1-5,13".
        /// </summary>
        private void BtnOk_Click(Object sender, EventArgs args)
        {
            FileHelper.WriteTextFile(new ExamFilePaths().GetRangeFilePath(classSettings.qClass), classSettings.qClass + "-teaNo:" + lblSelfTno.Text, "GB2312");
            Close();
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
        /// The grid starts read-only, with whole-row selection and one row at a time. The entry box
        /// and its hint stay hidden until manual entry, and lblClassName stays hidden and only
        /// carries the class name for the preview lookup.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            this.lblSelfTno = new Label();
            this.dGridQuesClassData = new DataGridView();
            this.txtCurQues = new TextBox();
            this.btnCancel = new Button();
            this.lblClassTxt = new Label();
            this.btnOk = new Button();
            this.lblClassName = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.btnHand = new Button();
            this.txtHandTno = new TextBox();
            this.lblHandInfo = new Label();
            this.btnAll = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dGridQuesClassData)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSelfTno
            // 
            this.lblSelfTno.AutoSize = true;
            this.lblSelfTno.Location = new System.Drawing.Point(411, 380);
            this.lblSelfTno.Name = "lblSelfTno";
            this.lblSelfTno.Size = new System.Drawing.Size(89, 12);
            this.lblSelfTno.TabIndex = 34;
            this.lblSelfTno.Text = "已选题、题库No";
            // 
            // dGridQuesClassData
            // 
            this.dGridQuesClassData.AllowUserToAddRows = false;
            this.dGridQuesClassData.AllowUserToDeleteRows = false;
            alternatingStyle.Padding = new Padding(3, 0, 3, 0);
            this.dGridQuesClassData.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dGridQuesClassData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridQuesClassData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dGridQuesClassData.BackgroundColor = Color.White;
            this.dGridQuesClassData.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dGridQuesClassData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridQuesClassData.Dock = DockStyle.Left;
            this.dGridQuesClassData.GridColor = Color.CornflowerBlue;
            this.dGridQuesClassData.Location = new System.Drawing.Point(0, 0);
            this.dGridQuesClassData.Margin = new Padding(3, 4, 3, 4);
            this.dGridQuesClassData.MultiSelect = false;
            this.dGridQuesClassData.Name = "dGridQuesClassData";
            this.dGridQuesClassData.ReadOnly = true;
            this.dGridQuesClassData.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dGridQuesClassData.RowHeadersVisible = false;
            this.dGridQuesClassData.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsStyle.Padding = new Padding(3, 0, 3, 0);
            this.dGridQuesClassData.RowsDefaultCellStyle = rowsStyle;
            this.dGridQuesClassData.RowTemplate.Height = 23;
            this.dGridQuesClassData.ScrollBars = ScrollBars.Vertical;
            this.dGridQuesClassData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dGridQuesClassData.Size = new System.Drawing.Size(395, 620);
            this.dGridQuesClassData.TabIndex = 33;
            this.dGridQuesClassData.CellClick += new DataGridViewCellEventHandler(DGridQuesClassData_CellClick);
            this.dGridQuesClassData.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(DGridQuesClassData_ColumnHeaderMouseClick);
            // 
            // txtCurQues
            // 
            this.txtCurQues.BackColor = Color.White;
            this.txtCurQues.Location = new System.Drawing.Point(413, 48);
            this.txtCurQues.Multiline = true;
            this.txtCurQues.Name = "txtCurQues";
            this.txtCurQues.ReadOnly = true;
            this.txtCurQues.ScrollBars = ScrollBars.Vertical;
            this.txtCurQues.ShortcutsEnabled = false;
            this.txtCurQues.Size = new System.Drawing.Size(386, 131);
            this.txtCurQues.TabIndex = 35;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(702, 562);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 39);
            this.btnCancel.TabIndex = 37;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(BtnCancel_Click);
            // 
            // lblClassTxt
            // 
            this.lblClassTxt.AutoSize = true;
            this.lblClassTxt.Location = new System.Drawing.Point(411, 24);
            this.lblClassTxt.Name = "lblClassTxt";
            this.lblClassTxt.Size = new System.Drawing.Size(53, 12);
            this.lblClassTxt.TabIndex = 38;
            this.lblClassTxt.Text = "题目类型";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(612, 562);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 39);
            this.btnOk.TabIndex = 39;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(BtnOk_Click);
            // 
            // lblClassName
            // 
            this.lblClassName.AutoSize = true;
            this.lblClassName.Location = new System.Drawing.Point(470, 24);
            this.lblClassName.Name = "lblClassName";
            this.lblClassName.Size = new System.Drawing.Size(23, 12);
            this.lblClassName.TabIndex = 40;
            this.lblClassName.Text = "AHZ";
            this.lblClassName.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(411, 234);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(293, 12);
            this.label1.TabIndex = 41;
            this.label1.Text = "您可以从左边试题列表中选择，也自己可以手动填写。";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(411, 261);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 12);
            this.label2.TabIndex = 42;
            this.label2.Text = "手动填写示例：1-5,13,17-20";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Gray;
            this.label3.Location = new System.Drawing.Point(411, 295);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(281, 12);
            this.label3.TabIndex = 43;
            this.label3.Text = "连续的题号用减号连接，不连续的题号用逗号隔开。";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.Gray;
            this.label4.Location = new System.Drawing.Point(411, 319);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(377, 12);
            this.label4.TabIndex = 44;
            this.label4.Text = "上述例子表示选择了 1、2、3、4、5、13、17、18、19、20这几道题目";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(411, 352);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 45;
            this.label5.Text = "已选择题号：";
            // 
            // btnHand
            // 
            this.btnHand.Location = new System.Drawing.Point(522, 562);
            this.btnHand.Name = "btnHand";
            this.btnHand.Size = new System.Drawing.Size(85, 39);
            this.btnHand.TabIndex = 46;
            this.btnHand.Text = "手动填写";
            this.btnHand.UseVisualStyleBackColor = true;
            this.btnHand.Click += new EventHandler(BtnHand_Click);
            // 
            // txtHandTno
            // 
            this.txtHandTno.BackColor = Color.White;
            this.txtHandTno.Location = new System.Drawing.Point(413, 418);
            this.txtHandTno.Multiline = true;
            this.txtHandTno.Name = "txtHandTno";
            this.txtHandTno.ScrollBars = ScrollBars.Vertical;
            this.txtHandTno.ShortcutsEnabled = false;
            this.txtHandTno.Size = new System.Drawing.Size(386, 66);
            this.txtHandTno.TabIndex = 47;
            this.txtHandTno.Visible = false;
            // 
            // lblHandInfo
            // 
            this.lblHandInfo.AutoSize = true;
            this.lblHandInfo.ForeColor = Color.Red;
            this.lblHandInfo.Location = new System.Drawing.Point(411, 505);
            this.lblHandInfo.Name = "lblHandInfo";
            this.lblHandInfo.Size = new System.Drawing.Size(233, 12);
            this.lblHandInfo.TabIndex = 48;
            this.lblHandInfo.Text = "填写完成请先点一下“验证题号”再确定。";
            this.lblHandInfo.Visible = false;
            // 
            // btnAll
            // 
            this.btnAll.Location = new System.Drawing.Point(432, 562);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(85, 39);
            this.btnAll.TabIndex = 49;
            this.btnAll.Text = "全部";
            this.btnAll.UseVisualStyleBackColor = true;
            this.btnAll.Click += new EventHandler(BtnAll_Click);
            // 
            // FrmSubClassRange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 620);
            this.Controls.Add(this.btnAll);
            this.Controls.Add(this.lblHandInfo);
            this.Controls.Add(this.txtHandTno);
            this.Controls.Add(this.btnHand);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblClassName);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblClassTxt);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblSelfTno);
            this.Controls.Add(this.dGridQuesClassData);
            this.Controls.Add(this.txtCurQues);
            this.Name = "FrmSubClassRange";
            this.Text = "选择题目范围";
            ((System.ComponentModel.ISupportInitialize)(this.dGridQuesClassData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

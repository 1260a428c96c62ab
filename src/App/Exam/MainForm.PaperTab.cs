/*
 * Drives the exam-paper tab of the main form. The teacher picks a question type, ticks questions
 * in the bank grid and collects them as ExamItem rows in examItems, which backs examGrid2. Items
 * can be reordered, removed, edited in place or generated in bulk from a structure file, and
 * SaveExam then packs them into an ExerciseRecord through RecordStore. Picking a saved exam puts
 * its items back in the grid and its number in examNoBox, which SaveExam and SendExamPaper both
 * read. Controls carry state between handlers: payStatusLabel holds the chosen class, payPhoneBox
 * the ticked numbers, payBalanceLabel the clicked row's QuestionNo, and broadcastStarted marks
 * edits that have not been saved.
 */
namespace App.Exam
{
    using AppCore;
    using ce;
    using ClassConfig;
    using dn;
    using Data;
    using ExamFiles;
    using ExamModuleSettings;
    using Exercises;
    using FileIO;
    using Models;
    using App.Settings2;
    using Study.Catalog;
    using Study.Records;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shows the records returned by GetWrongRecords in currentPaperGrid, or an empty
        /// placeholder when there are none.
        /// </summary>
        private void LoadCurrentExam()
        {
            List<ExerciseRecord> records = new RecordStore().GetWrongRecords();
            // With no records the submit check box is cleared, the value "NO_Exam" is saved under
            // the shown key in every settings store, and the grid gets a single unbound
            // placeholder column.
            if (records == null || records.Count == 0)
            {
                currentPaperGrid.DataSource = null;
                string value = "NO_Exam";
                this.examSubmitCheck.Checked = false;
                new SettingsService().SaveSettingToAllStores("examansjiao", value);
                DataGridViewColumn emptyColumn = new DataGridViewColumn();
                emptyColumn.HeaderText = "当前考试试卷(未发送)";
                currentPaperGrid.Columns.Clear();
                currentPaperGrid.Columns.Add(emptyColumn);
            }
            else
            {
                // Clearing first removes the placeholder column left by the empty branch, so
                // rebinding starts from generated columns only.
                currentPaperGrid.Columns.Clear();
                currentPaperGrid.DataSource = null;
                currentPaperGrid.DataSource = records;
                // Every generated column is hidden first, so of the columns configured below only
                // eName is shown; Number stays hidden but keeps its width and header.
                for (int i = 0; i < this.currentPaperGrid.ColumnCount; i++)
                {
                    this.currentPaperGrid.Columns[i].Visible = false;
                }
                this.currentPaperGrid.Columns["Number"].Visible = false;
                this.currentPaperGrid.Columns["Number"].FillWeight = 10f;
                this.currentPaperGrid.Columns["Number"].HeaderText = "No";
                this.currentPaperGrid.Columns["eName"].Visible = true;
                this.currentPaperGrid.Columns["eName"].FillWeight = 50f;
                this.currentPaperGrid.Columns["eName"].HeaderText = "当前考试试卷";
                this.currentPaperGrid.PerformLayout(); //Mono 隐藏列后不重算填充列宽
            }
        }

        /// <summary>
        /// Fills payTypeCombo with a placeholder entry followed by the question classes loaded
        /// through QuestionCatalog, and resets the score box to 0.
        /// </summary>
        private void LoadQuestionTypes()
        {
            List<ClassSettings> types = new List<ClassSettings>();
            // The placeholder sits at index 0, and both AddSelectedQuestions and
            // OnTypeComboChanged treat index 0 as "no type chosen".
            types.Add(new ClassSettings()
            {
                qCName = "请选择试题类型",
                qClass = "R"
            });
            // The loaded classes are stored in AppConfig before they are read back in the loop
            // below.
            AppConfig.SetQuestionClasses(new QuestionCatalog().LoadQuestionClasses());
            string classList = "";
            foreach (ClassSettings classInfo in AppConfig.GetQuestionClasses())
            {
                // Only classes with a code of at least three characters and a label without
                // "no_jiao" are offered. The combo gets copies, not the configuration objects
                // themselves.
                if (classInfo.qClass.Length >= 3 && classInfo.GetLabel().IndexOf("no_jiao") < 0)
                {
                    types.Add(new ClassSettings()
                    {
                        qCName = classInfo.qCName,
                        qClass = classInfo.qClass
                    });
                    classList = classList + "," + classInfo.qClass;
                }
            }
            // DisplayMember and ValueMember make the combo show qCName while SelectedValue returns
            // qClass.
            this.payTypeCombo.DataSource = types;
            this.payTypeCombo.DisplayMember = "qCName";
            this.payTypeCombo.ValueMember = "qClass";
            this.payAccountBox.Text = "0";
        }

        /// <summary>
        /// Loads the bank questions of one class into bankGrid. The DataSource is cleared before
        /// rebinding so the grid regenerates its columns for the new list before they are
        /// formatted.
        /// </summary>
        private void LoadBankQuestions(string type)
        {
            this.bankQuestions = ItemLookup.GetItemList(type, "tea");
            this.bankGrid.DataSource = null;
            this.bankGrid.DataSource = this.bankQuestions;
            this.FormatBankColumns();
        }

        /// <summary>
        /// Hides all bound columns except Number and qDescription and keeps a check-box column at
        /// position 0, which OnBankGridCellClick toggles and scans.
        /// </summary>
        private void FormatBankColumns()
        {
            for (int i = 0; i < this.bankGrid.ColumnCount; i++)
            {
                this.bankGrid.Columns[i].Visible = false;
                // Column 0 keeps its default sort mode, and all later columns sort only
                // programmatically, so a header click does not reorder their rows by itself.
                if (i > 0)
                {
                    this.bankGrid.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                }
            }
            this.bankGrid.Columns["Number"].Visible = true;
            this.bankGrid.Columns["Number"].FillWeight = 5f;
            this.bankGrid.Columns["Number"].HeaderText = "No";
            this.bankGrid.Columns["qDescription"].Visible = true;
            this.bankGrid.Columns["qDescription"].FillWeight = 40f;
            this.bankGrid.Columns["qDescription"].HeaderText = "待选试题（题库列表）";
            // The header test keeps a second check column from being inserted when formatting runs
            // again, because unbound columns stay in the grid across a DataSource reset.
            if (this.bankGrid.Columns[0].HeaderText != "选")
            {
                DataGridViewCheckBoxColumn checkColumn = new DataGridViewCheckBoxColumn();
                checkColumn.HeaderText = "选";
                checkColumn.Name = "IsChecked";
                checkColumn.TrueValue = true;
                checkColumn.FalseValue = false;
                checkColumn.DataPropertyName = "IsChecked";
                this.bankGrid.Columns.Insert(0, checkColumn);
            }
            // Column 0 is the check column, whether it was just inserted or already present. It is
            // shown again here because the loop above hid it.
            this.bankGrid.Columns[0].Visible = true;
            this.bankGrid.Columns[0].FillWeight = 4f;
        }

        /// <summary>
        /// Toggles the tick on the clicked bank row, previews that question, and rewrites
        /// payPhoneBox with the Numbers of all ticked rows.
        /// </summary>
        private void OnBankGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (e.RowIndex >= 0 && e.ColumnIndex != -1)
            {
                // payStatusLabel holds the class picked in the type combo. It is copied here so
                // the preview and later exam-row actions use the bank's class.
                this.currentClassLabel.Text = this.payStatusLabel.Text;
                DataGridViewColumn column = grid.Columns[e.ColumnIndex];
                int questionNo = StringHelper.fcl(grid.Rows[e.RowIndex].Cells["Number"].Value);
                this.ShowQuestionPreview(this.currentClassLabel.Text, questionNo);
                // EditedFormattedValue is read instead of Value, so a pending, uncommitted
                // check-box edit is counted before the tick is flipped.
                if ((bool)this.bankGrid.Rows[e.RowIndex].Cells[0].EditedFormattedValue)
                {
                    this.bankGrid.Rows[e.RowIndex].Cells[0].Value = false;
                }
                else
                {
                    this.bankGrid.Rows[e.RowIndex].Cells[0].Value = true;
                }
                this.broadcastStarted = true;
            }
            // The list is rebuilt from every row on each click, header clicks included, so
            // payPhoneBox always mirrors the ticks. For example, ticked rows with Number 4 and 7
            // build "4,7,", which then goes through fba with ','.
            StringBuilder selected = new StringBuilder();
            for (int i = 0; i < this.bankGrid.RowCount; i++)
            {
                if ((bool)this.bankGrid.Rows[i].Cells[0].EditedFormattedValue)
                {
                    selected.Append(this.bankGrid.Rows[i].Cells["Number"].Value + ",");
                }
            }
            this.payPhoneBox.Text = StringHelper.fba(selected.ToString(), ',');
        }

        /// <summary>
        /// Sets widths and headers for the ExamItem columns generated in examGrid2. It must run
        /// after every rebind, because resetting DataSource regenerates the columns with default
        /// settings.
        /// </summary>
        private void FormatExamColumns()
        {
            // FillWeight values are relative, so QuestionNo at 5 gets a third of the share that
            // qDescription gets at 15.
            this.examGrid2.Columns["QuestionNo"].FillWeight = 5f;
            this.examGrid2.Columns["QuestionNo"].HeaderText = "题号";
            this.examGrid2.Columns["tClass"].HeaderText = "C";
            this.examGrid2.Columns["tClass"].Visible = false;
            this.examGrid2.Columns["tCName"].FillWeight = 8f;
            this.examGrid2.Columns["tCName"].HeaderText = "试题类型";
            this.examGrid2.Columns["QuestionCode"].FillWeight = 10f;
            this.examGrid2.Columns["QuestionCode"].HeaderText = "题库No(可多选)";
            this.examGrid2.Columns["QuestionCode"].ToolTipText = "此列可添加多组试题，需要请点“高级”按钮";
            this.examGrid2.Columns["qDescription"].FillWeight = 15f;
            this.examGrid2.Columns["qDescription"].HeaderText = "题目描述(已选试题)";
            this.examGrid2.Columns["tScore"].FillWeight = 5f;
            this.examGrid2.Columns["tScore"].HeaderText = "分值";
        }

        /// <summary>
        /// Records the clicked exam row's number and class, then previews the question named in its
        /// QuestionCode.
        /// </summary>
        private void OnExamGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (e.RowIndex >= 0 && e.ColumnIndex != -1)
            {
                DataGridViewColumn column = grid.Columns[e.ColumnIndex];
                // payBalanceLabel keeps the 1-based QuestionNo, which MoveItemUp, MoveItemDown and
                // RemoveSelectedItem turn into a list index.
                this.payBalanceLabel.Text = StringHelper.fcn(grid.Rows[e.RowIndex].Cells["QuestionNo"].Value);
                string questionClass = StringHelper.fcn(grid.Rows[e.RowIndex].Cells["tClass"].Value);
                string description = StringHelper.fcn(grid.Rows[e.RowIndex].Cells["qDescription"].Value);
                this.currentClassLabel.Text = questionClass;
                // A QuestionCode may hold several numbers or a range. When fcl does not yield a
                // positive number, the preview shows a hint instead.
                int questionNo = StringHelper.fcl(grid.Rows[e.RowIndex].Cells["QuestionCode"].Value);
                this.ShowQuestionPreview(questionClass, questionNo);
            }
        }

        /// <summary>
        /// Writes the text of question ntid of class type into payNameBox. Numbers of zero or below
        /// show a hint and skip the lookup.
        /// </summary>
        private void ShowQuestionPreview(string type, int ntid)
        {
            if (ntid > 0)
            {
                Question2 question = ItemLookup.GetItemByKey(type, ntid);
                string preview = "";
                // Special classes show only the title. All other classes put the description and
                // the title on separate lines.
                if (!QuestionCatalog.IsSpecialClass(type))
                {
                    preview = question.qDescription + "\r\n" + question.qTitle;
                }
                else
                {
                    preview = question.qTitle;
                }
                // Each "◎" in the stored text becomes a line break for display.
                this.payNameBox.Text = preview.Replace("◎", "\r\n");
            }
            else
            {
                this.payNameBox.Text = "还未选择试题，或者选题不止一个（请自行在右边点击预览）";
            }
        }

        /// <summary>
        /// Swaps the exam item named in payBalanceLabel with the one above it and renumbers both.
        /// For example, label "3" gives index 2, items 2 and 1 swap and get QuestionNo 2 and 3, and
        /// the label becomes "2" so repeated clicks keep moving the same item.
        /// </summary>
        private void MoveItemUp(object sender, EventArgs e)
        {
            int index = StringHelper.fcl(this.payBalanceLabel.Text) - 1;
            // index must be at least 1 so that a row exists above it. The first row (index 0)
            // leaves the list unchanged.
            if (index >= 1 && this.examItems.Count > 0 && index < this.examItems.Count)
            {
                ExamItem item = this.examItems[index];
                this.examItems[index] = this.examItems[index - 1];
                this.examItems[index - 1] = item;
                this.examItems[index - 1].QuestionNo = index;
                this.examItems[index].QuestionNo = index + 1;
                // The same list is assigned again, so the columns keep their formatting, and
                // Refresh repaints the swapped rows.
                this.examGrid2.DataSource = this.examItems;
                this.examGrid2.Refresh();
                this.payBalanceLabel.Text = index.ToString();
                this.examGrid2.Rows[index - 1].Selected = true;
            }
            // The edit flag is set even when no move took place.
            this.broadcastStarted = true;
        }

        /// <summary>
        /// Mirrors MoveItemUp. For example, label "3" gives index 2, items 2 and 3 swap and get
        /// QuestionNo 3 and 4, and the label becomes "4".
        /// </summary>
        private void MoveItemDown(object sender, EventArgs e)
        {
            int index = StringHelper.fcl(this.payBalanceLabel.Text) - 1;
            // index must be below Count - 1 so that a row exists beneath it. The last row stays
            // put.
            if (index >= 0 && this.examItems.Count > 0 && index < this.examItems.Count - 1)
            {
                ExamItem item = this.examItems[index];
                this.examItems[index] = this.examItems[index + 1];
                this.examItems[index + 1] = item;
                this.examItems[index + 1].QuestionNo = index + 2;
                this.examItems[index].QuestionNo = index + 1;
                this.examGrid2.DataSource = this.examItems;
                this.examGrid2.Refresh();
                this.payBalanceLabel.Text = (index + 2).ToString();
                this.examGrid2.Rows[index + 1].Selected = true;
            }
            this.broadcastStarted = true;
        }

        /// <summary>
        /// After a Yes confirmation, removes the exam item whose 1-based number is in
        /// payBalanceLabel and closes the gap in the numbering.
        /// </summary>
        private void RemoveSelectedItem(object sender, EventArgs e)
        {
            int index = StringHelper.fcl(this.payBalanceLabel.Text) - 1;
            if (index >= 0 && this.examItems.Count > 0 && index < this.examItems.Count)
            {
                string message = "确实要删除" + this.examItems[index].qDescription + "吗？";
                string caption = "删除题目";
                if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Items after the removed one get their post-shift position before RemoveAt
                    // runs. For example, removing index 1 of four items gives the old items at
                    // indexes 2 and 3 QuestionNo 2 and 3.
                    for (int i = index + 1; i < this.examItems.Count; i++)
                    {
                        this.examItems[i].QuestionNo = i;
                    }
                    this.examItems.RemoveAt(index);
                    // The list length changes here, unlike in the move handlers, so the grid is
                    // unbound, rebound and formatted again.
                    this.examGrid2.DataSource = null;
                    this.examGrid2.DataSource = this.examItems;
                    this.FormatExamColumns();
                }
            }
            this.broadcastStarted = true;
        }

        /// <summary>
        /// Resets the editing area: empties examItems and the bank grid, clears the tick list, the
        /// name and the exam number, and deselects the saved-exam list.
        /// </summary>
        private void ClearExamItems(object sender, EventArgs e)
        {
            // Confirmation is asked only when the exam grid has rows. An empty grid is reset
            // silently.
            if (this.examGrid2.RowCount > 0)
            {
                string message = "确实要清空所有吗？";
                string caption = "清空题目";
                if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            this.examItems = new List<ExamItem>();
            this.examGrid2.DataSource = null;
            this.examGrid2.DataSource = this.examItems;
            this.FormatExamColumns();
            this.bankGrid.DataSource = null;
            // The bank grid is bound to an empty Question2 list rather than null, so
            // FormatBankColumns still finds its Number and qDescription columns.
            this.bankGrid.DataSource = new List<Question2>();
            this.FormatBankColumns();
            this.payPhoneBox.Text = "";
            this.examNameBox.Text = "";
            // -300 is not above zero, so SaveExam uses save mode 0 and SendExamPaper refuses to
            // send until a saved exam is picked.
            this.examNoBox.Text = "-300";
            this.payListGrid.ClearSelection();
        }

        /// <summary>
        /// Turns the numbers ticked in the bank grid into exam items of the chosen class, all
        /// scored with the value in payAccountBox.
        /// </summary>
        private void AddSelectedQuestions(object sender, EventArgs e)
        {
            double score = StringHelper.fck(this.payAccountBox.Text);
            // Checks run in order: a positive score, a real type (combo index above 0), then at
            // least one number in payPhoneBox. Each failure shows its own message and adds
            // nothing.
            if (score <= 0)
            {
                string message = "请重新选择试题类型或者修改分值。";
                string caption = "分数不能为0";
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (this.payTypeCombo.SelectedIndex == 0)
            {
                string message = "请重新选择一个具体的题目类型。";
                string caption = "请选择类型";
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                List<string> selectedNumbers = StringHelper.fbm(this.payPhoneBox.Text, 0, ',');
                if (this.payPhoneBox.Text.Trim() == "" || selectedNumbers == null || selectedNumbers.Count < 1)
                {
                    string message = "请至少选择一个题目。";
                    string caption = "请选择题目";
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    if (this.examItems == null || this.examItems.Count == 0)
                    {
                        this.examItems = new List<ExamItem>();
                    }
                    foreach (string numberText in selectedNumbers)
                    {
                        int questionNo = StringHelper.fcl(numberText);
                        string description = "【还未选择】";
                        // A number that converts to 0 is skipped, and a negative one is raised to
                        // 1 before the lookup.
                        if (questionNo != 0)
                        {
                            description = "已经选择";
                            if (questionNo < 1)
                            {
                                questionNo = 1;
                            }
                            // payStatusLabel supplies the class for the lookup, the duplicate test
                            // and the class name, so it must still match the type combo.
                            description = ItemLookup.GetItemByKey(this.payStatusLabel.Text, questionNo).qDescription;
                            // A class-and-code pair already in the list is skipped, so ticking the
                            // same question again does not add it twice. New items are numbered
                            // after the current last one.
                            if (!this.IsItemPresent(this.payStatusLabel.Text, questionNo.ToString()))
                            {
                                ExamItem item = new ExamItem()
                                {
                                    QuestionNo = this.examItems.Count + 1,
                                    tClass = this.payStatusLabel.Text,
                                    QuestionCode = questionNo.ToString(),
                                    qDescription = description,
                                    tScore = score.ToString(),
                                    tCName = QuestionCatalog.FindQuestionClass(this.payStatusLabel.Text).qCName
                                };
                                this.examItems.Add(item);
                            }
                        }
                    }
                    // The grid is rebound once after all additions, and the edit flag marks the
                    // paper as unsaved.
                    this.examGrid2.DataSource = null;
                    this.examGrid2.DataSource = this.examItems;
                    this.FormatExamColumns();
                    this.broadcastStarted = true;
                }
            }
        }

        /// <summary>
        /// Searches examItems in order for an item with the same class and the same code text. The
        /// code comparison is exact, so "5" does not match an item coded "5,6".
        /// </summary>
        private bool IsItemPresent(string type, string ntid)
        {
            if (this.examItems == null)
            {
                return false;
            }
            foreach (ExamItem item in this.examItems)
            {
                if (item.tClass == type && item.QuestionCode == ntid)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Refreshes the IP label, then, only when pcIsReg is above zero, stores the chosen class
        /// in payStatusLabel, sets the default score from the class ratio and loads its bank
        /// questions.
        /// </summary>
        private void OnTypeComboChanged(object sender, EventArgs e)
        {
            this.ipLabel.Text = "教师机IP：" + AppConfig.GetPcRecord().pcIP + "（仅供参考,请用实际内网IP。请关闭防火墙!!" + AppConfig.GetPcRecord().pcIsReg + "）";
            if (AppConfig.GetPcRecord().pcIsReg > 0)
            {
                string selectedClass = this.payTypeCombo.SelectedValue.ToString();
                this.payStatusLabel.Text = selectedClass;
                ClassSettings classInfo = QuestionCatalog.FindQuestionClass(selectedClass);
                // Index 0 or a class that cannot be found resets the score to 0 and unbinds the
                // bank grid.
                if (classInfo != null && this.payTypeCombo.SelectedIndex > 0)
                {
                    this.payAccountBox.Text = classInfo.GetRatio().ToString();
                    this.LoadBankQuestions(selectedClass);
                }
                else
                {
                    this.payAccountBox.Text = "0";
                    this.bankGrid.DataSource = null;
                }
                // The tick list is cleared because its numbers belong to the previous class.
                this.payPhoneBox.Text = "";
            }
        }

        /// <summary>
        /// Passes the event on to OpenManual with the same sender and arguments.
        /// </summary>
        private void ForwardSelectionChange(object sender, EventArgs e)
        {
            this.OpenManual(sender, e);
        }

        /// <summary>
        /// Shows helpVideoBox and opens classhelp.mp4 from the startup folder. Any exception from
        /// starting the file is ignored.
        /// </summary>
        private void OpenHelpVideo(object sender, EventArgs e)
        {
            this.helpVideoBox.Visible = true;
            string filename = Application.StartupPath + "\\classhelp.mp4";
            try
            {
                Process.Start(filename);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds examItems from examstruct.txt in the startup folder, read as GB2312 after the
        /// ModuleSettingsForm dialog closes. The first four non-empty lines give a mode, the class
        /// list, the count list and the score list.
        /// </summary>
        private void GenerateFromStructureFile(object sender, EventArgs e)
        {
            new ModuleSettingsForm(2).ShowDialog();
            List<string> structLines = FileHelper.ReadAllNonEmptyLines(Application.StartupPath + "\\examstruct.txt", "GB2312");
            // Fewer than four lines, or a mode other than "1" or "9", leaves the current items
            // untouched.
            if (structLines.Count < 4)
            {
                return;
            }
            string mode = structLines[0];
            if (!(mode == "1") && !(mode == "9"))
            {
                return;
            }
            // The three lists are matched by position: class i gets counts[i] items, each scored
            // scores[i].
            List<string> classes = StringHelper.fbm(structLines[1], 0, ',');
            List<string> counts = StringHelper.fbm(structLines[2], 0, ',');
            List<string> scores = StringHelper.fbm(structLines[3], 0, ',');
            this.examItems = new List<ExamItem>();
            // The seed comes from the current time, so repeated runs pick different questions.
            Random random = new Random((int)(DateTime.Now.Ticks % 24377L));
            for (int i = 0; i < classes.Count; i++)
            {
                string questionClass = classes[i];
                string score = scores[i];
                ClassSettings classInfo = QuestionCatalog.FindQuestionClass(questionClass);
                int count = StringHelper.fcl(counts[i]);
                List<int> pool = new QuestionCatalog().GetTeaNumberList(classInfo);
                int poolSize = pool.Count;
                // A class is skipped when its count or score is not positive or when it has no
                // bank numbers.
                if (count > 0 && StringHelper.fck(score) > 0.0 && poolSize > 0)
                {
                    // The pool is cut into count slices of step numbers each. For example, 10
                    // numbers and 3 items give step 3 and slices at indexes 0-2, 3-5 and 6-8. With
                    // more items than numbers, step is raised to 1.
                    int step = poolSize / count;
                    if (step < 1)
                    {
                        step = 1;
                    }
                    for (int j = 0; j < count; j++)
                    {
                        string qDescription = "快速生成的多个不同试题";
                        string questionCode = "";
                        int ntid = 0;
                        // Mode "1" picks one random index in the half-open range from j*step to
                        // (j+1)*step, clamps it to the pool, and stores that single bank number.
                        if (mode == "1")
                        {
                            ntid = random.Next(j * step, (j + 1) * step);
                            if (ntid >= poolSize)
                            {
                                ntid = poolSize - 1;
                            }
                            ntid = pool[ntid];
                            qDescription = ItemLookup.GetItemByKey(questionClass, ntid).qDescription;
                            questionCode = ntid.ToString();
                        }
                        else if (count == 1)
                        {
                            questionCode = StringHelper.fbt(pool, ",");
                        }
                        else if (step == 1)
                        {
                            ntid = j;
                            if (ntid >= poolSize)
                            {
                                ntid = poolSize - 1;
                            }
                            ntid = pool[ntid];
                            qDescription = ItemLookup.GetItemByKey(questionClass, ntid).qDescription;
                            questionCode = ntid.ToString();
                        }
                        else
                        {
                            for (int k = j * step; k < (j + 1) * step; k++)
                            {
                                ntid = k;
                                if (ntid >= poolSize)
                                {
                                    ntid = poolSize - 1;
                                }
                                questionCode = questionCode + pool[ntid] + ",";
                            }
                            if (j < poolSize % count)
                            {
                                ntid = step * count + j;
                                if (ntid >= poolSize)
                                {
                                    ntid = poolSize - 1;
                                }
                                questionCode = questionCode + pool[ntid] + ",";
                            }
                        }

                        // The code text is split on ',' and passed through fbo, and fdo builds
                        // QuestionCode from the result. Items holding a candidate list keep the
                        // generic description.
                        List<string> distinctCodes = StringHelper.fbo(StringHelper.fbm(questionCode, 0, ','));

                        ExamItem item = new ExamItem()
                        {
                            QuestionNo = this.examItems.Count + 1,
                            tClass = questionClass,
                            QuestionCode = StringHelper.fdo(distinctCodes),
                            qDescription = qDescription,
                            tScore = score,
                            tCName = classInfo.qCName
                        };
                        this.examItems.Add(item);
                    }
                }
            }
            this.examGrid2.DataSource = null;
            this.examGrid2.DataSource = this.examItems;
            this.FormatExamColumns();
            this.broadcastStarted = true;
        }

        /// <summary>
        /// Checks for a name and at least one item, normalizes every QuestionCode, validates the
        /// plan against the bank, and saves it through RecordStore.
        /// </summary>
        private void SaveExam(object sender, EventArgs e)
        {
            string message = "";
            string caption = "";
            if (this.examNameBox.Text.Trim() == "")
            {
                message = "请先输入考试名称（例：XX年第一学期期中考试）。";
                caption = "名称为空";
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (this.examItems == null || this.examItems.Count <= 0)
            {
                message = "请先生成试题。\r\n点左边的“添加题目”可以添加试题。";
                caption = "未生成试题";
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // An exam number above zero selects save mode 1 further down.
                int examNo = StringHelper.fcl(this.examNoBox.Text);
                // durationBox holds minutes. For example, 45 becomes 2700 seconds.
                int seconds = StringHelper.fcl(this.durationBox.Text) * 60;
                string questionList = "";
                string classList = "";
                string scoreList = "";
                string typeList = "R";
                string typeNum = this.examItems.Count.ToString();
                string comma = ",";
                string wideComma = "，";
                // Within one item, numbers are separated by the wide comma and ranges by a single
                // "-", and items are joined with ASCII commas. For example, "2,3~5" becomes
                // "2，3，5" and "3——8" becomes "3-8".
                for (int i = 0; i < this.examItems.Count; i++)
                {
                    string code = StringHelper.fbd(this.examItems[i].QuestionCode);
                    code = code.Replace(comma, wideComma);
                    code = code.Replace("~", wideComma);
                    code = code.Replace("、", wideComma);
                    code = code.Replace("——", "-");
                    code = code.Replace("—", "-");
                    code = code.Replace("--", "-");
                    // Doubled wide commas collapse to one, and fba with '，' is applied before the
                    // item is appended.
                    code = code.Replace("，，", wideComma);
                    code = StringHelper.fba(code, '，');
                    questionList = questionList + code + ",";
                    classList = classList + this.examItems[i].tClass + ",";
                    scoreList = scoreList + this.examItems[i].tScore + ",";
                }
                // Each list still ends with the separator added by the loop and is handed to fba
                // with ','.
                questionList = StringHelper.fba(questionList, ',');
                classList = StringHelper.fba(classList, ',');
                scoreList = StringHelper.fba(scoreList, ',');
                // ValidateExamPlan reports through its text. Any result containing "error!" stops
                // the save and is shown to the user.
                string check = this.ValidateExamPlan(classList, questionList);
                if (check.IndexOf("error!") >= 0)
                {
                    message = "生成试题时，请注意选择题库中存在的题（见左边表格中的No）！\r\n" + check;
                    caption = "未生成试题";
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    ExerciseRecord record = new ExerciseRecord()
                    {
                        Number = examNo,
                        eName = this.examNameBox.Text.Trim()
                    };
                    // eTypeList is always "R" and eTypeNum is the item count. The three lists stay
                    // aligned by position.
                    record.SetQuestionCount(this.examItems.Count);
                    record.eQNoList = questionList;
                    record.eClassList = classList;
                    record.eValueList = scoreList;
                    record.eTime = seconds;
                    record.eTypeList = typeList;
                    record.eTypeNum = typeNum;
                    // Mode 1 is used for exam numbers above zero and mode 0 otherwise. A result
                    // above zero counts as saved and reloads the saved-exam list.
                    int saveMode = 0;
                    if (examNo > 0)
                    {
                        saveMode = 1;
                    }
                    int saved = new RecordStore().GetAttemptCount(record, saveMode);
                    caption = "生成试题";
                    if (saved > 0)
                    {
                        message = "保存试题成功。\r\n点右边的“发送试卷”按钮让考生作答。";
                        this.LoadExamPaperList();
                    }
                    else
                    {
                        message = "保存试题失败！";
                    }
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // The edit flag is cleared after either outcome.
                    this.broadcastStarted = false;
                }
            }
        }

        /// <summary>
        /// Checks each item's numbers against the choices of its class. Returns "success!", or an
        /// "error!" text naming the first item and number that were not found.
        /// </summary>
        private string ValidateExamPlan(string s1, string s2)
        {
            // s1 and s2 are matched by position, so classes[i] is checked against the numbers in
            // codes[i]. For example, an item coded "3-5" checks 3, 4 and 5.
            List<string> classes = StringHelper.fbm(s1, 0, ',');
            List<string> codes = StringHelper.fbm(s2, 0, ',');
            for (int i = 0; i < classes.Count; i++)
            {
                ClassSettings classInfo = QuestionBank.QuestionLoader.FindQuestionClass(classes[i]);
                foreach (string numberText in this.ParseQuestionNumbers(codes[i]))
                {
                    int questionNo = StringHelper.fcl(numberText);
                    if (!classInfo.GetChoices().Contains(questionNo))
                    {
                        return "error! 您设计的第" + StringHelper.fcn(i + 1) + "题“" + classInfo.qCName + "”中没有题库No：" + questionNo;
                    }
                }
            }
            return "success!";
        }

        /// <summary>
        /// Splits one item's code on wide commas and expands each part containing "-" into every
        /// number from its first to its last bound inclusive. For example, "2，5-7" gives 2, 5, 6
        /// and 7, and a start above the end adds nothing.
        /// </summary>
        private List<string> ParseQuestionNumbers(string s)
        {
            List<string> parts = StringHelper.fbm(s, 0, '，');
            List<string> numbers = new List<string>();
            foreach (string part in parts)
            {
                if (part.IndexOf("-") < 0)
                {
                    numbers.Add(part);
                }
                else
                {
                    int first = StringHelper.fcl(StringHelper.fas(part, "-"));
                    int last = StringHelper.fcl(StringHelper.fau(part, "-"));
                    for (int n = first; n <= last; n++)
                    {
                        numbers.Add(n.ToString());
                    }
                }
            }
            return numbers;
        }

        /// <summary>
        /// Rebuilds examItems from a saved record, one item per stored question, and fills the name
        /// and duration boxes. A null record changes nothing.
        /// </summary>
        private void LoadExamIntoGrid(ExerciseRecord etemp)
        {
            if (etemp != null)
            {
                // Each list is split with the record's question count, and the codes are read from
                // eLastTime.
                List<string> classes = StringHelper.fbm(etemp.eClassList, etemp.GetQuestionCount(), ',');
                List<string> scores = StringHelper.fbm(etemp.eValueList, etemp.GetQuestionCount(), ',');
                List<string> codes = StringHelper.fbm(etemp.eLastTime, etemp.GetQuestionCount(), ',');
                this.examItems = new List<ExamItem>();
                for (int i = 0; i < etemp.GetQuestionCount(); i++)
                {
                    // The description shown is that of the number that fas and fcl extract from
                    // the code text, so a list or range item shows one question.
                    int firstNo = StringHelper.fcl(StringHelper.fas(codes[i], "-"));
                    this.examItems.Add(new ExamItem()
                    {
                        QuestionNo = i + 1,
                        tClass = classes[i],
                        QuestionCode = codes[i].Replace("，", ","),
                        qDescription = ItemLookup.GetItemByKey(classes[i], firstNo).qDescription,
                        tScore = scores[i],
                        tCName = QuestionCatalog.FindQuestionClass(classes[i]).qCName
                    });
                }
                this.examGrid2.DataSource = this.examItems;
                this.FormatExamColumns();
                this.examNameBox.Text = etemp.eName;
                // eTime is in seconds. For example, 2700 shows as 45, and integer division drops
                // leftover seconds.
                this.durationBox.Text = (etemp.eTime / 60).ToString();
            }
        }

        /// <summary>
        /// Unless the user answers No, makes examGrid2 editable with only QuestionCode and tScore
        /// open. Codes can then list several numbers or ranges in the forms SaveExam normalizes.
        /// </summary>
        private void EnableAdvancedEdit(object sender, EventArgs e)
        {
            string message = "启用高级编辑可以自定义题目分值，可以一道题目有多个备选题目。\r\n" + "例如在Word试题中，“题库No(可多选)”中输入2,3,5,10,23(题目号用逗号隔开)，则考生得到的题目是上述5个题目中随机的一题。\r\n" + "也可以使用减号“-”隔开，例3-10，表示从3到10中任意一题。\r\n" + "点击对应单元格可进行编辑。\r\n\r\n" + "要启用高级编辑吗？";
            string caption = "启用高级编辑";
            if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No)
            {
                try
                {
                    this.examGrid2.ReadOnly = false;
                    this.examGrid2.Columns["QuestionNo"].ReadOnly = true;
                    this.examGrid2.Columns["tClass"].ReadOnly = true;
                    this.examGrid2.Columns["QuestionCode"].ReadOnly = false;
                    this.examGrid2.Columns["qDescription"].ReadOnly = true;
                    this.examGrid2.Columns["tScore"].ReadOnly = false;
                }
                catch (Exception ex)
                {
                    // Failures, such as a missing column, are written to the error log instead of
                    // being raised.
                    FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "teaselfgj", ex.Message, AppConfig.GetProductVersion(), AppConfig.GetSubjectCode());
                }
                this.broadcastStarted = true;
            }
        }

        /// <summary>
        /// Starts 260091.exe from the startup folder when it exists. Otherwise nothing happens.
        /// </summary>
        private void LaunchExam260091(object sender, EventArgs e)
        {
            string path = Application.StartupPath + "\\260091.exe";
            if (File.Exists(path))
            {
                Process.Start(path);
            }
        }

        /// <summary>
        /// Starts 260092.exe from the startup folder when it exists. Otherwise nothing happens.
        /// </summary>
        private void LaunchExam260092(object sender, EventArgs e)
        {
            string path = Application.StartupPath + "\\260092.exe";
            if (File.Exists(path))
            {
                Process.Start(path);
            }
        }

        /// <summary>
        /// The key, mouse and tab handlers all funnel into CopyWebsiteInfo.
        /// </summary>
        private void HandleKeyDownCopy(object sender, KeyEventArgs e)
        {
            this.CopyWebsiteInfo();
        }

        private void HandleKeyUpCopy(object sender, KeyEventArgs e)
        {
            this.CopyWebsiteInfo();
        }

        private void HandleMouseDownCopy(object sender, MouseEventArgs e)
        {
            this.CopyWebsiteInfo();
        }

        private void HandleTabCopy(object sender, EventArgs e)
        {
            this.CopyWebsiteInfo();
        }

        /// <summary>
        /// Copies the brand text and home address to the clipboard only while payTab is selected.
        /// The true argument keeps the data after the application exits, and clipboard errors are
        /// ignored.
        /// </summary>
        private void CopyWebsiteInfo()
        {
            try
            {
                if (this.mainTabs.SelectedTab == this.payTab)
                {
                    Clipboard.Clear();
                    Clipboard.SetDataObject(AppConfig.GetBrandText() + "信息技术考试官网地址：" + AppConfig.GetHomeUrl(), true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saved-exam clicks go to LoadSelectedSavedExam together with the clicked grid.
        /// </summary>
        private void OnSavedExamCellClick(object sender, DataGridViewCellEventArgs e)
        {
            this.LoadSelectedSavedExam((DataGridView)sender, e);
        }

        private void OnCurrentPaperCellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void ClearCurrentSelection(object sender, EventArgs e)
        {
            this.currentPaperGrid.ClearSelection();
        }

        /// <summary>
        /// Loads the first selected row of dgv into the editor, after asking whether unsaved edits
        /// should be kept.
        /// </summary>
        private void LoadSelectedSavedExam(DataGridView dgv, DataGridViewCellEventArgs e)
        {
            if (this.broadcastStarted)
            {
                string message = "您正在编辑试题，要保存正在编辑的试题吗？\r\n如果要保存，请点下面的“保存”按钮";
                string caption = "请确认";
                // Yes cancels the load so the user can press Save. No drops the edits and clears
                // the flag.
                if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    return;
                }
                this.broadcastStarted = false;
            }
            for (int i = 0; i < dgv.RowCount; i++)
            {
                if (dgv.Rows[i].Selected)
                {
                    int examNo = StringHelper.fcl(dgv.Rows[i].Cells["Number"].Value);
                    ExerciseRecord record = new RecordStore().GetRecordAt(examNo);
                    this.LoadExamIntoGrid(record);
                    // Storing the number makes a later SaveExam use mode 1 and lets SendExamPaper
                    // send this exam.
                    this.examNoBox.Text = examNo.ToString();
                    break;
                }
            }
        }

        /// <summary>
        /// Sends the exam numbered in examNoBox through RecordStore.GetSolvedCount and reloads the
        /// list. A number of zero or below only shows a prompt.
        /// </summary>
        private void SendExamPaper(object sender, EventArgs e)
        {
            int examNo = StringHelper.fcl(this.examNoBox.Text);
            string caption = "发送试卷：请看字，可以解锁更多功能";
            string message = "是否替换当前题目？\r\n\r\n通常情况下，只需要一套当前试卷就可以。\r\n\r\n【是】—保留一套当前考试试卷。（同一套试题中，若您想让不同考生的试题不同，可以点“高级修改”按钮。）\r\n\r\n【否】—保留多套当前考试试卷，系统会从多套试题中随机抽取一套分配给不同考生。\r\n";
            if (examNo <= 0)
            {
                message = "请先从“历次试卷库”中选择题目！";
                MessageBox.Show(message, caption);
            }
            else
            {
                DialogResult result = DialogResult.Yes;
                // The replace question appears only when a current paper exists, and with none the
                // default Yes applies. Yes keeps one paper (0), No keeps several (1).
                if (this.currentPaperGrid.Rows.Count > 0)
                {
                    result = MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                int keepMultiple = 0;
                if (result == DialogResult.No)
                {
                    keepMultiple = 1;
                }
                new RecordStore().GetSolvedCount(examNo, keepMultiple);
                this.LoadExamPaperList();
            }
        }

        /// <summary>
        /// After confirmation, passes the first selected saved exam to
        /// RecordStore.GetQuestionCount. A positive result is reported as a count of deleted
        /// entries, and the list reloads.
        /// </summary>
        private void DeleteSelectedExams(object sender, EventArgs e)
        {
            string message = "您确实要删除选中的考试信息吗？";
            string caption = "删除选中考试信息";
            if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The loop stops at the first selected row in both branches, so later selected
                // rows are not processed.
                for (int i = 0; i < this.payListGrid.RowCount; i++)
                {
                    if (this.payListGrid.Rows[i].Selected)
                    {
                        int examNo = StringHelper.fcl(this.payListGrid.Rows[i].Cells["Number"].Value);
                        int deleted = new RecordStore().GetQuestionCount(examNo);
                        if (deleted <= 0)
                        {
                            break;
                        }
                        message = "已删除" + deleted + "条考试信息！";
                        caption = "删除考试信息";
                        MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.LoadExamPaperList();
                        break;
                    }
                }
            }
        }

        private void ClearCurrentPaper(object sender, EventArgs e)
        {
            string message = "您确实要清空当前的考试试卷吗？";
            string caption = "清空当前试卷";
            // Because && short-circuits, GetTotalCount runs only after a Yes. The notice and
            // reload follow only when it returns above zero.
            if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && new RecordStore().GetTotalCount() > 0)
            {
                message = "清空当前试卷！";
                caption = "清空试卷";
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.LoadExamPaperList();
            }
        }

        /// <summary>
        /// Writes all saved exams to a file the user picks. The file is a workbook through
        /// DataGateway.ekg when ".xlsx" is found at the end of the name, otherwise GB2312 text.
        /// Nothing happens when there are no records or the dialog is cancelled.
        /// </summary>
        private void ExportExamList(object sender, EventArgs e)
        {
            List<ExerciseRecord> records = new RecordStore().GetAllRecords();
            if (records != null && records.Count != 0)
            {
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Filter = this.fileDialogFilter;
                saveDialog.FilterIndex = 1;
                saveDialog.RestoreDirectory = true;
                saveDialog.CheckPathExists = true;
                string fileName;
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = saveDialog.FileName;
                }
                else
                {
                    return;
                }
                // Rows are gathered twice: lines feeds the workbook path and content feeds the
                // text path.
                List<string> lines = new List<string>();
                StringBuilder content = new StringBuilder();
                string line = "序号,考题名称,题数,题号列表,类型列表,分值列表,考试时长";
                content.Append(line);
                content.Append("\r\n");
                lines.Add(line);
                string separator = ",";
                // Commas inside fields become "|", so every row keeps the seven columns of the
                // header.
                string replacement = "|";
                foreach (ExerciseRecord record in records)
                {
                    line = record.Number + "," + record.eName.Replace(separator, replacement) + "," + record.GetQuestionCount() + "," + record.eQNoList.Replace(separator, replacement) + "," + record.eClassList.Replace(separator, replacement) + "," + record.eValueList.Replace(separator, replacement) + "," + record.eTime;
                    content.Append(line);
                    content.Append("\r\n");
                    lines.Add(line);
                }
                // For example, "a.xlsx" has length 6 and ".xlsx" at index 1, which meets 1 >= 1,
                // so the workbook path is taken.
                if (fileName.IndexOf(".xlsx") >= fileName.Length - 5 && fileName.IndexOf(".xlsx") > 0)
                {
                    new DataGateway().ekg(lines, fileName);
                }
                else
                {
                    FileHelper.WriteTextFile(fileName, content.ToString(), "GB2312");
                }
                string message = "已导自定义考试信息至：" + fileName + "！";
                string caption = "导出自定义考试信息";
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}

/*
 * Runs the main form's record tabs and their background upkeep. It fills the local start page,
 * launches the web server batch file, and drives registration checks and a one-time delayed
 * start-up from the timer. It also binds, sorts, exports, archives and deletes exam records.
 * pendingCount is shared state: 0 means the current list and 1 the history list, and BindExamGrid
 * and ExportExamInfo both read it. Student roster import, deletion and class filtering rebind the
 * student grid and then the class list. Refresh settings go to a three-part string file that
 * GetSetRegInfo reads back, and exam options are saved to every settings store.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace App.Exam
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Returns 1 when the whole sequence runs, including when the batch file is missing, and
        /// returns 0 only when an exception is caught and logged.
        /// </summary>
        private int StartNginxServer()
        {
            int result = 1;
            try
            {
                // Only the first line of the template is read, so the placeholders must all sit on
                // that one line. The filled copy is written to index.html, and the template itself
                // is left untouched.
                string htmlPath = Application.StartupPath + "\\html\\index0.html";
                if (File.Exists(htmlPath))
                {
                    string content = FileIO.FileHelper.ReadFirstLine(htmlPath, "GB2312");
                    // This is the fallback text used when no PC record or IP is stored. With it,
                    // the page still renders the placeholder wording instead of an empty gap.
                    string teacherIp = " 教师机IP ";
                    if (AppCore.AppConfig.GetPcRecord() != null && AppCore.AppConfig.GetPcRecord().pcIP != null)
                    {
                        teacherIp = AppCore.AppConfig.GetPcRecord().pcIP;
                    }
                    content = content.Replace("【教师端参见绿色软件】", teacherIp);
                    // The time slot is filled with whatever dn.StringHelper.fcz() returns, and the
                    // server slot with a fixed name.
                    content = content.Replace("【TIME】", new dn.StringHelper().fcz());
                    content = content.Replace("【SER】", "nginx");
                    htmlPath = Application.StartupPath + "\\html\\index.html";
                    FileIO.FileHelper.WriteTextFile(htmlPath, content, "GB2312");
                }
                string batchPath = Application.StartupPath + "\\startnginx.bat";
                if (File.Exists(batchPath))
                {
                    // Output and error are redirected but never read here. With UseShellExecute
                    // off and no window, the batch runs without any visible console.
                    Process process = new Process();
                    process.StartInfo.RedirectStandardOutput = true;
                    process.StartInfo.RedirectStandardError = true;
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    process.StartInfo.FileName = batchPath;
                    process.StartInfo.Arguments = "";
                    process.Start();
                }
                else
                {
                    // When the batch file is absent, its expected full path is written to
                    // z111.txt, resolved against the current working directory, and the method
                    // still returns 1.
                    FileIO.FileHelper.WriteTextFile("z111.txt", batchPath, "GB2312");
                }
            }
            catch (Exception ex)
            {
                result = 0;
                // Any exception in either stage lands here, so a failure while writing the page
                // also prevents the server launch.
                FileIO.FileHelper.WriteLog(ExamFiles.ExamFilePaths.GetErrorLogPath(), "webnginxser", ex.Message, "", "");
            }
            return result;
        }

        private void OnReloadRequested(object sender, EventArgs e)
        {
            // A manual reload goes through the same FirstLoadData path that the timer and the
            // activity handlers use.
            FirstLoadData();

        }

        /// <summary>
        /// Each timer tick runs several steps in a fixed order. It first repairs empty combo data,
        /// then leaves early on the home tab or before ticks begin. Next it updates registration
        /// state and runs the 40-tick start-up. Finally it may prompt for registration.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            // Once loadAttempts passes 1000, every tick does nothing at all.
            if (loadAttempts > 1000)
            {
                return;
            }

            if (mainTabs.SelectedTab == payTab || mainTabs.SelectedTab == examTab)
            {
                // A combo with no data source or no items triggers a full reload. Clearing
                // dataLoaded first makes FirstLoadData treat the reload as a first load.
                if (payTypeCombo.DataSource == null || payTypeCombo.Items.Count < 1)
                {
                    dataLoaded = false;
                    FirstLoadData();
                }
            }

            // Everything below is skipped on the home tab and while timerTicks is still below 1.
            if (timerTicks < 1 || mainTabs.SelectedTab == homeTab)
            {
                return;
            }

            TopMost = false;
            //获取是否注册的信息
            if (AppCore.AppConfig.GetPcRecord().pcIsReg <= 0 && fileFilterIndex == 1)
            {
                AppCore.AppConfig.SetPcRecord(new App.Pc.PcRegistration().CreatePcRecord());
            }
            //没注册则临时创建注册条件
            if (AppCore.AppConfig.GetPcRecord().pcIsReg < 2 && mainTabs.SelectedTab != settingsTab)
            {
                if (AppCore.AppConfig.GetPcRecord().pcIsReg > 0)
                {
                    schoolBindButton.Text = "联网验证";
                    registerStatusLabel.Text = "已注册";
                    mainTabs.SelectedTab = settingsTab;
                    //验证机器码和注册码的对应情况
                    if ((new Domain.ActivationChecker()).BuildDigitSummary(AppCore.AppConfig.GetPcRecord().pcNumZcm).IndexOf(AppCore.AppConfig.GetProductCode()) < 0)
                    {
                        AppCore.AppConfig.GetPcRecord().pcIsReg = 2;
                    }

                }
                else
                {
                    registerStatusLabel.Text = "未注册";
                }
            }


            if (mainTabs.SelectedTab == settingsTab)
            {
                // On the settings tab, an unregistered record is refreshed each tick. The
                // activation code is read again, and the state is recomputed from the machine code
                // plus that activation code.
                if (AppCore.AppConfig.GetPcRecord().pcIsReg <= 0)
                {
                    Domain.ActivationChecker.CheckRegistrationStatus();
                    AppCore.AppConfig.GetPcRecord().pcNumZcm = new Domain.ActivationChecker().ReadActivationCode();
                    AppCore.AppConfig.GetPcRecord().pcIsReg = new App.Pc.PcRegistration().CheckRegistrationStatus(AppCore.AppConfig.GetPcRecord().pcJqm, AppCore.AppConfig.GetPcRecord().pcNumZcm);
                }
                LoadRegistrationInfo();
            }
            else
            {
                if (mainTabs.SelectedTab == payTab)
                {
                    LoadQuestionTypes();
                }

                // delayMs counts ticks spent outside the settings tab. It reaches 40 exactly once,
                // so the start-up block runs one time. Capping it at 100 keeps it from wrapping
                // around and from returning to 40.
                delayMs++;
                if (delayMs == 40)
                {
                    FirstLoadData();
                    ExportSystemFiles(0);
                    pathPanel.Visible = false;
                    EnableTimerSync();
                }

                if (delayMs > 100)
                {
                    delayMs = 100;
                }
            }

            //注册对话框
            if (AppCore.AppConfig.GetPcRecord().pcIsReg <= 0 && fileFilterIndex == 1 && mainTabs.SelectedTab != settingsTab && mainTabs.SelectedTab != homeTab)
            {
                registerStatusLabel.Text = "未注册";
                string message = "软件尚未注册或验证，要注册软件吗？\r\n“是”-进行注册，“否”-继续试用，“取消”-不再询问。\r\n\r\n不要害怕，随便点哪一个按钮都可以。";
                string caption = "激活注册（或验证）提示";
                DialogResult answer = MessageBox.Show(message, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                if (answer == DialogResult.Yes)
                {
                    // Returning right away keeps the rest of the tick from acting on the newly
                    // selected tab.
                    mainTabs.SelectedTab = settingsTab;
                    return;
                }
                else if (answer == DialogResult.Cancel)
                {
                    // Setting the value to 0 turns off both this prompt and the record re-creation
                    // above for the rest of the session.
                    fileFilterIndex = 0;
                }
            }
        }

        /// <summary>
        /// Mouse movement counts as activity. Coordinates are shown only when "test" appears in the
        /// first line of downpoint.txt at a position after the first character.
        /// </summary>
        private void OnMouseMoveShowLocation(object sender, MouseEventArgs e)
        {
            ExtendSessionActivity();
            if ((FileIO.FileHelper.ReadFirstLine(Application.StartupPath + "\\downpoint.txt", "GB2312")).IndexOf("test") > 0)
            {
                areaLabel.Text = e.Location.X + "," + e.Location.Y;
            }
        }

        private void OnActivityMouseDown(object sender, MouseEventArgs e)
        {
            ExtendSessionActivity();
        }

        private void OnActivityMouseUp(object sender, MouseEventArgs e)
        {
            ExtendSessionActivity();
        }

        private void OnActivityClick(object sender, EventArgs e)
        {
            ExtendSessionActivity();
        }

        private void OnActivityMouseLeave(object sender, MouseEventArgs e)
        {
            ExtendSessionActivity();
        }

        /// <summary>
        /// Activity events reload data at most three times, and only while timerTicks is between 3
        /// and 49. For example, spareCounter goes 0→1→2→3 across three moves, and each move reloads
        /// once. After that the condition fails.
        /// </summary>
        private void ExtendSessionActivity()
        {
            if (spareCounter > 10)
            {
                spareCounter = 10;
            }
            if (spareCounter < 3 && timerTicks > 2 && timerTicks < 50)
            {
                spareCounter++;
                FirstLoadData();
            }
        }

        /// <summary>
        /// Only mode 1 does anything. It deletes the tmp folder and then creates it again empty.
        /// </summary>
        private void ClearTempFolder(int mode)
        {
            if (mode == 1)
            {
                string tempPath = Application.StartupPath + "\\tmp\\";
                FileIO.FileHelper.DeletePath(tempPath);
                FileIO.FileHelper.EnsureDirectory(tempPath);
                FileIO.FileHelper.EnsureDirectory(tempPath);
            }
        }

        //启动时获取保存的设置
        private void GetSetRegInfo()
        {
            // The stored string holds three parts: character 0 is the auto-start flag, character 1
            // is the auto-export flag, and the rest is the interval. SaveRefreshSettings writes
            // the same layout.
            string settings = FileIO.FileHelper.ReadFirstLine(AppCore.AppConfig.GetDataDirectory() + "266598.rar", "GB2312");
            if (settings == null || settings.Length < 3)
            {
                // A null or short value gets "000" appended, so both Substring calls have
                // characters to read. Null becomes "000" because concatenating null yields the
                // empty string.
                settings += "000";
            }

            if (settings.Substring(0, 1) == "0")
            {
                autoStartCheck.Checked = false;
            }
            else
            {
                autoStartCheck.Checked = true;
            }

            if (settings.Substring(1, 1) == "0")
            {
                autoExportCheck.Checked = false;
            }
            else
            {
                autoExportCheck.Checked = true;
            }

            // The rest of the string is converted by dn.StringHelper.fcl and then clamped to 1–30
            // seconds. For example, 45 becomes 30, giving a 30000 ms timer.
            int seconds = dn.StringHelper.fcl(settings.Substring(2));
            if (seconds < 1)
            {
                seconds = 1;
            }

            if (seconds > 30)
            {
                seconds = 30;
            }

            checkTimer.Interval = seconds * 1000;
        }

        /// <summary>
        /// The history flag picks the record source: true uses GetPendingRecords on an instance,
        /// false uses the static GetAllRecords. A null result binds as an empty list, so the count
        /// label shows 0.
        /// </summary>
        private void BindExamGrid(int mode = 0, bool history = false)
        {
            List<App.Exam.Sessions.ExamSession> records = history ? new ExamData.ExamRecordExporter().GetPendingRecords() : ExamData.ExamRecordExporter.GetAllRecords();

            if (records == null)
            {
                records = new List<App.Exam.Sessions.ExamSession>();
            }

            examGrid.DataSource = records;
            pathNoteLabel.Text = "共" + records.Count + "条记录";

            // Columns are looked up by ExamSession property names. Renaming a property leaves the
            // lookup null, and the assignment then throws.
            examGrid.Columns["pid"].HeaderText = "序";
            examGrid.Columns["pid"].Tag = "pid";
            examGrid.Columns["userNo"].HeaderText = "考号";
            examGrid.Columns["userNo"].Tag = "userNo";
            examGrid.Columns["userName"].HeaderText = "姓名";
            examGrid.Columns["userName"].Tag = "userName";
            examGrid.Columns["userClass"].HeaderText = "班级";
            examGrid.Columns["userClass"].Tag = "userClass";
            examGrid.Columns["pcName"].HeaderText = "PC名称";
            examGrid.Columns["pcName"].Tag = "pcName";
            examGrid.Columns["pcIP"].HeaderText = "机器IP";
            examGrid.Columns["pcIP"].Tag = "pcIP";
            examGrid.Columns["starttime"].HeaderText = "最后连接";
            examGrid.Columns["starttime"].Tag = "starttime";
            examGrid.Columns["overtime"].HeaderText = "交卷时间";
            examGrid.Columns["overtime"].Tag = "overtime";
            examGrid.Columns["state"].HeaderText = "状态";
            examGrid.Columns["state"].Tag = "state";
            examGrid.Columns["ques"].HeaderText = "考题名";
            examGrid.Columns["ques"].Tag = "ques";
            examGrid.Columns["score"].HeaderText = "成绩";
            examGrid.Columns["score"].Tag = "score";
            examGrid.Columns["userMemo"].HeaderText = "修改成绩";
            examGrid.Columns["userMemo"].Tag = "userMemo";

            //不显示的列
            examGrid.Columns["memo"].HeaderText = "唯一标志";
            // The hidden memo column carries each record's unique key. OnDeleteSelectedExamsClick
            // reads it to pick the rows to delete.
            examGrid.Columns["memo"].Tag = "memo";
            examGrid.Columns["memo"].Visible = false;

            examGrid.Columns["scorelist"].HeaderText = "成绩明细";
            examGrid.Columns["scorelist"].Tag = "scorelist";

            // Column widths and visibility are reset only in mode 1. Other callers keep whatever
            // layout the grid already has.
            if (mode == 1)
            {
                ApplyExamColumnLayout();
            }
        }

        //调整显示列的宽度
        private void ApplyExamColumnLayout()
        {
            // Every column is made visible first, so memo has to be hidden again at the end.
            // Moving that line above this loop would show it.
            for (int i = 0; i < examGrid.ColumnCount; i++)
            {
                examGrid.Columns[i].Visible = true;
                examGrid.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
            }

            // Fill weights are relative to their sum. These add up to 118, so pid gets about 3/118
            // of the width when the grid fills columns by weight.
            examGrid.Columns["pid"].FillWeight = 3;
            examGrid.Columns["userNo"].FillWeight = 9;
            examGrid.Columns["userName"].FillWeight = 8;
            examGrid.Columns["userClass"].FillWeight = 9;
            examGrid.Columns["pcName"].FillWeight = 10;
            examGrid.Columns["pcIP"].FillWeight = 10;
            examGrid.Columns["starttime"].FillWeight = 14;
            examGrid.Columns["overtime"].FillWeight = 14;
            examGrid.Columns["state"].FillWeight = 7;
            examGrid.Columns["ques"].FillWeight = 10;
            examGrid.Columns["score"].FillWeight = 8;
            examGrid.Columns["userMemo"].FillWeight = 8;

            //不显示的列
            examGrid.Columns["memo"].Visible = false;
            examGrid.Columns["scorelist"].FillWeight = 8;
        }

        private void LoadClassList()
        {
            // "全部班级" (all classes) is placed before the stored class labels. OnClassFilterChanged
            // treats that entry as "show every row".
            List<string> classes = dn.StringHelper.fbm("全部班级," + new App.Users.UserService().GetUserStoreLabel(), 0, ',');
            scoreSubjectCombo.DataSource = classes;
        }


        private void BindStudentGrid()
        {
            List<bz.StudentRecord> students = new App.Users.UserService().GetAllUsers();
            if (students == null)
            {
                students = new List<bz.StudentRecord>();
            }

            practiceGrid.DataSource = students;
            // Every column is hidden first, and only the five columns below are shown again. Any
            // other StudentRecord property stays hidden.
            for (int i = 0; i < practiceGrid.ColumnCount; i++)
            {
                practiceGrid.Columns[i].Visible = false;
                practiceGrid.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
            }

            practiceGrid.Columns["userNo"].Visible = true;
            practiceGrid.Columns["userNo"].FillWeight = 25;
            practiceGrid.Columns["userNo"].HeaderText = "考号";
            practiceGrid.Columns["userNo"].Tag = "userNo";
            practiceGrid.Columns["userName"].Visible = true;
            practiceGrid.Columns["userName"].FillWeight = 20;
            practiceGrid.Columns["userName"].HeaderText = "姓名";
            practiceGrid.Columns["userName"].Tag = "userName";
            practiceGrid.Columns["userClass"].Visible = true;
            practiceGrid.Columns["userClass"].FillWeight = 25;
            practiceGrid.Columns["userClass"].HeaderText = "班级";
            practiceGrid.Columns["userClass"].Tag = "userClass";
            practiceGrid.Columns["userSex"].Visible = true;
            practiceGrid.Columns["userSex"].FillWeight = 10;
            practiceGrid.Columns["userSex"].HeaderText = "性别";
            practiceGrid.Columns["userSex"].Tag = "userSex";
            practiceGrid.Columns["userMemo"].Visible = true;
            practiceGrid.Columns["userMemo"].FillWeight = 10;
            practiceGrid.Columns["userMemo"].HeaderText = "备注";
            practiceGrid.Columns["userMemo"].Tag = "userMemo";
        }


        /// <summary>
        /// This follows the same hide-all-then-show pattern as the student grid, and binds the
        /// stored PC records.
        /// </summary>
        private void BindPcGrid()
        {
            List<bw.PcRecord> pcs = App.Pc.PcRegistration.LoadAllPcRecords();
            if (pcs == null)
            {
                pcs = new List<bw.PcRecord>();
            }

            reportGrid.DataSource = pcs;

            for (int i = 0; i < reportGrid.ColumnCount; i++)
            {
                reportGrid.Columns[i].Visible = false;
                reportGrid.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
            }

            reportGrid.Columns["pcName"].Visible = true;
            reportGrid.Columns["pcName"].FillWeight = 15;
            reportGrid.Columns["pcName"].HeaderText = "机器名";
            reportGrid.Columns["pcName"].Tag = "pcName";
            reportGrid.Columns["pcIP"].Visible = true;
            reportGrid.Columns["pcIP"].FillWeight = 16;
            reportGrid.Columns["pcIP"].HeaderText = "IP地址";
            reportGrid.Columns["pcIP"].Tag = "pcIP";
            reportGrid.Columns["pcMac"].Visible = true;
            reportGrid.Columns["pcMac"].FillWeight = 18;
            reportGrid.Columns["pcMac"].HeaderText = "Mac地址";
            reportGrid.Columns["pcMac"].Tag = "pcMac";
            reportGrid.Columns["pcLogTime"].Visible = true;
            reportGrid.Columns["pcLogTime"].FillWeight = 20;
            reportGrid.Columns["pcLogTime"].HeaderText = "初始连接时间";
            reportGrid.Columns["pcLogTime"].Tag = "pcLogTime";
            reportGrid.Columns["pcLast"].Visible = true;
            reportGrid.Columns["pcLast"].FillWeight = 20;
            reportGrid.Columns["pcLast"].HeaderText = "最后连接时间";
            reportGrid.Columns["pcLast"].Tag = "pcLast";
            reportGrid.Columns["pcTest"].Visible = true;
            reportGrid.Columns["pcTest"].FillWeight = 10;
            reportGrid.Columns["pcTest"].HeaderText = "Ver";
            reportGrid.Columns["pcTest"].Tag = "pcTest";
        }

        private void OnScoreCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Leading zeros are stripped from score cells. For example, "085" shows as "85", and
            // "000" trims to empty and then shows as "0".
            if (examGrid.Columns[e.ColumnIndex].Name == "score" || examGrid.Columns[e.ColumnIndex].Name == "userMemo")////考生成绩2014.3.9
                if (e.Value != null)
                {
                    string text = e.Value.ToString().TrimStart('0');
                    if (String.IsNullOrEmpty(text))
                        text = "0";
                    e.Value = text;
                    e.FormattingApplied = true;
                }
            // Column 0 always shows the row's position instead of its bound value. The first
            // visible row reads "1" whatever pid it holds.
            if (e.ColumnIndex == 0 && e.Value != null)
            {
                e.Value = (e.RowIndex + 1).ToString();
                e.FormattingApplied = true;
            }
        }
        private void OnExamCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            // A header row index is negative, so only the total count is shown.
            if (e.RowIndex < 0)
            {
                pathNoteLabel.Text = "共" + grid.RowCount + "条记录";
                return;
            }
            string userName = dn.StringHelper.fcn(grid.Rows[e.RowIndex].Cells["userName"].Value);
            pathNoteLabel.Text = "共" + grid.RowCount + "条记录，这是第" + (e.RowIndex + 1) + "条:" + userName;
        }

        private void OnExamGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Before sorting, the grid is rebound from the current view and scores are submitted.
            // maxWaitCount is passed and then incremented, so each click hands the helper a new
            // value.
            BindExamGrid(0, pendingCount == 1);
            SubmitSchoolScores();
            cb.GridSortHelper.ejs((DataGridView)sender, e, maxWaitCount++);
        }

        private void OnPcGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            cb.GridSortHelper.ejs((DataGridView)sender, e, maxWaitCount++);
        }

        private void OnStudentGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            cb.GridSortHelper.ejs((DataGridView)sender, e, maxWaitCount++);
        }

        private void OnQuestionGridSort(object sender, DataGridViewCellMouseEventArgs e)
        {
            // With no bank loaded, clicking a header does nothing.
            if (bankQuestions == null)
            {
                return;
            }
            string header = bankGrid.Columns[e.ColumnIndex].HeaderText;

            // Headers containing "No" sort ascending by Number. Headers containing "待选试题" sort by
            // description using culture-aware String.Compare. The swap sort is O(n²) and may
            // reorder equal items.
            if (header.IndexOf("No") >= 0)
            {
                for (int i = 0; i < bankQuestions.Count; i++)
                {
                    for (int j = i + 1; j < bankQuestions.Count; j++)
                    {
                        if (bankQuestions[j].Number < bankQuestions[i].Number)
                        {
                            Models.Question2 swap = bankQuestions[j];
                            bankQuestions[j] = bankQuestions[i];
                            bankQuestions[i] = swap;
                        }
                    }
                }
            }
            else if (header.IndexOf("待选试题") >= 0)
            {
                for (int i = 0; i < bankQuestions.Count; i++)
                {
                    for (int j = i + 1; j < bankQuestions.Count; j++)
                    {
                        if (String.Compare(bankQuestions[j].qDescription, bankQuestions[i].qDescription) < 0)
                        {
                            Models.Question2 swap = bankQuestions[j];
                            bankQuestions[j] = bankQuestions[i];
                            bankQuestions[i] = swap;
                        }
                    }
                }
            }
            // Clearing DataSource first makes the grid re-read the same list instance in its new
            // order. The bank columns are then formatted again, because rebinding regenerates
            // them.
            bankGrid.DataSource = null;
            bankGrid.DataSource = bankQuestions;
            FormatBankColumns();
        }

        //重置查询
        private void OnExamListRefresh(object sender, EventArgs e)
        {
            // This always shows the current list. It does not reset pendingCount, so the toggle
            // button's state is left as it is.
            BindExamGrid();
            SubmitSchoolScores();
        }

        //刷新数据
        private void OnExamGridRefreshTick(object sender, EventArgs e)
        {

            // The view comes from pendingCount, so a refresh keeps showing history when history is
            // selected.
            BindExamGrid(0, pendingCount == 1);
        }

        //删除已选择信息
        private void OnDeleteSelectedExamsClick(object sender, EventArgs e)
        {
            string message = "删除后将不能恢复！\r\n您确实要删除选中的信息吗？\r\n\r\n特别注意：删除前要先停止自动刷新，以免删除错误。";
            string caption = "删除选中信息";
            if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.Yes)
            {
                // Scores are submitted and the data backed up before any row is removed.
                SubmitSchoolScores();
                new ExamData.ExamRecordExporter().BackupExamData();

                StringBuilder selected = new StringBuilder();
                for (int i = 0; i < examGrid.RowCount; i++)
                {
                    if (examGrid.Rows[i].Selected)
                    {
                        // Selected rows are gathered by their hidden memo key into a comma-joined
                        // string, such as "k1,k2,". That string goes through dn.StringHelper.fbu
                        // before the store call.
                        selected.Append(examGrid.Rows[i].Cells["memo"].Value + ",");
                    }
                }

                // The number this call returns is reported to the user as the count of deleted
                // records.
                int count = new ExamData.ExamRecordExporter().CountRecordsByState(dn.StringHelper.fbu(selected.ToString()));

                string result = "已删除" + count + "条考试信息！";
                caption = "删除考试信息";
                MessageBox.Show(result, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                OnExamListRefresh(sender, e);
            }
        }

        //删除全部
        private void OnDeleteAllExamsClick(object sender, EventArgs e)
        {
            string message = "删除后将不能恢复！\r\n您确实要删除全部的考试信息吗？";
            string caption = "删除考试信息";
            if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                DialogResult.Yes)
            {
                SubmitSchoolScores();
                new ExamData.ExamRecordExporter().BackupExamData();

                // As with deleting selected rows, the returned number is shown as the deleted
                // count.
                int count = new ExamData.ExamRecordExporter().CountPendingRecords();

                string result = "已删除" + count + "条考试信息！";
                caption = "删除考试信息";
                MessageBox.Show(result, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                OnExamListRefresh(sender, e);
            }
        }

        //系统初始化
        private void OnResetExamDataClick(object sender, EventArgs e)
        {
            string message = "初始化后考试数据将不能恢复！\r\n一般情况下，出现这个“Table 'kaoshi' is marked as crashed and should be repaired。”提示时可以点此按钮修复。\r\n您确实要初始化考试信息吗？";
            string caption = "初始化考试信息";
            if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The backup is taken first. The database process is ended next so its files can
                // be overwritten. Then the saved clean data folder is copied over the live one.
                new ExamData.ExamRecordExporter().BackupExamData();
                FileIO.FileHelper.KillProcessByName("zxsqld");
                string backupPath = Application.StartupPath + "\\zxrddata\\mysql\\data\\zxrdtser_bak";
                string dataPath = Application.StartupPath + "\\zxrddata\\mysql\\data\\zxrdtser";

                FileIO.FileHelper.CopyDirectoryTree(backupPath, dataPath);
                MessageBox.Show("已初始化考试数据，请重新打开本软件！");
                // The form closes because the data folder was replaced underneath the running
                // program.
                Close();
            }
        }

        //导出数据
        private void OnExportExamClick(object sender, EventArgs e)
        {
            ExportExamInfo();
        }

        private void ExportExamInfo()
        {
            string caption = "导出考试信息";
            List<App.Exam.Sessions.ExamSession> records;
            // pendingCount picks the source: 0 uses current records, anything else uses history.
            if (pendingCount == 0)
            {
                records = ExamData.ExamRecordExporter.GetAllRecords();
            }
            else
            {
                records = new ExamData.ExamRecordExporter().GetPendingRecords();
            }
            // The check for no data happens before the save dialog, so the user is never asked for
            // a file name that would not be used.
            if (records == null || records.Count < 1)
            {
                MessageBox.Show("没有可导出数据！", caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = fileDialogFilter;
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            dialog.CheckPathExists = true;
            string fileName;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                fileName = dialog.FileName;
            }
            else
            {
                return;
            }

            // A backup is taken only after a target file has been chosen.
            new ExamData.ExamRecordExporter().BackupExamData();

            //ks 考试数据导出
            StringBuilder text = new StringBuilder();
            List<string> lines = new List<string>();
            // The header joins fixed columns, the question-type list, more fixed columns, and 100
            // per-question slots. BuildQuestionTypeList is concatenated without a separator, so
            // its text must end with its own comma.
            string line = "考题名,班级,考号,姓名,总成绩," + BuildQuestionTypeList() + "改错后成绩,电脑名,IP,最后连接,交卷时间,状态,第1题,第2题,第3题,第4题,第5题,第6题,第7题,第8题,第9题,第10,第11,第12,第13,第14,第15,第16,第17,第18,第19,第20,第21,第22,第23,第24,第25,第26,第27,第28,第29,第30,第31,第32,第33,第34,第35,第36,第37,第38,第39,第40,第41,第42,第43,第44,第45,第46,第47,第48,第49,第50,第51,第52,第53,第54,第55,第56,第57,第58,第59,第60,第61,第62,第63,第64,第65,第66,第67,第68,第69,第70,第71,第72,第73,第74,第75,第76,第77,第78,第79,第80,第81,第82,第83,第84,第85,第86,第87,第88,第89,第90,第91,第92,第93,第94,第95,第96,第97,第98,第99,第100";
            text.Append(line);
            text.Append("\r\n");
            lines.Add(line);

            foreach (App.Exam.Sessions.ExamSession record in records)
            {
                // Each row follows the header order. FormatClassEntries(scorelist, 0) fills the
                // question-type columns and FormatClassEntries(scorelist, 1) fills the
                // per-question ones. Fields are joined with plain, unquoted commas.
                line = record.ques + "," + record.userClass + "," + record.userNo + "," + record.userName + "," + record.score + "," + FormatClassEntries(record.scorelist, 0) + record.userMemo + "," + record.pcName + "," + record.pcIP + "," + record.starttime + "," + record.overtime + "," + record.state + "," + FormatClassEntries(record.scorelist, 1);
                text.Append(line);
                text.Append("\r\n");
                lines.Add(line);
            }

            // The name must end in ".xlsx", and that must be its first occurrence. For example,
            // "a.xlsx" gives index 1 ≥ 6−5 and passes, while "b.xlsx.csv" gives index 1 < 5 and is
            // written as GB2312 text.
            if (fileName.IndexOf(".xlsx") >= fileName.Length - 5 && fileName.IndexOf(".xlsx") > 0)
            {
                new ce.DataGateway().ekg(lines, fileName);
            }
            else
            {
                FileIO.FileHelper.WriteTextFile(fileName, text.ToString(), "GB2312");
            }
            MessageBox.Show("已导考试信息至：" + fileName + "！", caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        //添加历史记录
        private void OnArchiveExamsClick(object sender, EventArgs e)
        {
            string message = "保存到历史记录将要清空本记录！\r\n您现在要删除全部的考试信息吗？";
            string caption = "保存到历史记录";
            if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.Yes)
            {
                // The backup comes first. The returned count is reported as the number of records
                // moved to history, and the grid then shows the current list.
                new ExamData.ExamRecordExporter().BackupExamData();

                //ks 考试数据保存为历史数据
                int count = new ExamData.ExamRecordExporter().CountRecords();
                BindExamGrid();

                string result = "已转移" + count + "条考试信息！";
                caption = "保存到历史记录";
                MessageBox.Show(result, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        //切换历史记录
        private void OnToggleHistoryClick(object sender, EventArgs e)
        {
            // The button's caption holds the view state. In the history view, pendingCount is 1
            // and the editing, export and refresh controls are disabled.
            bool enabled = false;
            if (importButton.Text == "查看历史记录")
            {
                BindExamGrid(0, true);
                enabled = false;
                importButton.Text = "查看当前信息";
                pendingCount = 1;
            }
            else
            {
                //ks 考试数据
                BindExamGrid();
                enabled = true;
                importButton.Text = "查看历史记录";
                pendingCount = 0;
            }

            deleteButton.Enabled = enabled;
            exportButton.Enabled = enabled;
            openFolderButton.Enabled = enabled;
            refreshButton.Enabled = enabled;
            pageMenuReload.Enabled = enabled;
            pageMenuCopy.Enabled = enabled;
            pageMenuRefresh.Enabled = enabled;
        }

        private void OnRefreshIntervalChanged(object sender, EventArgs e)
        {
            // The input is clamped to 1–30 seconds. For example, 0 becomes 1 and gives a 1000 ms
            // interval before the settings are saved.
            int seconds = (int)reportCountInput.Value;
            if (seconds < 1)
            {
                seconds = 1;
            }

            if (seconds > 30)
            {
                seconds = 30;
            }

            checkTimer.Interval = seconds * 1000;
            SaveRefreshSettings();
        }

        private void OnAutoRefreshCheckedChanged(object sender, EventArgs e)
        {
            SaveRefreshSettings();
            // The auto-start box switches reconnectTimer on or off. The interval above is applied
            // to checkTimer instead.
            reconnectTimer.Enabled = autoStartCheck.Checked;
        }

        private void OnRefreshOptionChanged(object sender, EventArgs e)
        {
            SaveRefreshSettings();
        }

        //保存配置
        private void SaveRefreshSettings()
        {
            string settingsPath = AppCore.AppConfig.GetDataDirectory() + "266598.rar";
            string autoStart = "0";
            string autoExport = "0";
            // The interval is saved straight from the numeric input, after the two one-character
            // flags. For example, both boxes ticked and 5 seconds gives "115".
            string interval = reportCountInput.Value.ToString().Trim();

            if (autoStartCheck.Checked == true)
            {
                autoStart = "1";
            }
            if (autoExportCheck.Checked == true)
            {
                autoExport = "1";
            }

            FileIO.FileHelper.WriteTextFile(settingsPath, autoStart + autoExport + interval, "GB2312");
        }

        private void OnSaveStudentTemplateClick(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = fileDialogFilter;
            dialog.FilterIndex = 1;
            dialog.FileName = "学生信息模板";
            dialog.RestoreDirectory = true;
            dialog.CheckPathExists = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = dialog.FileName;
                // The same ".xlsx" suffix rule as in export decides whether the template's lines
                // are converted or the file is copied unchanged under the chosen name.
                string templatePath = (new ExamFiles.ExamFilePaths()).GetRar266772Path();
                //判断是否是07格式
                if (fileName.IndexOf(".xlsx") >= fileName.Length - 5 && fileName.IndexOf(".xlsx") > 0)
                {
                    List<string> lines = FileIO.FileHelper.ReadAllNonEmptyLines(templatePath, "GB2312");
                    // The success message appears only when the conversion call returns true.
                    if ((new ce.DataGateway()).ekg(lines, fileName))
                    {
                        MessageBox.Show("已保存至：" + fileName);
                    }
                }
                else
                {
                    FileIO.FileHelper.CopyFileToFolder(templatePath, Path.GetDirectoryName(fileName), Path.GetFileName(fileName));
                    MessageBox.Show("已保存至：" + fileName);
                }
            }
        }

        //导入名单
        private void OnImportStudentsClick(object sender, EventArgs e)
        {
            string fileName = "";
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = fileDialogFilter;
            dialog.ValidateNames = true;
            dialog.CheckPathExists = true;
            dialog.CheckFileExists = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                fileName = dialog.FileName;
            }
            else
            {
                return;
            }

            // The roster is backed up before the append-or-overwrite question, so a backup exists
            // even if the user then cancels.
            new App.Users.UserService().BackupUsers();

            //询问追加还是覆盖已有记录
            string message = "将要导入新的学生信息。\r\n是追加信息，还是覆盖原来的信息？\r\n\r\n追加请点“是”，覆盖请点“否”，还没想好请点“取消”。";
            string caption = "导入数据-请仔细阅读对话框";
            DialogResult answer = MessageBox.Show(message, caption, MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question);
            // Yes appends to the roster, No deletes every user before the import, and Cancel stops
            // without changing anything.
            if (answer == DialogResult.No)
            {
                new App.Users.UserService().DeleteAllUsers();
            }
            else if (answer == DialogResult.Cancel)
            {
                return;
            }

            //判断是否是07格式
            List<string> lines;
            if (fileName.IndexOf(".xlsx") >= fileName.Length - 5 && fileName.IndexOf(".xlsx") > 0)
            {
                // Workbooks are read through dn's gateway partner with fixed arguments. Other
                // files are read as GB2312 text lines with empty lines dropped.
                lines = new ce.DataGateway().ekh(fileName, true, "1");
            }
            else
            {
                lines = FileIO.FileHelper.ReadAllNonEmptyLines(fileName, "GB2312");
            }

            //定义了多少行数据？
            int count = 0;
            // Index 0 is treated as the header and skipped. For example, a file of 31 lines can
            // add at most 30 students.
            for (int i = 1; i < lines.Count; i++)
            {
                string line = dn.StringHelper.fbg(lines[i]);
                // After cleanup by dn.StringHelper.fbg, lines of 7 characters or fewer are
                // ignored. AddUser's return values are summed into the count reported to the user.
                if (line.Length > 7)
                {
                    count += new App.Users.UserService().AddUser(dn.StringHelper.fbv(line, 5, "-"));
                }
            }

            //显示更新后的名单数量
            BindStudentGrid();
            LoadClassList();
            string result = "已导入" + count + "条学生信息！";
            caption = "导入学生信息";
            MessageBox.Show(result, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        //删除已选择信息
        private void OnDeleteSelectedStudentsClick(object sender, EventArgs e)
        {
            string message = "删除后将不能恢复！\r\n您确实要删除选中的信息吗？";
            string caption = "删除选中信息";
            if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.Yes)
            {
                new App.Users.UserService().BackupUsers();
                StringBuilder selected = new StringBuilder();
                for (int i = 0; i < practiceGrid.RowCount; i++)
                {
                    if (practiceGrid.Rows[i].Selected)
                    {
                        selected.Append(practiceGrid.Rows[i].Cells["userNo"].Value + ",");
                    }
                }

                // Selected students are identified by userNo, and the number returned is reported
                // as deleted. The grid and class list are then rebuilt so the filter shows current
                // classes.
                int count = new App.Users.UserService().DeleteUsers(dn.StringHelper.fbu(selected.ToString()));

                BindStudentGrid();
                LoadClassList();

                string result = "已删除" + count + "条学生信息！";
                caption = "删除学生信息";
                MessageBox.Show(result, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void OnDeleteAllStudentsClick(object sender, EventArgs e)
        {
            string message = "删除后将不能恢复！\r\n您确实要删除全部学生信息吗？";
            string caption = "删除全部信息";
            if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                DialogResult.Yes)
            {
                new App.Users.UserService().BackupUsers();

                int count = new App.Users.UserService().DeleteAllUsers();
                BindStudentGrid();
                LoadClassList();

                string result = "已删除" + count + "条学生信息！";
                caption = "删除学生信息";
                MessageBox.Show(result, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void OnClearStudentSelectionClick(object sender, EventArgs e)
        {
            practiceGrid.ClearSelection();
        }

        private void OnClassFilterChanged(object sender, EventArgs e)
        {
            // An empty name or "全部班级" shows every row. Otherwise, rows whose trimmed class equals
            // the trimmed selection stay visible.
            string className = scoreSubjectCombo.SelectedValue.ToString();

            //需要主动取消可编辑状态，否则修改不能提交
            practiceGrid.CurrentCell = null;
            //Mono 不能隐藏数据源当前位置的行：先把当前行移到第一条要显示的行
            foreach (DataGridViewRow row in practiceGrid.Rows)
            {
                // The first matching row becomes current, so the loop below can hide every other
                // row. If nothing matches, CurrentCell stays null.
                if (className == "" || className == "全部班级" || dn.StringHelper.fcn(row.Cells["userClass"].Value).Trim() == className.Trim())
                {
                    row.Visible = true;
                    practiceGrid.CurrentCell = row.Cells["userNo"];
                    break;
                }
            }

            int visibleCount = 0;
            for (int i = 0; i < practiceGrid.RowCount; i++)
            {
                if (className == "" || className == "全部班级")
                {
                    //显示所有班级
                    practiceGrid.Rows[i].Visible = true;
                    visibleCount++;
                }
                else if (dn.StringHelper.fcn(practiceGrid.Rows[i].Cells["userClass"].Value).Trim() == className.Trim())
                {
                    //根据班级名称查询
                    practiceGrid.Rows[i].Visible = true;
                    visibleCount++;
                }
                else
                {
                    //不符合逻辑的都进行隐藏
                    practiceGrid.Rows[i].Visible = false;
                }
            }

            // The label shows how many rows are left visible after filtering.
            scoreSubjectLabel.Text = visibleCount.ToString();
        }

        private void OnForceUniqueNoChanged(object sender, EventArgs e)
        {
            // The choice is saved under the key "qiangzhi" to every settings store. forcePanel is
            // shown only while the box is ticked.
            string value = "NO_UNO";
            if (forceSubmitCheck.Checked)
            {
                value = "YESUNO";
            }

            forcePanel.Visible = forceSubmitCheck.Checked;
            new App.Settings2.SettingsService().SaveSettingToAllStores("qiangzhi", value);
        }

        private void OnRepeatLoginChanged(object sender, EventArgs e)
        {
            // The logic is inverted here: a ticked box saves "ALLOWREPEAT", and randomPanel shows
            // only when repeats are not allowed.
            string value = "ALLOWREPEAT";
            if (!allowRepeatCheck.Checked)
            {
                value = "NOREPEAT";
            }
            randomPanel.Visible = !allowRepeatCheck.Checked;
            new App.Settings2.SettingsService().SaveSettingToAllStores("repeat", value);
        }

        private void OnCheckRepeatLoginClick(object sender, EventArgs e)
        {
            // The typed exam number is trimmed and passed in. A positive count is reported as
            // permission to log in once more.
            int count = new ExamData.ExamRecordExporter().CountRecordsForNo(randomCountBox.Text.Trim());
            string message = "考号：" + randomCountBox.Text.Trim();
            if (count > 0)
            {
                message += "可以再登录一次！";
            }
            else
            {
                message += "未找到或未成功设置重复登录！";
            }
            MessageBox.Show(message);
        }

        //切换考试模式
        private void OnExamStyleChanged(object sender, EventArgs e)
        {
            // A ticked box saves "YESREAL" under "examstyle" to every settings store, and an
            // unticked box saves "NO_Exam".
            string value = "NO_Exam";
            if (realExamCheck.Checked)
            {
                value = "YESREAL";
            }

            new App.Settings2.SettingsService().SaveSettingToAllStores("examstyle", value);
        }
    }
}

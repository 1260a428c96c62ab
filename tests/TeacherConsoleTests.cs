using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AppCore;
using Xunit;

namespace ZalneVik.Tests
{
    // the teacher console as Program.Main starts it from a "_teacher" folder, against the MariaDB;
    // this copy is unregistered
    [Trait("side", "teacher")]
    public class TeacherConsoleTests : ProgramFolderTest
    {
        static readonly Encoding Gb = Encoding.GetEncoding("GB2312");
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;
        App.Exam.MainForm f;

        public TeacherConsoleTests()
        {
            Directory.CreateDirectory(data);
            FileIO.FileHelper.SetAccessState(0);   // offline: no web calls at exit
            AppConfig.SetConnectionString(new en.ClientBootstrap().GetConnStr("127.0.0.1"));
            Sql("DELETE FROM kaoshi; DELETE FROM historykaoshi; DELETE FROM sysuser; DELETE FROM examination; DELETE FROM syspc");
            AppConfig.SetConnectionStatus("");           // as a fresh program: not yet connected
            f = new App.Exam.MainForm();
            Answer(() => { f.Show(); Pump(() => Get<bool>("dataLoaded"), 40000); });
            Assert.True(Get<bool>("dataLoaded"), string.Join("\n", boxes));
        }

        static object Sql(string sql)
        {
            using (var c = new MySql.Data.MySqlClient.MySqlConnection(AppConfig.GetConnectionString()))
            {
                c.Open();
                return new MySql.Data.MySqlClient.MySqlCommand(sql, c).ExecuteScalar();
            }
        }

        static string Para(string name) { return (string)Sql("SELECT paraValue FROM parainfo WHERE paraName='" + name + "'"); }

        static int Count(string table) { return Convert.ToInt32(Sql("SELECT COUNT(*) FROM " + table)); }

        T Get<T>(string field) { return (T)typeof(App.Exam.MainForm).GetField(field, Any).GetValue(f); }

        T C<T>(string name) where T : Control { return (T)f.Controls.Find(name, true)[0]; }

        // runs act; each modal window the code opens meanwhile is answered as a user would: a message box gets
        // answer(its caption) and its caption and text go to boxes; a file dialog gets the file name file; other
        // dialogs are handed to drive
        void Answer(Action act, Func<string, DialogResult> answer = null, string file = null, Action<Form> drive = null)
        {
            var seen = new HashSet<Form>();
            using (var t = new System.Windows.Forms.Timer { Interval = 100 })
            {
                t.Tick += delegate
                {
                    Form m = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && seen.Add(x));
                    if (m == null) return;
                    FieldInfo text = m.GetType().GetField("msgbox_text", Any);
                    var d = m.GetType().GetField("owner", Any)?.GetValue(m) as FileDialog;
                    if (text != null)
                    {
                        boxes.Add(m.Text + ":" + text.GetValue(m));
                        m.DialogResult = answer == null ? DialogResult.OK : answer(m.Text);
                    }
                    else if (d != null)
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(d)).Text = file;
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(d, new object[] { null, EventArgs.Empty });
                    }
                    else if (drive != null) drive(m);
                    else m.Close();
                };
                t.Start();
                act();
            }
        }

        void Click(string button, Func<string, DialogResult> answer = null, string file = null, Action<Form> drive = null)
        {
            Answer(() => C<Button>(button).PerformClick(), answer, file, drive);
        }

        // selects a tab; the unregistered copy asks to register on the way ("否" = go on trying it)
        void Tab(string page)
        {
            Answer(() => { C<TabControl>("tabMain").SelectedTab = C<TabPage>(page); Application.DoEvents(); }, c => DialogResult.No);
            Assert.StartsWith("激活注册（或验证）提示:软件尚未注册或验证", boxes.Single());
            boxes.Clear();
        }

        static void CellClick(DataGridView g, string column, int row)
        {
            g.ClearSelection();
            g.Rows[row].Selected = true;
            typeof(DataGridView).GetMethod("OnCellClick", Any).Invoke(g, new object[] { new DataGridViewCellEventArgs(g.Columns[column].Index, row) });
        }

        static List<string> Column(DataGridView g, string column)
        {
            return g.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
        }

        // a student's finished exam, saved the way the student client's SubmitExam does
        static void StudentSubmits(string no, string name, string cls, string memo)
        {
            ExamData.ExamRecordExporter.GetRecordPosition(new App.Exam.Sessions.ExamSession
            {
                userNo = no, userName = name, userClass = cls, userMemo = "0", pcName = "PC" + no, pcIP = "192.168.1." + no.Substring(5),
                starttime = "2024-05-06 08:00:00", state = "已交卷", ques = "期中考试", score = "80", memo = memo, scorelist = "A01 4,W01 10||2,2,10,"
            });
        }

        string Text(string name, string content)
        {
            string p = Path.Combine(data, name);
            File.WriteAllText(p, content, Gb);
            return p;
        }

        [Fact]
        public void ExamStatusListsAStudentsSavedExamAndExportsItToCsvAndXlsx()
        {
            StudentSubmits("2024001", "张三", "七年级1班", "m1");
            Tab("tabPageExamState");
            Click("btnKaoRefresh");
            DataGridView g = C<DataGridView>("dGridKaoshiList");
            Assert.Equal(new[] { "张三" }, Column(g, "userName"));
            Assert.Equal("80", g.Rows[0].Cells["score"].FormattedValue);
            Assert.Equal("共1条记录", C<Label>("lblKaoshiState").Text);

            string csv = Path.Combine(data, "成绩.csv"), xlsx = Path.Combine(data, "成绩.xlsx");
            Click("btnKaoToExcel", file: csv);
            Click("btnKaoToExcel", file: xlsx);
            Assert.Equal("导出考试信息:已导考试信息至：" + csv + "！", boxes[0]);
            string[] lines = File.ReadAllLines(csv, Gb);
            // a column per question type of the subject (A01, W01), then the per-question scores
            Assert.StartsWith("考题名,班级,考号,姓名,总成绩,单项选择题,Word操作题,改错后成绩,电脑名,IP,", lines[0]);
            Assert.StartsWith("期中考试,七年级1班,2024001,张三,080,4,10,000,PC2024001,192.168.1.01,", lines[1]);
            Assert.EndsWith(",已交卷,2,2,10,", lines[1]);
            List<string> rows = new ce.DataGateway().ekh(xlsx, true, "1");
            Assert.Equal(lines[1].TrimEnd(','), rows[1].TrimEnd(','));
        }

        [Fact]
        public void ExamStatusDeletesSelectedArchivesToHistoryAndDeletesAll()
        {
            StudentSubmits("2024001", "张三", "七年级1班", "m1");
            StudentSubmits("2024002", "李四", "七年级1班", "m2");
            StudentSubmits("2024003", "王五", "七年级2班", "m3");
            Tab("tabPageExamState");
            Click("btnKaoRefresh");
            DataGridView g = C<DataGridView>("dGridKaoshiList");
            CellClick(g, "userName", Column(g, "userName").IndexOf("李四"));
            Click("btnKaoDelSelect", c => DialogResult.Yes);
            Assert.Equal("删除考试信息:已删除1条考试信息！", boxes.Last());
            Assert.Equal(new[] { "王五", "张三" }, Column(g, "userName"));

            Click("btnKaoToHist", c => DialogResult.Yes);
            Assert.Equal("保存到历史记录:已转移2条考试信息！", boxes.Last());
            Assert.Equal(0, Count("kaoshi"));
            Assert.Equal(2, Count("historykaoshi"));
            Click("btnKaoViewHist");
            Assert.Equal(2, Column(g, "userName").Count);
            // sorting by a column header, and the 自动刷新 timer, keep the history in view
            typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", Any).Invoke(g, new object[] { new DataGridViewCellMouseEventArgs(g.Columns["userNo"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
            Assert.Equal(new[] { "张三", "王五" }, Column(g, "userName"));
            typeof(App.Exam.MainForm).GetMethod("OnExamGridRefreshTick", Any).Invoke(f, new object[] { null, EventArgs.Empty });
            Assert.Equal(2, Column(g, "userName").Count);
            Assert.False(C<Button>("btnKaoDelAll").Enabled);
            Click("btnKaoViewHist");

            StudentSubmits("2024004", "赵六", "七年级2班", "m4");
            Click("btnKaoDelAll", c => DialogResult.Yes);
            Assert.Equal("删除考试信息:已删除1条考试信息！", boxes.Last());
            Assert.Equal(0, Count("kaoshi"));
        }

        [Fact]
        public void StudentTabImportsClassListsFiltersByClassAndDeletes()
        {
            string csv = Text("名单.csv", "考号,姓名,班级,性别,备注\r\n2024001,张三,七年级1班,男,\r\n2024002,李四,七年级1班,女,班长\r\n2024003,王五,七年级2班,男,\r\n");
            string xlsx = Path.Combine(data, "名单.xlsx");
            new ce.DataGateway().ekg(new List<string> { "考号,姓名,班级,性别,备注", "2024004,赵六,七年级2班,女,-", "2024005,钱七,七年级3班,男,-" }, xlsx);
            Sql("INSERT INTO sysuser(userNo,userName,userClass) VALUES('1999001','旧生','九年级1班')");
            Tab("tabPageStuInfo");
            Click("btnUserImport", c => DialogResult.No, csv);   // "否" = overwrite the old list
            Click("btnUserImport", c => DialogResult.Yes, xlsx); // "是" = append
            Assert.Equal(new[] { "导入学生信息:已导入3条学生信息！", "导入学生信息:已导入2条学生信息！" }, boxes.Where(b => b.StartsWith("导入学生")));
            DataGridView g = C<DataGridView>("dGridUserList");
            Assert.Equal(new[] { "2024001", "2024002", "2024003", "2024004", "2024005" }, Column(g, "userNo").OrderBy(x => x));
            Assert.Equal("班长", Sql("SELECT userMemo FROM sysuser WHERE userNo='2024002'"));

            ComboBox classes = C<ComboBox>("comboBox1");
            classes.SelectedItem = "七年级2班";
            Assert.Equal("2", C<Label>("lblUserCount").Text);
            Assert.Equal(new[] { "2024003", "2024004" }, g.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => (string)r.Cells["userNo"].Value).OrderBy(x => x));
            classes.SelectedItem = "全部班级";
            Assert.Equal("5", C<Label>("lblUserCount").Text);

            CellClick(g, "userNo", Column(g, "userNo").IndexOf("2024002"));
            Click("btnUserDelSelect", c => DialogResult.Yes);
            Assert.Equal("删除学生信息:已删除1条学生信息！", boxes.Last());
            Assert.Equal(0, Count("sysuser WHERE userNo='2024002'"));
            Click("btnUserDelAll", c => DialogResult.Yes);
            Assert.Equal("删除学生信息:已删除4条学生信息！", boxes.Last());
            Assert.Equal(0, g.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
        }

        // with exam numbers checked and repeat logins off, "再登录一次" lets one candidate in again: the student
        // client's repeat check no longer counts that candidate's earlier exams
        [Fact]
        public void LogInOnceMoreLetsOnlyThatCandidateRepeat()
        {
            StudentSubmits("2024001", "张三", "七年级1班", "m1");
            StudentSubmits("2024002", "李四", "七年级1班", "m2");
            Tab("tabPageStuInfo");
            C<CheckBox>("checkQiangZhi").Checked = true;
            C<CheckBox>("checkRepeat").Checked = false;
            Assert.Equal("YESUNO", Para("qiangzhi"));
            Assert.Equal("NOREPEAT", Para("repeat"));
            C<TextBox>("txtRepeatKsNo").Text = "2024001";
            Click("btnRepeat");
            C<TextBox>("txtRepeatKsNo").Text = "2029999";
            Click("btnRepeat");
            Assert.Equal(new[] { ":考号：2024001可以再登录一次！", ":考号：2029999未找到或未成功设置重复登录！" }, boxes);
            Assert.Equal(0, ExamData.ExamRecordExporter.CountRecordsByUser("2024001"));
            Assert.Equal(1, ExamData.ExamRecordExporter.CountRecordsByUser("2024002"));
        }

        // student PCs register with the server as the student client does; unregistered, the console lists and
        // deletes them but never authorises them (no pcCode), and "启动服务器" starts the registration (校名 first) instead
        [Fact]
        public void MachineTabListsRefreshesAndDeletesStudentPcsButAuthorisesNone()
        {
            Click("btnMainSer");
            Assert.Equal(":请填写正确校名！", boxes.Single());
            boxes.Clear();
            foreach (string n in new[] { "21", "22", "23" })
                global::App.Pc.PcRegistration.SavePcRecord(new bw.PcRecord { pcId = "temp", pcName = "PC" + n, pcNo = "NO" + n, pcIP = "192.168.1." + n, pcMac = "MAC" + n, pcTest = "3.0" });
            Tab("tabPagePCInfo");
            Click("btnPCReFresh");
            DataGridView g = C<DataGridView>("dGridPCList");
            Assert.Equal(new[] { "PC21", "PC22", "PC23" }, Column(g, "pcName"));
            Pump(() => !Get<System.Windows.Forms.Timer>("checkTimer").Enabled, 5000);
            Assert.False(Get<System.Windows.Forms.Timer>("checkTimer").Enabled);
            Assert.Equal(0, Count("syspc WHERE IFNULL(pcCode,'')<>''"));

            CellClick(g, "pcName", 1);
            Click("btnPCDelSelect", c => DialogResult.Yes);
            Assert.Equal("删除考试机信息:已删除1条考试机信息！", boxes.Last());
            Assert.Equal(new[] { "PC21", "PC23" }, Column(g, "pcName"));
            Click("btnPCDelAll", c => DialogResult.Yes);
            Assert.Equal("删除学生机信息:已删除2条学生机信息！", boxes.Last());
            Assert.Equal(0, Count("syspc"));
        }

        // unregistered, a question type loads no bank to pick from; quick-add builds the paper from the subject's
        // structure instead; it is reordered, saved, sent as the current paper (what a student's 组卷考试 gets) and deleted
        [Fact]
        public void ComposeTabQuickAddsReordersSavesSendsAndDeletesAPaper()
        {
            Tab("tabPageSelf");
            C<ComboBox>("icomClass").SelectedIndex = 1;
            Assert.Equal(0, C<DataGridView>("dGridQuesClassData").RowCount);
            Click("btnSelfQuesAdd");
            Assert.Equal("分数不能为0:请重新选择试题类型或者修改分值。", boxes.Single());

            Click("btnSelfQuickAdd", drive: m => m.BeginInvoke((Action)(() => ((Button)m.Controls.Find("btnSetfSave", true)[0]).PerformClick())));
            Assert.Equal("自定义设置:已添加试题结构，请继续组卷保存!", boxes.Last());
            DataGridView items = C<DataGridView>("dGridPaperStructure");
            Assert.Equal(new[] { "A01", "A01", "W01" }, Column(items, "tClass"));
            Assert.Equal(new[] { "1", "2" }, Column(items, "QuestionCode").Take(2));
            CellClick(items, "QuestionNo", 1);
            Click("btnSelfQuesUp");
            Assert.Equal(new[] { "2", "1" }, Column(items, "QuestionCode").Take(2));
            Assert.Equal(new[] { "1", "2", "3" }, Column(items, "QuestionNo"));

            C<TextBox>("txtSelfExamName").Text = "期中考试";
            C<TextBox>("txtSelfTime").Text = "30";
            Click("btnSelfQuesSave");
            Assert.StartsWith("生成试题:保存试题成功。", boxes.Last());
            string w = Column(items, "QuestionCode")[2];
            Assert.Equal("期中考试|2,1," + w + "|A01,A01,W01|5,5,10|1800|0",
                Sql("SELECT CONCAT_WS('|',eName,eQNoList,eClassList,eValueList,eTime,eFixed) FROM examination"));

            DataGridView papers = C<DataGridView>("dGridPaperList");
            CellClick(papers, "eName", 0);
            Click("btnSelfQuesSend", c => DialogResult.Yes);
            Assert.Equal(new[] { "期中考试" }, Column(C<DataGridView>("dGridPaperCur"), "eName"));
            Exercises.ExerciseRecord paper = new ExamCatalog.ExamProvider().GetExam(300);
            Assert.Equal("期中考试", paper.eName);
            Assert.Equal("2,1," + w, paper.eQNoList);

            CellClick(papers, "eName", 0);
            Click("btnSelfDelHis", c => DialogResult.Yes);
            Assert.Equal("删除考试信息:已删除1条考试信息！", boxes.Last());
            Assert.Equal(0, Count("examination"));
            Assert.Equal("历次试卷库(未组卷)", papers.Columns[0].HeaderText);
        }

        static void SavePaper(string name, string nos, string classes, string values)
        {
            var r = new Exercises.ExerciseRecord { Number = -300, eName = name, eQNoList = nos, eClassList = classes, eValueList = values, eTime = 1800, eTypeList = "R" };
            r.SetQuestionCount(nos.Split(',').Length);
            r.eTypeNum = r.GetQuestionCount().ToString();
            new Study.Records.RecordStore().GetAttemptCount(r, 0);
        }

        static string Papers()
        {
            return (string)Sql("SELECT GROUP_CONCAT(CONCAT_WS('|',eName,eQNoList,eClassList,eValueList,eTime) ORDER BY eName SEPARATOR ';') FROM examination");
        }

        // the backup (xlsx/txt) of the saved papers brings them back after "导入备份" overwrites the list; a file
        // that is no workbook is reported and changes nothing
        [Fact]
        public void PapersAreBackedUpAndImportedAndABadFileChangesNothing()
        {
            SavePaper("单元测验", "1，2,1", "A01,W01", "5,10");
            SavePaper("期末考试", "3,2,1", "A01,A01,W01", "5,5,10");
            string saved = Papers();
            Tab("tabPageSelf");
            Click("btnSelfBrush");
            Assert.Equal(new[] { "单元测验", "期末考试" }.OrderBy(x => x), Column(C<DataGridView>("dGridPaperList"), "eName").OrderBy(x => x));

            string xlsx = Path.Combine(data, "试卷.xlsx"), txt = Path.Combine(data, "试卷.txt");
            Click("btnSelfQuesbk", file: xlsx);
            Click("btnSelfQuesbk", file: txt);
            string[] lines = File.ReadAllLines(txt, Gb);
            Assert.Equal("序号,考题名称,题数,题号列表,类型列表,分值列表,考试时长", lines[0]);
            Assert.Contains(lines, l => l.EndsWith(",单元测验,2,1，2|1,A01|W01,5|10,1800"));

            SavePaper("临时卷", "1", "A01", "5");
            boxes.Clear();
            Click("btnSelfQuesImport", c => c.StartsWith("导入数据") ? DialogResult.No : DialogResult.OK, xlsx);
            Assert.Equal("导入自定义考试信息:保存试题成功。2", boxes.Last());
            Assert.Equal(saved, Papers());
            Assert.Equal(2, C<DataGridView>("dGridPaperList").RowCount);

            string bad = Text("坏文件.xlsx", "序号,考题名称,题数\r\n1,不是工作簿,1\r\n");
            Click("btnSelfQuesImport", c => c.StartsWith("导入数据") ? DialogResult.Yes : DialogResult.OK, bad);
            Assert.Equal("导入自定义考试信息:保存试题失败！", boxes.Last());
            Assert.Equal(saved, Papers());
        }

        // the options the student clients read from the server's parainfo table
        [Fact]
        public void SettingsStudentsReadAreWrittenToParainfo()
        {
            Tab("tabPageExamState");
            CheckBox real = C<CheckBox>("checkExamStyle");
            real.Checked = true;
            Assert.Equal("YESREAL", Para("examstyle"));
            real.Checked = false;
            Assert.Equal("NO_Exam", Para("examstyle"));

            Tab("tabPageSelf");
            CheckBox answer = C<CheckBox>("checkAnsJiao"), report = C<CheckBox>("checkShowReport");
            Answer(() => answer.Checked = true);
            Assert.Equal(":您还没有发送当前考试试卷！", boxes.Single());
            Assert.False(answer.Checked);
            Assert.Equal("NO_Exam", Para("examansjiao"));
            SavePaper("期中考试", "1", "A01", "5");
            new Study.Records.RecordStore().GetSolvedCount(Convert.ToInt32(Sql("SELECT eNo FROM examination")), 0);
            answer.Checked = true;
            report.Checked = false;
            Assert.Equal("YESREAL", Para("examansjiao"));
            Assert.Equal("NOREPORT", Para("examreport"));
            report.Checked = true;
            Assert.Equal("YESREPORT", Para("examreport"));
        }

        // "取消" keeps the console running with its auto refresh; "确定" archives the results (when asked to) and
        // stops the database server
        [Fact]
        public void LeavingTheConsoleAsksArchivesAndStopsTheServer()
        {
            StudentSubmits("2024001", "张三", "七年级1班", "m1");
            C<CheckBox>("checkAutoBrush").Checked = true;
            C<CheckBox>("checkSetAutoDaochu").Checked = true;
            Answer(f.Close, c => DialogResult.Cancel);
            Assert.True(f.Visible);
            Assert.True(Get<System.Windows.Forms.Timer>("reconnectTimer").Enabled);
            Answer(f.Close);
            Assert.Equal(new[] { "退出系统", "退出系统" }, boxes.Select(b => b.Split(':')[0]));
            Assert.True(f.IsDisposed);
            Pump(() => !FileIO.FileHelper.IsProcessRunning("zxsqld"), 5000);
            Assert.False(FileIO.FileHelper.IsProcessRunning("zxsqld"));

            new AppFiles.AppFilePaths().StartSqlServiceIfNeeded();
            Pump(() => en.ClientBootstrap.GetConSuccess(AppConfig.GetConnectionString(), 1).StartsWith("success"), 30000);
            Assert.Equal(0, Count("kaoshi"));
            Assert.Equal(1, Count("historykaoshi"));
        }
    }
}

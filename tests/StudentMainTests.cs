using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppCore;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace ZalneVik.Tests
{
    // the student client's main window on the sample subject "demo" shipped under data/, home mode,
    // unregistered; and the unit/exam lists of its workbook with the grid clicks on them
    public class StudentMainTests : ProgramFolderTest
    {
        const string Set = "zxrddata\\zxrditdata\\areadata\\demo\\289024.rar";
        readonly string uks;

        public StudentMainTests()
        {
            uks = data + "/sydalin/uksdata/";
            Directory.CreateDirectory(uks);
        }

        // the modal windows the code opens: a message box's text (else the form's type name) goes to boxes; a
        // message box is answered r, any other dialog is handed to drive
        void Answer(DialogResult r, Action<Form> drive = null)
        {
            var seen = new HashSet<Form>();
            timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form m in Application.OpenForms.Cast<Form>().Where(x => x.Modal && seen.Add(x)).ToArray())
                {
                    FieldInfo text = m.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    boxes.Add(text != null ? (string)text.GetValue(m) : m.GetType().Name);
                    if (text == null) drive(m); else m.DialogResult = r;
                }
            };
            timer.Start();
        }

        // a click on a grid cell, in the named column or else in the button column
        static void Click(DataGridView g, int row, string col = null)
        {
            int c = col == null ? g.Columns.Cast<DataGridViewColumn>().Last(x => x is DataGridViewButtonColumn).Index : g.Columns[col].Index;
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { new DataGridViewCellEventArgs(c, row) });
            Application.DoEvents();
        }

        static string[] Shown(DataGridView g) { return g.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText).ToArray(); }

        static object[] Column(DataGridView g, string col) { return g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[col].Value).ToArray(); }

        // the practice window the code opened (PracticeForm = LoginNoticeForm; a unit item goes on to the exam window)
        static bool Opened() { return Application.OpenForms.OfType<App.Exam4.LoginNoticeForm>().Any(); }

        [Fact]
        public void HomeTabAndAboutBoxShowTheSubjectSettingsAndAnUnregisteredCopy()
        {
            var f = Student();
            Assert.Equal("演示科目", Get<Label>(f, "titleLabel").Text);
            Assert.StartsWith("题库版本：V2024(DEMO", Get<Label>(f, "dateLabel").Text);
            Assert.Equal("演示地区", Get<Label>(f, "areaLabel").Text);
            Assert.Equal("官方网站：www.example.com", Get<Label>(f, "websiteLabel").Text);
            Assert.Equal("http://www.example.com/", Get<Label>(f, "websiteLabel").Tag);
            Assert.Equal("电话：400-000-0002 (点开看)", Get<Label>(f, "helpLabel").Text);
            Assert.Equal("客服QQ：10001 (不用等通过)", Get<Label>(f, "qqLabel").Text);
            Assert.Equal("客服微信：demo_kefu", Get<Label>(f, "serviceLabel").Text);
            Assert.Equal("演示题库", Get<Label>(f, "sizeLabel").Text);
            Assert.Equal("未注册", Get<Label>(f, "statusLabel").Text);
            Assert.Equal(0, AppConfig.GetPcRecord().pcIsReg);

            string about = null;
            Answer(DialogResult.OK, m => { about = m.Controls[0].Text; m.Close(); });
            typeof(Label).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Label>(f, "helpLabel"), new object[] { EventArgs.Empty });
            Assert.Equal(new[] { "AboutForm" }, boxes);
            Assert.Contains("题库版本：V2024(DEMO)", about);
            Assert.Contains("客服电话：400-000-0001", about);
            Assert.Contains("客服微信：demo_kefu", about);
            Assert.Contains("QQ群：20001", about);
        }

        [Fact]
        public void UnitTabListsTheUnitsAndTheirItemsAndStartsTheFreeFirstItem()
        {
            var f = Student();
            Tab(f, "firstTabPage");
            var units = Get<DataGridView>(f, "examGrid2");
            var items = Get<DataGridView>(f, "practiceGrid");
            Assert.Equal(new object[] { "1．Word操作", "2．Excel操作", "3．选择题" }, units.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["uName"].FormattedValue).ToArray());
            // on first open too the item grid has its own headers, the button last
            Assert.Equal(new[] { "单元名称", "最后练习时间", "最高分", "最后分", "历史", "开始练习" }, Shown(items));
            Assert.Equal(new object[] { "1. 字体设置", "2. 段落设置" }, Column(items, "uName"));
            Click(units, 1, "uName");
            Assert.Equal(new object[] { "1. 公式计算" }, Column(items, "uName"));
            Assert.Equal("E01", AppConfig.GetStatusText());

            Click(items, 0);
            Assert.Equal("E01_1", AppConfig.GetExamInfo().eNoString);
            Assert.Equal(bd.ExamMode.Practice, AppConfig.GetDisplayMode());
            Assert.True(Opened());
            Assert.False(f.Visible);
            Assert.Empty(boxes);
        }

        [Fact]
        public void UnitItemsBeyondTheFreeFirstAskTheUnregisteredStudentToRegister()
        {
            var f = Student();
            var tabs = Tab(f, "firstTabPage");
            Answer(DialogResult.OK);
            Click(Get<DataGridView>(f, "practiceGrid"), 1);
            Assert.Equal(new[] { "第一套试题是免费试用题，\r\n其它试题需要注册后才可以使用。请您注册。" }, boxes);
            Assert.Equal("tabPageReg", tabs.SelectedTab.Name);
            Assert.Equal("未注册", Get<Label>(f, "statusLabel").Text);
            Assert.False(Opened());
            Assert.True(f.Visible);
            Assert.Equal(0, AppConfig.GetPcRecord().pcIsReg);
        }

        [Fact]
        public void ExamTabListsTheMockExamsAndStartsTheFreeFirst()
        {
            var f = Student();
            Tab(f, "examTab");
            var g = Get<DataGridView>(f, "examGrid");
            Assert.Equal(new[] { "考场名称", "最后答题时间", "最高分", "最后分", "历史", "开始考试" }, Shown(g));
            Assert.Equal(new object[] { "模拟考试一", "模拟考试二" }, Column(g, "eName"));
            Assert.Equal(new object[] { "还未作答！", "还未作答！" }, Column(g, "eLastTime"));
            Click(g, 0);
            Assert.Equal("模拟考试一", AppConfig.GetExamInfo().eName);
            Assert.Equal(bd.ExamMode.Exam, AppConfig.GetDisplayMode());
            var notice = Application.OpenForms.OfType<App.Exam4.LoginNoticeForm>().Single();
            Assert.Equal("演示科目", notice.Text);
            notice.Close();
            Assert.False(f.Visible);
        }

        [Fact]
        public void FavouritesAreListedSelectedClearedAndDeleted()
        {
            File.WriteAllText(uks + "5555W01.rar", "1,2");
            var f = Student();
            Tab(f, "networkTab");
            var g = Get<DataGridView>(f, "favoritesGrid");
            Assert.Equal(new object[] { 1, 2 }, Column(g, "Number"));
            Assert.Equal(new object[] { "Word操作题", "Word操作题" }, Column(g, "qCName"));
            Assert.StartsWith("打开考生文件夹中的exam1.docx，把第一段设为居中对齐", (string)g.Rows[1].Cells["qTitle"].Value);
            Get<Button>(f, "addButton").PerformClick();
            Assert.Equal(new object[] { true, true }, Column(g, "IsChecked"));
            Get<Button>(f, "cancelAllButton").PerformClick();
            Assert.Equal(new object[] { false, false }, Column(g, "IsChecked"));

            g.Rows[0].Cells["IsChecked"].Value = true;
            Answer(DialogResult.Yes);
            Get<Button>(f, "printButton").PerformClick();
            Assert.Equal(new[] { "删除后不能恢复。\r\n确实要删除选中的收藏题吗？" }, boxes);
            Assert.Equal("2", File.ReadAllText(uks + "5555W01.rar"));
            Assert.Equal(new object[] { 2 }, Column(g, "Number"));
        }

        [Fact]
        public void SettingsAndResourceTabsShowTheirValuesAndAChangeIsSaved()
        {
            File.WriteAllText(App + Set, "qnopath:1\r\nrndpath:1\r\nunitlog:1\r\nbakans:0");
            var f = Student();
            Tab(f, "settingsTab");
            Assert.True(Get<CheckBox>(f, "hardCheck").Checked);
            Assert.True(Get<CheckBox>(f, "fullScreenCheck").Checked);
            Assert.True(Get<CheckBox>(f, "unitLogCheck").Checked);
            Assert.False(Get<CheckBox>(f, "keepBackupCheck").Checked);
            Assert.False(Get<CheckBox>(f, "examModeCheck").Checked);
            Assert.Equal(10m, Get<NumericUpDown>(f, "questionCountBox").Value);
            Assert.Equal("当前考生文件夹：" + AppConfig.userSetPath, Get<Label>(f, "currentPathLabel").Text);
            Get<CheckBox>(f, "unitLogCheck").Checked = false;
            Assert.Contains("unitlog:0", File.ReadAllText(App + Set));

            // the software the subject's operation classes need, one row for Word/Excel, with its buttons
            Tab(f, "noteTab");
            var soft = Get<SplitContainer>(f, "aboutSplit").Panel2.Controls.Cast<Control>().ToList();
            Assert.Equal("MS Office", soft.OfType<Label>().Single(l => l.Text != "").Text);
            Assert.Equal(new object[] { "down[W01]", "help[W01]", "useopen[W01]", "else[W01]", "ques[W01]" },
                soft.OfType<Button>().Where(b => b.Tag != null).Select(b => b.Tag.ToString().Split(']')[0] + "]").ToArray());
        }

        [Fact]
        public void HistoryDialogShowsPastResultsAndRedoStartsTheItemAgain()
        {
            File.WriteAllText(uks + "W01_1.rar", "2026-01-02 10:00,80,60,2");
            var f = Student();
            Tab(f, "firstTabPage");
            var items = Get<DataGridView>(f, "practiceGrid");
            Assert.Equal(new object[] { 2, 0 }, Column(items, "eDoTimes"));
            Click(items, 1, "eDoTimes");
            Assert.Empty(boxes);

            string text = null;
            Answer(DialogResult.OK, m => { text = m.Controls[0].Text; m.Controls.OfType<Button>().Single(b => b.Text == "再做一次").PerformClick(); });
            Click(items, 0, "eDoTimes");
            Assert.Equal(new[] { "ExamHistoryDialog" }, boxes);
            Assert.Equal("1. 字体设置\r\n\r\n最后答题时间：2026-01-02 10:00\r\n最高分：80\r\n最后分：60\r\n答题次数：2", text);
            Assert.Equal("W01_1", AppConfig.GetExamInfo().eNoString);
            Assert.True(Opened());
            Assert.False(f.Visible);
        }

        [Fact]
        public void LeavingSavesTheLastScoreBacksUpTheScoresAndCloses()
        {
            File.WriteAllText(uks + "5555W01.rar", "1");
            var f = Student();
            int times = new AppFiles.AppFilePaths().ReadUTimes();
            // the score the exam window leaves when an item was graded
            AppConfig.SetCategories(new ExerciseSummaries.ExerciseSummary { eNoString = "W01_1", eLastTime = "2026-01-02 10:00", eGoodScore = 80, eLastScore = 60, eDoTimes = 1 });
            Answer(DialogResult.Yes);
            Get<Button>(f, "topButton").PerformClick();
            Assert.Equal(new[] { "要退出tornelin考试练习系统吗？" }, boxes);
            Assert.True(f.IsDisposed);
            Assert.Equal("2026-01-02 10:00,80,60,1", File.ReadAllText(uks + "W01_1.rar"));
            string bak = Directory.GetDirectories(data + "/sydalin/ksdata").Single();
            Assert.Equal(new[] { "5555W01.rar", "W01_1.rar" }, Directory.GetFiles(bak).Select(Path.GetFileName).OrderBy(n => n).ToArray());
            Assert.Equal(times + 1, new AppFiles.AppFilePaths().ReadUTimes());
            Assert.False(File.Exists(App + "sertimestamp.txt"));
        }

        // the lists as BindUnitList/LoadPracticeList/PrepareExamList load them, and the grid clicks that
        // find a unit by its "Number" cell and an item by its "AttemptNumber" cell
        [Fact]
        public void UnitAndExamListsLoadFromTheWorkbookAndGridClicksFindTheirRecordByColumn()
        {
            var f = Student();
            Tab(f, "firstTabPage");
            AppConfig.SetRecords(null);
            var units = new Catalog.ItemSource().GetClassItems();
            Assert.Equal(new[] { "0 W01 Word操作", "1 E01 Excel操作", "2 A01 选择题" }, units.Select(u => u.Number + " " + u.uClass + " " + u.uName));
            AppConfig.SetRecords(units);
            // unit 3 picks its choice questions by ranges "01-02,03-03"
            var choice = Catalog.ItemSource.GetItemsForKind(2);
            Assert.Equal(new[] { "3000 A01_0 1. 单选1-2 1,2", "3001 A01_1 2. 单选3 3" }, choice.Select(i => i.AttemptNumber + " " + i.eNoString + " " + i.uName + " " + i.GetRemark()));
            var exams = new Study.Records.RecordStore().GetRecordList();
            Assert.Equal(new[] { "0 demo_0 模拟考试一 A01,A01,C01,W01,E01 1,2,1,1,1", "1 demo_1 模拟考试二 A01,C01,W01 3,2,2" },
                exams.Select(e => e.Number + " " + e.eNoString + " " + e.eName + " " + e.eClassList + " " + e.eQNoList));
            AppConfig.SetExamInfos(exams);
            Assert.Equal("模拟考试二", new Study.Records.RecordStore().GetRecordById(1).eName);

            Click(Get<DataGridView>(f, "examGrid2"), 2, "uName");
            var items = Get<DataGridView>(f, "practiceGrid");
            Assert.Equal(new object[] { 3000, 3001 }, Column(items, "AttemptNumber"));
            Assert.Equal("A01", AppConfig.GetStatusText());
            Click(items, 0);
            Assert.Equal("A01_0", AppConfig.GetExamInfo().eNoString);
            Assert.False(f.Visible);

            // a B unit whose answer column is empty gets the plain list 1,2,… and picks one question a number
            var plain = new App.Exam.Records.StudentRecord { uClass = "A01", uName = "单选" };
            plain.SetComment("B"); plain.SetAnswerCount(2); plain.SetCorrectAnswers(new List<string> { "1", "2" }); plain.SetWrongAnswers(new List<string>());
            AppConfig.SetRecords(new List<App.Exam.Records.StudentRecord> { plain });
            Assert.Equal(new[] { "1", "2" }, Catalog.ItemSource.GetItemsForKind(0).Select(i => i.GetRemark()));
        }
    }
}

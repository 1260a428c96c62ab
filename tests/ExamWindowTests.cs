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
    // the exam and practice windows, each started from the student's main window on the sample subject
    // "demo" (unregistered: the free first items); the student's data folder is chosen through ksappdatapath.ini
    public class ExamWindowTests : ProgramFolderTest
    {
        public ExamWindowTests()
        {
            Directory.CreateDirectory(data + "/sydalin/uksdata/");
        }

        static void Click(DataGridView g, int row, string col = null)
        {
            int c = col == null ? g.Columns.Cast<DataGridViewColumn>().Last(x => x is DataGridViewButtonColumn).Index : g.Columns[col].Index;
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { new DataGridViewCellEventArgs(c, row) });
            Application.DoEvents();
        }

        static IEnumerable<Control> All(Control c) { return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))); }

        // the modal windows the code opens: a message box's text (else the form's type name) goes to boxes and the box is
        // answered by reply; any other dialog is handed to drive once it is up (a failure there closes it, into boxes)
        void Modal(Action<Form> drive = null, Func<string, DialogResult> reply = null)
        {
            var seen = new HashSet<Form>();
            timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form m in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible && seen.Add(x)).ToArray())
                {
                    FieldInfo text = m.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    string t = text != null ? (string)text.GetValue(m) : m.GetType().Name;
                    boxes.Add(t);
                    if (text != null) m.DialogResult = reply == null ? DialogResult.OK : reply(t);
                    else m.BeginInvoke(new Action(() =>
                    {
                        try { drive(m); } catch (Exception e) { boxes.Add(e.Message); m.Close(); }
                    }));
                }
            };
            timer.Start();
        }

        static T Open<T>() where T : Form { return Application.OpenForms.OfType<T>().Single(x => x.Visible); }

        static void Press(Form f, string button) { Get<Button>(f, button).PerformClick(); Application.DoEvents(); }

        static Button Find(Control c, string text) { return All(c).OfType<Button>().First(b => b.Visible && b.Text == text); }

        // the exam window of a practice of the free first item of a unit, as the student starts it on the unit tab
        ExamClient.ExamMainForm Practice(ExamPractice.MainForm f, int unit)
        {
            Tab(f, "firstTabPage");
            Click(Get<DataGridView>(f, "examGrid2"), unit, "uName");
            Click(Get<DataGridView>(f, "practiceGrid"), 0);
            Assert.False(f.Visible);
            return Open<ExamClient.ExamMainForm>();
        }

        [Fact]
        public void ChoicePracticeShowsItsQuestionsTakesAnAnswerMovesByTheCardAndMarksAFavourite()
        {
            var f = Student();
            var exam = Practice(f, 2);
            Assert.Equal(bd.ExamMode.Practice, AppConfig.GetDisplayMode());
            Assert.Equal("A01_0", AppConfig.GetExamInfo().eNoString);
            Assert.Equal(new[] { "A01 1 下列设备中属于输入设备的是（  ）。◎A.键盘◎B.显示器◎C.打印机◎D.音箱", "A01 2 1KB等于（  ）字节。◎A.100◎B.1000◎C.1024◎D.2048" },
                AppConfig.GetQuestions().Select(q => q.qClass + " " + q.Number + " " + q.qTitle));
            Assert.Equal("总题：2", Get<Label>(exam, "lblTmCount").Text);
            Assert.Contains(All(exam).OfType<Label>(), l => l.Visible && l.Text == "[1] 下列设备中属于输入设备的是（  ）");

            // the student picks B for the first question
            var choice = All(exam).OfType<al.ChoiceButton>().Single(c => c.Visible);
            Find(choice, "B").PerformClick();
            Assert.Equal("B", AppConfig.GetQuestions()[0].GetUserAnswer());
            Assert.Equal(1, AppConfig.GetQuestions()[0].GetPageSize());
            Assert.Equal(0, AppConfig.GetQuestions()[1].GetPageSize());
            Assert.Equal("已答：1", Get<Label>(exam, "lblTmAlready").Text);

            // the answer card takes him to the second question
            Modal(m => Find(m, "2").PerformClick());
            Press(exam, "btnCtrlSelect");
            Assert.Equal(new[] { "QuestionCardForm" }, boxes);
            Assert.Equal(1, AppConfig.GetQuestionIndex());
            Assert.Equal("当前：2[A01,2]", Get<Label>(exam, "lblTmCurNo").Text);
            Assert.Contains(All(exam).OfType<Label>(), l => l.Visible && l.Text == "[2] 1KB等于（  ）字节。");

            // which he marks as a favourite: the favourites store of class A01 now holds question 2
            Press(exam, "btnCtrlSign");
            Assert.True(AppConfig.GetQuestions()[1].GetIsMarked());
            Assert.Equal("取消收藏", Get<Button>(exam, "btnCtrlSign").Text);
            Assert.True(ProgressRecords.ProgressRecord.HasRecord("A01", "2"));
            Assert.False(ProgressRecords.ProgressRecord.HasRecord("A01", "1"));
        }

        [Fact]
        public void OperationPracticeOpensTheQuestionWithItsMaterialInTheAnswerFolderAndRedoRefusesAWrongPassword()
        {
            var f = Student();
            var exam = Practice(f, 0);
            var q = AppConfig.GetQuestions().Single();
            Assert.Equal("W01 1", q.qClass + " " + q.Number);
            // a one-question practice opens the question by itself a second after the exam window
            Pump(() => Application.OpenForms.OfType<OperationQuestionUi.OperationQuestionForm>().Any(), 5000);
            var op = Open<OperationQuestionUi.OperationQuestionForm>();
            Assert.False(exam.Visible);
            Assert.Contains("打开考生文件夹中的exam1.docx，把第一段的字体设为黑体，保存并关闭。", Get<RichTextBox>(op, "rOperTextQuestion").Text);
            // the answer folder lies under the program's folder and holds the question's material
            string file = Path.GetFullPath(q.GetDirectory().Replace('\\', '/') + q.oMainFileName);
            Assert.StartsWith(Application.StartupPath + "/obreto/", file);
            Assert.Equal(File.ReadAllBytes(App + "zxrddata/zxrditdata/W01/123456.rar"), File.ReadAllBytes(file));

            // the student's work is kept when the redo password is wrong
            File.WriteAllText(file, "work");
            Modal(m => { Get<TextBox>(m, "txtPassword").Text = "gallaro1"; Press(m, "btnOk"); Press(m, "btnCancel"); });
            Get<ToolStripMenuItem>(op, "helpMenuRedo").PerformClick();
            Application.DoEvents();
            Assert.Equal(new[] { "将要重置试题，本题作答信息将删除。\r\n确定重新加载试题吗？", "RedoPasswordForm", "密码不正确。\r\n请尽量不要重做本题，没有重做的必要。\r\n\r\n密码是 gallaro。" }, boxes);
            Assert.Equal("xxxx", AppConfig.GetStatusText());
            Assert.Equal("work", File.ReadAllText(file));
        }

        [Fact]
        public void BackFromAOneQuestionPracticeAsksToSubmitGradesShowsTheReportAndTheUnitListShowsTheScore()
        {
            var f = Student();
            Practice(f, 0);
            Pump(() => Application.OpenForms.OfType<OperationQuestionUi.OperationQuestionForm>().Any(), 5000);
            var q = AppConfig.GetQuestions()[0];
            // the student sets the first paragraph in 黑体 and saves
            using (var zip = new Ionic.Zip.ZipFile())
            {
                zip.AddEntry("word/document.xml", "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:rPr><w:rFonts w:eastAsia=\"黑体\"/></w:rPr><w:t>演示文档</w:t></w:r></w:p></w:body></w:document>", System.Text.Encoding.UTF8);
                zip.Save(q.GetDirectory().Replace('\\', '/') + q.oMainFileName);
            }
            string report = null;
            Modal(m => { report = string.Join("|", All(m).Select(c => c.Text)); Find(m, "返回首页").PerformClick(); }, t => DialogResult.Yes);
            Press(Open<OperationQuestionUi.OperationQuestionForm>(), "btnBack");
            Pump(() => f.Visible, 5000);
            Assert.Equal(new[] { "评分前请关闭所有打开的文件和文件夹。要交卷并评分吗？ \r\n\r\n【是】-交卷评分\r\n【否】-直接返回首页", "ScoreReportForm" }, boxes);
            Assert.Contains("本次成绩：10 分（满分 10 分）", report);
            Assert.Contains("√第1小题 第一段字体为黑体-操作正确。", report);
            Assert.Empty(Application.OpenForms.OfType<ExamClient.ExamMainForm>());
            Assert.Equal(Get<TabPage>(f, "firstTabPage"), Get<TabControl>(f, "mainTabs").SelectedTab);
            var row = Get<DataGridView>(f, "practiceGrid").Rows[0];
            Assert.Equal(new object[] { "W01_1", 10d, 10d, 1 }, new[] { "eNoString", "eGoodScore", "eLastScore", "eDoTimes" }.Select(c => row.Cells[c].Value));
            Assert.EndsWith(",10,10,1", File.ReadAllText(data + "/sydalin/uksdata/W01_1.rar"));
        }

        [Fact]
        public void TypingFormScoresTheRightCharactersOfATypingQuestion()
        {
            var f = Student();
            var exam = Practice(f, 2);
            // the sample subject has no typing class: the first question becomes one as the question builder makes it
            var q = AppConfig.GetQuestions()[0];
            q.qClass = "Z01";
            q.qTitle = q.qStAnswer = "今天天气很好";
            q.SetSuffix("60");
            q.SetSeparator("60");
            Modal(m =>
            {
                Press(m, "btnStart");
                Get<RichTextBox>(m, "rtbUser").Text = "今天天气不好";
                Assert.Equal("正确：5", Get<Label>(m, "lblWordRight").Text);
                Press(m, "btnTypPing");
                Press(m, "btnBack");
            }, t => DialogResult.Yes);
            AppConfig.SetQuestionIndex(0);
            exam.GetType().GetMethod("OpenCurrentQuestion", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(exam, null);
            // 5 of 6 characters right, of 5 points
            Assert.Equal(new[] { "TypingForm", "您当前题的成绩是：4.17/5", "您要退出本次打字吗？" }, boxes);
            Assert.Equal(4.17, q.GetScore(), 2);
            Assert.Equal("共6字，正确5字", q.GetReport());
            Assert.Equal("今天天气不好", q.GetUserAnswer());
            Assert.True(exam.Visible);
            // the score is kept for the unit item and shown in its row
            Assert.Equal(4.17, (double)Get<DataGridView>(f, "practiceGrid").Rows[0].Cells["eLastScore"].Value);
            Assert.Equal(4.17, UnitScores.ScoreStore.LoadScore("A01_0").eLastScore, 2);
        }

        // the first mock exam, as the student starts it on the exam tab: the notice, then the exam window
        ExamClient.ExamMainForm MockExam(ExamPractice.MainForm f)
        {
            Tab(f, "examTab");
            Click(Get<DataGridView>(f, "examGrid"), 0);
            Assert.True(Open<App.Exam4.LoginNoticeForm>().Visible);
            Pump(() => Application.OpenForms.OfType<ExamClient.ExamMainForm>().Any(x => x.Visible), 5000);
            Assert.False(Application.OpenForms.OfType<App.Exam4.LoginNoticeForm>().Any(x => x.Visible));
            return Open<ExamClient.ExamMainForm>();
        }

        [Fact]
        public void SubmittingAnExamListsTheUnansweredAndGradesOnlyOnceTheConfirmCodeIsRight()
        {
            var f = Student();
            var exam = MockExam(f);
            Assert.Equal(new[] { "A01", "A01", "C01", "W01", "E01" }, AppConfig.GetQuestions().Select(q => q.qClass));
            Find(All(exam).OfType<al.ChoiceButton>().Single(c => c.Visible), "A").PerformClick();
            string code = "N", report = null;
            Modal(m =>
            {
                if (m is ExamPractice.SubmitConfirm.SubmitConfirmForm) { Get<TextBox>(m, "txtSubmValue").Text = code; Press(m, "btnSubmOK"); }
                else { report = string.Join("|", All(m).Select(c => c.Text)); Find(m, "返回首页").PerformClick(); }
            });
            Press(exam, "btnCtrlJiaoJuan");
            Assert.Equal(new[] { "未答题目：\r\n\r\n【单项选择题】\r\n2.单项选择题,\r\n【判断题】\r\n3.判断题,\r\n【Word操作题】\r\n4.Word操作题,\r\n【Excel操作题】\r\n5.Excel操作题,\r\n\r\n以上4题未做答。", "SubmitConfirmForm" }, boxes);
            // a wrong code: the student goes on answering, nothing is graded
            Assert.True(exam.Visible);
            Assert.All(AppConfig.GetQuestions(), q => Assert.Equal("", q.GetReport()));
            Assert.False(File.Exists(data + "/sydalin/uksdata/demo_0.rar"));

            code = "Y";
            Press(exam, "btnCtrlJiaoJuan");
            Assert.Equal(new[] { "SubmitConfirmForm", "ScoreReportForm" }, boxes.Skip(3));
            Assert.Contains("本次成绩：5 分（满分 35 分）", report);
            Assert.Contains("×标准答案：C，您的答案：", report);
            Assert.True(exam.IsDisposed);
            Assert.True(f.Visible);
            Assert.EndsWith(",5,5,1", File.ReadAllText(data + "/sydalin/uksdata/demo_0.rar"));
        }

        [Fact]
        public void AnExamSubmitsItselfWhenTheTimeRunsOut()
        {
            var f = Student();
            var exam = MockExam(f);
            Modal(m => Find(m, "返回首页").PerformClick());
            AppConfig.SetMaxCount(1);
            Pump(() => f.Visible, 5000);
            Assert.Equal(new[] { "答题时间已到，将要交卷。 \r\n请注意先保存好您的文件，关闭文件后，再点确定！", "ScoreReportForm" }, boxes);
            Assert.True(exam.IsDisposed);
            Assert.True(AppConfig.GetIsDebug());
            Assert.EndsWith(",0,0,1", File.ReadAllText(data + "/sydalin/uksdata/demo_0.rar"));
        }

        // with the module settings applied to the mock exams (uSelf), the free first one is drawn from them as an "R" paper
        // (as the teacher's and the random papers are): the sample face's big-question list groups it by class
        [Fact]
        public void AnRPaperOpensWithItsQuestionsGroupedByClass()
        {
            File.WriteAllText(App + "zxrddata/zxrditdata/areadata/demo/289024.rar", "uSelf:1\r\n");
            var exam = MockExam(Student());
            Assert.Equal("A01 1,A01 2,W01 1", string.Join(",", AppConfig.GetQuestions().Select(q => q.qClass + " " + q.Number)));
            Assert.Equal(new[] { "单项选择题", "Word操作题" }, Get<Button[]>(exam, "partButtons").Select(b => b.Text));
            Assert.Equal("当前：1[A01,1]", Get<Label>(exam, "lblTmCurNo").Text);
            Assert.Contains(All(exam).OfType<Label>(), l => l.Visible && l.Text == "[1] 下列设备中属于输入设备的是（  ）");
        }

        [Fact]
        public void NcrePaperRunsInTheTopBarTheOperationWindowAndTheChoiceWindowAndIsScoredWithItsChoicePart()
        {
            // the subject's area in its start-up line selects the NCRE layout
            File.WriteAllText(App + "kmdm.txt", File.ReadAllText(App + "kmdm.txt").Replace("<演示地区>", "<NCRE>"));
            var f = Student();
            Assert.Equal(1, Config.ConfigReader.IsNcreArea());
            Tab(f, "examTab");
            Click(Get<DataGridView>(f, "examGrid"), 0);
            Pump(() => Application.OpenForms.OfType<ExamUi.ExamMainForm>().Any(), 5000);
            var bar = Open<ExamUi.ExamMainForm>();
            Assert.Equal(new System.Drawing.Size(Screen.PrimaryScreen.Bounds.Width, 40), bar.Size);
            // the operation window below it, its class tabs and the way into the choice part
            var oper = Open<ChoiceExam.ChoiceExamForm>();
            Assert.Equal(new[] { " 单项选择题", " 判断题", " Word操作题", " Excel操作题" }, Get<Panel>(oper, "panNBigClass").Controls.Cast<Control>().Select(c => c.Text));
            string card = null, report = null;
            Form choice = null;
            Modal(m =>
            {
                if (m is Exam.Choice.ChoiceForm)
                {
                    choice = m;
                    Find(All(m).OfType<al.ChoiceButton>().Single(c => c.Visible), "A").PerformClick();
                    Press(m, "btnClose");
                }
                else if (m is ScoreReport.ScoreReportForm) { report = string.Join("|", All(m).Select(c => c.Text)); Find(m, "返回首页").PerformClick(); }
                else { card = string.Join("|", All(m).Select(c => c.Text)); Find(m, "确定").PerformClick(); }
            }, t => DialogResult.Yes);
            Press(oper, "btnStartChoice");
            // the choice window takes the answer; leaving it, its card counts the rest of the part's questions
            Assert.Equal(new[] { "ChoiceForm", "QuestionCardForm" }, boxes);
            Assert.Equal("A", AppConfig.GetQuestions()[0].GetUserAnswer());
            Assert.Contains("|1|2|3||当前部分还有2题未作答，退出后不能再次进行作答，确认结束该部分？|", card);
            Assert.False(choice.Visible);
            Assert.Equal(40, bar.Height);

            // the top bar's 交卷, the paper's card, then the score report with the choice part's points
            Press(bar, "btnClose");
            Assert.Equal(new[] { "您要交卷评分吗？\r\n\r\n【是】-交卷评分\r\n【否】-退出系统\r\n【取消】-先不评分，再看看", "QuestionCardForm", "ScoreReportForm" }, boxes.Skip(2));
            Assert.Contains("本次成绩：5 分（满分 35 分）", report);
            Assert.Contains("√标准答案：A，您的答案：A", report);
            Assert.True(f.Visible);
        }
    }
}

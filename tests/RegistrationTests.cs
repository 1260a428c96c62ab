using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppCore;
using Xunit;

namespace ZalneVik.Tests
{
    // registration (issue 12): an unregistered copy stays unregistered, and the licence server is never reached
    public class RegistrationTests : IDisposable
    {
        readonly List<Form> forms = new List<Form>();

        public RegistrationTests()
        {
            Environment.CurrentDirectory = Application.StartupPath;
            // the vendor's registration service can't be had: a closed local port refuses at once
            AppConfig.SetRegistrationUrl("http://127.0.0.1:9/");
            AppConfig.SetAltRegistrationUrl("http://127.0.0.1:9/");
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Concat(forms).ToArray()) f.Dispose();
            Application.DoEvents();
        }

        static T Find<T>(Control c, string name) where T : Control { return (T)c.Controls.Find(name, true)[0]; }

        static void Pump(Func<bool> done, int ms)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); !done() && DateTime.Now < end; Thread.Sleep(20)) Application.DoEvents();
        }

        // what the code keeps of a registration: letter codes 96/97, licence code 98, daily code 82, expiry 90
        static string Stored()
        {
            var c = new Domain.ActivationChecker();
            return c.ReadPrimaryTime() + c.ReadSecondaryTime() + c.ReadActivationCode() + c.ReadSchoolCode() + c.ReadExpireDate();
        }

        // runs act; the modal windows the code opens meanwhile are read (a message box's text, else the form's type
        // name) and closed, unless keep(form) holds
        static List<string> Answer(Action act, Func<Form, bool> keep = null)
        {
            var seen = new List<string>();
            var open = new HashSet<Form>();
            using (var t = new System.Windows.Forms.Timer { Interval = 100 })
            {
                t.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal && open.Add(x)).ToArray())
                    {
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        seen.Add(text != null ? (string)text.GetValue(f) : f.GetType().Name);
                        if (text != null || keep == null || !keep(f)) f.Close();
                    }
                };
                t.Start();
                act();
            }
            return seen;
        }

        // the student client as Program.Main opens it, once its start-up has loaded the subject
        ExamPractice.MainForm Student()
        {
            var f = new ExamPractice.MainForm();
            forms.Add(f);
            Answer(() => { f.Show(); Pump(() => AppConfig.GetPapers() != null && Find<Label>(f, "lblSubject").Text == AppConfig.GetPapers().subject, 30000); });
            return f;
        }

        static TabControl Tab(Form f, string page)
        {
            var tabs = Find<TabControl>(f, "tabControl1");
            tabs.SelectedTab = Find<TabPage>(f, page);
            Application.DoEvents();
            return tabs;
        }

        [Fact]
        public void RegistrationTabShowsUnregisteredForThisMachine()
        {
            var f = Student();
            Assert.Equal("激活注册", Tab(f, "tabPageReg").SelectedTab.Text);
            Assert.Equal("未注册", Find<Label>(f, "lblIsReg").Text);
            // WMI is not there: the machine code is made from the code's fallback "NONE"
            Assert.Equal("NONE", new App.Network.NetworkInfo().GetHardwareId());
            Assert.Matches("^[A-Z]{5}(-[A-Z]{5}){4}$", AppConfig.GetOrders().pcJqm);
            Assert.Equal(0, AppConfig.GetOrders().pcIsReg);
        }

        [Fact]
        public void EmptyOrMalformedCodeIsRefusedAndNothingStored()
        {
            var f = Student();
            Tab(f, "tabPageReg");
            string before = Stored();
            foreach (string code in new[] { "", "11111111111111111111111" })
            {
                Find<TextBox>(f, "txtRegSqm").Text = code;
                Assert.Equal(new[] { "授权码有错误，请仔细认真检查后重新输入！" }, Answer(Find<Button>(f, "btnReg").PerformClick));
            }
            Assert.Equal(before, Stored());
            Assert.Equal(0, AppConfig.GetOrders().pcIsReg);
        }

        [Fact]
        public void OnlineRegistrationIsRefusedAndOffersTheOfflineForm()
        {
            var f = Student();
            string before = Stored();
            var seen = Answer(() => f.GetType().GetMethod("ShowRegistrationDialog", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { 1 }),
                x => x is Registration2.RegistrationForm);
            Assert.Equal(new[] { "RegistrationForm", "OfflineRegisterForm" }, seen);
            Assert.Equal(0, AppConfig.GetOrders().pcIsReg);
            Assert.Equal("未注册", Find<Label>(f, "lblIsReg").Text);
            Assert.Equal(before, Stored());
        }

        [Fact]
        public void OfflineFormShowsQrCodeOfTheMachineCodeAndRefusesAWrongCode()
        {
            Student();
            string before = Stored();
            var off = new Registration.OfflineRegisterForm();
            forms.Add(off);
            off.Show();
            string url = new ZXing.BarcodeReader().Decode((Bitmap)Find<PictureBox>(off, "picWeiXin").Image).Text;
            Assert.StartsWith(AppConfig.GetRegistrationUrl() + "reg/meg?ms=" + AppConfig.GetOrders().pcJqm.Replace("-", ""), url);
            Find<TextBox>(off, "txtZmZcm").Text = "QWERTYUIOPASDFGHJKLZXCVBNMQWE";
            Assert.StartsWith("ERR13,", Answer(Find<Button>(off, "btnZmReg").PerformClick).Single());
            Assert.True(off.Visible);
            Assert.Equal(before, Stored());
        }

        // a last-seen time a day or more ahead of the clock means the clock was set back: the stored letter codes go
        [Fact]
        public void ClockSetBackClearsTheStoredRegistration()
        {
            var f = Student();
            var c = new Domain.ActivationChecker();
            c.ReportLicenseMismatch("QWERT-YUIOP-ASDFG-HJKLZ-XCVBN", "MNBVC-XZLKJ-HGFDS-APOIU-YTREW");
            var settings = new App.Settings2.SettingsService();
            settings.SaveSetting("user80", (new dn.StringHelper().longGetTimeNow() + 2 * 86400).ToString());
            try
            {
                Tab(f, "tabPageReg");
                Assert.Equal("TIMEH-ASBEE-NMORE-THANA-YEARATIMEH-ASBEE-NMORE-THANA-YEARA", c.ReadPrimaryTime() + c.ReadSecondaryTime());
                Assert.Equal(0, AppConfig.GetOrders().pcIsReg);
            }
            finally { settings.SaveSetting("user80", ""); }
        }

        [Fact]
        public void UnregisteredStudentGetsTheFirstExamFreeAndIsAskedToRegisterForOthers()
        {
            var f = Student();
            var tabs = Tab(f, "tabPageExam");
            var msgs = Answer(Find<Button>(f, "btnSelfSuiJi").PerformClick);
            Assert.Equal(new[] { "第一套试题是免费试用题，\r\n其它试题需要注册后才可以使用。请您注册。" }, msgs);
            Assert.Equal("tabPageReg", tabs.SelectedTab.Name);
            Tab(f, "tabPageExam");
            var grid = Find<DataGridView>(f, "dGridExamList");
            int col = grid.Columns.Cast<DataGridViewColumn>().First(c => c is DataGridViewButtonColumn).Index;
            Answer(() => typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(col, 0) }));
            Assert.False(f.Visible);
        }

        // unregistered, "启动服务器" runs the registration, which refuses the empty code: the server is not started
        [Fact, Trait("side", "teacher")]
        public void TeacherConsoleDoesNotStartTheServerUnregistered()
        {
            var t = new App.Exam.MainForm();
            forms.Add(t);
            FieldInfo loaded = t.GetType().GetField("dataLoaded", BindingFlags.NonPublic | BindingFlags.Instance);
            Answer(() => { t.Show(); Pump(() => (bool)loaded.GetValue(t), 40000); });
            Find<TextBox>(t, "txtRegName").Text = "第一中学";
            try
            {
                Assert.Equal(new[] { "授权码有错误，请仔细认真检查后重新输入！" }, Answer(Find<Button>(t, "btnMainSer").PerformClick));
                Assert.True(AppConfig.GetOrders().pcIsReg < 2);
            }
            finally
            {
                System.IO.File.Delete(Application.StartupPath + "\\school.txt");
                System.IO.File.Delete(Application.StartupPath + "\\html\\school.txt");
            }
        }
    }
}

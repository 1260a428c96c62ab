using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppCore;
using Xunit;

namespace ZalneVik.Tests
{
    // registration: an unregistered copy stays unregistered, and the vendor's licence server is never reached
    public class RegistrationTests : ProgramFolderTest
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;

        public RegistrationTests()
        {
            FreshStart();
            FileIO.FileHelper.SetAccessState(-1);
        }

        static T Find<T>(Control c, string name) where T : Control { return (T)c.Controls.Find(name, true)[0]; }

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
                        FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                        seen.Add(text != null ? (string)text.GetValue(f) : f.GetType().Name);
                        if (text != null || keep == null || !keep(f)) f.Close();
                    }
                };
                t.Start();
                act();
            }
            return seen;
        }

        // the student client as Program.Main opens it on the sample subject of data/, once its start-up has run
        new ExamPractice.MainForm Student()
        {
            var f = new ExamPractice.MainForm();
            forms.Add(f);
            Answer(() => { f.Show(); Pump(() => (int)f.GetType().GetField("timerTicks", Any).GetValue(f) > 2, 30000); });
            Assert.Equal("demo", AppConfig.GetSubjectCode());
            return f;
        }

        [Fact]
        public void RegistrationTabShowsUnregisteredForThisMachine()
        {
            var f = Student();
            Assert.Equal("激活注册", Tab(f, "aboutTab").SelectedTab.Text);
            Assert.Equal("未注册", Find<Label>(f, "lblIsReg").Text);
            // WMI is not there: the machine code is made from the code's fallback "NONE"
            Assert.Equal("NONE", new App.Network.NetworkInfo().GetHardwareId());
            Assert.Matches("^[A-Z]{5}(-[A-Z]{5}){4}$", AppConfig.GetPcRecord().pcJqm);
            Assert.Equal(0, AppConfig.GetPcRecord().pcIsReg);
        }

        [Fact]
        public void EmptyOrMalformedCodeIsRefusedAndNothingStored()
        {
            var f = Student();
            Tab(f, "aboutTab");
            string before = Stored();
            foreach (string code in new[] { "", "11111111111111111111111" })
            {
                Find<TextBox>(f, "txtRegSqm").Text = code;
                Assert.Equal(new[] { "授权码有错误，请仔细认真检查后重新输入！" }, Answer(Find<Button>(f, "btnReg").PerformClick));
            }
            Assert.Equal(before, Stored());
            Assert.Equal(0, AppConfig.GetPcRecord().pcIsReg);
        }

        // the registration dialog as the registration button opens it for a licence code: the service can't be
        // reached, so after its count-down it offers the offline form, and the copy stays unregistered
        [Fact]
        public void OnlineRegistrationIsRefusedAndOffersTheOfflineForm()
        {
            var f = Student();
            string before = Stored();
            var seen = Answer(() => f.GetType().GetMethod("ShowRegistrationDialog", Any).Invoke(f, new object[] { 1 }), x => x is Registration2.RegistrationForm);
            Assert.Equal(new[] { "RegistrationForm", "OfflineRegisterForm" }, seen);
            Assert.Equal(0, AppConfig.GetPcRecord().pcIsReg);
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
            string url = new ZXing.BarcodeReader { Options = { PureBarcode = true } }.Decode((Bitmap)Find<PictureBox>(off, "picWeiXin").Image).Text;
            Assert.StartsWith("http://127.0.0.1:9/reg/meg?ms=" + AppConfig.GetPcRecord().pcJqm.Replace("-", ""), url);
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
            string old = c.ReadPrimaryTime(), old2 = c.ReadSecondaryTime();
            c.ReportLicenseMismatch("QWERT-YUIOP-ASDFG-HJKLZ-XCVBN", "MNBVC-XZLKJ-HGFDS-APOIU-YTREW");
            new App.Settings2.SettingsService().SaveSetting("user80", (new dn.StringHelper().longGetTimeNow() + 2 * 86400).ToString());
            try
            {
                Tab(f, "aboutTab");
                Assert.Equal("TIMEH-ASBEE-NMORE-THANA-YEARATIMEH-ASBEE-NMORE-THANA-YEARA", c.ReadPrimaryTime() + c.ReadSecondaryTime());
                Assert.Equal(0, AppConfig.GetPcRecord().pcIsReg);
            }
            finally { c.ReportLicenseMismatch(old, old2); }
        }

        // unregistered, "启动服务器" runs the registration, which refuses the empty code: the server is not started
        [Fact, Trait("side", "teacher")]
        public void TeacherConsoleDoesNotStartTheServerUnregistered()
        {
            var t = new App.Exam.MainForm();
            forms.Add(t);
            FieldInfo loaded = t.GetType().GetField("dataLoaded", Any);
            Answer(() => { t.Show(); Pump(() => (bool)loaded.GetValue(t), 40000); });
            Find<TextBox>(t, "txtRegName").Text = "第一中学";
            Assert.Equal(new[] { "授权码有错误，请仔细认真检查后重新输入！" }, Answer(Find<Button>(t, "btnMainSer").PerformClick));
            Assert.True(AppConfig.GetPcRecord().pcIsReg < 2);
        }
    }
}

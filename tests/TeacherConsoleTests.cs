using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppCore;
using Xunit;

namespace ZalneVik.Tests
{
    // the teacher console (issue 11) as Program.Main starts it from a "_teacher" folder, against the MariaDB
    [Trait("side", "teacher")]
    public class TeacherConsoleTests : IDisposable
    {
        static readonly string Dir = Application.StartupPath + "\\";
        readonly List<string> boxes = new List<string>();
        App.Exam.MainForm f;

        public TeacherConsoleTests()
        {
            Environment.CurrentDirectory = Application.StartupPath;
        }

        public void Dispose()
        {
            foreach (Form o in Application.OpenForms.Cast<Form>().ToArray()) o.Dispose();
            Application.DoEvents();
        }

        static void Pump(Func<bool> done, int ms)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); !done() && DateTime.Now < end; Thread.Sleep(20)) Application.DoEvents();
        }

        T Get<T>(string name) { return (T)typeof(App.Exam.MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f); }

        // runs act; each modal window the code opens meanwhile is answered as a user would: a message box gets
        // answer(its caption) after its text is kept in boxes, a file dialog gets the file name file
        void Answer(Action act, Func<string, DialogResult> answer = null, string file = null)
        {
            var seen = new HashSet<Form>();
            using (var t = new System.Windows.Forms.Timer { Interval = 100 })
            {
                t.Tick += delegate
                {
                    Form m = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && seen.Add(x));
                    if (m == null) return;
                    FieldInfo text = m.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        boxes.Add(m.Text + ": " + text.GetValue(m));
                        m.DialogResult = answer == null ? DialogResult.OK : answer(m.Text);
                        return;
                    }
                    var d = m.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(m) as FileDialog;
                    if (d == null) { m.Close(); return; }
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d)).Text = file;
                    typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { null, EventArgs.Empty });
                };
                t.Start();
                act();
            }
        }

        void Start()
        {
            f = new App.Exam.MainForm();
            Answer(() => { f.Show(); Pump(() => Get<bool>("dataLoaded"), 40000); });
        }

        [Fact]
        public void Explore()
        {
            Start();
            File.WriteAllText("/tmp/hN/explore.txt", string.Join("\n", boxes) + "\nloaded=" + Get<bool>("dataLoaded") + " ticks=" + Get<int>("timerTicks")
                + "\nnotice=" + AppConfig.GetNoticeText() + "\nfooter=" + AppConfig.GetNoticeFooter() + "\nflag=" + AppConfig.GetOptOutFlag()
                + "\n" + File.ReadAllText(Dir + "loadlog.txt"));
        }
    }
}

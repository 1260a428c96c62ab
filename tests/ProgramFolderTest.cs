using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppCore;

namespace ZalneVik.Tests
{
    // the program's folder as it is before a test, put back after it (the start, the windows and the tests write there);
    // the user's data folder is chosen through ksappdatapath.ini, as an install may
    public abstract class ProgramFolderTest : IDisposable
    {
        protected static readonly string App = Application.StartupPath + "\\";
        protected readonly List<Form> forms = new List<Form>();
        protected readonly List<string> boxes = new List<string>();
        protected System.Windows.Forms.Timer timer;
        protected readonly string data = Path.Combine(Path.GetTempPath(), "zv" + Guid.NewGuid().ToString("N").Substring(0, 8));
        readonly Dictionary<string, byte[]> kept;

        protected ProgramFolderTest()
        {
            Environment.CurrentDirectory = Application.StartupPath;
            Application.DoEvents();
            kept = Directory.GetFiles(App, "*", SearchOption.AllDirectories).Where(p => new FileInfo(p).Length < 1 << 20).ToDictionary(p => p, File.ReadAllBytes);
            File.WriteAllText(App + "ksappdatapath.ini", data);
        }

        public virtual void Dispose()
        {
            if (timer != null) timer.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().Concat(forms).ToArray()) f.Dispose();
            Application.DoEvents();
            foreach (string p in Directory.GetFiles(App, "*", SearchOption.AllDirectories))
                if (!kept.ContainsKey(p) && new FileInfo(p).Length < 1 << 20) File.Delete(p);
            foreach (var k in kept)
                if (!File.Exists(k.Key) || !File.ReadAllBytes(k.Key).SequenceEqual(k.Value))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(k.Key));
                    File.WriteAllBytes(k.Key, k.Value);
                }
            if (Directory.Exists(data)) Directory.Delete(data, true);
            typeof(AppConfig).TypeInitializer.Invoke(null, null);
        }

        // a fresh start; the vendor's hosts can't be had: a closed local port refuses at once
        internal static void FreshStart()
        {
            typeof(AppConfig).TypeInitializer.Invoke(null, null);
            AppConfig.SetHomeUrl("http://127.0.0.1:9/");
            AppConfig.SetResourceUrl("http://127.0.0.1:9/");
            AppConfig.SetAltResourceUrl("http://127.0.0.1:9/");
            AppConfig.SetRegistrationUrl("http://127.0.0.1:9/");
            AppConfig.SetAltRegistrationUrl("http://127.0.0.1:9/");
        }

        // the student window as Program.Main opens it on a fresh start, once checkTimer has run CheckDataFiles
        // (readKmdm, StartLoadData, LoadHomeData)
        protected ExamPractice.MainForm Student()
        {
            FreshStart();
            var f = new ExamPractice.MainForm();
            forms.Add(f);
            f.Show();
            Pump(() => Get<int>(f, "timerTicks") > 2, 30000);
            return f;
        }

        protected static TabControl Tab(Form f, string page)
        {
            var tabs = Get<TabControl>(f, "mainTabs");
            tabs.SelectedTab = Get<TabPage>(f, page);
            Application.DoEvents();
            return tabs;
        }

        protected static T Get<T>(object o, string field) { return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }

        protected static void Pump(Func<bool> done, int ms)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); !done() && DateTime.Now < end; Thread.Sleep(20)) Application.DoEvents();
        }
    }
}

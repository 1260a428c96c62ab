using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using AppCore;
using ClassConfig;
using FileIO;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace ZalneVik.Tests
{
    // connection, subject and settings dialogs, and the file sync from the teacher's server (MariaDB of .ci/mariadb.sh)
    public class DialogsAndSyncTests : ProgramFolderTest
    {
        const string Km = "hjkm";
        readonly int accessState = FileHelper.GetAccessState();
        readonly string oldKm;
        Form aborted;
        Func<string, DialogResult> answer = c => DialogResult.Cancel;
        Action<Form> drive = f => f.Close();

        sealed class Stop : Exception { }

        public DialogsAndSyncTests()
        {
            FreshStart();
            AppConfig.SetTempPath(App + "zxrddata\\");
            AppConfig.SetDataDirectory(App + "hjdata\\");
            AppConfig.SetSubjectCode(Km);
            AppConfig.SetAppClass(0);
            AppConfig.SetPageCount(0);
            AppConfig.SetTags(null);
            Reset();
            oldKm = et.ParaRepository.GetParaValue("km");
            StartAnswering();
        }

        public override void Dispose()
        {
            if (aborted != null) { aborted.Close(); Application.DoEvents(); }
            foreach (string d in new[] { "hjdata", "zxrddata\\zxrditdata\\areadata\\" + Km, "zxrddata\\zxrditdata\\W77" })
                if (Directory.Exists(App + d)) Directory.Delete(App + d, true);
            Reset();
            Sql("DROP TABLE IF EXISTS datafile_" + Km);
            Sql("DELETE FROM parainfo WHERE paraName IN ('uClassList','uTypeNum','uValueList','uTime','uSelf','W77-teaNo')");
            Sql(oldKm == "" ? "DELETE FROM parainfo WHERE paraName='km'" : "REPLACE INTO parainfo VALUES ('km','" + oldKm + "')");
            FileHelper.SetAccessState(accessState);
            base.Dispose();
        }

        // a connection state as after a fresh start: no failure remembered, server of the classroom at 127.0.0.1
        static void Reset()
        {
            AppConfig.SetLicenseKey(0);
            AppConfig.SetLicenseKeyBackup(0);
            AppConfig.SetConnectionStatus("");
            AppConfig.SetWebStatus("");
            AppConfig.SetConnectionString(new en.ClientBootstrap().GetConnStr("127.0.0.1"));
        }

        static void Sql(string q)
        {
            AppConfig.SetLicenseKey(0);
            er.DbAccess.ExecuteUpdate(new en.ClientBootstrap().GetConnStr("127.0.0.1"), q);
        }

        // a file the teacher published in the subject's datafile table
        static void Put(string name, string text, string date)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            string md5 = BitConverter.ToString(MD5.Create().ComputeHash(b)).Replace("-", "");
            Sql("REPLACE INTO datafile_" + Km + " VALUES ('" + name + "',X'" + BitConverter.ToString(b).Replace("-", "") + "','" + md5 + "','','" + date + "')");
        }

        // files of the program's folder the test writes: removed (the folder is put back afterwards)
        static void Own(params string[] names)
        {
            foreach (string n in names) File.Delete(App + n);
        }

        // the subject's defaults and a Word class W77 of three questions, loaded as the main window loads them at start
        static void Bank()
        {
            Write(ExamFiles.ExamFilePaths.GetDataFolder(Km) + "289023.rar", "km:" + Km + "\r\ndClassList:W77\r\ndTypeNum:2\r\ndValueList:5\r\ndTime:60");
            var w = new ClassSettings { qClass = "W77", qCName = "Word操作" };
            w.SetEncodingName("0377");
            w.SetIndexes(new List<int> { 1, 2, 3 });
            w.SetChoices(new List<int> { 1, 2, 3 });
            AppConfig.SetQuestionClasses(new List<ClassSettings> { w });
            AppConfig.SetExamConfig(new App.Exam3.ExamConfigLoader().LoadExamConfig());
            string dir = ExamFiles.ExamFilePaths.GetDataFolder("W77"), list = "";
            for (int i = 1; i <= 3; i++)
            {
                string code = "03770" + i + "01";
                Write(dir + code + ".rar", "******----qTitle----******\r\n把第" + i + "段设为黑体\r\n******----qStAnswer----******\r\n1,10,#=,FILE,EXIT,exam.docx,1");
                list += "<File><fCode>" + code + "</fCode><fMd5>" + FileHelper.ComputeFileMd5(dir + code + ".rar") + "</fMd5><fBk></fBk><fDate>20240301080000</fDate></File>";
            }
            Write(dir + "101000.rar", "<?xml version='1.0' encoding='gb2312'?>\r\n<Files>" + list + "</Files>");
        }

        static string Line(string path) { return FileHelper.ReadFirstLine(path, "GB2312"); }

        static void Write(string path, string text) { FileHelper.WriteTextFile(path, text, "GB2312"); }

        static void Call(object o, string method, params object[] args)
        {
            try { o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        T Show<T>(T f) where T : Form
        {
            forms.Add(f);
            f.Show();
            return f;
        }

        // answers the modal windows the code opens, as a user would: a message box gets answer(caption), which
        // Abort turns into Stop thrown out of its modal loop (where the code would end the process next);
        // any other dialog is handed to drive
        void StartAnswering()
        {
            var seen = new HashSet<Form>();
            timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && seen.Add(x));
                if (f == null) return;
                forms.Add(f);
                if (f.GetType().Name != "MessageBoxForm") { drive(f); return; }
                boxes.Add(f.Text);
                DialogResult r = answer(f.Text);
                if (r == DialogResult.Abort) { aborted = f; throw new Stop(); }
                f.DialogResult = r;
            };
            timer.Start();
        }

        [Fact]
        public void ConnectFormRefusesAMalformedAddressAndConnectsToTheTeacher()
        {
            Own("connect.ini", "connectbak.ini", "udpip.ini", "101000.rar", "system\\101000.rar", "zxrddata\\img\\zx\\101000.rar");
            Sql("REPLACE INTO parainfo VALUES ('km','" + Km + "')");
            answer = c => c == "重启软件" ? DialogResult.Abort : c.EndsWith("_first") ? DialogResult.No : DialogResult.OK;
            var form = Show(new ExamPractice.Connect.ConnectForm("_first"));
            TextBox ip = Get<TextBox>(form, "txtSetIP");
            Button test = Get<Button>(form, "btnSetConnStrTest");

            ip.Text = "192.168.1.256";
            test.PerformClick();
            Assert.False(File.Exists(App + "connect.ini"));

            ip.Text = "127.0.0.1";
            Assert.Throws<Stop>(() => test.PerformClick());
            Assert.Equal(new[] { AppConfig.GetBrandText() + "考试练习系统_first", "连接结果", "连接结果", "重启软件" }, boxes);
            Assert.Equal("success[" + Km + "]", AppConfig.GetConnectionStatus());
            Assert.Equal("127.0.0.1", Line(App + "connect.ini"));
        }

        [Fact]
        public void AreaFormChoosesTheSubjectAndTheMainWindowReloadsForIt()
        {
            Own("province.txt", "proCity_110000.ini", "kmdm.txt", "kmdmbak.txt", "connect.ini", "itdata.ico");
            Write(App + "province.txt", "110000,北京");
            answer = c => DialogResult.Yes;
            var form = Show(new AreaSelect.AreaSelectForm());
            Button province = Get<SplitContainer>(form, "splitPrivce").Panel2.Controls.OfType<Button>().Single(b => (string)b.Tag == "110000");
            var grid = Get<DataGridView>(form, "dGridAreaSoft");
            // the vendor's host can't be had for the province's subject list: the user is told to check the network
            province.PerformClick();
            Assert.Equal(0, grid.RowCount);
            // the list fetched earlier (kept two days) serves instead
            Write(App + "proCity_110000.ini", "zxrdsoft_start$北京~C~" + Km + "~http://setup.example/" + Km + ".exe$");
            province.PerformClick();
            Call(form, "dGridAreaSoft_CellClick", grid, new DataGridViewCellEventArgs(grid.ColumnCount - 1, 0));
            Assert.Equal("[" + Km + "]-<北京>-(初中)", Line(App + "kmdm.txt"));
            // a home install has no server: the new subject takes effect at the next start
            Assert.Equal(new[] { "", "选择科目", "" }, boxes);

            AppConfig.SetSubjectCode("no");
            var main = new ExamPractice.MainForm();
            forms.Add(main);
            Call(main, "readKmdm");
            Assert.Equal(Km, AppConfig.GetSubjectCode());
            Assert.Equal("北京", Get<Label>(main, "areaLabel").Text);
            Assert.Equal("初中", Get<Label>(main, "schoolLabel").Text);
        }

        [Fact]
        public void ClassroomSyncFetchesAgainOnlyTheFileChangedOnTheServer()
        {
            Own("connect.ini", "connectbak.ini", "udpip.ini", "kmdm.txt", "kmdmbak.txt");
            Sql("CREATE TABLE datafile_" + Km + " LIKE datafile_0");
            Sql("REPLACE INTO parainfo VALUES ('km','" + Km + "')");
            Put("289023", "km:" + Km, "2024-03-01 08:00:00");
            Put("290035", "W77:C:\\Office\\WINWORD.EXE", "2024-03-01 08:00:00");
            Write(App + "connect.ini", "127.0.0.1");
            new AppBootstrap.AppInitializer().getKmdmInfo();

            string dir = ExamFiles.ExamFilePaths.GetDataFolder(Km);
            Assert.True(new FileSync.FileDownloader().downFileList(AppConfig.GetSubjectCode(), 0) > 0);
            Assert.Equal("km:" + Km, File.ReadAllText(dir + "289023.rar"));
            DateTime old = new DateTime(2024, 3, 1);
            File.SetLastWriteTime(dir + "290035.rar", old);

            Put("289023", "km:" + Km + "\r\nsubject:Word", "2024-03-02 08:00:00");
            new FileSync.FileDownloader().downFileList(Km, 0);
            Assert.Equal("km:" + Km + "\r\nsubject:Word", File.ReadAllText(dir + "289023.rar"));
            Assert.Equal(old, File.GetLastWriteTime(dir + "290035.rar"));
        }

        [Fact]
        public void ModuleSettingSavedByTheTeacherIsReadBackOnTheStudentPc()
        {
            Bank();
            AppConfig.SetAppClass(2);
            var form = Show(new ExamModuleSettings.ModuleSettingsForm(1));
            Assert.Equal("60", Get<TextBox>(form, "txtSelfTime").Text);
            Get<Button>(form, "btnSelfSet").PerformClick();
            Get<NumericUpDown[]>(form, "numQuestionCounts")[0].Value = 3;
            Get<TextBox>(form, "txtSelfTime").Text = "90";
            Get<CheckBox>(form, "checkSelfKaoChang").Checked = true;
            Get<CheckBox>(form, "checkUserSub").Checked = true;
            Get<Button>(form, "btnSetfSave").PerformClick();
            Assert.Equal(new[] { "自定义设置" }, boxes);

            // a student PC of the classroom, without a local copy, gets them from the teacher's server
            File.Delete(ExamFiles.ExamFilePaths.GetSysArchivePath());
            AppConfig.SetAppClass(1);
            var back = Show(new ExamModuleSettings.ModuleSettingsForm(0));
            Assert.Equal("90", Get<TextBox>(back, "txtSelfTime").Text);
            Assert.Equal(3, Get<NumericUpDown[]>(back, "numQuestionCounts")[0].Value);
            Assert.True(Get<CheckBox>(back, "checkSelfKaoChang").Checked);
            // at home the PC's own choice to apply them to the mock exams is kept
            AppConfig.SetAppClass(0);
            var home = Show(new ExamModuleSettings.ModuleSettingsForm(0));
            Get<Button>(home, "btnSelfSet").PerformClick();
            Get<CheckBox>(home, "checkSelfKaoChang").Checked = true;
            Get<Button>(home, "btnSetfSave").PerformClick();
            Assert.Equal("1", Config.ConfigReader.GetConfigValue("uSelf"));
        }

        [Fact]
        public void ClassRangeDialogReturnsTheQuestionsChosen()
        {
            Bank();
            Own("range_W77.txt");
            var form = Show(new ExamModuleSettings.ModuleSettingsForm(0));
            Label range = Get<Label[]>(form, "lblRanges")[0];
            Assert.Equal("1-3", range.Text);
            drive = dlg =>
            {
                var grid = Get<DataGridView>(dlg, "dGridQuesClassData");
                foreach (int row in new[] { 0, 2 }) Call(dlg, "DGridQuesClassData_CellClick", grid, new DataGridViewCellEventArgs(1, row));
                Call(dlg, "BtnOk_Click", null, null);
            };
            Get<Button>(form, "btnSelfSet").PerformClick();
            Call(form, "btnRange_MouseDown", Get<Button[]>(form, "btnRanges")[0], new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Equal("1,3", range.Text);
            Assert.Equal("W77-teaNo:1,3", Line(App + "range_W77.txt"));
            Assert.Empty(boxes);
        }

        [Fact]
        public void ScoresBackupIsFoundAndRestoredByTheRecoveryDialog()
        {
            string scores = AppConfig.GetDataDirectory() + "uksdata\\" + Km + "_1.rar";
            Write(scores, "20240301,80,80,1");
            new DataBackup.BackupService().BackupData();
            string made = Directory.GetDirectories(AppConfig.GetDataDirectory() + "ksdata").Single();
            File.Delete(scores);

            answer = c => DialogResult.Yes;
            var form = Show(new DataRecovery.RecoveryForm());
            ListBox list = Get<ListBox>(form, "backupList");
            Assert.Equal(Path.GetFileName(made), list.Items.Cast<string>().Single());
            list.SelectedIndex = 0;
            Call(form, "RestoreSelected", null, null);
            Assert.Equal(new[] { "恢复数据", "恢复数据" }, boxes);
            Assert.Equal("20240301,80,80,1", Line(scores));
        }

        [Fact]
        public void QuestionBankUpdateGoesOnlineOnlyForAMissingBankAndFailsCleanlyWithoutTheVendorHost()
        {
            Bank();
            Own("zipdata.ico");
            string bank = ExamFiles.ExamFilePaths.BuildArchivePath("W77035", "W77");
            Write(bank, "W77");
            var done = new QuestionBankUpdater.DownloadForm();
            forms.Add(done);
            Call(done, "OnRetryClick", null, null);
            Assert.Empty(boxes);

            File.Delete(bank);
            var update = new QuestionBankUpdater.DownloadForm();
            forms.Add(update);
            Call(update, "OnRetryClick", null, null);
            Assert.Equal(new[] { "" }, boxes);
        }
    }
}

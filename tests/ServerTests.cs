using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using AppCore;
using Xunit;

namespace ZalneVik.Tests
{
    // the classroom server database: the repositories against the private MariaDB of .ci/mariadb.sh
    public class ServerTests : IDisposable
    {
        static readonly string Dir = Application.StartupPath + "\\";
        readonly string key = "hM" + DateTime.Now.ToString("HHmmssfff");
        readonly string connection0 = AppConfig.GetConnectionString(), flag0 = AppConfig.GetSubjectCode(), temp0 = AppConfig.GetTempPath();
        readonly int appClass0 = AppConfig.GetAppClass();

        public ServerTests()
        {
            Environment.CurrentDirectory = Application.StartupPath;
            FileIO.FileHelper.SetAccessState(0);
            AppConfig.SetLicenseKey(0);
            AppConfig.SetTempPath(Dir + "zxrddata\\");
            AppConfig.SetSubjectCode("");
            AppConfig.SetConnectionStatus("");
            AppConfig.SetConnectionString(new en.ClientBootstrap().GetConnStr("127.0.0.1"));
        }

        public void Dispose()
        {
            File.Delete(Dir + "connect.ini");
            File.Delete(Dir + "port.ini");
            AppConfig.SetLicenseKey(0);
            AppConfig.SetConnectionStatus("");
            AppConfig.SetConnectionString(connection0);
            AppConfig.SetSubjectCode(flag0);
            AppConfig.SetTempPath(temp0);
            AppConfig.SetAppClass(appClass0);
        }

        static void Sql(string sql)
        {
            using (var c = new MySql.Data.MySqlClient.MySqlConnection(AppConfig.GetConnectionString()))
            {
                c.Open();
                new MySql.Data.MySqlClient.MySqlCommand(sql, c).ExecuteNonQuery();
            }
        }

        // the teacher publishes the subject; a classroom student (connect.ini) gets it from getConStat at start
        [Fact]
        public void ClassroomStartGetsSubjectFromServer()
        {
            string before = et.ParaRepository.GetParaValue("km");
            AppConfig.SetAppClass(2);
            AppConfig.SetSubjectCode("hmkm");
            Assert.Equal(2, new App.Settings2.SettingsService().SaveSettingToAllStores("km", "hmkm"));
            try
            {
                File.WriteAllText(Dir + "connect.ini", "127.0.0.1");
                AppConfig.SetSubjectCode("");
                Assert.Equal("success[hmkm]", new AppBootstrap.AppInitializer().getKmdmInfo());
                Assert.Equal(1, AppConfig.GetAppClass());
                Assert.Equal("hmkm", AppConfig.GetSubjectCode());
            }
            finally
            {
                new et.ParaRepository().SaveParaValue("km", before == "" ? "DELETE" : before);
                AppConfig.SetSubjectCode("hmkm");
                File.Delete(ExamFiles.ExamFilePaths.GetSysArchivePath());
            }
        }

        // a setting the teacher saves reaches the students (getValueByPara); a classroom student prefers it to its own
        [Fact]
        public void TeacherSettingIsReadFromServer()
        {
            var ss = new App.Settings2.SettingsService();
            AppConfig.SetAppClass(2);
            Assert.Equal(2, ss.SaveSettingToAllStores("school", "明远中学" + key));
            Assert.Equal(2, ss.SaveSettingToAllStores("unitlog", "1"));
            ss.SaveSetting("unitlog", "0");
            try
            {
                AppConfig.SetAppClass(1);
                Assert.Equal("明远中学" + key, App.Settings2.SettingsService.ReadLegacySetting("school"));
                Assert.Equal("1", App.Settings2.SettingsService.ReadSetting("unitlog"));
                AppConfig.SetAppClass(0);
                Assert.Equal("0", App.Settings2.SettingsService.ReadSetting("unitlog"));
            }
            finally
            {
                ss.SaveSetting("unitlog", "");
                ss.SaveSetting("school", "");
                new et.ParaRepository().SaveParaValue("unitlog", "DELETE");
                Assert.Equal(1, new et.ParaRepository().SaveParaValue("school", "DELETE"));
            }
            Assert.Equal("", App.Settings2.SettingsService.ReadLegacySetting("school"));
        }

        // the teacher imports the roster line as the console does; the student is then found by number
        [Fact]
        public void ImportedStudentIsFoundAtLogin()
        {
            var us = new App.Users.UserService();
            AppConfig.SetAppClass(2);
            Assert.Equal(1, us.AddUser(dn.StringHelper.fbv(dn.StringHelper.fbg(key + ",李四,1班,男\r\n"), 5, "-")));
            try
            {
                AppConfig.SetAppClass(1);
                var u = us.FindUser(key);
                Assert.Equal(new[] { key, "李四", "1班", "123456" }, new[] { u.userNo, u.userName, u.userClass, u.userPwd });
                Assert.Equal("863951666", us.FindUser(key + "x").userNo);
                Assert.Contains("1班,", us.GetUserStoreLabel());
            }
            finally { Assert.Equal(1, us.DeleteUsers(dn.StringHelper.fbu(key + ","))); }
        }

        // a student's exam: a row at start, the same row at submit; the teacher archives it to historykaoshi
        [Fact]
        public void ExamSessionIsSavedThenArchived()
        {
            AppConfig.SetAppClass(1);
            var profile0 = AppConfig.GetProfile(); var orders0 = AppConfig.GetPcRecord(); var exam0 = AppConfig.GetExamInfo();
            AppConfig.SetProfile(new bz.StudentRecord { userNo = key, userName = "张三", userClass = "1班" });
            AppConfig.SetPcRecord(new bw.PcRecord { pcName = "pc-" + key, pcIP = "127.0.0.1" });
            AppConfig.SetExamInfo(new Exercises.ExerciseRecord { eName = "模拟一", eLastScore = 90 });
            var fx = new App.Exam2.ExamFormHelper();
            var mode0 = AppConfig.GetDisplayMode(); var head0 = AppConfig.GetHeaderText(); double scale0 = AppConfig.GetTotalScore();
            try
            {
                fx.BeginExamRecord("m" + key);
                Assert.Equal("开始考试", ExamData.ExamRecordExporter.GetAllRecords().Find(k => k.userNo == key).state);
                AppConfig.SetDisplayMode(bd.ExamMode.pEbb);
                AppConfig.SetHeaderText("A01 88.5||88.5,");
                AppConfig.SetTotalScore(88.5);
                Assert.Equal(1, fx.SubmitExam());
                var mine = ExamData.ExamRecordExporter.GetAllRecords().FindAll(k => k.userNo == key);
                Assert.Single(mine);
                Assert.Equal(new[] { "已交卷", "088.5", "090", "模拟一" }, new[] { mine[0].state, mine[0].score, mine[0].userMemo, mine[0].ques });

                AppConfig.SetAppClass(2);
                Assert.True(new ExamData.ExamRecordExporter().CountRecords() >= 1);
                var now = ExamData.ExamRecordExporter.GetAllRecords();
                Assert.True(now == null || !now.Exists(k => k.userNo == key));
                Assert.Contains(new ExamData.ExamRecordExporter().GetPendingRecords(), k => k.userNo == key && k.state == "已交卷");
            }
            finally
            {
                Sql("DELETE FROM kaoshi WHERE userNo='" + key + "'; DELETE FROM historykaoshi WHERE userNo='" + key + "'");
                AppConfig.SetProfile(profile0); AppConfig.SetPcRecord(orders0); AppConfig.SetExamInfo(exam0); AppConfig.SetSessions(null);
                AppConfig.SetDisplayMode(mode0); AppConfig.SetHeaderText(head0); AppConfig.SetTotalScore(scale0);
            }
        }

        // a student PC registers itself; the teacher lists it (new ones first); it is not authorised until the teacher codes it
        [Fact]
        public void StudentPcIsSavedAndListed()
        {
            AppConfig.SetAppClass(1);
            var pc = new bw.PcRecord { pcId = "temp", pcName = "pc-" + key, pcNo = key, pcIP = "10.0.0.5" };
            Assert.Null(App.Pc.PcRegistration.FindPcRecord(key));
            App.Pc.PcRegistration.SavePcRecord(pc);
            try
            {
                pc.pcIP = "10.0.0.6";
                App.Pc.PcRegistration.SavePcRecord(pc);
                var found = App.Pc.PcRegistration.FindPcRecord(key);
                Assert.Equal("10.0.0.6", found.pcIP);
                Assert.Equal(0, dn.StringHelper.fdv(found.pcNo, found.pcCode, 0));

                AppConfig.SetAppClass(2);
                Assert.Single(App.Pc.PcRegistration.LoadAllPcRecords(), p => p.pcNo == key);
                Assert.Contains(App.Pc.PcRegistration.ListPcRecords(), p => p.pcNo == key);
            }
            finally { Assert.Equal(1, new App.Pc.PcRegistration().RemovePcRecord(dn.StringHelper.fbu(key + ","))); }
        }

        // the teacher composes and selects an exam; a student's quiz (300) draws it, one question per candidate group
        [Fact]
        public void TeacherExamReachesStudent()
        {
            AppConfig.SetAppClass(2);
            var rs = new Study.Records.RecordStore();
            var ex = new Exercises.ExerciseRecord { eName = key, eQNoList = "1，2,3", eClassList = "A01,A01", eValueList = "50,50", eTime = 90, eTypeList = "", eTypeNum = "" };
            Assert.Equal(1, rs.GetAttemptCount(ex, 0));
            int no = rs.GetAllRecords().Find(e => e.eName == key).Number;
            try
            {
                Assert.Equal(1, rs.GetSolvedCount(no, 0));
                AppConfig.SetAppClass(1);
                var got = new ExamCatalog.ExamProvider().GetExam(300);
                Assert.Equal(key, got.eName);
                Assert.Equal(300, got.Number);
                Assert.Contains(got.eQNoList, new[] { "1,3", "2,3" });
            }
            finally { Assert.Equal(1, rs.GetQuestionCount(no)); }
        }

        // a classroom student syncs an area: the list from getFileListMd5, the file from getFileContent
        [Fact]
        public void AreaFilesAreDownloadedFromServer()
        {
            AppConfig.SetAppClass(1);
            byte[] bin = System.Text.Encoding.UTF8.GetBytes("content " + key);
            string md5 = BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(bin)).Replace("-", "");
            Sql("INSERT INTO datafile_zx VALUES('" + key + "',X'" + BitConverter.ToString(bin).Replace("-", "") + "','" + md5 + "','',NOW())");
            string local = ExamFiles.ExamFilePaths.BuildArchivePath(key, "zx");
            try
            {
                Assert.True(new FileSync.FileDownloader().downFileList("zx") >= 2);
                Assert.Equal("content " + key, File.ReadAllText(local));
                Assert.Equal(md5, FileSync.FileDownloader.GetXmlFieldValue(key, "zx"));
            }
            finally
            {
                Sql("DELETE FROM datafile_zx WHERE fileName='" + key + "'");
                File.Delete(local);
                File.Delete(ExamFiles.ExamFilePaths.GetExamArchivePath("zx"));
            }
        }

        // the server down (wrong port in port.ini): the code's "nocon" at once, and no further tries for a while
        [Fact]
        public void ServerDownGivesNoconWithoutHang()
        {
            File.WriteAllText(Dir + "connect.ini", "127.0.0.1");
            File.WriteAllText(Dir + "port.ini", "5199");
            var sw = Stopwatch.StartNew();
            Assert.Equal(1, new en.ClientBootstrap().getAppClass());
            Assert.Contains("port=5199", AppConfig.GetConnectionString());
            Assert.Equal("nocon", en.ClientBootstrap.GetConSuccess(AppConfig.GetConnectionString(), 1));
            Assert.Equal("nocon", en.ClientBootstrap.GetConSuccess(AppConfig.GetConnectionString(), 0));
            Assert.True(sw.Elapsed.TotalSeconds < 5, sw.Elapsed.ToString());
        }
    }
}

/*
 * Holds the application's process-wide settings and working state in private static fields, each
 * reached through a matching get/set pair or, for a few, a static property. Every value starts at
 * its field initializer and changes only when a caller invokes the setter, so other classes can
 * write values during startup or a session and read them back later. Setters store what they are
 * given without checks or copies. Collection-typed and object-typed values start as null until
 * assigned. One helper, GetPic, builds an image path from its arguments and falls back to a
 * placeholder under the temp path when the file is missing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Drawing.Printing;
using System.Management;
using MySql.Data.MySqlClient;
using System.Xml.Serialization;
using Ionic.Zip;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.XWPF.UserModel;
using NPOI.SS.Util;
using System.Data.SqlClient;
using ZXing;
using ZXing.QrCode;
using ZXing.Common;

namespace AppCore
{
    /// <summary>
    /// Being static, the class has no instances, and its field initializers run before its fields
    /// are first used. Nothing here locks, so callers on different threads that set and read the
    /// same value are not coordinated by this class.
    /// </summary>
    public static class AppConfig
    {
        /// <summary>
        /// The web base addresses all default to strings ending in "/", so a caller can append a
        /// relative path directly. A setter replaces the default as given, and a value without the
        /// trailing slash would run two segments together when a path is appended by concatenation.
        /// </summary>
        private static string homeUrl = "http://www.obreto.com/";
        public static string GetHomeUrl()
        {
            return AppConfig.homeUrl;
        }
        public static void SetHomeUrl(string value)
        {
            AppConfig.homeUrl = value;
        }

        private static string homeCnUrl = "http://www.obreto.com.cn/";
        public static string GetHomeCnUrl()
        {
            return AppConfig.homeCnUrl;
        }
        public static void SetHomeCnUrl(string value)
        {
            AppConfig.homeCnUrl = value;
        }

        private static string altHomeUrl = "http://www.obreto.cn/";
        public static string GetAltHomeUrl()
        {
            return AppConfig.altHomeUrl;
        }
        public static void SetAltHomeUrl(string value)
        {
            AppConfig.altHomeUrl = value;
        }

        private static string resourceUrl = "http://source.gallaro.com/";
        public static string GetResourceUrl()
        {
            return AppConfig.resourceUrl;
        }
        public static void SetResourceUrl(string value)
        {
            AppConfig.resourceUrl = value;
        }

        private static string altResourceUrl = "http://source.gallaro.net/";
        public static string GetAltResourceUrl()
        {
            return AppConfig.altResourceUrl;
        }
        public static void SetAltResourceUrl(string value)
        {
            AppConfig.altResourceUrl = value;
        }

        private static string registrationUrl = "http://reg.gallaro.com/";
        public static string GetRegistrationUrl()
        {
            return AppConfig.registrationUrl;
        }
        public static void SetRegistrationUrl(string value)
        {
            AppConfig.registrationUrl = value;
        }

        private static string altRegistrationUrl = "http://reg.gallaro.net/";
        public static string GetAltRegistrationUrl()
        {
            return AppConfig.altRegistrationUrl;
        }
        public static void SetAltRegistrationUrl(string value)
        {
            AppConfig.altRegistrationUrl = value;
        }

        private static string videoUrl = "https://www.gallaro.com/webExam/Video/";
        public static string GetVideoUrl()
        {
            return AppConfig.videoUrl;
        }
        public static void SetVideoUrl(string value)
        {
            AppConfig.videoUrl = value;
        }

        /// <summary>
        /// Unlike the other addresses this one starts empty, so until SetCustomUrl runs, a reader
        /// gets "" rather than null.
        /// </summary>
        private static string customUrl = "";
        public static string GetCustomUrl()
        {
            return AppConfig.customUrl;
        }
        public static void SetCustomUrl(string value)
        {
            AppConfig.customUrl = value;
        }

        /// <summary>
        /// Product and subject codes are kept as strings, so any leading zeros or non-numeric text
        /// a setter receives survive unchanged.
        /// </summary>
        private static string productCode = "99903";
        public static string GetProductCode()
        {
            return AppConfig.productCode;
        }
        public static void SetProductCode(string value)
        {
            AppConfig.productCode = value;
        }

        private static string subjectCode = "no";
        public static string GetSubjectCode()
        {
            return AppConfig.subjectCode;
        }
        public static void SetSubjectCode(string value)
        {
            AppConfig.subjectCode = value;
        }

        /// <summary>
        /// The name field is exposed through the property face rather than a get/set pair; both
        /// forms behave the same, reading and writing the one static field.
        /// </summary>
        private static string faceName = "zx";
        public static string face
        {
            get { return AppConfig.faceName; }
            set { AppConfig.faceName = value; }
        }

        /// <summary>
        /// appClass starts at 0 and, like the other int settings, accepts any value including
        /// negatives, since no setter checks ranges.
        /// </summary>
        private static int appClass = 0;
        public static int GetAppClass()
        {
            return AppConfig.appClass;
        }
        public static void SetAppClass(int value)
        {
            AppConfig.appClass = value;
        }

        /// <summary>
        /// Starts as the Default member of the enum. The setter also accepts an int cast to the
        /// enum type that matches no named member, and nothing here rejects it.
        /// </summary>
        private static bd.ExamMode displayMode = bd.ExamMode.Default;
        public static bd.ExamMode GetDisplayMode()
        {
            return AppConfig.displayMode;
        }
        public static void SetDisplayMode(bd.ExamMode value)
        {
            AppConfig.displayMode = value;
        }

        /// <summary>
        /// These status and connection strings start empty, not null, so a caller can use string
        /// methods on them before any setter runs. Passing null to a setter makes a later read
        /// return null.
        /// </summary>
        private static string connectionStatus = "";
        public static string GetConnectionStatus()
        {
            return AppConfig.connectionStatus;
        }
        public static void SetConnectionStatus(string value)
        {
            AppConfig.connectionStatus = value;
        }
        private static string webStatus = "";
        public static string GetWebStatus()
        {
            return AppConfig.webStatus;
        }
        public static void SetWebStatus(string value)
        {
            AppConfig.webStatus = value;
        }
        private static string serverUrl = "";
        public static string GetServerUrl()
        {
            return AppConfig.serverUrl;
        }
        public static void SetServerUrl(string value)
        {
            AppConfig.serverUrl = value;
        }
        private static string connectionString = "";
        public static string GetConnectionString()
        {
            return AppConfig.connectionString;
        }
        public static void SetConnectionString(string value)
        {
            AppConfig.connectionString = value;
        }
        /// <summary>
        /// Both key fields start at the same number and are independent afterwards. Setting one
        /// leaves the other unchanged, so they match only until one setter is called.
        /// </summary>
        private static long licenseKey = 863951666;
        public static long GetLicenseKey()
        {
            return AppConfig.licenseKey;
        }
        public static void SetLicenseKey(long value)
        {
            AppConfig.licenseKey = value;
        }
        private static long licenseKeyBackup = 863951666;
        public static long GetLicenseKeyBackup()
        {
            return AppConfig.licenseKeyBackup;
        }
        public static void SetLicenseKeyBackup(long value)
        {
            AppConfig.licenseKeyBackup = value;
        }
        /// <summary>
        /// The data directory default ends with a backslash, so a file name can be appended by
        /// plain concatenation, the same way GetPic joins its imgPath argument and code.
        /// </summary>
        private static string dataDirectory = @"c:\ksdata\";
        public static string GetDataDirectory()
        {
            return AppConfig.dataDirectory;
        }
        public static void SetDataDirectory(string value)
        {
            AppConfig.dataDirectory = value;
        }

        /// <summary>
        /// userDefaultPath and userSetPath are static properties over these fields. The default
        /// path starts filled in while the set path starts empty, so a caller choosing between them
        /// can test the set path for "" first.
        /// </summary>
        private static string defaultPath = @"C:\OBRETO\";
        public static string userDefaultPath
        {
            get { return AppConfig.defaultPath; }
            set { AppConfig.defaultPath = value; }
        }

        private static string setPath = "";
        public static string userSetPath
        {
            get { return AppConfig.setPath; }
            set { AppConfig.setPath = value; }
        }

        /// <summary>
        /// cachePath, cacheDir, tempPath, backupPath and logPath all start as empty strings.
        /// tempPath in particular feeds GetPic's fallback: while it is empty, the placeholder path
        /// is relative and resolves against the process's current directory.
        /// </summary>
        private static string cachePath = "";
        public static string GetCachePath()
        {
            return AppConfig.cachePath;
        }
        public static void SetCachePath(string value)
        {
            AppConfig.cachePath = value;
        }

        private static string cacheDir = "";
        public static string GetCacheDir()
        {
            return AppConfig.cacheDir;
        }
        public static void SetCacheDir(string value)
        {
            AppConfig.cacheDir = value;
        }
        private static string tempPath = "";
        public static string GetTempPath()
        {
            return AppConfig.tempPath;
        }
        public static void SetTempPath(string value)
        {
            AppConfig.tempPath = value;
        }
        private static string backupPath = "";
        public static string GetBackupPath()
        {
            return AppConfig.backupPath;
        }
        public static void SetBackupPath(string value)
        {
            AppConfig.backupPath = value;
        }


        /// <summary>
        /// The question and page indexes start at 0. They are stored without bounds checks against
        /// questionCount or pageCount, so keeping them in range is up to the callers.
        /// </summary>
        private static int questionIndex = 0;
        public static int GetQuestionIndex()
        {
            return AppConfig.questionIndex;
        }
        public static void SetQuestionIndex(int value)
        {
            AppConfig.questionIndex = value;
        }
        private static int pageIndex = 0;
        public static int GetPageIndex()
        {
            return AppConfig.pageIndex;
        }
        public static void SetPageIndex(int value)
        {
            AppConfig.pageIndex = value;
        }
        private static string logPath = "";
        public static string GetLogPath()
        {
            return AppConfig.logPath;
        }
        public static void SetLogPath(string value)
        {
            AppConfig.logPath = value;
        }
        /// <summary>
        /// examInfo holds a single record reference, while examInfos further down holds a list of
        /// the same type. The two are separate fields, and setting one does not change the other.
        /// </summary>
        private static Exercises.ExerciseRecord examInfo = null;
        public static Exercises.ExerciseRecord GetExamInfo()
        {
            return AppConfig.examInfo;
        }
        public static void SetExamInfo(Exercises.ExerciseRecord value)
        {
            AppConfig.examInfo = value;
        }
        private static string selectedSubject = "";
        public static string GetSelectedSubject()
        {
            return AppConfig.selectedSubject;
        }
        public static void SetSelectedSubject(string value)
        {
            AppConfig.selectedSubject = value;
        }
        /// <summary>
        /// List-valued settings start null, so a reader must check for null before enumerating. The
        /// getter returns the stored list itself, so adding to or removing from it changes what
        /// every later caller sees.
        /// </summary>
        private static List<App.Exam.Config.ExamSettings> questions = null;
        public static List<App.Exam.Config.ExamSettings> GetQuestions()
        {
            return AppConfig.questions;
        }
        public static void SetQuestions(List<App.Exam.Config.ExamSettings> value)
        {
            AppConfig.questions = value;
        }
        /// <summary>
        /// questionCount starts at 1, while rowCount and pageCount further down start at 0. Nothing
        /// ties it to the length of the list returned by GetQuestions, so the two can disagree
        /// unless callers set both.
        /// </summary>
        private static int questionCount = 1;
        public static int GetQuestionCount()
        {
            return AppConfig.questionCount;
        }
        public static void SetQuestionCount(int value)
        {
            AppConfig.questionCount = value;
        }

        /// <summary>
        /// maxCount and maxRows share the same starting value but are separate fields, so changing
        /// one limit leaves the other at its previous value.
        /// </summary>
        private static int maxCount = 3000;
        public static int GetMaxCount()
        {
            return AppConfig.maxCount;
        }
        public static void SetMaxCount(int value)
        {
            AppConfig.maxCount = value;
        }
        private static int maxRows = 3000;
        public static int GetMaxRows()
        {
            return AppConfig.maxRows;
        }
        public static void SetMaxRows(int value)
        {
            AppConfig.maxRows = value;
        }
        /// <summary>
        /// These flags start false. They are plain fields, so changing one takes effect on the next
        /// read without any event or notification.
        /// </summary>
        private static bool isDebug = false;
        public static bool GetIsDebug()
        {
            return AppConfig.isDebug;
        }
        public static void SetIsDebug(bool value)
        {
            AppConfig.isDebug = value;
        }

        private static bool isOffline = false;
        public static bool GetIsOffline()
        {
            return AppConfig.isOffline;
        }
        public static void SetIsOffline(bool value)
        {
            AppConfig.isOffline = value;
        }
        /// <summary>
        /// totalScore is a double, so a total summed from fractional parts can carry binary
        /// rounding, and comparing it for exact equality with a decimal literal may not match.
        /// </summary>
        private static double totalScore = 0.0;
        public static double GetTotalScore()
        {
            return AppConfig.totalScore;
        }
        public static void SetTotalScore(double value)
        {
            AppConfig.totalScore = value;
        }
        private static int columnCount = 0;
        public static int GetColumnCount()
        {
            return AppConfig.columnCount;
        }
        public static void SetColumnCount(int value)
        {
            AppConfig.columnCount = value;
        }

        /// <summary>
        /// Header, version, help and remark texts start empty rather than null. The brand text
        /// below is the only string in this group with a non-empty default.
        /// </summary>
        private static string headerText = "";
        public static string GetHeaderText()
        {
            return AppConfig.headerText;
        }
        public static void SetHeaderText(string value)
        {
            AppConfig.headerText = value;
        }

        private static string productVersion = "";
        public static string GetProductVersion()
        {
            return AppConfig.productVersion;
        }
        public static void SetProductVersion(string value)
        {
            AppConfig.productVersion = value;
        }
        private static string helpText = "";
        public static string GetHelpText()
        {
            return AppConfig.helpText;
        }
        public static void SetHelpText(string value)
        {
            AppConfig.helpText = value;
        }
        private static string remarkText = "";
        public static string GetRemarkText()
        {
            return AppConfig.remarkText;
        }
        public static void SetRemarkText(string value)
        {
            AppConfig.remarkText = value;
        }
        private static string brandText = "tornelin";
        public static string GetBrandText()
        {
            return AppConfig.brandText;
        }
        public static void SetBrandText(string value)
        {
            AppConfig.brandText = value;
        }

        /// <summary>
        /// Question classes, tags, records, exam infos and resources all start null, and each
        /// setter keeps the caller's list reference. A caller that holds on to its list and edits
        /// it later therefore changes what the matching getter returns.
        /// </summary>
        private static List<ClassConfig.ClassSettings> questionClasses = null;
        public static List<ClassConfig.ClassSettings> GetQuestionClasses()
        {
            return AppConfig.questionClasses;
        }
        public static void SetQuestionClasses(List<ClassConfig.ClassSettings> value)
        {
            AppConfig.questionClasses = value;
        }

        private static List<string> tags = null;
        public static List<string> GetTags()
        {
            return AppConfig.tags;
        }
        public static void SetTags(List<string> value)
        {
            AppConfig.tags = value;
        }

        private static List<App.Exam.Records.StudentRecord> records = null;
        public static List<App.Exam.Records.StudentRecord> GetRecords()
        {
            return AppConfig.records;
        }
        public static void SetRecords(List<App.Exam.Records.StudentRecord> value)
        {
            AppConfig.records = value;
        }

        private static List<Exercises.ExerciseRecord> examInfos = null;
        public static List<Exercises.ExerciseRecord> GetExamInfos()
        {
            return AppConfig.examInfos;
        }
        public static void SetExamInfos(List<Exercises.ExerciseRecord> value)
        {
            AppConfig.examInfos = value;
        }

        private static List<App.Exam.Layout.GridLayout> resources = null;
        public static List<App.Exam.Layout.GridLayout> GetResources()
        {
            return AppConfig.resources;
        }
        public static void SetResources(List<App.Exam.Layout.GridLayout> value)
        {
            AppConfig.resources = value;
        }

        /// <summary>
        /// The four note lists A to D are independent fields of one element type, and each starts
        /// null and must be set separately. If the same list instance is passed to more than one
        /// setter, those fields share its contents.
        /// </summary>
        private static List<QuestionDetails.QuestionDetail> notesA = null;
        public static List<QuestionDetails.QuestionDetail> GetNotesA()
        {
            return AppConfig.notesA;
        }
        public static void SetNotesA(List<QuestionDetails.QuestionDetail> value)
        {
            AppConfig.notesA = value;
        }
        private static List<QuestionDetails.QuestionDetail> notesB = null;
        public static List<QuestionDetails.QuestionDetail> GetNotesB()
        {
            return AppConfig.notesB;
        }
        public static void SetNotesB(List<QuestionDetails.QuestionDetail> value)
        {
            AppConfig.notesB = value;
        }
        private static List<QuestionDetails.QuestionDetail> notesC = null;
        public static List<QuestionDetails.QuestionDetail> GetNotesC()
        {
            return AppConfig.notesC;
        }
        public static void SetNotesC(List<QuestionDetails.QuestionDetail> value)
        {
            AppConfig.notesC = value;
        }
        private static List<QuestionDetails.QuestionDetail> notesD = null;
        public static List<QuestionDetails.QuestionDetail> GetNotesD()
        {
            return AppConfig.notesD;
        }
        public static void SetNotesD(List<QuestionDetails.QuestionDetail> value)
        {
            AppConfig.notesD = value;
        }

        /// <summary>
        /// These object references start null, and a getter called before its setter returns null.
        /// Whatever fills them has to run before code that dereferences them.
        /// </summary>
        private static bz.StudentRecord profile = null;
        public static bz.StudentRecord GetProfile()
        {
            return AppConfig.profile;
        }
        public static void SetProfile(bz.StudentRecord value)
        {
            AppConfig.profile = value;
        }
        private static bw.PcRecord pcRecord = null;
        public static bw.PcRecord GetPcRecord()
        {
            return AppConfig.pcRecord;
        }
        public static void SetPcRecord(bw.PcRecord value)
        {
            AppConfig.pcRecord = value;
        }
        private static bx.CacheService examConfig = null;
        public static bx.CacheService GetExamConfig()
        {
            return AppConfig.examConfig;
        }
        public static void SetExamConfig(bx.CacheService value)
        {
            AppConfig.examConfig = value;
        }
        private static ExerciseSummaries.ExerciseSummary categories = null;
        public static ExerciseSummaries.ExerciseSummary GetCategories()
        {
            return AppConfig.categories;
        }
        public static void SetCategories(ExerciseSummaries.ExerciseSummary value)
        {
            AppConfig.categories = value;
        }
        private static App.Exam.Sessions.ExamSession sessions = null;
        public static App.Exam.Sessions.ExamSession GetSessions()
        {
            return AppConfig.sessions;
        }
        public static void SetSessions(App.Exam.Sessions.ExamSession value)
        {
            AppConfig.sessions = value;
        }
        /// <summary>
        /// Status and message text start empty. A setter replaces the whole string, so appending
        /// means reading with the getter first and setting the combined result.
        /// </summary>
        private static string statusText = "";
        public static string GetStatusText()
        {
            return AppConfig.statusText;
        }
        public static void SetStatusText(string value)
        {
            AppConfig.statusText = value;
        }
        private static string messageText = "";
        public static string GetMessageText()
        {
            return AppConfig.messageText;
        }
        public static void SetMessageText(string value)
        {
            AppConfig.messageText = value;
        }
        /// <summary>
        /// pageCount and rowCount start at 0. They are not derived from any list here and change
        /// only through their setters.
        /// </summary>
        private static int pageCount = 0;
        public static int GetPageCount()
        {
            return AppConfig.pageCount;
        }
        public static void SetPageCount(int value)
        {
            AppConfig.pageCount = value;
        }
        private static int rowCount = 0;
        public static int GetRowCount()
        {
            return AppConfig.rowCount;
        }
        public static void SetRowCount(int value)
        {
            AppConfig.rowCount = value;
        }
        /// <summary>
        /// The icon starts null, and the setter only swaps the reference without disposing the
        /// previous Icon. Disposing any replaced icon stays with the caller that created it.
        /// </summary>
        private static Icon icon = null;
        public static Icon GetIcon()
        {
            return AppConfig.icon;
        }
        public static void SetIcon(Icon value)
        {
            AppConfig.icon = value;
        }
        private static App.Exam.Theme.ColorScheme banner = null;
        public static App.Exam.Theme.ColorScheme GetBanner()
        {
            return AppConfig.banner;
        }
        public static void SetBanner(App.Exam.Theme.ColorScheme value)
        {
            AppConfig.banner = value;
        }
        /// <summary>
        /// Font size and family start with fixed defaults and are not validated. The family name is
        /// not checked against installed fonts, and the size accepts zero or negative values.
        /// </summary>
        private static int fontSize = 10;
        public static int GetFontSize()
        {
            return AppConfig.fontSize;
        }
        public static void SetFontSize(int value)
        {
            AppConfig.fontSize = value;
        }
        private static string fontFamily = "SimSun";
        public static string GetFontFamily()
        {
            return AppConfig.fontFamily;
        }
        public static void SetFontFamily(string value)
        {
            AppConfig.fontFamily = value;
        }

        /// <summary>
        /// Joins imgPath, the trimmed picFileCode and extension by plain concatenation, so imgPath
        /// must already end with a separator. For example, imgPath "pics\\" with code " A7 " and
        /// the default extension gives "pics\\A7.rar". Bitmap decodes by file content rather than
        /// by extension, so the ".rar" default works only if the file holds image data. A null
        /// picFileCode throws on Trim before any file check, and only the code is trimmed, not
        /// imgPath or extension.
        /// </summary>
        public static System.Drawing.Bitmap GetPic(string picFileCode, string imgPath, string extension = ".rar")
        {
            string text = imgPath + picFileCode.Trim() + extension;
            // When the built path does not exist, the attempt is logged to "img.txt" through
            // FileHelper.WriteLog, and the path is swapped for a placeholder image under the temp
            // path. The placeholder is not itself checked, so if it is missing too, the Bitmap
            // constructor throws.
            if (!File.Exists(text))
            {
                FileIO.FileHelper.WriteLog("img.txt", "GetPic", text, "", "");
                text = GetTempPath() + "img\\000000.jpg";
            }
            // A Bitmap built from a file path keeps that file open for the bitmap's lifetime. The
            // caller owns the returned bitmap and should dispose it to release both the image and
            // the file.
            return new System.Drawing.Bitmap(text);
        }

        /// <summary>
        /// The string starts with the superscript digits zero to nine, so the superscript form of
        /// digit d is SuperscriptDigits[d]. Superscript signs follow, and the subscript digits zero
        /// to nine sit at indexes 17 to 26. It is a public static field, not readonly, so any code
        /// can replace it.
        /// </summary>
        public static string SuperscriptDigits = "⁰¹²³⁴⁵⁶⁷⁸⁹ⁿ⁺⁻⁼⁽⁾ⁿ₀₁₂₃₄₅₆₇₈₉ₙ";
    }
}

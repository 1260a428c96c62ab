/*
 * Builds and looks up the list of exam question classes and binds applications to file types.
 * getAllQuesClassXmlList turns rows from DataGateway into ClassSettings and resolves each class's
 * program path through ResolveExePath. The lookups (FindQuestionClass, GetDistinctClasses,
 * setRegName) read the class list held in AppConfig, so they depend on that list having been
 * stored there first. RegisterExecutable stores a chosen program path in three places: a text
 * file, the Open command of each of the class's extensions in the registry, and the exam config
 * file.
 */
namespace QuestionBank
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using ClassConfig;
    using FileIO;
    using dn;
    using dp;
    using AppBootstrap;
    using ExamFiles;
    using et;
    using ce;
    using App.Registry;
    using AppCore;

    /// <summary>
    /// 考试类别信息
    /// </summary>
    public class QuestionLoader
    {
        /// <summary>
        /// 取所有考试类别信息列表
        /// </summary>
        /// <returns>考试类别信息列表</returns>
        public List<ClassSettings> getAllQuesClassXmlList()
        {
            // The cached list is reused only when it holds more than one class, so a cache with a
            // single class is rebuilt from the database.
            if (AppConfig.GetQuestionClasses() != null && AppConfig.GetQuestionClasses().Count > 1)
            {
                return AppConfig.GetQuestionClasses();
            }
            string str = new ExamFilePaths().EnsureExamXls();
            int num = 0;
            List<ClassSettings> list = new List<ClassSettings>();
            try
            {
                // 从数据库中查考试内容，加到List中
                DataTable dataTable = new DataGateway().getDataTechQuestionTable(str, true, "1");

                int max = dataTable.Rows.Count;
                Random rand = new Random();
                for (int i = 0; i < max; i++)
                {
                    ClassSettings bean_exam_class_xml = new ClassSettings();
                    // Columns are read by position: 0 to 16 fill the settings, 17 is not read, 18
                    // and 19 give the number lists, and 20 gives the special files.
                    bean_exam_class_xml.SetSortOrder(StringHelper.s2int(dataTable.Rows[i][0]));
                    bean_exam_class_xml.qClass = StringHelper.os2Str(dataTable.Rows[i][1]);
                    bean_exam_class_xml.SetFooter(StringHelper.os2Str(dataTable.Rows[i][2]));
                    bean_exam_class_xml.qCName = StringHelper.os2Str(dataTable.Rows[i][3]);
                    bean_exam_class_xml.SetSourceDir(StringHelper.os2Str(dataTable.Rows[i][4]));
                    // The stored path is resolved by class code (column 1), with column 5 as the
                    // default path.
                    bean_exam_class_xml.SetTargetDir(ResolveExePath(StringHelper.os2Str(dataTable.Rows[i][1]), StringHelper.os2Str(dataTable.Rows[i][5])));
                    bean_exam_class_xml.SetTemplate(StringHelper.os2Str(dataTable.Rows[i][6]));
                    bean_exam_class_xml.SetHeader(StringHelper.os2Str(dataTable.Rows[i][7]));
                    bean_exam_class_xml.SetBanner(StringHelper.os2Str(dataTable.Rows[i][8]));
                    bean_exam_class_xml.SetRatio((float)StringHelper.s2double(dataTable.Rows[i][9]));
                    bean_exam_class_xml.SetMaxAttempts(StringHelper.s2int(dataTable.Rows[i][10]));
                    bean_exam_class_xml.SetTimeout(StringHelper.s2int(dataTable.Rows[i][11]));
                    bean_exam_class_xml.SetPrefix(StringHelper.os2Str(dataTable.Rows[i][12]));
                    bean_exam_class_xml.SetSuffix(StringHelper.os2Str(dataTable.Rows[i][13]));
                    bean_exam_class_xml.SetSeparator(StringHelper.os2Str(dataTable.Rows[i][14]));
                    bean_exam_class_xml.SetEncodingName(StringHelper.os2Str(dataTable.Rows[i][15]));
                    bean_exam_class_xml.SetLabel(StringHelper.os2Str(dataTable.Rows[i][16]));
                    bean_exam_class_xml.specialFiles = StringHelper.os2Str(dataTable.Rows[i][20]);
                    ClassSettings b = bean_exam_class_xml;
                    // Column 18 is parsed with the class's maximum as its default, so a blank or
                    // short entry yields 1 to that maximum.
                    b.SetIndexes(ParseQuestionNumbers(StringHelper.os2Str(dataTable.Rows[i][18]), b.GetMaxAttempts()));

                    string findPath = StringHelper.os2Str(dataTable.Rows[i][19]);
                    // A choices entry of two characters or fewer, or a blank one, is not parsed;
                    // the class reuses its index list instead.
                    if (findPath.Length > 2 && !XmlQuery2.IsBlank(findPath))
                    {
                        b.SetChoices(ParseQuestionNumbers(findPath, b.GetMaxAttempts()));
                    }
                    else
                    {
                        b.SetChoices(b.GetIndexes());
                    }

                    //非选择题分类在受限时随机减少题量
                    if (!IsChoiceClass(b.qClass) && new AppInitializer().EnsureBackgroundDownload() <= 0 && AppConfig.GetCustomUrl().IndexOf("freeall") < 0)
                    {
                        // Random.Next has an exclusive upper bound, so max2 is 3, 4 or 5, and the
                        // new maximum lies between 2 and 6. Example: 20 with max2 = 3 gives 20 % 3
                        // + 2 = 4.
                        int max2 = rand.Next(3, 6);
                        b.SetMaxAttempts(b.GetMaxAttempts() % max2 + 2);
                    }
                    list.Add(b);
                    // num counts the classes with sort order 51, 52 or 53; it decides whether the
                    // fixed classes below are added.
                    if (b.GetSortOrder() > 50 && b.GetSortOrder() <= 53)
                    {
                        num++;
                    }
                }
            }
            catch (Exception e)
            {
                // A failure stops the loop and is only logged, so the rows read so far are kept
                // and the fallback below still runs.
                FileHelper.WriteLog("examlog.ini", "getAllQuesClassXmlList", e.Message, "", "");
            }

            //数据库中检查到没有这几个分类
            if (AppConfig.GetExamConfig() != null && num == 0)
            {
                ClassSettings bean_exam_class_xml2 = new ClassSettings();
                bean_exam_class_xml2.SetSortOrder(91);
                bean_exam_class_xml2.qClass = "A";
                bean_exam_class_xml2.qCName = "选择题";
                bean_exam_class_xml2.SetTargetDir("0");
                list.Add(bean_exam_class_xml2);

                bean_exam_class_xml2 = new ClassSettings();
                bean_exam_class_xml2.SetSortOrder(92);
                bean_exam_class_xml2.qClass = "C";
                bean_exam_class_xml2.qCName = "判断题";
                bean_exam_class_xml2.SetTargetDir("0");
                list.Add(bean_exam_class_xml2);

                bean_exam_class_xml2 = new ClassSettings();
                bean_exam_class_xml2.SetSortOrder(93);
                bean_exam_class_xml2.qClass = "R";
                bean_exam_class_xml2.qCName = "操作题";
                bean_exam_class_xml2.SetTargetDir("0");
                list.Add(bean_exam_class_xml2);

                bean_exam_class_xml2 = new ClassSettings();
                bean_exam_class_xml2.SetSortOrder(94);
                bean_exam_class_xml2.qClass = "D";
                bean_exam_class_xml2.qCName = "选择题";
                bean_exam_class_xml2.SetTargetDir("0");
                list.Add(bean_exam_class_xml2);
            }
            return list;
        }

        /// <summary>
        /// 返回指定的分类，如果分类不存在，则返回null
        /// </summary>
        /// <param name="id_str">分类编号</param>
        /// <returns>返回指定的分类</returns>
        public static ClassSettings FindQuestionClass(string id_str)
        {
            // Three passes run in order: an exact match on the trimmed id, then the two-length
            // limitStr forms, then the one-length forms. The first class matching in the earliest
            // pass wins, and a null id_str throws.
            if (AppConfig.GetQuestionClasses() == null)
            {
                return null;
            }
            foreach (ClassSettings bean in AppConfig.GetQuestionClasses())
            {
                if (bean.qClass == id_str.Trim())
                {
                    return bean;
                }
            }
            foreach (ClassSettings bean2 in AppConfig.GetQuestionClasses())
            {
                if (StringHelper.limitStr(bean2.qClass, 2) == StringHelper.limitStr(id_str, 2))
                {
                    return bean2;
                }
            }
            foreach (ClassSettings bean3 in AppConfig.GetQuestionClasses())
            {
                if (StringHelper.limitStr(bean3.qClass, 1) == StringHelper.limitStr(id_str, 1))
                {
                    return bean3;
                }
            }
            return null;
        }

        /// <summary>
        /// 返回特定应用
        /// </summary>
        /// <returns>返回有特定应用文件类型的编号</returns>
        public List<ClassSettings> GetDistinctClasses()
        {
            if (AppConfig.GetQuestionClasses() == null)
            {
                return null;
            }
            // str collects the keys already taken, joined with commas, so only the first
            // qualifying class for each one-length key is kept.
            string str = "";
            string one = "";
            List<ClassSettings> list = new List<ClassSettings>();
            foreach (ClassSettings bean in AppConfig.GetQuestionClasses())
            {
                one = StringHelper.limitStr(bean.qClass, 1);
                // A class qualifies only if its template is longer than 3 characters and does not
                // contain "NULL" (any case), and its source dir does not start with "8" or "%*".
                // An empty key is never added, since IndexOf of an empty string returns 0.
                if (bean.GetTemplate().Length > 3 && bean.GetTemplate().ToUpper().IndexOf("NULL") < 0 && str.IndexOf(one) < 0 && bean.GetSourceDir().IndexOf("8") != 0 && bean.GetSourceDir().IndexOf("%*") != 0)
                {
                    list.Add(bean);
                    str += "," + one;
                }
            }
            return list;
        }

        /// <summary>
        /// 增加特定文件到注册表
        /// </summary>
        /// <param name="extName">扩展名</param>
        /// <param name="userPath">文件路径</param>
        /// <returns>成功为1，文件不存在为0</returns>
        public int RegisterExecutable(string extName, string userPath)
        {
            if (!File.Exists(userPath))
            {
                // 文件不存在，不修改
                return 0;
            }
            // The path is written in GB2312 to a file named after the extension, next to the
            // executable.
            FileHelper.WriteTextFile(Application.StartupPath + "\\" + extName + "exepath.txt", userPath, "GB2312");
            // setRegName swallows its own exceptions, so this step does not stop the config write
            // or the return of 1.
            setRegName(extName, userPath);
            FileHelper.SetConfigValue(new ExamFilePaths().GetExamRarPath(), extName, userPath);
            return 1;
        }

        /// <summary>
        /// 返回分类是选择或判断，用于分析执行时的处理
        /// </summary>
        /// <param name="qclass">分类编号</param>
        /// <returns>取首字符，再判断是A,B,C,D</returns>
        public static bool IsChoiceClass(string qclass)
        {
            // A full-width space is appended before taking the first character, so an empty or
            // all-space code gives that space and returns false instead of throwing.
            string str = (qclass.Trim() + "　").Substring(0, 1);
            if ((str == "A") || (str == "B") || (str == "C") || (str == "D"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 将 dd-ii,jj-kk 这样的格式字符串转换成整数列表 [dd,dd+1,dd+2,...ii,jj,jj+1,...kk]
        /// </summary>
        /// <param name="no">默认的最大题号</param>
        /// <returns>整数列表</returns>
        public static List<int> ParseQuestionNumbers(string str, int no)
        {
            List<int> list1 = new List<int>();
            // Any string shorter than 5 characters counts as blank, so "1,2" also falls back to
            // the default. Example: no = 3 gives [1, 2, 3], and no of 0 or less gives an empty
            // list.
            if (XmlQuery2.IsBlank(str) || (str.Length < 5))
            {
                //默认为1到最大题号
                for (int k = 1; k <= no; k++)
                {
                    list1.Add(k);
                }
                return list1;
            }
            string[] strArray = StringHelper.getStrList(str, 0, ',');
            foreach (string text1 in strArray)
            {
                // A part without a dash is added as one number, with no range check and no removal
                // of duplicates.
                if (text1.IndexOf("-") < 0)
                {
                    list1.Add(StringHelper.s2int(text1));
                    continue;
                }
                int num3 = StringHelper.s2int(StringHelper.substringFrom(text1, "-"));

                int num4 = StringHelper.s2int(StringHelper.substringTo(text1, "-"));
                // The range is inclusive from num3 to num4; if num3 is greater than num4, the part
                // adds nothing.
                for (int i = num3; i <= num4; i++)
                {
                    list1.Add(i);
                }
            }
            return list1;
        }

        /// <summary>
        /// 设置扩展名对应的打开方式到注册表
        /// </summary>
        /// <param name="extname">扩展名</param>
        /// <param name="userpath">用户路径名</param>
        private void setPsrRegByExt(string extname, string userpath)
        {
            // The first read takes the value at the extension's key, which names the file-type
            // entry whose Open command is then replaced.
            string RsKey = "HKEY_CLASSES_ROOT\\." + extname + ",";

            string expath = new RegistryHelper().ReadRegistryValueFromPath(RsKey);
            RsKey = "HKEY_CLASSES_ROOT\\" + expath + "\\shell\\Open\\command,";
            // The command quotes both the program path and %1, so paths containing spaces are
            // passed as a single argument.
            expath = "\"" + userpath + "\" \"%1\"";
            new RegistryHelper().WriteRegistryStringFromPath(RsKey, expath);
        }

        /// <summary>
        /// 设置分类对应的各扩展名的打开方式
        /// </summary>
        private void setRegName(string extname, string userpath)
        {
            try
            {
                // The extension name is used as a class id; the class footer holds a
                // comma-separated list of extensions. If no class matches, the null result throws
                // and the catch ends the method with nothing registered.
                string str = FindQuestionClass(extname).GetFooter();
                // The current question's tooltip is updated only when the question index lies
                // inside the question list.
                if (AppConfig.GetQuestions() != null && AppConfig.GetQuestions().Count > AppConfig.GetQuestionIndex())
                {
                    AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()].SetTooltip(userpath);
                }
                if (str != null)
                {
                    foreach (string str2 in StringHelper.getStrList(str, 0, ','))
                    {
                        setPsrRegByExt(str2, userpath);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 格式化应用名，主要是office部分
        /// </summary>
        /// <param name="name">传入名称</param>
        /// <param name="appPath">传入路径，用于判断Office版本</param>
        /// <returns>格式化后的应用名</returns>
        public string NormalizeAppName(string name, string appPath)
        {
            string rs = name.ToLower();
            rs = rs.Replace(".exe", "");  //ms-word powerpoint excel, et wps wpp
            // Names are matched after lowercasing and removing ".exe", so "WINWORD.EXE" becomes
            // "winword".
            if (rs == "idle" || rs == "idle.bat" || rs == "idle.pyw") rs = "Python";
            if (rs == "wps" || rs == "et" || rs == "wpp") rs = "WPS";
            if (rs == "winword" || rs == "excel" || rs == "powerpnt")
            {
                rs = "MS Office";
                // These checks run in order and a later match replaces an earlier one, so a path
                // containing both "12.0" and "16.0" gives "MS Office 2016". Because the test is
                // IndexOf > 0, a version string at position 0 is not matched.
                if (appPath.IndexOf("11.0") > 0) rs = "MS Office 2003";
                if (appPath.IndexOf("12.0") > 0) rs = "MS Office 2007";
                if (appPath.IndexOf("14.0") > 0) rs = "MS Office 2010";
                if (appPath.IndexOf("15.0") > 0) rs = "MS Office 2013";
                if (appPath.IndexOf("16.0") > 0) rs = "MS Office 2016";
            }
            return rs;
        }

        /// <summary>
        /// 取考试类型的路径
        /// </summary>
        /// <param name="app">传入应用名</param>
        /// <param name="userpath">默认路径</param>
        /// <returns>返回格式化后的文件路径</returns>
        public string ResolveExePath(string app, string userpath)
        {
            string str = "";
            try
            {

                string configFile = new ExamFilePaths().GetExamRarPath();
                // Only app classes 1 and 2 check the parameter store first; a non-empty "exePath_"
                // + app value is returned without reading the config file.
                if (AppConfig.GetAppClass() > 0 && AppConfig.GetAppClass() < 3)
                {
                    str = ParaRepository.GetParaValue("exePath_" + app);
                    if (str != "")
                    {
                        return str;
                    }
                }

                str = FileHelper.GetConfigValue(configFile, app);
                // An empty stored value falls back to the default path.
                if (str == "")
                {
                    str = userpath;
                }
                else if ((userpath != "") && (str.ToLower().IndexOf(userpath.ToLower()) < 0))
                {
                    str = userpath;
                    FileHelper.SetConfigValue(configFile, app, userpath);
                }
            }
            catch { }
            // After an exception the method returns whatever str held at that point, which may
            // still be "".
            return str;
        }
    }
}

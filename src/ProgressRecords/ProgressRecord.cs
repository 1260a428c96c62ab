/*
 * Keeps, per question class, a comma-separated list of question numbers in the first line of a
 * GB2312 text file under the data directory's uksdata folder, and builds exam summaries from those
 * lists. LoadRecords reads and splits that line, and HasRecord and CollectQuestionSummaries both
 * go through it. AddRecord and RemoveRecord rewrite the whole line. The summary builder walks
 * every configured class and turns each positive listed number into a ClassInfo, taking title and
 * description from QuestionLoader; each class picks either the list-based or the file-based
 * loader.
 */
using System;
using System.Collections.Generic;
using ClassInfos;
using ClassConfig;
using Models;
using AppCore;
using FileIO;
using dn;

namespace ProgressRecords
{
    /// <summary>
    /// 用于特定的题目的获取
    /// </summary>
    public class ProgressRecord
    {
        /// <summary>
        /// 开始本场考试或者结束本次考试时，获取需要考的题目。
        /// </summary>
        /// <returns></returns>
        public static List<ClassInfo> CollectQuestionSummaries()
        {
            // A null class list yields null rather than an empty list, so callers must tell "no
            // configuration" apart from "nothing recorded".
            if (AppConfig.GetQuestionClasses() == null)
            {
                return null;
            }
            List<ClassInfo> tList = new List<ClassInfo>();
            List<string> tNo;
            foreach (ClassSettings jeData in AppConfig.GetQuestionClasses())
            {
                // LoadRecords returns null for a null class or an empty record line; such a class
                // adds nothing to the result.
                tNo = LoadRecords(jeData.qClass);
                if (tNo != null)
                {
                    foreach (string t in tNo)
                    {
                        // Only entries that convert to a number above zero become summaries;
                        // anything else in the line is silently dropped.
                        int iNo = StringHelper.ToInt(t);
                        if (iNo > 0)
                        {
                            //不建议使用object，，因为类实例化要比结构，相对复杂一点点
                            ClassInfo temJi = new ClassInfo();
                            temJi.qClass = jeData.qClass;
                            temJi.qCName = jeData.qCName;
                            temJi.Number = iNo;
                            // The fresh Question2 is replaced by whichever loader result the
                            // branch picks, and only its qDescription and qTitle are copied into
                            // the summary.
                            Question2 tjh = new Question2();
                            // Choice classes are served by position from the loaded list, while
                            // the others are read by question number from their own source, so the
                            // same number is a list position in one case and a file question
                            // number in the other.
                            if (ez.QuestionLoader.IsChoiceClass(jeData.qClass))
                            {
                                tjh = QuestionSources.QuestionLoader.GetQuestionFromList(jeData.qClass, iNo);
                            }
                            else
                            {
                                tjh = QuestionSources.QuestionLoader.LoadQuestion(jeData.qClass, iNo);
                            }

                            temJi.qDescription = tjh.qDescription;
                            // Stored titles use ◎ as a line separator, and it is turned back into
                            // CR LF here, so "Q1◎Q2" shows as two lines.
                            temJi.qTitle = tjh.qTitle.Replace("◎", "\r\n");

                            tList.Add(temJi);
                        }
                    }
                }
            }
            return tList;
        }

        /// <summary>
        /// 加入禁考题库
        /// </summary>
        /// <param name="qClass"></param>
        /// <param name="waitLst"></param>
        public static void AddRecord(string qClass, string waitLst)
        {
            // The write is skipped when the exact string is already one of the split entries, so
            // repeated calls do not add duplicates.
            if (!HasRecord(qClass, waitLst))
            {
                // This path formula is repeated in RemoveRecord and LoadRecords, and all three
                // must stay identical.
                string file3 = AppConfig.GetDataDirectory() + "\\uksdata\\5555" + qClass + ".rar";
                string str3 = FileHelper.ReadFirstLine(file3, "GB2312"); //加载禁考的题目库，提供zhu入方法
                // Adding with a leading comma leaves ",7" when the stored line was empty or null;
                // LoadRecords strips that leading comma on read.
                str3 = str3 + "," + waitLst;
                str3 = str3.Replace(" ", "");
                // Spaces are removed and one Replace pass collapses doubled commas. Because the
                // pass does not overlap, ",,," becomes ",," rather than ",".
                str3 = str3.Replace(",,", ",");
                FileHelper.WriteTextFile(file3, str3, "GB2312");
            }
        }

        /// <summary>
        /// 取消某道题目的禁考状态
        /// </summary>
        /// <param name="qClass"></param>
        /// <param name="waitLst">题号</param>
        public static void RemoveRecord(string qClass, string waitLst)
        {
            string file3 = AppConfig.GetDataDirectory() + "\\uksdata\\5555" + qClass + ".rar";
            string str3 = FileHelper.ReadFirstLine(file3, "GB2312"); //加载禁考的题目库，提供zhu入方法
            str3 = str3.Replace(" ", "");
            str3 = str3.Replace(",,", ",");
            // Wrapping the line in commas lets the first and last entries also be matched as
            // ",n,". For example, removing "7" from "3,7,9" goes from ",3,7,9," to ",3,9,".
            str3 = "," + str3 + ",";
            // The number is trimmed but matched as a whole entry, so removing "7" leaves "17" and
            // "70" untouched.
            str3 = str3.Replace("," + waitLst.Trim() + ",", ",");
            // Drops the leading comma added above; the trailing one is left to TrimChar.
            if (str3.Length > 1 && str3.IndexOf(",") == 0)
            {
                str3 = str3.Substring(1);
            }
            str3 = StringHelper.TrimChar(str3, ',');

            // The line is rewritten even when the number was not listed.
            FileHelper.WriteTextFile(file3, str3, "GB2312"); //保存禁考的题目库
        }

        /// <summary>
        /// 当前题目是否是禁考题目
        /// </summary>
        /// <param name="qClass"></param>
        /// <param name="waitLst"></param>
        /// <returns></returns>
        public static bool HasRecord(string qClass, string waitLst)
        {
            // ExistsFilter carries the target into a predicate for List.Exists, which matches by
            // plain string equality.
            ExistsFilter myS = new ExistsFilter();
            myS.Target = waitLst;

            List<string> tNo = LoadRecords(qClass);
            // A missing or empty record line means the question is not listed.
            if (tNo == null)
            {
                return false;
            }
            if (tNo.Exists(myS.Matches))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 加载禁考题目。当前坐标在创建程序时，就已经确定了。
        /// </summary>
        /// <returns></returns>
        private static List<string> LoadRecords(string qClass)
        {
            // A null class returns null before any path is built, and callers treat null as "no
            // records".
            if (qClass == null)
            {
                return null;
            }
            string file3 = AppConfig.GetDataDirectory() + "\\uksdata\\5555" + qClass + ".rar";
            string str3 = FileHelper.ReadFirstLine(file3, "GB2312"); //加载禁考的题目库，提供zhu入方法
            // A null or empty first line yields null instead of an empty list.
            if (str3 == null || str3.Length < 1)
            {
                return null;
            }
            // A leading comma, such as AddRecord leaves after writing to an empty line, is dropped
            // before TrimChar and the comma split.
            if (str3.Substring(0, 1) == ",")
            {
                str3 = str3.Substring(1);
            }
            str3 = StringHelper.TrimChar(str3, ',');

            return StringHelper.SplitToList(str3, 0, ',');
        }

        /// <summary>
        /// Holds the string to look for, so that Matches can serve as the List.Exists predicate in
        /// HasRecord.
        /// </summary>
        private sealed class ExistsFilter
        {
            public string Target;

            internal bool Matches(string o)
            {
                return o == Target;
            }
        }
    }
}

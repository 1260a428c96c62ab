/*
 * Builds exercise units from table "2" of the exam spreadsheet and expands one unit into numbered
 * items carrying their saved scores. The table columns are used as follows. Column 1 is the class
 * list and column 2 the name. Column 3 is the item count and column 4 the type, A, B or C. Column
 * 5 is the answer list and column 6 the item names. BuildUnitItems reads the records held by
 * AppConfig, not the list GetUnitList returns. Archive files named by number are renamed to
 * "prefix_index.rar", the same keys BuildUnitItems passes to ScoreStore.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using ExerciseSummaries;
using App.Exam.Records;
using App.Exam.Progress;
using FileIO;
using ce;
using dn;
using ExamFiles;
using UnitScores;

namespace Units
{
    public class UnitLoader
    {
        public List<StudentRecord> GetUnitList()
        {
            // Records already held by AppConfig are returned as they are, with no spreadsheet read
            // and no renaming.
            if (AppCore.AppConfig.GetRecords() != null)
            {
                return AppCore.AppConfig.GetRecords();
            }

            // Renames the legacy default archives before any row is read.
            this.RenameDefaultArchives();

            List<StudentRecord> lJks = new List<StudentRecord>();
            string sdataPath = new ExamFilePaths().EnsureExamXls();
            try
            {
                StringBuilder sb = new StringBuilder();

                DataTable dt = new DataGateway().LoadTable(sdataPath, true, "2");

                int n = dt.Rows.Count;
                for (int i = 0; i < n; i++)
                {
                    string sClassType = StringHelper.ToStr(dt.Rows[i][4]);
                    int nPicked = StringHelper.ToInt(dt.Rows[i][3]);
                    StudentRecord unit = new StudentRecord()
                    {
                        Number = i,
                        uClass = ParseClassList(StringHelper.ToStr(dt.Rows[i][1]), sClassType),
                        uName = StringHelper.ToStr(dt.Rows[i][2])
                    };
                    // Column 3 sets how many items BuildUnitItems creates for the unit.
                    unit.SetAnswerCount(nPicked);
                    unit.SetComment(sClassType);
                    // The answer list is normalised by ParseAnswerList before being split on
                    // commas, so ranges are already expanded.
                    unit.SetCorrectAnswers(StringHelper.SplitToList(ParseAnswerList(StringHelper.ToStr(dt.Rows[i][5]), nPicked, sClassType), 0, ','));
                    unit.SetWrongAnswers(StringHelper.SplitToList(StringHelper.ToStr(dt.Rows[i][6]), 0, ','));
                    StudentRecord item = unit;

                    lJks.Add(item);

                    sb.Append(i);
                    sb.Append("\r\n");
                    sb.Append(item.uClass);
                    sb.Append("\r\n");
                    sb.Append(ParseAnswerList(StringHelper.ToStr(dt.Rows[i][5]), nPicked, sClassType));
                    sb.Append("\r\n");

                    // Row i renames files numbered 300000+(i+1)*1000+j. This is the same numbering
                    // as AttemptNumber in BuildUnitItems, so unit 1's item 5 file "301005.rar"
                    // becomes "ABC_5.rar".
                    this.RenameUnitArchives(StringHelper.Left(item.uClass, 3), i + 1);
                }
            }
            catch (Exception eerr)
            {
                // Any exception is logged and the rows added so far are returned, so the list can
                // be partial.
                FileHelper.WriteLog("examlog.ini", "getAllUnit", eerr.Message, "", "");
            }
            return lJks;
        }

        public static List<ProgressRecord> BuildUnitItems(int pickIndex)
        {
            // An index below zero or beyond the records gives null, not an empty list.
            if (pickIndex < 0)
            {
                return null;
            }

            if (pickIndex >= AppCore.AppConfig.GetRecords().Count)
            {
                return null;
            }

            StudentRecord unit = AppCore.AppConfig.GetRecords()[pickIndex];
            List<ProgressRecord> lQs = new List<ProgressRecord>();

            string sClassAll = StringHelper.RemoveChar(unit.uClass, ",");
            // Pads the class list to the item count with all classes joined. For example,
            // "ABC,DEF" with 4 items gives ABC, DEF, ABCDEF, ABCDEF.
            List<string> lClass = StringHelper.SplitToList(StringHelper.TrimChar(unit.uClass, ','), 0, ',');
            for (int j = lClass.Count; j < unit.GetAnswerCount(); j++) //补满数量
            {
                lClass.Add(sClassAll);
            }

            for (int j = 0; j < unit.GetAnswerCount(); j++)
            {
                ProgressRecord qk = new ProgressRecord();
                // pickIndex 2 and j 4 give 3004. The key is then the first three class letters
                // plus "_4".
                qk.AttemptNumber = j + ((pickIndex + 1)*1000);
                qk.uClass = lClass[j];
                qk.uName = BuildItemName(unit, j);
                qk.eNoString = StringHelper.Left(qk.uClass, 3) + "_" + (qk.AttemptNumber % 1000);

                // Type A takes the key number from the answer entry, e.g. "17" gives "ABC_17". It
                // needs at least as many answer entries as items.
                if (unit.GetComment() == "A")
                {
                    qk.SetRemark(unit.GetCorrectAnswers()[j]);
                    qk.eNoString = StringHelper.Left(qk.uClass, 3) + "_" + StringHelper.ToInt(qk.GetRemark());
                }
                else if (unit.GetComment() == "B")
                {
                    // Type B stores the expanded range, e.g. "3-6" becomes "3,4,5,6".
                    qk.SetRemark(ExpandRange(unit.GetCorrectAnswers()[j]));
                }
                else if (unit.GetComment() == "C")
                {
                    // Type C turns semicolons into commas in both the remark and the class.
                    qk.SetRemark(unit.GetCorrectAnswers()[j].Replace(";", ","));
                    qk.uClass = lClass[j].Replace(";", ",");
                }

                ExerciseSummary humn = ScoreStore.LoadScore(qk.eNoString);
                qk.eLastTime = humn.eLastTime;
                qk.eGoodScore = humn.eGoodScore;
                qk.eLastScore = humn.eLastScore;
                qk.eDoTimes = humn.eDoTimes;
                lQs.Add(qk);
            }
            return lQs;
        }

        private static string BuildItemName(StudentRecord pickKs, int j)
        {
            // Defaults to the unit name plus the 1-based index. A column-6 entry replaces it when
            // it is longer than one character and has no "NULL". Then "n. " is prefixed, e.g. "1.
            // Unit1".
            string sn = pickKs.uName + (j + 1);
            if (pickKs.GetWrongAnswers().Count > j && pickKs.GetWrongAnswers()[j].Trim().Length > 1 && pickKs.GetWrongAnswers()[j].Trim().IndexOf("NULL") < 0)
            {
                sn = pickKs.GetWrongAnswers()[j];
            }

            sn = ((j + 1) + ". " + sn.Trim());
            return sn;
        }

        private static string ExpandRange(string sTemp, string oType = ",")
        {
            // Text without a hyphen comes back unchanged. "2-4" gives "2,3,4". The start must not
            // exceed the end, or the empty builder makes Substring throw.
            int i = sTemp.IndexOf("-");
            if (i < 0)
            {
                return sTemp;
            }
            int sstart = StringHelper.ToInt(sTemp.Substring(0, i));
            int send = StringHelper.ToInt(sTemp.Substring(i + 1));

            StringBuilder sb = new StringBuilder();
            for (int v = sstart; v <= send; v++)
            {
                sb.Append(v);
                sb.Append(oType);
            }

            string sm = sb.ToString();
            sm = sm.Substring(0, sm.Length - 1);
            return sm;
        }

        private static string ParseClassList(string sn, string sType)
        {
            // The cleaned, uppercased text is the result unless "[" appears after position 0 and
            // the type is A or C.
            string sClass = StringHelper.CleanText(sn).ToUpper();
            if (sn.IndexOf("[") > 0)
            {
                if (sType == "A" || sType == "C")
                {
                    StringBuilder s = new StringBuilder();
                    // Walks the raw text. Each uppercase letter starts a three-character code. A
                    // following separator copies the code with that separator. A following "[n]"
                    // repeats the code n times with ";" between, reading up to three digits for n.
                    // A code at the end is copied as it stands.
                    for (int i = 0; i < sn.Length; i++)
                    {
                        char cc = sn[i];
                        if (cc == ';' || cc == ',')
                        {
                            s.Append(cc);
                        }
                        else if (cc >= 'A' && cc <= 'Z')
                        {
                            if (i + 3 < sn.Length)
                            {
                                char c2 = sn[i + 3];
                                if (c2 == ';' || c2 == ',')
                                {
                                    s.Append(cc);
                                    s.Append(sn[i + 1]);
                                    s.Append(sn[i + 2]);
                                    s.Append(c2);
                                    i = i + 3;
                                }
                                else if (c2 == '[')
                                {
                                    int j = 1;
                                    if (sn[i + 5] == ']')
                                    {
                                        j = 1;
                                    }
                                    else if (sn[i + 6] == ']')
                                    {
                                        j = 2;
                                    }
                                    else if (sn[i + 7] == ']')
                                    {
                                        j = 3;
                                    }

                                    int cs = StringHelper.ToInt(StringHelper.SafeSubstring(sn, i + 4, j));
                                    for (int p = 1; p <= cs; p++)
                                    {
                                        s.Append(cc);
                                        s.Append(sn[i + 1]);
                                        s.Append(sn[i + 2]);
                                        if (p < cs)
                                        {
                                            s.Append(";");
                                        }
                                    }

                                    i = i + 4 + j;
                                }
                            }
                            else
                            {
                                s.Append(sn.Substring(i));
                                i = i + 3;
                            }
                        }
                    }
                    // "ABC[3];DEF" traces to "ABC;ABC;ABC;DEF". Type A then swaps ";" for ",".
                    sClass = s.ToString();
                    if (sType == "A")
                    {
                        sClass = sClass.Replace(";", ",");
                    }
                }
            }
            return sClass;
        }

        private static string ParseAnswerList(string sn, int nPicked, string sType)
        {
            string s = StringHelper.CleanText(sn);
            string sOut = s;
            // Empty text, text under 4 characters or text starting with "NULL" gives the default
            // "1,2,…,nPicked", e.g. "1,2,3" for 3.
            if (s == null || s.Length < 4 || s.IndexOf("NULL") == 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int j = 1; j <= nPicked; j++)
                {
                    sb.Append(j);
                    sb.Append(",");
                }
                sOut = sb.ToString();
            }
            else if (sType == "A" && s.IndexOf("-") > 0) //按题顺序抽取
            {
                StringBuilder s1 = new StringBuilder();
                List<string> ls = StringHelper.SplitToList(s, 0, ',');
                foreach (string item in ls)
                {
                    if (cc.CodeValidator.IsNumber(item))
                    {
                        s1.Append(item);
                        s1.Append(",");
                    }
                    else if (item.IndexOf("-") > 0)
                    {
                        s1.Append(ExpandRange(item));
                        s1.Append(",");
                    }
                }
                sOut = s1.ToString();
            }
            else if (sType == "C" && s.IndexOf("-") > 0) //按题顺序抽取
            {
                StringBuilder s1 = new StringBuilder();
                List<string> ls = StringHelper.SplitToList(s, 0, ',');
                foreach (string item in ls)
                {
                    if (item.IndexOf("-") > 0)
                    {
                        foreach (string item2 in StringHelper.SplitToList(item, 0, ';'))
                        {
                            if (cc.CodeValidator.IsNumber(item2))
                            {
                                s1.Append(item2);
                                s1.Append(";");
                            }
                            else if (item2.IndexOf("-") > 0)
                            {
                                s1.Append(ExpandRange(item2, ";"));
                                s1.Append(";");
                            }
                        }
                        s1.Append(",");
                    }
                    else
                    {
                        s1.Append(item);
                        s1.Append(",");
                    }
                }
                sOut = s1.ToString();
                sOut = sOut.Replace(";,", ",");
            }
            sOut = StringHelper.TrimChar(sOut, ','); //去掉开头，与结尾逗号
            return sOut;
        }

        private void RenameDefaultArchives()
        {
            string uksdata = AppCore.AppConfig.GetDataDirectory() + "uksdata";
            // Renames "300000.rar" to "300049.rar" to subject-code names, e.g. "300007.rar"
            // becomes "<subject>_7.rar".
            for (int j = 0; j < 50; j++)
            {
                string gallaroSrc = (300000 + j) + ".rar";
                string gallaroDes = AppCore.AppConfig.GetSubjectCode() + "_" + j + ".rar";
                new FileHelper().RenameFile(uksdata, gallaroSrc, gallaroDes);
            }
        }

        private void RenameUnitArchives(string zu, int n)
        {
            string uksdata = AppCore.AppConfig.GetDataDirectory() + "uksdata";
            for (int j = 0; j < 50; j++)
            {
                // Unit n and index j map "300000+n*1000+j.rar" to "zu_j.rar", e.g. n 2 and j 5 map
                // "302005.rar" to "zu_5.rar".
                string gallaroSrc = (300000 + n * 1000 + j) + ".rar";
                string gallaroDes = zu + "_" + j + ".rar";
                new FileHelper().RenameFile(uksdata, gallaroSrc, gallaroDes);
            }
        }
    }
}

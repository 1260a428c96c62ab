/*
 * Scores a question by checking the answers taken from a candidate's work against a standard
 * answer made of '◎'-separated entries, and builds a score and a text report. ScoreQuestion is the
 * entry point. It picks a path by question class, and for ordinary questions calls
 * ParseCompositeQuestion, which splits composite questions into parts and sends each part to
 * GradeSingle. GradeSingle gets the candidate's answers from CollectAnswers, which usually works
 * on a temporary copy of the file and hands it to a dispatcher by extension. It matches the
 * answers entry by entry and turns its raw report into readable lines through FormatReport. The
 * minimum score step is a static field shared by every instance and is loaded lazily by
 * RoundToStep.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace Grading
{
    public class ScoreGrader
    {
        /// <summary>
        /// Shared by all instances. It stays 0 until RoundToStep loads it or SetMinScore is called,
        /// and it serves both as the rounding step and as the smallest nonzero score.
        /// </summary>
        private static double minScore;
        public static double GetMinScore()
        {
            return minScore;
        }
        public static void SetMinScore(double value)
        {
            minScore = value;
        }
        /// <summary>
        /// Changes the question passed in and returns it, except on the special-class path, which
        /// returns whatever Rescore gives.
        /// </summary>
        public App.Exam.Config.ExamSettings ScoreQuestion(App.Exam.Config.ExamSettings question)
        {
            // A non-positive full score ends scoring at once with score 0, before any class
            // checks.
            if (question.GetFullScore() <= 0)
            {
                question.SetScore(0);
                question.SetReport("无此题！");
                return question;
            }
            // Special classes are rescored elsewhere. Classes starting with 'Z' keep the score
            // they already carry and only go through the rounding and clamping below. A standard
            // answer shorter than 10 characters is treated as absent.
            if (Study.Catalog.QuestionCatalog.IsSpecialClass(question.qClass))
            {
                question = dq.QuestionRescorer.Rescore(question);
            }
            else if (question.qClass.Substring(0, 1) == "Z")
            {//特殊指令
            }
            else if (question.qStAnswer.Length < 10)
            {
                question.SetScore(0);
            }
            else 
            {
                App.Exam.Config.ExamSettings parsed = new ScoreGrader().ParseCompositeQuestion(question);
                if (parsed == null)
                {
                    question.SetScore(0);
                }
                else
                {
                    question = parsed;
                }
            }
            // Clamping runs after rounding. A score above full is cut to full, a positive score
            // below the minimum step is raised to it, and a negative score becomes 0. Example with
            // step 0.5 and full score 2: raw 2.7 rounds to 2.5 and is then cut to 2.
            question.SetScore(RoundToStep(question.GetScore()));
            if (question.GetScore() > question.GetFullScore())
            {

                question.SetScore(question.GetFullScore());
            }
            else if (question.GetScore() > 0 && question.GetScore() < GetMinScore())
            {

                question.SetScore((float)GetMinScore());
            }
            else if (question.GetScore() < 0)
            {

                question.SetScore(0);
            }
            return question;
        }
        /// <summary>
        /// Snaps a score to a multiple of the minimum step. Convert.ToInt32 rounds to the nearest
        /// step, with halves going to even, so a result above the input is taken down one step. The
        /// exception is a single step, which lets a small positive score round up. With step 0.5:
        /// 1.3 gives 2.6, rounds to 3, and 1.5 exceeds 1.3, so the result is 1.0. The value 0.3
        /// gives 0.6, rounds to 1, and stays 0.5. The value 0.25 gives 0.5, which rounds to 0.
        /// </summary>
        private float RoundToStep(float score)
        {
            float result = 0;
            // The step is read from the "minscore" setting on first use, and 0.5 is the fallback
            // when the setting is missing or below 0.01.
            if (GetMinScore() < 0.01)
            {
                SetMinScore(dn.StringHelper.ToDouble(App.Settings2.SettingsService.ReadSetting("minscore")));
            }
            if (GetMinScore() < 0.01)
            {
                SetMinScore(0.5);
            }
            int steps = Convert.ToInt32(score / GetMinScore());
            result = (float)(steps * GetMinScore());
            if (result > score && steps > 1)
            {
                result = (float)((steps - 1) * GetMinScore());
            }
            return result;
        }
        /// <summary>
        /// Reads the class banner as a file-check mode: "1" adds an open-file entry, "2" a
        /// save-file entry, "3" both, and any other value neither. Display mode 0 turns all three
        /// off. Returns null only when the standard answer splits into no lines.
        /// </summary>
        public App.Exam.Config.ExamSettings ParseCompositeQuestion(App.Exam.Config.ExamSettings question)
        {
            string fileMode = Study.Catalog.QuestionCatalog.FindQuestionClass(question.qClass).GetBanner();
            string openResult = "0";
            string saveResult = "0";
            if ((int)AppCore.AppConfig.GetDisplayMode() == 0)
            {
                if (fileMode == "1" || fileMode == "2" || fileMode == "3")
                {
                    fileMode = "0";
                }
            }
            List<string> lines = dn.StringHelper.SplitList(question.qStAnswer, 0, '◎');
            if (lines == null || lines.Count < 1)
            {
                return null;
            }
            string line = lines[0];
            // A first line containing the "@@@@@@@@=" marker makes this a composite question. Each
            // marker line holds the marker, the class, '-', the full score, '#' and the file name.
            // The lines up to the next marker become that part's standard answer, each prefixed
            // again with '◎'.
            if (line.IndexOf("@@@@@@@@=") >= 0)
            {

                List<App.Exam.Config.ExamSettings> parts = new List<App.Exam.Config.ExamSettings>();
                for (int i = 0; i < lines.Count; i++)
                {
                    line = lines[i];
                    if (line.IndexOf("@@@@@@@@=") >= 0)
                    {

                        // Each part takes the parent's directory and index, which CollectAnswers
                        // uses to locate the part's files.
                        App.Exam.Config.ExamSettings part = new App.Exam.Config.ExamSettings();

                        part.SetDirectory(question.GetDirectory());
                        part.qClass = dn.StringHelper.Between(line, "@@@@@@@@=", "-");
                        part.SetFullScore((float)dn.StringHelper.ToDouble(dn.StringHelper.Between(line, "-", "#")));
                        part.oMainFileName = dn.StringHelper.After(line, "#");
                        part.qStAnswer = "";

                        part.SetIndex(question.GetIndex());

                        // The inner loop consumes the part's lines and stops on the next marker or
                        // at the end. Stepping back one lets the outer loop's increment land on
                        // that marker.
                        i++;
                        for (; i < lines.Count && lines[i].IndexOf("@@@@@@@@=") < 0; i++)
                        {

                            part.qStAnswer = part.qStAnswer + "◎" + lines[i];
                        }
                        parts.Add(part);
                        i--;

                    }
                }
                question.SetReport("");
                question.SetScore(0);
                App.Exam.Config.ExamSettings graded = new App.Exam.Config.ExamSettings();
                float totalScale = 0;
                int partCount = parts.Count;
                // Open results come from the left-offset field, one '|'-separated value per part.
                // Both results stay "0" for modes that set neither.
                List<string> openResults = dn.StringHelper.SplitList(question.GetLeftOffset(), partCount, '|');
                for (int j = 0; j < partCount; j++)
                {

                    if (fileMode == "1" || fileMode == "3")
                    {

                        openResult = openResults[j];
                    }
                    if (fileMode == "2" || fileMode == "3")
                    {
                        string partFile = parts[j].GetDirectory() + parts[j].oMainFileName;

                        saveResult = new ExamDataLoader.QuestionDataLoader().IsFileStale(partFile) ? "1" : "0";
                    }
                    graded = GradeSingle(parts[j], fileMode, openResult, saveResult);

                    // Part reports are joined with a double separator, while scores and full
                    // scores are summed.
                    question.SetReport(question.GetReport() + "◎◎" + graded.GetReport());
                    question.SetScore(question.GetScore() + graded.GetScore());
                    totalScale = totalScale + graded.GetFullScore();
                }

                question.SetReport("本题满分：" + question.GetFullScore() + "分 ◎" + question.GetReport());
                // Rescales the summed part scores to the parent's full score. Example: parts worth
                // 10 and 20 that earn 5 and 20, with a parent worth 15, give 25 × 15 / 30 = 12.5.
                question.SetScore(question.GetScore() * question.GetFullScore() / totalScale);
                return question;
            }

            // For a single question, the whole left-offset value is the open result, and the main
            // file's staleness gives the save result.
            if (fileMode == "1" || fileMode == "3")
            {

                openResult = question.GetLeftOffset();
            }

            if (fileMode == "2" || fileMode == "3")
            {

                string mainFile = question.GetDirectory() + question.oMainFileName;

                saveResult = new ExamDataLoader.QuestionDataLoader().IsFileStale(mainFile) ? "1" : "0";
            }

            App.Exam.Config.ExamSettings result = GradeSingle(question, fileMode, openResult, saveResult);
            result.SetReport("本题满分：" + result.GetFullScore() + "分 ◎" + result.GetReport());
            return result;
        }
        /// <summary>
        /// Matches answers to standard entries by position, adds points for matches, and turns the
        /// ratio of earned to total points into a share of the full score. Every insert or append
        /// below must keep both lists aligned.
        /// </summary>
        private App.Exam.Config.ExamSettings GradeSingle(App.Exam.Config.ExamSettings question, string fileMode, string openResult, string saveResult)
        {

            // A saved file also counts as opened.
            if (saveResult == "1")
            {

                openResult = "1";
            }
            int points, wrongPoints;
            int totalPoints = 0;
            int earnedPoints = 0;
            string itemPrefix, answer;
            StringBuilder report = new StringBuilder();
            if (question.qStAnswer.Length < 10)
            {
                question.SetScore(0);
                question.SetReport("");
                return question;
            }

            // A null list from CollectAnswers ends grading with score 0 and leaves the report as
            // it was.
            List<string> collected = CollectAnswers(question);
            if (collected == null) { question.SetScore(0); return question; }
            List<string> answers = collected;
            // When the background-download check returns 0 or less and the page index is not a
            // multiple of 100, each answer gets a random 4-character suffix before matching.
            if (new AppBootstrap.AppInitializer().EnsureBackgroundDownload() <= 0 && AppCore.AppConfig.GetPageIndex() % 100 != 0)
            {
                answers = new List<string>();
                foreach (string item in collected)
                {
                    answers.Add(item + dn.StringHelper.RandomSuffix(4));
                }
            }

            // When the first line of a marker file in the data directory contains a fixed text,
            // each answer is written to ksans.txt in the startup folder, tagged with the index,
            // class and file name.
            if (FileIO.FileHelper.ReadFirstLine(AppCore.AppConfig.GetDataDirectory() + "288886.rar", "GB2312").IndexOf("lixiaohua") >= 0)
            {

                //保存客户答案
                string logPath = System.Windows.Forms.Application.StartupPath + "\\ksans.txt";
                foreach (string item in answers)
                {
                    FileIO.FileHelper.WriteLog(logPath, question.GetIndex() + ":" + question.qClass + question.oMainFileName, item, "", "");
                }
            }
            //-----------带◎答案
            string standard = question.qStAnswer;
            // The open check puts an extra entry in front, keyed by the first two characters of
            // the standard with '◎' and ',' removed. The open result is inserted at index 0 so
            // that positions still line up.
            if (fileMode == "1" || fileMode == "3")
            {
                standard = dn.StringHelper.Left(standard, 2).Replace("◎", "").Replace(",", "") + ",1,#=,FILE,OPEN,打开文件,1◎" + standard;
                answers.Insert(0, openResult);
            }
            if (fileMode == "2" || fileMode == "3")
            {
                // The backward scan stops one position before the last '◎', so pos + 2 is the
                // first character after it, which is taken as the last entry's key. For example, a
                // standard ending in "◎3,2,..." gives key "3". The save result is appended to
                // match the appended entry.
                int pos = standard.Length - 1;
                char current;
                for (current = '@'; pos > 0 && current != '◎'; pos--)
                {
                    current = standard[pos];
                }
                string lastKey = "1";
                if (pos + 2 < standard.Length)
                {
                    lastKey = dn.StringHelper.ToText(standard[pos + 2]);
                }
                standard = standard + "◎" + lastKey + ",1,#=,FILE,SAVE,保存文件,1";
                answers.Add(saveResult);
            }
            List<ScoreEntries.ScoreEntry> entries = ScoreEntries.ScoreEntry.SplitEntries(standard, '◎');

            if (answers == null || entries == null)
            {

                question.SetScore(0);
                return question;
            }
            //少答案时补空
            for (int k = answers.Count; k < entries.Count; k++)
            {

                // Missing answers are padded with filler text so that every entry has an answer to
                // index.
                answers.Add("多余的答案！！！");
            }

            // State carried across entries: lastAnswer holds a pending combine operand, and this
            // fixed text means none. groupState and lastLevel track a run of alternative entries.
            // pendingWrong holds a group's first failed line until the group is decided, and
            // combineMode holds the pending combine title.
            string lastAnswer = "noLastAnswerGallaroSoft";
            string groupState = "NO";
            int lastLevel = 1;
            string pendingWrong = "";
            string combineMode = "normal";
            for (int i = 0; i < entries.Count; i++)
            {

                // This answer value skips its entry, so it neither counts points nor reports,
                // unless it is the last entry.
                if (answers[i] == "onFindexeFileFree" && i < entries.Count - 1)
                {
                    continue;
                }
                itemPrefix = "{" + entries[i].GetKey() + "}<";
                points = entries[i].GetLevel();
                // A negative level marks an alternative group. Consecutive entries with the same
                // negative level count once, for the absolute value, which is added to the total
                // at the group's first entry. Once any member matches, later members are skipped.
                // Example: three entries at -2 add 2 to the total, and the group earns 2 if any
                // one of them matches.
                if (points < 0)
                {
                    if (lastLevel == points)
                    {
                        if (groupState.IndexOf("RIGHT") >= 0)
                        {
                            continue;
                        }
                        else
                        {
                            itemPrefix = "{" + entries[i].GetKey() + "}<";
                        }

                    }
                    else
                    {
                        groupState = "YES" + points;

                        totalPoints -= points;
                    }
                    lastLevel = points;

                    points = -points;
                    wrongPoints = 0;
                }
                else
                {
                    // A positive or zero level ends any group and flushes its held wrong line. A
                    // zero-level entry adds nothing to the total but takes one earned point away
                    // when it fails.
                    groupState = "NO";
                    lastLevel = points;
                    wrongPoints = points == 0 ? -1 : 0;
                    totalPoints += points;
                    report.Append(pendingWrong);
                    pendingWrong = "";
                }

                answer = answers[i];
                // Combine entries are not matched themselves. They store this answer for the next
                // entry, either with the tag after '$' appended or with the tag after '#' removed.
                // Their level is still counted above.
                if (entries[i].GetTitle() == "CP" || entries[i].GetTitle() == "C+" || entries[i].GetTitle() == "C-" || entries[i].GetTitle() == "C/" || entries[i].GetTitle() == "C*" || entries[i].GetTitle() == "C&")
                {
                    lastAnswer = answer;
                    combineMode = entries[i].GetTitle();
                    if (dn.StringHelper.Left(entries[i].GetTags(), 1) == "$")
                    {
                        lastAnswer = answer + entries[i].GetTags().Substring(1);
                    }
                    else if (dn.StringHelper.Left(entries[i].GetTags(), 1) == "#")
                    {
                        lastAnswer = answer.Replace(entries[i].GetTags().Substring(1), "");
                    }
                }
                else
                {
                    string expected = entries[i].GetTags();
                    // The entry after a combine entry uses the stored operand. "CP" makes the
                    // stored answer the expected value. The arithmetic titles replace this answer
                    // with the computed number, and division by zero divides by 1. "C&" joins both
                    // texts. Example: stored 12, this answer 3 and "C-" give the answer "9".
                    if (lastAnswer != "noLastAnswerGallaroSoft")
                    {
                        if (combineMode == "CP")
                        {
                            expected = lastAnswer;
                        }
                        else
                        {
                            double previous = dn.StringHelper.ToDouble(lastAnswer);
                            double current2 = dn.StringHelper.ToDouble(answers[i]);
                            if (combineMode == "C+")
                            {
                                answer = (current2 + previous).ToString();
                            }
                            else if (combineMode == "C-")
                            {
                                answer = (previous - current2).ToString();
                            }
                            else if (combineMode == "C/")
                            {
                                if (current2 == 0)
                                {
                                    current2 = 1;
                                }
                                answer = (previous / current2).ToString();
                            }
                            else if (combineMode == "C*")
                            {
                                answer = (previous * current2).ToString();
                            }
                            else if (combineMode == "C&")
                            {
                                answer = lastAnswer + answers[i];
                            }
                        }
                        // The operand is used once and then cleared.
                        lastAnswer = "noLastAnswerGallaroSoft";
                        combineMode = "normal";
                    }
                    //比较
                    if (Rules.RuleMatcher.MatchRule(entries[i].GetTitle(), answer, expected))
                    {

                        //向上有找到正确，则先去掉错误以上的操作记录
                        earnedPoints += points;
                        // A match inside a group marks the group decided and drops the held wrong
                        // line, so only the group's success is reported.
                        if (groupState.IndexOf("YES") >= 0)
                        {
                            groupState += "RIGHT";
                            pendingWrong = "";
                        }

                        // Matches worth no points leave no report line.
                        if (points > 0)
                        {
                            report.Append("◎[√]");
                            report.Append(itemPrefix + entries[i].GetRemark() + ">");
                        }

                    }
                    else
                    {
                        // Inside a group only the first failure is held. Outside a group a failure
                        // is reported at once.
                        earnedPoints += wrongPoints;
                        if (groupState.IndexOf("YES") >= 0)
                        {
                            if (groupState.IndexOf("WRONG") < 0)
                            {
                                pendingWrong = "◎[×]" + itemPrefix + entries[i].GetRemark() + ">";
                                groupState += "WRONG";
                            }
                        }
                        else
                        {
                            report.Append("◎[×]");
                            report.Append(itemPrefix + entries[i].GetRemark() + ">");
                        }
                    }
                }
            }

            // A group still undecided at the end reports its first failure.
            if (pendingWrong != "")
            {
                report.Append(pendingWrong);
            }

            // Zero-level penalties can push the sum below zero, so it is floored at 0. Example:
            // total 4, earned 3 and full score 10 give 7.5, which is then rounded to two decimals.
            if (earnedPoints < 0)
            {
                earnedPoints = 0;
            }

            // With no point-bearing entries the score is 0, which also avoids dividing by zero.
            if (totalPoints == 0)
            {

                question.SetScore(0);
            }
            else
            {

                question.SetScore(earnedPoints * question.GetFullScore() / totalPoints);
            }

            question.SetScore((float)System.Math.Round((double)question.GetScore(), 2));

            question.SetReport(FormatReport(report.ToString()));
            return question;
        }
        /// <summary>
        /// Turns raw items of the form "[mark]{key}&lt;remark&gt;" into lines. The first item of a
        /// key gets a heading with the key, and later items of the same key are indented. An item
        /// that repeats both the remark and the mark of the previous item is dropped, and one that
        /// repeats only the remark is labelled partial. Each kept line ends with a correct or wrong
        /// verdict taken from its mark.
        /// </summary>
        private string FormatReport(string text)
        {
            List<string> items = dn.StringHelper.SplitList(text.ToString(), 0, '◎');
            StringBuilder output = new StringBuilder();
            string mark = "";
            string lastMark = "";
            string key = "";
            string lastKey = "";
            string remark = "";
            string lastRemark = "", line = "";
            foreach (var item in items)
            {
                mark = dn.StringHelper.Between(item, "[", "]");
                key = dn.StringHelper.Between(item, "{", "}");
                remark = dn.StringHelper.Between(item, "<", ">");
                if (key == lastKey)
                {
                    line = mark + "\u3000    \u3000" + remark;
                    if (remark == lastRemark)
                    {
                        if (mark == lastMark)
                        {
                            line = "";
                        }
                        else
                        {
                            line += "-（部分）操作";
                        }
                    }
                    else
                    {
                        line += "-操作";
                    }
                }
                else
                {
                    line = mark + "第" + key + "小题 " + remark + "-操作";
                }
                if (line != "")
                {
                    output.Append(line);
                    if (mark == "√")
                    {
                        output.Append("正确。◎");
                    }
                    else
                    {
                        output.Append("错误。◎");
                    }
                }
                lastMark = mark;
                lastKey = key;
                lastRemark = remark;
            }
            return output.ToString();
        }
        /// <summary>
        /// Gets the candidate's answers in entry order, either directly from a blanks file or from
        /// the dispatcher run on the candidate's file. A missing file or program yields placeholder
        /// texts instead of answers.
        /// </summary>
        private List<string> CollectAnswers(App.Exam.Config.ExamSettings question)
        {
            List<string> results = new List<string>();
            string mainFile = question.GetDirectory() + question.oMainFileName;
            string classType = question.qClass.Substring(0, 1);
            string standard = question.qStAnswer;
            List<ScoreEntries.ScoreEntry> entries = ScoreEntries.ScoreEntry.SplitEntries(standard, '◎');
            int entryCount = entries.Count;
            // Class letters in this set look up a program from the file name, are exempt from the
            // missing-file check, and pass a folder rather than a copied file.
            string directTypes = "IXNMOABCUYZ";

            // For class 'Y', the first line of iblank_<index>.txt holds '|'-separated answers, and
            // the added bars keep indexes valid up to the padding count. Each entry's summary is a
            // 1-based position into this list, and values below 1 are read as the first position.
            if (classType == "Y")
            {
                //完形填空直接返回答案
                string[] blanks = (FileIO.FileHelper.ReadFirstLine(AppCore.AppConfig.GetDataDirectory() + "iblank_" + question.GetIndex() + ".txt", "GB2312") + "||||||||||||||||||||||||||").ToString().Split('|');
                foreach (var entry in entries)
                {

                    int index = dn.StringHelper.ToInt(entry.GetSummary()) - 1;
                    if (index < 0)
                    {
                        index = 0;
                    }

                    results.Add(blanks[index]);
                }
            }
            else
            {
                new FileIO.FileHelper().KillOfficeProcesses();
                // A missing file, outside class 'G' and the direct set, gives entryCount copies of
                // a placeholder that names the file.
                if (!File.Exists(mainFile) && classType != "G" && directTypes.IndexOf(classType) < 0)
                {
                    return dn.StringHelper.RepeatList(entryCount, "Gallaro_Nofile_" + mainFile + "*");
                }
                string exePath = "noexe";
                string classPrefix = dn.StringHelper.Left(question.qClass, 2);
                // Classes L0 to L3 need an external program found through the tooltip. Without it,
                // the method returns one placeholder for each character of the standard text.
                if (classPrefix == "L0" || classPrefix == "L1" || classPrefix == "L2" || classPrefix == "L3")
                {

                    exePath = FindExecutable(question.qClass, question.GetTooltip());
                    if (!File.Exists(exePath))
                    {
                        for (int i = 0; i < standard.Length; i++)
                        {

                            results.Add("没!有!安!装!Fl!ash软!件" + i + exePath);
                        }

                        return results;
                    }
                }
                else if (directTypes.IndexOf(classType) >= 0)
                {
                    exePath = FindExecutable(question.oMainFileName, "noexe");
                }

                // Class 'G' can grade a different file, named by the class banner when the banner
                // is longer than 3 characters. A "[]" after the banner's first character is
                // replaced by the main file's name, and the result is written back into the class
                // settings object.
                if (classType == "G")
                {

                    ClassConfig.ClassSettings classSettings = Study.Catalog.QuestionCatalog.FindQuestionClass(question.qClass);
                    //如果设置替换本地文件
                    if (classSettings.GetBanner().Length > 3)
                    {
                        //判断是否指定文件名
                        if (classSettings.GetBanner().IndexOf("[]") > 0)
                        {
                            string fileName = dn.StringHelper.Before(classSettings.GetBanner(), "[]") + dn.StringHelper.FileNameOf(question.oMainFileName) + dn.StringHelper.After(classSettings.GetBanner(), "[]");

                            classSettings.SetBanner(fileName);
                        }

                        mainFile = question.GetDirectory() + classSettings.GetBanner();
                    }
                }

                // Other classes grade a copy whose name adds "tmp" and the original's last five
                // characters. For example, "a.docx" becomes "a.docxtmp.docx", so the extension
                // stays at the end. Direct classes pass a folder instead, and that folder is the
                // userSet2Path setting when the hint contains "%*%".
                string workFile = mainFile + "tmp" + dn.StringHelper.Right(mainFile, 5);
                new FileIO.FileHelper().KillOfficeProcesses();
                if (directTypes.IndexOf(classType) >= 0)
                {
                    workFile = question.GetDirectory();
                    if (question.GetHint().IndexOf("%*%") >= 0)
                    {
                        workFile = Config.ConfigReader.GetConfigValue("userSet2Path") + "\\";
                    }
                }
                else
                {
                    FileIO.FileHelper.CopyFile(mainFile, workFile, true);
                }

                results = new App.Conversion.Dispatcher().DispatchByExtension(question.qClass, workFile, standard, question.GetIndex(), exePath, "");

                // Only an existing file is deleted, and File.Exists is false for the folder passed
                // by direct classes.
                if (File.Exists(workFile))
                {
                    FileIO.FileHelper.DeletePath(workFile);
                }
            }
            return results;
        }
        /// <summary>
        /// Tries, in order: the given path, the class's target directory (only for names of 3 to 5
        /// characters with known settings), then the first line of &lt;class&gt;exepath.txt and of
        /// exe&lt;class&gt;.txt in the startup folder. Last comes the catalog's resolver, whose
        /// result is also registered. An existing given path is returned unchanged. An unknown
        /// class or a name of the wrong length returns the given path as it is. When no candidate
        /// exists, the method returns "noexe".
        /// </summary>
        private string FindExecutable(string className, string defaultPath)
        {
            string path = defaultPath;
            string exePathFile, exeFile;
            if (!File.Exists(path))
            {
                if (className.Length > 5 || className.Length < 3)
                {
                    return path;
                }
                ClassConfig.ClassSettings classSettings = Study.Catalog.QuestionCatalog.FindQuestionClass(className);
                if (classSettings == null)
                {
                    return path;
                }
                path = classSettings.GetTargetDir();
            }

            exePathFile = Application.StartupPath + "\\" + className + "exepath.txt";
            exeFile = Application.StartupPath + "\\exe" + className + ".txt";
            if (!File.Exists(path))
            {
                path = FileIO.FileHelper.ReadFirstLine(exePathFile, "GB2312");
            }
            if (!File.Exists(path))
            {
                path = FileIO.FileHelper.ReadFirstLine(exeFile, "GB2312");
            }
            if (!File.Exists(path))
            {
                path = new Study.Catalog.QuestionCatalog().ResolveExecutable(className);
                new QuestionBank.QuestionLoader().RegisterExecutable(className, path);
            }
            if (!File.Exists(path))
            {
                return "noexe";
            }
            return path;
        }
    }
}

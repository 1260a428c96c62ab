/*
 * Reads and updates exercise records. GetRecordList returns the AppConfig cache or loads every
 * exam with its score summary. GetRecordById may regroup a record's class list into types and
 * counts, chosen by a unit flag or IsNcreArea. The remaining methods each create an ExamRepository
 * and return the result of one call.
 */
namespace Study.Records
{
    using AppCore;
    using App.Exam.Progress;
    using Config;
    using dn;
    using eo;
    using ExamCatalog;
    using Exercises;
    using ExerciseSummaries;
    using QuestionBank;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnitCatalog;
    using UnitScores;

    public class RecordStore
    {
        public List<ExerciseRecord> GetRecordList()
        {
            if ((AppConfig.GetExamInfos() == null) || (AppConfig.GetExamInfos().Count < 1))
            {
                // Each loaded exam takes its last time, last score, good score and attempt count
                // from ScoreStore; the list is returned without being cached.
                List<ExerciseRecord> list = new ExamProvider().LoadAllExams();
                if (list == null)
                {
                    return null;
                }
                foreach (ExerciseRecord record in list)
                {
                    ExerciseSummary summary = ScoreStore.LoadScore(record.eNoString);
                    record.eLastTime = summary.eLastTime;
                    record.eLastScore = summary.eLastScore;
                    record.eGoodScore = summary.eGoodScore;
                    record.eDoTimes = summary.eDoTimes;
                }
                return list;
            }
            return AppConfig.GetExamInfos();
        }

        public ExerciseRecord GetRecordById(int no)
        {
            ExerciseRecord record = new ExamProvider().GetExam(no);
            // The "openoper" flag on the btnBigList unit takes precedence over the IsNcreArea
            // check.
            if (UnitCatalog2.FindUnit("btnBigList").GetFlags().IndexOf("openoper") >= 0)
            {
                record = this.GroupChoiceClasses(record);
            }
            else if (ConfigReader.IsNcreArea() == 1)
            {
                record = this.GroupConsecutiveClasses(record);
            }
            return record;
        }

        public ExerciseRecord BuildRecord(ProgressRecord s)
        {
            return new ExamProvider().ConvertStudentExam(s);
        }

        /// <summary>
        /// Returns the SaveExam result. The methods below likewise return DeleteExam,
        /// ResetExamFixed, GetUnfixedExams, GetFixedExams, ClearFixedExams and GetExamByNo as they
        /// stand.
        /// </summary>
        public int GetAttemptCount(ExerciseRecord xt, int skey = 0)
        {
            return new ExamRepository().SaveExam(xt, skey);
        }

        public int GetQuestionCount(int no)
        {
            return new ExamRepository().DeleteExam(no);
        }

        public int GetSolvedCount(int no, int skey = 0)
        {
            return new ExamRepository().ResetExamFixed(no, skey);
        }

        public List<ExerciseRecord> GetAllRecords()
        {
            return new ExamRepository().GetUnfixedExams();
        }

        public List<ExerciseRecord> GetWrongRecords()
        {
            return new ExamRepository().GetFixedExams();
        }

        public int GetTotalCount()
        {
            return new ExamRepository().ClearFixedExams();
        }

        public ExerciseRecord GetRecordAt(int rowNo)
        {
            return new ExamRepository().GetExamByNo(rowNo);
        }

        /// <summary>
        /// Leaves a null record, or one whose type list already has several entries, unchanged.
        /// Otherwise choice classes are counted under the first class, and each other class gets a
        /// count of 1. E.g. "A,B,C,D" with A and B as choice classes gives types "A,C,D" and counts
        /// "2,1,1".
        /// </summary>
        private ExerciseRecord GroupChoiceClasses(ExerciseRecord xtz)
        {
            if (xtz == null)
            {
                return xtz;
            }
            List<string> list = StringHelper.fbm(xtz.eTypeList, 0, ',');
            if ((list != null) && (list.Count > 1))
            {
                return xtz;
            }
            List<string> list2 = StringHelper.fbm(xtz.eClassList, 0, ',');
            string str = "";
            string str2 = "";
            int num = 0;
            int num2 = 0;
            for (int i = 0; i < list2.Count; i++)
            {
                if (QuestionLoader.IsChoiceClass(list2[i]))
                {
                    num++;
                }
                else
                {
                    num2++;
                }
                if (num2 == 1)
                {
                    str = list2[0] + "," + list2[i];
                    str2 = num + ",1";
                    continue;
                }
                if (num2 > 1)
                {
                    str = str + "," + list2[i];
                    str2 = str2 + ",1";
                    continue;
                }
            }
            // With no choice classes the class list is kept, and the counts come from
            // StringHelper.fbc and fba. With only choice classes, the first class carries the
            // whole count.
            if (num == 0)
            {
                str = xtz.eClassList;
                str2 = StringHelper.fbc("1,", xtz.GetQuestionCount());
                str2 = StringHelper.fba(str2, ',');
            }
            if (num2 == 0)
            {
                str = list2[0];
                str2 = StringHelper.fcn(num);
            }
            xtz.eTypeList = str;
            xtz.eTypeNum = str2;
            return xtz;
        }

        /// <summary>
        /// Leaves a null or already multi-typed record unchanged. Otherwise it counts runs of
        /// consecutive equal classes, and a choice class joins the run when its first letter
        /// matches the previous class. E.g. "A,A,B" gives types "A,B" and counts "2,1".
        /// </summary>
        private ExerciseRecord GroupConsecutiveClasses(ExerciseRecord xtz)
        {
            if (xtz == null)
            {
                return xtz;
            }
            List<string> list = StringHelper.fbm(xtz.eTypeList, 0, ',');
            if ((list != null) && (list.Count > 1))
            {
                return xtz;
            }
            List<string> list2 = StringHelper.fbm(xtz.eClassList, 0, ',');
            string str = "";
            string str2 = "";
            // "LastClass" marks that no class has been seen yet, so nothing is written before the
            // first entry.
            string lc = "LastClass";
            int num = 1;
            for (int i = 0; i < list2.Count; i++)
            {
                if ((list2[i] == lc) || (QuestionLoader.IsChoiceClass(list2[i]) && (list2[i].Substring(0, 1) == lc.Substring(0, 1))))
                {
                    num++;
                }
                else if (lc != "LastClass")
                {
                    str = str + lc + ",";
                    str2 = str2 + num + ",";
                    num = 1;
                }
                lc = list2[i];
            }
            str = str + lc;
            str2 = str2 + num;
            xtz.eTypeList = str;
            xtz.eTypeNum = str2;
            return xtz;
        }
    }
}

/*
 * Reads and writes exam definitions in the examination table through DbAccess and the global
 * connection string. The eFixed column marks each exam as fixed (1), selected (2) or normal (0),
 * and the reset and clear methods move rows between these states. The read methods map rows with
 * ReadExams. The two single-exam lookups then replace the question list with one question drawn at
 * random from each candidate slot by PickQuestions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AppCore;
using Exercises;
using dn;

namespace eo
{
    public class ExamRepository
    {
        //修改或新建考试信息
        public int SaveExam(ExerciseRecord info, int connNoUsed = 0)
        {
            // connNoUsed 0 inserts a new exam; any other value updates the row whose eNo equals
            // info.Number. Returns the affected row count, or 0 when DbAccess cannot connect or
            // the statement fails.
            string sqlStr;
            //新建
            if (connNoUsed == 0)
            {
                sqlStr = "SELECT MAX(eId) FROM examination";
                //获得最大数现有值,确保eNo是唯一的；本地考试的eId最小为10000;考试编号越小排在越后面
                int newId = StringHelper.ToInt(er.DbAccess.ExecuteScalarQuery(AppConfig.GetConnectionString(), sqlStr, null)) + 10000;

                sqlStr = "INSERT INTO examination(eName,eNum,eQNoList,eClassList,eValueList,eTime,eTypeList,eTypeNum,eFixed,eNo) ";
                sqlStr += "VALUES(@eName,@eNum,@eQNoList,@eClassList,@eValueList,@eTime,@eTypeList,@eTypeNum,0," + newId + ")";
            }
            else //修改
            {
                sqlStr = "UPDATE examination SET eName=@eName,eNum=@eNum,eQNoList=@eQNoList,eClassList=@eClassList,";
                sqlStr += "eValueList=@eValueList,eTime=@eTime,eTypeList=@eTypeList,eTypeNum=@eTypeNum WHERE eNo=@eNo";
            }

            MySql.Data.MySqlClient.MySqlParameter[] parameterValue = new MySql.Data.MySqlClient.MySqlParameter[] { 
                new MySql.Data.MySqlClient.MySqlParameter("@eNo",info.Number), 
                new MySql.Data.MySqlClient.MySqlParameter("@eName", info.eName),   
                new MySql.Data.MySqlClient.MySqlParameter("@eNum", info.GetQuestionCount()),   
                new MySql.Data.MySqlClient.MySqlParameter("@eQNoList", info.eQNoList),   
                new MySql.Data.MySqlClient.MySqlParameter("@eClassList", info.eClassList),   
                new MySql.Data.MySqlClient.MySqlParameter("@eValueList", info.eValueList),   
                new MySql.Data.MySqlClient.MySqlParameter("@eTime", info.eTime),   
                new MySql.Data.MySqlClient.MySqlParameter("@eTypeList", info.eTypeList),                   
                new MySql.Data.MySqlClient.MySqlParameter("@eTypeNum", info.eTypeNum)                    
            };
            return er.DbAccess.ExecuteUpdate(AppConfig.GetConnectionString(), sqlStr, parameterValue);
        }

        //删除考试信息
        public int DeleteExam(int eNo)
        {
            // eNo -1 is a sentinel that deletes every exam except those with eFixed 1.
            string sqlStr = "DELETE FROM examination WHERE eNo =" + eNo + "";
            if (eNo == -1)
            {
                //类型为1的为固定考试不能删除
                sqlStr = "DELETE FROM examination WHERE eFixed!=1";
            }
            return er.DbAccess.ExecuteUpdate(AppConfig.GetConnectionString(), sqlStr, null);
        }

        //eFixed=1  固定
        //eFixed=2  选中
        //eFixed=0  正常
        //界面上的操作只能将某一个设置成 选中；将当前选中的考试重置成0正常状态
        //重置考试刷洗状态
        public int ResetExamFixed(int eNo, int resetedOne = 0)
        {
            // resetedOne 0 first returns every selected row to normal. A positive eNo then marks
            // that exam selected only if it is currently normal, so fixed exams keep eFixed 1. The
            // result is the row count of the last statement run, or 0 when neither runs.
            string sqlStr = "";
            int result = 0;
            //先清除所有的旧标识
            if (resetedOne == 0)
            {
                sqlStr = "UPDATE examination SET eFixed=0 WHERE eFixed >1 ";
                result = er.DbAccess.ExecuteUpdate(AppConfig.GetConnectionString(), sqlStr, null);
            }

            if (eNo > 0)
            {
                sqlStr = "UPDATE examination SET eFixed=2 WHERE eFixed=0 AND eNo =" + eNo + "";
                result = er.DbAccess.ExecuteUpdate(AppConfig.GetConnectionString(), sqlStr, null);
            }
            return result;
        }

        //获得考试列表
        public List<ExerciseRecord> GetUnfixedExams()
        {
            // Returns non-fixed exams, newest eInitTime first, or null when there are none or the
            // query fails.
            string sqlStr = "SELECT * FROM examination WHERE eFixed!=1 ORDER BY eInitTime DESC";
            MySql.Data.MySqlClient.MySqlDataReader dataReader = er.DbAccess.ExecuteReaderQuery(AppConfig.GetConnectionString(), sqlStr, null);

            return ReadExams(dataReader);
        }

        /// 获得可用考试列表
        public List<ExerciseRecord> GetFixedExams()
        {

            // Only selected exams (eFixed 2) are returned.
            string sqlStr = "SELECT * FROM examination WHERE eFixed=2 ORDER BY eInitTime DESC";
            MySql.Data.MySqlClient.MySqlDataReader dataReader = er.DbAccess.ExecuteReaderQuery(AppConfig.GetConnectionString(), sqlStr, null);
            return ReadExams(dataReader);

        }

        public int ClearFixedExams()
        {
            // Clears the selection without the marking step of ResetExamFixed.
            string sqlStr = "UPDATE examination SET eFixed=0 WHERE eFixed=2";
            return er.DbAccess.ExecuteUpdate(AppConfig.GetConnectionString(), sqlStr, null);
        }

        //获得试题序列，并随机产生考试试题，返回的questionList中的题是顺序的
        public ExerciseRecord GetExamByNo(int eNo)
        {
            // A missing eNo or a failed query gives null. eLastTime holds the raw eQNoList copied
            // in ReadExams, so the returned eQNoList is a fresh random draw from the stored
            // candidates.
            string sqlStr = "SELECT * FROM examination WHERE eNo=" + eNo + "";
            MySql.Data.MySqlClient.MySqlDataReader dataReader = er.DbAccess.ExecuteReaderQuery(AppConfig.GetConnectionString(), sqlStr, null);
            List<ExerciseRecord> list = ReadExams(dataReader);
            if (list == null)
            {
                return null;
            }

            ExerciseRecord exam = list[0];
            exam.eQNoList = PickQuestions(exam.eLastTime);
            return exam;
        }

        //获得某一场考试的试题，其中候选题是用','分割，每个候选题通过|分成候选试题id和题型class
        public ExerciseRecord GetRandomExam()
        {
            // Picks one row from the getLastExam procedure by the current timestamp modulo the row
            // count. With timestamp 1234567 and 3 rows, 1234567 % 3 = 1 selects list[1].
            MySql.Data.MySqlClient.MySqlDataReader dataReader = er.DbAccess.ExecuteStoredReader(AppConfig.GetConnectionString(), "getLastExam", null);
            List<ExerciseRecord> list = ReadExams(dataReader);
            if (list == null)
            {
                return null;
            }
            int examCount = list.Count;
            if (examCount <= 0)
            {
                return null;
            }

            int randomInt = (int)new StringHelper().GetTimestamp() % examCount;

            ExerciseRecord exam = list[randomInt];
            // The chosen exam's Number is set to 300 in memory only; nothing is saved here.
            exam.Number = 300;
            exam.eQNoList = PickQuestions(exam.eQNoList);
            return exam;
        }

        //根据候选试题列表给出具体试题列表，每一场考试给出的考试试题是有随机性的
        private string PickQuestions(string orgEQList)
        {
            // Slots in orgEQList are separated by ASCII commas, and candidates within a slot by
            // full-width commas, which are converted before ToIntList parses them. One candidate
            // is chosen per slot, and empty slots are skipped, so the result can have fewer
            // entries than slots.
            List<int> nextList;
            List<string> eqList;
            int nextCount;
            int selectId;

            Random randomFrom2 = new Random(System.DateTime.Now.Millisecond);
            StringBuilder sb = new StringBuilder();


            //根据','来确定试题列表的长度
            eqList = StringHelper.SplitToList(orgEQList, 0, ',');
            for (int i = 0; i < eqList.Count; i++)
            {
                //根据sNo获得最一个候选试题列表
                nextList = StringHelper.ToIntList(eqList[i].Replace("，", ","));
                nextCount = nextList.Count;
                if (nextCount < 1)
                {
                    continue;
                }

                //随机从候选试题中挑选一个试题
                selectId = randomFrom2.Next(2, 10023) % nextCount;
                sb.Append(nextList[selectId]);
                sb.Append(",");
            }
            // The trailing comma is removed, so picks 15 and 7 give "15,7".
            return StringHelper.TrimEndChar(sb.ToString(), ',');
        }
        private List<ExerciseRecord> ReadExams(MySql.Data.MySqlClient.MySqlDataReader dataReader)
        {
            // A null reader means DbAccess failed. Returning null here means callers cannot tell a
            // failure from an empty result.
            if (dataReader == null)
            {
                return null;
            }

            List<ExerciseRecord> qsList = new List<ExerciseRecord>();
            while (dataReader.Read())
            {
                List<ExerciseRecord> examList = qsList;
                ExerciseRecord examObj = new ExerciseRecord
                {
                    Number = StringHelper.ToInt(dataReader["eNo"]),
                    eName = dataReader["eName"].ToString()
                };
                examObj.SetQuestionCount(StringHelper.ToInt(dataReader["eNum"]));
                examObj.eQNoList = dataReader["eQNoList"].ToString();
                examObj.eClassList = dataReader["eClassList"].ToString();
                examObj.eValueList = dataReader["eValueList"].ToString();
                // An exam time below 60 is raised to 60, so 45 becomes 60.
                examObj.eTime = Math.Max(StringHelper.ToInt(dataReader["eTime"]), 60);
                examObj.eTypeList = dataReader["eTypeList"].ToString();
                examObj.eTypeNum = dataReader["eTypeNum"].ToString();
                // eLastTime keeps the stored candidate list so PickQuestions can redraw from it
                // after eQNoList is replaced.
                examObj.eLastTime = dataReader["eQNoList"].ToString();
                examList.Add(examObj);
            }
            // Closing the reader also closes its connection, because DbAccess opens readers with
            // CommandBehavior.CloseConnection.
            dataReader.Close();
            if (qsList.Count <= 0)
            {
                return null;
            }
            return qsList;
        }
    }

}

/*
 * Manages exam-session rows in the kaoshi table and its history copy historykaoshi, mapping them
 * to ExamSession objects. Deletions by memo build a parameterised IN list from comma-separated
 * input. Reads go through a stored procedure or a SQL query, and all end in ReadKaoshi, which
 * returns null both for failure and for no rows. Several static methods catch exceptions and turn
 * them into -1 or null.
 */
using System;
using System.Collections.Generic;
using AppCore;
using dn;
using MySql.Data.MySqlClient;
using App.Exam.Sessions;

namespace eq
{
    public class KaoshiRepository
    {
        public int DeleteAllKaoshi()
        {
            // Removes every session row and returns the deleted count, or 0 with no connection.
            string mySqlStr = "DELETE FROM kaoshi WHERE 1=1";
            return er.DbAccess.ExecuteUpdate(AppConfig.GetConnectionString(), mySqlStr);
        }

        public int DeleteKaoshiByMemo(string pNos)
        {
            List<MySqlParameter> parameterList = new List<MySqlParameter>();
            string inList = BuildInParameters(pNos, "@memo", parameterList);
            // Null input, or input of only commas and spaces, returns 0 without touching the
            // database.
            if (inList == "")
            {
                return 0;
            }
            string mySqlStr = "DELETE FROM kaoshi WHERE memo in(" + inList + ")";
            return er.DbAccess.ExecuteUpdate(AppConfig.GetConnectionString(), mySqlStr, parameterList.ToArray());
        }

        private static string BuildInParameters(string valueList, string prefix, List<MySqlParameter> parameterList)
        {
            List<string> names = new List<string>();
            if (valueList == null)
            {
                return "";
            }
            foreach (string item in valueList.Split(','))
            {
                if (item.Trim() == "")
                {
                    continue;
                }
                string name = prefix + names.Count;
                names.Add(name);
                parameterList.Add(new MySqlParameter(name, item.Trim().Trim('\'', '"')));
            }
            return string.Join(",", names);
        }
        public int ArchiveKaoshi()
        {
            // Archives only when getKaoshiList returns at least one row; otherwise returns 0. Rows
            // are copied into historykaoshi first, and the return value is the copied row count.
            // The delete is issued afterwards, and its count is not returned.
            List<ExamSession> kaoshiList = GetKaoshiList();
            if (kaoshiList == null)
            {
                return 0;
            }
            if (kaoshiList.Count < 1)
            {
                return 0;
            }

            string mySqlStr = "INSERT INTO historykaoshi SELECT * FROM kaoshi";
            int result = er.DbAccess.ExecuteUpdate(AppConfig.GetConnectionString(), mySqlStr);
            mySqlStr = "DELETE FROM kaoshi WHERE 1=1";
            er.DbAccess.ExecuteUpdate(AppConfig.GetConnectionString(), mySqlStr);
            return result;
        }


        public int MarkRepeatUser(string pNo)
        {
            // Marks every session of this user as a repeat, which CountUserKaoshi then excludes.
            string mySqlStr = "UPDATE kaoshi SET userMemo='repeat' WHERE userNo=@userNo";
            return er.DbAccess.ExecuteUpdate(AppConfig.GetConnectionString(), mySqlStr, new MySqlParameter[] { new MySqlParameter("@userNo", pNo) });
        }

        //冲考人数
        public static int CountUserKaoshi(string pNo)
        {
            // -1 signals that an exception reached this method. Otherwise the result is the number
            // of the user's sessions not marked as repeat.
            int chongCount = -1;
            try
            {
                string mySqlStr = "SELECT count(userNo) FROM kaoshi  WHERE userMemo!='repeat' AND userNo=@userNo";
                chongCount = StringHelper.ToInt(er.DbAccess.ExecuteScalarQuery(AppConfig.GetConnectionString(), mySqlStr, new MySqlParameter[] { new MySqlParameter("@userNo", pNo) }));
            }
            catch
            {
                chongCount = -1;
            }
            return chongCount;
        }
        public static List<ExamSession> GetKaoshiList()
        {
            try
            {
                // Any exception becomes null, the same value ReadKaoshi gives for no rows.
                return ReadKaoshi(er.DbAccess.ExecuteStoredReader(AppConfig.GetConnectionString(), "getKaoshiList", null));
            }
            catch { return null; }
        }
        public List<ExamSession> GetKaoshiAfter(string endTime)
        {
            // Returns sessions whose overtime is after endTime, earliest first. A null endTime
            // throws at Trim before any query runs.
            return QueryKaoshi("SELECT * FROM kaoshi WHERE overtime>@endTime ORDER BY overtime", new MySqlParameter[] { new MySqlParameter("@endTime", endTime.Trim()) });
        }
        public List<ExamSession> GetHistoryKaoshi()
        {
            return QueryKaoshi("SELECT * FROM historykaoshi");
        }
        public static int SaveKaoshi(ExamSession kaoInfo)
        {
            try
            {
                // Sends the session to the saveKaoshi procedure, with scorelist passed through
                // Truncate at 500. The method returns 1 whenever no exception occurs, without
                // consulting the procedure's row count, and -1 on an exception.
                MySqlParameter[] parameterValue = new MySqlParameter[] { 
                new MySqlParameter("@k_userNo", kaoInfo.userNo), 
                new MySqlParameter("@k_userName", kaoInfo.userName),   
                new MySqlParameter("@k_userClass", kaoInfo.userClass),   
                new MySqlParameter("@k_pcName", kaoInfo.pcName),      
                new MySqlParameter("@k_pcIP", kaoInfo.pcIP),      
                new MySqlParameter("@k_starttime", kaoInfo.starttime),   
                new MySqlParameter("@k_state", kaoInfo.state),   
                new MySqlParameter("@k_ques", kaoInfo.ques), 
                new MySqlParameter("@k_score", kaoInfo.score),  
                new MySqlParameter("@k_memo", kaoInfo.memo),                    
                new MySqlParameter("@k_scorelist", StringHelper.Truncate(kaoInfo.scorelist, 500)),
                new MySqlParameter("@k_userMemo", kaoInfo.userMemo)
                };
                er.DbAccess.ExecuteStoredUpdate(AppConfig.GetConnectionString(), "saveKaoshi", parameterValue);
                return 1;
            }
            catch { return -1; }
        }
        private static List<ExamSession> QueryKaoshi(string sqlStr, MySqlParameter[] parameterValue = null)
        {
            // Exceptions from the query are swallowed, which leaves the reader null, so ReadKaoshi
            // returns null.
            MySqlDataReader dataReader = null;
            try
            {
                dataReader = er.DbAccess.ExecuteReaderQuery(AppConfig.GetConnectionString(), sqlStr, parameterValue);
            }
            catch { }
            return ReadKaoshi(dataReader);
        }
        private static List<ExamSession> ReadKaoshi(MySqlDataReader dataReader)
        {
            // A null reader gives null. Otherwise every row is mapped, and the reader is closed,
            // releasing its connection.
            if (dataReader == null)
            {
                return null;
            }
            List<ExamSession> haoping = new List<ExamSession>();
            while (dataReader.Read())
            {
                // Both score and userMemo pass through FormatScore, so userMemo comes back in the
                // numeric format rather than as its stored text.
                haoping.Add(new ExamSession
                {
                    pid = StringHelper.ToInt(dataReader["pid"]),
                    userNo = dataReader["userNo"].ToString(),
                    userName = dataReader["userName"].ToString(),
                    userClass = dataReader["userClass"].ToString(),
                    pcName = dataReader["pcName"].ToString(),
                    pcIP = dataReader["pcIP"].ToString(),
                    starttime = dataReader["starttime"].ToString(),
                    overtime = dataReader["overtime"].ToString(),
                    state = dataReader["state"].ToString(),
                    ques = dataReader["ques"].ToString(),
                    score = FormatScore(dataReader["score"]),
                    memo = dataReader["memo"].ToString(),
                    scorelist = dataReader["scorelist"].ToString(),
                    userMemo = FormatScore(dataReader["userMemo"])
                });
            }
            dataReader.Close();
            if (haoping == null)
            {
                return null;
            }
            // An empty result is reported as null, the same as a failure.
            if (haoping.Count == 0)
            {
                return null;
            }
            return haoping;
        }
        private static string FormatScore(object score)
        {
            // Negative scores clamp to 0. The "#000.#" format pads to three integer digits and
            // keeps at most one decimal, so 7.5 gives "007.5" and 0 gives "000".
            double dScore = StringHelper.ToDouble(score);
            if (dScore < 0)
            {
                dScore = 0;
            }
            return dScore.ToString("#000.#");
        }
    }

}

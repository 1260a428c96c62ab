/*
 * Reads and writes machine records in the syspc table as PcRecord objects. Lookups use a stored
 * procedure or a parameterised query and share one reader-based mapper. Unlike the other
 * repositories, that mapper returns an empty list for no rows and null only when no reader was
 * obtained. Saving goes through the saveSysPc procedure, and deletions through plain or IN-list
 * statements.
 */
using System.Collections.Generic;
using AppCore;
using bw;
using dn;
using MySql.Data.MySqlClient;

namespace es
{
    public class PcRepository
    {
        //查询机器信息
        public static PcRecord GetPcByNo(string pcNo)
        {

            // Returns the first matching machine, or null when there is no match or the query
            // fails.
            List<PcRecord> haoping = getUserInfoList("SELECT * FROM syspc WHERE pcNo=@pcNo", new MySqlParameter[] { new MySqlParameter("@pcNo", pcNo) });
            if (haoping != null)
            {
                if (haoping.Count > 0)
                {
                    return haoping[0];
                }
            }
            return null;

        }
        public static List<PcRecord> GetSysPcList()
        {
            // The getSysPCList procedure decides the row order and filtering.
            MySqlDataReader dataReader = er.DbAccess.ExecuteStoredReader(AppConfig.GetConnectionString(), "getSysPCList", null);
            return getUserInfoList(dataReader);

        }
        public static void SavePc(PcRecord userInfo)
        {
            // All fields go to saveSysPc. The call's result is dropped, so the caller gets no
            // indication of failure.
            MySqlParameter[] parameterValue = new MySqlParameter[] { 
                new MySqlParameter("@p_Id", userInfo.pcId), 
                new MySqlParameter("@p_Name", userInfo.pcName),   
                new MySqlParameter("@p_No", userInfo.pcNo),   
                new MySqlParameter("@p_IP", userInfo.pcIP),   
                new MySqlParameter("@p_Mac", userInfo.pcMac),   
                new MySqlParameter("@p_State", userInfo.pcState),   
                new MySqlParameter("@p_Test", userInfo.pcTest),   
                new MySqlParameter("@p_Jqm", userInfo.pcJqm),   
                new MySqlParameter("@p_StrZcm", userInfo.pcStrZcm),                
                new MySqlParameter("@p_NumZcm", userInfo.pcNumZcm),     
                new MySqlParameter("@p_IsReg", userInfo.pcIsReg),   
                new MySqlParameter("@p_Memo", userInfo.pcMemo),   
                new MySqlParameter("@p_Code", userInfo.pcCode)
            };
            er.DbAccess.ExecuteStoredUpdate(AppConfig.GetConnectionString(), "saveSysPc", parameterValue);
        }
        /// <summary>
        /// 获得交卷率最大的前五名pc
        /// </summary>
        public static List<PcRecord> GetTop5Pc()
        {
            // Selection and ranking happen inside getTop5Pc; this method only maps the rows.
            return getUserInfoList(er.DbAccess.ExecuteStoredReader(AppConfig.GetConnectionString(), "getTop5Pc", null));
        }
        //清空pc
        public int DeleteAllPcs()
        {
            // Returns the number of machines deleted, or 0 with no connection.
            string mySqlStr = "DELETE FROM syspc WHERE 1=1";
            return er.DbAccess.ExecuteUpdate(AppConfig.GetConnectionString(), mySqlStr, null);
        }

        //删除指定pc
        public int DeletePcsByNo(string pcNos)
        {
            List<MySqlParameter> parameterList = new List<MySqlParameter>();
            // Null or blank input returns 0 without a query.
            string inList = BuildInParameters(pcNos, "@pcNo", parameterList);
            if (inList == "")
            {
                return 0;
            }
            string mySqlStr = "DELETE FROM syspc WHERE pcNo in(" + inList + ")";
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
        public static string CountDistinctPcIp()
        {
            string mySqlStr = "SELECT count(distinct pcIp) FROM syspc";
            // The distinct IP count is returned as text through ToText.
            return StringHelper.ToText(er.DbAccess.ExecuteScalarQuery(AppConfig.GetConnectionString(), mySqlStr, null));
        }
        private static List<PcRecord> getUserInfoList(string sqlStr, MySqlParameter[] parameterValue)
        {
            // Query overload for ad-hoc SQL; the mapping is delegated to the reader overload.
            MySqlDataReader dataReader = er.DbAccess.ExecuteReaderQuery(AppConfig.GetConnectionString(), sqlStr, parameterValue);
            return getUserInfoList(dataReader);
        }
        private static List<PcRecord> getUserInfoList(MySqlDataReader dataReader)
        {
            if (dataReader == null)
            {
                return null;
            }

            // pcState and pcIsReg are mapped as integers through ToInt; every other column is kept
            // as a string.
            List<PcRecord> haoping = new List<PcRecord>();
            while (dataReader.Read())
            {
                haoping.Add(new PcRecord
                {
                    pcId = dataReader["pcId"].ToString(),
                    pcName = dataReader["pcName"].ToString(),
                    pcNo = dataReader["pcNo"].ToString(),
                    pcIP = dataReader["pcIP"].ToString(),
                    pcMac = dataReader["pcMac"].ToString(),
                    pcCode = dataReader["pcCode"].ToString(),
                    pcState = StringHelper.ToInt(dataReader["pcState"]),
                    pcLogTime = dataReader["pcLogTime"].ToString(),
                    pcLast = dataReader["pcLast"].ToString(),
                    pcTest = dataReader["pcTest"].ToString(),
                    pcJqm = dataReader["pcJqm"].ToString(),
                    pcStrZcm = dataReader["pcStrZcm"].ToString(),
                    pcNumZcm = dataReader["pcNumZcm"].ToString(),
                    pcIsReg = StringHelper.ToInt(dataReader["pcIsReg"]),
                    pcMemo = dataReader["pcMemo"].ToString()
                });
            }
            // Closing the reader releases the connection that DbAccess opened for it.
            dataReader.Close();
            return haoping;
        }
    }

}

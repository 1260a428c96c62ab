/*
 * Stores named parameters in the parainfo table. Reads go through the getValueByPara procedure,
 * and GetParaOrDefault falls back to the configuration file. Writes delete, insert or update
 * depending on a sentinel value and whether the name already exists.
 */
using System;
using MySql.Data.MySqlClient;
using AppCore;
using dn;
using er;
using FileIO;

namespace et
{
    public class ParaRepository
    {
        //查询参数值
        public static string GetParaValue(string pName)
        {
            string pValue = "";
            MySqlParameter[] parameterValue = new MySqlParameter[] { new MySqlParameter("@my_Value", pValue), new MySqlParameter("@para_Name", pName) };
            // @my_Value is registered as an output parameter, but the value is read from the
            // my_Value column of the first result row.
            parameterValue[0].Direction = System.Data.ParameterDirection.Output;


            MySqlDataReader dataReader = er.DbAccess.ExecuteStoredReader(AppConfig.GetConnectionString(), "getValueByPara", parameterValue);
            if (dataReader == null)
            {
                // No reader, or no row, yields "", which GetParaOrDefault treats as missing.
                return pValue;
            }

            if (dataReader.Read())
            {
                pValue = StringHelper.ToText(dataReader["my_Value"]).Trim();
            }
            dataReader.Close();

            return pValue;
        }

        /// 获得当前服务器的参数
        public static string GetParaOrDefault(string pName)
        {
            string result = GetParaValue(pName);
            if (result == "")
            {
                // A stored empty value also triggers this config-file fallback.
                result = Config.ConfigReader.GetConfigValue(pName);
            }
            return result;
        }

        public int SaveParaValue(string pName, string pValue)
        {
            int count = 0;
            // flag records how far the save got (1 before the lookup, 2 after it, 3 before the
            // write, 4 after) and goes into the error log on an exception.
            int flag = 0;
            try
            {
                string exconStr = AppConfig.GetConnectionString();
                string sqlStr = "SELECT * FROM parainfo WHERE paraName=@paraName";

                // The value "DELETE" removes the parameter instead of storing that text.
                if (pValue == "DELETE")
                {
                    sqlStr = "DELETE FROM parainfo WHERE paraName=@paraName";
                    count = er.DbAccess.ExecuteUpdate(exconStr, sqlStr, new MySqlParameter[] { new MySqlParameter("@paraName", pName) });
                    return count;
                }


                flag = 1;
                MySqlDataReader dataReader = er.DbAccess.ExecuteReaderQuery(exconStr, sqlStr, new MySqlParameter[] { new MySqlParameter("@paraName", pName) });
                flag = 2;
                if (dataReader == null)
                {
                    return count;
                }

                // No existing row means insert; otherwise the row is updated.
                if (!dataReader.Read())
                {
                    sqlStr = "INSERT INTO parainfo(paraName,paraValue) VALUES(@paraName,@paraValue)";
                }
                else
                {
                    sqlStr = "UPDATE parainfo SET paraValue=@paraValue WHERE paraName=@paraName";
                }
                // The reader is closed before the write, which releases its connection.
                dataReader.Close();

                flag = 3;
                // The stored value is trimmed, so surrounding spaces are not kept.
                count = er.DbAccess.ExecuteUpdate(exconStr, sqlStr, new MySqlParameter[] { new MySqlParameter("@paraName", pName), new MySqlParameter("@paraValue", pValue.Trim()) });
                flag = 4;
            }
            catch (Exception err)
            {
                FileHelper.WriteLog(ExamFiles.ExamFilePaths.GetErrorLogPath(), "setsys:" + flag, err.Message, AppConfig.GetPcRecord().pcNumZcm, AppConfig.GetSubjectCode());
            }
            return count;
        }

    }
}

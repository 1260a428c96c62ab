/*
 * Wraps MySQL access for the program. Each public method opens a new connection through
 * OpenConnection, runs one command (plain SQL or a stored procedure), and returns a row count, a
 * scalar or a reader. Failures do not reach the caller as exceptions; they return 0 or null and
 * append a line to the SQL log. OpenConnection shares a failure timestamp in AppConfig with
 * ClientBootstrap.GetConSuccess, so one connection failure blocks further attempts for a short
 * window.
 */
using System;
using MySql.Data.MySqlClient;
using AppCore;
using ExamFiles;
using FileIO;
using System.Windows.Forms;
using dn;
using System.IO;

namespace er
{
    public class DbAccess
    {
        private static MySqlConnection OpenConnection(string conStr)
        {
            // Returns null without trying for 5 GetTimestamp units after the last recorded
            // failure.
            if (new StringHelper().GetTimestamp() - AppConfig.GetLicenseKey() < 5L)
            {
                return null;
            }
            if (conStr.IndexOf("127.0.0.1") < 0 && FileHelper.GetAccessState() == 0 && AppConfig.GetAppClass() == 0)
            {
                return null;
            }
            MySqlConnection result = new MySqlConnection(conStr);
            try
            {
                result.Open();
                if (result.State == System.Data.ConnectionState.Open)
                {
                    return result;
                }
                return null;
            }
            catch (Exception e)
            {

                // A failed open stores the current timestamp, which starts the 5-unit block above
                // and the 2-unit cache in GetConSuccess.
                AppConfig.SetLicenseKey(new StringHelper().GetTimestamp());
                WriteSqlLog("连接失败" + AppConfig.GetLicenseKey() + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the affected row count. 0 covers no connection, an error, or no rows changed.
        /// The finally block closes the connection on every path once it has opened.
        /// </summary>
        public static int ExecuteUpdate(string reConStr, string sqlStr, MySqlParameter[] parameterValue = null)
        {
            MySqlConnection aconn = OpenConnection(reConStr);
            if (aconn == null)
            {
                return 0;
            }
            MySqlCommand cmd = new MySqlCommand(sqlStr, aconn);
            try
            {
                if (parameterValue != null)
                {
                    cmd.Parameters.AddRange(parameterValue);
                }
                return cmd.ExecuteNonQuery();
            }
            catch (Exception err)
            {
                WriteSqlLog("调用 Update时发生错误" + err.Message);
            }
            finally
            {
                aconn.Close();
            }
            return 0;
        }

        public static object ExecuteScalarQuery(string reConStr, string sqlStr, MySqlParameter[] parameterValue = null)
        {
            MySqlConnection aconn = OpenConnection(reConStr);
            if (aconn == null)
            {
                return null;
            }
            MySqlCommand cmd = new MySqlCommand(sqlStr, aconn);
            try
            {
                if (parameterValue != null)
                {
                    cmd.Parameters.AddRange(parameterValue);
                }
                // A null result here looks the same to the caller as a missing connection or a
                // failed query.
                return cmd.ExecuteScalar();
            }
            catch (Exception err)
            {
                WriteSqlLog("调用带参数GetSingleResult时发生错误" + err.Message);
            }
            finally
            {
                aconn.Close();
            }
            return null;
        }

        public static MySqlDataReader ExecuteReaderQuery(string reConStrAdd, string sqlStr, MySqlParameter[] parameterValue = null)
        {
            MySqlConnection myConnection = OpenConnection(reConStrAdd);
            if (myConnection == null)
            {
                return null;
            }
            MySqlCommand myCommand = new MySqlCommand(sqlStr, myConnection);
            try
            {
                if (parameterValue != null)
                {
                    myCommand.Parameters.AddRange(parameterValue);
                }
                // CloseConnection ties the connection to the reader, so the caller must Close the
                // reader to release it. The repositories do this after reading.
                return myCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            }
            catch (Exception err)
            {
                // On error the connection is closed here, since no reader will own it.
                myConnection.Close();
                WriteSqlLog("调用带参数GetReader时发生错误" + err.Message);
            }
            return null;
        }
        public static int ExecuteStoredUpdate(string reConStrAdd, string sqlSp, MySqlParameter[] parameterValue = null)
        {
            MySqlConnection conn = OpenConnection(reConStrAdd);
            if (conn == null)
            {
                return 0;
            }
            MySqlCommand cmd = new MySqlCommand(sqlSp, conn);
            try
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                if (parameterValue != null)
                {
                    cmd.Parameters.AddRange(parameterValue);
                }
                return cmd.ExecuteNonQuery();
            }
            catch (Exception err)
            {
                WriteSqlLog("调用存储过程Update时发生错误" + err.Message);
            }
            finally
            {
                conn.Close();
            }
            return 0;
        }
        public static object ExecuteStoredScalar(string reConStrAdd, string sqlStr, MySqlParameter[] parameterValue = null)
        {
            MySqlConnection conn = OpenConnection(reConStrAdd);
            if (conn == null)
            {
                return null;
            }
            MySqlCommand cmd = new MySqlCommand(sqlStr, conn);
            try
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                if (parameterValue != null)
                {
                    cmd.Parameters.AddRange(parameterValue);
                }
                return cmd.ExecuteScalar();
            }
            catch (Exception err)
            {
                WriteSqlLog("调用存储过程GetSingleResult时发生错误" + err.Message);
            }
            finally
            {
                conn.Close();
            }
            return null;
        }

        public static MySqlDataReader ExecuteStoredReader(string reConStr, string sqlStr, MySqlParameter[] parameterValue = null)
        {
            MySqlConnection thisConn = OpenConnection(reConStr);
            if (thisConn == null)
            {
                return null;
            }
            MySqlCommand thisCommand = new MySqlCommand(sqlStr, thisConn);
            if (sqlStr == "getConStat")
            {
                // The status probe gets a 10-second command timeout, so a slow server fails
                // quickly. Other procedures keep the library default.
                thisCommand.CommandTimeout = 10;
            }
            try
            {
                if (thisConn.State != System.Data.ConnectionState.Open)
                {
                    thisConn.Close();
                    return null;
                }

                thisCommand.CommandType = System.Data.CommandType.StoredProcedure;

                if (parameterValue != null)
                {
                    thisCommand.Parameters.AddRange(parameterValue);
                }
                // As in ExecuteReaderQuery, the returned reader owns the connection until the
                // caller closes it.
                return thisCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            }
            catch (Exception err)
            {
                thisConn.Close();
                WriteSqlLog("调用存储过程GetReader时发生错误" + err.Message);
            }
            return null;
        }

        private static void WriteSqlLog(string info)
        {
            // Appends one line per call to sqllog.rar, a path relative to the current working
            // directory. FileMode.Append creates the file if it is missing, and the time uses
            // DateTime.Now's culture-dependent default format.
            FileStream fs1 = new FileStream("sqllog.rar", System.IO.FileMode.Append);
            StreamWriter sw1 = new StreamWriter(fs1);
            sw1.WriteLine(System.DateTime.Now.ToString() + " " + info);
            sw1.Close();
            fs1.Close();
        }
    }
}

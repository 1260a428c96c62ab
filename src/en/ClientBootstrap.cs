/*
 * Chooses how this client reaches its database and web server, and keeps the results in
 * AppConfig's global state. getAppClass picks a connection string and server URL from the
 * teacher-version check, the configured address or the student config file. It uses GetConnStr to
 * build the string and GetServerUrl to derive the URL from it. GetConSuccess and GetWebStatus
 * probe the database and the web server, cache their last status in AppConfig, and use stored
 * timestamps to skip repeated probes shortly after a failure. Most steps append to loadlog.txt in
 * the startup folder.
 */
using System;
using System.Windows.Forms;
using AppCore;
using AppFiles;
using cc;
using dn;
using er;
using ExamFiles;
using FileIO;

namespace en
{
    public class ClientBootstrap
    {
        /// <summary>
        /// Returns 2 for the teacher version, 1 for a configured address that passes
        /// IsValidAddress, 3 when the address matches one of the listed server domains or appears
        /// in the icon-path "_1" file, and 0 otherwise. Class 3 is assigned after the validity
        /// check, so an address can reach 3 without passing it.
        /// </summary>
        public int getAppClass()
        {
            string path = Application.StartupPath + "\\loadlog.txt";
            FileHelper.WriteLog(path, "getAppClass", "0-0", "", "");
            if (new ExamFilePaths().IsTeacherVersion())
            {
                AppConfig.SetConnectionString(this.GetConnStr("127.0.0.1"));
                AppConfig.SetServerUrl(ClientBootstrap.GetServerUrl(AppConfig.GetConnectionString()));
                FileHelper.WriteLog(path, "getAppClass", StringHelper.Truncate(AppConfig.GetConnectionString(), 30), "", "");
                return 2;
            }
            string s = new AppFilePaths().SyncConnectConfig();
            int num = 0;
            if (s != "" && new CodeValidator().IsValidAddress(s))
            {
                num = 1;
            }
            // Both domain tests use > 0, so a match counts only when it does not start at the
            // first character of the address.
            if (s.ToLower().IndexOf(".gallaro.example") > 0 || s.ToLower().IndexOf(".exam-server.example") > 0)
            {
                num = 3;
            }
            // When s is empty, IndexOf returns 0, so the > 0 test keeps an empty address from
            // being promoted to class 3.
            if (FileHelper.ReadAllText(new AppFilePaths().GetIconPath() + "_1", "GB2312", "").IndexOf(s) > 0)
            {
                num = 3;
            }
            FileHelper.WriteLog(path, "getAppClass", "0-1" + s, "", "");
            ///当ip能访问通时
            if (num == 1 || num == 3)
            {
                AppConfig.SetConnectionString(this.GetConnStr(s));
                FileHelper.WriteLog(path, "getAppClass", "0-3" + s, "", "");
                AppConfig.SetServerUrl("http://" + s + "/");
                FileHelper.WriteLog(path, "getAppClass", "0-5" + AppConfig.GetServerUrl(), "", "");
            }
            else
            {
                // If the student file lacks its marker text, GetConnStr returns an empty string,
                // and GetServerUrl then falls back to its default URL.
                AppConfig.SetConnectionString(this.GetConnStr("STUDENT"));
                AppConfig.SetServerUrl(ClientBootstrap.GetServerUrl(AppConfig.GetConnectionString()));
                FileHelper.WriteLog(path, "getAppClass", "0-5" + AppConfig.GetServerUrl(), "", "");
            }
            return num;
        }

        /// 得到连接
        public string GetConnStr(string serAdd = "DEFAULT")
        {
            // Builds a MySQL connection string for database zxrdtser. "STUDENT" reads host, port,
            // user and password from the first line of the icon-path file, "DEFAULT" uses the
            // synced configured address, and any other value is used as the host.
            string str3;
            string port = new AppFilePaths().ReadPort();
            FileHelper.WriteLog(Application.StartupPath + "\\loadlog.txt", "GetConnStr", "0-0" + serAdd, "", "");
            if (serAdd == "STUDENT")
            {
                string str = FileHelper.ReadFirstLine(new AppFilePaths().GetIconPath(), "GB2312");
                if (str.IndexOf("sydalin") < 0)
                {
                    return "";
                }
                System.Collections.Generic.List<string> list = StringHelper.SplitToList(str, 5, ',');
                if (list[2].Length > 2)
                {
                    port = list[2];
                }
                string uid = "root";
                if (list[3].Length > 2)
                {
                    uid = list[3];
                }
                string pwd = "DB_PASSWORD";
                if (list[4].Length > 2)
                {
                    pwd = list[4];
                }
                str3 = "server=" + list[1] + ";port=" + port + ";Database=zxrdtser;User Id=" + uid + ";password=" + pwd;
            }
            else
            {
                string ipAdd = serAdd;
                if (serAdd == "DEFAULT")
                {
                    ipAdd = new AppFilePaths().SyncConnectConfig();
                }
                if (new ExamFilePaths().IsTeacherVersion())
                {
                    ipAdd = "127.0.0.1";
                }
                str3 = "server=" + ipAdd + ";port=" + port + ";DataBase=zxrdtser;User Id=root;password=DB_PASSWORD";
            }

            return str3;
        }
        //检查能通之后返回结果noone（数据工作站为空）；nocon（服务器不通）；success（服务器可用）
        public static string GetConSuccess(string connTmpStr, int force = 0)
        {
            // force 1 resets the status to "nocon" so the cache below cannot short-circuit.
            // Otherwise, a call within 2 GetTimestamp units of the last recorded failure returns
            // the cached status. DbAccess.OpenConnection writes the same failure timestamp and
            // refuses connections for 5 units after it.
            if (force == 1)
            {
                AppConfig.SetConnectionStatus("nocon");
            }
            else if (new StringHelper().GetTimestamp() - AppConfig.GetLicenseKey() < 2L)
            {
                return AppConfig.GetConnectionStatus();
            }
            // A cached status such as "success[1234]" is reused without a probe, and the four
            // characters between the brackets become the subject code. A bracket part of any other
            // length forces a fresh probe.
            if (AppConfig.GetConnectionStatus().IndexOf("success") >= 0)
            {
                string subjectCode = StringHelper.GetBetween(AppConfig.GetConnectionStatus(), "[", "]");
                if (subjectCode.Length == 4)
                {
                    //check能通之后把服务器端的科目代码存到一个全局变量中
                    AppConfig.SetSubjectCode(subjectCode);
                    return AppConfig.GetConnectionStatus();
                }
            }
            string s = "nocon";
            string path = Application.StartupPath + "\\loadlog.txt";
            FileHelper.WriteLog(path, "GetConSuccess", "3-0" + StringHelper.Truncate(connTmpStr, 30), "", "");
            // The probed string becomes the global connection string before the call, so later
            // DbAccess calls use it whether or not the probe succeeds.
            AppConfig.SetConnectionString(connTmpStr);
            MySql.Data.MySqlClient.MySqlParameter[] parameterValue = new MySql.Data.MySqlClient.MySqlParameter[] { new MySql.Data.MySqlClient.MySqlParameter("@my_con", s) };
            parameterValue[0].Direction = System.Data.ParameterDirection.Output;
            MySql.Data.MySqlClient.MySqlDataReader dataReader = DbAccess.ExecuteStoredReader(AppConfig.GetConnectionString(), "getConStat", parameterValue);
            // A null reader (no connection, the failure window, or a procedure error) returns
            // "nocon" but leaves the cached status and the failure timestamp untouched.
            if (dataReader == null)
            {
                FileHelper.WriteLog(path, "GetConSuccess", "3-1" + s, "", "");
                return s;
            }
            if (dataReader.Read())
            {
                // The result comes from the my_con column of the first row; with no row, s stays
                // "nocon".
                s = dataReader["my_con"].ToString();
            }
            dataReader.Close();
            FileHelper.WriteLog(path, "GetConSuccess", s, "", "");
            AppConfig.SetConnectionStatus(s);
            FileHelper.WriteLog(path, "GetConSuccess", "3-1" + s, "", "");
            // Only a non-success result records a timestamp, which opens the 2-unit cache window
            // above.
            if (s.IndexOf("success") < 0)
            {
                AppConfig.SetLicenseKey(new StringHelper().GetTimestamp());
            }
            return s;
        }

        
        ////当重连的时候，force==1，表示先要清掉noweb的标志
        public static string GetWebStatus(string connWebStr, int force = 0)
        {
            // Mirrors GetConSuccess for the web server, using the web status and the backup
            // timestamp. connWebStr is a connection string: its server= part becomes the server
            // URL, and the downloaded text of urltest.txt is stored as the web status as is.
            if (force == 1)
            {
                AppConfig.SetWebStatus("noweb");
            }
            else if (new StringHelper().GetTimestamp() - AppConfig.GetLicenseKeyBackup() < 2L)
            {
                return AppConfig.GetWebStatus();
            }
            if (AppConfig.GetWebStatus().IndexOf("success") >= 0)
            {
                string subjectCode = StringHelper.GetBetween(AppConfig.GetWebStatus(), "[", "]");
                if (subjectCode.Length == 4)
                {
                    //check能通之后把服务器端的科目代码存到一个全局变量中
                    AppConfig.SetSubjectCode(subjectCode);
                    return AppConfig.GetWebStatus();
                }
            }
            AppConfig.SetServerUrl(ClientBootstrap.GetServerUrl(connWebStr));
            string result = FileHelper.DownloadText(AppConfig.GetServerUrl() + "urltest.txt", "GB2312");
            AppConfig.SetWebStatus(result);
            if (result.IndexOf("success") < 0)
            {
                AppConfig.SetLicenseKeyBackup(new StringHelper().GetTimestamp());
            }
            return result;
        }
        //利用连接获得网址
        public static string GetServerUrl(string connTmpStr)
        {
            string str = StringHelper.GetBetween(connTmpStr, "server=", ";port=");
            if (str == "" || str == "127.0.0.1" || str == "localhost")
            {
                return "http://data.exam-server.example/";
            }
            if (str.IndexOf("http") < 0) { str = "http://" + str.Trim(); }
            str = StringHelper.TrimEndChar(str, '/') + "/";
            return str;
        }
    }

}

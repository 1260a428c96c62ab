using bz;
using System;
using System.Collections.Generic;

namespace UserAccess
{
    public class UserRepository
    {
        public int DeleteAllUsers()
        {
            string sql = "DELETE FROM sysuser WHERE 1=1";
            return er.DbAccess.ExecuteUpdate(AppCore.AppConfig.GetConnectionString(), sql, null);
        }
        //指删除指定的用戶列表的
        public int DeleteUsers(string nos)
        {
            string sql = "DELETE FROM sysuser WHERE userNo in(" + nos + ")";
            return er.DbAccess.ExecuteUpdate(AppCore.AppConfig.GetConnectionString(), sql, null);
        }
        //插入一个用户信息
        public int AddUser(List<string> values)
        {
            string q = "INSERT INTO sysuser (userNo,userName,userClass,userSex,userMemo) VALUES (@v0,@v1,@v2,@v3,@v4)";
            MySql.Data.MySqlClient.MySqlParameter[] ps = new MySql.Data.MySqlClient.MySqlParameter[values.Count];
            for (int i = 0; i < values.Count; i++) ps[i] = new MySql.Data.MySqlClient.MySqlParameter("@v" + i, values[i]);
            return er.DbAccess.ExecuteUpdate(AppCore.AppConfig.GetConnectionString(), q, ps);
        }
        //通过no查找用户
        public StudentRecord FindUser(string no)
        {
            if (AppCore.AppConfig.GetAppClass() == 0 || AppCore.AppConfig.GetAppClass() == 3 || no == "863951666")
            {
                return CreateDefaultUser(no);
            }
            string sql = "SELECT * FROM sysuser WHERE userNo=@userNo";
            List<StudentRecord> luss = QueryUsers(sql, new MySql.Data.MySqlClient.MySqlParameter[] { new MySql.Data.MySqlClient.MySqlParameter("@userNo", no ?? "") });
            if (luss == null)
            {
                return CreateDefaultUser("863951666");
            }
            if (luss.Count > 0)
            {
                return luss[0];
            }
            return CreateDefaultUser("863951666");
        }
        //这是一个特别的用户，必须有
        private StudentRecord CreateDefaultUser(string no = "863951666")
        {
            //取得起始标识
            string ls = new AppFiles.AppFilePaths().ReadKsName();
            if (ls == null || ls.Length < 1)
            {
                ls = "tornelin";
            }
            return new StudentRecord()
            {
                userNo = no,
                userPwd = "123456",
                userName = ls,
                userClass = "1",
                userStats = 0,
                userMemo = "00000"
            };
        }
        //查找所有用户
        public List<StudentRecord> GetAllUsers()
        {
            string sql = "SELECT * FROM sysuser";
            return QueryUsers(sql);
        }
        public string GetUserClasses()
        {
            string sql = "SELECT DISTINCT userClass AS uclass FROM sysuser";
            MySql.Data.MySqlClient.MySqlDataReader adr = er.DbAccess.ExecuteReaderQuery(AppCore.AppConfig.GetConnectionString(), sql, null);
            if (adr == null)
            {
                return "";
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            while (adr.Read())
            {
                sb.Append(adr["uclass"].ToString());
                sb.Append(",");
            }
            adr.Close();
            return sb.ToString();
        }
        private List<StudentRecord> QueryUsers(string sql, MySql.Data.MySqlClient.MySqlParameter[] parameters = null)
        {
            List<StudentRecord> lus = new List<StudentRecord>();
            MySql.Data.MySqlClient.MySqlDataReader adr = er.DbAccess.ExecuteReaderQuery(AppCore.AppConfig.GetConnectionString(), sql, parameters);
            if (adr == null)
            {
                return null;
            }
            while (adr.Read())
            {
                lus.Add(new StudentRecord()
                {
                    userNo = adr["userNo"].ToString(),
                    userPwd = adr["userPwd"].ToString(),
                    userName = adr["userName"].ToString().Replace(",", ""),//替换英文的，
                    userClass = adr["userClass"].ToString(),
                    userSex = adr["userSex"].ToString(),
                    userAge = dn.StringHelper.fcl(adr["userAge"]),
                    userStats = dn.StringHelper.fcl(adr["userStats"]),
                    userCreditID = adr["userCreditID"].ToString(),
                    userCardNo = adr["userCardNo"].ToString(),
                    userPhoneNumber = adr["userPhoneNumber"].ToString(),
                    userMemo = adr["userMemo"].ToString()
                });
            }
            adr.Close();
            return lus;
        }
    }
}

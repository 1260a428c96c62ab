/*
 * Wraps user storage: each method creates a fresh UserRepository and returns its result unchanged,
 * so no state is kept between calls. BackupUsers also reads all users and writes up to 2000 of
 * them as a GB2312 CSV under the zxrdbk folder in the Personal folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using bz;
using Domain;
using FileIO;
using ExamFiles;
using AppCore;
using UserAccess;
namespace App.Users
{
    public class UserService
    {
        //用于记录用户的信息返回带班级，性别
        public StudentRecord FindUser(string getUserNo)
        {
            return new UserRepository().FindUser(getUserNo);
        }
        public List<StudentRecord> GetAllUsers()
        {
            return new UserRepository().GetAllUsers();
        }
        public string GetUserStoreLabel()
        {
            return new UserRepository().GetUserClasses();
        }
        public int AddUser(List<string> values)
        {//添加用户
            return new UserRepository().AddUser(values);
        }
        public int DeleteAllUsers()
        {//删除全部用户
            return new UserRepository().DeleteAllUsers();
        }
        public int DeleteUsers(string nos)
        {
            return new UserRepository().DeleteUsers(nos);
        }
       
        
        public void BackupUsers()
        {//备份数据
            
            try {
                List<StudentRecord> saveUserList = new UserRepository().GetAllUsers();
                // Caps the backup at 2000 rows; with 350 users saveCount drops to 350, while with
                // 5000 users only the first 2000 are written.
                int saveCount = 2000;
                if (saveCount > saveUserList.Count)
                {
                    saveCount = saveUserList.Count;
                }
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "考生信息备份\r\n");
                for (int i = 0; i < saveCount; i++)
                {
                    sb.Append(saveUserList[i].userNo);
                    sb.Append(",");
                    // Commas are stripped from the name so it cannot add extra fields to its row.
                    sb.Append(saveUserList[i].userName.Replace(",", ""));
                    sb.Append(",");
                    sb.Append(saveUserList[i].userClass);
                    sb.Append(",");
                    sb.Append(saveUserList[i].userSex);
                    sb.Append("\r\n");
                }
                // A second-resolution timestamp in the file name keeps backups from different
                // seconds apart.
                FileHelper.WriteTextFile(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\zxrdbk\\" + "usr" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv", sb.ToString(), "GB2312");
            }
            catch (Exception le)
            {
                // Any failure is logged under the tag bkuser instead of reaching the caller.
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "bkuser", le.Message, AppConfig.GetPcRecord().pcNumZcm, AppConfig.GetSubjectCode());
            }
        }
    }
}

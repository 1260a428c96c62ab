/*
 * Wraps KaoshiRepository calls for exam-session records and writes a CSV backup of them. Most
 * methods forward one repository call and return its result unchanged, and the repository method,
 * not the wrapper's name, says what happens: CountPendingRecords calls DeleteAllKaoshi, and
 * CountRecordsByState calls DeleteKaoshiByMemo. BackupExamData reads the full list, writes at most
 * 2000 rows as GB2312 CSV under the user's Documents folder, and logs rather than throws on
 * failure.
 */
using System;
using System.Collections.Generic;
using FileIO;
using dn;
using eq;
using AppCore;
using ExamFiles;
using App.Exam.Sessions;

namespace ExamData
{
   
	/// <summary>
	/// 数据库管理类
	/// </summary>
    public class ExamRecordExporter
    {
        /// <summary>
        /// Returns whatever SaveKaoshi returns for the given session.
        /// </summary>
        public static int GetRecordPosition(ExamSession mm3query)
        {
            return KaoshiRepository.SaveKaoshi(mm3query);
        }
        /// <summary>
        /// 获取用户列表
        /// </summary>
        public static List<ExamSession> GetAllRecords()
        {
            return KaoshiRepository.GetKaoshiList();
        }
        /// <summary>
        /// 获取用户列表
        /// </summary>
        public List<ExamSession> FindRecordsByNo(string strNo)
        {
            return new KaoshiRepository().GetKaoshiAfter(strNo);
        }
        public int CountRecords()
        {
            // Forwards to ArchiveKaoshi and returns its result.
            return new KaoshiRepository().ArchiveKaoshi();
        }
        public int CountRecordsForNo(string strNo)
        {
            // Forwards to MarkRepeatUser with the same number.
            return new KaoshiRepository().MarkRepeatUser(strNo);
        }
        public static int CountRecordsByUser(string strNo)
        {
            return KaoshiRepository.CountUserKaoshi(strNo);
        }
        /// <summary>
        /// 获取考生数据资料列表
        /// </summary>
        public List<ExamSession> GetPendingRecords()
        {
            return new KaoshiRepository().GetHistoryKaoshi();
        }
        public int CountPendingRecords()
        {
            // Forwards to DeleteAllKaoshi and returns its result.
            return new KaoshiRepository().DeleteAllKaoshi();
        }
		public int CountRecordsByState(string strNo)
        {
            // Forwards to DeleteKaoshiByMemo with strNo.
            return new KaoshiRepository().DeleteKaoshiByMemo(strNo);
        }

        /// <summary>
        /// 备份数据到csv中
        /// </summary>
		public void BackupExamData()
        {
            try
            {
                List<ExamSession> msgBeanUserListFind = KaoshiRepository.GetKaoshiList(); // get原始数据
                // A null list, or one with fewer than five records, writes no backup file.
                if (msgBeanUserListFind == null)
                {
                    return;
                }

                if (msgBeanUserListFind.Count < 5)
                {
                    return;
                }

                // Caps the rows at 2000. With 3500 records, only the first 2000 in list order are
                // written.
                int max = 2000;     // 最多读取2000条数据
                if (max > msgBeanUserListFind.Count)
                {
                    max = msgBeanUserListFind.Count;
                }
                System.Text.StringBuilder spj = new System.Text.StringBuilder();
                spj.Append("记录号");
                spj.Append(",");
                spj.Append("考号");
                spj.Append(",");
                spj.Append("姓名");
                spj.Append(",");
                spj.Append("IP");
                spj.Append(",");
                spj.Append("机器名");
                spj.Append(",");
                spj.Append("连接时间");
                spj.Append(",");
                spj.Append("交卷时间");
                spj.Append(",");
                spj.Append("状态");
                spj.Append(",");
                spj.Append("考题名");
                spj.Append(",");
                spj.Append("成绩");
                spj.Append(",");
                spj.Append("成绩明细");
                spj.Append("\r\n");
                for (int i = 0; i < max; i++) 
                {
                    spj.Append(msgBeanUserListFind[i].pid);
                    spj.Append(",");
                    spj.Append(msgBeanUserListFind[i].userNo);
                    spj.Append(",");
                    spj.Append(msgBeanUserListFind[i].userName);
                    spj.Append(",");
                    spj.Append(msgBeanUserListFind[i].pcIP);
                    spj.Append(",");
                    spj.Append(msgBeanUserListFind[i].pcName);
                    spj.Append(",");
                    spj.Append(msgBeanUserListFind[i].starttime);
                    spj.Append(",");
                    spj.Append(msgBeanUserListFind[i].overtime);
                    spj.Append(",");
                    spj.Append(msgBeanUserListFind[i].state);
                    spj.Append(",");
                    spj.Append(msgBeanUserListFind[i].ques);
                    spj.Append(",");
                    spj.Append(msgBeanUserListFind[i].score);
                    spj.Append(",");
                    spj.Append(msgBeanUserListFind[i].scorelist);
                    spj.Append("\r\n");
                }
                // A trailer line built from strGetClassDown follows the data rows.
                spj.Append((new StringHelper()).strGetClassDown()+"考试数据备份\r\n");
                // The file name carries a timestamp to the second, so two backups made within the
                // same second get the same name.
                string desPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\zxrdbk\\";
                FileHelper.WriteTextFile(desPath + "sco" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv", spj.ToString(), "GB2312");
            }
            catch (Exception ex)
            {
                // Any exception is logged to the error log with the PC serial and subject code;
                // nothing reaches the caller.
                FileHelper.WriteLog(ExamFilePaths.GetErrorLogPath(), "kaoshibk", ex.Message, AppConfig.GetPcRecord().pcNumZcm, AppConfig.GetSubjectCode());
            }
        }
    }
}

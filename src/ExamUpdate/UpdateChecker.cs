using System;
using System.IO;
using System.Threading;
using AppCore;
using en;
using FileIO;
using FileSync;
using Study.Catalog;

namespace ExamUpdate
{
    /// <summary>
    /// 在线更新题库文件，完成后在 tmpdata\upfilelog.ini 写 end-updata..（窗口轮询该文件）
    /// </summary>
    public class UpdateChecker
    {
        string logFile = Directory.GetCurrentDirectory() + "\\tmpdata\\upfilelog.ini";

        public void RunUpdate()
        {
            FileHelper.EnsureDirectory(Directory.GetCurrentDirectory() + "\\tmpdata\\");
            FileHelper.WriteTextFile(logFile, "start-updata..", "GB2312");
            new Thread(UpdateFiles) { IsBackground = true }.Start();
        }

        private void UpdateFiles()
        {
            try
            {
                string con = ClientBootstrap.GetConSuccess(AppConfig.GetConnectionString(), 0);
                if (con.IndexOf("success") < 0)
                {
                    con = ClientBootstrap.GetWebStatus(AppConfig.GetConnectionString(), 0);
                }
                if (con.IndexOf("success") < 0)
                {
                    FileHelper.WriteTextFile(logFile, "fail-updata.." + con, "GB2312");
                    return;
                }
                FileDownloader fd = new FileDownloader();
                fd.downFileList(AppConfig.GetSubjectCode(), 0);
                foreach (string cls in new QuestionCatalog().GetClassCodes())
                {
                    fd.downFileList(cls, 0);
                }
                fd.downFileList(AppConfig.face, 0);
                fd.downFileList("sysdll", 0);
                FileHelper.WriteTextFile(logFile, "end-updata..", "GB2312");
            }
            catch (Exception ex)
            {
                FileHelper.WriteTextFile(logFile, "fail-updata.." + ex.Message, "GB2312");
            }
        }
    }
}

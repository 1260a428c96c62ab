using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ExamFiles
{
    /// <summary>
    /// 文件路径:define file path  
    /// </summary>
    public class ExamFilePaths
    {
        /// <summary>
        /// 科目定义文件 getPath_kmdm
        /// </summary>
        /// <returns></returns>
        public string GetKmdmPath()
        {
            return System.Windows.Forms.Application.StartupPath + @"\kmdm.txt";
        }   
        //备份文件
       public string GetKmdmBakPath()
       {
           return System.Windows.Forms.Application.StartupPath + @"\kmdmbak.txt";
       }
        
        public static string GetExamArchivePath(string ttype)
        {
            string str = GetDataFolder(ttype);
            FileIO.FileHelper.EnsureDirectory(str);

            string fn = str + "101000.rar";
            string fn2 = str + "101001.rar";

            if (FileIO.FileHelper.IsFileLocked(fn))
            {
                if (new FileIO.FileHelper().GetFileSize(fn) > 50)
                {
                    FileIO.FileHelper.CopyFile(fn, fn2, true);
                    if (FileValidation.FileChecker.IsValidDataFile(fn2, 0) > 0)
                    {
                        return fn2;
                    }
                } 
            }
            return fn;
        }
        /// <summary>
        /// 取得文件名没有后缀的
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string GetFileNameOnly(string filename)
        {
            string fname = "";
            try
            {
                fname = Path.GetFileNameWithoutExtension(filename);
            }
            catch
            {
            }
            return fname;
        }
        
        //$path$289023.rar　//类一
        public static string GetExamZipPath()
        {
            if (AppCore.AppConfig.GetSubjectCode() == "")
            {
                return "";
            }
            string fn = GetDataFolder(AppCore.AppConfig.GetSubjectCode())+"289023.rar";//类一
            if (!File.Exists(fn))
            {
                FileSync.FileDownloader.DownloadFile("289023", AppCore.AppConfig.GetSubjectCode(), 0);
            }
            return fn;
        }

        //取得关于我们的文件地址
        public static string GetAboutUsIniPath()
        {
            //这个文件是我们手动做的，这个方法用于是在程序的根目录下也设置一个aboutus0.ini文件
            //则本地的方式也能支持了
            string ss = System.Windows.Forms.Application.StartupPath + @"\aboutus0.ini";
            if (File.Exists(ss))
            {
                return ss;
            }
            string fn = System.Windows.Forms.Application.StartupPath + @"\aboutus.ini";
            if (!File.Exists(fn))
            {
                FileIO.FileHelper.CopyFile(GetDataFolder("system") + "aboutus.ini", fn, true);
                if (!File.Exists(fn))//再没有就从服务器下载
                {
                    FileSync.FileDownloader.DownloadFile("aboutus.ini", "system", 0);
                }
            }
            return fn;
        }
        //289024.rar
        public static string GetSysArchivePath()
        {
            return GetDataFolder(AppCore.AppConfig.GetSubjectCode()) + "289024.rar";
        }
        //289030.rar是表格的模板
        public string EnsureExamXls()
        {
            if(AppCore.AppConfig.GetSubjectCode().Length<4)
            {
                return "";
            }
            int ver = FileSync.FileDownloader.DownloadFile("289030", AppCore.AppConfig.GetSubjectCode(), 0);
            string fn = GetDataFolder(AppCore.AppConfig.GetSubjectCode()) + "289030.rar";
            //为了备用，复制了一份
            string f21 = GetDataFolder(AppCore.AppConfig.GetSubjectCode()) + "289032.rar";
            
            //备用文件也是怀的，下面对文件做界定
            if(FileValidation.FileChecker.IsValidDataFile(fn, 1)<=0)
            {
                FileIO.FileHelper.SetAccessState(1);
                ver = FileSync.FileDownloader.DownloadFile("289030", AppCore.AppConfig.GetSubjectCode(),1);
                //记录日志
                FileIO.FileHelper.WriteLog(GetErrorLogPath(), "getExamXlsFile：" + ver + AppCore.AppConfig.GetSubjectCode(), "289030", "", "");
            }
            else//要把备份也同步更新
            {
                FileIO.FileHelper.CopyFile(fn, f21, true);//开始要复制一份文件，保证备用文件也是最新的
            }
            if (FileValidation.FileChecker.IsValidDataFile(fn, 1) == 1)//这是成功的
            {
                return fn;
            }
            else if (FileValidation.FileChecker.IsValidDataFile(fn, 1) <= 0 && FileValidation.FileChecker.IsValidDataFile(f21, 1) == 1) //是备用的可用
            {
                return f21;
            }
            else //是完全不可用的，则再强制下载一遍
            {
                ver = FileSync.FileDownloader.DownloadFile("289030", AppCore.AppConfig.GetSubjectCode(),1);
                return null;
            }
        }
        public string GetExamRarPath()
        {
            return GetDataFolder(AppCore.AppConfig.GetSubjectCode()) + "290035.rar";
        }
        //299948.rar
        public static string GetFaceArchivePath()
        {
            string fn = GetDataFolder(AppCore.AppConfig.face)+"299948.rar";

            if (!File.Exists(fn))
            {
                FileSync.FileDownloader.DownloadFile("299948", AppCore.AppConfig.face, 0);
            }
            if (!File.Exists(fn))
            {
                fn = GetDataFolder("zx") + "299948.rar";
            }
            return fn;
        }
        //取得mj目录下的文件
        public static string ResolveMianjianPath(string BigType)
        {
            string bg = BigType;
            if (ez.QuestionLoader.IsChoiceClass(bg) && bg.IndexOf("D") != 0)
            {
                bg = "A"+dn.StringHelper.fay(BigType, 1);
            }
            ClassConfig.ClassSettings qt = ez.QuestionLoader.FindQuestionClass(bg);
            string stu = GetDataFolder(bg) + "2891" + qt.GetEncodingName() + ".rar";

            //前缀加流水号，后面是年月日，后面加ver 
            //判断是否是增量更新
            string vn = "mianjian";
            string vn2 = "mianjian";
            if (AppCore.AppConfig.GetAppClass() == 1)
            {
                vn = FileIO.FileHelper.ComputeFileMd5(stu);
                vn2 = FileSync.FileDownloader.GetXmlFieldValue("2891" + qt.GetEncodingName(), bg, 0);
            }
            if (!File.Exists(stu) || vn != vn2)
            {
                FileSync.FileDownloader.DownloadFile("2891" + qt.GetEncodingName(), bg, 1);
            }
            return stu;
        }
        //取得mj目录下的文件
        public static string ResolveCategoryPath(string BigType, int HDType)
        {
            string ser = ez.QuestionLoader.FindQuestionClass(BigType).GetEncodingName() + dn.StringHelper.fcc(HDType, 2);
            string stu = GetDataFolder(BigType) + ser + "01.rar";
            //判断是否是增量更新
            string vn = "mianjian";
            string vn2 = "mianjian";
            if (AppCore.AppConfig.GetAppClass() == 1)
            {
                vn = FileIO.FileHelper.ComputeFileMd5(stu);
                vn2 = FileSync.FileDownloader.GetXmlFieldValue(ser + "01", BigType, 0);
            }
            if (!File.Exists(stu) || vn != vn2)
            {
                FileSync.FileDownloader.DownloadFile(ser + "01", BigType, 1);
            }
            return stu;
        }
        //取得抽题范围文件 range_A.txt
        public string GetRangeFilePath(string typez)
        {
            return System.Windows.Forms.Application.StartupPath + @"\range_" + typez + ".txt";
        }
        /// <summary>
        /// 判断程序是不是教师版
        /// </summary>
        /// <returns></returns>
        public bool IsTeacherVersion()
        {
            return System.Windows.Forms.Application.StartupPath.ToLower().IndexOf("_teacher")>0;
        }
        //288899.rar软件的免检对话框文件
        public string GetRar288899Path()
        {
            return System.Windows.Forms.Application.StartupPath + @"\288899.rar";
        }
        //266772.rar套接字库文件
        public string GetRar266772Path()
        {
            return System.Windows.Forms.Application.StartupPath + @"\266772.rar";
        }
        //获取应用目录加上errlog.txt 得到错误日志文件路径
        public static string GetErrorLogPath()
        {
            return System.Windows.Forms.Application.StartupPath + @"\errlog.txt";
        }

        /// <summary>
        /// 取得服务器端配置的版本
        /// </summary>
        /// <param name="vtype"></param>
        /// <returns></returns>
        public string GetVersionInfo(string vtype)
        {
            //不管什么文件取得zx文件里最新的版本号
            if (vtype == "exe" || vtype=="exe1" || vtype == "tea" || vtype == "exe0")
            {
                string exestr = FileIO.FileHelper.ReadFirstLine(System.Windows.Forms.Application.StartupPath + @"\vestr.ini", "GB2312");
                if (exestr.IndexOf(AppCore.AppConfig.GetProductVersion()) >= 0 && exestr.IndexOf("zxrdver[") >= 0)
                {
                    exestr = dn.StringHelper.faz(exestr, "zxrdver[", "]").Trim();
                    if (exestr.Length < 50)
                    {
                        new System.Threading.Thread(FetchVersionString) { IsBackground = true }.Start();
                    }
                    else
                    {
                        return exestr;
                    }
                }
                else
                {
                    new System.Threading.Thread(FetchVersionString) { IsBackground = true }.Start();
                }
            }
            List<string> arl = FileIO.FileHelper.ReadAllNonEmptyLines(System.Windows.Forms.Application.StartupPath + @"\softvers.ini", "GB2312");
            if (arl.Count < 5)
            {
                return "";
            }
            if (vtype == "ver")
            {
                string aa = arl[2] + "00000000000000000000000000000000000000000000000000";
                StringBuilder bn = new StringBuilder();
                for (int i = 1; i < 48; i += 2)
                {
                    if (aa[i] == 'E')
                    {
                        i = 50;
                    }
                    else if (aa[i] == 'D')
                    {
                        bn.Append(".");
                    }
                    else
                    {
                        bn.Append(aa[i]);
                    }
                }
                return bn.ToString();
            }
            else if (vtype == "com")
            {
                return arl[1];
            }
            else if (vtype == "zxo")
            {
                return arl[2];
            }
            else if (vtype == "exe" || vtype == "exe1")
            {
                return arl[3];
            }
            else if (vtype == "tea" || vtype == "exe0")
            {
                return arl[4];
            }
            return arl[0];
        }
        /// <summary>
        /// 此线程取得服务器上的版本字符串并保存到vestr.ini
        /// </summary>
        public void FetchVersionString()
        {
 			if (AppCore.AppConfig.GetAppClass() == 0)
 			{
 				string ss = FileIO.FileHelper.DownloadText(AppCore.AppConfig.GetHomeUrl() +"Itexam/VerGallaroStr/" + AppCore.AppConfig.GetProductVersion(), "GB2312") + "<" + AppCore.AppConfig.GetProductVersion() + ">";
 				if (ss.IndexOf("zxrdver[") >= 0)
 				{
 					FileIO.FileHelper.WriteTextFile(System.Windows.Forms.Application.StartupPath + @"\vestr.ini", ss, "GB2312");
 				}
 			}
        }
        public string GetStartupFilePath(string path)
        {
            return System.Windows.Forms.Application.StartupPath + @"\" + path;
        }
        //取得电子话筒的地址
        public string GetAlbumArchivePath(int HDType)
        {
            if(HDType==1)
            {
                return GetDataFolder(AppCore.AppConfig.face)+"670020.rar";
            }
            return GetDataFolder(AppCore.AppConfig.face) + "670010.rar";
        }

        //取得图片的地址
        public string GetPhotoPath(int examType)
        {
            string tpath = GetDataFolder(AppCore.AppConfig.face) + @"\62000" + examType + ".rar";
            if (!File.Exists(tpath))
            {
                tpath = AppCore.AppConfig.GetTempPath() + @"img\000000.jpg";
            }
            return tpath;
        }
        //针对不同的软件，取得操作风格地址，还需要录制文件最后的rar
        public string GetRar289039Path()
        {
            return GetDataFolder(AppCore.AppConfig.GetSubjectCode()) + "289039.rar";
        }
        public string GetRar289040Path()
        {
            return GetDataFolder(AppCore.AppConfig.GetSubjectCode()) + "289040.rar";//文件要以软件代码命名
        }

        public string GetRar289041Path()
        {
            return GetDataFolder(AppCore.AppConfig.GetSubjectCode()) + "289041.rar";//主程序
        }
        public string GetBrandName()
        {
            string ls = FileIO.FileHelper.ReadFirstLine(System.Windows.Forms.Application.StartupPath + @"\startbrand.txt", "GB2312");
            if(ls.Length<2)
            {
                ls = "tornelin";
            }
            return ls;
        }
        /// <summary>
        /// 这是最常用的方法
        /// </summary>
        /// <param name="fname"></param>
        /// <param name="ttype"></param>
        /// <returns></returns>
        public static string BuildArchivePath(string fname, string ttype)
        {
            string pa = GetDataFolder(ttype);
            string str =pa + fname + ".rar";
            if(ttype== "system" || ttype=="sysdll" || ttype=="sysdll1")
            {
                if (fname != "101000")
                {
                    str = pa + fname;//可以是dll
                }
            }
            return str;
        }
        /// <summary>
        /// 通过类型取得路径
        /// </summary>
        /// <param name="ttype"></param>
        /// <returns></returns>
        public static string GetDataFolder(string ttype)
        {
            int ist = ttype.Length;
            string iPath = AppCore.AppConfig.GetTempPath();
            string Path = iPath + @"zxrditdata" + @"\";
            if (ist == 2)
            {
                Path = iPath + @"img\" + ttype + @"\";
            }
            else if (ist == 3)
            {
                Path = iPath + @"zxrditdata\" + ttype + @"\";
                if (ttype.Substring(0,1)=="B" || ttype.Substring(0, 1) == "C")
                {
                    Path = iPath + @"zxrditdata" + @"\" + "A" + ttype.Substring(1, 2) + @"\";
                }
            }
            else if (ist == 4)
            {
                Path = iPath + @"zxrditdata\areadata\" + ttype + @"\";
            }
            else if (ist == 6)
            {
                Path = System.Windows.Forms.Application.StartupPath + @"\" + ttype + @"\";//app目录下直接找
            }
            else if (ist == 7)
            {
                Path = System.Windows.Forms.Application.StartupPath + @"\sysdll\";
            }
            else
            {
                Path = System.Windows.Forms.Application.StartupPath + @"\";//app目录下直接找
            }
            //创建文件目录
            FileIO.FileHelper.EnsureDirectory(Path);
            return Path;
        }
    }
}

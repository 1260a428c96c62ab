using Exercises;
using ClassConfig;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;

namespace ExamCatalog
{
    public class ExamProvider
    {
        /// <summary>
        /// 取得所有的考试项目
        /// </summary>
        /// <returns></returns>
        public List<ExerciseRecord> LoadAllExams()
        {
            string fname = new ExamFiles.ExamFilePaths().EnsureExamXls();
            List<ExerciseRecord> alk = new List<ExerciseRecord>();
            try
            {
                System.Data.DataTable adt = new ce.DataGateway().eki(fname, true, "3");
                int xll = adt.Rows.Count;
                for (int i = 0; i < xll; i++)
                {
                    ExerciseRecord rec = new ExerciseRecord()
                    {
                        Number = dn.StringHelper.fcl(adt.Rows[i][0]),//eNo抽题码就是考试码
                        eNoString = AppCore.AppConfig.GetSubjectCode() + "_" + dn.StringHelper.fcl(adt.Rows[i][0]),//eNo抽题码就是考试码
                        eName = dn.StringHelper.fcn(adt.Rows[i][1]),//eName 考试项目名称
                    };
                    rec.SetQuestionCount(dn.StringHelper.fcl(adt.Rows[i][2]));//eQNo题量，其实可以从考试题号中分离出来两者统一一个参数也行
                    rec.eQNoList = dn.StringHelper.fcn(adt.Rows[i][3]);//抽题题号，逗号分割的
                    rec.eClassList = dn.StringHelper.fcn(adt.Rows[i][4]);//各个字符对应的题库文件目录
                    rec.eValueList = dn.StringHelper.fcn(adt.Rows[i][5]);//各个题目对应的分数，逗号分割的
                    rec.eTime = dn.StringHelper.fcl(adt.Rows[i][6]);//提醒时间
                    rec.eTypeList = dn.StringHelper.fcn(adt.Rows[i][7]);//此处存放考试的题型目录，抽题时用到D
                    rec.eTypeNum = dn.StringHelper.fcn(adt.Rows[i][8]);//此处存放考试的题型题量，抽题时用到W
                    rec.SetNote(dn.StringHelper.fcn(adt.Rows[i][9]));//此处存放考试的题型招式，做题的xx.exe按钮的样式
                    alk.Add(rec);
                }
            }
            catch (Exception e1)
            {
                FileIO.FileHelper.WriteLog("examlog.ini", "getAllExam", e1.Message, "", "");
            }
            return alk;
        }

        public ExerciseRecord GetExam(int monyi)
        {
            if(monyi== 400)//套题时的400，是系统内其它的随机的，考试中心的部分的，不再读取配置文件了
            {
                return CreateRandomExam(400);
            }
            else if (monyi == 300)//抢答题
            {
                return new eo.ExamRepository().GetRandomExam();
            }
            else if (monyi == 500)//收藏题练习
            {
                string cor = dn.StringHelper.faz(AppCore.AppConfig.GetStatusText(), "{","}");
                string stp = dn.StringHelper.faz(AppCore.AppConfig.GetStatusText(), "[", "]");
                return CreateFavoriteExam(cor,stp);
            }
            else if(Config.ConfigReader.GetConfigValue("uSelf")=="1")//指允许自动抽题的
            {
                return CreateRandomExam(monyi);
            }
            if (AppCore.AppConfig.GetExamInfos() == null)
            {
                return null;
            }
            foreach (ExerciseRecord akk in AppCore.AppConfig.GetExamInfos())
            {
                if (monyi == akk.Number)//找出想要的那个对象
                {
                    return akk;
                }
            }
            return AppCore.AppConfig.GetExamInfos()[0];
        }

        //转换
        public ExerciseRecord ConvertStudentExam(App.Exam.Progress.ProgressRecord ssu)
        {
            ExerciseRecord con = new ExerciseRecord();
            con.Number = ssu.AttemptNumber;
            con.eName = ssu.uName;
            con.SetQuestionCount(dn.StringHelper.fbz(ssu.GetRemark(), ',') + 1);
            con.eQNoList = ssu.GetRemark();
            con.eClassList = ssu.uClass;

            ClassSettings typez = ez.QuestionLoader.FindQuestionClass(ssu.uClass);
            con.eValueList = typez.GetRatio() + "";
            if (ssu.uClass.Length > 3)
            {
                //在多类抽题的时候要合并分数
                con.eValueList = "";
                foreach (string vd in dn.StringHelper.fbm(ssu.uClass, 0, ','))
                {
                    ClassSettings bz = ez.QuestionLoader.FindQuestionClass(vd);
                    con.eValueList = con.eValueList + bz.GetRatio() + ",";
                }
            }
            con.eTime = typez.GetTimeout();
            con.eTypeList = typez.qClass;
            con.eTypeNum = con.GetQuestionCount() + "";
            con.eNoString = ssu.eNoString;
            return con;
        }

        //收藏题通过配置的题目来返回
        private ExerciseRecord CreateFavoriteExam(string str1,string str2 )
        {
            ExerciseRecord ssy = new ExerciseRecord();
            ssy.Number = 500;
            ssy.eName = "收藏题练习";
            ssy.SetQuestionCount(dn.StringHelper.fbz(str1, ',') + 1);
            ssy.eQNoList = str2;
            ssy.eClassList = str1;
            List<string> alsy = dn.StringHelper.fbm(str1, 0, ',');
            StringBuilder vgk = new StringBuilder();
            foreach(string s1 in alsy)
            {
                vgk.Append(ez.QuestionLoader.FindQuestionClass(s1).GetRatio());
                vgk.Append(",");
            }
            ssy.eValueList = dn.StringHelper.fba(vgk.ToString(), ',');
            ssy.eTime = 3600;
            ssy.eTypeList = "R";
            ssy.eTypeNum = ssy.GetQuestionCount() + "";
            ssy.eLastTime = "";
            ssy.eGoodScore = 0;
            ssy.eLastScore = 0;
            ssy.eDoTimes = 0;
            return ssy;
        }
        /// <summary>
        /// 根据配置生成随机抽题的考试
        /// </summary>
        /// <param name="nomyi"></param>
        /// <returns></returns>
        private ExerciseRecord CreateRandomExam(int nomyi)
        {
            //配置文件中读取这个字段值
            List<string> klis = dn.StringHelper.fbm(Config.ConfigReader.GetConfigValue("uClassList"), 0, ',');
            List<string> vssk = dn.StringHelper.fbm(Config.ConfigReader.GetConfigValue("uTypeNum"), 0, ',');
            List<string> sdda = dn.StringHelper.fbm(Config.ConfigReader.GetConfigValue("uValueList"), 0, ',');
            int awzz = dn.StringHelper.fcl(Config.ConfigReader.GetConfigValue("uTime"));//考试时间
            if (AppCore.AppConfig.GetAppClass() == 1)
            {
                klis = dn.StringHelper.fbm(et.ParaRepository.GetParaOrDefault("uClassList"), 0, ',');
                vssk = dn.StringHelper.fbm(et.ParaRepository.GetParaOrDefault("uTypeNum"), 0, ',');
                sdda = dn.StringHelper.fbm(et.ParaRepository.GetParaOrDefault("uValueList"), 0, ',');
                awzz = dn.StringHelper.fcl(et.ParaRepository.GetParaOrDefault("uTime"));//考试时间
            }
            int cjj = 0;
            string vv = "";
            string vv2 = "";
            string vvc = "";
            //然后算出试卷的长度
            int rrtt = dn.StringHelper.fcl(AppCore.AppConfig.GetProfile().userNo);
            if (nomyi == 400)
            {
                rrtt = (int)(DateTime.Now.Ticks % 24377);
            }
            Random ag = new Random(rrtt);
            for (int i = 0; i < klis.Count; i++)
            {
                string aiy = klis[i];
                ClassSettings Caa = ez.QuestionLoader.FindQuestionClass(aiy);
                int tty = dn.StringHelper.fcl(vssk[i]);
                cjj = cjj + tty;
                List<int> ww = new Study.Catalog.QuestionCatalog().GetTeaNumberList(Caa);//获得职责目录内的所有题号咯
                int rty = ww.Count;
                if (rty == 0)
                {
                    rty = 1;
                    cjj = cjj - tty;
                    tty = 0;
                }
                for (int j = 0; j < tty; j++)
                {
                    //20道中要抽取的东西
                    int iqu = (nomyi + j * (rty / tty)) % rty;
                    iqu = ww[iqu];
                    if (nomyi == 400 || !ww.Contains(iqu)) //随机数不在里面的
                    {
                        iqu = ag.Next(99, 29939) % rty;
                        iqu = ww[iqu];
                    }
                    vv = vv + iqu + ",";
                    vv2 = vv2 + aiy + ",";
                    vvc = vvc + sdda[i] + ",";
                }
            }
            ExerciseRecord kpp = new ExerciseRecord();
            kpp.Number = nomyi;
            if(nomyi==400)
            {
                kpp.eName = "随机考试";
            }
            kpp.SetQuestionCount(cjj);
            kpp.eQNoList = dn.StringHelper.fba(vv, ',');
            kpp.eClassList = dn.StringHelper.fba(vv2, ',');
            kpp.eValueList = dn.StringHelper.fba(vvc, ',');
            kpp.eTime = awzz * 60;
            kpp.eTypeList = "R";
            kpp.eTypeNum = cjj + "";
            kpp.eLastTime = "";
            kpp.eGoodScore = 0;
            kpp.eLastScore = 0;
            kpp.eDoTimes = 0;
            return kpp;
        }
    }
}

using QuestionFiles;
using App.Exam.Config;
using Exercises;
using ClassConfig;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace QuestionLoading
{
    /// <summary>
    /// 题目控制器
    /// </summary>
    public class QuestionBuilder
    {
        //这是复杂情况下有用的，就是我们的考试的类型已经设计的时候也是固定的，
        //我们要根据这个考生信息的设计情况而抽取
        //做别的显示的部分有三处，一处是做题的过程，一处是交卷画面的小题预览
        //一处是回顾题目画面的 底下的小题预览
        public List<ExamSettings> BuildExamQuestions(ExerciseRecord kd)
        {
            if (kd == null)
            {
                return null;
            }

            List<string> Qnolist = new List<string>(kd.eQNoList.Split(','));
            List<string> Classlist = new List<string>(kd.eClassList.Split(','));
            List<string> Valuelist = new List<string>(kd.eValueList.Split(','));
            List<string> typelist = new List<string>(kd.eTypeList.Split(','));
            List<string> typenum = new List<string>(kd.eTypeNum.Split(','));
            //如果不足123456789，把所有字段变成一致
            if (Classlist.Count < Qnolist.Count)
            {
                for (int i = Classlist.Count; i < Qnolist.Count; i++)
                {
                    Classlist.Add(Classlist[0]);
                }
            }
            if (Valuelist.Count < Qnolist.Count)
            {
                for (int i = Valuelist.Count; i < Qnolist.Count; i++)
                {
                    Valuelist.Add(Valuelist[0]);
                }
            }
            List<ExamSettings> alqo = new List<ExamSettings>();
            int i1 = 0;
            int i2 = 1;
            for (int i = 0; i < Classlist.Count; i++)
            {
                AppCore.AppConfig.SetQuestionIndex(i);
                if (i1 >= typelist.Count)
                {
                    i1 = typelist.Count - 1;
                }
                ClassSettings Axx = ez.QuestionLoader.FindQuestionClass(typelist[i1]);
                string type = "操作题";
                if (Axx != null)
                {
                    type = Axx.qCName;
                }
                ExamSettings om = new ExamSettings();
                om.SetIndex(i);
                om.SetLevel(i1);
                om.SetTitle(type);
                om.SetColumnCount(i2);
                om.Number = dn.StringHelper.fcl(Qnolist[i]);
                om.qClass = Classlist[i];
                om.SetFullScore((float)dn.StringHelper.fck(Valuelist[i]));
                om.SetScore(0);
                om.SetUserAnswer("");
                om.SetPageSize(0);
                om.SetReport("");
                om.SetIsMarked(ProgressRecords.ProgressRecord.HasRecord(om.qClass, om.Number.ToString()));

                ClassSettings Ayy = ez.QuestionLoader.FindQuestionClass(om.qClass);

                if (Ayy != null && om.Number > Ayy.GetMaxAttempts())
                {
                    //按道理说不会没有，要更正题号
                    om.Number = (om.Number % (Ayy.GetMaxAttempts() + 1)) + 1;
                    if(om.Number>Ayy.GetMaxAttempts())
                    {
                        om.Number = 1;
                    }
                }
                if (Ayy != null && (!Ayy.GetIndexes().Contains(om.Number)) && AppCore.AppConfig.GetDisplayMode() != bd.ExamMode.Normal && AppCore.AppConfig.GetDisplayMode() != bd.ExamMode.Review)
                {
                    om.Number = Ayy.GetIndexes()[om.Number % Ayy.GetIndexes().Count];
                }
                om = LoadQuestion(om);
                if (om.qClass.IndexOf("Z") == 0)//抢答题要计算抢答题的时间
                {
                    int sec = ez.QuestionLoader.FindQuestionClass(om.qClass).GetTimeout();
                    if (sec <= 5)
                    {
                        sec = 30;
                    }
                    om.SetSuffix(sec.ToString());
                    om.SetSeparator(sec.ToString());
                }
                
                alqo.Add(om);
                if (i2 >= dn.StringHelper.fcl(typenum[i1]))
                {
                    i1++;
                    i2 = 1;
                }
                else
                {
                    i2++;
                }
            }
            AppCore.AppConfig.SetQuestionCount(alqo.Count);
            return alqo;
        }
        /// <summary>
        /// 关键字的解释器
        /// </summary>
        /// <param name="ostr"></param>
        /// <param name="k1"></param>
        /// <returns></returns>
        public string ReplacePathTokens(string ostr, ExamSettings k1, bool pre = false)
        {
            //dIsPre filedata是不用替换%kspath%的格式，
            //但后面的循环开头去的代码不关联%~%是不用替换%kspath%的格式，但是因为%~%要替换
            //所以用dIsPre仅仅在关键词替换时有用
            string str = ostr;
            if (pre)
            {
                str = str.Replace("%kspath%", "[blue]"+dn.StringHelper.fba(k1.GetDirectory(), '\\')+"[/blue]");
            }
            else
            {
                str = str.Replace("%kspath%", dn.StringHelper.fba(k1.GetDirectory(), '\\'));
            }
            str = str.Replace("%~%", dn.StringHelper.fba((FileIO.FileHelper.GetParentPath(k1.GetDirectory())),'\\'));
            str = str.Replace("%userpath%", dn.StringHelper.fba(AppCore.AppConfig.GetCacheDir(), '\\'));
            str = str.Replace("%ksfile%", (k1.oMainFileName));//主程序名字
            str = str.Replace("%ksfilenoexten%", dn.StringHelper.faw(k1.oMainFileName,'.'));//主程序名字
            return str;
        }
        //空白的时候要返回一个题目
        private ExamSettings CreateBlankQuestion()
        {
            ExamSettings q = new ExamSettings();//当题目0的时候
            q.SetPrefix("没有这个题目");
            q.SetSuffix("没有这个题目");
            q.SetSeparator("没有这个题目");
            q.SetDefaultName("没有这个题目");
            q.qTitle = "空白题目,请继续做下一题。这个题号是个占位符";
            q.SetFullScore(1);
            q.SetTip("没有这个题目，请做下一题");
            q.SetCode("0001");
            q.qStAnswer = "没有这个题目";
            q.qAnalysis = "没有这个题目";
            q.SetDirectory("");
            q.qInit = "";
            q.SetHint("");
            q.SetTooltip("");
            q.oMainFileName ="";
            q.qClass = "A";
            return q;
        }
        public ExamSettings LoadQuestion(ExamSettings qk)
        {
            //题库重最全量题目中抽取题目
            if (qk.Number == 0)
            {
                return CreateBlankQuestion();
            }
            if (ez.QuestionLoader.IsChoiceClass(qk.qClass))
            {
                //中心context的稳定性太差了，经常断，
                //那么这里就可能问题，本地能从服务器上拉取一份，则程序本地仍然可正常，否则退出
                QuestionDetails.QuestionDetail tak = QuestionSources.QuestionLoader.GetQuestionFromList(qk.qClass, qk.Number);//字段都不用取了，因为老的地方也一样
                //赋值
                qk.SetCode(tak.GetCode());
                qk.SetPrefix(tak.GetOptionA());
                qk.SetSuffix(tak.GetOptionB());
                qk.SetSeparator(tak.GetOptionC());
                qk.SetDefaultName(tak.GetOptionD());
                qk.SetMaxLength(tak.GetScore());
                qk.SetTip(tak.GetTip());
                qk.qStAnswer = tak.qStAnswer;
                qk.SetDirectory(GetQuestionDirectory(qk));
                qk.qInit = tak.qInit;
                qk.SetOptions(tak.GetOptions());

                qk.qTitle = ReplacePathTokens((tak.qTitle), qk, false);
                qk.qAnalysis = ReplacePathTokens((tak.qAnalysis), qk, false);
            }
            else
            {
                QuestionFiles.QuestionFileRef tf = QuestionSources.QuestionLoader.LoadQuestion(qk.qClass, qk.Number);
                if (tf == null)
                {
                    return CreateBlankQuestion();
                }

                ClassSettings dq = ez.QuestionLoader.FindQuestionClass(qk.qClass);//丛分类数据类加载这个数据
                //根据我们的clayer来获取
                if (dq == null)
                {
                    return CreateBlankQuestion();
                }
                //下面替换关键字
                qk.SetTip(tf.GetTip());
                qk.SetCode(tf.GetCode());
                qk.qStAnswer = tf.qStAnswer;
                qk.qInit = tf.qInit;
                //判断同类型的题目是不是在在一个目录下
                qk.SetDirectory(GetQuestionDirectory(qk));
                qk.SetTooltip(dq.GetTargetDir());//计算机分类类型
                qk.SetHint(dq.GetSourceDir());
                qk.qBack1 = tf.qBack1;//字段都不用取了，因为老的地方也一样

                string tpath = tf.oMainFileName;
                qk.oMainFileName = tpath;
                //如果想用外部文件，要加EX@前缀
                if (tpath.Length >= 3 && tpath.Substring(0, 3) == "EX@")
                {
                    //文件的本体在实际的文件中指向zxrdappex.zip,原来是在zxrdapp.zip中的，各自不同了
                    string zipexe = FileIO.FileHelper.ReadFirstLine(AppCore.AppConfig.GetTempPath() + @"zxappex.zip", "GB2312");
                    if (zipexe == "")
                    {
                        zipexe = ".exe";
                    }
                    //将外部文件导入文件夹本体名字为“exam.exe”不参与文件的改名：从本地谔谔制作一个文件{1.2.3.4.exam.exe.dll}
                    //比如导入一个qq的文件，然后里面写qq.exe则运行QQ的文件
                    //这是外部文件，不能替换，需要的时候在导入zxrdapp.zip文件
                    qk.SetTooltip(tpath.Substring(3, Math.Min(6, tpath.Length - 3)) + zipexe);
                    //并设置此字符串为0
                    qk.oMainFileName = "0";
                }
                //如果有前限或者后限的干扰项，添加前限和后限到题目中去
                string qpreStr = dq.GetSuffix();
                string qposStr = dq.GetSeparator();

                if (dq.GetSuffix().Length < 3)
                {
                    qpreStr = "";
                }
                if (dq.GetSeparator().Length < 3)
                {
                    qposStr = "";
                }
                if (tf.qTitle.IndexOf("[nopost]") >= 0)
                {
                    qposStr = "";
                }
                if (tf.qTitle.IndexOf("[nopre]") >= 0)
                {
                    qpreStr = "";
                }

                tf.qTitle = tf.qTitle.Replace("[nopost]", "").Replace("[nopre]", "");
                //调用上面的代码块[]{}，这里有前缀后缀＋题目内容+前缀后缀
                string Mrk = qpreStr + tf.qTitle + qposStr;
                //而前缀又可能有1-2个部分{♪◎1UIdgyh863}⒈◎1高速#
                if (dq.GetSourceDir().IndexOf("Prefix1") >= 0)//满足上面的条件
                {
                    if (tf.qTitle.IndexOf("◎1") > 0)
                    {
                        string nbb1 = dn.StringHelper.fas(tf.qTitle, "◎1");
                        string nbb2 = dn.StringHelper.fau(tf.qTitle, "◎1");
                        Mrk = nbb1 + qpreStr + "1" + nbb2 + qposStr;
                    }
                }
                Mrk = ReplacePathTokens(Mrk, qk, true);
                //固定的替换掉的 %*%
                string str1234 = Config.ConfigReader.GetConfigValue("userSet2Path");
                if (str1234 != "")
                {
                    Mrk = Mrk.Replace("%*%", str1234);
                }
                if (AppCore.AppConfig.GetCachePath() != "")
                    Mrk = Mrk.Replace(AppCore.AppConfig.GetCachePath(),AppCore.AppConfig.GetCacheDir());
                qk.qTitle = Mrk;
                qk.qAnalysis = ReplacePathTokens((tf.qAnalysis), qk, true);//
                qk.SetOptions(tf.GetOptions());
                //对于填空题目还有有特别的用处，{打开：『1』→%kspath%\abc.ppt→[blue]%~%\abc.ppt[/blue]←
                if (qk.qClass.IndexOf("Y") == 0)//填空题目格式的{<@blank.doc>}
                {
                    qk.qInit = ReplacePathTokens(qk.qInit, qk, true);
                }
                qk.SetDefaultName(tf.GetAttachment());
            }
            return qk;
        }
        /// <summary>
        /// 获得抽题子目录的子目录，包括目录代码文件
        /// </summary>
        /// <param name="qk"></param>
        /// <returns></returns>
        private string GetQuestionDirectory(ExamSettings qk)
        {
            //当操作男的时候就是这个经理路径
            //返回特别的不屑的路径 c:/kscache/uk0001/uk0001/x.dll //考试目录下
            string RegPath = AppCore.AppConfig.GetCacheDir() + @"\"; 
                    //获得默认目录咯
            string Mp;
            string Nexpath = ez.QuestionLoader.FindQuestionClass(qk.qClass).GetPrefix().Trim();
            Nexpath = ExpandRandomToken(Nexpath);
            string klo;
            if (Nexpath.IndexOf("[ksno]") >= 0)
            {
                Nexpath = Nexpath.Replace("[ksno]",AppCore.AppConfig.GetProfile().userNo);
            }
            else if (Nexpath.IndexOf("[examno]") >= 0)
            {
                Nexpath = Nexpath.Replace("[examno]", dn.StringHelper.fcc(AppCore.AppConfig.GetPageIndex(), 4));
            }
            else if (Nexpath.IndexOf("[quesno]") >= 0)
            {
                Nexpath = Nexpath.Replace("[quesno]",  dn.StringHelper.fcc(qk.GetIndex() + 1, 2));
            }
            else if (Nexpath.IndexOf("[qno]") >= 0)
            {
                Nexpath = Nexpath.Replace("[qno]", dn.StringHelper.fcc(qk.Number, 2));
            }
            else if (Nexpath.IndexOf("[bignoen]") >= 0)//当前大类的分类，
            {
                Nexpath = Nexpath.Replace("[bignoen]", (qk.GetLevel() + 1).ToString());
            }
            else if (Nexpath.IndexOf("[bigno]") >= 0)//当前大类的分类，
            {
                 klo = "一二三四五六七八九十一二三四五六七八九十".Substring(qk.GetLevel(), 1);
                Nexpath = Nexpath.Replace("[bigno]", klo );
            }
            //根据配置的选项来获取
            if (Nexpath == null || Nexpath=="0" || Nexpath.Length < 1)
            {
                Mp = RegPath + @"\";
            }
            else if (Nexpath.Substring(0, 1) == "$")//为$时是绝对路径"$E:\NN"
            {
                Mp = Nexpath.Substring(1) + @"\";
            }
            else
            {
                Mp = RegPath + Nexpath + @"\";
            }
            klo = Config.ConfigReader.GetConfigValue("userSet2Path");
            if (klo != "")
            {
                Mp = Mp.Replace("%*%", klo);
            }
            Mp = Mp.Replace(@"\\", @"\");
            Mp = Mp.Replace(@"\\", @"\");
            //计算当前题目是第几道题
            if (App.Settings2.SettingsService.ReadSetting("qnopath") == "1")
            {
                //lis 每一大类最后加一个题号的文件夹
                string str1 = @"_" + (qk.GetIndex() + 1) + @"\";
                if (Mp.IndexOf(str1)<0)
                {
                    Mp = dn.StringHelper.fba(Mp, '\\');//目录有无后缀\无所谓
                    Mp += str1;
                }
            }
            return Mp;
        }
        /// <summary>
        /// %word!md{3-5}56&56%随机字符数量 [rand]a6，去几个还具体定义了
        /// 目前m可以替换大写字母，d替换数字，z替换大小写字母
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        public string ExpandRandomToken(string ts)
        {
            string str = ts;
            if (str.IndexOf("[rand]") >= 0)
            {
                //替换[rand]
                string S = dn.StringHelper.fav(ts, "[rand]");
                int aa = dn.StringHelper.fcl(dn.StringHelper.far(dn.StringHelper.fau(str, "[rand]"), 1));
                if (aa <= 0)
                {
                    aa = 4;
                }
                if (aa > 10)
                {
                    aa = 10;
                }
                str = dn.StringHelper.fas(str, "[rand]") + dn.StringHelper.fcr(dn.StringHelper.fcf(aa));
                if (S.Length > 2)
                {
                    str = str + S.Substring(1);
                }
            }
            return str;
        }
    }
}

/*
 * Builds exam question objects for a question type from one of three sources: a spreadsheet table
 * of choice or true/false items, a sectioned GB2312 text file, or an XML backup regenerated from a
 * workbook. LoadQuestions and GetQuestionFromList serve choice types from LoadChoiceQuestions,
 * which decodes, shuffles and formats each row and caches the finished list per type letter A to D
 * in AppConfig. Other types go through LoadQuestion, which picks the text or workbook loader by
 * the class's source directory, decodes an encoded standard answer, and falls back to a
 * placeholder question. Both file loaders end in CheckParseRight, which normalizes the ◎
 * separators, adds a fixed analysis note and collects attachment folder names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;
using Models;
using ClassConfig;
using QuestionFiles;
using QuestionDetails;
using FileIO;
using ce;
using cc;
using AppCore;
using TelegraphCoding;
using dn;
using dp;
using ExamFiles;
using FileSync;
using AppFiles;
using Downloads;

namespace QuestionSources
{
    /// <summary>
    /// 这个类是处理所有题目的最下层的方法类。
    /// 这里处理的主要为：从索引中取得一定情况下的所有题目，从一个rar文件中取得所有题目，
    /// 获取一道题目的各个零散的数据部分数据、乱序处理、编码和解码。
    /// 要求将文本型的题目。事先编辑好，一开始就将文本文件内容保存到一个集合中，并且在后面的处理过程中全部随机取用。
    /// </summary>
    public class QuestionLoader
    {
        /// <summary>
        /// 获取一个题型中的所有题目，并返回列表。导入和考试的时候使用。
        /// </summary>
        /// <param name="sType">题型字母</param>
        /// <param name="sFindRange">查找范围，all表示全部题目</param>
        /// <returns></returns>
        public static List<Question2> LoadQuestions(string sType, string sFindRange)
        {
            // The result holds both QuestionDetail items from the choice branch and
            // QuestionFileRef items from LoadQuestion, so both kinds must convert to Question2.
            List<Question2> ljf = new List<Question2>();
            
            ClassSettings jeData = ez.QuestionLoader.FindQuestionClass(sType);
            // GetChoices gives the default set of question numbers; the "all" range switches to
            // GetIndexes. Any other range value keeps the choices.
            List<int> alInt = jeData.GetChoices();
            if (sFindRange == "all")
            {
                alInt = jeData.GetIndexes();
            }
            if (ez.QuestionLoader.IsChoiceClass(sType))
            {
                // A null or empty list triggers one more load attempt; after that, an empty list
                // adds nothing to the result.
                List<QuestionDetail> queTxt = LoadChoiceQuestions(sType);
                if (queTxt == null || queTxt.Count < 1)
                {
                    queTxt = LoadChoiceQuestions(sType);
                }
                // Question numbers are 1-based, so number 1 maps to list index 0. Numbers greater
                // than the list count are skipped rather than wrapped.
                foreach (int i in alInt)
                {
                    if (queTxt != null && i <= queTxt.Count)
                    {
                        ljf.Add(queTxt[i - 1]);
                    }
                }
            }
            else
            {
                // For non-choice types every number yields an entry, because LoadQuestion returns
                // a placeholder instead of null when a question cannot be read.
                foreach (int i in alInt)
                {
                    ljf.Add(LoadQuestion(sType, i));
                }
            }
            return ljf;
        }

        /// <summary>
        /// 从一个表和题号，获取一道题目，返回QuestionFileRef，excel和word专用、xml题目专用
        /// </summary>
        /// <param name="sType">字母代表的表类型</param>
        /// <param name="iNo">题号</param>
        /// <returns></returns>
        public static QuestionFileRef LoadQuestion(string sType, int iNo)
        {
            // Zero or negative numbers return a placeholder numbered 1 without touching any file.
            if (iNo <= 0)
            {
                return CreatePlaceholderQuestion(sType, 1);
            }
            ClassSettings oneQ = ez.QuestionLoader.FindQuestionClass(sType);
            QuestionFileRef oneQue;
            // A source directory containing "xlsx" in any letter case selects the workbook loader;
            // every other directory is read as a sectioned text file.
            if (oneQ.GetSourceDir().ToLower().IndexOf("xlsx") >= 0)
            {
                oneQue = LoadFromWorkbook(sType, iNo, oneQ);
            }
            else
            {
                oneQue = LoadFromTextFile(sType, iNo, oneQ);
            }
            // A null from a loader, such as a table that failed to load, becomes a placeholder
            // that keeps the requested number.
            if (oneQue == null)
            {
                return CreatePlaceholderQuestion(sType, iNo);
            }
            // Appending "0" makes an empty answer yield '0' (48), which falls inside the plain
            // range and skips decoding. A first character below 32 or at 128 and above marks the
            // answer as encoded text for DecodeText.
            short tNo = (short)(oneQue.qStAnswer.Trim() + "0")[0];
            if (tNo < 32 || tNo >= 128)
            {
                // Classes starting with "Z" keep their answer as stored, even when it looks
                // encoded.
                if (oneQue.qClass.IndexOf("Z") != 0)
                {
                    oneQue.qStAnswer = DecodeText(oneQue.qStAnswer, 0);
                    // A decoded answer shorter than two characters after trimming is cleared
                    // instead of being kept.
                    if (oneQue.qStAnswer.Trim().Length < 2)
                    {
                        oneQue.qStAnswer = "";
                    }
                    // For "Y" classes oMainFileName holds a file count. If the answer has fewer
                    // ◎-separated parts than that count, it is replaced wholesale: with a count of
                    // 3 and the answer "x◎y" (two parts), the answer becomes RepeatText with 3 and
                    // the default entry text.
                    if (oneQue.qClass.StartsWith("Y"))
                    {
                        int fileNumber = StringHelper.ToInt(oneQue.oMainFileName);
                        if ((StringHelper.CountOf(oneQue.qStAnswer, "◎") + 1) < fileNumber)
                        {
                            oneQue.qStAnswer = StringHelper.RepeatText(fileNumber, "1,1,#=,1,txt,,z◎");
                        }
                    }
                }
            }
            return oneQue;
        }

        /// <summary>
        /// 专为考试使用，返回单独一题目，已经乱序变序的完整的题目。最重要的是，两个考题有相对独立性，参数只能使用整数。
        /// </summary>
        /// <param name="sType">题型字母</param>
        /// <param name="iNo">是创建题库表格时的唯一题号</param>
        /// <returns></returns>
        public static QuestionDetail GetQuestionFromList(string sType, int iNo)
        {
            // Zero or negative numbers return a placeholder choice numbered 1.
            if (iNo <= 0)
            {
                return CreatePlaceholderChoice(sType, 1);
            }
            // Returns the cached list when it has more than one entry; otherwise the sheet is
            // read, so the second call retries a failed or empty first read.
            List<QuestionDetail> oneQue = LoadChoiceQuestions(sType);
            if (oneQue == null || oneQue.Count < 1)
            {
                oneQue = LoadChoiceQuestions(sType);
            }
            if (oneQue == null || oneQue.Count < 1)
            {
                return CreatePlaceholderChoice(sType, iNo);
            }
            // In-range numbers are 1-based. Larger numbers wrap by modulo: with 10 questions,
            // number 23 gives index 3 and number 20 gives index 0.
            if (iNo <= oneQue.Count)
            {
                return oneQue[iNo - 1];
            }
            else
            {
                return oneQue[iNo % oneQue.Count];
            }
        }

        /// <summary>
        /// 从文本文件中获取一道题目
        /// </summary>
        /// <param name="sType"></param>
        /// <param name="iNo"></param>
        /// <param name="jeData"></param>
        /// <returns></returns>
        private static QuestionFileRef LoadFromTextFile(string sType, int iNo, ClassSettings jeData)
        {
            // The code combines the class's encoding name with the question number padded by
            // StringHelper.PadNumber; the "01" suffix added below forms the key for the stored XML
            // fields.
            string gId = jeData.GetEncodingName() + StringHelper.PadNumber(iNo, 2);

            string fileName = ExamFilePaths.ResolveCategoryPath(sType, iNo);
            // Field 0 stored under the key is compared with the MD5 of the question file. On a
            // match, field 1 becomes the attachment number. Otherwise the file is downloaded
            // again, and the result of DownloadFile is recorded as "_DW" plus that number.
            string backNo = "00000";
            string strdecry = FileDownloader.GetXmlFieldValue(gId + "01", sType, 0);
            string deMa = FileHelper.ComputeFileMd5(fileName);
            if (strdecry == deMa)
            {
                backNo = FileDownloader.GetXmlFieldValue(gId + "01", sType, 1);
            }
            else
            {
                int nor = FileDownloader.DownloadFile(gId + "01", sType, 0);
                backNo = "_DW" + nor;
            }
            List<string> liV = FileHelper.ReadAllNonEmptyLines(fileName, "GB2312");
            // Lines before the first section marker go into oMainFileName, because this is the
            // starting section name.
            string oN = "oMainFileName";
            QuestionFileRef que = new QuestionFileRef();
            que.SetCode(gId);
            que.Number = iNo;
            que.SetTip(jeData.qCName);
            que.qClass = sType;
            que.qTitle = "";
            que.qStAnswer = "";
            que.qInit = "";
            que.qAnalysis = "";
            que.oMainFileName = "";
            que.qDescription = "";
            que.qBack1 = "";
            QuestionFileRef queTxt = que;
            string backFileName = "";
            for (int e = 0; e < liV.Count; e++)
            {
                // A marker line is longer than 13 characters and contains "******----". The
                // section name between "******----" and "----******" applies to the following
                // lines, and the marker itself is not stored.
                if (liV[e].Length > 13 && liV[e].Contains("******----"))
                {
                    oN = StringHelper.Between(liV[e], "******----", "----******");
                    continue;
                }
                // oMainFileName and qBack0 keep only the last line of their section. The other
                // sections collect every line with a trailing ◎, so "Open" and "Save" under qTitle
                // give "Open◎Save◎". Lines under unknown section names are dropped.
                switch (oN)
                {
                    case "oMainFileName": queTxt.oMainFileName = liV[e]; break;
                    case "qTitle": queTxt.qTitle += liV[e] + "◎"; break;
                    case "qStAnswer": queTxt.qStAnswer += liV[e] + "◎"; break;
                    case "qInit": queTxt.qInit += liV[e] + "◎"; break;
                    case "qAnalysis": queTxt.qAnalysis += liV[e] + "◎"; break;
                    case "qDescription": queTxt.qDescription += liV[e] + "◎"; break;
                    case "qBack1": queTxt.qBack1 += liV[e] + "◎"; break;
                    case "qBack0": backFileName = liV[e]; break;
                }
            }
            // A description shorter than 20 characters is kept as a prefix joined by "-" to the
            // first 20 characters of the title. An empty description gives just the title's start.
            if (queTxt.qDescription.Trim().Length < 20)
            {
                queTxt.qDescription =
                    ((!XmlQuery2.IsBlank(queTxt.qDescription)) ? queTxt.qDescription.Trim() + "-" : "") +
                    StringHelper.Left(queTxt.qTitle, 20);
            }
            queTxt.SetAttachment(backNo);

            //由于移植目标机的原因，不能存储过多文件名，因此将原来的题名作为反路径，和扩展名紧挨着
            if (backFileName.IndexOf("[") >= 0 && backFileName.IndexOf("]") >= 0)
            {
                // The appended "[" closes the last bracketed segment. With the subject code "E",
                // "Name[w]a.docx[e]b.xlsx" becomes "name[w]a.docx[e]b.xlsx[", and qBack1 becomes
                // "b.xlsx", the lower-cased text between "[e]" and the next "[". Without a
                // matching segment, qBack1 keeps the value read from the file.
                string extt = "[" + AppConfig.GetSubjectCode().ToLower() + "]";
                string subbak = backFileName.ToLower() + "[";
                if (subbak.IndexOf(extt) >= 0)//同一目标机，就使用其中的扩展名
                {
                    queTxt.qBack1 = StringHelper.Between(subbak, extt, "[");
                }
            }

            // Runs the same normalization as the workbook loader, so both sources give questions
            // in the same shape.
            queTxt = CheckParseRight(queTxt);
            return queTxt;
        }

        /// <summary>
        /// 从xml文件中获取一道题目
        /// </summary>
        /// <param name="sType"></param>
        /// <param name="iNo"></param>
        /// <param name="jeData"></param>
        /// <returns></returns>
        private static QuestionFileRef LoadFromWorkbook(string sType, int iNo, ClassSettings jeData)
        {
            // The name built here is the key for the stored MD5 and attachment number. The backup
            // XML path is the system file path with "2891" replaced by "2892".
            string XmlFileName = "2891" + jeData.GetEncodingName();
            string sysFileName = ExamFilePaths.ResolveMianjianPath(sType);
            string backFileName = sysFileName.Replace("2891", "2892");

            DateTime oDT = (new FileHelper()).GetLastWriteTime(backFileName);
            // The backup's formatted write time and the first line of the start-time file are
            // compared as ordinal strings, so the comparison follows the character order of the
            // two texts. The backup is rebuilt only when it sorts before the start time, and
            // otherwise the existing XML is queried as is.
            string fDateTime = new StringHelper().FormatDateTime(oDT);
            string cDateTime = FileHelper.ReadFirstLine(new AppFilePaths().GetStartTimePath(), "GB2312");

            // When the backup is not rebuilt, the attachment number stays "00000" for this call.
            string backNo = "00000";
            if (String.Compare(fDateTime, cDateTime, StringComparison.Ordinal) < 0)//如果备份文件旧于系统文件，那么就重新生成备份文件
            {
                string strEncry = FileHelper.ComputeFileMd5(sysFileName);
                if (FileDownloader.GetXmlFieldValue(XmlFileName, sType, 0) == strEncry)
                {
                    backNo = FileDownloader.GetXmlFieldValue(XmlFileName, sType, 1);
                }
                else
                {
                    int nor = FileDownloader.DownloadFile(XmlFileName, sType, 0);
                    backNo = "_DW" + nor;
                }
                // Sheet "1" of the system file is read. Columns 0 to 7 hold the number, main file
                // name, title, answer, init, analysis, description and back text, in that order.
                DataTable oTable = (new DataGateway()).LoadTable(sysFileName, true, "1");
                if (oTable == null)
                {
                    return null;
                }
                int iRow = oTable.Rows.Count;
                StringBuilder buStr = new StringBuilder();
                buStr.Append("<?xml version='1.0' encoding='UTF-8'?>\r\n");
                buStr.Append("<QOperations>\r\n");
                for (int i = 0; i < iRow; i++)
                {
                    // The first four elements are always written. The last four are written only
                    // when the cell text is non-empty. Every text value goes inside CDATA so
                    // markup characters in the cells do not need escaping.
                    string temChr = "";
                    buStr.Append("<QOperation>\r\n");
                    buStr.Append("  <qNo>");
                    buStr.Append(StringHelper.ToStr(oTable.Rows[i][0]));
                    buStr.Append("</qNo>\r\n");

                    buStr.Append("  <oMainFileName>");
                    buStr.Append("<![CDATA[");
                    buStr.Append(StringHelper.ToStr(oTable.Rows[i][1]));
                    buStr.Append("]]>");
                    buStr.Append("</oMainFileName>\r\n");

                    buStr.Append("  <qTitle>");
                    buStr.Append("<![CDATA[");
                    buStr.Append(StringHelper.ToStr(oTable.Rows[i][2]));
                    buStr.Append("]]>");
                    buStr.Append("</qTitle>\r\n");

                    buStr.Append("  <qStAnswer>");
                    buStr.Append("<![CDATA[");
                    buStr.Append(StringHelper.ToStr(oTable.Rows[i][3]));
                    buStr.Append("]]>");
                    buStr.Append("</qStAnswer>\r\n");

                    temChr = StringHelper.ToStr(oTable.Rows[i][4]);
                    if (temChr != "")
                    {
                        buStr.Append("  <qInit>");
                        buStr.Append("<![CDATA[");
                        buStr.Append(temChr);
                        buStr.Append("]]>");
                        buStr.Append("</qInit>\r\n");
                    }

                    temChr = StringHelper.ToStr(oTable.Rows[i][5]);
                    if (temChr != "")
                    {
                        buStr.Append("  <qAnalysis>");
                        buStr.Append("<![CDATA[");
                        buStr.Append(temChr);
                        buStr.Append("]]>");
                        buStr.Append("</qAnalysis>\r\n");
                    }

                    temChr = StringHelper.ToStr(oTable.Rows[i][6]);
                    if (temChr != "")
                    {
                        buStr.Append("  <qDescription>");
                        buStr.Append("<![CDATA[");
                        buStr.Append(temChr);
                        buStr.Append("]]>");
                        buStr.Append("</qDescription>\r\n");
                    }

                    temChr = StringHelper.ToStr(oTable.Rows[i][7]);
                    if (temChr != "")
                    {
                        buStr.Append("  <qBack1>");
                        buStr.Append("<![CDATA[");
                        buStr.Append(temChr);
                        buStr.Append("]]>");
                        buStr.Append("</qBack1>\r\n");
                    }
                    buStr.Append("</QOperation>\r\n");
                }
                buStr.Append("</QOperations>\r\n");
                // The whole XML is rewritten in UTF-8 on every rebuild, replacing any earlier
                // backup.
                FileHelper.WriteTextFile(backFileName, buStr.ToString(), "utf-8");
                oTable.Reset();
                oTable = null;
            }

            // Selects the QOperation whose qNo text equals the requested number. Because the XML
            // is regenerated from the whole sheet, every row stays queryable by its first-column
            // value.
            string xPath = "QOperations/QOperation[qNo='" + StringHelper.ToStr(iNo) + "']";
            XmlNode oneQue = XmlQuery2.SelectNode(backFileName, xPath,
                "0", "0", "0", "0", "0", "0", "0", "0");
            QuestionFileRef que = new QuestionFileRef();
            que.SetCode(jeData.GetEncodingName() + StringHelper.PadNumber(iNo, 2));
            que.Number = iNo;
            que.SetTip(jeData.qCName);
            que.qClass = sType;
            que.qTitle = XmlQuery2.GetNodeText(oneQue, "qTitle", "0", "0", "0", "0", "0", "0", "0", "0");
            que.qStAnswer = XmlQuery2.GetNodeText(oneQue, "qStAnswer", "0", "0", "0", "0", "0", "0", "0", "0");
            que.qInit = XmlQuery2.GetNodeText(oneQue, "qInit", "0", "0", "0", "0", "0", "0", "0", "0");
            que.qAnalysis = XmlQuery2.GetNodeText(oneQue, "qAnalysis", "0", "0", "0", "0", "0", "0", "0", "0");
            que.oMainFileName = XmlQuery2.GetNodeText(oneQue, "oMainFileName", "0", "0", "0", "0", "0", "0", "0", "0");
            que.qDescription = XmlQuery2.GetNodeText(oneQue, "qDescription", "0", "0", "0", "0", "0", "0", "0", "0");
            que.qBack1 = XmlQuery2.GetNodeText(oneQue, "qBack1", "0", "0", "0", "0", "0", "0", "0", "0");
            QuestionFileRef queTxt = que;
            // The same 20-character description rule as the text loader, so both sources build
            // descriptions the same way.
            if (queTxt.qDescription.Trim().Length < 20)
            {
                queTxt.qDescription =
                    ((!XmlQuery2.IsBlank(queTxt.qDescription)) ? queTxt.qDescription.Trim() + "-" : "") +
                    StringHelper.Left(queTxt.qTitle, 20);
            }
            queTxt.SetAttachment(backNo);

            //发现标准答案有问题，那么就不透传给考生。考生可能据此作弊。
            if (XmlQuery2.IsInvalid(queTxt.qBack1))
            {
                queTxt.qBack1 = "";
            }

            queTxt = CheckParseRight(queTxt);

            return queTxt;
        }

        /// <summary>
        /// 按标志决定是否解码文本，返回去掉首尾空白的文本
        /// </summary>
        /// <param name="txtStr"></param>
        /// <param name="chrNo"></param>
        /// <returns></returns>
        private static string DecodeIfMarked(string txtStr, int chrNo)
        {
            string temStr = txtStr;
            // Decoding happens only when the flag is above 20 and divides 1517. The value 37 set
            // by LoadChoiceQuestions passes, since 1517 = 37 × 41, while the default 0 does not.
            // The text is trimmed in both cases.
            if (chrNo > 20 && 1517 % chrNo == 0)
            {
                temStr = DecodeText(txtStr, 0);
            }
            return temStr.Trim();
        }

        /// <summary>
        /// 为了在导出时，有个相对稳定的名称，而此名称中存在 1，2，填空题，压缩题，但这些附件没有，必须另外想办法加上这些信息
        /// </summary>
        /// <param name="fNames"></param>
        /// <returns></returns>
        private static List<string> ExtractAttachmentNames(string fNames)
        {
            // The seven-character suffix turns null or blank input into a fixed text that can be
            // detected. It also pads the end, so a marker on the last real character still has the
            // eight characters that the substring below needs.
            string temStr = (fNames ?? "").Trim() + "abcdefg";//哈希表里不能存储null数据
            if (temStr == "abcdefg")
            {
                return null;
            }
            List<string> fNameList = new List<string>();
            string chrStr = "";
            string tStr = "";
            for (int i = 0; i < temStr.Length; i++)
            {
                chrStr = temStr.Substring(i, 1);
                // After a ¤, € or ‰ marker, the character right after it is skipped and the next
                // six are taken as a name: "¤:abc123" yields "abc123". Adding 6 plus the loop's
                // own increment resumes the scan just past the name.
                if (chrStr == "¤" || chrStr == "€" || chrStr == "‰")
                {
                    tStr = temStr.Substring(i + 2, 6);
                    fNameList.Add(tStr);
                    i += 6;
                }
            }
            // A "〓[" after position 0 together with a "■" marks an archive reference. The text
            // "[x]<ab>{c12345}■" adds "CF@ab#c12345.rar".
            if (temStr.IndexOf("〓[") > 0 && temStr.IndexOf("■") > 0)
            {
                string p1 = StringHelper.Between(temStr, "]<", ">{");
                string p2 = StringHelper.Between(temStr, ">{", "}■");
                string tPath = "CF@" + p1 + "#" + p2 + ".rar";
                fNameList.Add(tPath);
            }
            return fNameList;
        }

        /// <summary>
        /// 和ExtractAttachmentNames(string)配套使用的从题目文本中获取附件文件名的方法
        /// </summary>
        /// <param name="sPre"></param>
        /// <param name="qSour"></param>
        /// <returns></returns>
        private static List<string> CollectAttachmentFolders(string sPre, string qSour)
        {
            try
            {
                // A blank qSour gives null here, so the list copy throws and the catch returns
                // null for the whole method.
                List<string> hast1 = ExtractAttachmentNames(qSour);
                List<string> hast2 = StringHelper.SplitToList(sPre, 0, '◎');
                List<string> ZL = new List<string>(hast1);
                ZL.AddRange(hast2);
                int i = 0;
                int j = 0;
                string tmStr = "";
                List<string> fold = new List<string>();
                // Entries longer than six characters count only when a '#' after position 0 is
                // followed by ".rar" exactly seven characters later, as in "CF@ab#c12345.rar",
                // which gives "c12345". Entries of exactly six characters after trimming are taken
                // whole, and shorter entries are ignored.
                foreach (string tStr in ZL)
                {
                    tmStr = tStr.Trim();
                    if (tmStr.Length > 6)
                    {
                        i = tStr.IndexOf("#");
                        j = tStr.IndexOf(".rar", i + 1);
                        if (i > 0 && j - i == 7)
                        {
                            string t2Str = StringHelper.Between(tStr, "#", ".rar");
                            fold.Add(t2Str);
                        }
                    }
                    else if (tmStr.Length == 6)
                    {
                        fold.Add(tmStr);
                    }
                }
                return fold;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 将输入的que内部的ABCD顺序打乱，在ZL后面提供换序的提示。因为主体程序中ABCD是固定的，所以会造成判断上的混乱。
        /// 选项打乱时，分析题也改过来
        /// 
        /// 如果分析题格式是：所以要用ASP[A]编程。只允许是ABCD
        /// </summary>
        /// <param name="que"></param>
        /// <returns></returns>
        private static QuestionDetail ShuffleOptions(QuestionDetail que, int orby)
        {
            // The question passed in is changed in place and also returned; no copy is made.
            QuestionDetail que1 = que;
            int noR = "ABCD".IndexOf(que.qStAnswer.ToUpper());
            int nor = 0;
            string qTex = que.qAnalysis;
            string qYp = qTex;
            // The permutation string is read digit by digit, and digit i picks which original
            // option moves into slot i. With the order "2031" and answer "C", slot 0 receives the
            // old C, so the answer becomes "A".
            string te = GetRandomOrder(orby);
            string[] aler = new string[4];
            string[] alak = new string[4];
            aler[0] = que.GetOptionA();
            aler[1] = que.GetOptionB();
            aler[2] = que.GetOptionC();
            aler[3] = que.GetOptionD();
            for (int i = 0; i < 4; i++)
            {
                int atr = StringHelper.ToInt(te[i]);
                alak[i] = aler[atr];
                if (atr == noR)
                {
                    nor = i;
                }
                string se = "";
                string sea = "";
                // Analysis text refers to options as "[A]" to "[D]". Each bracketed original
                // letter is replaced by its new unbracketed slot letter, so the replaced text
                // cannot be matched again by a later pass of this loop.
                if (qTex != null && qTex.Length > 3)//分析题中的选项索引处理要必须复杂些，因为改的题目太多了。
                {
                    se = "ABCD".Substring(i, 1);
                    sea = "ABCD".Substring(atr, 1);
                    qYp = qYp.Replace("[" + sea + "]", se);
                }
            }
            que1.SetOptionA(alak[0]);
            que1.SetOptionB(alak[1]);
            que1.SetOptionC(alak[2]);
            que1.SetOptionD(alak[3]);
            que1.qStAnswer = "ABCD".Substring(nor, 1);
            que1.qAnalysis = qYp;
            return que1;
        }

        /// <summary>
        /// 上一个方法的辅助工具。适用于选择题。随机返回四个选项的一种排列顺序。
        /// </summary>
        /// <returns></returns>
        private static string GetRandomOrder(int multiBy)
        {
            // The array lists all 24 orderings of the digits 0 to 3, six for each leading digit.
            string[] aler = new string[]{
"0123", "0132", "0213", "0231", "0312", "0321",
 "1023", "1032", "1203", "1230", "1302", "1320",
 "2013", "2031", "2103", "2130", "2301", "2310",
 "3012", "3021", "3102", "3120", "3201", "3210"};
            Random oRan = new Random();
            // A new Random is combined with the caller's value and reduced modulo 24. For example,
            // a draw of 200 with multiBy 5 gives 235, then 235 % 24 = 19, which selects "3021".
            int i = oRan.Next(133, 3017) + multiBy * 7;
            i = i % 24;
            return aler[i];
        }

        /// <summary>
        /// 将字符串解码，并在末尾加一个*号，表示以此结尾。如果长度大于15个字符，那么取前15个字符。返回题目乱序之后的标准字符串。
        /// 题目原始数据是“阿”字开头，正真的编码长度后的字符是“阿”，用于判别截取长度。
        /// </summary>
        /// <param name="nbStr"></param>
        /// <param name="sizTro">取不取题目编码前15个字符，0表示不取，无文的编码也不再分开题字和文件名，让题目完全自定义</param>
        /// <returns></returns>
        public static string DecodeText(string nbStr, int sizTro = 0)
        {
            StringBuilder qResure = new StringBuilder();
            if (nbStr.Length < 1)
            {
                return "";
            }
            // ◎ separators are removed first, and then each character pair is swapped, so "badc"
            // becomes "abcd". An odd final character stays at the end.
            nbStr = nbStr.Replace("◎", "");
            StringBuilder buStr = new StringBuilder();
            for (int i = 0; i < nbStr.Length - 1; i += 2)
            {
                buStr.Append(nbStr[i + 1]);
                buStr.Append(nbStr[i]);
            }
            if (nbStr.Length % 2 == 1)
            {
                buStr.Append(nbStr[nbStr.Length - 1]);
            }
            string fcy = buStr.ToString();
            int tNo = 0;
            // The first swapped character, passed through TelegraphCodec.NumberToChinese, gives a
            // key reduced modulo 100. Each later character is shifted down by 101 times that key
            // before NumberToCode.
            tNo = StringHelper.ToInt(TelegraphCodec.NumberToChinese(-1, fcy.Substring(0, 1))) % 100;
            for (int i = 1; i < fcy.Length; i++)
            {
                // Decoding stops at the first "阿", so anything after it is ignored.
                if (fcy.Substring(i, 1) == "阿")
                {
                    break;
                }
                string nChr = TelegraphCodec.NumberToCode(StringHelper.ToInt(TelegraphCodec.NumberToChinese(-1, fcy.Substring(i, 1))) - 101 * tNo);//解码中使用
                qResure.Append(nChr);
            }
            // The collected codes are read as hexadecimal bytes and decoded as GB2312 text before
            // normalization.
            byte[] dstb = TelegraphCodec.HexToBytes(qResure.ToString());
            string strValue = Encoding.GetEncoding("GB2312").GetString(dstb);
            strValue = StringHelper.NormalizeText(strValue);//题目显示内容的标准化当

            // Only a flag of exactly 1 truncates the result, to its first 15 characters.
            if (sizTro == 1 && strValue.Length > 15)
            {
                strValue = strValue.Substring(0, 15);
            }

            return strValue;
        }

        /// <summary>
        /// 检测和修改题目设计中的不当之处。试题设施不可能一次做好，后面可能会有少数变化，这些变化可能导致题目不正常。因此统一在这儿进行变换和修改，
        /// 以确保程序正常。
        /// </summary>
        /// <param name="qTxt"></param>
        /// <returns></returns>
        private static QuestionFileRef CheckParseRight(QuestionFileRef qTxt)
        {
            if (qTxt == null)
            {
                return null;
            }
            //应该和题目在显示上统一协调
            qTxt.qTitle = StringHelper.TrimChar(qTxt.qTitle, '◎');
            // Leading and trailing ◎ left by the line-by-line section reader are removed from each
            // multi-line field.
            qTxt.qStAnswer = StringHelper.TrimChar(qTxt.qStAnswer, '◎');
            qTxt.qInit = StringHelper.TrimChar(qTxt.qInit, '◎');
            qTxt.qAnalysis = StringHelper.TrimChar(qTxt.qAnalysis, '◎');
            if (qTxt.qAnalysis.Contains("◎◎"))
            {
                // One Replace pass shortens "a◎◎◎b" only to "a◎◎b", so runs of three or more
                // separators are reduced but not fully merged.
                qTxt.qAnalysis = qTxt.qAnalysis.Replace("◎◎", "◎");
            }
            if (qTxt.qAnalysis.Contains("◎ ◎"))
            {
                qTxt.qAnalysis = qTxt.qAnalysis.Replace("◎ ◎", "◎");
            }
            if (XmlQuery2.IsBlank(qTxt.qAnalysis))//长度为0时
            {
                qTxt.qAnalysis = "";
            }
            qTxt.qDescription = qTxt.qDescription.Replace("◎", "");
            // A blank description takes the first 10 title characters, but only when the title has
            // at least 10. A shorter title leaves the description blank.
            if ((XmlQuery2.IsBlank(qTxt.qDescription)) && qTxt.qTitle.Length >= 10)
            {
                qTxt.qDescription = qTxt.qTitle.Substring(0, 10);
            }

            string qoType = qTxt.qClass.Substring(0, 1);
            // When the configured office version is "WPS", the main file name and its mentions in
            // qInit are switched to WPS extensions.
            if (AppConfig.GetExamConfig().verOff.ToUpper() == "WPS")
            {
                qTxt = ConvertToWpsNames(qTxt);
            }

            qTxt.qBack1 = StringHelper.TrimChar(qTxt.qBack1, '◎');
            // The folders are collected from qInit and the title after the normalization above, so
            // trimmed separators do not create empty entries.
            qTxt.SetOptions(CollectAttachmentFolders(qTxt.qInit, qTxt.qTitle));
            string bTxt = "文字解析和操作视频仅供参考，与实际题目有冲突的，以题目要求为准。";
            // The note is added only when it is absent, so running this method twice does not
            // duplicate it. An empty analysis becomes "◎" followed by the note.
            if (qTxt.qAnalysis.IndexOf(bTxt) < 0)
            {
                qTxt.qAnalysis = qTxt.qAnalysis + "◎" + bTxt;
            }

            return qTxt;
        }

        /// <summary>
        /// 上一个方法的辅助方法。备用。
        /// </summary>
        /// <param name="que"></param>
        /// <returns></returns>
        private static QuestionFileRef ConvertToWpsNames(QuestionFileRef que)
        {
            // The object passed in is changed and returned. Class letter E maps .xlsx to .et, P
            // maps .pptx to .dps, and every other class maps .docx to .wps.
            QuestionFileRef que2 = que;
            string inS = ".docx";
            string ouS = ".wps";
            if (que.qClass.Substring(0, 1) == "E")
            {
                inS = ".xlsx";
                ouS = ".et";
            }
            else if (que.qClass.Substring(0, 1) == "P")
            {
                inS = ".pptx";
                ouS = ".dps";
            }

            string str1 = que.oMainFileName.ToLower();
            // The extension check uses the lower-cased name, so "Report.DOCX" becomes
            // "Report.wps". The qInit replacement, however, matches the file name in its original
            // case.
            if (StringHelper.Right(str1, 5) == inS && str1.Length > 5)
            {
                string tStr = que.oMainFileName.Substring(0, str1.Length - 5) + ouS;
                que2.qInit = que.qInit.Replace(que.oMainFileName, tStr);
                que2.oMainFileName = tStr;
            }

            return que2;
        }

        /// <summary>
        /// 返回一道题目，最常用。如果出现错误，那么返回一道虚拟的简答题。
        /// </summary>
        /// <param name="sType"></param>
        /// <param name="iNo"></param>
        /// <returns></returns>
        private static QuestionDetail CreatePlaceholderChoice(string sType, int iNo)
        {
            // Returns a fixed four-option question with answer "A" and code "0001". Only the
            // number and the type come from the caller.
            QuestionDetail que = new QuestionDetail();
            que.SetCode("0001");
            que.Number = iNo;
            que.SetTip("测试题"); que.qClass = sType;
            que.qTitle = "没有此题或者是多题目组。（   ）" + iNo;
            que.qStAnswer = "A";
            que.SetOptionA("www.site-a.example");
            que.SetOptionB("www.site-b.example");
            que.SetOptionC("www.site-c.example");
            que.SetOptionD("www.site-d.example");
            que.qAnalysis = "A是示例网站，其余都是信息技术考试网站。";
            que.qInit = "";
            return que;
        }

        /// <summary>
        /// 上面的方法的辅助方法。只不过返回了一道具体的题目。考试和导出专用
        /// </summary>
        /// <param name="sType"></param>
        /// <param name="iNo"></param>
        /// <returns></returns>
        private static QuestionFileRef CreatePlaceholderQuestion(string sType, int iNo)
        {
            // The title and analysis both carry the first download address from DownloadHelper,
            // and the answer text marks the question as not scored.
            QuestionFileRef que = new QuestionFileRef();
            que.SetCode("0001");
            que.Number = iNo;
            que.SetTip("没有此题或者是多题目组"); que.qClass = sType;
            que.qTitle = "没有此题或者是多题目组，请到下面的地址下载：◎" + new DownloadHelper().GetDownloadUrl(1);
            que.qDescription = "新的题目";
            que.qStAnswer = "不用评分";
            que.qInit = "0";
            que.qAnalysis = "没有此题或者是多题目组，请到下面的地址下载：◎" + new DownloadHelper().GetDownloadUrl(1);
            que.oMainFileName = "";
            return que;
        }

        /// <summary>
        /// 从一个rar文件中读取文本，并生成不带编码的题目数据集合。考试和导出专用
        /// </summary>
        /// <param name="sType"></param>
        /// <returns></returns>
        private static List<QuestionDetail> LoadChoiceQuestions(string sType)
        {
            string qType = StringHelper.Left(sType, 1);
            //不是瞬时单目，而是和学时考试类似的容器型静态变量
            if (qType == "A" && AppConfig.GetNotesA() != null && AppConfig.GetNotesA().Count > 1)
            {
                return AppConfig.GetNotesA();
            }
            if (qType == "B" && AppConfig.GetNotesB() != null && AppConfig.GetNotesB().Count > 1)
            {
                return AppConfig.GetNotesB();
            }
            if (qType == "C" && AppConfig.GetNotesC() != null && AppConfig.GetNotesC().Count > 1)
            {
                return AppConfig.GetNotesC();
            }
            if (qType == "D" && AppConfig.GetNotesD() != null && AppConfig.GetNotesD().Count > 1)
            {
                return AppConfig.GetNotesD();
            }

            DataTable oTable = new DataTable();
            string sysFileName = ExamFilePaths.ResolveMianjianPath(sType);
            // Type B reads sheet "2", type C reads sheet "3", and every other letter reads sheet
            // "1" of the same system file.
            if (qType == "B")
            {
                oTable = (new DataGateway()).LoadTable(sysFileName, true, "2");
            }
            else if (qType == "C")
            {
                oTable = (new DataGateway()).LoadTable(sysFileName, true, "3");
            }
            else
            {
                oTable = (new DataGateway()).LoadTable(sysFileName, true, "1");
            }
            if (oTable == null)
            {
                return null;
            }
            int iRow = oTable.Rows.Count;
            List<QuestionDetail> ljg = new List<QuestionDetail>();
            ClassSettings jeData = ez.QuestionLoader.FindQuestionClass(sType);
            int chrNo = 0;
            // A "standalon" directory found after position 0 sets the flag to 37, which makes
            // DecodeIfMarked decode the title, options and analysis.
            if (jeData.GetSourceDir().IndexOf("standalon") > 0)
            {
                chrNo = 37;
            }
            string tStr = "选择题";
            for (int i = 0; i < iRow; i++)
            {
                QuestionDetail que = new QuestionDetail();
                // Column 0 holds the tip, 1 the code, 2 the number, 3 the title and 4 the answer.
                // Non-C types take options from columns 5 to 8 and the analysis from column 9.
                // Type C takes its analysis from column 5.
                que.SetCode(StringHelper.ToStr(oTable.Rows[i][1]));
                que.Number = StringHelper.ToInt(oTable.Rows[i][2]);
                que.SetTip(StringHelper.ToStr(oTable.Rows[i][0]));
                que.qClass = sType;

                que.qTitle = DecodeIfMarked(StringHelper.ToStr(oTable.Rows[i][3]), chrNo);
                que.qStAnswer = StringHelper.ToStr(oTable.Rows[i][4]).Trim();
                QuestionDetail queTxt = que;

                if (sType.Substring(0, 1) != "C")
                {
                    queTxt.SetOptionA(DecodeIfMarked(StringHelper.ToStr(oTable.Rows[i][5]), chrNo));
                    queTxt.SetOptionB(DecodeIfMarked(StringHelper.ToStr(oTable.Rows[i][6]), chrNo));
                    queTxt.SetOptionC(DecodeIfMarked(StringHelper.ToStr(oTable.Rows[i][7]), chrNo));
                    queTxt.SetOptionD(DecodeIfMarked(StringHelper.ToStr(oTable.Rows[i][8]), chrNo));
                    queTxt.qAnalysis = DecodeIfMarked(StringHelper.ToStr(oTable.Rows[i][9]), chrNo);
                }
                else
                {
                    queTxt.qAnalysis = DecodeIfMarked(StringHelper.ToStr(oTable.Rows[i][5]), chrNo);
                }

                //用于数据修正，显示不出正确的答案
                string tans = queTxt.qStAnswer.Trim();
                // An empty answer, or one starting with "NULL", defaults to "A".
                if (tans == "" || tans.IndexOf("NULL") == 0)
                {
                    tans = "A";
                }
                queTxt.qStAnswer = tans;

                //标准答案在字符串中循环打乱（答案打乱的中的ABCD固定不动）
                if (sType.Substring(0, 1) != "C" && tans.Length == 1 && jeData.GetSourceDir().IndexOf("norand") < 0 &&
                    queTxt.GetOptionD() != "NOBRANCH" && queTxt.GetOptionC() != "NOBRANCH" && !queTxt.GetOptionA().Contains("[nochoiceitems]") && !queTxt.GetOptionD().Contains("[choiceCount="))
                {
                    // Mixing the current ticks with the question number gives each question its
                    // own seed from 0 to 23 within a single load.
                    int orby = (int)(((DateTime.Now.Ticks) + queTxt.Number * 3) % 24);
                    queTxt = ShuffleOptions(queTxt, orby);
                }
                // A numeric tip, or one shorter than two characters, is left out of the
                // description.
                if (CodeValidator.IsNumeric(queTxt.GetTip()) || queTxt.GetTip().Length < 2)
                {
                    queTxt.qDescription = queTxt.qTitle;
                }
                else
                {
                    queTxt.qDescription =
                        ((!XmlQuery2.IsBlank(queTxt.GetTip())) ? queTxt.GetTip() + "-" : "") +
                        queTxt.qTitle;
                }

                string strQ;
                // SetScore receives 2 for true/false and two-option items, 3 for three-option
                // items, and the [choiceCount=n] value where one is present. Plain four-option
                // items leave it unset.
                if (sType.Substring(0, 1) == "C")
                {
                    tStr = "判断题";
                    queTxt.SetScore(2);
                    strQ = queTxt.qTitle + "◎A.正确     B.错误";
                }
                else if (queTxt.GetOptionA().Contains("[nochoiceitems]"))//简答题，没有选项选项
                {
                    strQ = queTxt.qTitle;
                    if (queTxt.GetOptionA().Contains("[choiceCount="))
                    {
                        queTxt.SetScore(StringHelper.ToInt(StringHelper.Between(queTxt.GetOptionA(), "[choiceCount=", "]")));
                    }
                }
                else if (queTxt.GetOptionC() == "NOBRANCH")//只有两个选项，没有C
                {
                    strQ = queTxt.qTitle + "◎A." + queTxt.GetOptionA() + "◎B." + queTxt.GetOptionB();
                    queTxt.SetScore(2);
                }
                else if (queTxt.GetOptionD() == "NOBRANCH")//只有ABC，没有D
                {
                    strQ = queTxt.qTitle + "◎A." + queTxt.GetOptionA() + "◎B." + queTxt.GetOptionB() + "◎C." + queTxt.GetOptionC();
                    queTxt.SetScore(3);
                }
                else if (queTxt.GetOptionD().Contains("[choiceCount="))//ABCD四个，但是选项多余四个，未知个数
                {
                    // Option D text after the first "]" is shown, so the [choiceCount=n] marker
                    // does not appear in the question.
                    strQ = queTxt.qTitle + "◎A." + queTxt.GetOptionA() + "◎B." + queTxt.GetOptionB() + "◎C." + queTxt.GetOptionC() + "◎D." +
                        StringHelper.After(queTxt.GetOptionD(), "]");
                    queTxt.SetScore(StringHelper.ToInt(StringHelper.Between(queTxt.GetOptionD(), "[choiceCount=", "]")));
                }
                else
                {
                    strQ = queTxt.qTitle + "◎A." + queTxt.GetOptionA() + "◎B." + queTxt.GetOptionB() + "◎C." + queTxt.GetOptionC() + "◎D." + queTxt.GetOptionD();
                }

                // Attachment names are taken from the fully formatted text, so markers inside
                // options count as well as markers in the title.
                List<string> temFiles = ExtractAttachmentNames(strQ);
                queTxt.qInit = StringHelper.JoinList(temFiles, "◎");
                queTxt.SetOptions(CollectAttachmentFolders(queTxt.qInit, queTxt.qTitle));

                // A blank tip, or one containing "NULL", becomes the type label: "判断题" for type C
                // and "选择题" otherwise.
                if ((XmlQuery2.IsBlank(queTxt.GetTip())) || queTxt.GetTip().Contains("NULL"))
                {
                    queTxt.SetTip(tStr);
                }

                //过滤掉NULL的不当数据
                if (queTxt.qAnalysis.Length < 2)
                {
                    queTxt.qAnalysis = "";
                }
                if (queTxt.qAnalysis.ToUpper().IndexOf("NULL") == 0)
                {
                    queTxt.qAnalysis = "";
                }

                // The title is replaced with the formatted text only after it has been used for
                // the description and for folder collection above.
                queTxt.qTitle = strQ;
                ljg.Add(queTxt);
            }
            // Each finished list is stored under its type letter. Other letters are not cached and
            // are read from the sheet on every call.
            if (qType == "A")
            {
                AppConfig.SetNotesA(ljg);
            }
            else if (qType == "B")
            {
                AppConfig.SetNotesB(ljg);
            }
            else if (qType == "C")
            {
                AppConfig.SetNotesC(ljg);
            }
            else if (qType == "D")
            {
                AppConfig.SetNotesD(ljg);
            }
            oTable.Reset();
            oTable = null;
            return ljg;
        }
    }
}

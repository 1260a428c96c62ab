/*
 * Answers file and folder queries written as short codes, and returns every answer as a string.
 * QueryItems splits a '◎'-separated list into records, and dap runs QueryItem once for each
 * record, keeping the input order. QueryItem turns a path spec of the form folder@file#extra into
 * a resolved path. It then picks a check by the first four letters of the code (FILE, FOLD, PROP
 * or anything else) and treats the rest of the code as the operation. Results are status strings
 * such as "1", "0", "-1" or "-2", two-digit existence flags, attribute names or extracted
 * properties, and RARL returns the folder tree of an archive it has just extracted.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using App.Records;
using App.Shell;
using App.Registry;
using FileIO;
using dn;
using Study.Downloads;
using AppCore;

namespace App.Files
{
    /// <summary>
    /// Holds no fields, so each call depends only on its arguments and the file system, and
    /// QueryItem can be called directly or through QueryItems.
    /// </summary>
    public class FileQueryService
    {
        /// <summary>
        /// 批量执行zxieml命令
        /// </summary>
        /// <param name="displayQrValue">◎872012292617◎14.ff.bb.qq◎14.ff.rr.qq</param>
        public List<string> QueryItems(string zxieml, string displayQrValue, string qua2Dir, string typedir, int n)
        {
            // Each parsed record carries a Source and a Target that dap passes on to QueryItem,
            // and zxieml itself is forwarded to dap as its dir0 argument.
            List<RecordItem> zv = RecordItem.ParseList(displayQrValue, '◎');
            return dap(zv, zxieml, qua2Dir, typedir, n);
        }

        /// <summary>
        /// 解析一维指令，返回结果
        /// </summary>
        /// <param name="zxieml">anadd#KHJL│文件@app[qno]wj.ini*读取【姓名=】【准考证=config@app[qno]wj.ini#prop#author】#COPY#年【年=】文档#替换*替换脚本.js@#url【url=config@app[qno]wj.ini】#网页上传</param>
        /// <param name="displayValue">14.ff.bb</param>
        public string QueryItem(string zxieml, string displayValue, string qua2Dir, string typedir, string user00, int n)
        {
            // Starts at "-1", which is returned by any branch that sets no other result, for
            // example FILEDEL or FOLDDEL on an existing path, or an unknown FOLD operation.
            string zy = "-1";
            // Upper-casing makes the code match case-insensitively, and a code shorter than two
            // characters is rejected with "-1" before any path work is done.
            string zz = displayValue.Trim().ToUpper();
            if (zz.Length < 2)
            {
                return "-1";
            }

            //1)获取①操作类型②操作指令
            string aaa = dn.StringHelper.Left(zz.Trim().ToUpper(), 4);
            string aab = dn.StringHelper.SubstringFrom(zz.Trim().ToUpper(), 4);

            //aba>获取①目标文件所在组织架构（相对于根目录）②目标文件（包括扩展名）

            string aca;
            // This prefix test runs on the unmodified spec, so it is case-sensitive; "FILEa.txt"
            // becomes "@a.txt".
            if (zxieml.IndexOf("FILE") == 0)
            {
                aca = "@" + zxieml.Substring(4);
            }
            else
            {
                aca = zxieml;
            }
            // Ensures there is an @ so the folder/file split below always finds a separator; a
            // bare "a.txt" becomes "@a.txt" with an empty folder part.
            if (aca.IndexOf("@") < 0)
            {
                aca = "@" + aca;
            }

            // [qno] is replaced with the number n, so "wj[qno].ini" with n = 3 becomes "wj3.ini".
            if (aca.IndexOf("[qno]") >= 0)
            {
                var sno = StringHelper.ToText(n).Trim();
                aca = aca.Replace("[qno]", sno);
            }
            // Text before the @ is the folder relative to the root, and text after it is the file
            // name, optionally followed by #extra.
            string fff = dn.StringHelper.Before(aca, "@");
            string fvv = dn.StringHelper.After(aca, "@");

            string jijj = "";
            // The test is > 0, so a # that is the very first character of the file part stays in
            // the name and jijj stays empty. jijj serves as the expected first line for FILENEW,
            // the destination folder for MOVE/COPY and the new name for RENAME.
            if (fvv.IndexOf("#") > 0)
            {
                jijj = dn.StringHelper.After(fvv, "#");
                fvv = dn.StringHelper.Before(fvv, "#");
            }

            // The backslash is added only when a folder was given, so an empty folder part leaves
            // just the resolved root followed by the file name.
            if (fff != "")
            {
                fff += "\\";
            }
            // fff1 is the path that every branch inspects; fff2, the RENAME/MOVE/COPY destination,
            // is built directly from qua2Dir without this resolver.
            string fff1 = ResourceInstaller.ResolveTargetPath(qua2Dir, fff, user00) + fvv;
            string fff2 = "";
            //2)获取①扫描的条码指令名称②对应的值
            switch (aaa)
            {
                case "FILE":
                    switch (aab.ToUpper())
                    {
                        // A missing file gives "nofile" plus the path. With no #extra an existing
                        // file gives "1"; otherwise its first line, read as GB2312, must equal the
                        // extra exactly, or the result is "errtxt".
                        case "NEW":
                            if (!File.Exists(fff1))
                            {
                                zy = "nofile" + fff1;
                                break;
                            }

                            if (jijj == "")
                            {
                                zy = "1";
                            }
                            else
                            {
                                if (FileHelper.ReadFirstLine(fff1, "GB2312") == jijj)
                                {
                                    zy = "1";
                                    break;
                                }
                                else
                                {
                                    zy = "errtxt";
                                    break;
                                }
                            }
                            break;
                        case "RENAME":
                        case "MOVE":
                        case "COPY":
                            // MOVE and COPY keep the file name inside the folder named by the
                            // extra, for example qua2Dir + "bak\a.txt", while RENAME keeps the
                            // source folder and uses the extra as the new name.
                            fff2 = qua2Dir + jijj + "\\" + fvv; //目标目录

                            if (aab.ToUpper() == "RENAME")
                            {
                                fff2 = qua2Dir + fff + jijj;
                            }
                            var as1 = "0";
                            var as2 = "0";
                            if (File.Exists(fff2))
                            {
                                as1 = "1";
                            }
                            if (File.Exists(fff1))
                            {
                                as2 = "1";
                            }
                            // The result has two characters: the first flags that the destination
                            // exists and the second that the source exists. So "01" means only the
                            // source is there, and "10" means the source has gone and the
                            // destination exists.
                            zy = as1 + as2;
                            break;
                        case "DEL":
                            // Only a missing file gives "0"; an existing one leaves the initial
                            // "-1".
                            if (!File.Exists(fff1))
                            {
                                zy = "0";
                                break;
                            }
                            break;
                        case "ATTR":
                            if (File.Exists(fff1))
                            {
                                var fa = File.GetAttributes(fff1);
                                // FileAttributes.ToString gives comma-separated flag names such as
                                // "ReadOnly, Archive", and "-2" marks a missing file.
                                zy = fa.ToString();
                            }
                            else
                            { zy = "-2"; }
                            break;
                        case "RARL":
                            // typedir is passed to RarLog as the path of the extractor executable,
                            // or as "noexe".
                            zy = RarLog(fff1, typedir);
                            break;
                        default:
                            // Any other FILE operation is passed, together with the resolved path,
                            // to RecordItem.ResolveFileQuery, and its string is returned
                            // unchanged.
                            zy = new RecordItem().ResolveFileQuery(fff1, aab);
                            break;
                    }
                    break;
                case "FOLD":
                    switch (aab.ToUpper())
                    {
                        // A folder NEW returns "1" when the folder exists and "nofolder"
                        // otherwise.
                        case "NEW":
                            if (Directory.Exists(fff1))
                            {
                                zy = "1";
                                break;
                            }

                            zy = "nofolder";
                            break;
                        case "RENAME":
                        case "MOVE":
                        case "COPY":
                            // Uses the same destination rules and two-digit flags as the FILE
                            // branch, but tests them with Directory.Exists.
                            fff2 = qua2Dir + jijj + "\\" + fvv; //目标目录

                            if (aab.ToUpper() == "RENAME")
                            {
                                fff2 = qua2Dir + fff + jijj;
                            }
                            var aaqa1 = "0";
                            var aaqa2 = "0";
                            if (Directory.Exists(fff2))
                            {
                                aaqa1 = "1";
                            }
                            if (Directory.Exists(fff1))
                            {
                                aaqa2 = "1";
                            }
                            zy = aaqa1 + aaqa2;
                            break;
                        case "DEL":
                            if (!Directory.Exists(fff1))
                            {
                                zy = "0";
                                break;
                            }
                            break;
                        case "ATTR":
                            if (Directory.Exists(fff1))
                            {
                                // File.GetAttributes also works on directories, so the result
                                // includes the Directory flag, for example "Directory".
                                var fa = File.GetAttributes(fff1);
                                zy = fa.ToString();
                            }
                            else
                            {
                                zy = "-2";
                            }
                            break;
                        case "SHARE":
                            if (Directory.Exists(fff1))
                            {
                                // The share list comes from the Shares registry key of the server
                                // service and is the same for any existing folder; the folder only
                                // decides whether it is read.
                                string regRoot = "HKEY_LOCAL_MACHINE";
                                string regKey = "SYSTEM\\ControlSet001\\Services\\lanmanserver\\Shares";
                                zy = dn.StringHelper.JoinList(new RegistryHelper().ListRegistryValues(regRoot, regKey));
                            }
                            else
                            {
                                zy = "-2";
                            }
                            break;
                        case "FILES":
                        case "FILEN":
                        case "FOLDS":
                        case "FOLDN":
                            if (Directory.Exists(fff1))
                            {
                                // Lists only the top level of the folder, and the fifth character
                                // of the operation chooses a count (N) or a list of names (S).
                                var fzv = new List<string>(Directory.GetFiles(fff1));
                                if (aab.ToUpper().Substring(0, 4) == "FOLD")
                                {
                                    fzv = new List<string>(Directory.GetDirectories(fff1));
                                }
                                if (aab.ToUpper().Substring(4, 1) == "N")
                                {
                                    zy = fzv.Count.ToString();
                                }
                                else
                                {
                                    // Names are joined with a leading dash, so files a.txt and
                                    // b.doc give "-a.txt-b.doc", and an existing but empty folder
                                    // gives "" rather than "-2".
                                    zy = "";
                                    foreach (string dir in fzv)
                                    {
                                        zy = zy + "-" + Path.GetFileName(dir);
                                    }
                                }
                            }
                            else
                            {
                                zy = "-2";
                            }
                            break;
                        // An unknown FOLD operation keeps "-1".
                        default: break;
                    }
                    break;
                case "PROP":
                    #region 文件属性
                    // Details come back as one string of 【label=value】 pairs, and "noprop" takes
                    // their place when the file is missing.
                    string fzw = "noprop";
                    if (File.Exists(fff1))
                    {
                        fzw = FileDetailReader.GetFileDetails(fff1);
                    }
                    switch (aab.ToUpper())
                    {
                        case "TITLE":
                            // Both the Chinese and the English label are looked up and the results
                            // joined, so the value appears whichever label the details use.
                            zy = dn.StringHelper.Between(fzw, "【标题=", "】") + dn.StringHelper.Between(fzw, "【title=", "】");
                            break;
                        case "AUTHOR":
                            zy = dn.StringHelper.Between(fzw, "【作者=", "】") + dn.StringHelper.Between(fzw, "【author=", "】");
                            break;
                        case "DURATION": //时长
                            zy = dn.StringHelper.Between(fzw, "【时长=", "】") + dn.StringHelper.Between(fzw, "【长度=", "】") + dn.StringHelper.Between(fzw, "【duration=", "】");
                            break;
                        case "BITRATE": //比特率
                            zy = dn.StringHelper.Between(fzw, "【比特率=", "】") + dn.StringHelper.Between(fzw, "【bitrate=", "】");
                            break;
                        case "DATARATE": //数据速率
                            zy = dn.StringHelper.Between(fzw, "【数据速率=", "】") + dn.StringHelper.Between(fzw, "【datarate=", "】");
                            break;
                        case "FRAMERATE": //帧速率
                            zy = dn.StringHelper.Between(fzw, "【帧速率=", "】") + dn.StringHelper.Between(fzw, "【framerate=", "】");
                            break;
                        case "FRAMEHEIGHT": //帧高度
                            zy = dn.StringHelper.Between(fzw, "【帧高度=", "】") + dn.StringHelper.Between(fzw, "【frameheight=", "】");
                            break;
                        case "FRAMEWIDTH": //帧宽度
                            zy = dn.StringHelper.Between(fzw, "【帧宽度=", "】") + dn.StringHelper.Between(fzw, "【framewidth=", "】");
                            break;
                        case "STEREO": //立体声
                            zy = dn.StringHelper.Between(fzw, "【立体声=", "】") + dn.StringHelper.Between(fzw, "【stereo=", "】");
                            break;
                        case "DIRECTION": //视频方向
                            zy = dn.StringHelper.Between(fzw, "【视频方向=", "】") + dn.StringHelper.Between(fzw, "【direction=", "】");
                            break;
                        case "TOTALBITRATE": //总比特率
                            zy = dn.StringHelper.Between(fzw, "【总比特率=", "】") + dn.StringHelper.Between(fzw, "【totalbitrate=", "】");
                            break;
                        case "ARTIST": //参与创作的艺术家
                            zy = dn.StringHelper.Between(fzw, "【参与创作的艺术家=", "】") + dn.StringHelper.Between(fzw, "【artist=", "】");
                            break;
                        case "ALBUM": //唱片集
                            zy = dn.StringHelper.Between(fzw, "【唱片集=", "】") + dn.StringHelper.Between(fzw, "【album=", "】");
                            break;
                        case "COPYRIGHT": //版权
                            zy = dn.StringHelper.Between(fzw, "【版权=", "】") + dn.StringHelper.Between(fzw, "【copyright=", "】");
                            break;
                        case "YEAR": //年
                            zy = dn.StringHelper.Between(fzw, "【年=", "】") + dn.StringHelper.Between(fzw, "【year=", "】");
                            break;
                        case "WIDTH": //宽度
                            zy = dn.StringHelper.Between(fzw, "【宽度=", "】") + dn.StringHelper.Between(fzw, "【width=", "】");
                            break;
                        case "HEIGHT": //高度
                            zy = dn.StringHelper.Between(fzw, "【高度=", "】") + dn.StringHelper.Between(fzw, "【height=", "】");
                            break;
                        case "DPI": //分辨率
                            // DPI reads only the horizontal-resolution label and has no English
                            // fallback.
                            zy = dn.StringHelper.Between(fzw, "【水平分辨率=", "】");
                            break;
                        case "DEPTH": //位深度
                            zy = dn.StringHelper.Between(fzw, "【位深度=", "】") + dn.StringHelper.Between(fzw, "【depth=", "】");
                            break;
                        case "GRADE": //分级
                            zy = dn.StringHelper.Between(fzw, "【分级=", "】") + dn.StringHelper.Between(fzw, "【grade=", "】");
                            break;
                        case "LINK": //链接目标
                            zy = dn.StringHelper.Between(fzw, "【链接目标=", "】") + dn.StringHelper.Between(fzw, "【linktarget=", "】");
                            break;
                        // An unrecognised property returns the whole details string, or "noprop".
                        default: zy = fzw; break;
                    }
                    #endregion
                    break;
                default:
                    //爬取文件内容
                    if (aca == "SCAN" || aca == "@SCAN")
                    {
                        // A SCAN spec ignores the resolved path and reads zxieurl.ini in the
                        // numbered ie_ data folder, for example ie_3 when n = 3.
                        fff1 = AppConfig.GetDataDirectory() + "ie_" + StringHelper.ToText(n) + "\\zxieurl.ini";
                    }
                    // Unlike the FILE default, this passes the full code zz rather than only the
                    // part after its first four characters.
                    zy = new RecordItem().ResolveFileQuery(fff1, zz);
                    break;



            }
            return zy;
        }

        /// <summary>
        /// 解压压缩包并返回其中的目录结构
        /// </summary>
        /// <param name="rarpath">压缩包路径</param>
        /// <param name="zfpath">解压程序路径</param>
        private string RarLog(string rarpath, string zfpath)
        {
            // zfpath is the path of the extractor executable, and "noexe" means none is installed,
            // which is answered with a message instead of running anything.
            string qua2 = zfpath.Trim();
            if (qua2 == "noexe")
            {
                return "没有安装winrar!";
            }
            // This value is returned unchanged if anything below throws, because the catch
            // swallows every exception.
            string tempo = "no file path!!!";
            try
            {
                // rarpath may carry a password in brackets, such as "d:\a.rar[pw]" for archive
                // "d:\a.rar" with password "pw"; the -p switch is added only when the password
                // text is non-empty.
                string rar = StringHelper.Before(rarpath, "[");
                string zipfilepath = StringHelper.Between(rarpath, "[", "]");
                string tmpdir = Application.StartupPath + @"\winrarDecomp"; //winrarDecomp目录
                string bat = Application.StartupPath + @"\winrartest.bat";
                // The work folder and batch file are deleted and the folder recreated on every
                // call, so the listed tree reflects only this extraction.
                FileHelper.DeletePath(tmpdir);
                FileHelper.DeletePath(bat);
                FileHelper.EnsureDirectory(tmpdir);

                var sb = new StringBuilder();

                // Doubled backslashes are collapsed before quoting so that paths written with
                // escaped separators still resolve.
                qua2 = qua2.Replace(@"\\", @"\");
                qua2 = BatchQuote(qua2);
                rar = rar.Replace(@"\\", @"\");
                rar = BatchQuote(rar);
                tmpdir = tmpdir.Replace(@"\\", @"\");

                // Builds the command line exe x archive destination [-ppassword] -y, where x
                // extracts with full paths and -y answers yes to prompts, so an overwrite question
                // cannot stall the hidden process.
                sb.Append(qua2);
                sb.Append(" x ");
                sb.Append(rar);
                sb.Append(" ");
                sb.Append(BatchQuote(tmpdir));
                if (zipfilepath != "")
                {
                    sb.Append(" -p");
                    sb.Append(BatchQuote(zipfilepath));
                }
                sb.Append(" -y");
                FileHelper.WriteTextFile(bat, sb.ToString(), "GB2312");
                // The batch runs only if it was written. Its redirected output and error are read
                // asynchronously with no handlers, so full pipes cannot block the child, and the
                // call then waits for it to exit.
                if (File.Exists(bat))
                {
                    var proc = new Process
                    {
                        StartInfo =
                        {
                            RedirectStandardOutput = true,
                            RedirectStandardError = true,
                            UseShellExecute = false,
                            CreateNoWindow = true,
                            WindowStyle = ProcessWindowStyle.Hidden,
                            FileName = bat,
                            Arguments = ""
                        }
                    };
                    proc.Start();
                    proc.BeginOutputReadLine();
                    proc.BeginErrorReadLine();
                    proc.WaitForExit();
                    proc.Dispose();
                }
                // After a 500 ms pause, the tree of the work folder is listed and becomes the
                // result.
                Thread.Sleep(500);
                tempo = new FileHelper().ListFolderTree(tmpdir);
            }
            catch
            {
            }
            return tempo;
        }

        /// <summary>
        /// 将参数作为批处理文件中的一个带引号参数
        /// </summary>
        private static string BatchQuote(string value)
        {
            // Quotes and CR/LF are removed so the value stays one quoted argument on one line, and
            // % is doubled so cmd does not expand it; for example, 50%off becomes "50%%off".
            return "\"" + value.Replace("\"", "").Replace("\r", "").Replace("\n", "").Replace("%", "%%") + "\"";
        }

        /// <summary>
        /// 批量解析，返回结果
        /// </summary>
        /// <param name="lv">二维分割之后的列表</param>
        private List<string> dap(List<RecordItem> lv, string dir0, string qua2Dir, string typedir, int n)
        {
            // Results keep the input order with one string per record, so index i answers record
            // i.
            List<string> zv = new List<string>();
            foreach (RecordItem q in lv)
            {
                // Arguments are passed by position: each record's Source becomes the path spec and
                // its Target the code, and dir0, qua2Dir and typedir fill QueryItem's qua2Dir,
                // typedir and user00 parameters in that order.
                var zy = QueryItem(q.Source, q.Target, dir0, qua2Dir, typedir, n);
                zv.Add(zy);
            }
            return zv;
        }

    }
}

/*
 * Reads schema and data facts from an Access database. An external helper program exports the
 * database to an XML file beside it, and coded query items are then answered against that XML.
 * GetMetadataFromFile and ParseAndReadMetadata each call ExportToXml once, run QueryValue for one
 * or many items, and then call ReleaseXml, which removes the XML file. The XML path and the export
 * result are kept in two instance fields, so QueryValue depends on ExportToXml having run first,
 * and calls on one instance share that state. Answers are strings, with fixed words such as
 * "NONE", "EXIST" or "NODATA" standing for missing or negative results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Threading;

using System.Xml;

namespace Gallaro.Access
{
    /// <summary>
    /// Keeps per-call state in fields, so one instance serves one export, query and release
    /// sequence at a time.
    /// </summary>
    public class AccessMetadataReader
    {
        /// <summary>
        /// Path of the exported XML file, set by ExportToXml to the database path plus ".xml" and
        /// read by every XML query and by ReleaseXml. It stays empty until an export attempt finds
        /// the database file.
        /// </summary>
        string db_xml = "";
        /// <summary>
        /// Result of the last ExportToXml. When false, QueryValue returns "NONE" for every group
        /// except FILE and PATH, which do not read the XML.
        /// </summary>
        bool b_exported;

        /// <summary>
        /// Returns true only when the XML file exists after the helper program is started. It
        /// returns false when the database file is missing, when starting the program throws, or
        /// when no XML appears within the wait.
        /// </summary>
        bool ExportToXml(string a_dbfile)
        {
            // Called before the existence check, so it runs even when the database file is
            // missing.
            FileIO.FileHelper.KillProcessByName("MSACCESS");

            // A missing database returns before db_xml is assigned, so db_xml keeps any value an
            // earlier call gave it, and ReleaseXml later works on that path.
            if (!File.Exists(a_dbfile))
            {
                return false;
            }
            // Example: "shop.mdb" gives "shop.mdb.xml". The helper writes this file, and the wait
            // loop below watches for it.
            db_xml = a_dbfile + ".xml";

            // 开始导出
            try
            {
                Process process1 = new Process();
                // CreateNoWindow together with UseShellExecute false starts the helper directly,
                // without opening a console window.
                process1.StartInfo.CreateNoWindow = true;
                process1.StartInfo.UseShellExecute = false;
                // The helper is looked up in the application's base directory, not in the current
                // working directory.
                process1.StartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GallaroCtrlAcc.exe");
                // Both paths are wrapped in double quotes, so paths containing spaces reach the
                // helper as exactly two arguments.
                process1.StartInfo.Arguments = "\"" + a_dbfile + "\" \"" + db_xml + "\"";
                // The process is not waited on; completion is detected only by the XML file
                // appearing.
                process1.Start();
            }
            catch (Exception) { return false; }

            int i_count;
            // Checks for the XML file up to 20 times with a one-second pause, so the wait lasts at
            // most about 20 seconds. The loop ends as soon as the file exists.
            for (i_count = 0; !File.Exists(db_xml) && i_count < 20; ++i_count)
            {
                Thread.Sleep(1000);
            }
            // Checked again because the loop can also end by reaching 20 checks without the file.
            if (!File.Exists(db_xml)) { return false; }

            return true;
        }

        /// <summary>
        /// Runs after all queries of a call, because it removes the file they read.
        /// </summary>
        void ReleaseXml()
        {
            // When the first line of the fixed marker file, read as GB2312, equals "debuguser",
            // the XML is first copied to its own name plus ".xml", so that copy stays on disk
            // after the deletion below.
            if (FileIO.FileHelper.ReadFirstLine("c:\\ksdata\\288886.rar", "GB2312") == "debuguser")
            {
                FileIO.FileHelper.CopyFile(this.db_xml, this.db_xml + ".xml", true);
            }
            FileIO.FileHelper.DeletePath(db_xml);
            // Calls KillProcessByName again, as ExportToXml does before exporting.
            FileIO.FileHelper.KillProcessByName("MSACCESS");
        }

        /// <summary>
        /// Answers one coded item. The value taken from a_item by fas starts with a four-character
        /// group code (BASE, TABL, VIEW, FILE or PATH) followed by a name, and a_path supplies the
        /// selector. For the XML groups, the answer comes from an XPath expression built under the
        /// root element sydalin.
        /// </summary>
        string QueryValue(string a_item, string a_path)
        {
            // Returned unchanged when the group or the selector matches none of the cases below.
            string s_mode = "NONE";

            string s_paraAll = dn.lg.fas(a_item.Trim(), "|");
            // Example: if fas gives "TABLOrders", the group is "TABL" and s_param1 is "Orders". A
            // value shorter than four characters makes Substring throw.
            string s_param1 = s_paraAll.Substring(4);  // 文件路径1 （数据库表名）
            string s_param2 = dn.lg.fau(a_item.Trim(), "|");   // 文件名2   （数据库字段名)

            string s_key = s_paraAll.Substring(0, 4);  // BASE TABL VIEW FILE PATH
            // Checked before any XML query, so a failed export answers "NONE" without reading a
            // file.
            if (!b_exported && s_key != "FILE" && s_key != "PATH") { return s_mode; }

            // For FILE and PATH, the whole trimmed a_path is passed on, upper-cased. For the other
            // groups, only its first four characters form the selector, so "ftypXYZ" becomes
            // "FTYP", and a_path must have at least four characters.
            string s_para = s_key == "FILE" || s_key == "PATH" ? a_path.Trim().ToUpper() : a_path.Trim().Substring(0, 4).ToUpper();

            string s_path = "";
            switch (s_key)
            {
                case "BASE":
                    {
                        switch (s_para)
                        {
                            // 主表外键配置
                            case "PKEY":
                                {
                                    // PKEY, PCOL, PORD, PUPR and PDEL find foreign_key elements by
                                    // their pktbl attribute. FKEY and FCOL below find them by
                                    // fktbl instead.
                                    s_path = "sydalin/foreign_key[@pktbl='" + s_param1 + "']/@pkeyname";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "PCOL":
                                {
                                    s_path = "sydalin/foreign_key[@pktbl='" + s_param1 + "']/@pkcol";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "PORD":
                                {
                                    s_path = "sydalin/foreign_key[@pktbl='" + s_param1 + "']/@ordinal";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "PUPR":
                                {
                                    s_path = "sydalin/foreign_key[@pktbl='" + s_param1 + "']/@uprule";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "PDEL":
                                {
                                    s_path = "sydalin/foreign_key[@pktbl='" + s_param1 + "']/@delrule";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            // 从表外键配置
                            case "FKEY":
                                {
                                    s_path = "sydalin/foreign_key[@fktbl='" + s_param1 + "']/@fkeyname";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "FCOL":
                                {
                                    s_path = "sydalin/foreign_key[@fktbl='" + s_param1 + "']/@fkcol";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            // 查询配置
                            case "QTYP":
                                {
                                    // Queries are found by their name attribute under
                                    // sydalin/querys/query.
                                    s_path = "sydalin/querys/query[@name='" + s_param1 + "']/@type";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "QDEF":
                            case "QDEN":
                                {
                                    s_path = "sydalin/querys/query[@name='" + s_param1 + "']/@def";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    // QDEN reads the same def attribute as QDEF, with parentheses
                                    // and square brackets removed. For example, "SELECT [a] FROM
                                    // (t)" becomes "SELECT a FROM t".
                                    if (s_para == "QDEN")
                                    {
                                        s_mode = s_mode.Replace("(", "").Replace(")", "").Replace("[", "").Replace("]", "");
                                    }
                                    break;
                                }
                            // 统计表格数量
                            case "TCUT":
                                {
                                    // Counts every table element under the root; s_param1 is not
                                    // used here.
                                    s_path = "sydalin/table";
                                    int int_count = dp.lh.fed(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0").Count;
                                    s_mode = int_count.ToString();
                                    break;
                                }
                        }
                        // A BASE selector that matches no case leaves "NONE".
                        break;
                    }
                case "TABL":
                case "VIEW":
                    {
                        string s_table = "sydalin/table";
                        // TABL and VIEW share every selector; only the element the XPath starts
                        // from differs.
                        if (s_key == "VIEW")
                        {
                            s_table = "sydalin/view";
                        }

                        switch (s_para)
                        {
                            // 是否存在
                            case "EXIS":
                                {
                                    // 检查某个被配置表 是否已经建立
                                    s_path = s_table + "[@name='" + s_param1 + "']";
                                    // Only whether fee returns null decides the answer, which is
                                    // either "EXIST" or "NULLTABLE".
                                    if (dp.lh.fee(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0") != null)
                                    {
                                        s_mode = "EXIST";
                                    }
                                    else
                                    {
                                        s_mode = "NULLTABLE";
                                    }
                                    break;
                                }
                            // FEXS : 配置表的字段是否存在
                            case "FEXS":
                                {
                                    // 检查某个被配置表的字段 是否已经建立
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/fields/field" + "[@name='" + s_param2 + "']";
                                    // The path also names the table, so a missing table gives
                                    // "NULLFIELD" here as well.
                                    if (dp.lh.fee(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0") != null)
                                    {
                                        s_mode = "EXIST";
                                    }
                                    else
                                    {
                                        s_mode = "NULLFIELD";
                                    }
                                    break;
                                }
                            // 读取配置字段
                            case "FTY0":
                                {
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/fields/field" + "[@name='" + s_param2 + "']" + "/@datatype0";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "FTYP":
                                {
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/fields/field" + "[@name='" + s_param2 + "']" + "/@datatype";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "FPSN":
                                {
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/fields/field" + "[@name='" + s_param2 + "']" + "/@position";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "FISN":
                                {
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/fields/field" + "[@name='" + s_param2 + "']" + "/@isnull";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "FLEN":
                                {
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/fields/field" + "[@name='" + s_param2 + "']" + "/@length";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "FNUM":
                                {
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/fields/field" + "[@name='" + s_param2 + "']" + "/@numpre";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "FDFT":
                                {
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/fields/field" + "[@name='" + s_param2 + "']" + "/@default";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "FDES":
                                {
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/fields/field" + "[@name='" + s_param2 + "']" + "/@description";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "FKEY"://查询pk字段，返回字符串
                                {
                                    // Unlike the FKEY selector under BASE, this one reads the
                                    // column of the key whose primary attribute is the text
                                    // 'True'. XPath compares that text case-sensitively.
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/keys/key[@primary='True']/@column";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            // 读取索引配置
                            case "KNAM":
                                {
                                    // The key selectors find the key by its column attribute, so
                                    // s_param2 is a column name here rather than a field name.
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/keys/key[@column='" + s_param2 + "']/@name";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "KPRI":
                                {
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/keys/key[@column='" + s_param2 + "']/@primary";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "KUNI":
                                {
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/keys/key[@column='" + s_param2 + "']/@unique";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "KNUL":
                                {
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/keys/key[@column='" + s_param2 + "']/@nulls";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "KCLU":
                                {
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/keys/key[@column='" + s_param2 + "']/@clustered";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            case "KSRT":
                                {
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/keys/key[@column='" + s_param2 + "']/@sort";
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                            // 统计数据结构配置
                            case "FCNT":
                                {
                                    // FCNT counts the field elements of the named table and DCNT
                                    // counts its data elements; both return the count as text.
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/fields/field";
                                    int int_count = dp.lh.fed(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0").Count;
                                    s_mode = int_count.ToString();
                                    break;
                                }
                            case "DCNT":
                                {
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/datas/data";
                                    int int_count = dp.lh.fed(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0").Count;
                                    s_mode = int_count.ToString();
                                    break;
                                }
                            // 按行号读取一行数据
                            case "LINE":
                                {
                                    // The rowno attribute is compared with one less than the
                                    // number fcl gives for s_param2, so a caller's row 1 looks up
                                    // rowno '0'.
                                    int i_rowno = dn.lg.fcl(s_param2) - 1;
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/datas/data[@rowno='" + i_rowno + "']";
                                    // fel receives whatever fee returns, including when no row
                                    // matches.
                                    s_mode = dp.lh.fel(dp.lh.fee(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0"));
                                    break;
                                }
                            // 表格的数据操作 
                            // 读取数据
                            case "DATA":
                            case "DROW":
                                {
                                    // 取得查询参数
                                    string s_keynameall = a_path.Trim();
                                    // a_path here needs the four-character selector, at least one
                                    // more character and a "|", as in "DATAid|7". Otherwise the
                                    // answer is "NODATA".
                                    if (s_keynameall.Length < 5 || s_keynameall.IndexOf("|") < 0) { return "NODATA"; }

                                    // 分离指定的匹配项目（如查询用户编号）
                                    s_keynameall = s_keynameall.Substring(4);
                                    string key = dn.lg.fas(s_keynameall, "|");
                                    string key_value = dn.lg.fau(s_keynameall, "|");

                                    // 查找一个表
                                    s_path = s_table + "[@name='" + s_param1 + "']" +
                                        "/datas/data" + "[@" + key + "='" + key_value + "']";
                                    // Collects every data row whose attribute named by key equals
                                    // key_value, so more than one row can match.
                                    XmlNodeList ndlist = dp.lh.fed(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");

                                    s_mode = "";
                                    // 数组
                                    foreach (XmlNode nd in ndlist)
                                    {
                                        // DATA collects, through feo, the value named by s_param2
                                        // from each row, while DROW collects what fel returns for
                                        // the whole row.
                                        if (s_para == "DATA")
                                        {
                                            s_mode = s_mode + "|" + dp.lh.feo(nd, s_param2);
                                        }
                                        else
                                        {
                                            s_mode = s_mode + "|" + dp.lh.fel(nd);
                                        }
                                    }
                                    // Each value was prefixed with "|", so this drops the leading
                                    // one, and the added space stays at the end. For example,
                                    // "|a|b" becomes "a|b ". With no matching rows, s_mode stays
                                    // "" and no "|" is found.
                                    if (s_mode.IndexOf("|") == 0)
                                    {
                                        s_mode = (s_mode + " ").Substring(1);
                                    }

                                    break;
                                }
                            default:
                                {
                                    // Any other selector is used as an attribute name of the
                                    // field, so "FXYZ" reads "/@FXYZ". Because s_para is
                                    // upper-cased, only upper-case attribute names can match.
                                    s_path = s_table + "[@name='" + s_param1 + "']" + "/fields/field" + "[@name='" + s_param2 + "']/@" + s_para;
                                    s_mode = dp.lh.fef(this.db_xml, s_path, "0", "0", "0", "0", "0", "0", "0", "0");
                                    break;
                                }
                        }
                        break;
                    }
                case "FILE":
                    {
                        // FILE and PATH skip the XML and pass the untrimmed a_item, with the
                        // upper-cased a_path, to PathResolver. They run even when the export
                        // failed.
                        string sqlfile = a_item;
                        App.Paths.PathResolver hf1 = new App.Paths.PathResolver();
                        s_mode = hf1.ResolvePath(sqlfile, s_para);
                        break;
                    }
                case "PATH":
                    {
                        string sqlfile = a_item;
                        App.Paths.PathResolver hf1 = new App.Paths.PathResolver();
                        s_mode = hf1.RunQuery(sqlfile, s_para);
                        break;
                    }
            }

            // Every case that matched has replaced "NONE" with its own answer by this point.
            return s_mode;
        }

        /// <summary>
        /// One export, one query and one release per call, with a_path supplying the selector.
        /// ReleaseXml must stay after QueryValue, since it deletes the file QueryValue reads.
        /// </summary>
        public string GetMetadataFromFile(string a_dbfile, string s_paraAll, string a_path)
        {
            b_exported = ExportToXml(a_dbfile);

            string str_ret = QueryValue(s_paraAll, a_path);

            ReleaseXml();

            return str_ret;
        }

        /// <summary>
        /// Exports once for the whole list, so every item is answered from the same XML file. Each
        /// item's Source is passed as the query item and its Target as the selector. The result
        /// holds one answer per item, in input order.
        /// </summary>
        private List<string> QueryList(List<App.Records.RecordItem> a_items, string a_dbfile)
        {
            b_exported = ExportToXml(a_dbfile);

            List<string> a_sqllist = new List<string>();

            string s_mode = "";

            // 取得所有的配置项目(已经解析好)
            foreach (App.Records.RecordItem o in a_items)
            {
                // 取得值
                s_mode = QueryValue(o.Source, o.Target);

                // 将值放入返回列表
                a_sqllist.Add(s_mode);
            }

            ReleaseXml();

            return a_sqllist;
        }

        /// <summary>
        /// RecordItem.ParseList splits a_strPts using a_section, which defaults to '◎', into the
        /// items that QueryList answers against a_fstDbFile.
        /// </summary>
        public List<string> ParseAndReadMetadata(string a_fstDbFile, string a_strPts, char a_section = '◎')
        {
            // 解析参数配置
            List<App.Records.RecordItem> a_items = App.Records.RecordItem.ParseList(a_strPts, a_section);

            // 执行配置
            return QueryList(a_items, a_fstDbFile);
        }

    }
}

/*
 * Reads cell text out of an .xlsx workbook by unzipping it into a temporary folder and querying
 * the sheet XML there. Each public method calls isok first, which sets the shared static folder
 * path and loads the shared-string table. Then it walks row elements, finds each cell by its
 * A1-style address and turns it into a string through xlsx_xml_val. Last, clear_out_dir deletes
 * the folder. Because both fields are static, every read depends on the folder and strings set up
 * by its own isok call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;

namespace Spreadsheets
{
    public class ExcelReader
    {
        /// <summary>
        /// Indexed by the number in a cell's v element when its t attribute is "s"; it is rebuilt
        /// for each workbook by share_str_list.
        /// </summary>
        private static string[] str_ShareGroup; // 为了存储共享字符串, 节约空间
        /// <summary>
        /// Ends with "/" so sheet and shared-string paths can be appended directly.
        /// </summary>
        private static string path_outDir = "";

        /// <summary>
        /// sheetNo picks the file xl/worksheets/sheetN.xml inside the package, not the tab name.
        /// The first row only fixes the column count, named column_1, column_2 and so on, and is
        /// not copied into the table; data rows start at the second row element.
        /// </summary>
        public DataTable ExcelFile2DataTable(string filePath,string sheetNo= "1")
        {
            if (isok(filePath) == false)
            {
                return null;
            }

            DataTable returnTable = new DataTable();
            DataColumn col = null;
            DataRow row = null;
            string nameSpace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            System.Xml.XmlNodeList xnRows = dp.XmlQuery2.fed(path_outDir + "xl/worksheets/sheet"+ sheetNo + ".xml", "e:worksheet/e:sheetData/e:row", "e", nameSpace,"0","0","0","0","0","0");
            if (xnRows == null || xnRows.Count <= 0)
            {
                return null;
            }
            // Every row is read to the width of the first row's cell list, so cells to the right
            // of that width in later rows are dropped.
            System.Xml.XmlNodeList xn = dp.XmlQuery2.feg(xnRows[0], "e:c", "e", nameSpace,"0","0","0","0","0","0");
            for (int i = 0; i < xn.Count; i++)
            {
                col = new DataColumn("column_" + (i + 1));
                returnTable.Columns.Add(col);
            }
            
            for (int j = 1; j < xnRows.Count; j++)
            {
                
                row = returnTable.NewRow();
                for (int i = 0; i < xn.Count; i++)
                {
                    // Column letters come from the loop index and the row number from the row's r
                    // attribute. When r is missing, the element's position j+1 is used, which
                    // assumes no rows are skipped in the XML.
                    string cellAddress = column_name(i) + (xnRows[j].Attributes["r"] != null ? xnRows[j].Attributes["r"].Value : (j+1).ToString());
                    string xp = "e:c[@r='" + cellAddress + "']";
                    System.Xml.XmlNode xnR = dp.XmlQuery2.feh(xnRows[j], xp, "e", nameSpace, "0", "0", "0", "0", "0", "0");
                    // A cell absent from the row gives a null node, which becomes an empty string.
                    row[i] = xlsx_xml_val(xnR);
                }

                returnTable.Rows.Add(row);
            }

            // Runs only after a successful read, since the null returns above leave the temporary
            // folder in place.
            clear_out_dir();
            FileIO.FileHelper.WriteLog("examlog.ini", "ExcelFile2DataTable", filePath + "-1_self", "", "");
            return returnTable;
        }

        // 导入名单特写的方法
        public static List<string> ReadRowValues( string filePath,int rown, string sheetNo = "1")
        {
            List<string> returnlist = new List<string>();
            if (isok(filePath) == false)
            {
                return null;
            }

            string nameSpace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            string f_xml = path_outDir + "xl/worksheets/sheet" + sheetNo + ".xml";
            System.Xml.XmlNodeList xnRows = dp.XmlQuery2.fed(f_xml, "e:worksheet/e:sheetData/e:row[1]/e:c", "e", nameSpace, "0", "0", "0", "0", "0", "0");
            if (xnRows == null || xnRows.Count <= 0)
            {
                return null;
            }
            // Converts to the one-based position that XPath row[n] expects.
            string xp_row_num = dn.StringHelper.fcn(rown + 1).Trim();  //  0--开始
            System.Xml.XmlNode xn_row = dp.XmlQuery2.fee(f_xml, "e:worksheet/e:sheetData/e:row[" + xp_row_num + "]", "e", nameSpace, "0", "0", "0", "0", "0", "0");
            if (xn_row == null ) { return null; }   
            
                for (int i = 0; i < xnRows.Count; i++)
                {
                    string cellAddress = column_name(i) + (xn_row.Attributes["r"] != null ? xn_row.Attributes["r"].Value : xp_row_num);
                    string xp = "e:c[@r='" + cellAddress + "']";
                    System.Xml.XmlNode xnR = dp.XmlQuery2.feh(xn_row, xp, "e", nameSpace, "0", "0", "0", "0", "0", "0");
                returnlist.Add(xlsx_xml_val(xnR));
                }

            clear_out_dir();
            return returnlist;
        }

        // 列序号(0开始)转换为列名 A..Z, AA..
        private static string column_name(int index)
        {
            string name = "";
            int n = index + 1;
            while (n > 0)
            {
                int rem = (n - 1) % 26;
                name = ((char)(65 + rem)).ToString() + name;
                n = (n - 1) / 26;
            }
            return name;
        }
        
        //============================================================================================================
        // 从EXCEL XML（1个单元）中获得它的实际的值
        // 返回该节点的真实值，统一返回string， 使用者灵活转换使用
        // 单个节点不存在就会出错
        // 统一处理，不存在单值直接返回空
        
        private static string xlsx_xml_val(System.Xml.XmlNode x)
        {
            if (x == null)
            {
                return "";
            }
            // Cells with no v child, such as empty styled cells, return an empty string.
            string v1 = dp.XmlQuery2.fek(dp.XmlQuery2.fej(x, "v"));
            if (v1 == null)
            {
                return "";
            }
            if (dp.XmlQuery2.feo(x, "t") == "s")//shareStr  在sharedStrings.xml中
            {
                int num = dn.StringHelper.fcl(v1);
                // A shared-string index past the loaded table gives an empty string instead of an
                // exception.
                if (num >= str_ShareGroup.Length)
                {
                    return "";
                }
                v1 = str_ShareGroup[num];
            }
            // Dates come back as the stored serial number, not as formatted text.
            return v1.ToString();//日期都会按数字处理
        }
        
        /// <summary>
        /// Returns true on every shown path, so callers' false checks never trigger here.
        /// </summary>
        private static bool isok(string filePath)
        {
            // excel 2007中每张表是一个独立的xml文件
            // excel 2007 =>zip(xml文件组合)
            // 
            // 所以从excel里面读取某张表的数据，是将这个表所在的xml从excel里面解压出来
            // 再按xml处理
            // 本程序以System.Xml.XmlNodeList返回不同的列表
            // 使用XmlElement将不能修改SelectNodes的结果
            path_outDir = Path.GetDirectoryName(filePath);
            // The folder name adds minutes and seconds plus a fcf(15) result, so repeated reads of
            // files in one directory use separate folders.
            path_outDir = path_outDir.Replace("\\", "/") + "/XLSX" + System.DateTime.Now.ToString("mmss") + dn.StringHelper.fcf(15) + "/";
            
            FileIO.FileHelper f = new FileIO.FileHelper();
            f.ExtractZip(filePath, path_outDir);

            //提取xml
            
            str_ShareGroup = share_str_list();
            return true;
        }

        private static void clear_out_dir()
        {
            //清理xml文件
            FileIO.FileHelper.DeletePath(path_outDir);
        }

        // 打开sharedStrings并转换到字符串数组
        private static string[] share_str_list()
        {
            string f_xml = path_outDir + @"xl/sharedStrings.xml";
            /*
<sst xmlns="http://schemas.openxmlformats.org/spreadsheetml/2006/main" count="71" uniqueCount="55">
<si>
<t>规格</t>
</si>
<si>
<t>BR#</t>
</si>
<si>
...</sst>
            */
            string xpath_si1 = @"//e:si";
            string nameSpace = @"http://schemas.openxmlformats.org/spreadsheetml/2006/main";

            System.Xml.XmlNodeList s_nds = dp.XmlQuery2.fed(f_xml, xpath_si1, "e", nameSpace,"0","0","0","0","0","0");
            if (s_nds == null)
            {
                // A workbook without shared strings gets a one-entry placeholder array, so
                // indexing code still finds an array.
                str_ShareGroup = new string[1];
                str_ShareGroup[0] = "****NoStr";
                return (str_ShareGroup);
            }
            str_ShareGroup = new string[s_nds.Count];
            System.Xml.XmlNode s_nd = null;
            
            for (int i = 0; i < s_nds.Count; i++)
            {
                s_nd = dp.XmlQuery2.fej(s_nds[i], "t");
                if (s_nd != null)
                {
                    str_ShareGroup[i] = dp.XmlQuery2.fek(s_nd); // 单个字符串
                }
                else //  <uri val="http://schemas.openxmlformats.org/...""
                {
                    // An si without a direct t child, such as one made of rich-text runs, is built
                    // by joining the t text of each child in order.
                    str_ShareGroup[i] = ""; //  xml节点中无t，那么这里就是一个不可读的属性值
                    foreach (System.Xml.XmlNode ns_nd in s_nds[i].ChildNodes)
                    {
                        s_nd = dp.XmlQuery2.fej(ns_nd, "t");
                        if (s_nd != null)
                        {
                            str_ShareGroup[i] = str_ShareGroup[i] + dp.XmlQuery2.fek(s_nd); //单个字符串，与1 ~ n合并
                        }
                    }
                }

            }
            // Also assigned to the static field inside this method; isok stores the same array
            // again.
            return str_ShareGroup;
        }
    }
}

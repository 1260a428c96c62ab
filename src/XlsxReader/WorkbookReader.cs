/*
 * Extracts an .xlsx package into a temporary folder beside the workbook, then answers reference
 * strings by reading the unpacked XML parts: cell values and formats, shared formulas, comments,
 * charts, pivot tables, sheet layout and workbook lists. A public read call first runs faLoad,
 * which fills the sheets, sharedStrings and cellStyles caches. It then passes each reference to
 * glReferValue and deletes the folder with faDel. glReferValue decodes the four-letter kind and
 * the sheet number and routes the request to the cell, chart, sheet or pivot readers, which share
 * unzipPath, the caches and the sheetIndex field. Results are always strings, and many failures
 * come back as marker texts such as "NOSHEET*" or "NoCell".
 */
using System;
using System.Xml;
using System.Windows.Forms;
namespace XlsxReader {

	/// <summary>
	/// 解压xlsx文件后，按参照字符串读取单元格、工作表、图表和数据透视表的内容与格式
	/// </summary>
	public class WorkbookReader {

		#region 命名空间
		/// <summary>
		/// Namespace URIs passed with their prefixes to the XPath queries below; one URI can be
		/// bound to different prefixes depending on the part, e.g. SheetNs serves as e in
		/// worksheets, p in pivot definitions, c in comments and r in table parts.
		/// </summary>
		private const string SheetNs = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
		private const string RelNs = "http://schemas.openxmlformats.org/package/2006/relationships";
		private const string DocRelNs = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
		private const string DrawingNs = "http://schemas.openxmlformats.org/drawingml/2006/main";
		private const string ChartNs = "http://schemas.openxmlformats.org/drawingml/2006/chart";
		private const string SheetDrawingNs = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing";
		#endregion
		#region 表，样式分别包含的基本内容，用于快速转换和参照
		/// <summary>
		/// 字符共享表
		/// </summary>
		private string[]       sharedStrings;
		/// <summary>
		/// 表
		/// </summary>
		private SheetInfo[]      sheets;
		/// <summary>
		/// 样式定义
		/// </summary>
		private CellStyle[]  cellStyles;
		#endregion
		#region 工作簿(文件)级别的基本参数
		/// <summary>
		/// 工作簿(文件)级别的基本参数：内部路径
		/// </summary>
		private  string unzipPath  = "";
		/// <summary>
		/// 工作簿(文件)级别的基本参数：当前表号
		/// </summary>
		private  int    sheetIndex  = 1;
		#endregion
		#region 工作簿或工作表转换前和转换后的处理函数

        /// <summary>
        /// 通用的载入
        /// </summary>
        /// <param name="excelName">excel文件名</param>
        private bool faLoad(string excelName)
        {
            //-获取文件路径
            unzipPath = System.IO.Path.GetDirectoryName(excelName);
            // Builds a unique extraction folder next to the workbook: the directory with forward
            // slashes, then "/XLSX", the current minutes and seconds as four digits and the text
            // from fcf(15), ending in a slash that every later path concatenation relies on; e.g.
            // a workbook in C:\data read at 12:34:56 gets a folder starting C:/data/XLSX3456.
            unzipPath = unzipPath.Replace("\\", "/") + "/XLSX" + System.DateTime.Now.ToString("mmss") + dn.StringHelper.fcf(15) + "/";
            //----------------根解压到该路径的全部文件
            new FileIO.FileHelper().ExtractZip(excelName, unzipPath);
            //----------------把工作表基本内容取出
            sheets = glSheets();
            // Order matters: unzipPath must be set and the package extracted before glSheets,
            // glSharedStrings and glCellxfs, which all build paths from it; a missing workbook.xml
            // makes glSheets return null and the load fail.
            if (sheets == null)  { return false; }
            //----------------把字符共享表内容取出并还原
            sharedStrings = glSharedStrings();
            // Styles are required: glCellxfs returns null when styles.xml cannot be loaded, and
            // the load reports failure.
            cellStyles = glCellxfs();
            if (cellStyles==null) { return false; }
            return true;
        }
		/// <summary>
		/// 通用的格式颜色整理取值函数：
		/// 格式颜色中，最关键参数为rgb值
		/// 格式颜色中，其它属性尽可能组合成为最终的衡量参数
		/// </summary>
		private string faC(XmlNode clr) {
			// A missing color element is reported as "NOCOLOR", a text distinct from any joined
			// attribute key built below.
			if (clr == null) {
				return "NOCOLOR";
			}
			// Joins the rgb, theme, tint, auto and indexed attributes with four dashes in that
			// fixed order, so two colors give the same text only when all five parts agree; the
			// result is a comparison key rather than a displayable color.
			System.Text.StringBuilder rs = new System.Text.StringBuilder();
			rs.Append(dp.XmlQuery2.feo(clr,"rgb"));
			rs.Append("-");
			rs.Append(dp.XmlQuery2.feo(clr,"theme"));
			rs.Append("-");
			rs.Append(dp.XmlQuery2.feo(clr,"tint"));
			rs.Append("-");
			rs.Append(dp.XmlQuery2.feo(clr,"auto"));
			rs.Append("-");
			rs.Append(dp.XmlQuery2.feo(clr,"indexed"));
            return rs.ToString();
		}
		/// <summary>
		/// 工作簿转换后解压目录删除
		/// </summary>
		private void faDel() {
            // Removes the whole extraction folder, so every value must already have been read;
            // later lookups would find no files.
            FileIO.FileHelper.DeletePath(unzipPath);
		}
		/// <summary>
		/// 判断路径是否位于解压目录之内
		/// </summary>
		private bool faInUnzipPath(string path) {
			// Guards every path derived from relationship targets: an empty path, or one whose
			// fully resolved form does not start with the resolved extraction folder, is rejected.
			if (string.IsNullOrEmpty(path)) { return false; }
			try {
				// Both paths go through GetFullPath so ".." segments collapse before comparing;
				// because unzipPath ends in a slash, a sibling folder that merely shares the name
				// prefix does not pass. Example: unzipPath + "xl/../../x.xml" resolves outside the
				// folder and returns false.
				string basePath = System.IO.Path.GetFullPath(unzipPath);
				string fullPath = System.IO.Path.GetFullPath(path);
				return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
			} catch {
				// Any path GetFullPath cannot resolve, for example one with invalid characters,
				// counts as outside.
				return false;
			}
		}
		#endregion
		#region 引用数据的加载,被功能函数调用
		#region 字符串共享
		/// <summary>
		/// 临时:加载字符共享,存到当前
		/// </summary>
		private string[] glSharedStrings() {
			// Reads every si element of the shared string table; the array index equals the number
			// stored in a cell's v when its t attribute is "s".
			string path = unzipPath + "xl/sharedStrings.xml";
			string xpath="//e:si";
			System.Xml.XmlNodeList si_list=dp.XmlQuery2.fed(path,xpath,"e",SheetNs,"0","0","0","0","0","0");
            // When the query yields no list, a single placeholder entry is stored so the field is
            // set after loading.
            if (si_list==null) { sharedStrings = new string[1];sharedStrings[0]="****NoStr"; return sharedStrings; }
            sharedStrings = new string[si_list.Count];
            System.Xml.XmlNode inode=null;
            for (int i = 0; i < si_list.Count; i++) {
                // A plain entry has its text in a direct t child; rich text spreads the text
                // across runs and is handled in the else branch.
                inode=dp.XmlQuery2.fej(si_list[i],"t");
                if (inode != null)
                {
                    sharedStrings[i] = dp.XmlQuery2.fek(inode);
                }
                else
                {
                    sharedStrings[i] = "";//子节点标题
                    // Concatenates the t of each child run in document order; e.g. runs holding
                    // "Hel" and "lo" give "Hello". Children without a t add nothing.
                    foreach (System.Xml.XmlNode xnd in si_list[i].ChildNodes)
                    {
                        inode = dp.XmlQuery2.fej(xnd, "t");
                        if (inode != null) { sharedStrings[i] = sharedStrings[i] + dp.XmlQuery2.fek(inode); }//字符串拼接
                    }
                }
            }
            return sharedStrings;
		}
		/// <summary>
		/// 在共享字符串中查找第Index次出现的相同字符串的序号
		/// </summary>
		private int SharedStringsIndex(string str, int Index)
		{
			// j counts matches seen so far and Index is zero-based, so with entries "a", "b", "a",
			// looking up "a" with Index 1 returns 2. Both sides are trimmed before comparing.
			int j=0;
			for (int i = 0; i < sharedStrings.Length; i++) {
				if (str.Trim() == sharedStrings[i].Trim()) { if (j == Index) { return i; } j++; }
			}
			// No match, or fewer than Index + 1 matches, returns 0, which is also the index of the
			// first entry.
			return 0;
		}
		#endregion

		#region 取回的选项中的区域是否涵盖指定
		/// <summary>
		/// 判断单元格是否位于区域内（比较列字母与行号）
		/// </summary>
		private bool IsInRange(string pos, string range) {
			// Treats the first character of the position and of each range end as the column and
			// the rest as the row; e.g. "B3" in "A1:C5": 'B' lies between 'A' and 'C' and 3
			// between 1 and 5, so true. A position or range end shorter than two characters is
			// rejected.
			string posWord = pos.Trim();
			if (posWord.Length < 2) { return false; }
			// b and e hold the two ends of the range on either side of the colon.
			string b = dn.StringHelper.fas(range, ":");
			string e = dn.StringHelper.fau(range, ":");
			if (b.Length < 2) { return false; }
			if (e.Length < 2) { return false; }
			char cb = b[0];
			char ce = e[0];
			char cd = posWord[0];
			// Columns compare as single characters, so only the first letter of each reference
			// takes part in the column test.
			if (cd > ce || cd < cb) { return false; }
			//加一个数字的判定
			int db = dn.StringHelper.fcl(posWord.Substring(1));
			int dd = dn.StringHelper.fcl(b.Substring(1));
			int de = dn.StringHelper.fcl(e.Substring(1));
			if (db > de || db < dd) { return false; }
			return true;
		}
		/// <summary>
		/// 函数转换位移计算
		/// </summary>
		private string MoveFunc(string cellPos, string range, string masterPos, string masterFormula) {
            // Both the cell and the master cell must lie inside the shared range; otherwise the
            // marker "Nofunc1" or "Nofunc2" is returned instead of a formula.
            if (!IsInRange(cellPos, range)) { return "Nofunc1"; }
            if (!IsInRange(masterPos, range)) { return "Nofunc2"; }
            string posWord1 = cellPos.Trim();
            string posWord2 = masterPos.Trim();
			// Splits both addresses into a one-character column and the remaining row text,
			// matching the single-letter column rule of IsInRange.
			string left1 = posWord1.Substring(0, 1);
			string rigth1 = posWord1.Substring(1);
			string left2 = posWord2.Substring(0, 1);
			// In the replacement that follows, the lookbehind keeps matches from starting inside a
			// name or right after a $, and the lookahead rejects a following digit or "(" so
			// function names such as LOG10( stay intact. A column is replaced by the cell's column
			// only when it has no $ and equals the master's column; a row likewise only when it
			// has no $ and equals the master's row.
			string rigth2 = posWord2.Substring(1);
			//只换单元格引用中的列字母与行号，不动函数名、数字与带$的绝对引用
			string st = System.Text.RegularExpressions.Regex.Replace(masterFormula, @"(?<![A-Za-z0-9_.$])(\$?)([A-Z]{1,3})(\$?)(\d+)(?![\d(])",
				m => m.Groups[1].Value + (m.Groups[1].Value == "" && m.Groups[2].Value == left2 ? left1 : m.Groups[2].Value)
					+ m.Groups[3].Value + (m.Groups[3].Value == "" && m.Groups[4].Value == rigth2 ? rigth1 : m.Groups[4].Value));
			// Example: master B2 holding "A2*B2" and cell B5 in range B2:B9: row 2 equals the
			// master row and becomes 5 in both references, column B maps to B, and column A
			// differs from the master column and stays, giving "A5*B5"; "$A$2" would be left
			// unchanged.
			return st;
		}
        /// <summary>
        /// 返回单元格的公式，共享公式按主单元格位移换算
        /// </summary>
		private string glCellValueOfCellFunc(XmlNode node, SheetInfo sheetCell, string pos) {
			string st;
			// Returns the formula for one cell: its own f text when present, otherwise the master
			// formula of its shared group moved to this cell's position; a cell without f gives
			// "NoFunction".
			XmlNode nf = dp.XmlQuery2.fej(node, "f");
			if (nf == null) {
				return "NoFunction";
			}
			st = dp.XmlQuery2.fek(nf);
			// A non-empty f is either an ordinary formula or the master of a shared group, and in
			// both cases its text already fits this cell.
			if (st.Trim() != "") { return st; }
			st = dp.XmlQuery2.feo(nf, "t");
			// An empty f that is not a shared-group member carries no formula text and is reported
			// as "NoShared".
			if (st.Trim() != "shared") {
				return "NoShared";
			}
			int qn = dn.StringHelper.fcl(dp.XmlQuery2.feo(nf, "si"));
			// si must be an index inside the array that glSheets built for this sheet; values
			// outside give "NoShared2", and a cell outside the group's ref gives "NoInRef".
			if (qn < 0 || qn >= sheetCell.GetSharedFormulas().Length) { return "NoShared2"; }
			string qr = sheetCell.GetSharedFormulas()[qn].GetRef();
            if (!IsInRange(pos, qr)) { return "NoInRef"; }
            string b = sheetCell.GetSharedFormulas()[qn].GetFormula();
            // GetRow holds the master cell's address, the r of the cell whose f carried the ref
            // attribute, so it is passed to MoveFunc as the master position.
            string e = sheetCell.GetSharedFormulas()[qn].GetRow();
            st = MoveFunc(pos, qr, e, b);
            return st;
		}
		/// <summary>
		/// 临时:取得工作簿中的工作表系列(有点费时呦)
		/// </summary>
		private SheetInfo[] glSheets() {
			// The result is cached in the sheets field; once it is set, later calls return it
			// without reading any file.
			if (sheets == null) {
				string path = unzipPath + "xl/workbook.xml";
				if (!System.IO.File.Exists(path)) { return null; }
				System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
				xmldoc.Load(path);
				// Each child of the sheets element in workbook.xml describes one worksheet in tab
				// order, and its position plus one is the sheet number used in reference strings.
				System.Xml.XmlNodeList xnl = xmldoc.DocumentElement["sheets"].ChildNodes;
				if (xnl == null) {
					return null;
				}
                System.Collections.Generic.List<SheetInfo> das_list = new System.Collections.Generic.List<SheetInfo>();
				string sheetFunc;
				for (int i = 0; i < xnl.Count; i++) {
                    das_list.Add(new SheetInfo());
					System.Xml.XmlAttributeCollection attrs = xnl[i].Attributes;
					das_list[i].SetSheetName(attrs["name"].Value);
					das_list[i].sheetId = attrs["sheetId"].Value;
					// fileName is relative to the extraction folder, e.g.
					// "xl/worksheets/sheet1.xml" once the relationship target is looked up.
					das_list[i].fileName = "xl/" + faGetFileNameFromRid(attrs["r:id"].Value);
                    das_list[i].state = dp.XmlQuery2.feo(xnl[i], "state");
                    // Only master cells of shared formulas carry a ref on their f element, so this
                    // query collects one node per shared group.
                    sheetFunc = "e:worksheet/e:sheetData/e:row/e:c/e:f[@ref]";
                    //-------获取包括的函数
                    System.Xml.XmlNodeList funcList = null;
                    // The sheet file is queried only if its path stays inside the extraction
                    // folder; otherwise funcList stays null and the sheet gets a 20-slot array
                    // with no entries.
                    if (faInUnzipPath(unzipPath + das_list[i].fileName))
                    {
                        funcList = dp.XmlQuery2.fed(unzipPath + das_list[i].fileName, sheetFunc, "e", SheetNs, "0", "0", "0", "0", "0", "0");
                    }

                    // Slots are indexed by si rather than by position, so the array gets 20 spare
                    // entries beyond the number of masters; e.g. 3 masters give 23 slots, and a
                    // master with si 30 would be skipped by the bounds check below.
                    int intemCount = 20;
                    if (funcList != null) { intemCount = funcList.Count + 20;}
                    das_list[i].SetSharedFormulas(new SharedFormula[intemCount]);
                   if (funcList != null) {
                        foreach (XmlNode ndf in funcList)
                        {
                            int si = dn.StringHelper.fcl(dp.XmlQuery2.feo(ndf, "si"));
                            string slaveRange = dp.XmlQuery2.feo(ndf, "ref");
                            string oldFunction = dp.XmlQuery2.fek(ndf);
                            // The master's own address is taken from the parent c element and kept
                            // as the shift origin for MoveFunc.
                            string sqrange = dp.XmlQuery2.feo(ndf.ParentNode, "r");
                            //--------添加到数组
                            if (si >= 0 && si < das_list[i].GetSharedFormulas().Length)
                            {
                                das_list[i].GetSharedFormulas()[si] = new SharedFormula();
                                das_list[i].GetSharedFormulas()[si].SharedIndex = si;
                                das_list[i].GetSharedFormulas()[si].SetRef(slaveRange);
                                das_list[i].GetSharedFormulas()[si].SetFormula(oldFunction);
                                das_list[i].GetSharedFormulas()[si].SetRow(sqrange);
                            }
                        }
                    }
				}
                sheets = das_list.ToArray();
			}
			return sheets;
		}
		/// <summary>
		/// 按表名取得表号
		/// </summary>
		private int faSheetIndex(string sharedString) {
			// Case-insensitive, trimmed comparison that returns the one-based sheet number.
			for (int i = 0; i < sheets.Length; i++) {
				if (sheets[i].GetSheetName().Trim().ToUpper() == sharedString.Trim().ToUpper()) { return i + 1; }
			}
			// No match returns a number past the last sheet, e.g. 8 when there are three sheets.
			return sheets.Length + 5;
		}
		/// <summary>
		/// 按sheetId取得表号
		/// </summary>
		private int faSheetIndexRid(string sharedId) {
			for (int i = 0; i < sheets.Length; i++) {
				// Same as faSheetIndex but compares the trimmed sheetId text exactly; no match
				// also gives the sheet count plus 5.
				if (sheets[i].sheetId.Trim() == sharedId.Trim()) { return i + 1; }
			}
			return sheets.Length + 5;
		}
		/// <summary>
		/// 获取表对应的文件
		/// </summary>
		private string faGetFileNameFromRid(string rid) {
			// Reloads workbook.xml.rels on every call, which happens once per sheet while glSheets
			// runs.
			string path = unzipPath + "xl/_rels/workbook.xml.rels";
			System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
			xmldoc.Load(path);
			XmlNode nd;
			nd = dp.XmlQuery2.fey(xmldoc, rid);
			// A Target that includes "xl/worksheets/" is shortened to "worksheets/" because
			// glSheets prepends "xl/"; e.g. both "worksheets/sheet2.xml" and
			// "xl/worksheets/sheet2.xml" end up as "xl/worksheets/sheet2.xml".
			return nd.Attributes["Target"].Value.Replace("xl/worksheets/", "worksheets/");
		}
		/// <summary>
		/// 临时:加载样式,存到当前
		/// </summary>
		private CellStyle[] glCellxfs() {
			// Cached like sheets: styles.xml is parsed once and each cellXfs xf becomes one
			// CellStyle, whose array index equals the s attribute of the cells that use it.
			if (cellStyles == null) {
				string path = unzipPath + "xl/styles.xml";
				System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
				// A styles.xml that cannot be loaded returns null, which makes faLoad fail.
				try { xmldoc.Load(path); } catch { return null; }
				System.Xml.XmlNodeList xnl = xmldoc.DocumentElement["cellXfs"].ChildNodes;
				if (xnl == null) {
					return null;
				}
				cellStyles = new CellStyle[xnl.Count];
				for (int i = 0; i < xnl.Count; i++) {
                    cellStyles[i] = new CellStyle();
                    cellStyles[i].SetXfNode(xnl[i]);
					System.Xml.XmlAttributeCollection attrs = xnl[i].Attributes;
					// Each absent attribute is stored as "-1" rather than left null, so every
					// string field of the CellStyle is set.
					if (attrs["borderId"] != null) { cellStyles[i].borderId = attrs["borderId"].Value; } else { cellStyles[i].borderId = "-1"; }
					if (attrs["fillId"] != null) { cellStyles[i].fillId = attrs["fillId"].Value; } else { cellStyles[i].fillId = "-1"; }
					if (attrs["fontId"] != null) { cellStyles[i].fontId = attrs["fontId"].Value; } else { cellStyles[i].fontId = "-1"; }
					if (attrs["numFmtId"] != null) { cellStyles[i].numFmtId = attrs["numFmtId"].Value; } else { cellStyles[i].numFmtId = "-1"; }
					if (attrs["xfId"] != null) { cellStyles[i].xfId = attrs["xfId"].Value; } else { cellStyles[i].xfId = "-1"; }
					if (attrs["applyAlignment"] != null) { cellStyles[i].applyAlignment = attrs["applyAlignment"].Value; } else { cellStyles[i].applyAlignment = "-1"; }
					if (attrs["applyFont"] != null) { cellStyles[i].applyFont = attrs["applyFont"].Value; } else { cellStyles[i].applyFont = "-1"; }
					if (attrs["applyBorder"] != null) { cellStyles[i].applyBorder = attrs["applyBorder"].Value; } else { cellStyles[i].applyBorder = "-1"; }
					if (attrs["applyNumberFormat"] != null) { cellStyles[i].applyNumFmt = attrs["applyNumberFormat"].Value; } else { cellStyles[i].applyNumFmt = "-1"; }
					XmlNode nal = dp.XmlQuery2.fej(xnl[i], "alignment");
					// horizontal is read as an attribute of the xf element itself.
					cellStyles[i].horizontal = dp.XmlQuery2.feo(xnl[i], "horizontal");
				}
			}
			return cellStyles;
        }

        #endregion
        #region 查询辅助
        /// <summary>
        /// These helpers each bind one prefix to one namespace and run a single query on a part
        /// file; the Text forms return a string, the Node forms a node.
        /// </summary>
        private static string faSheetText(string path, string xpath)
        {
            return dp.XmlQuery2.fef(path, xpath, "e", SheetNs, "0", "0", "0", "0", "0", "0");
        }
        private static XmlNode faSheetNode(string path, string xpath)
        {
            return dp.XmlQuery2.fee(path, xpath, "e", SheetNs, "0", "0", "0", "0", "0", "0");
        }
        private static string faChartText(string path, string xpath)
        {
            return dp.XmlQuery2.fef(path, xpath, "c", ChartNs, "0", "0", "0", "0", "0", "0");
        }
        private static XmlNode faChartNode(string path, string xpath)
        {
            return dp.XmlQuery2.fee(path, xpath, "c", ChartNs, "0", "0", "0", "0", "0", "0");
        }
        private static string faDrawingText(string path, string xpath)
        {
            return dp.XmlQuery2.fef(path, xpath, "xdr", SheetDrawingNs, "0", "0", "0", "0", "0", "0");
        }
        #endregion
        /// <summary>
        /// 按参照字符串分派到单元格、图表、工作表、数据透视表等的读取
        /// </summary>
        /// <param name="refer">参照字符串，前四位为类别，第五位为表号</param>
        /// <param name="getType">取值类型</param>
        private string glReferValue(string refer, string getType)
        {
            // An unrecognised kind falls through the switch and returns "NONE".
            string retString = "NONE";
            string valueType = getType.Trim().ToUpper();
            string referText = refer;
            // A sheet given by name in brackets right after the four-letter kind is replaced by
            // its number; e.g. "CELL[Data]B3" with Data as the second sheet becomes "CELL2B3".
            if (referText.Length > 4 && referText.Substring(4, 1) == "[")
            {
                string sheetName = dn.StringHelper.faz(referText, "[", "]");
                sheetIndex = faSheetIndex(sheetName);
                referText = refer.Replace("[" + sheetName + "]", dn.StringHelper.fcv(sheetIndex));
            }
            // Angle brackets select the sheet by sheetId instead and are rewritten into a number
            // the same way.
            if (referText.Length > 4 && referText.Substring(4, 1) == "<")
            {
                string sheetRid = dn.StringHelper.faz(referText, "<", ">");
                sheetIndex = faSheetIndexRid(sheetRid);
                referText = refer.Replace("<" + sheetRid + ">", dn.StringHelper.fcv(sheetIndex));
            }
            // referHead and referTail are the parts before and after "|"; the head carries kind,
            // sheet and address, the tail an optional selector for the readers.
            string referHead = dn.StringHelper.fas(referText.Trim(), "|");
            string referTail = dn.StringHelper.fav(referText.Trim(), "|");
            if (referHead.Length < 5) { return retString; }
            // Only the single character at position 4 is read as the sheet number, and it is
            // stored in the sheetIndex field that glSheetValue reads later.
            sheetIndex = dn.StringHelper.fcw(referHead.Substring(4, 1));
            string kind = referHead.Substring(0, 4);
            // FILE references need no sheet and are therefore answered before the sheet checks.
            if (kind == "FILE") { return new App.Paths.PathResolver().ResolvePath(referText, valueType); }
            // A sheet number past the last sheet returns "NOSHEET*"; zero or lower falls back to
            // the first sheet.
            if (sheetIndex > sheets.Length) { return "NOSHEET*"; }
            if (sheetIndex < 1) { sheetIndex = 1; }
            SheetInfo sheet = sheets[sheetIndex - 1];
            // referText is rebuilt from the trimmed head and tail so the readers receive the
            // cleaned form.
            referText = referHead;
            if (referTail.Length > 0) { referText = referHead + "|" + referTail; }
            string sheetPath = unzipPath + sheet.fileName;
            if (!faInUnzipPath(sheetPath)) { return "NOSHEET*"; }
            switch (kind)
            {
                case "CELL":
                {
                    // The head must hold kind, sheet digit and at least a two-character address,
                    // e.g. "CELL1A1".
                    if (referHead.Length < 7) { return "NoCellName"; }
                    // The address is everything after the sheet digit in the head, e.g. "B3" from
                    // "CELL2B3".
                    string cellPos = dn.StringHelper.fas(referText, "|").Substring(5);
                    // The address is matched exactly against the r attribute, so a cell absent
                    // from sheetData returns "NoCell".
                    XmlNode cell = faSheetNode(sheetPath, "//e:c[@r='" + cellPos + "']");
                    if (cell == null) { return "NoCell"; }
                    if (valueType == "FUNC") { return glCellValueOfCellFunc(cell, sheet, cellPos); }
                    if (valueType == "COMM")
                    {
                        // Comments are found through the sheet's relationships: the first
                        // relationship whose Target contains "comments" is resolved relative to
                        // the .rels file, and the comment with a matching ref is read.
                        string commentRels = FileIO.FileHelper.GetRelsPath(sheetPath);
                        string commentTarget = dp.XmlQuery2.fef(commentRels, "r:Relationships/r:Relationship[contains(@Target,'comments')]/@Target", "r", RelNs, "0", "0", "0", "0", "0", "0");
                        string commentPath = FileIO.FileHelper.ResolveRelativePath(commentRels, commentTarget);
                        string xpath = "c:comments/c:commentList/c:comment[@ref='" + cellPos + "']";
                        cell = dp.XmlQuery2.fee(commentPath, xpath, "c", SheetNs, "0", "0", "0", "0", "0", "0");
                        retString = dp.XmlQuery2.feq(cell, "");
                    }
                    else
                    {
                        // Every other value type, including all format codes, goes to
                        // glCellValueOfCell with the tail as extra selector.
                        retString = glCellValueOfCell(cell, valueType, referTail);
                    }
                    break;
                }
                case "CHAR":
                {
                    // Chart lookup walks three links: the sheet's drawing r:id, the drawing file
                    // through the sheet's .rels, and the chart file through the drawing's .rels;
                    // any missing link returns "NOCHART".
                    string drawingId = dp.XmlQuery2.fef(sheetPath, "//e:drawing/@r:id", "e", SheetNs, "r", DocRelNs, "0", "0", "0", "0");
                    if (dp.XmlQuery2.fez(drawingId)) { return "NOCHART"; }
                    string relsPath = FileIO.FileHelper.GetRelsPath(sheetPath);
                    string xpath = "r:Relationships/r:Relationship[@Id='" + drawingId + "']/@Target";
                    string target = dp.XmlQuery2.fef(relsPath, xpath, "r", RelNs, "0", "0", "0", "0", "0", "0");
                    if (dp.XmlQuery2.fez(target)) { return "NOCHART"; }
                    string drawingPath = FileIO.FileHelper.ResolveRelativePath(relsPath, target);
                    if (!faInUnzipPath(drawingPath)) { return "NOCHART"; }
                    xpath = "xdr:wsDr/xdr:twoCellAnchor/xdr:graphicFrame/a:graphic/a:graphicData/c:chart/@r:id";
                    // Position 5 of the head, read through fax, chooses the anchor: a value above
                    // 1 indexes twoCellAnchor, otherwise the unindexed path is used.
                    int chartNo = dn.StringHelper.fcl(dn.StringHelper.fax(referHead, 5, 1));
                    if (chartNo > 1)
                    {
                        xpath = "xdr:wsDr/xdr:twoCellAnchor[" + chartNo + "]/xdr:graphicFrame/a:graphic/a:graphicData/c:chart/@r:id";
                    }
                    string chartId = dp.XmlQuery2.fef(drawingPath, xpath, "xdr", SheetDrawingNs, "a", DrawingNs, "c", ChartNs, "r", DocRelNs);
                    // If the chosen anchor holds no chart reference, any chart in the drawing is
                    // taken instead.
                    if (dp.XmlQuery2.fez(chartId))
                    {
                        chartId = dp.XmlQuery2.fef(drawingPath, "//c:chart/@r:id", "xdr", SheetDrawingNs, "a", DrawingNs, "c", ChartNs, "r", DocRelNs);
                    }
                    relsPath = FileIO.FileHelper.GetRelsPath(drawingPath);
                    xpath = "//r:Relationship[@Id='" + chartId + "']/@Target";
                    target = dp.XmlQuery2.fef(relsPath, xpath, "r", RelNs, "0", "0", "0", "0", "0", "0");
                    if (dp.XmlQuery2.fez(target)) { return "NOCHART"; }
                    string chartPath = FileIO.FileHelper.ResolveRelativePath(relsPath, target);
                    if (!faInUnzipPath(chartPath)) { return "NOCHART"; }
                    retString = glChartValue(chartPath, referHead, valueType, referTail);
                    break;
                }
                case "SHET":
                    // SHET receives the rebuilt head|tail text so glSheetValue can split it again
                    // itself.
                    retString = glSheetValue(sheetPath, referText, valueType, referTail);
                    break;
                case "PVOT":
                {
                    // Only the first pivotTable relationship of the sheet is used; a sheet with
                    // none returns "NOPIVOT".
                    string relsPath = FileIO.FileHelper.GetRelsPath(sheetPath);
                    string xpath = "r:Relationships/r:Relationship[@Type='http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotTable']/@Target";
                    string target = dp.XmlQuery2.fef(relsPath, xpath, "r", RelNs, "0", "0", "0", "0", "0", "0");
                    if (dp.XmlQuery2.fez(target)) { return "NOPIVOT"; }
                    string pivotPath = FileIO.FileHelper.ResolveRelativePath(relsPath, target);
                    if (!faInUnzipPath(pivotPath)) { return "NOPIVOT"; }
                    retString = glPivotValue(pivotPath, referHead, valueType, referTail);
                    break;
                }
                case "PATH":
                    // PATH passes the original reference, not the sheet-rewritten one.
                    retString = new App.Paths.PathResolver().RunQuery(refer, valueType);
                    break;
                case "ZIPF":
                {
                    // The tail up to the first "[" names an entry inside the extracted package;
                    // the whole tail still goes to ConvertAndApply together with the entry's text
                    // read as GB2312.
                    string entryName = dn.StringHelper.fas(referTail, "[");
                    string entryPath = unzipPath + entryName;
                    // Entries outside the folder or not present return "NO_" followed by the full
                    // path tried.
                    if (!faInUnzipPath(entryPath) || !System.IO.File.Exists(entryPath)) { return "NO_" + entryPath; }
                    retString = App.Paths.PathResolver.ConvertAndApply(FileIO.FileHelper.ReadAllText(entryPath, "GB2312", ""), referTail, valueType);
                    break;
                }
            }
            return retString;
        }
        /// <summary>
        /// 通用的读取取值函数,传送进来的是正规参照字符串
        /// </summary>
        /// <param name="nde">要读取的节点</param>
        /// <param name="node_value">取值参照</param>
        private string faNodeValue(XmlNode nde, string node_value)
        {
            // Delegates the read of the node to PathResolver with the e prefix bound to the
            // spreadsheet namespace; the node is passed through as given.
            return App.Paths.PathResolver.ReadXmlValue(nde, node_value, "e", SheetNs);
        }
        /// <summary>
        /// 从单元格中提取内容和格式：值、数字格式、样式、对齐、边框、字体、填充
        /// </summary>
        private string glCellValueOfCell(XmlNode node, string getType, string refFormat) {
            // Any exception inside the switch is swallowed and retString is returned as it stood,
            // "NCELL*" if nothing was assigned; unknown type codes also return "NCELL*".
            string retString = "NCELL*";
            XmlNode nd;
			XmlNode son;
			// Format lookups read styles.xml by XPath on each call and use the cached CellStyle
			// only to turn the cell's s into ids.
			string fms = unzipPath + "xl/styles.xml";
			try {
				string xpath;
				int stID;
				string xpa;
                switch (getType) {
                    case "CEDC":
                    {
                        nd = dp.XmlQuery2.fej(node, "v");
                        retString = dp.XmlQuery2.fek(nd);
                        string ts = dp.XmlQuery2.feo(node, "t");
                        // Type "s" means v is an index into the shared string table, e.g. v "3"
                        // returns sharedStrings[3]; other types return the text of v as stored.
                        if (ts == "s")
                        {
                            retString = sharedStrings[System.Convert.ToInt32(retString)];
                        }
                        break;
                    }
                    case "CEDT":
                        // Two-step mapping: the cell's s picks a cellXfs entry whose numFmtId
                        // picks a custom numFmt; e.g. s 2 with numFmtId 176 queries
                        // numFmt[@numFmtId='176'].
                        stID = dn.StringHelper.fcl(dp.XmlQuery2.feo(node, "s"));
                        stID = dn.StringHelper.fcl(cellStyles[stID].numFmtId);
                        //--------------
                        xpath = "e:styleSheet/e:numFmts/e:numFmt[@numFmtId='" + stID + "']/@formatCode";
                        retString = faSheetText(fms, xpath);

                        // When no custom numFmt text is found, the cell style name from CEST is
                        // returned instead.
                        if (dp.XmlQuery2.fez(retString))
                        {
                            //获取默认的和table的基本类型
                            retString = glCellValueOfCell(node, "CEST", "");
                        }
                        // Replaces the half-width yen sign with the full-width one in whatever
                        // text was found.
                        retString = retString.Replace("¥", "￥");
                        break;
                    case "CEDS":
                        stID = dn.StringHelper.fcl(dp.XmlQuery2.feo(node, "s"));
                        // Example output: "applyNumFmt1_numFmtId14_"; an absent attribute shows as
                        // -1.
                        retString = ("applyNumFmt" + cellStyles[stID].applyNumFmt + "_numFmtId" + cellStyles[stID].numFmtId + "_");
                        break;
                    case "CEST":
                        stID = dn.StringHelper.fcl(dp.XmlQuery2.feo(node, "s"));
                        // The xf's xfId is matched against the xfId of the named cellStyle
                        // entries, whose name is returned.
                        stID = dn.StringHelper.fcl(cellStyles[stID].xfId);
                        //--------------
                        xpath = "e:styleSheet/e:cellStyles/e:cellStyle[@xfId='" + stID + "']/@name";
                        retString = faSheetText(fms, xpath);
                        break;
                    case "CEAL":
                        stID = dn.StringHelper.fcl(dp.XmlQuery2.feo(node, "s"));
                        // XPath positions start at 1 while style indexes start at 0, hence stID +
                        // 1; e.g. s 0 reads xf[1].
                        xpath = "e:styleSheet/e:cellXfs/e:xf[" + (stID + 1) + "]/e:alignment/@horizontal";
                        retString = faSheetText(fms, xpath);
                        break;
                    case "CEVL":
                        stID = dn.StringHelper.fcl(dp.XmlQuery2.feo(node, "s"));
                        xpath = "e:styleSheet/e:cellXfs/e:xf[" + (stID + 1) + "]/e:alignment/@vertical";
                        retString = faSheetText(fms, xpath);
                        break;
                    case "CBSL":
                    {//通用的边框样式
                        // Builds one key for all four sides in the order left, right, top, bottom,
                        // each as its letter, its style and its faC color key.
                        System.Text.StringBuilder borderString = new System.Text.StringBuilder();
                        //----------获取边框ID
                        stID = dn.StringHelper.fcl(dp.XmlQuery2.feo(node, "s"));
                        // borderId is zero-based, so the border is selected at borderId + 1.
                        stID = dn.StringHelper.fcl(cellStyles[stID].borderId);
                        //----------------------
                        xpa = "e:styleSheet/e:borders/e:border[" + (stID + 1) + "]/e:";
                        xpath = xpa + "left";
                        nd = faSheetNode(fms, xpath);
                        retString = dp.XmlQuery2.feo(nd, "style");
                        borderString.Append("L");
                        borderString.Append(retString);
                        son = dp.XmlQuery2.fej(nd, "color");
                        retString = faC(son);
                        borderString.Append(retString);
                        //-----------
                        xpath = xpa + "right";
                        nd = faSheetNode(fms, xpath);
                        retString = dp.XmlQuery2.feo(nd, "style");
                        borderString.Append("R");
                        borderString.Append(retString);
                        son = dp.XmlQuery2.fej(nd, "color");
                        retString = faC(son);
                        borderString.Append(retString);
                        //-----------
                        xpath = xpa + "top";
                        nd = faSheetNode(fms, xpath);
                        retString = dp.XmlQuery2.feo(nd, "style");
                        borderString.Append("T");
                        borderString.Append(retString);
                        son = dp.XmlQuery2.fej(nd, "color");
                        retString = faC(son);
                        borderString.Append(retString);
                        //-----------
                        xpath = xpa + "bottom";
                        nd = faSheetNode(fms, xpath);
                        retString = dp.XmlQuery2.feo(nd, "style");
                        borderString.Append("B");
                        borderString.Append(retString);
                        son = dp.XmlQuery2.fej(nd, "color");
                        retString = faC(son);
                        borderString.Append(retString);
                        //-----------
                        retString = borderString.ToString();
                        break;
                    }
                    case "BSTL": case "BCLL": case "BSTR": case "BCLR": case "BSTT": case "BCLT":
                    case "BSTB": case "BCLB": case "BSTU": case "BCLU": case "BSTD": case "BCLD":
                    {
                        // The fourth letter selects the side: L, R, T, B, or U and D for the
                        // single diagonal element, which the diagonalUp and diagonalDown flags of
                        // the border tell apart.
                        string subfix = getType.Substring(3, 1);
                        stID = dn.StringHelper.fcl(dp.XmlQuery2.feo(node, "s"));
                        stID = dn.StringHelper.fcl(cellStyles[stID].borderId);

                        xpa = "e:styleSheet/e:borders/e:border[" + (stID + 1) + "]/e:";
                        xpath = xpa;
                        //获取对应边框
                        if (subfix == "L") { xpath = xpa + "left"; }
                        if (subfix == "R") { xpath = xpa + "right"; }
                        if (subfix == "T") { xpath = xpa + "top"; }
                        if (subfix == "B") { xpath = xpa + "bottom"; }
                        if (subfix == "U") { xpath = xpa + "diagonal"; }
                        if (subfix == "D") { xpath = xpa + "diagonal"; }
                        nd = faSheetNode(fms, xpath);
                        // A diagonal request is answered only if the border flags that direction
                        // with "1"; otherwise the flag's actual text is appended to a NULL_
                        // marker.
                        if (subfix == "U")
                        {
                            string diaPosTop = dp.XmlQuery2.feo(nd.ParentNode, "diagonalUp");
                            if (diaPosTop != "1") { return "NULL_diagonalUp" + diaPosTop; }
                        }
                        if (subfix == "D")
                        {
                            string diaPosDown = dp.XmlQuery2.feo(nd.ParentNode, "diagonalDown");
                            if (diaPosDown != "1") { return "NULL_diagonalDown" + diaPosDown; }
                        }
                        // The first three letters choose what is returned: BST gives the side's
                        // style, BCL its color key from faC; e.g. "BCLT" gives the top color.
                        subfix = getType.Substring(0, 3);
                        if (subfix == "BST")
                        {
                            retString = dp.XmlQuery2.feo(nd, "style");
                        }
                        if (subfix == "BCL")
                        {
                            //获取对应颜色
                            son = dp.XmlQuery2.fej(nd, "color");
                            retString = faC(son);
                        }
                        break;
                    }
                    case "CEFN": case "CEFS": case "CEFC": case "CEFB": case "CEFI": case "CEFU": case "CESU":
                        stID = dn.StringHelper.fcl(dp.XmlQuery2.feo(node, "s"));
                        stID = dn.StringHelper.fcl(cellStyles[stID].fontId);
                        // Fonts are selected at fontId + 1; a font entry that is not found returns
                        // "NoFont".
                        xpa = "e:styleSheet/e:fonts/e:font[" + (stID + 1) + "]";
                        nd = faSheetNode(fms, xpa);
                        if (nd == null) { return "NoFont"; }
                        if (getType == "CEFN")
                        {
                            retString = dp.XmlQuery2.fen(nd, "name", "val");
                        }
                        if (getType == "CEFS")
                        {
                            retString = dp.XmlQuery2.fen(nd, "sz", "val");
                        }
                        if (getType == "CEFC")
                        {
                            son = dp.XmlQuery2.fej(nd, "color");
                            retString = faC(son);
                        }
                        if (getType == "CEFB")
                        {
                            // Bold, italic and underline are presence checks: the child element
                            // existing means "1", absent means "0"; CESU instead returns the u
                            // element's val text.
                            son = dp.XmlQuery2.fej(nd, "b");
                            retString = (son == null ? "0" : "1");
                        }
                        if (getType == "CEFI")
                        {
                            son = dp.XmlQuery2.fej(nd, "i");
                            retString = (son == null ? "0" : "1");
                        }
                        if (getType == "CEFU")
                        {
                            son = dp.XmlQuery2.fej(nd, "u");
                            retString = (son == null ? "0" : "1");
                        }
                        if (getType == "CESU")
                        {
                            son = dp.XmlQuery2.fej(nd, "u");
                            retString = dp.XmlQuery2.feo(son, "val");
                        }
                        break;
                    case "WRAP":
                        stID = dn.StringHelper.fcl(dp.XmlQuery2.feo(node, "s"));
                        xpath = "e:styleSheet/e:cellXfs/e:xf[" + (stID + 1) + "]/e:alignment/@wrapText";
                        retString = faSheetText(fms, xpath);
                        break;
                    case "CEXF":
                        stID = dn.StringHelper.fcl(dp.XmlQuery2.feo(node, "s"));
                        // Reads the xf node kept in CellStyle instead of querying styles.xml
                        // again.
                        nd = cellStyles[stID].GetXfNode();
                        retString = dp.XmlQuery2.fek(nd);
                        break;
                    case "CEIC":
                        stID = dn.StringHelper.fcl(dp.XmlQuery2.feo(node, "s"));
                        stID = dn.StringHelper.fcl(cellStyles[stID].fillId);
                        // Returns the pattern type followed by "_" and the raw inner XML of
                        // patternFill, so its color children are included as text.
                        xpath = "e:styleSheet/e:fills/e:fill[" + (stID + 1) + "]/e:patternFill";
                        nd = faSheetNode(fms, xpath);
                        retString = dp.XmlQuery2.feo(nd, "patternType");
                        retString = retString + "_" + nd.InnerXml;
                        break;
                    case "CEIS":
                        stID = dn.StringHelper.fcl(dp.XmlQuery2.feo(node, "s"));
                        stID = dn.StringHelper.fcl(cellStyles[stID].fillId);
                        // CEIS returns the whole fill element's inner XML.
                        xpath = "e:styleSheet/e:fills/e:fill[" + (stID + 1) + "]";
                        nd = faSheetNode(fms, xpath);
                        retString = nd.InnerXml;
                        break;
                    case "TXML":
                        // TXML hands the cell node and the tail to faNodeValue.
                        retString = faNodeValue(node, refFormat);
                        break;
                }
            }catch{}
            return retString;
        }
        /// <summary>
        /// 图表的取值
        /// </summary>
        private string glChartValue(string chartPath, string refer, string getType, string extra)
        {
            // Chart reads take the resolved chart XML path; unknown codes return "NOCHART*".
            string retString = "NOCHART*";
            string xpath;
            string text;
            XmlNodeList items;
            XmlNode nd;
            switch (getType)
            {
                case "CHSU":
                    // CHSU joins the text of the first and last formula references in the chart
                    // with "-".
                    items = dp.XmlQuery2.fed(chartPath, "//c:f", "c", ChartNs, "0", "0", "0", "0", "0", "0");
                    if (items == null) { return "NoCharCHSU"; }
                    retString = dp.XmlQuery2.fek(items[0]) + "-" + dp.XmlQuery2.fek(items[items.Count - 1]);
                    break;
                case "CHSC":
                    // CHSC builds "cat" plus the first category reference, then "-numRef" plus
                    // each series' value reference followed by "|".
                    text = "cat" + faChartText(chartPath, "//c:ser/c:cat/c:strRef/c:f") + "-numRef";
                    items = dp.XmlQuery2.fed(chartPath, "//c:ser", "c", ChartNs, "0", "0", "0", "0", "0", "0");
                    if (items == null) { return "NoCharCHSC"; }
                    foreach (XmlNode ser in items)
                    {
                        text = text + dp.XmlQuery2.fep(ser, "c:val/c:numRef/c:f", "c", ChartNs, "0", "0", "0", "0", "0", "0") + "|";
                    }
                    // When both parts start with NULL_, neither category nor value references were
                    // found, so the x and y value references are reported instead.
                    if (text.IndexOf("catNULL_") >= 0 && text.IndexOf("numRefNULL_") >= 0)
                    {
                        text = "xVal" + faChartText(chartPath, "//c:ser/c:xVal/c:numRef/c:f");
                        text = text + "-yVal" + faChartText(chartPath, "//c:ser/c:yVal/c:numRef/c:f");
                    }
                    retString = text;
                    break;
                case "CHSD":
                    text = "xVal" + faChartText(chartPath, "//c:ser/c:xVal/c:numRef/c:f");
                    text = text + "-yVal" + faChartText(chartPath, "//c:ser/c:yVal/c:numRef/c:f");
                    retString = text;
                    break;
                case "CHDX":
                    nd = dp.XmlQuery2.fee(chartPath, "c:chartSpace/c:chart/c:plotArea", "c", ChartNs, "a", DrawingNs, "0", "0", "0", "0");
                    retString = faNodeValue(nd, extra);
                    break;
                case "CHTL":
                    items = dp.XmlQuery2.fed(chartPath, "c:chartSpace/c:chart/c:title/c:tx/c:rich/a:p/a:r", "c", ChartNs, "a", DrawingNs, "0", "0", "0", "0");
                    if (items == null) { return "NoCharCHTL"; }
                    text = "";
                    foreach (XmlNode run in items)
                    {
                        text += dp.XmlQuery2.fek(dp.XmlQuery2.fej(run, "t"));
                    }
                    retString = text;
                    break;
                case "CHTX":
                    nd = dp.XmlQuery2.fee(chartPath, "c:chartSpace/c:chart/c:title", "c", ChartNs, "a", DrawingNs, "0", "0", "0", "0");
                    retString = faNodeValue(nd, extra);
                    break;
                case "CHTP":
                    nd = faChartNode(chartPath, "c:chartSpace/c:chart/c:plotArea");
                    retString = faNodeValue(nd, extra + ";c;" + ChartNs);
                    break;
                case "CHTQ":
                {
                    nd = faChartNode(chartPath, "c:chartSpace/c:chart/c:plotArea");
                    if (nd == null) { return "NOCHART*plotArea"; }
                    // Chart kinds are tried in this order, each with the XPath of one
                    // distinguishing attribute, and the first result without "_NULL_" wins, e.g.
                    // "bar_clustered"; a line chart with a grouping stops at "line_" before the
                    // marker entry is tried.
                    string[] chartKinds = {
                        "bar_", "c:barChart/c:grouping/@val",
                        "line_", "c:lineChart/c:grouping/@val",
                        "linemarker_", "c:lineChart/c:marker/@val",
                        "pie_", "c:pieChart/c:varyColors/@val",
                        "pie3D_", "c:pie3DChart/c:varyColors/@val",
                        "bar3D_", "c:bar3DChart/c:grouping/@val",
                        "scatter_", "c:scatterChart/c:scatterStyle/@val",
                        "area_", "c:areaChart/c:grouping/@val"
                    };
                    for (int k = 0; k < chartKinds.Length; k += 2)
                    {
                        retString = chartKinds[k] + dp.XmlQuery2.fep(nd, chartKinds[k + 1], "c", ChartNs, "0", "0", "0", "0", "0", "0");
                        if (retString.IndexOf("_NULL_") < 0) { return retString; }
                    }
                    // When no listed kind matches, "else_" is returned.
                    retString = "else_";
                    break;
                }
                case "LSER":
                    // The data label flags come from the first dLbls element anywhere in the
                    // chart.
                    retString = dp.XmlQuery2.feo(faChartNode(chartPath, "//c:dLbls/c:showSerName"), "val");
                    break;
                case "LCAT":
                    retString = dp.XmlQuery2.feo(faChartNode(chartPath, "//c:dLbls/c:showCatName"), "val");
                    break;
                case "LVAL":
                    retString = dp.XmlQuery2.feo(faChartNode(chartPath, "//c:dLbls/c:showVal"), "val");
                    break;
                case "LCEN":
                    retString = dp.XmlQuery2.feo(faChartNode(chartPath, "//c:dLbls/c:showPercent"), "val");
                    break;
                case "LLIN":
                    retString = dp.XmlQuery2.feo(faChartNode(chartPath, "//c:dLbls/c:showLeaderLines"), "val");
                    break;
                case "LPOS":
                    retString = dp.XmlQuery2.feo(faChartNode(chartPath, "//c:dLbls/c:dLblPos"), "val");
                    break;
                case "ACAP":
                    retString = dp.XmlQuery2.feo(faChartNode(chartPath, "c:chartSpace/c:chart/c:plotArea/c:catAx/c:delete"), "val");
                    break;
                case "ACAT":
                    retString = dp.XmlQuery2.feq(faChartNode(chartPath, "c:chartSpace/c:chart/c:plotArea/c:catAx/c:title/c:tx/c:rich"), "");
                    // An empty category axis title falls back to the second value axis title, the
                    // layout used by charts whose both axes are value axes.
                    if (dp.XmlQuery2.ffa(retString))
                    {
                        retString = dp.XmlQuery2.feq(faChartNode(chartPath, "c:chartSpace/c:chart/c:plotArea/c:valAx[2]/c:title/c:tx/c:rich"), "");
                    }
                    break;
                case "ACLS":
                {
                    nd = faChartNode(chartPath, "//c:ser/c:cat");
                    // Category point values are joined, each followed by "-".
                    items = dp.XmlQuery2.feg(nd, "//c:pt/c:v", "c", ChartNs, "0", "0", "0", "0", "0", "0");
                    System.Text.StringBuilder catList = new System.Text.StringBuilder();
                    foreach (XmlNode pt in items)
                    {
                        catList.Append(dp.XmlQuery2.fek(pt));
                        catList.Append("-");
                    }
                    retString = catList.ToString();
                    break;
                }
                case "AVLS":
                {
                    items = dp.XmlQuery2.fed(chartPath, "//c:ser", "c", ChartNs, "0", "0", "0", "0", "0", "0");
                    System.Text.StringBuilder valList = new System.Text.StringBuilder();
                    // For each series the point values are appended with "-" and "=" closes the
                    // series, e.g. "1-2-=3-4-=" for two series of two points.
                    foreach (XmlNode ser in items)
                    {
                        nd = dp.XmlQuery2.feh(ser, "c:val/c:numRef", "c", ChartNs, "0", "0", "0", "0", "0", "0");
                        foreach (XmlNode pt in dp.XmlQuery2.feg(nd, "//c:pt/c:v", "c", ChartNs, "0", "0", "0", "0", "0", "0"))
                        {
                            valList.Append(dp.XmlQuery2.fek(pt));
                            valList.Append("-");
                        }
                        valList.Append("=");
                    }
                    retString = valList.ToString();
                    break;
                }
                case "AVAP":
                    retString = dp.XmlQuery2.feo(faChartNode(chartPath, "c:chartSpace/c:chart/c:plotArea/c:valAx/c:delete"), "val");
                    break;
                case "AVAT":
                    retString = dp.XmlQuery2.feq(faChartNode(chartPath, "c:chartSpace/c:chart/c:plotArea/c:valAx/c:title/c:tx/c:rich"), "");
                    break;
                case "LGDP":
                    retString = dp.XmlQuery2.feo(faChartNode(chartPath, "c:chartSpace/c:chart/c:legend/c:legendPos"), "val");
                    break;
                case "LGXL":
                    nd = faChartNode(chartPath, "c:chartSpace/c:chart/c:legend");
                    retString = faNodeValue(nd, extra);
                    break;
                case "STYL":
                    // The style part is found by renaming chartN.xml to styleN.xml for N from 1 to
                    // 4, and the id is cut from its first line between id=" and ">.
                    text = chartPath.Replace("chart1.xml", "style1.xml");
                    text = text.Replace("chart2.xml", "style2.xml");
                    text = text.Replace("chart3.xml", "style3.xml");
                    text = text.Replace("chart4.xml", "style4.xml");
                    xpath = FileIO.FileHelper.ReadFirstLine(text, "GB2312");
                    retString = dn.StringHelper.faz(xpath, "id=\"", "\">");
                    break;
                case "LOCL": case "LOCT": case "LOCR": case "LOCB": case "LOLF":
                case "LOTP": case "LOWD": case "LOHG": case "LOSC":
                    // Position and size come from the drawing that anchors the chart, not from the
                    // chart file.
                    retString = glChartLocation(chartPath, getType);
                    break;
                case "SBIL":
                {
                    xpath = "c:chartSpace/c:spPr/a:blipFill/a:blip/@r:embed";
                    // SBIL follows the chart-space picture fill's r:embed through the chart's
                    // .rels to the image file and reports its size information.
                    string embedId = dp.XmlQuery2.fef(chartPath, xpath, "c", ChartNs, "a", DrawingNs, "r", DocRelNs, "0", "0");
                    string relsPath = FileIO.FileHelper.GetRelsPath(chartPath);
                    xpath = "r:Relationships/r:Relationship[@Id='" + embedId + "']/@Target";
                    string target = dp.XmlQuery2.fef(relsPath, xpath, "r", RelNs, "0", "0", "0", "0", "0", "0");
                    string imagePath = FileIO.FileHelper.ResolveRelativePath(relsPath, target);
                    if (!faInUnzipPath(imagePath)) { break; }
                    retString = new FileIO.FileHelper().GetImageSizeInfo(imagePath);
                    break;
                }
                case "SPPR":
                    nd = faChartNode(chartPath, "c:chartSpace/c:spPr");
                    retString = faNodeValue(nd, extra);
                    break;
                case "TXML":
                    nd = faChartNode(chartPath, "c:chartSpace");
                    retString = faNodeValue(nd, extra);
                    break;
            }
            return retString;
        }
        /// <summary>
        /// 图表在绘图文件中的位置和大小
        /// </summary>
        private string glChartLocation(string chartPath, string getType)
        {
            // chartFile is the end of chartPath taken by fat with 10, used as a search key in
            // drawing relationship files.
            string chartFile = dn.StringHelper.fat(chartPath, 10);
            string drawingPath = "";
            // Only drawing1 to drawing9 are searched, and the first whose .rels text contains the
            // key after its first character is used.
            for (int i = 1; i <= 9; i++)
            {
                string relsPath = unzipPath + "xl/drawings/_rels/drawing" + i + ".xml.rels";
                if (FileIO.FileHelper.ReadAllText(relsPath, "GB2312", "").IndexOf(chartFile) > 0)
                {
                    drawingPath = unzipPath + "xl/drawings/drawing" + i + ".xml";
                    break;
                }
            }
            // When no drawing matched, drawingPath is still empty and File.Exists rejects it.
            if (!System.IO.File.Exists(drawingPath)) { return "NoDrawingFile"; }
            // All reads below use the first twoCellAnchor in the drawing.
            const string anchor = "xdr:wsDr/xdr:twoCellAnchor/";
            switch (getType)
            {
                case "LOCL":
                    // Returns the zero-based cell index and its offset joined by "+", e.g.
                    // "2+190500".
                    return faDrawingText(drawingPath, anchor + "xdr:from/xdr:col") + "+" + faDrawingText(drawingPath, anchor + "xdr:from/xdr:colOff");
                case "LOCT":
                    return faDrawingText(drawingPath, anchor + "xdr:from/xdr:row") + "+" + faDrawingText(drawingPath, anchor + "xdr:from/xdr:rowOff");
                case "LOCR":
                    return faDrawingText(drawingPath, anchor + "xdr:to/xdr:col") + "+" + faDrawingText(drawingPath, anchor + "xdr:to/xdr:colOff");
                case "LOCB":
                    return faDrawingText(drawingPath, anchor + "xdr:to/xdr:row") + "+" + faDrawingText(drawingPath, anchor + "xdr:to/xdr:rowOff");
                case "LOLF":
                    return dp.XmlQuery2.fef(drawingPath, anchor + "xdr:graphicFrame/xdr:xfrm/a:off/@x", "xdr", SheetDrawingNs, "a", DrawingNs, "0", "0", "0", "0");
                case "LOTP":
                    return dp.XmlQuery2.fef(drawingPath, anchor + "xdr:graphicFrame/xdr:xfrm/a:off/@y", "xdr", SheetDrawingNs, "a", DrawingNs, "0", "0", "0", "0");
                case "LOWD":
                    return dp.XmlQuery2.fef(drawingPath, anchor + "xdr:graphicFrame/xdr:xfrm/a:ext/@cx", "xdr", SheetDrawingNs, "a", DrawingNs, "0", "0", "0", "0");
                case "LOHG":
                    return dp.XmlQuery2.fef(drawingPath, anchor + "xdr:graphicFrame/xdr:xfrm/a:ext/@cy", "xdr", SheetDrawingNs, "a", DrawingNs, "0", "0", "0", "0");
                case "LOSC":
                {
                    // Anchor cells are zero-based, so one is added before conversion; e.g. from
                    // col 1, row 2 to col 6, row 15 gives "B3:G16". Column numbers above 26 become
                    // Z in fsCNaming.
                    int col = dn.StringHelper.fcl(faDrawingText(drawingPath, anchor + "xdr:from/xdr:col")) + 1;
                    string range = fsCCaption(col);
                    int row = dn.StringHelper.fcl(faDrawingText(drawingPath, anchor + "xdr:from/xdr:row")) + 1;
                    range = range + row;
                    col = dn.StringHelper.fcl(faDrawingText(drawingPath, anchor + "xdr:to/xdr:col")) + 1;
                    range = range + ":" + fsCCaption(col);
                    row = dn.StringHelper.fcl(faDrawingText(drawingPath, anchor + "xdr:to/xdr:row")) + 1;
                    return range + row;
                }
            }
            return "NOCHART*";
        }
        /// <summary>
        /// 数据透视表的取值
        /// </summary>
        private string glPivotValue(string pivotPath, string refer, string getType, string extra)
        {
            // Each code maps to one attribute of the pivot definition with p bound to the
            // spreadsheet namespace; unknown codes keep "NOPivot*".
            string retString = "NOPivot*";
            string xpath = "";
            switch (getType)
            {
                case "RHDC": xpath = "p:pivotTableDefinition/@rowHeaderCaption"; break;
                case "CHDC": xpath = "p:pivotTableDefinition/@colHeaderCaption"; break;
                case "DTFD": xpath = "p:pivotTableDefinition/p:dataFields/p:dataField/@name"; break;
                case "LOCR": xpath = "p:pivotTableDefinition/p:location/@ref"; break;
                case "FFID": xpath = "p:pivotTableDefinition/p:pivotFields/@count"; break;
                case "RFID": xpath = "p:pivotTableDefinition/p:rowFields/@count"; break;
                case "RITM": xpath = "p:pivotTableDefinition/p:rowItems/@count"; break;
                case "CFID": xpath = "p:pivotTableDefinition/p:colFields/@count"; break;
                case "CITM": xpath = "p:pivotTableDefinition/p:colItems/@count"; break;
                case "PFID": xpath = "p:pivotTableDefinition/p:pageFields/@count"; break;
                case "DFID": xpath = "p:pivotTableDefinition/p:dataFields/@count"; break;
                case "TXML":
                {
                    // TXML returns the whole definition element through faNodeValue with the tail.
                    XmlNode definition = dp.XmlQuery2.fee(pivotPath, "p:pivotTableDefinition", "p", SheetNs, "0", "0", "0", "0", "0", "0");
                    return faNodeValue(definition, extra);
                }
            }
            if (xpath != "")
            {
                retString = dp.XmlQuery2.fef(pivotPath, xpath, "p", SheetNs, "0", "0", "0", "0", "0", "0");
            }
            return retString;
        }
        /// <summary>
        /// 工作表和工作簿级别的取值：行列、排序、条件格式、页面设置等
        /// </summary>
        private string glSheetValue(string sheetPath, string refer, string getType, string extra)
        {
            string retString = "NOSheet*";
            // The tail after "|" selects conditional formatting rules for the D codes and serves
            // other codes as an extra selector; an empty tail means "1".
            string referHead = dn.StringHelper.fas(refer, "|");
            string range = dn.StringHelper.fav(refer, "|");
            if (range == "") { range = "1"; }
            string ruleXpath;
            // A selector longer than one character matches conditionalFormatting blocks whose
            // sqref contains it, e.g. "A1:A9"; a single character is a rule priority, e.g. "1"
            // selects cfRule[@priority='1'].
            if (range.Length > 1)
            {
                ruleXpath = "e:worksheet/e:conditionalFormatting[contains(@sqref,'" + range + "')]/e:cfRule";
                // A "~" after the first character lists several ranges joined by "or"; e.g.
                // "A1:A9~C1:C9" builds contains(@sqref,'A1:A9') or contains(@sqref,'C1:C9'), the
                // trailing connector being cut by far at length minus 3.
                if (range.IndexOf("~") > 0)
                {
                    string[] ranges = range.Split('~');
                    string condition = "";
                    for (int i = 0; i < ranges.Length; i++)
                    {
                        condition = condition + "contains(@sqref,'" + ranges[i] + "') or ";
                    }
                    condition = dn.StringHelper.far(condition, condition.Length - 3);
                    ruleXpath = "e:worksheet/e:conditionalFormatting[" + condition + "]/e:cfRule";
                }
            }
            else
            {
                ruleXpath = "e:worksheet/e:conditionalFormatting/e:cfRule[@priority='" + range + "']";
            }
            string stylesPath = unzipPath + "xl/styles.xml";
            // As in the cell reader, exceptions are swallowed and the current retString is
            // returned.
            try
            {
                string xpath;
                string text;
                XmlNode nd;
                switch (getType)
                {
                    case "DARO":
                        // The head must hold a search column, a result column and a typed value
                        // after the sheet digit.
                        if (referHead.Length < 9) { return "NoCom"; }
                        retString = glLookupValue(sheetPath, referHead);
                        break;
                    case "CECM":
                        // The text after the sheet digit is the merge range, e.g. "A1:C1"; only an
                        // exact ref match counts as "Exist".
                        text = referHead.Substring(5).Trim();
                        xpath = "e:worksheet/e:mergeCells/e:mergeCell[@ref='" + text + "']";
                        nd = faSheetNode(sheetPath, xpath);
                        retString = (nd == null ? "NoCell" : "Exist");
                        break;
                    case "ROHT":
                        //行高设置
                        text = referHead.Substring(5).Trim();
                        xpath = "e:worksheet/e:sheetData/e:row[@r='" + text + "']/@ht";
                        retString = faSheetText(sheetPath, xpath);
                        // Rows without an ht attribute report 13.5.
                        if (dp.XmlQuery2.ffa(retString)) { retString = "13.5"; }
                        break;
                    case "ROHS":
                    {
                        // Two characters after the sheet digit give the first row and the rest the
                        // last; e.g. head "SHET10310" splits into "03" and "10". Each row without
                        // ht adds 13.5 to the sum.
                        int row_start = fc_dblName(referHead.Substring(5, 2).Trim());
                        int row_end = fc_dblName(referHead.Substring(7).Trim());
                        double row_len = 0;
                        for (int j = row_start; j <= row_end; j++)
                        {
                            xpath = "e:worksheet/e:sheetData/e:row[@r='" + j + "']/@ht";
                            retString = faSheetText(sheetPath, xpath);
                            if (dp.XmlQuery2.ffa(retString)) { retString = "13.5"; }
                            row_len = row_len + dn.StringHelper.fck(retString);
                        }
                        retString = dn.StringHelper.fcn(row_len);
                        break;
                    }
                    case "ROHA":
                        //行高自适应
                        text = referHead.Substring(5).Trim();
                        xpath = "e:worksheet/e:sheetData/e:row[@r='" + text + "']/@customHeight";
                        retString = faSheetText(sheetPath, xpath);
                        // A result beginning with "N" is reported as "auto"; an explicit
                        // customHeight value is returned unchanged.
                        if (retString.Substring(0, 1) == "N")
                        {
                            retString = "auto";
                        }
                        break;
                    case "ROXL":
                        text = referHead.Substring(5).Trim();
                        xpath = "e:worksheet/e:sheetData/e:row[@r='" + text + "']";
                        nd = faSheetNode(sheetPath, xpath);
                        retString = faNodeValue(nd, extra);
                        break;
                    case "COHD":
                    {
                        // fc_dblName accepts a column letter or number, e.g. "C" or "3"; the col
                        // element whose min..max span covers it is queried, and "0" is returned
                        // when none does.
                        int colIndex = fc_dblName(referHead.Substring(5).Trim());
                        xpath = "e:worksheet/e:cols/e:col[@min<=" + colIndex + " and @max>=" + colIndex + "]/@hidden";
                        retString = faSheetText(sheetPath, xpath);
                        if (dp.XmlQuery2.ffa(retString)) { retString = "0"; }
                        break;
                    }
                    case "ROHD":
                    {
                        int rowIndex = dn.StringHelper.fcl(referHead.Substring(5));
                        // The number selects the n-th row element present in sheetData by
                        // position, not the row whose r equals n.
                        xpath = "e:worksheet/e:sheetData/e:row[" + rowIndex + "]/@hidden";
                        retString = faSheetText(sheetPath, xpath);
                        if (dp.XmlQuery2.ffa(retString)) { retString = "0"; }
                        break;
                    }
                    case "COWD":
                    {
                        //列宽
                        int colIndex = fc_dblName(referHead.Substring(5).Trim());
                        xpath = "e:worksheet/e:cols/e:col[@min<=" + colIndex + " and @max>=" + colIndex + "]/@width";
                        retString = faSheetText(sheetPath, xpath);
                        // Width defaults to "9" when no col span covers the column.
                        if (dp.XmlQuery2.ffa(retString)) { retString = "9"; }
                        break;
                    }
                    case "COWS":
                    {
                        // One character each for the first and last column; e.g. head "SHET1BD"
                        // sums columns 2 to 4, counting 9 for each unset width.
                        int col_start = fc_dblName(referHead.Substring(5, 1).Trim());
                        int col_end = fc_dblName(referHead.Substring(6, 1).Trim());
                        double col_len = 0;
                        for (int j = col_start; j <= col_end; j++)
                        {
                            xpath = "e:worksheet/e:cols/e:col[@min<=" + j + " and @max>=" + j + "]/@width";
                            retString = faSheetText(sheetPath, xpath);
                            if (dp.XmlQuery2.ffa(retString)) { retString = "9"; }
                            col_len = col_len + dn.StringHelper.fck(retString);
                        }
                        retString = dn.StringHelper.fcn(col_len);
                        break;
                    }
                    case "COWA":
                    {
                        int colIndex = fc_dblName(referHead.Substring(5).Trim());
                        xpath = "e:worksheet/e:cols/e:col[@min<=" + colIndex + " and @max>=" + colIndex + "]/@bestFit";
                        retString = faSheetText(sheetPath, xpath);
                        break;
                    }
                    case "SORT":
                        xpath = "e:worksheet/e:sortState/@ref";
                        retString = faSheetText(sheetPath, xpath);
                        // The worksheet-level sort state is preferred; only when it is empty is
                        // the autoFilter's sort state read.
                        if (!dp.XmlQuery2.ffa(retString)) { break; }
                        xpath = "e:worksheet/e:autoFilter/e:sortState/@ref";
                        retString = faSheetText(sheetPath, xpath);
                        break;
                    case "SCON":
                    {
                        // The condition number after the sheet digit defaults to 1, and index 1
                        // uses the unindexed path, which resolves to the first condition.
                        int index = 1;
                        if (referHead.Length >= 6)
                        {
                            index = dn.StringHelper.fcl(referHead.Substring(5).Trim());
                        }
                        xpath = "e:worksheet/e:sortState/e:sortCondition[" + index + "]";
                        if (index == 1) { xpath = "e:worksheet/e:sortState/e:sortCondition"; }
                        nd = faSheetNode(sheetPath, xpath);
                        retString = dp.XmlQuery2.feo(nd, "ref");
                        if (!dp.XmlQuery2.ffa(retString))
                        {
                            // Only the first character of the sort ref, its column letter, is
                            // returned, with "-1" appended for descending; e.g. "B2:B20"
                            // descending gives "B-1".
                            retString = retString.Substring(0, 1);
                            if (dp.XmlQuery2.feo(nd, "descending") == "1") { retString = retString + "-1"; }
                            break;
                        }

                        // Falls back to the autoFilter's sort state with the same index rules.
                        index = 1;
                        if (referHead.Length >= 6)
                        {
                            index = dn.StringHelper.fcl(referHead.Substring(5).Trim());
                        }
                        xpath = "e:worksheet/e:autoFilter/e:sortState/e:sortCondition[" + index + "]";
                        if (index == 1) { xpath = "e:worksheet/e:autoFilter/e:sortState/e:sortCondition"; }
                        nd = faSheetNode(sheetPath, xpath);
                        retString = dp.XmlQuery2.feo(nd, "ref");
                        retString = retString.Substring(0, 1);
                        if (dp.XmlQuery2.feo(nd, "descending") == "1") { retString = retString + "-1"; }
                        break;
                    }
                    case "EXTY":
                    {
                        // Sparkline data sits in the x14 extension namespace; EXTY returns the
                        // group type.
                        const string nst = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main";
                        xpath = "e:worksheet/e:extLst/e:ext/x14:sparklineGroups/x14:sparklineGroup/@type";
                        retString = dp.XmlQuery2.fef(sheetPath, xpath, "e", SheetNs, "x14", nst, "0", "0", "0", "0");
                        break;
                    }
                    case "EXTL":
                    {
                        // EXTL finds the sparkline whose target cell equals the text after the
                        // sheet digit and returns its source formula.
                        string mstSqref = referHead.Substring(5);
                        const string nst = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main";
                        const string nsxm = "http://schemas.microsoft.com/office/excel/2006/main";
                        xpath = "e:worksheet/e:extLst/e:ext/x14:sparklineGroups/x14:sparklineGroup/x14:sparklines/x14:sparkline[xm:sqref='" + mstSqref + "']/xm:f";
                        retString = dp.XmlQuery2.fef(sheetPath, xpath, "e", SheetNs, "x14", nst, "xm", nsxm, "0", "0");
                        break;
                    }
                    case "EXTM":
                    {
                        const string nst = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main";
                        xpath = "e:worksheet/e:extLst/e:ext/x14:sparklineGroups";
                        nd = dp.XmlQuery2.fee(sheetPath, xpath, "e", SheetNs, "x14", nst, "0", "0", "0", "0");
                        retString = dp.XmlQuery2.fek(nd);
                        break;
                    }
                    case "DBAS":
                        nd = faSheetNode(sheetPath, ruleXpath);
                        if (nd == null) { retString = "NoConditionalFormatting"; break; }
                        // DBAS reports the sqref of the conditionalFormatting block that owns the
                        // first matching rule.
                        retString = dp.XmlQuery2.feo(nd.ParentNode, "sqref");
                        break;
                    case "DBAR":
                        xpath = ruleXpath + "/@type";
                        retString = faSheetText(sheetPath, xpath);
                        break;
                    case "DBCE":
                    {
                        System.Xml.XmlNodeList subitems = dp.XmlQuery2.fed(sheetPath, ruleXpath, "e", SheetNs, "0", "0", "0", "0", "0", "0");
                        // No matching rule returns "NoDBCE".
                        if (subitems.Count < 1) { return "NoDBCE"; }
                        System.Text.StringBuilder ruleString = new System.Text.StringBuilder();
                        string rulePath = ruleXpath;
                        for (int i = 0; i < subitems.Count; i++)
                        {
                            // With a range selector, rules after the first are addressed by
                            // position and preceded by "=No" and their number; with a priority
                            // selector the same path is read on every pass.
                            if (i > 0 && ruleXpath.IndexOf("priority") < 0)
                            {
                                rulePath = ruleXpath + "[" + (i + 1) + "]";
                                ruleString.Append("=No");
                                ruleString.Append(i + 1);
                            }
                            // Each rule adds type, operator, formula, the text of its dxf (dxfId
                            // plus one as XPath position) and the rule node via fel, separated by
                            // "-".
                            ruleString.Append(faSheetText(sheetPath, rulePath + "/@type"));
                            ruleString.Append("-" + faSheetText(sheetPath, rulePath + "/@operator"));
                            ruleString.Append("-" + faSheetText(sheetPath, rulePath + "/e:formula"));
                            text = faSheetText(sheetPath, rulePath + "/@dxfId");
                            nd = faSheetNode(stylesPath, "e:styleSheet/e:dxfs/e:dxf[" + (dn.StringHelper.fcl(text) + 1) + "]");
                            ruleString.Append("-" + dp.XmlQuery2.fek(nd));
                            nd = faSheetNode(sheetPath, rulePath);
                            ruleString.Append("-" + dp.XmlQuery2.fel(nd));
                        }
                        retString = ruleString.ToString();
                        break;
                    }
                    case "DBAC":
                        xpath = ruleXpath + "/e:dataBar/e:color/@rgb";
                        retString = faSheetText(sheetPath, xpath);
                        break;
                    case "DCSC":
                    {
                        xpath = ruleXpath + "/e:colorScale/e:color";
                        System.Xml.XmlNodeList colors = dp.XmlQuery2.fed(sheetPath, xpath, "e", SheetNs, "0", "0", "0", "0", "0", "0");
                        retString = "-";
                        // Produces "-" followed by each color-scale rgb and a dash, e.g.
                        // "-FFF8696B-FF63BE7B-".
                        foreach (System.Xml.XmlNode xc in colors) { retString = retString + dp.XmlQuery2.feo(xc, "rgb") + "-"; }
                        break;
                    }
                    case "DXML":
                    {
                        nd = faSheetNode(sheetPath, ruleXpath);
                        string s_preSubfix = extra;
                        // A tail shorter than four characters is ignored and an empty selector is
                        // passed.
                        if (s_preSubfix.Length < 4) { s_preSubfix = ""; }
                        retString = faNodeValue(nd, s_preSubfix);
                        foreach (System.Xml.XmlNode s_xnd in dp.XmlQuery2.fed(sheetPath, ruleXpath, "e", SheetNs, "0", "0", "0", "0", "0", "0"))
                        {
                            string s_dxfId = dp.XmlQuery2.feo(s_xnd, "dxfId");
                            // Each rule with a dxfId appends "=" plus the rule via fel and "-"
                            // plus the text of the referenced dxf.
                            if (!dp.XmlQuery2.ffa(s_dxfId))
                            {
                                xpath = "e:styleSheet/e:dxfs/e:dxf[" + (dn.StringHelper.fcl(s_dxfId) + 1) + "]";
                                nd = faSheetNode(stylesPath, xpath);
                                retString = retString + "=" + dp.XmlQuery2.fel(s_xnd) + "-" + dp.XmlQuery2.fek(nd);
                            }
                        }
                        break;
                    }
                    case "DVAL":
                        // A tail of four or more characters selects the validation with that exact
                        // sqref; otherwise the first validation is used.
                        if (extra.Length < 4)
                        {
                            xpath = "e:worksheet/e:dataValidations/e:dataValidation";
                        }
                        else
                        {
                            xpath = "e:worksheet/e:dataValidations/e:dataValidation[@sqref='" + extra + "']";
                        }
                        nd = faSheetNode(sheetPath, xpath);
                        retString = dp.XmlQuery2.fel(nd);
                        break;
                    case "STNA":
                        // Uses the sheetIndex field that glReferValue set before dispatching, so
                        // the value belongs to the sheet named in the reference.
                        retString = sheets[sheetIndex - 1].GetSheetName();
                        break;
                    case "STID":
                        retString = sheets[sheetIndex - 1].sheetId;
                        break;
                    case "STAT":
                        retString = sheets[sheetIndex - 1].state;
                        break;
                    case "GDLN":
                        xpath = "e:worksheet/e:sheetViews/e:sheetView/@showGridLines";
                        retString = faSheetText(sheetPath, xpath);
                        // Any value other than "0", including an absent attribute, is reported as
                        // "1".
                        if (retString != "0") { retString = "1"; }
                        break;
                    case "STCR":
                        xpath = "e:worksheet/e:sheetPr/e:tabColor/@rgb";
                        retString = faSheetText(sheetPath, xpath);
                        break;
                    case "RWBK":
                        xpath = "e:worksheet/e:rowBreaks";
                        nd = faSheetNode(sheetPath, xpath);
                        // Format: "count=" and its value, "mancnt=" and its value, then the text
                        // of the rowBreaks element.
                        retString = "count=" + dp.XmlQuery2.feo(nd, "count");
                        retString = retString + "mancnt=" + dp.XmlQuery2.feo(nd, "manualBreakCount");
                        retString = retString + dp.XmlQuery2.fek(nd);
                        break;
                    case "DIMS":
                        xpath = "e:worksheet/e:dimension/@ref";
                        retString = faSheetText(sheetPath, xpath);
                        break;
                    case "FROZ":
                        xpath = "e:worksheet/e:sheetViews/e:sheetView/e:pane";
                        nd = faSheetNode(sheetPath, xpath);
                        // Format: "x" xSplit "y" ySplit "-" then activePane and state, e.g.
                        // "x0y1-bottomLeftfrozen".
                        retString = "x" + dp.XmlQuery2.feo(nd, "xSplit") + "y" + dp.XmlQuery2.feo(nd, "ySplit");
                        retString = retString + "-" + dp.XmlQuery2.feo(nd, "activePane") + dp.XmlQuery2.feo(nd, "state");
                        break;
                    case "FILT":
                        xpath = "e:worksheet/e:autoFilter";
                        nd = faSheetNode(sheetPath, xpath);
                        retString = dp.XmlQuery2.fel(nd);
                        break;
                    case "TLVL":
                    {
                        string s_rowIndex = referHead.Substring(5).Trim();
                        xpath = "e:worksheet/e:sheetData/e:row[@r='" + s_rowIndex + "']/@outlineLevel";
                        retString = faSheetText(sheetPath, xpath);
                        break;
                    }
                    case "TSUB":
                    {
                        // The column letter comes from fsCNaming, which turns a number into a
                        // letter; values of outline level 1 rows in that column are joined, each
                        // followed by "#".
                        string s_coonline = fsCNaming(referHead.Substring(5).Trim());
                        xpath = "e:worksheet/e:sheetData/e:row[@outlineLevel='1']/e:c[starts-with(@r,'" + s_coonline + "')]/e:v";
                        System.Xml.XmlNodeList list_txml = dp.XmlQuery2.fed(sheetPath, xpath, "e", SheetNs, "0", "0", "0", "0", "0", "0");
                        s_coonline = "";
                        foreach (System.Xml.XmlNode s_xnd in list_txml)
                        {
                            s_coonline = s_coonline + s_xnd.InnerText + "#";
                        }
                        retString = s_coonline;
                        break;
                    }
                    case "STPT":
                        retString = faSheetText(sheetPath, "e:worksheet/e:pageMargins/@top");
                        break;
                    case "STPB":
                        retString = faSheetText(sheetPath, "e:worksheet/e:pageMargins/@bottom");
                        break;
                    case "STPL":
                        retString = faSheetText(sheetPath, "e:worksheet/e:pageMargins/@left");
                        break;
                    case "STPR":
                        retString = faSheetText(sheetPath, "e:worksheet/e:pageMargins/@right");
                        break;
                    case "STMH":
                        retString = faSheetText(sheetPath, "e:worksheet/e:printOptions/@horizontalCentered");
                        break;
                    case "STMV":
                        retString = faSheetText(sheetPath, "e:worksheet/e:printOptions/@verticalCentered");
                        break;
                    case "STPH":
                        retString = faSheetText(sheetPath, "e:worksheet/e:pageMargins/@header");
                        break;
                    case "STPF":
                        retString = faSheetText(sheetPath, "e:worksheet/e:pageMargins/@footer");
                        break;
                    case "STPS":
                        retString = faSheetText(sheetPath, "e:worksheet/e:pageSetup/@paperSize");
                        break;
                    case "STPO":
                        retString = faSheetText(sheetPath, "e:worksheet/e:pageSetup/@orientation");
                        break;
                    case "SCAL":
                        retString = faSheetText(sheetPath, "e:worksheet/e:pageSetup/@scale");
                        break;
                    case "PDPI":
                        retString = faSheetText(sheetPath, "e:worksheet/e:pageSetup/@horizontalDpi");
                        break;
                    case "STHD":
                        retString = faSheetText(sheetPath, "e:worksheet/e:headerFooter/e:oddHeader");
                        break;
                    case "STFT":
                        retString = faSheetText(sheetPath, "e:worksheet/e:headerFooter/e:oddFooter");
                        break;
                    case "STCT":
                        nd = faSheetNode(sheetPath, "e:worksheet/e:tableParts");
                        retString = dp.XmlQuery2.feo(nd, "count");
                        break;
                    case "STYL":
                    {
                        xpath = "e:worksheet/e:tableParts/e:tablePart/@r:id";
                        // Follows the first tablePart through the sheet's relationships to the
                        // table part and returns its ref directly followed by its style name, e.g.
                        // "A1:D10TableStyleMedium2".
                        string rId = dp.XmlQuery2.fef(sheetPath, xpath, "e", SheetNs, "r", DocRelNs, "0", "0", "0", "0");
                        string path_id = FileIO.FileHelper.GetRelsPath(sheetPath);
                        xpath = "r:Relationships/r:Relationship[@Id='" + rId + "']/@Target";
                        string Target = dp.XmlQuery2.fef(path_id, xpath, "r", RelNs, "0", "0", "0", "0", "0", "0");
                        string path_target = FileIO.FileHelper.ResolveRelativePath(path_id, Target);
                        if (!faInUnzipPath(path_target)) { break; }
                        xpath = "r:table/@ref";
                        string ref_range = dp.XmlQuery2.fef(path_target, xpath, "r", SheetNs, "0", "0", "0", "0", "0", "0");
                        xpath = "r:table/r:tableStyleInfo/@name";
                        string ref_style = dp.XmlQuery2.fef(path_target, xpath, "r", SheetNs, "0", "0", "0", "0", "0", "0");
                        retString = ref_range + ref_style;
                        break;
                    }
                    case "PFMT":
                    {
                        string path_id = FileIO.FileHelper.GetRelsPath(sheetPath);
                        // Returns the whole comments part as text read with GB2312.
                        xpath = "r:Relationships/r:Relationship[contains(@Target,'comments')] /@Target";
                        string Target = dp.XmlQuery2.fef(path_id, xpath, "r", RelNs, "0", "0", "0", "0", "0", "0");
                        string path_target = FileIO.FileHelper.ResolveRelativePath(path_id, Target);
                        if (!faInUnzipPath(path_target)) { break; }
                        retString = FileIO.FileHelper.ReadAllText(path_target, "GB2312", "");
                        break;
                    }
                    case "PROT":
                        nd = faSheetNode(sheetPath, "e:worksheet/e:sheetProtection");
                        retString = faNodeValue(nd, extra);
                        break;
                    case "TXML":
                        nd = faSheetNode(sheetPath, "e:worksheet");
                        retString = faNodeValue(nd, extra);
                        break;
                    //-----------工作簿通用获取************
                    case "BKCT":
                    {
                        //取得表的数量
                        int i = sheets.Length;
                        // BKCT returns the number of sheets listed in workbook.xml.
                        retString = i.ToString();
                        break;
                    }
                    case "NLST":
                        retString = "";
                        for (int i = 0; i < sheets.Length; i++)
                        {
                            //加载取得的表名
                            SheetInfo gl_sheet = sheets[i];
                            // Names are joined with a trailing "-", e.g. "Data-Summary-".
                            retString = retString + gl_sheet.GetSheetName() + "-";
                        }
                        break;
                    case "DLST":
                        retString = "";
                        for (int i = 0; i < sheets.Length; i++)
                        {
                            //加载取得的表ID
                            SheetInfo gl_sheet = sheets[i];
                            // Ids are joined the same way, e.g. "1-2-".
                            retString = retString + gl_sheet.sheetId + "-";
                        }
                        break;
                    case "DEFN":
                    {
                        string pa3 = unzipPath + "xl/workbook.xml";
                        xpath = "e:workbook/e:definedNames/e:definedName";
                        System.Xml.XmlNodeList nsl = dp.XmlQuery2.fed(pa3, xpath, "e", SheetNs, "0", "0", "0", "0", "0", "0");
                        retString = "";
                        foreach (System.Xml.XmlNode itm in nsl)
                        {
                            // Each defined name appends "name:value~".
                            retString = retString + dp.XmlQuery2.feo(itm, "name") + ":" + dp.XmlQuery2.fek(itm) + "~";
                        }
                        // With no defined names, the name and ref of xl/tables/table1.xml are
                        // returned instead, as "name:ref".
                        if (dp.XmlQuery2.ffa(retString))
                        {
                            nd = faSheetNode(unzipPath + "xl/tables/table1.xml", "e:table");
                            retString = dp.XmlQuery2.feo(nd, "name") + ":" + dp.XmlQuery2.feo(nd, "ref");
                        }
                        break;
                    }
                }
            }
            catch { }
            return retString;
        }
        /// <summary>
        /// 在一列中查找值，返回同一行另一列单元格的内容
        /// </summary>
        private string glLookupValue(string sheetPath, string referHead)
        {
            // Plain form: after the sheet digit come the search column, the result column and a
            // typed value; e.g. "SHET1ACSApple" searches column A for the shared string Apple and
            // reads column C of that row.
            string findCol = referHead.Substring(5, 1);
            string resultCol = referHead.Substring(6, 1);
            string findValue = referHead.Substring(7);
            // Bracket form names the columns by header text, e.g. "SHET11[Name-Price]Sx": the
            // character after the sheet digit is the header row, columns A to T are scanned, and a
            // later column with the same title overrides an earlier match. Titles not found keep A
            // and J.
            if (referHead.IndexOf("[") >= 0 && referHead.IndexOf("]") > 0)
            {
                findCol = "A";
                resultCol = "J";
                string cellHead = "CELL" + referHead.Substring(4, 1);
                string findTitle = dn.StringHelper.faz(referHead, "[", "-");
                string resultTitle = dn.StringHelper.faz(referHead, "-", "]");
                findValue = dn.StringHelper.fau(referHead, "]");
                for (int i = 0; i < 20; i++)
                {
                    string col = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Substring(i, 1);
                    // Each header read goes back through glReferValue, which also rewrites the
                    // sheetIndex field.
                    string title = glReferValue(cellHead + col + referHead.Substring(5, 1), "CEDC");
                    if (findTitle.Trim().ToUpper() == title.Trim().ToUpper()) { findCol = col; }
                    if (resultTitle.Trim().ToUpper() == title.Trim().ToUpper()) { resultCol = col; }
                }
            }
            // A leading "S" marks a shared string: cells store its table index in v, so the search
            // compares v with that index; otherwise the rest is a number matched within 0.001.
            bool isShared = findValue.Substring(0, 1) == "S";
            string xpath;
            if (isShared)
            {
                xpath = "//e:row/e:c[starts-with(@r,'" + findCol + "') and e:v='" + SharedStringsIndex(findValue.Substring(1), 0) + "']";
            }
            else
            {
                double number = dn.StringHelper.fck(findValue.Substring(1));
                xpath = "//e:row/e:c[starts-with(@r,'" + findCol + "') and e:v>=" + (number - 0.001) + "and e:v<=" + (number + 0.001) + "]";
            }
            XmlNode cell = faSheetNode(sheetPath, xpath);
            // Duplicate entries in the shared string table get different indexes, so up to three
            // further occurrences are tried while no cell holds the earlier ones.
            for (int n = 1; n <= 3 && cell == null && isShared; n++)
            {
                xpath = "//e:row/e:c[starts-with(@r,'" + findCol + "') and e:v='" + SharedStringsIndex(findValue.Substring(1), n) + "']";
                cell = faSheetNode(sheetPath, xpath);
            }
            // The result address is the found cell's r with the search column letter replaced by
            // the result column, e.g. "A7" becomes "C7", read with CEDC.
            string cellPos = dp.XmlQuery2.feo(cell, "r").Replace(findCol, resultCol);
            return glReferValue("CELL" + referHead.Substring(4, 1) + cellPos, "CEDC");
        }
        /// <summary>
        /// Converts a column given as number text or a letter to a one-based number: null or empty
        /// gives 1, "C" gives 3, and text not found in the A to Z sequence gives 0.
        /// </summary>
        int fc_dblName(string abcName) {
            if (abcName == null || abcName.Length < 1) { return 1; }
            if (cc.CodeValidator.ejv(abcName))  { return System.Convert.ToInt32(abcName); }
            return "ABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(abcName.ToUpper()) + 1;
        }
        /// <summary>
        /// Column number to letter via fcn and fsCNaming.
        /// </summary>
        string fsCCaption(int colIndex) {
            string subfix = dn.StringHelper.fcn(colIndex);
            return fsCNaming(subfix);
        }
        /// <summary>
        /// Number text is clamped to 1..26 and mapped to A..Z, e.g. "30" gives "Z"; other text
        /// returns its first character uppercased, and null or empty gives "A".
        /// </summary>
        string fsCNaming(string abcName) {
            if (abcName == null || abcName.Length < 1)  { return "A"; }
            if (cc.CodeValidator.ejv(abcName)) {
                int dblName = System.Convert.ToInt32(abcName);
                if (dblName > 26)  { dblName = 26; }
                if (dblName < 1)  { dblName = 1; }
                return "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Substring(dblName - 1, 1);
            }
            return abcName.Substring(0, 1).ToUpper();
        }
        #endregion
        #region===============对外的读取函数

        #region 参照内容的读取
        /// <summary>
        /// Reads the value named by one reference string
        /// </summary>
        /// <param name="stRefer">The reference text in the excel file</param>
        public string ReadReference(string exceFileName, string stRefer, string iType) {
            // Each call extracts the package, reads one reference and deletes the folder; a failed
            // load returns a fixed error text.
            if (!faLoad(exceFileName)) { return "出错！"; }
            string cellValue = glReferValue(stRefer, iType);
            faDel();
            return cellValue;
        }
        /// <summary>
        /// Reads the values named by a list of references
        /// </summary>
        private System.Collections.Generic.List<string> faReferOfCellMore(System.Collections.Generic.List<App.Records.RecordItem> iRefer, string exceFileName, int iType) {
            // Extracts once for the whole list, so many references share one unzip; a failed load
            // returns null.
            if (!faLoad(exceFileName)) { return null; }
            System.Collections.Generic.List<string> relist = new System.Collections.Generic.List<string>();
            //---如此：循环，读取配置文件，替换变量
            foreach (App.Records.RecordItem single in iRefer) {
                // Each RecordItem's Source is the reference string and its Target the value type
                // code.
                string s_relist = glReferValue(single.Source, single.Target);
                relist.Add(s_relist);
            }
            //清理临时文件
            faDel();
            return relist;
        }

        public System.Collections.Generic.List<string> ReadReferenceList(string exceFileName, string iRefer, int iType)
        {
            // Items in iRefer are separated by "◎".
            System.Collections.Generic.List<App.Records.RecordItem> ots = App.Records.RecordItem.ParseList(iRefer,'◎');
            return faReferOfCellMore(ots, exceFileName, iType=0);
        }
    
        #endregion
        #endregion
        #region 内部数据类，不公开

        /// <summary>
        /// Holds the ids and apply flags of one cellXfs xf as strings, "-1" when absent, plus the
        /// xf node itself for raw reads.
        /// </summary>
        private class CellStyle {
			#region 核心字段
			/// <summary>
			/// __1 to __10 back the ten string properties below in declaration order.
			/// </summary>
			private string __1;
			private string __2;
			private string __3;
			private string __4;
			private string __5;
			private string __6;
			private string __7;
			private string __8;
			private string __9;
            private string __10;
            private XmlNode fn_metalink;
            #endregion
            #region 样式取值函数
		    public string borderId {
		    	get { return __1; }
		    	set { __1 = value; }
		    }
		    public string fillId {
		    	get { return __2; }
		    	set { __2 = value; }
		    }
		    public string fontId {
		    	get { return __3; }
		    	set { __3 = value; }
		    }
		    public string numFmtId {
		    	get { return __4; }
		    	set { __4 = value; }
		    }
		    public string xfId {
		    	get { return __5; }
		    	set { __5 = value; }
		    }
		    public string applyAlignment {
		    	get { return __6; }
		    	set { __6 = value; }
		    }
		    public string applyFont {
		    	get { return __7; }
		    	set { __7 = value; }
		    }
		    public string applyBorder {
		    	get { return __8; }
		    	set { __8 = value; }
		    }
		    public string applyNumFmt {
		    	get { return __9; }
		    	set { __9 = value; }
		    }
		    public string horizontal {
		    	get { return __10; }
		    	set { __10 = value; }
		    }
			public XmlNode GetXfNode() {
		    	return fn_metalink;
		    }
		    public void SetXfNode(XmlNode value) {
		    	fn_metalink = value;
		    }
            #endregion
        }

		/// <summary>
		/// One master formula of a shared group: its si index, the ref range it covers, its formula
		/// text and, via SetRow, the master cell address.
		/// </summary>
		private class SharedFormula {
			private int __1;
			private string __2;
			private string __3;
			private string __4;
            #region 共享公式取值函数
            public int SharedIndex {
				get { return __1; }
				set { __1 = value; }
			}
			public void SetRef(string value) {
				__2 = value;
			}
            public string GetRef() {
				return __2;
			}
			public void SetFormula(string value) {
				__3 = value;
			}
            public string GetFormula() {
				return __3;
			}
			public void SetRow(string value) {
				__4 = value;
			}
			public string GetRow() {
				return __4;
			}
            #endregion

        }

        /// <summary>
        /// Per-sheet data from workbook.xml: name, package-relative file path, sheetId, visibility
        /// state and the shared formula masters indexed by si.
        /// </summary>
        private class SheetInfo {
			#region 核心字段
			/// <summary>
			/// Sheet Name
			/// </summary>
			private string __1;
			/// <summary>
			/// Sheet File Path
			/// </summary>
			private string __2;
            /// <summary>
            /// Sheet Id
            /// </summary>
            private string __3;
            /// <summary>
            /// Sheet State
            /// </summary>
            private string __4;
            /// <summary>
            /// Sized in glSheets to the master count plus 20 and indexed by si; slots with no
            /// master stay null.
            /// </summary>
            SharedFormula[] __5;
            #endregion
            #region 表取值函数
            /// <summary>
            /// Returns the name of the sheet
            /// </summary>
            public string GetSheetName() {
				return __1;
			}
			public void SetSheetName(string value) {
				__1 = value;
			}
			public string fileName {
				get { return __2; }
				set { __2 = value; }
			}
			public string sheetId {
				get { return __3; }
				set { __3 = value; }
			}
            public string state
            {
                get { return __4; }
                set { __4 = value; }
            }

            public SharedFormula[] GetSharedFormulas()
            {
                return __5; 
            }
            public void SetSharedFormulas(SharedFormula[] value)
            {
                __5 = value; 
            }
            #endregion
        }
        #endregion
    }
}

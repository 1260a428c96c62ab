/*
 * Looks up on-screen layout entries by control name, loading them once from a table into a list
 * shared through AppConfig. FindUnit builds the list on first use from the face archive file,
 * converting each row's colour cells with ParseColor, and then returns the first entry whose
 * control name matches. ParseColor turns an HTML colour or an "r,g,b" triple into a Color, with
 * fixed fallbacks for transparent and unreadable input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using App.Exam.Layout;
using AppCore;
using cc;
using ce;
using FileIO;
using dn;
using ExamFiles;

namespace UnitCatalog
{
    /// <summary>
    /// 主要用于导出科目颜色
    /// </summary>
    public class UnitCatalog2
    {
        /// <summary>
        /// 通过科目分析信息，分析的某个科目的颜色信息数据
        /// </summary>
        /// <param name="qClass">科目类型</param>
        /// <returns></returns>
        public static GridLayout FindUnit(string qClass)
        {
            // The list is reloaded whenever it is missing or holds fewer than two entries. The
            // empty list is installed first, so rows are appended to the shared list as they are
            // read.
            if (AppConfig.GetResources() == null || AppConfig.GetResources().Count < 2)//必须是全局变量，以便实时更新和观察数据
            {
                AppConfig.SetResources(new List<GridLayout>());
                string resPath = ExamFilePaths.GetFaceArchivePath();
                try
                {
                    System.Data.DataTable ssTable = (new DataGateway()).LoadTable(resPath, true, "1");
                    int num = ssTable.Rows.Count;
                    // Columns 0 to 14 hold number, name, control name, text, left, top, width,
                    // height, font size, back and fore colour, visible and enabled flags,
                    // background, and lowercased flags.
                    for (int i = 0; i < num; i++)
                    {
                        List<GridLayout> lpo = AppConfig.GetResources();
                        GridLayout temlis = new GridLayout();
                        temlis.SetNumber(StringHelper.ToInt(ssTable.Rows[i][0]));
                        temlis.SetName(StringHelper.ToStr(ssTable.Rows[i][1]));
                        temlis.SetControlName(StringHelper.ToStr(ssTable.Rows[i][2]));
                        temlis.SetText(StringHelper.ToStr(ssTable.Rows[i][3]));
                        temlis.SetLeft(StringHelper.ToInt(ssTable.Rows[i][4]));
                        temlis.SetTop(StringHelper.ToInt(ssTable.Rows[i][5]));
                        temlis.SetWidth(StringHelper.ToInt(ssTable.Rows[i][6]));
                        temlis.SetHeight(StringHelper.ToInt(ssTable.Rows[i][7]));
                        temlis.SetFontSize(StringHelper.ToInt(ssTable.Rows[i][8]));
                        temlis.SetBackColor(ParseColor(StringHelper.ToStr(ssTable.Rows[i][9]))); temlis.SetForeColor(ParseColor(StringHelper.ToStr(ssTable.Rows[i][10])));
                        temlis.SetVisible(StringHelper.ToInt(ssTable.Rows[i][11])); temlis.SetEnabled(StringHelper.ToInt(ssTable.Rows[i][12]));
                        temlis.SetBackground(StringHelper.ToStr(ssTable.Rows[i][13])); temlis.SetFlags(StringHelper.ToStr(ssTable.Rows[i][14]).ToLower());
                        lpo.Add(temlis);
                    }
                }
                catch (Exception ue)
                {
                    // A failure, including a table that fails to load, is only logged. Rows added
                    // before the error stay in the list, and the lookup below runs on whatever was
                    // loaded.
                    FileHelper.WriteLog("examlog.ini", "getAllUnit", ue.Message, "", "");
                }
            }
            // Returns the first entry whose control name matches exactly and case-sensitively, or
            // null.
            foreach (GridLayout temlis in AppConfig.GetResources())
            {
                if (temlis.GetControlName() == qClass)
                {
                    return temlis;
                }
            }
            return null;
        }

        /// <summary>
        /// 将字符串转换成颜色
        /// </summary>
        /// <param name="istr">"#RRBBGG,-100,58,64"格式的输入字符串</param>
        /// <returns></returns>
        public static Color ParseColor(string istr)
        {
            string inStr = istr.Trim();
            // A leading "#" takes the first seven characters as an HTML colour, so
            // "#FF8000,-100,58,64" reads as "#FF8000".
            if (inStr.IndexOf("#") == 0)
            {
                return ColorTranslator.FromHtml(StringHelper.Left(inStr, 7));
            }
            // "-2" and the all -100 triple both mean transparent.
            if (inStr == "-2" || inStr == "-100,-100,-100")//不透明的透明背景。
            {
                return Color.Transparent;
            }
            Color defCo = Color.FromArgb(1, 2, 3);//为了能显示素材栏目背景色突出作用，因此必须保留此特征颜色
            string[] lisT = inStr.ToString().Split(',');
            // Fewer than three parts, a non-numeric part or a value outside 0 to 255 returns the
            // marker colour (1,2,3); "300,0,0" and "a,b,c" both give it.
            if (lisT.Length < 3)
            {
                return defCo;
            }
            int[] coNum = new int[3];
            // Only the first three parts are read, so "10,20,30,40" gives (10,20,30).
            for (int i = 0; i < 3; i++)
            {
                if (CodeValidator.IsNumeric(lisT[i]))
                {
                    coNum[i] = StringHelper.ToInt(lisT[i]);
                    if (coNum[i] > 255 || coNum[i] < 0)
                    {
                        return defCo;
                    }
                }
                else
                {
                    return defCo;
                }
            }
            defCo = Color.FromArgb(coNum[0], coNum[1], coNum[2]);
            return defCo;
        }
    }
}

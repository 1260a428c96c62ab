using System;
using System.Collections.Generic;

namespace ScoreEntries
{
    #region 待用类型定义

    /// <summary>
    /// 公共阅读题
    /// </summary>
    public class ScoreEntry
    {

        /// <summary>
        /// 试题题目展现的文件名称（此项仅供导出分析使用）
        /// </summary>
        private string key = "";
        /// <summary>
        /// 试题题目展现的文件名称（此项仅供导出分析使用）
        /// </summary>
        public string GetKey()
        {
            return key;
        }
        /// <summary>
        /// 试题题目展现的文件名称（此项仅供导出分析使用）
        /// </summary>
        public void SetKey(string value)
        {
            key = value;
        }
        /// <summary>
        /// 试题顺序号
        /// </summary>
        private int level = 0;
        /// <summary>
        /// 试题顺序号
        /// </summary>
        public int GetLevel()
        {
            return level;
        }
        /// <summary>
        /// 试题顺序号
        /// </summary>
        public void SetLevel(int value)
        {
            level = value;
        }
        /// <summary>
        /// 试题编号
        /// </summary>
        private string title = "";
        /// <summary>
        /// 试题编号
        /// </summary>
        public string GetTitle()
        {
            return title;
        }
        /// <summary>
        /// 试题编号
        /// </summary>
        public void SetTitle(string value)
        {
            title = value;
        }
        /// <summary>
        /// 试题分类编码
        /// </summary>
        private string summary = "";
        /// <summary>
        /// 试题分类编码
        /// </summary>
        public string GetSummary()
        {
            return summary;
        }
        /// <summary>
        /// 试题分类编码
        /// </summary>
        public void SetSummary(string value)
        {
            summary = value;
        }
        /// <summary>
        /// 试题分类名称
        /// </summary>
        private string detail = "";
        /// <summary>
        /// 试题分类名称
        /// </summary>
        public string GetDetail()
        {
            return detail;
        }
        /// <summary>
        /// 试题分类名称
        /// </summary>
        public void SetDetail(string value)
        {
            detail = value;
        }
        /// <summary>
        /// 试题标题
        /// </summary>
        private string remark = "";
        /// <summary>
        /// 试题标题
        /// </summary>
        public string GetRemark()
        {
            return remark;
        }
        /// <summary>
        /// 试题标题
        /// </summary>
        public void SetRemark(string value)
        {
            remark = value;
        }
        /// <summary>
        /// 试题正确答案
        /// </summary>
        private string tags = "";
        /// <summary>
        /// 试题正确答案
        /// </summary>
        public string GetTags()
        {
            return tags;
        }
        /// <summary>
        /// 试题正确答案
        /// </summary>
        public void SetTags(string value)
        {
            tags = value;
        }
        /// <summary>
        /// 试题内容
        /// </summary>
        public static List<ScoreEntry> SplitEntries(string str, char evc = '◎')
        {
            List<ScoreEntry> result = new List<ScoreEntry>();

            foreach (string s in dn.StringHelper.fbm(str, 0, evc))
            {
                if (s.Trim().Length > 1)
                    result.Add(ParseEntry(s));
            }
            return result;
        }
        /// <summary>
        /// 试题解析方法
        /// </summary>
        /// <param name="str">原始字符串</param>
        /// <returns>解析后的结果</returns>
        public static ScoreEntry ParseEntry(string str)
        {
            ScoreEntry q=new ScoreEntry();
            string sql;
            sql = str + ",,,,,,";
            int pos1, pos2;
            pos1 = 0;
            pos2 = sql.IndexOf(',', pos1);
            q.SetKey(sql.Substring(pos1, pos2 - pos1));
            pos1 = pos2 + 1;
            pos2 = sql.IndexOf(',', pos1);
            q.SetLevel(dn.StringHelper.fcl(sql.Substring(pos1, pos2 - pos1)));
            pos1 = pos2 + 1;
            pos2 = sql.IndexOf(',', pos1);
            q.SetTitle(sql.Substring(pos1, pos2 - pos1));
            pos1 = pos2 + 1;
            pos2 = sql.IndexOf(',', pos1);
            q.SetSummary(sql.Substring(pos1, pos2 - pos1));
            pos1 = pos2 + 1;
            pos2 = sql.IndexOf(',', pos1);
            q.SetDetail(sql.Substring(pos1, pos2 - pos1));
            pos1 = pos2 + 1;
            pos2 = sql.IndexOf(',', pos1);
            q.SetRemark(sql.Substring(pos1, pos2 - pos1));
            pos1 = pos2 + 1;
            q.SetTags(dn.StringHelper.fba(sql.Substring(pos1), ','));
            return q;
        }
    }
    #endregion
}

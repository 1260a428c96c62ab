using System.Collections.Generic;
using System.Xml.Serialization;

namespace ClassConfig
{
    #region 用于显示测试中的试题以及结构的题目类型
    /// <summary>
    /// 用于显示测试中的试题以及结构的题目类型
    /// </summary>
    public class ClassSettings
    {
        /// <summary>
        /// 显示答案分析页面
        /// </summary>
        private string prefix = "";
        /// <summary>
        /// 显示答案分析页面
        /// </summary>
        public string GetPrefix()
        {
            return prefix;
        }
        /// <summary>
        /// 显示答案分析页面
        /// </summary>
        public void SetPrefix(string value)
        {
            prefix = value;
        }
        /// <summary>
        /// 修改内容存储页面
        /// </summary>
        private string suffix = "";
        /// <summary>
        /// 修改内容存储页面
        /// </summary>
        public string GetSuffix()
        {
            return suffix;
        }
        /// <summary>
        /// 修改内容存储页面
        /// </summary>
        public void SetSuffix(string value)
        {
            suffix = value;
        }
        /// <summary>
        /// 地址接口页面
        /// </summary>
        private string separator = "";
        /// <summary>
        /// 地址接口页面
        /// </summary>
        public string GetSeparator()
        {
            return separator;
        }
        /// <summary>
        /// 地址接口页面
        /// </summary>
        public void SetSeparator(string value)
        {
            separator = value;
        }
        /// <summary>
        /// 题目查询页面
        /// </summary>
        private string encodingName = "";
        /// <summary>
        /// 题目查询页面
        /// </summary>
        public string GetEncodingName()
        {
            return encodingName;
        }
        /// <summary>
        /// 题目查询页面
        /// </summary>
        public void SetEncodingName(string value)
        {
            encodingName = value;
        }
        /// <summary>
        /// 题目初始化动作内容页
        /// </summary>
        private string label = "";
        /// <summary>
        /// 题目初始化动作内容页
        /// </summary>
        public string GetLabel()
        {
            return label;
        }
        /// <summary>
        /// 题目初始化动作内容页
        /// </summary>
        public void SetLabel(string value)
        {
            label = value;
        }
        /// <summary>
        /// 使用的特殊文件
        /// </summary>
        private string specialFilesText = "";
        /// <summary>
        /// 使用的特殊文件
        /// </summary>
        public string specialFiles
        {
            get
            {
                return specialFilesText;
            }
            set
            {
                specialFilesText = value;
            }
        }
        /// <summary>
        /// 使用的化学文件
        /// </summary>
        private List<int> indexes = null;
        /// <summary>
        /// 使用的化学文件
        /// </summary>
        public List<int> GetIndexes()
        {
            return indexes;
        }
        /// <summary>
        /// 使用的化学文件
        /// </summary>
        public void SetIndexes(List<int> value)
        {
            indexes = value;
        }
        /// <summary>
        /// 使用的英语文件
        /// </summary>
        private List<int> choices = null;
        /// <summary>
        /// 使用的英语文件
        /// </summary>
        public List<int> GetChoices()
        {
            return choices;
        }
        /// <summary>
        /// 使用的英语文件
        /// </summary>
        public void SetChoices(List<int> value)
        {
            choices = value;
        }
        /// <summary>
        /// 试题类别代码
        /// </summary>
        private string classCode = "";
        /// <summary>
        /// 试题类别代码
        /// </summary>
        public string qClass
        {
            get
            {
                return classCode;
            }
            set
            {
                classCode = value;
            }
        }
        /// <summary>
        /// 试题类别名称
        /// </summary>
        private string className = "";
        /// <summary>
        /// 试题类别名称
        /// </summary>
        public string qCName
        {
            get
            {
                return className;
            }
            set
            {
                className = value;
            }
        }
        /// <summary>
        /// 考查的能力项目
        /// </summary>
        private string sourceDir = "";
        /// <summary>
        /// 考查的能力项目
        /// </summary>
        public string GetSourceDir()
        {
            return sourceDir;
        }
        /// <summary>
        /// 考查的能力项目
        /// </summary>
        public void SetSourceDir(string value)
        {
            sourceDir = value;
        }
        /// <summary>
        /// 考查的数据类型
        /// </summary>
        private string targetDir = "";
        /// <summary>
        /// 考查的数据类型
        /// </summary>
        public string GetTargetDir()
        {
            return targetDir;
        }
        /// <summary>
        /// 考查的数据类型
        /// </summary>
        public void SetTargetDir(string value)
        {
            targetDir = value;
        }
        /// <summary>
        /// 考查的数据深度
        /// </summary>
        private string template = "";
        /// <summary>
        /// 考查的数据深度
        /// </summary>
        public string GetTemplate()
        {
            return template;
        }
        /// <summary>
        /// 考查的数据深度
        /// </summary>
        public void SetTemplate(string value)
        {
            template = value;
        }
        /// <summary>
        /// 考查的数据视角
        /// </summary>
        private string header = "";
        /// <summary>
        /// 考查的数据视角
        /// </summary>
        public string GetHeader()
        {
            return header;
        }
        /// <summary>
        /// 考查的数据视角
        /// </summary>
        public void SetHeader(string value)
        {
            header = value;
        }
        /// <summary>
        /// 考查的数据精度
        /// </summary>
        private string footer = "";
        /// <summary>
        /// 考查的数据精度
        /// </summary>
        public string GetFooter()
        {
            return footer;
        }
        /// <summary>
        /// 考查的数据精度
        /// </summary>
        public void SetFooter(string value)
        {
            footer = value;
        }
        /// <summary>
        /// 考查的数据方位
        /// </summary>
        private string banner = "";
        /// <summary>
        /// 考查的数据方位
        /// </summary>
        public string GetBanner()
        {
            return banner;
        }
        /// <summary>
        /// 考查的数据方位
        /// </summary>
        public void SetBanner(string value)
        {
            banner = value;
        }
        /// <summary>
        /// 答题要求时间（单位秒）
        /// </summary>
        private float ratio;
        /// <summary>
        /// 答题要求时间（单位秒）
        /// </summary>
        public float GetRatio()
        {
            return ratio;
        }
        /// <summary>
        /// 答题要求时间（单位秒）
        /// </summary>
        public void SetRatio(float value)
        {
            ratio = value;
        }
        /// <summary>
        /// 答题的实际时间总体（作为调整内容或参考）
        /// </summary>
        private int maxAttempts = 0;
        /// <summary>
        /// 答题的实际时间总体（作为调整内容或参考）
        /// </summary>
        public int GetMaxAttempts()
        {
            return maxAttempts;
        }
        /// <summary>
        /// 答题的实际时间总体（作为调整内容或参考）
        /// </summary>
        public void SetMaxAttempts(int value)
        {
            maxAttempts = value;
        }
        /// <summary>
        /// 最久答题的时间（严格限制的情况下计算出的时间长度上限
        /// </summary>
        private int timeout = 300;
        /// <summary>
        /// 最久答题的时间（严格限制的情况下计算出的时间长度上限
        /// </summary>
        public int GetTimeout()
        {
            return timeout;
        }
        /// <summary>
        /// 最久答题的时间（严格限制的情况下计算出的时间长度上限
        /// </summary>
        public void SetTimeout(int value)
        {
            timeout = value;
        }
        /// <summary>
        /// 试题顺序号
        /// </summary>
        private int sortOrder = 0;
        /// <summary>
        /// 试题顺序号
        /// </summary>
        public int GetSortOrder()
        {
            return sortOrder;
        }
        /// <summary>
        /// 试题顺序号
        /// </summary>
        public void SetSortOrder(int value)
        {
            sortOrder = value;
        }
        /// <summary>
        /// 试题编号
        /// </summary>
        private string notes = "";
        /// <summary>
        /// 试题编号
        /// </summary>
        public string GetNotes()
        {
            return notes;
        }
        /// <summary>
        /// 试题编号
        /// </summary>
        public void SetNotes(string value)
        {
            notes = value;
        }
    }
    #endregion
}

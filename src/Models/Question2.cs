using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Models
{
    #region 用于显示测试中的试题以及结构的题目类型 - 基础类（操作性试题）
    /// <summary>
    /// 用于显示测试中的试题以及结构的题目类型 - 基础类（操作性试题）
    /// </summary>
    [Serializable]
    public class Question2
    {
        /// <summary>
        /// 试题编号（保存可以编辑的编号）
        /// </summary>
        private string code = "0001";
        /// <summary>
        /// 试题编号（保存可以编辑的编号）
        /// </summary>
        public string GetCode()
        {
            return code;
        }
        /// <summary>
        /// 试题编号（保存可以编辑的编号）
        /// </summary>
        public void SetCode(string value)
        {
            code = value;
        }
        /// <summary>
        /// 试题顺序号
        /// </summary>
        private int number = 0;
        /// <summary>
        /// 试题顺序号
        /// </summary>
        public int Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }
        /// <summary>
        /// 试题分类编码
        /// </summary>
        private string tip = "";
        /// <summary>
        /// 试题分类编码
        /// </summary>
        public string GetTip()
        {
            return tip;
        }
        /// <summary>
        /// 试题分类编码
        /// </summary>
        public void SetTip(string value)
        {
            tip = value;
        }
        /// <summary>
        /// 试题分类名称
        /// </summary>
        private string classCode = "";
        /// <summary>
        /// 试题分类名称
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
        /// 试题标题
        /// </summary>
        private string title = "";
        /// <summary>
        /// 试题标题
        /// </summary>
        public string qTitle
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }
        /// <summary>
        /// 试题正确答案
        /// </summary>
        private string stAnswer = "";
        /// <summary>
        /// 试题正确答案
        /// </summary>
        public string qStAnswer
        {
            get
            {
                return stAnswer;
            }
            set
            {
                stAnswer = value;
            }
        }
        /// <summary>
        /// 试题答案解析
        /// </summary>
        private string analysis = "";
        /// <summary>
        /// 试题答案解析
        /// </summary>
        public string qAnalysis
        {
            get
            {
                return analysis;
            }
            set
            {
                analysis = value;
            }
        }
        /// <summary>
        /// 试题题目
        /// </summary>
        private string description = "";
        /// <summary>
        /// 试题题目
        /// </summary>
        public string qDescription
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
        /// <summary>
        /// 试题题目名称（如果在输入当中，可以做对应名称上面的操作，在挪动位置的同时名称可以直接修改，自动保存）
        /// </summary>
        private string init = "";
        /// <summary>
        /// 试题题目名称（如果在输入当中，可以做对应名称上面的操作，在挪动位置的同时名称可以直接修改，自动保存）
        /// </summary>
        public string qInit
        {
            get
            {
                return init;
            }
            set
            {
                init = value;
            }
        }
        /// <summary>
        /// 试题标题
        /// </summary>
        private string back1 = "";
        /// <summary>
        /// 试题标题
        /// </summary>
        public string qBack1
        {
            get
            {
                return back1;
            }
            set
            {
                back1 = value;
            }
        }

        /// <summary>
        /// 动作初始化给定的资源文件
        /// </summary>
        private List<string> options = null;
        /// <summary>
        /// 动作初始化给定的资源文件
        /// </summary>
        public List<string> GetOptions()
        {
            return options;
        }
        /// <summary>
        /// 动作初始化给定的资源文件
        /// </summary>
        public void SetOptions(List<string> value)
        {
            options = value;
        }
    }
    #endregion
}

namespace QuestionFiles
{
    #region 英语操作试题
    /// <summary>
    /// 英语操作试题
    /// </summary>
    public class QuestionFileRef : Models.Question2
    {
        /// <summary>
        /// 试题分类编码
        /// </summary>
        private string attachment = "";
        /// <summary>
        /// 试题分类编码
        /// </summary>
        public string GetAttachment()
        {
            return attachment;
        }
        /// <summary>
        /// 试题分类编码
        /// </summary>
        public void SetAttachment(string value)
        {
            attachment = value;
        }
        /// <summary>
        /// 主文件名称
        /// </summary>
        private string mainFileName = "";
        /// <summary>
        /// 主文件名称
        /// </summary>
        public string oMainFileName
        {
            get
            {
                return mainFileName;
            }
            set
            {
                mainFileName = value;
            }
        }
    }

    #endregion
}

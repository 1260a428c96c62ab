using System;
using System.Xml.Serialization;

namespace Exercises
{
    #region 作答记录（测试记录）
    /// <summary>
    /// 作答记录
    /// </summary>
    [Serializable]
    public class ExerciseRecord
    {
        /// <summary>
        /// 考题索引
        /// </summary>
        private int number;
        /// <summary>
        /// 考题索引
        /// </summary>
        public int Number { 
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
        /// 考题编号
        /// </summary>
        private string noString = "ELSE";
        /// <summary>
        /// 考题编号
        /// </summary>
        public string eNoString
        {
            get
            {
                return noString;
            }
            set
            {
                noString = value;
            }
        }
        /// <summary>
        /// 考题名称
        /// </summary>
        private string name = "";
        /// <summary>
        /// 考题名称
        /// </summary>
        public string eName
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// 试题索引
        /// </summary>
        private int questionCount = 0;
        /// <summary>
        /// 试题索引
        /// </summary>
        public int GetQuestionCount()
        {
            return questionCount;
        }
        /// <summary>
        /// 试题索引
        /// </summary>
        public void SetQuestionCount(int value)
        {
            questionCount = value;
        }
        /// <summary>
        /// 构成的题目列表
        /// </summary>
        private string qNoList = "";
        /// <summary>
        /// 构成的题目列表
        /// </summary>
        public string eQNoList
        {
            get
            {
                return qNoList;
            }
            set
            {
                qNoList = value;
            }
        }
        /// <summary>
        /// 构成的题目列表分类
        /// </summary>
        private string classList = "";
        /// <summary>
        /// 构成的题目列表分类
        /// </summary>
        public string eClassList
        {
            get
            {
                return classList;
            }
            set
            {
                classList = value;
            }
        }
        /// <summary>
        /// 构成的题目列表作答效果分类
        /// </summary>
        private string valueList = "";
        /// <summary>
        /// 构成的题目列表作答效果分类
        /// </summary>
        public string eValueList
        {
            get
            {
                return valueList;
            }
            set
            {
                valueList = value;
            }
        }
        /// <summary>
        /// 允许答题的时间长度（毫秒）
        /// </summary>
        private int time = 3000;
        /// <summary>
        /// 允许答题的时间长度（毫秒）
        /// </summary>
        public int eTime
        {
            get
            {
                return time;
            }
            set
            {
                time = value;
            }
        }
        /// <summary>
        /// 构成的题目乱序类型列表
        /// </summary>
        private string typeList = "";
        /// <summary>
        /// 构成的题目乱序类型列表
        /// </summary>
        public string eTypeList
        {
            get
            {
                return typeList;
            }
            set
            {
                typeList = value;
            }
        }
        /// <summary>
        /// 构成的题目选项序号
        /// </summary>
        private string typeNum = "";
        /// <summary>
        /// 构成的题目选项序号
        /// </summary>
        public string eTypeNum
        {
            get
            {
                return typeNum;
            }
            set
            {
                typeNum = value;
            }
        }
        /// <summary>
        /// 最近作答时间
        /// </summary>
        private string lastTime = "";
        /// <summary>
        /// 最近作答时间
        /// </summary>
        public string eLastTime
        {
            get
            {
                return lastTime;
            }
            set
            {
                lastTime = value;
            }
        }
        /// <summary>
        /// 总体效果数值
        /// </summary>
        private double goodScore = 0;
        /// <summary>
        /// 总体效果数值
        /// </summary>
        public double eGoodScore
        {
            get
            {
                return goodScore;
            }
            set
            {
                goodScore = value;
            }
        }
        /// <summary>
        /// 最近作答效果数值
        /// </summary>
        private double lastScore = 0;
        /// <summary>
        /// 最近作答效果数值
        /// </summary>
        public double eLastScore
        {
            get
            {
                return lastScore;
            }
            set
            {
                lastScore = value;
            }
        }
        /// <summary>
        /// 作答次数
        /// </summary>
        private int doTimes = 0;
        /// <summary>
        /// 作答次数
        /// </summary>
        public int eDoTimes
        {
            get
            {
                return doTimes;
            }
            set
            {
                doTimes = value;
            }
        }
        /// <summary>
        /// 备注内容
        /// </summary>
        private string note = "";
        /// <summary>
        /// 备注内容
        /// </summary>
        public string GetNote()
        {
            return note;
        }
        /// <summary>
        /// 备注内容
        /// </summary>
        public void SetNote(string value)
        {
            note = value;
        }
    }
    #endregion

}

using System.Xml.Serialization;

namespace ExerciseSummaries
{
    #region 待用类型定义

    #region 作答状态
    /// <summary>
    /// 题目或组合题的作答状态
    /// </summary>
    public class ExerciseSummary
    {
        /// <summary>
        /// 最近次答案对比得到的综合得分（先对比否定后对比肯定出现的效果决定最后的差异，并会将此数值同步保存到结论）
        /// </summary>
        private double goodScore = 0;
        /// <summary>
        /// 肯定答案的得分（与上一次的对比得分，如果得分为正，则积极，如果得分为负则消极）
        /// </summary>
        private double lastScore = 0;
        /// <summary>
        /// 实际作答的次数统计
        /// </summary>
        private int doTimes = 0;
        /// <summary>
        /// 试题编号
        /// </summary>
        private string noString = "ELSE";
        /// <summary>
        /// 试题编号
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
        /// 作答时间
        /// </summary>
        private string lastTime = "";
        /// <summary>
        /// 作答时间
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
        /// 最近次答案对比得到的综合得分（先对比否定后对比肯定出现的效果决定最后的差异，并会将此数值同步保存到结论）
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
        /// 肯定答案的得分（与上一次的对比得分，如果得分为正，则积极，如果得分为负则消极）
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
        /// 实际作答的次数统计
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
    }
    #endregion

    #endregion
}

using System.Xml.Serialization;

namespace QuestionDetails
{
    /// <summary>
    /// 化学操作试题
    /// </summary>
    public class QuestionDetail : Models.Question2
    {
        /// <summary>
        /// 试题分类编码
        /// </summary>
        private string optionA = "";
        /// <summary>
        /// 试题分类编码
        /// </summary>
        public string GetOptionA()
        {
            return optionA;
        }
        /// <summary>
        /// 试题分类编码
        /// </summary>
        public void SetOptionA(string value)
        {
            optionA = value;
        }
        /// <summary>
        /// 前处理
        /// </summary>
        private string optionB = "";
        /// <summary>
        /// 前处理
        /// </summary>
        public string GetOptionB()
        {
            return optionB;
        }
        /// <summary>
        /// 前处理
        /// </summary>
        public void SetOptionB(string value)
        {
            optionB = value;
        }
        /// <summary>
        /// 主题1
        /// </summary>
        private string optionC = "";
        /// <summary>
        /// 主题1
        /// </summary>
        public string GetOptionC()
        {
            return optionC;
        }
        /// <summary>
        /// 主题1
        /// </summary>
        public void SetOptionC(string value)
        {
            optionC = value;
        }
        /// <summary>
        /// 主题2
        /// </summary>
        private string optionD = "";
        /// <summary>
        /// 主题2
        /// </summary>
        public string GetOptionD()
        {
            return optionD;
        }
        /// <summary>
        /// 主题2
        /// </summary>
        public void SetOptionD(string value)
        {
            optionD = value;
        }
        /// <summary>
        /// 主题个数
        /// </summary>
        private int score = 4;
        /// <summary>
        /// 主题个数
        /// </summary>
        public int GetScore()
        {
            return score;
        }
        /// <summary>
        /// 主题个数
        /// </summary>
        public void SetScore(int value)
        {
            score = value;
        }
    }
}

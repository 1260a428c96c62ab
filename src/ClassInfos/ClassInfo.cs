namespace ClassInfos
{
    /// <summary>
    /// 试题树节点定义
    /// </summary>
    public class ClassInfo
    {

        /// <summary>
        /// 试题分类编码
        /// </summary>
        private string classCode = "";
        /// <summary>
        /// 试题分类编码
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
        /// 试题分类名称
        /// </summary>
        private string className = "";
        /// <summary>
        /// 试题分类名称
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
        /// 试题代码
        /// </summary>
        private int number = 0;
        /// <summary>
        /// 试题代码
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
        /// 试题描述
        /// </summary>
        private string description = "";
        /// <summary>
        /// 试题描述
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
    }
}

namespace Operators
{
    /// <summary>
    /// 【两个公式对运算】运算符
    /// </summary>
    public enum LogicOperator
    {
        /// <summary>
        /// 【空(未指定)】
        /// </summary>
        None = 0,
        /// <summary>
        /// 【并且】
        /// </summary>
        And = 1,
        /// <summary>
        /// 【或】
        /// </summary>
        Or = 2,
        /// <summary>
        /// 【先等于左式，再计算右式】 
        /// </summary>
        Sequence = 3
    }



}

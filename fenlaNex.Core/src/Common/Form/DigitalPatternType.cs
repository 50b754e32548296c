namespace fenlaNex.Core.Common.Form
{
    /// <summary>
    /// NotUsed is zero, so an unassigned or default value means no pattern set is used.
    /// </summary>
    public enum DigitalPatternType
    {
        /// <summary>
        /// Not Used / 未使用
        /// </summary>
        NotUsed = 0,
        /// <summary>
        /// 6 Pattern / 标准6图
        /// </summary>
        Pattern6 = 1,
        /// <summary>
        /// 10 Pattern / 标准10图
        /// </summary>
        Pattern10 = 2,
        /// <summary>
        /// 10 Pattern A / 标准10图A版
        /// </summary>
        Pattern10A = 3,
    }
}

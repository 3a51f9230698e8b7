#region 图元选择器

using SimpleGraphic.SGElement;    

namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// 图元选择器
    /// </summary>
    public interface ISGSelector
    {
        #region 属性

        #region 选择集 SelectContainer
        /// <summary>
        /// 选择集
        /// </summary>
        ISGElementCollection SelectContainer { get; }
        #endregion

        #endregion
    }
}

#endregion

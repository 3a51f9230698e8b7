#region 组合操作接口

using SimpleGraphic.SGElement;


namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// 组合操作接口
    /// </summary>
    public interface ISGGroupOperator
    {
        #region 选择元素进行组合 SelectElementsToGroupElement
        /// <summary>
        /// 选择元素进行组合
        /// </summary>
        ISGGroupElement SelectElementsToGroupElement();
        #endregion

        #region 选择元素到组合元素 ElementsToGroupElements
        /// <summary>
        /// 选择元素到组合元素
        /// </summary>
        ISGGroupElement ElementsToGroupElement(ISGElementCollection elements);
        #endregion

        #region 选择组合元素进行分解 SelectGroupElementToElements
        /// <summary>
        ///  选择组合元素进行分解
        /// </summary>
        ISGElementCollection SelectGroupElementToElements();
        #endregion

        #region 组合元素到元素 GroupElementToElements
        /// <summary>
        /// 组合元素到元素
        /// </summary>
        ISGElementCollection GroupElementToElements(ISGGroupElement groupElement);
        #endregion
    }
}

#endregion

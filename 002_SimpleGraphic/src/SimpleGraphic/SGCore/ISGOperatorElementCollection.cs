#region 操作图元集合

using SimpleGraphic.SGElement;

namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// 操作图元集合
    /// </summary>
    public interface ISGOperatorElementCollection
    {

        #region 接口实现
        #region 添加 AddElement
        /// <summary>
        /// 添加图元
        /// </summary>
        void AddElement(int index, ISGElement element);

        #endregion

        #region 移除 Remove
        /// <summary>
        /// 移除图元
        /// </summary>
        void Remove(int index);
        #endregion

        #region 清空 Clear
        /// <summary>
        /// 清空
        /// </summary>
        void Clear();
        #endregion

        #region 数量 Count
        /// <summary>
        /// 数量
        /// </summary>
        int Count { get; }
        #endregion

        #region 根据索引取图元 this[int index]
        /// <summary>
        /// 根据索引取图元
        /// </summary>
        SGOperatorElementPair this[int index] { get; }
        #endregion
        #endregion

    }

}

#endregion

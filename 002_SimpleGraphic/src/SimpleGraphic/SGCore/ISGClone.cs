#region 复制接口

namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// 复制接口
    /// </summary>
    public interface ISGClone
    {
        #region 复制 Clone
        /// <summary>
        /// 复制
        /// </summary>
        ISGClone Clone();
        #endregion
    }
}

#endregion

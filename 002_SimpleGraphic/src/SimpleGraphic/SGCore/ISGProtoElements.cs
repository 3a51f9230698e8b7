#region  素材集合

using SimpleGraphic.SGElement;

namespace SimpleGraphic.SGCore
{
    // 接口.素材集合
    /// <summary>
    /// 素材集合
    /// </summary>
    public interface ISGProtoElements
    {
        // 方法
        #region GetItem 取得指定图元		
        /// <summary>
        /// 取得指定图元
        /// </summary>
        ISGElement GetItem(int index);		
        #endregion	
    }
}

#endregion

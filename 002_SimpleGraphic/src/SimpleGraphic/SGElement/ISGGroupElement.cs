#region 组合图元接口


using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;

namespace SimpleGraphic.SGElement
{
    #region 接口.组合图元
    /// <summary>
    /// 组合图元接口
    /// </summary>
    public interface ISGGroupElement :ISGElement,ISGClone
    {
        #region 属性
        #region 图元集合 Elements

        /// <summary>
        /// 图元集合
        /// </summary>
        ISGElementCollection Elements { get;}
               
        #endregion
        #endregion
    }
    #endregion 
}


#endregion

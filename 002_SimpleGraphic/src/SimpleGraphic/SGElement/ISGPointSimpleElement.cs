#region 简单点图元接口
using System.Drawing;
using System.Drawing.Drawing2D;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;

namespace SimpleGraphic.SGElement
{
    #region 接口.简单点图元
    // 接口.简单点图元
    /// <summary>
    /// 简单点图元接口
    /// </summary>
    public interface ISGPointSimpleElement : ISGElement,ISGClone
    {
        #region 属性
        #region 简单点的大小 Size
        /// <summary>
        /// 简单点的大小
        /// </summary>
        int Size { get;set; }

        #endregion

        #region 简单点的类型 SimpleElementType
        /// <summary>
        /// 简单点的类型
        /// </summary>
        SGPointSimpleElementType SimpleElementType { get;set; }

        #endregion
        #endregion
    }
    #endregion
}


#endregion

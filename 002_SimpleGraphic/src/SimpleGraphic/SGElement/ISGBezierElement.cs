#region 贝塞尔图元接口

using System.Drawing.Drawing2D;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;
using SimpleGraphic.SGSVGSurport;

namespace SimpleGraphic.SGElement
{
    #region 接口.样条图元
    // 接口.样条图元
    /// <summary>
    /// //贝塞尔图元接口
    /// </summary>
    public interface ISGBezierElement : ISGElement,ISGClone
    {
        #region 属性
        #region 矩形线的颜色 BoundColor
        /// <summary>
        /// 矩形线的颜色
        /// </summary>
        SGCore.ISGRGBColor BoundColor { get;set; }
        #endregion	

        #region 线宽，米为单位 BoundWidth
        /// <summary>
        /// 线宽，米为单位
        /// </summary>
        float BoundWidth { get;set; }
        #endregion	

        #region 取得或设置图形外包矩形虚线样式 DashStyle
        /// <summary>
        /// 取得或设置图形外包矩形虚线样式
        /// </summary>
        DashStyle DashStyle { get;set; }

        #endregion
        #endregion 

    }
    #endregion 
}


#endregion

/*
 * Declares the polyline element contract: a stroke width, a dash style and a list of line styles.
 * Unlike the arc and polygon contracts, it has no BoundColor of its own.
 */
#region 线状图元接口

using System.Drawing.Drawing2D;
using System.Collections.Generic;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;

namespace SimpleGraphic.SGElement
{
    #region 接口.线状元素
    /// <summary>
    /// 线状元素
    /// </summary>
    public interface ISGPolylineElement : ISGElement,ISGClone
    {
        #region 属性
        #region 线宽，米为单位 BoundWidth
        /// <summary>
        /// 线宽，米为单位
        /// </summary>
        float BoundWidth { get;set; }
        #endregion	

        #region 线风格 Styles
        /// <summary>
        /// Get-only, so styles are changed by editing the returned list rather than by assigning a
        /// new one.
        /// </summary>
        List<SGPolylineStyle> Styles { get; }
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

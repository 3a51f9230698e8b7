/*
 * Declares the circle element contract: an outline colour, a width and a dash style plus a fill
 * colour, on top of the common element members.
 */
#region 圆形状元素接口
using System.Drawing.Drawing2D;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;



namespace SimpleGraphic.SGElement
{
    #region 接口.圆图元
    // 接口.圆图元
    /// <summary>
    /// 圆形状元素接口
    /// </summary>
    public interface ISGCircleElement : ISGElement,ISGClone
    {


        #region 属性
        #region 矩形线的颜色 BoundColor
        SGCore.ISGRGBColor BoundColor { get;set; }
        #endregion	

        #region 线宽，米为单位 BoundWidth
        float BoundWidth { get;set; }
        #endregion	

        #region 面的颜色 FillColor
        /// <summary>
        /// Interior colour, kept apart from BoundColor so the outline and the fill can differ;
        /// ISGDisplay.DrawCircle takes this element type.
        /// </summary>
        SGCore.ISGRGBColor  FillColor { get;set; }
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

#region 文本元素图元接口

using System.Drawing;
using System.Drawing.Drawing2D;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;

namespace SimpleGraphic.SGElement
{
    #region 接口.文本图元
    /// <summary>
    /// 文本元素图元接口
    /// </summary>
    public interface ISGTextElement : ISGElement,ISGClone
    {

        #region 属性

        #region Font 字体

        /// <summary>
        ///  字体
        /// </summary>
        SGCore.ISGFont Font { get;set; }
        #endregion

        #region 文字内容 Text

        /// <summary>
        /// 文字内容
        /// </summary>
        string Text { get;set; }
        #endregion

        #region 文本旋转角度 Angle

        /// <summary>
        /// 文本旋转角度，以度为单位
        /// </summary>
        double Angle { get; set; }

        #endregion

        #region 转换为多边形绘制 ToPolygon

        /// <summary>
        /// 转换为多边形绘制
        /// </summary>
        ISGPolygon ToPolygon();

        #endregion

        #region 文本横向换行宽度 Width
        /// <summary>
        /// 文本横向换行宽度
        /// </summary>
        double Width { get; set; }
        #endregion

        #region 文本纵向高度 Height
        /// <summary>
        /// 文本纵向高度
        /// </summary>
        double Height { get; set; }
        #endregion

        #region 绘制矩形 ShowRect
        /// <summary>
        /// 绘制矩形
        /// </summary>
        bool ShowRect { get; set; }
        #endregion
        #endregion
    }
    #endregion
}


#endregion

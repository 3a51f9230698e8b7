/*
 * Declares the drawing surface that elements and sheets paint through. It carries the Graphics,
 * the window device context, the client rectangle and the clip envelope, and it converts points
 * between client pixels and graphic coordinates in both directions. ISGElement.Draw, ISGSheet.Draw
 * and ISGSheet.Refresh all receive an ISGDisplay, and the control hands one to RefreshGraphic.
 * Each element kind has its own Draw method, and there are helpers for grids, axes, scales,
 * envelopes and hot text. The envelope colour, width and dash settings, together with the
 * DrawSelectEnvelope and DrawSelectControlPoint flags, hold the settings for the outlines and
 * control points drawn around elements.
 */
#region 显示类的接口

using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;


namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// 显示类的接口
    /// </summary>
    public interface ISGDisplay
    {
        #region 对窗口DC的引用 HDC

        /// <summary>
        /// 对窗口DC的引用
        /// </summary>
        IntPtr HDC { get; }

        #endregion

        #region 裁剪区域 ClipEnvelope

        /// <summary>
        /// 裁剪区域
        /// </summary>
        ISGEnvelope ClipEnvelope { get; }

        #endregion

        #region 与显示相关的Graphics Graphics

        /// <summary>
        /// 与显示相关的Graphics
        /// </summary>
        Graphics Graphics { get; set; }

        #endregion

        #region 创建控件客户区的大小 CreateClientRect

        /// <summary>
        /// 创建控件客户区的大小
        /// </summary>
        Rectangle CreateClientRect(int x, int y, int width, int height);

        /// <summary>
        /// 控件客户区的大小
        /// </summary>
        Rectangle ClientRect { get; }
        #endregion

        #region 客户坐标到地理坐标 ClientToGraphic
        /// <summary>
        /// 客户坐标到地理坐标
        /// </summary>
        ISGPoint ClientToGraphic(Point point);

        /// <summary>
        /// 客户坐标到地理坐标
        /// </summary>
        ISGPoint ClientToGraphic(Point point, ISGEnvelope envelope);
        #endregion

        #region 地理坐标到客户坐标 GraphicToClient
        /// <summary>
        /// 地理坐标到客户坐标
        /// </summary>
        Point GraphicToClient(ISGPoint point);

        /// <summary>
        /// 地理坐标到客户坐标
        /// </summary>
        Point GraphicToClient(ISGPoint point, Rectangle rect, ISGEnvelope env);
        #endregion

        #region EnvelopeToRectangle 

        /// <summary>
        /// Turns a whole envelope into a client Rectangle, which is the area form of
        /// GraphicToClient. The overloads of ClientToGraphic and GraphicToClient that take an extra
        /// envelope, or a rectangle and envelope, let a caller map against a view it supplies
        /// itself. This method and the single-argument overloads take no such view.
        /// </summary>
        Rectangle EnvelopeToRectangle(ISGEnvelope envelope);

        #endregion

        #region 图元部分

        #region 启用外包矩形相关设置 DrawEnvelopeOfElement

        /// <summary>
        /// 启用外包矩形相关设置
        /// </summary>
        bool DrawEnvelopeOfElement { get; set; }
        #endregion

        #region 图形外包矩形颜色 EnvelopeColorOfElement

        /// <summary>
        /// 图形外包矩形颜色
        /// </summary>
        ISGRGBColor EnvelopeColorOfElement { get; set; }
        #endregion

        #region 矩形宽 EnvelopeWidthOfElement

        /// <summary>
        /// 矩形宽
        /// </summary>
        float EnvelopeWidthOfElement { get; set; }
        #endregion

        #region 图形外包矩形虚线样式 EnvelopeDashStyleOfElement

        /// <summary>
        /// 图形外包矩形虚线样式
        /// </summary>
        DashStyle EnvelopeDashStyleOfElement { get; set; }
        #endregion

        #endregion

        #region 切换控件 SGControl

        /// <summary>
        /// 切换控件
        /// </summary>
        ISGControl SGControl { get; }

        #endregion

        #region 平滑模式 SmoothingMode

        /// <summary>
        /// 平滑模式
        /// </summary>
        SmoothingMode SmoothingMode { get; set; }

        #endregion

        #region 坐标 CurrentMousePosition

        /// <summary>
        /// 坐标
        /// </summary>
        Point CurrentMousePosition { get; set; }

        #endregion

        #region 绘制图元
        #region 绘制组合图元 DrawGroupElement

        /// <summary>
        /// 绘制组合图元
        /// </summary>
        void DrawGroupElement(ISGGroupElement groupElement);

        #endregion

        #region 绘制折线 DrawPolyline
        /// <summary>
        /// 绘制折线
        /// </summary>
        void DrawPolyline(ISGPolylineElement polylineElement);
        #endregion

        #region 绘制多边型 DrawPolygon
        /// <summary>
        /// 绘制多边型
        /// </summary>
        void DrawPolygon(ISGPolygonElement polygonElement);

        #endregion

        #region 绘制文本 DrawText
        /// <summary>
        /// 绘制文本
        /// </summary>
        void DrawText(ISGTextElement textElement);

        #endregion

        #region 绘制图片 DrawImage
        /// <summary>
        /// 绘制图片
        /// </summary>
        void DrawImage(ISGImageElement imageElement);
        #endregion

        #region 绘制简单点图元 DrawSimplePoint

        /// <summary>
        /// 绘制简单点图元
        /// </summary>
        void DrawSimplePoint(ISGPointSimpleElement simplePointElement);

        #endregion

        #region 绘制圆角矩形图形 DrawArcRectangleElement

        /// <summary>
        /// 绘制圆角矩形图形
        /// </summary>
        void DrawArcRectangleElement(ISGArcRectangleElement arcRectangleElement);

        #endregion

        #region 绘制网格 DrawGrid
        /// <summary>
        /// 绘制网格
        /// </summary>
        void DrawGrid(int distance, int width, int height, ISGRGBColor gridColor, int gridSize);

        #endregion

        #region 绘制圆图元 DrawCircle
        /// <summary>
        /// 绘制圆图元
        /// </summary>
        void DrawCircle(ISGCircleElement circleElement);
        #endregion

        #region 绘制椭圆图元 DrawEllipse

        /// <summary>
        /// 绘制椭圆图元
        /// </summary>
        void DrawEllipse(ISGEllipseElement ellipseElement);

        #endregion

        #region 绘制弧线 DrawArc

        /// <summary>
        /// 绘制弧线
        /// </summary>
        void DrawArc(ISGArcElement arcElement);
        #endregion

        #region 绘制贝塞尔线 DrawBezier

        /// <summary>
        /// 绘制贝塞尔线
        /// </summary>
        void DrawBezier(ISGBezierElement bezierElement);
        #endregion



        #endregion

        #region 绘制操作辅助图元
        #region 以热连接方式显示文本
        /// <summary>
        /// 以热连接方式显示文本
        /// </summary>
        void DrawTextHot(string text, string uid, bool isShow);
        #endregion

        #region 绘制外包矩形
        /// <summary>
        /// 绘制外包矩形
        /// </summary>
        void DrawEnvelope(ISGEnvelope envelope);

        #endregion

        #region 绘制坐标系 DrawAxes

        /// <summary>
        /// 绘制坐标系
        /// </summary>
        void DrawAxes();

        #endregion

        #region 绘制标尺 DrawScale

        /// <summary>
        /// 绘制标尺
        /// </summary>
        void DrawScale();
        #endregion

        #region 绘制图元带有标签或者外包矩形 DrawSelectEnvelope

        /// <summary>
        /// 绘制图元带有标签或者外包矩形
        /// </summary>
        bool DrawSelectEnvelope { get; set; }

        #endregion

        #region 绘制图元控制点 DrawSelectControlPoint

        /// <summary>
        /// 绘制图元控制点
        /// </summary>
        bool DrawSelectControlPoint { get; set; }
        #endregion
        #region 测量字符串 测量字符串的宽度和高度，返回字符串分行
        /// <summary>
        /// 测量字符串 测量字符串的宽度和高度，返回字符串分行
        /// </summary>
        /// <param name="rect">限制输出的区域</param>
        /// <param name="drawText">绘制文字</param>
        /// <param name="font">字体</param>
        int MeasureString(Graphics graphics, RectangleF rect, string drawText,string startString,ISGFont font);
        /// <summary>
        /// Same measurement as the overload above, without startString. The Graphics is passed in
        /// rather than read from the Graphics property, so text can be measured against a surface
        /// other than the one this display currently paints on.
        /// </summary>
        int MeasureString(Graphics graphics, RectangleF rect, string drawText,ISGFont font);
        /// <summary>
        /// Takes integer nX and nY alongside rect and the font. All three overloads share one name,
        /// so the type of the fourth argument picks the overload: ints in the fourth and fifth
        /// places reach this one, and a string there reaches the startString overload.
        /// </summary>
        int MeasureString(Graphics graphics, RectangleF rect, string drawText, int nX, int nY, ISGFont font);
        #endregion

        #endregion

    }
}

#endregion

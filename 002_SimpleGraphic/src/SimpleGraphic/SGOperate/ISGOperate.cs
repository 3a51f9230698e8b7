/*
 * Defines an interaction tool that the control feeds with input: mouse press, move, release and
 * double-click, key events and received text. Each mouse handler gets a snapPoint already
 * expressed as an ISGPoint next to the raw MouseEventArgs. A tool such as SGDrawRectangle uses
 * that snapPoint as its coordinates. OperType names the tool, Cursor is the pointer it shows, and
 * IDisposable lets it drop its references when it is replaced.
 */
#region 操作接口

using System;
using System.Windows.Forms;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using SimpleGraphic.Base;

namespace SimpleGraphic.SGOperate
{
    /// <summary>
    /// 控件操作接口
    /// </summary>
    public interface ISGOperate : IDisposable
    {
        #region 与这个操作相关的控件 SGControl
        /// <summary>
        /// 与这个操作相关的控件
        /// </summary>
        ISGControl SGControl { get; set; }
        #endregion

        #region 鼠标响应事件处理
        /// <summary>
        /// 鼠标按下事件处理
        /// </summary>
        void OnMouseDown(object sender, MouseEventArgs e, ISGPoint snapPoint);

        /// <summary>
        /// 鼠标移动事件处理
        /// </summary>
        void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint);

        /// <summary>
        /// 鼠标弹起事件处理
        /// </summary>
        void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint);

        /// <summary>
        /// 鼠标双击事件处理
        /// </summary>
        void OnMouseDoubleClick(object sender, MouseEventArgs e, ISGPoint snapPoint);
        #endregion

        #region 键盘响应事件处理
        /// <summary>
        /// 按下键处理
        /// </summary>
        void OnKeyPress(object sender, KeyPressEventArgs e);

        /// <summary>
        /// 弹起键处理
        /// </summary>
        void OnKeyUp(object sender, KeyEventArgs e);

        /// <summary>
        /// 按下键处理
        /// </summary>
        void OnKeyDown(object sender, KeyEventArgs e);
        #endregion

        #region 文本输入响应事件处理
        /// <summary>
        /// 接收文本消息
        /// </summary>
        void OnReceaveText(object sender, SGReceaveCharEventArgs e);
        #endregion

        #region 光标 Cursor
        /// <summary>
        /// 光标
        /// </summary>
        System.Windows.Forms.Cursor Cursor { get; set; }
        #endregion

        #region 操作类型 OperType
        /// <summary>
        /// 操作类型
        /// </summary>
        SGOperation OperType { get; }
        #endregion
    }

    /// <summary>
    /// 控件操作类型
    /// </summary>
    public enum SGOperation
    {
        /// <summary>
        /// nothing is the first member and so the default value. SGDrawRectangle takes its value
        /// from its constructor, so the same class can be created with any of these values.
        /// </summary>
        nothing,
        DrawArc,
        DrawCircle,
        DrawBezier,
        DrawEllipse,
        DrawLine,
        DrawPolyline,
        DrawPolygon,
        DrawRectangle,
        DrawArcRectangle,
        DrawText,
        MoveSelectElement,
        EditSelectElement,
        EditSelectElementEnvelope,
        EditTextElement,
        PickElements,
        RotateElement,
        Pan,
        ZoomIn,
        ZoomOut,
        EditGraphic
    }
}

#endregion

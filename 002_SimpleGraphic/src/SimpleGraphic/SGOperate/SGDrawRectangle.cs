/*
 * Draws a rectangle by dragging. A press replaces any earlier preview with a new polygon element
 * in the control's FeedBackElements, using the control's default fill and outline colours, and
 * records the start point. Each move rebuilds the preview's geometry as the envelope of the start
 * point and the current snap point, then repaints. The release does the same once more, inserts
 * the element into the active sheet, drops it from the feedback list and clears the state. Move
 * and release do nothing unless a press came first, and keyboard, text and double-click input is
 * ignored.
 */
#region 环境矩形绘制类

using System;
using System.Windows.Forms;

using SimpleGraphic.SGUtil;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGSVGSurport;
using SimpleGraphic.Base;
using System.Collections.Generic;


namespace SimpleGraphic.SGOperate
{
    /// <summary>
    /// 简单图元绘制类
    /// </summary>
    public class SGDrawRectangle : ISGOperate
    {
        #region 变量

        /// <summary>
        /// 与这个操作相关的控件
        /// </summary>
        private ISGControl _sgControl = null;


        /// <summary>
        /// 反馈的图元
        /// </summary>
        ISGElement m_FeedBackElement = null;


        /// <summary>
        /// 临时图元集合
        /// </summary>
        ISGElementCollection m_tempElements = new SGElementCollection();

        /// <summary>
        /// 开始点
        /// </summary>
        ISGPoint m_startPoint = null;

        /// <summary>
        /// 结束点
        /// </summary>
        ISGPoint m_endPoint = null;

        /// <summary>
        /// 操作
        /// </summary>
        SGOperation _operType;

        /// <summary>
        /// 光标
        /// </summary>
        System.Windows.Forms.Cursor _cursor = Cursors.Cross;

        #endregion

        #region 接口实现

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="control"></param>
        public SGDrawRectangle(ISGControl control, SGOperation operType)
        {
            // operType is only stored and reported back through OperType; the drawing logic below
            // does not depend on it.
            _sgControl = control;
            _operType = operType;
        }
        #endregion

        #region 与这个操作相关的控件 SGControl
        /// <summary>
        /// 与这个操作相关的控件
        /// </summary>
        public ISGControl SGControl
        {
            get
            {
                return _sgControl;
            }
            set
            {
                _sgControl = value;
            }
        }
        #endregion

        #region 鼠标响应事件处理
        /// <summary>
        /// 鼠标按下事件处理
        /// </summary>
        public void OnMouseDown(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            // A press without a matching release would leave an old preview behind. Removing it
            // first keeps at most one preview from this tool in the feedback list.
            if (m_FeedBackElement != null)
            {
                _sgControl.FeedBackElements.Remove(m_FeedBackElement);
            }
            m_FeedBackElement = new SGPolygonElement();
            (m_FeedBackElement as ISGPolygonElement).FillColor = _sgControl.DefaultFillColor;
            (m_FeedBackElement as ISGPolygonElement).ElementColor = _sgControl.DefaultColor;
            m_FeedBackElement.Geometry = new SGPolygon();
            // The preview lives in the control's feedback list, not in a sheet, until the release.
            // Its geometry stays an empty polygon until the first move.
            _sgControl.FeedBackElements.Add(-1, m_FeedBackElement);
            m_startPoint = snapPoint;
        }

        /// <summary>
        /// 鼠标按下移动处理
        /// </summary>
        public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            // These guards make a move without a prior press, or a move after a release has reset
            // the state, return without touching anything.
            if (m_FeedBackElement == null) return;
            if (m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPolygonType) return;

            m_endPoint = snapPoint;
          
            // The two snap points act as opposite corners in either order. For example, dragging
            // from (10, 20) to (4, 5) gives the box spanning x 4 to 10 and y 5 to 20, which is
            // turned into a polygon. A fresh geometry replaces the old one on every move.
            ISGPointCollection pcol= new SGPointCollection();
            pcol.AddPoint(-1,m_startPoint);
            pcol.AddPoint(-1,m_endPoint);
            m_FeedBackElement.Geometry= SGGeometryMath.CalEnvelope(pcol).ToPolygon();

            // Repaints the whole control so the updated preview shows.
            _sgControl.Refresh();
        }

        /// <summary>
        /// 鼠标弹起事件处理
        /// </summary>
        public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (m_FeedBackElement == null) return;
            if (m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPolygonType) return;

            // The release point, not the last move point, sets the final corner, so the shape
            // matches where the button was let go.
            m_endPoint = snapPoint;
            ISGPointCollection pcol= new SGPointCollection();
            pcol.AddPoint(-1,m_startPoint);
            pcol.AddPoint(-1,m_endPoint);
            m_FeedBackElement.Geometry= SGGeometryMath.CalEnvelope(pcol).ToPolygon();
            // Wrapped in a one-item collection because the collection overload of InsertElement is
            // used.
            ISGElementCollection sel = new SGElementCollection();
            sel.Add(-1,m_FeedBackElement);
            _sgControl.ActiveSheet.InsertElement(sel);
            // Once handed to the sheet, the element is taken out of the feedback list. The fields
            // are then reset, so later moves are ignored until the next press.
            _sgControl.FeedBackElements.Remove(m_FeedBackElement);
            m_FeedBackElement = null;
            m_startPoint = null;
            m_endPoint = null;
            _sgControl.Refresh();
        }

        /// <summary>
        /// 鼠标双击事件处理
        /// </summary>
        public void OnMouseDoubleClick(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
        }
        #endregion

        #region 键盘响应事件处理
        /// <summary>
        /// 按下键处理
        /// </summary>
        public void OnKeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// 弹起键处理
        /// </summary>
        public void OnKeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 按下键处理
        /// </summary>
        public void OnKeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion

        #region 文本输入响应事件处理
        /// <summary>
        /// 接收文本消息
        /// </summary>
        public void OnReceaveText(object sender, SGReceaveCharEventArgs e)
        {
        }
        #endregion

        #region 光标 Cursor
        /// <summary>
        /// 光标
        /// </summary>
        public System.Windows.Forms.Cursor Cursor
        {
            get
            {
                return _cursor;
            }
            set
            {
                _cursor = value;
            }
        }
        #endregion

        #region 操作类型 SGOperation
        /// <summary>
        /// 操作类型
        /// </summary>
        public SGOperation OperType
        {
            get
            {
                return _operType;
            }
        }
        #endregion

        #region 释放内存 Dispose
        /// <summary>
        /// 释放内存
        /// </summary>
        public void Dispose()
        {

            // Dispose only drops references. Afterwards _sgControl is null, so OnMouseDown must
            // not be called on this instance again.
            m_FeedBackElement = null;
            m_startPoint = null;
            m_endPoint = null;

            if (m_tempElements != null)
            {
                m_tempElements.Clear();
                m_tempElements = null;
            }
            _sgControl = null;
        }
        #endregion
        #endregion

    }
}

#endregion

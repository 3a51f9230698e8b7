/*
 * Builds a polyline from mouse input. The first mouse-down creates a feedback polyline element in
 * the control's FeedBackElements list, with a fixed start vertex and a trailing rubber-band
 * vertex, both at the snap point. Mouse moves overwrite the trailing vertex, and each further
 * mouse-down fixes it in place and adds a new trailing vertex. A double-click drops the trailing
 * vertex, inserts the element into the active sheet, takes it off the feedback list and resets, so
 * the next mouse-down starts a new polyline.
 */
using System;
using System.Collections.Generic;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using System.Windows.Forms;
using SimpleGraphic.Base;

namespace SimpleGraphic.SGOperate
{
    /// <summary>
    /// 绘折线操作
    /// </summary>
    public class SGDrawPolyline : ISGOperate
    {
        // Fields
        private ISGControl _sgControl;
        /// <summary>
        /// The polyline being drawn. It is null between polylines, which is how every handler knows
        /// whether one is in progress.
        /// </summary>
        private ISGElement m_FeedBackElement;
        private SGOperation _operType;
        private ISGElementCollection m_tempElements = new SGElementCollection();
        /// <summary>
        /// A cross cursor by default.
        /// </summary>
        private System.Windows.Forms.Cursor _cursor = Cursors.Cross;

        public SGDrawPolyline(ISGControl control, SGOperation operType)
        {
            this._sgControl = control;
            this._operType = operType;
        }
        public ISGControl SGControl
        {
            get { return this._sgControl; }
            set { this._sgControl = value; }
        }
        #region ISGOperate 成员
        /// <summary>
        /// 鼠标左键下压事件
        /// </summary>
        /// <param name="sender">撞击事件驱动对象</param>
        /// <param name="e">鼠标事件参数</param>
        public void OnMouseDown(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            //如果还没有图元被创建，创建此图元
            if (m_FeedBackElement == null)
            {
                ISGPolylineElement sgPolyline;
                sgPolyline = new SGPolylineElement();
                // The dash style and color are taken from the control's defaults when the polyline
                // is created, so later changes to those defaults do not affect it.
                sgPolyline.DashStyle = this._sgControl.DefaultDashStyle;
                m_FeedBackElement = sgPolyline;
                
                m_FeedBackElement.Geometry = new SGPolyline();
                m_FeedBackElement.ElementColor = this._sgControl.DefaultColor;

                // Registered as a feedback element, so the control's refresh draws it before it
                // belongs to any sheet.
                _sgControl.FeedBackElements.Add(-1, m_FeedBackElement);

                //添加两个点到此图元
                ISGPointCollection points = (ISGPointCollection)m_FeedBackElement.Geometry;
                // Two vertices: the fixed start and a trailing vertex that follows the mouse.
                points.AddPoint(-1, snapPoint);
                points.AddPoint(-1, (ISGPoint)snapPoint.Clone());
            }
            else//第二次必须给图元添加节点
            {
                // Example: after mouse-downs at A and then B, the points go from [A, A'] to [A, B,
                // B'].
                ISGPointCollection polyLine = (ISGPointCollection)m_FeedBackElement.Geometry;
                //修改当前的反馈节点的值
                polyLine[polyLine.Count - 1] = snapPoint;
                //添加一个新的节点
                polyLine.AddPoint(-1, (ISGPoint)snapPoint.Clone());
            }
            //重新刷新屏幕
            _sgControl.Refresh();
        }

        /// <summary>
        /// 移动鼠标事件
        /// </summary>
        /// <param name="sender">撞击事件驱动对象</param>
        /// <param name="e">鼠标事件参数</param>
        public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (m_FeedBackElement == null)
            {
                return;
            }
            // Moves are ignored unless a polyline is in progress and its geometry is still a
            // polyline.
            if (m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPolylineType)
            {
                return;
            }

            ISGPointCollection polyLine = (ISGPointCollection)m_FeedBackElement.Geometry;
            //修改当前的新的结点为判断后的屏幕坐标点
            polyLine[polyLine.Count - 1] = snapPoint;
            _sgControl.Refresh();
        }

        /// <summary>
        /// 鼠标抬起事件
        /// </summary>
        /// <param name="sender">撞击事件驱动对象</param>
        /// <param name="e">鼠标事件参数</param>
        public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
        }

        /// <summary>
        /// 双击鼠标事件
        /// </summary>
        /// <param name="sender">撞击事件驱动对象</param>
        /// <param name="e">鼠标事件参数</param>
        public void OnMouseDoubleClick(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (m_FeedBackElement == null)
            {
                return;
            }
            if (m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPolylineType)
            {
                return;
            }
            ISGPointCollection polyLine = (ISGPointCollection)m_FeedBackElement.Geometry;
            // Drops the rubber-band vertex, so [A, B, B'] becomes [A, B].
            polyLine.RemovePoint(polyLine.Count - 1);

            // The element is inserted into the sheet before it is removed from the feedback list.
            _sgControl.ActiveSheet.InsertElement(m_FeedBackElement);

            _sgControl.FeedBackElements.Remove(m_FeedBackElement);
            // Clearing the field makes the next mouse-down start a new polyline.
            m_FeedBackElement = null;
            _sgControl.Refresh();
        }
        /// <summary>
        /// 字符按钮按下事件
        /// </summary>
        /// <param name="sender">驱动事件对象</param>
        /// <param name="e">事件参数</param>
        public void OnKeyPress(object sender, KeyPressEventArgs e)
        {
        }

        public void OnKeyUp(object sender, KeyEventArgs e)
        {
        }

        public void OnKeyDown(object sender, KeyEventArgs e)
        {
        }
        public void OnReceaveText(object sender, SGReceaveCharEventArgs e)
        {
        }

        /// <summary>
        /// 光标属性
        /// </summary>
        public System.Windows.Forms.Cursor Cursor
        {
            get { return this._cursor; }
            set { this._cursor = value; }
        }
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

        #region IDisposable 成员

        public void Dispose()
        {
            // A polyline still in progress is dropped here without being inserted into any sheet.
            m_FeedBackElement = null;
            if (m_tempElements != null)
            {
                m_tempElements.Clear();
                m_tempElements = null;
            }
            _sgControl = null;
        }

        #endregion
    }
}

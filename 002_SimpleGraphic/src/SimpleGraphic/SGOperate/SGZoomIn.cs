/*
 * Zoom-in tool driven by mouse events. A press starts a rectangular feedback outline at the snap
 * point, and each move redraws that outline between the press point and the current snap point.
 * Release sets the active sheet's extent to the dragged box when both sides exceed
 * MIN_GRAPHIC_DISTANCE. The outline lives in the control's FeedBackElements and is tracked in
 * m_FeedBackElement; move and release need it and return at once if no press came first. The
 * keyboard, text and double-click handlers do nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;

using SimpleGraphic.Base;
using SimpleGraphic.SGUtil;


namespace SimpleGraphic.SGOperate
{
    /// <summary>
    /// 本类是数字地图数据编辑使用的一个操作工具类，通过拖出的矩形框放大视图。
    /// </summary>
    public class SGZoomIn : ISGOperate, IDisposable
    {
        #region 变量定义

        private ISGControl _sgControl;

        private ISGElement m_FeedBackElement;

        private ISGPoint m_startPoint;
        private ISGPoint m_endPoint;
        private ISGPointCollection m_points;

        /// <summary>
        /// Only cleared in Dispose; no handler here adds to it.
        /// </summary>
        private ISGElementCollection m_tempElements = new SGElementCollection();

        private SGOperation _operType;

        private Cursor _cursor = Cursors.Cross;

        #endregion

        #region 构造函数

        /// <summary>
        /// 本类是数字地图数据编辑使用的一个操作工具类构造函数。
        /// </summary>
        /// <param name="control">控件类。</param>
        public SGZoomIn(ISGControl control, SGOperation operType)
        {
            _sgControl = control;
            _operType = operType;
        }
        #endregion
        #region ISGOperate 成员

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

        public void OnMouseDown(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            // Takes the outline from an earlier press off the control so that only one rectangle
            // is shown.
            if (m_FeedBackElement != null)
            {
                //重新创建一个临时要素。
                _sgControl.FeedBackElements.Remove(m_FeedBackElement);
            }

            m_FeedBackElement = new SGPolylineElement();
            m_FeedBackElement.Geometry = new SGPolyline();
            _sgControl.FeedBackElements.Add(-1, m_FeedBackElement);

            m_startPoint = snapPoint;
        }

        public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (m_FeedBackElement == null)
            {
                return;
            }

            if (m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPolylineType)
            {
                return;
            }
            //记录临时点坐标

            m_endPoint = snapPoint;

            m_points = new SGPointCollection();
            m_points.AddPoint(-1, m_startPoint);
            m_points.AddPoint(-1, m_endPoint);

            // CalEnvelope orders the coordinates, so dragging in any direction gives the same box,
            // and ToPolyline turns it into the outline stored as the feedback geometry.
            m_FeedBackElement.Geometry = SGGeometryMath.CalEnvelope(m_points).ToPolyline();

            //为显示反馈的元素，刷新地图视图显示。
            _sgControl.Refresh();
        }

        public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (m_FeedBackElement == null)
            {
                return;
            }

            if (m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPolylineType)
            {
                return;
            }

            //记录临时点坐标
            m_endPoint = snapPoint;

            m_points = new SGPointCollection();
            m_points.AddPoint(-1, m_startPoint);
            m_points.AddPoint(-1, m_endPoint);

            // For example, a press at (10, 20) and a release at (4, 30) give XMin 4, XMax 10, YMin
            // 20, YMax 30.
            ISGEnvelope envelope = SGGeometryMath.CalEnvelope(m_points);
            //没有拖出范围（只是点击）时不改变显示范围
            if (envelope.Width > SGConstData.MIN_GRAPHIC_DISTANCE && envelope.Height > SGConstData.MIN_GRAPHIC_DISTANCE)
            {
                // PutCoords takes XMax, YMax, XMin, YMin in that order, matching how CalEnvelope
                // fills an envelope; the sheet's existing Extent object is changed in place.
                _sgControl.ActiveSheet.Extent.PutCoords(envelope.XMax, envelope.YMax, envelope.XMin, envelope.YMin);
            }

            // Clears every feedback element on the control, not just this tool's outline.
            // Resetting m_FeedBackElement makes later moves return early until the next press.
            _sgControl.FeedBackElements.Clear();
            m_FeedBackElement = null;
            _sgControl.Refresh();

        }

        public void OnMouseDoubleClick(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
 
        }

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

        public Cursor Cursor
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
            // Drops every reference the tool holds; the control is only detached, not disposed.
            m_FeedBackElement = null;
            m_startPoint = null;
            m_endPoint = null;
            if (m_tempElements != null)
            {
                m_tempElements.Clear();
                m_tempElements = null;
            }
            m_tempElements = null;
            _sgControl = null;
            if (m_points != null)
            {
                m_points.Clear();
                m_points = null;
            }
        }

        #endregion
    }
}

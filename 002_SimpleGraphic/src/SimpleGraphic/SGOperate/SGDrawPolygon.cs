/*
 * Interactive tool that builds a polygon from mouse input on an ISGControl. The first press
 * creates a feedback polygon holding the pressed point and a second, moving copy of it. Mouse
 * moves drag that last point, and each later press fixes it and appends a new moving copy. A
 * double-click drops the moving point and moves the polygon from the control's feedback list into
 * the active sheet. The in-progress polygon is kept between events, so the calls rely on this
 * press, move, double-click order.
 */
using System;
using System.Windows.Forms;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using SimpleGraphic.Base;

namespace SimpleGraphic.SGOperate
{
	public class SGDrawPolygon:ISGOperate
	{
		#region 成员变量
		private ISGControl _sgControl;
        /// <summary>
        /// The polygon being drawn; null when none is in progress, which is how OnMouseDown tells a
        /// first press from a later one.
        /// </summary>
        private ISGElement m_FeedBackElement;
		private SGOperation _operType;
        private ISGElementCollection m_tempElements = new SGElementCollection();
		private Cursor _cursor=Cursors.Cross;
		#endregion

		#region 构造函数
		public SGDrawPolygon(ISGControl control, SGOperation operType)
        {
            _sgControl = control;
			_operType = operType;
		}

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

		#region ISGOperate 成员

		/// <summary>
		/// 鼠标按下
		/// </summary>
		/// <param name="e"></param>
		public void OnMouseDown(object sender, MouseEventArgs e, ISGPoint snapPoint)
		{
            if (m_FeedBackElement == null)
            {
                m_FeedBackElement = new SGPolygonElement();
                m_FeedBackElement.Geometry = new SGPolygon();
                m_FeedBackElement.ElementColor = _sgControl.DefaultColor;
                ((ISGPolygonElement)m_FeedBackElement).FillColor = _sgControl.DefaultFillColor;
                _sgControl.FeedBackElements.Add(-1, m_FeedBackElement);
                ISGPointCollection points = (ISGPointCollection)m_FeedBackElement.Geometry;
                points.AddPoint(-1, snapPoint);
                // A clone rather than the same reference, so the fixed first vertex and the moving
                // last vertex are separate objects.
                points.AddPoint(-1, (ISGPoint)snapPoint.Clone());

            }
            else
            {

                ISGPointCollection points =
                    (ISGPointCollection)m_FeedBackElement.Geometry;
                // The moving vertex is fixed at the press position, then a new moving copy is
                // appended; three presses leave three fixed vertices plus one moving point.
                points[points.Count - 1] = snapPoint;
                points.AddPoint(-1, (ISGPoint)snapPoint.Clone());
            }
			_sgControl.Refresh();
		}

		/// <summary>
		/// 鼠标移动
		/// </summary>
		/// <param name="e"></param>
		public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (m_FeedBackElement == null)
                return;
            if (m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPolygonType)
                return;
            ISGPointCollection points =
                (ISGPointCollection)m_FeedBackElement.Geometry;
            points[points.Count - 1] = snapPoint;
			_sgControl.Refresh();
		}

		/// <summary>
		/// 鼠标抬起
		/// </summary>
		/// <param name="e"></param>
		public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
		{
		}

		/// <summary>
		/// 鼠标双击操作
		/// </summary>
		/// <param name="e"></param>
		public void OnMouseDoubleClick(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
			if (m_FeedBackElement == null)
				return;
			if (m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPolygonType)
				return;
			ISGPointCollection points = 
				(ISGPointCollection)m_FeedBackElement.Geometry;
			// Drops the moving point so only pressed vertices are stored before the polygon goes
			// into the sheet.
			points.RemovePoint(points.Count-1);
			_sgControl.ActiveSheet.InsertElement(m_FeedBackElement);
			_sgControl.FeedBackElements.Remove(m_FeedBackElement);
			// Reset so the next press starts a new polygon.
			m_FeedBackElement=null;
			_sgControl.Refresh();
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
				_cursor=value;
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
            m_FeedBackElement = null;
            if (m_tempElements != null)
            {
                m_tempElements.Clear();
                m_tempElements = null;
            }
			_sgControl=null;
		}
		#endregion
	}
}

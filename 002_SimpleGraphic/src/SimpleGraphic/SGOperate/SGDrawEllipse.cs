/*
 * Implements an ellipse drawing tool driven by mouse events. Pressing creates a zero-radius
 * ellipse centered on the snapped point and shows it among the control's feedback elements.
 * Dragging stretches its radii to the pointer's horizontal and vertical distance from that center.
 * Releasing inserts the ellipse into the active sheet and clears the feedback. A press must come
 * first, because move and release do nothing while no feedback element exists; the keyboard and
 * text handlers are empty.
 */
using System;
using System.Windows.Forms;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;
using SimpleGraphic.SGCore;
using SimpleGraphic.Base;

namespace SimpleGraphic.SGOperate
{
	/// <summary>
	/// 		绘制椭圆
	/// </summary>
	public class SGDrawEllipse : ISGOperate, IDisposable
	{
		/// <summary>
		/// The host control supplies the default colors, the feedback collection, the active sheet
		/// and repainting. Dispose sets it to null, so the mouse handlers cannot be used after
		/// disposal.
		/// </summary>
		private ISGControl _sgControl;

		public SGDrawEllipse(ISGControl control,SGOperation operType)
		{
			_sgControl = control;
			_operType = operType;
		}
		public ISGControl SGControl 
		{
			get{return _sgControl;}
			set{_sgControl = value;}
		}

		#region ISGOperate 成员
		/// <summary>
		/// The ellipse being drawn, held from press to release; it is null whenever no drag is in
		/// progress.
		/// </summary>
		private ISGElement m_FeedBackElement = null;
		private ISGPoint m_startPoint = null;

		/// <summary>
		/// A second press without a release replaces the current preview, removing the old one
		/// first so only one feedback ellipse stays on screen.
		/// </summary>
		public void OnMouseDown(object sender, MouseEventArgs e, ISGPoint snapPoint)
		{
			if(m_FeedBackElement != null)
				this._sgControl.FeedBackElements.Remove(m_FeedBackElement);
			m_FeedBackElement =new SGEllipseElement();
			SGEllipse newEllipse = new SGEllipse();
			m_FeedBackElement.ElementColor = this._sgControl.DefaultColor;
			((ISGEllipseElement)m_FeedBackElement).FillColor =this._sgControl.DefaultFillColor;
			m_FeedBackElement.ElementColor =this._sgControl.DefaultColor;
			
			this._sgControl.FeedBackElements.Add(-1,m_FeedBackElement);
			// The press point becomes the center, so the drag sets half-widths rather than a
			// bounding box: pressing at (10,10) and releasing at (40,25) gives an XRadius of 30
			// and a YRadius of 15.
			newEllipse.Center = snapPoint;
			newEllipse.XRadius = 0.0d;
			newEllipse.YRadius = 0.0d;
			newEllipse.Angle =0.0f;
			m_startPoint = snapPoint;
			m_FeedBackElement.Geometry = newEllipse;
			this._sgControl.Refresh();
		}
		private ISGElementCollection m_tempElements = new SGElementCollection(); 
		public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
		{
			// The type check guards the cast below and makes moves without a preceding press a
			// no-op.
			if(m_FeedBackElement == null ||m_FeedBackElement.Type != SGElementTypeEnum.elementEllipseType)
				return;
			ISGEllipse ellipse =(ISGEllipse)m_FeedBackElement.Geometry;
			ellipse.XRadius = Math.Abs(snapPoint.X - ellipse.Center.X);
			ellipse.YRadius = Math.Abs(snapPoint.Y - ellipse.Center.Y);
			_sgControl.Refresh();
		}

		public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
		{
			if(m_FeedBackElement == null ||m_FeedBackElement.Type != SGElementTypeEnum.elementEllipseType)
				return;
			ISGEllipse ellipse =(ISGEllipse)m_FeedBackElement.Geometry;
			// The radii are recomputed from the release point so the stored shape matches where
			// the button went up, not the last move event.
			ellipse.XRadius = Math.Abs(snapPoint.X - ellipse.Center.X);
			ellipse.YRadius = Math.Abs(snapPoint.Y - ellipse.Center.Y);
			ISGElementCollection elementsForInsert = new SGElementCollection();
			// The element is wrapped in a one-item collection for InsertElement, then removed from
			// the feedback set and the state reset so the next press starts fresh.
			elementsForInsert.Add(-1,m_FeedBackElement);
			this._sgControl.ActiveSheet.InsertElement(elementsForInsert);
			this._sgControl.FeedBackElements.Remove(m_FeedBackElement);
			m_FeedBackElement = null;
			this.m_startPoint = null;
			this._sgControl.Refresh();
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
		private Cursor _cursor = System.Windows.Forms.Cursors.Cross;
		public Cursor Cursor
		{
			get{return _cursor;}
			set{_cursor = value;}
		}
		private SGOperation _operType;
		public SGOperation OperType
		{
			get{return _operType;}
		}

		#endregion

		#region IDisposable 成员

		public void Dispose()
		{
			m_FeedBackElement = null;
			m_startPoint = null;
			if(m_tempElements != null)
			{
				m_tempElements.Clear();
				m_tempElements = null;
			}
			_sgControl = null;
		}

		#endregion
	}
}

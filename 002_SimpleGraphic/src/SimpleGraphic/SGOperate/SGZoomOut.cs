/*
 * A zoom-out tool. Dragging shows a rubber-band rectangle as a polyline in the control's feedback
 * elements. On release, the active sheet's extent is expanded by the gap between the extent's
 * maximum corner and the dragged box's maximum corner. The feedback is then cleared and the view
 * refreshed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;
using SimpleGraphic.SGCore;
using SimpleGraphic.Base;

namespace SimpleGraphic.SGOperate
{
    public class SGZoomOut : ISGOperate, IDisposable
    {
        private ISGControl _sgControl;
        private ISGElement m_FeedBackElement;
        private ISGPoint m_startPoint;
        private ISGPoint m_endPoint;


        private Cursor _cursor = Cursors.Cross;
        private SGOperation _operType;

        public SGZoomOut(ISGControl control, SGOperation operType)
        {
            _sgControl = control;
            _operType = operType;
        }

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
            // Removes any rubber band left from an earlier drag before a new empty polyline is
            // added.
            if (m_FeedBackElement != null)
            {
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
                return;

            // Only acts while the feedback element is the polyline created on mouse down.
            if (m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPolylineType)
                return;

            m_endPoint = snapPoint;
            ISGPointCollection ptCol = new SGPointCollection();
            ptCol.AddPoint(-1, m_startPoint);
            ptCol.AddPoint(-1, m_endPoint);
            // The envelope of the two points works for a drag in any direction, and the rubber
            // band is shown as that envelope's polyline.
            m_FeedBackElement.Geometry = SGGeometryMath.CalEnvelope(ptCol).ToPolyline();

            _sgControl.Refresh();
        }

        public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (m_FeedBackElement == null)
                return;

            if (m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPolylineType)
                return;

            m_endPoint = snapPoint;

            ISGPointCollection ptCol = new SGPointCollection();
            ptCol.AddPoint(-1, m_startPoint);
            ptCol.AddPoint(-1, m_endPoint);
            ISGEnvelope env = SGGeometryMath.CalEnvelope(ptCol);


            // Example: extent XMax 100 and YMax 100 with a dragged box whose XMax is 60 and YMax
            // is 80 passes 40 and 20. A box reaching the extent's top-right corner passes 0 and 0.
            _sgControl.ActiveSheet.Extent.Expand(_sgControl.ActiveSheet.Extent.XMax - env.XMax,
                _sgControl.ActiveSheet.Extent.YMax - env.YMax, false);

            // Clearing all feedback elements also removes the rubber band polyline.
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

        /// <summary>
        /// Drops the references to the control, the feedback element and the drag points.
        /// </summary>
        public void Dispose()
        {
            this.m_FeedBackElement = null;
            this.m_startPoint = null;
            this.m_endPoint = null;
            this._sgControl = null;
        }

        #endregion
    }
}

/*
 * An interactive rotate tool. On mouse down, if exactly one unlocked element is selected, the
 * selection is added to the control's feedback elements and the pivot is fixed at that element's
 * envelope center. Each mouse move rotates the element by the change in angle around the pivot
 * since the last position. Mouse up writes the selection back with `ModifyElement`, clears the
 * feedback and state, and refreshes.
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
    public class SGRotateElement : ISGOperate, IDisposable
    {
        #region ISGOperate 成员
        private ISGControl _sgControl;
        private ISGElement m_FeedBackElement;
        private ISGPoint m_startPoint;
        private ISGPoint m_endPoint;
        private ISGPoint m_rotateCenterPoint;
        /// <summary>
        /// Holds the sheet's selection collection between mouse down and mouse up.
        /// </summary>
        ISGElementCollection m_tempElements = new SGElementCollection();

        private Cursor _cursor = Cursors.Hand;
        private SGOperation _operType;
        /// <summary>
        /// Set only when mouse down accepted a target; `OnMouseMove` does nothing until it is set.
        /// </summary>
        private bool m_startDraw = false;

        public SGRotateElement(ISGControl control, SGOperation operType)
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
        #endregion

        public void OnMouseDown(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            m_tempElements = _sgControl.ActiveSheet.SelectContainer;

            // Rotation needs a single target; with zero or several selected elements nothing
            // starts.
            if (m_tempElements.Count != 1)
                return;

            if (m_tempElements[0].Locked)
                return;

            _sgControl.FeedBackElements.Add(-1, m_tempElements);

            m_FeedBackElement = m_tempElements[0];
            m_startDraw = true;
            m_startPoint = snapPoint;
            // The pivot is computed once so it does not drift as the element's envelope changes
            // while rotating.
            m_rotateCenterPoint = m_FeedBackElement.Envelope.CenterAt();

        }

        public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (!m_startDraw)
                return;

            if (m_rotateCenterPoint == null)
                return;

            if (m_startPoint == null)
                return;

            m_endPoint = snapPoint;

            if (m_endPoint == null)
                return;

            // Incremental rotation: if the angles from the pivot are 0.5 to the previous point and
            // 0.7 to the current one, the element turns by 0.2.
            double angle = SGGeometryMath.CalAngleFromTwoPoint(m_rotateCenterPoint, m_startPoint);
            double angle2 = SGGeometryMath.CalAngleFromTwoPoint(m_rotateCenterPoint, m_endPoint);

            m_FeedBackElement.Rotate(m_rotateCenterPoint, (angle2 - angle));

            // The current point becomes the new reference, so the next move applies only its own
            // delta instead of re-applying the whole drag.
            m_startPoint = m_endPoint;

            _sgControl.Refresh();
        }

        public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            // Commits through the sheet so existing elements are replaced in place and any not
            // found are appended.
            _sgControl.ActiveSheet.ModifyElement(m_tempElements);
            m_tempElements.Clear();
            _sgControl.FeedBackElements.Clear();
            m_startPoint = null;
            m_endPoint = null;
            m_rotateCenterPoint = null;
            // Resetting this flag makes later moves no-ops until the next accepted mouse down.
            m_startDraw = false;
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
        /// Drops references to the control, points and elements, and empties the working
        /// collection.
        /// </summary>
        public void Dispose()
        {
            this.m_FeedBackElement = null;
            this.m_startPoint = null;
            this.m_endPoint = null;

            if (this.m_tempElements != null)
            {
                this.m_tempElements.Clear();
                this.m_tempElements = null;
            }
            this._sgControl = null;
            this.m_rotateCenterPoint = null;
        }

        #endregion
    }
}

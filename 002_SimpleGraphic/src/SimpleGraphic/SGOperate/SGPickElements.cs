/*
 * Selects elements on the active sheet by click or by dragging a rectangle. A press starts a
 * polyline feedback element in the control's FeedBackElements at the snapped point, each move
 * reshapes it into the rectangle spanned by the press point and the current point, and release
 * tests the sheet's elements against that rectangle and removes the feedback. Holding Shift at
 * release keeps selections outside the rectangle, and a release close to the press point acts as a
 * click that stops after the first hit. Moves and releases without a prior press return early.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGUtil;

namespace SimpleGraphic.SGOperate
{
    public class SGPickElements : ISGOperate
    {
        public SGPickElements(ISGControl control,SGOperation operType)
        {
            this._sgControl = control;
            _operType = operType;
        }
        #region ISGOperate Members

        public ISGControl SGControl
        {
            get
            {
                return this._sgControl;
            }
            set
            {
                this._sgControl = value;
            }
        }

        public void OnMouseDown(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            // A feedback element left from an earlier press without a release is removed, so only
            // one rubber band is shown.
            if (this.m_FeedBackElement != null)
            {
                this._sgControl.FeedBackElements.Remove(this.m_FeedBackElement);
            }
            this.m_FeedBackElement = new SGPolylineElement();
            ISGPolyline pl = new SGPolyline();
            this.m_FeedBackElement.Geometry = pl;
            this._sgControl.FeedBackElements.Add(-1, this.m_FeedBackElement);
            ISGPointCollection points = (ISGPointCollection)pl;
            points.AddPoint(-1, snapPoint);
            // Keeps the snap point object itself as the fixed corner of the rectangle.
            this.m_startPoint = snapPoint;
        }

        public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (this.m_FeedBackElement == null)
                return;
            if (this.m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPolylineType)
                return;
            this.m_endPoint = snapPoint;
            // calculate the envelop 
            ISGPointCollection points = new SGPointCollection();
            points.AddPoint(-1, this.m_startPoint);
            points.AddPoint(-1, this.m_endPoint);
            // The feedback geometry is replaced by a new closed outline on every move, and Refresh
            // redraws it.
            this.m_FeedBackElement.Geometry = SGGeometryMath.CalEnvelope(points).ToPolyline();
            this._sgControl.Refresh();
        }

        public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            // Shift is read at release time, not at press time.
            bool canHolding = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);
            if (this.m_FeedBackElement == null)
                return;
            if (this.m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPolylineType)
                return;
            ISGEnvelope intersectEnv = this.m_FeedBackElement.Envelope;
            // A press and release with no move leaves a one-point polyline with a zero-size
            // envelope; growing it by MIN_DISTANCE gives the click a small search box.
            if ((intersectEnv.Width == 0.00) && (intersectEnv.Height == 0.00))
                intersectEnv.Expand(SGConstData.MIN_DISTANCE, SGConstData.MIN_DISTANCE, false);
            // Compares against the release point, not the last move point; a short distance marks
            // the gesture as a click.
            bool startEndDistance = SGGeometryMath.CalTwoPointDistance(this.m_startPoint, snapPoint) < SGConstData.MIN_GRAPHIC_DISTANCE;
            bool canContinue = true;
            // Walks from the end of the collection, so on a click the element with the highest
            // index is the one picked. Locked or hidden elements are skipped unless the control
            // allows selecting them.
            for (int i = this._sgControl.ActiveSheet.Elements.Count - 1; i >= 0; i--)
            {
                ISGElement ele = this._sgControl.ActiveSheet.Elements[i];
                if ((!this._sgControl.CanSelectLocked) && (ele.Locked))
                {
                    continue;
                }
                if ((!this._sgControl.CanSelectUnvisible) && (!ele.Visible))
                {
                    continue;
                }
                if (ele.IsIntersect(intersectEnv))
                {
                    if (canContinue)
                    {
                        // An already selected hit receives !canHolding, so true without Shift and
                        // false with it; an unselected hit always receives true.
                        if (ele.Selected)
                        {
                            this._sgControl.ActiveSheet.Elements.Select(i, !canHolding);
                        }
                        else
                        {
                            this._sgControl.ActiveSheet.Elements.Select(i, true);
                        }
                    }
                    if (canContinue)
                    {
                        // After the first hit of a click, later hits are left untouched, while
                        // selected elements outside the box are still handled below.
                        if (startEndDistance)
                        {
                            canContinue = false;
                        }
                    }
                }
                else if (this._sgControl.ActiveSheet.Elements[i].Selected)
                {
                    // Selected elements outside the box receive canHolding: false without Shift,
                    // true with Shift.
                    this._sgControl.ActiveSheet.Elements.Select(i, canHolding);
                }
            }       
            this._sgControl.FeedBackElements.Remove(this.m_FeedBackElement);
            this.m_FeedBackElement = null;
            this.m_startPoint = null;
            this.m_endPoint = null;
            this._sgControl.Refresh();
        }

        public void OnMouseDoubleClick(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
        }

        public void OnKeyPress(object sender,KeyPressEventArgs e)
        {
        }

        public void OnKeyUp(object sender,KeyEventArgs e)
        {
        }

        public void OnKeyDown(object sender,KeyEventArgs e)
        {
        }

        public void OnReceaveText(object sender,global::SimpleGraphic.Base.SGReceaveCharEventArgs e)
        {
        }

        public Cursor Cursor
        {
            get
            {
                return this._cursor;
            }
            set
            {
                this._cursor = value;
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

        #region IDisposable Members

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
            // Clears every feedback element of the control, not only this one, and drops the
            // control reference, so later event calls would dereference a null control.
            this._sgControl.FeedBackElements.Clear();
            this._sgControl = null;
        }

        #endregion


        private ISGControl _sgControl;
        private ISGElement m_FeedBackElement = null;
        private ISGPoint m_startPoint = null;
        private ISGPoint m_endPoint = null;
        private SGOperation _operType;
        private ISGElementCollection m_tempElements = new SGElementCollection();
        private Cursor _cursor = Cursors.Default;
    }
}

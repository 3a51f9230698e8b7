/*
 * Implements the interactive line tool. Pressing the mouse starts a two-point polyline in the
 * control's feedback list, and moving the mouse drags its second point. Releasing fixes the end
 * point, inserts the element into the active sheet and removes it from feedback. Colour and dash
 * style come from the control's defaults at the moment of the press. The double-click and keyboard
 * handlers do nothing.
 */
using global::SimpleGraphic.SGShape;
using global::SimpleGraphic.Base;
using global::SimpleGraphic.SGElement;
using global::SimpleGraphic.SGCore;
using global::SimpleGraphic.SGUtil;
using System.Windows.Forms;

namespace SimpleGraphic.SGOperate
{
    /// <summary>
    /// 绘制线段
    /// </summary>
    public class SGDrawLine : ISGOperate
    {
        #region 成员变量

        private ISGControl _sgControl;
        /// <summary>
        /// Non-null only between a press and its release; the move and release handlers use null to
        /// ignore mouse events when no line is being drawn.
        /// </summary>
        private ISGElement m_FeedBackElement;
        private ISGElementCollection m_tempElements = new SGElementCollection();
        private Cursor _cursor = Cursors.Cross;
        private SGOperation _operType;

        #endregion

        #region 构造函数

        public SGDrawLine(ISGControl control, SGOperation operType)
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
            // A leftover line from a press that never got its release is dropped from feedback
            // rather than committed to the sheet.
            if (this.m_FeedBackElement != null)
            {
                this._sgControl.FeedBackElements.Remove(this.m_FeedBackElement);
            }
            ISGPolylineElement polylineElement = new SGPolylineElement();
            polylineElement.DashStyle = this._sgControl.DefaultDashStyle;
            this.m_FeedBackElement = polylineElement;
            this.m_FeedBackElement.ElementColor = this._sgControl.DefaultColor;
            this.m_FeedBackElement.Geometry = new SGPolyline();
            this._sgControl.FeedBackElements.Add(-1, this.m_FeedBackElement);
            ISGPointCollection points = (ISGPointCollection)this.m_FeedBackElement.Geometry;
            // The start is the snap point itself, and the end starts as a clone of it so the two
            // indices never share one point object. A click with no movement therefore produces a
            // zero-length line.
            points.AddPoint(-1, snapPoint);
            points.AddPoint(-1, (ISGPoint)snapPoint.Clone());
        }

        public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (this.m_FeedBackElement == null)
            {
                return;
            }
            // Guards the cast to ISGPointCollection below.
            if (this.m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPolylineType)
            {
                return;
            }
            ISGPointCollection points = (ISGPointCollection)this.m_FeedBackElement.Geometry;
            // Each move puts a new point object at index 1 instead of modifying the previous one;
            // Refresh then redraws the feedback line.
            points[1] = snapPoint;
            this._sgControl.Refresh();

        }

        public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (this.m_FeedBackElement == null)
            {
                return;
            }
            if (this.m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPolylineType)
            {
                return;
            }
            ISGPointCollection points = (ISGPointCollection)this.m_FeedBackElement.Geometry;
            points[1] = snapPoint;
            // The same element object moves from the feedback list to the active sheet. Clearing
            // the field then makes later moves and releases no-ops until the next press.
            this._sgControl.ActiveSheet.InsertElement(this.m_FeedBackElement);
            this._sgControl.FeedBackElements.Remove(this.m_FeedBackElement);
            this.m_FeedBackElement = null;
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
                return this._operType;
            }
        }

        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            // Releases references only; a line still in the control's feedback list stays there.
            this.m_FeedBackElement = null;
            if (this.m_tempElements != null)
            {
                this.m_tempElements.Clear();
                this.m_tempElements = null;
            }
            this._sgControl = null;
        }

        #endregion
    }
}

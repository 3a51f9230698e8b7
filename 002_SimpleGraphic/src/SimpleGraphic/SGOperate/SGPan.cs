/*
 * Implements panning. A press records the start point and a copy of the control's extent. Each
 * move while the drag is active shifts the active sheet's extent by the pointer travel and
 * redraws. The release ends the drag and clears the control's feedback elements. The copied extent
 * is the fixed frame used to convert mouse pixels to graphic coordinates throughout one drag.
 */
using global::SimpleGraphic.Base;
using global::SimpleGraphic.SGElement;
using global::SimpleGraphic.SGCore;
using global::SimpleGraphic.SGShape;
using global::SimpleGraphic.SGUtil;
using System.Windows.Forms;
using System.Drawing;

namespace SimpleGraphic.SGOperate
{
    /// <summary>
    /// 拖动操作
    /// </summary>
    public class SGPan : ISGOperate
    {
        #region 成员变量

        private ISGControl _sgControl;
        private ISGPoint m_startPoint;
        private ISGPoint m_endPoint;
        private bool m_startDraw;
        /// <summary>
        /// A snapshot taken at press time and never updated during the drag.
        /// </summary>
        private ISGEnvelope m_tempExtent;
        private ISGElementCollection m_tempElements = new SGElementCollection();
        private Cursor _cursor = Cursors.NoMove2D;
        private SGOperation _operType;

        #endregion

        #region 构造函数

        public SGPan(ISGControl control, SGOperation operType)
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
            this.m_startDraw = true;
            this.m_tempExtent = (ISGEnvelope)this._sgControl.Extent.Clone();
            this.m_startPoint = snapPoint;

        }

        public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (!this.m_startDraw)
            {
                return;
            }
            // Converting against the frozen snapshot rather than the moving extent keeps
            // successive pointer positions in one frame, so each delta reflects only pointer
            // travel.
            this.m_endPoint = this._sgControl.Display.ClientToGraphic(new Point(e.X, e.Y), this.m_tempExtent);
            // The extent moves by start minus end. Dragging the pointer 5 units to the right in X
            // gives Move(-5, 0).
            this._sgControl.ActiveSheet.Extent.Move(this.m_startPoint.X - this.m_endPoint.X, this.m_startPoint.Y - this.m_endPoint.Y);
            // The end becomes the next start, so each move applies only the increment since the
            // previous event.
            this.m_startPoint = this.m_endPoint;
            this.m_endPoint = null;
            this._sgControl.Refresh();

        }

        public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            this.m_startDraw = false;
            this.m_startPoint = null;
            this.m_endPoint = null;
            // Clears every feedback element on the control, not only ones added by this tool.
            this._sgControl.FeedBackElements.Clear();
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
            this.m_startPoint = null;
            this.m_endPoint = null;
            if (this.m_tempElements != null)
            {
                this.m_tempElements.Clear();
                this.m_tempElements = null;
            }
            this._sgControl = null;
            this.m_tempExtent = null;
        }

        #endregion
    }
}

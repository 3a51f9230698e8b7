/*
 * Implements an operation that ignores every mouse, key and text event, so a control can hold an
 * active operation that does nothing. It only keeps the control, the operation type given at
 * construction and a cursor, which starts as the default cursor.
 */
using System;
using System.Windows.Forms;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;

namespace SimpleGraphic.SGOperate
{
    public class SGNothingOperate:ISGOperate
    {
        /// <summary>
        /// The operation type is fixed here; OperType has no setter.
        /// </summary>
        public SGNothingOperate(ISGControl control,SGOperation operType)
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
        }

        public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
        }

        public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
        }

        public void OnMouseDoubleClick(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
        }

        public void OnKeyPress(object sender,KeyPressEventArgs e)
        {
        }

        public void OnKeyUp(object sender, KeyEventArgs e)
        {
        }

        public void OnKeyDown(object sender, KeyEventArgs e)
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

        /// <summary>
        /// Nothing to release: unlike the picking operation, it neither clears the control's
        /// feedback elements nor drops the control reference.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion


        private ISGControl _sgControl;
        private SGOperation _operType;
        private Cursor _cursor = Cursors.Default;
    }
}

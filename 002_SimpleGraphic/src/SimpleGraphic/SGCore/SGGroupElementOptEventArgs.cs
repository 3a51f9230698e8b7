/*
 * Carries the arguments for group and ungroup notifications: the group element, its members, the
 * sheet, and a flag that a before-event handler sets to cancel.
 */
using System;
using SimpleGraphic.SGElement;

namespace SimpleGraphic.SGCore
{
    public class SGGroupElementOptEventArgs:EventArgs
    {
        private ISGElement _groupElement;
        private ISGElementCollection _elements;
        private bool _cancelEdit;
        private ISGSheet _sheet;
        public SGGroupElementOptEventArgs(ISGElement groupElement, ISGElementCollection elements, ISGSheet sheet)
        {
            this._groupElement = groupElement;
            this._elements = elements;
            this._sheet = sheet;
        }

        public ISGElement GroupElement
        {
            get { return _groupElement; }
            set { _groupElement = value; }
        }

        public ISGElementCollection Elements
        {
            get { return _elements; }
            set { _elements = value; }
        }

        /// <summary>
        /// Read by the raising code right after the before-event; true stops the operation.
        /// </summary>
        public bool CancelEdit
        {
            get { return _cancelEdit; }
            set { _cancelEdit = value; }
        }

        public ISGSheet Sheet
        {
            get { return _sheet; }
            set { _sheet = value; }
        }

        /// <summary>
        /// Reaches the sheet's control, returning null when either the sheet or its control is
        /// missing.
        /// </summary>
        public ISGControl SGControl
        {
            get
            {
                if (_sheet != null)
                {
                    if (_sheet.SGControl != null)
                    {
                        return _sheet.SGControl;
                    }
                }
                return null;
            }
        }
    }
}

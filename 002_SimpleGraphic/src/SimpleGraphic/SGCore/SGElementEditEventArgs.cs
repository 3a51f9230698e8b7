/*
 * Event data for an element edit. It carries the elements before and after the change, the sheet
 * they belong to, and a CancelEdit flag that handlers can set. Either constructor leaves both
 * sides as collections, so handlers deal with one shape whether one element or many changed.
 */
using System;
using SimpleGraphic.SGElement;

namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// Summary description for SGElementEditEventArgs.
    /// </summary>
    public class SGElementEditEventArgs : EventArgs
    {
        private ISGElementCollection _beforeElements;
        private ISGElementCollection _afterElements;
        /// <summary>
        /// Neither constructor sets this flag, so it starts false and only a handler or caller can
        /// set it.
        /// </summary>
        private bool _cancelEdit;
        private ISGSheet _sheet;

        public SGElementEditEventArgs(ISGElementCollection beforeElements , ISGElementCollection afterElements, ISGSheet sheet)
        {
            _beforeElements = beforeElements;
            _afterElements = afterElements;
            _sheet = sheet;
        }

        /// <summary>
        /// Each single element goes into its own new SGElementCollection. BeforeElements and
        /// AfterElements are therefore collections here too, each holding one element.
        /// </summary>
        public SGElementEditEventArgs(ISGElement beforeElement, ISGElement afterElement,ISGSheet sheet)
        {
            _beforeElements = new SGElementCollection();
            _beforeElements.Add(-1, beforeElement);
            _afterElements = new SGElementCollection();
            _afterElements.Add(-1 ,afterElement);
            _sheet = sheet;
        }

        public ISGElementCollection BeforeElements
        {
            get
            {
                return _beforeElements;
            }
            set
            {
                _beforeElements = value;
            }
        }

        public ISGElementCollection AfterElements
        {
            get
            {
                return _afterElements;
            }
            set
            {
                _afterElements = value;
            }
        }

        public bool CancelEdit
        {
            get
            {
                return _cancelEdit;
            }
            set
            {
                _cancelEdit = value;
            }
        }

        public ISGSheet Sheet
        {
            get
            {
                return _sheet;
            }
            set
            {
                _sheet = value;
            }
        }

        /// <summary>
        /// Read-only shortcut to the sheet's control. With no sheet, or a sheet without a control,
        /// it returns null instead of throwing.
        /// </summary>
        public ISGControl SGControl
        {
            get
            {
                if (_sheet != null && _sheet.SGControl != null)
                {
                    return _sheet.SGControl;
                }
                return null;
            }
        }
    }
}

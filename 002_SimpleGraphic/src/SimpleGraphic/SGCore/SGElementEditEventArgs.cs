using System;
using SimpleGraphic.SGElement;

namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// Summary description for SGElementEditEventArgs.
    /// </summary>
    public class SGElementEditEventArgs : EventArgs
    {
        private ISGElementCollection _beforeElemenets;
        private ISGElementCollection _afterElemenets;
        private bool _cancelEdit;
        private ISGSheet _sheet;

        public SGElementEditEventArgs(ISGElementCollection beforeElements , ISGElementCollection afterElements, ISGSheet sheet)
        {
            _beforeElemenets = beforeElements;
            _afterElemenets = afterElements;
            _sheet = sheet;
        }

        public SGElementEditEventArgs(ISGElement beforeElement, ISGElement afterElement,ISGSheet sheet)
        {
            _beforeElemenets = new SGElementCollection();
            _beforeElemenets.Add(-1, beforeElement);
            _afterElemenets = new SGElementCollection();
            _afterElemenets.Add(-1 ,afterElement);
            _sheet = sheet;
        }

        public ISGElementCollection BeforeElements
        {
            get
            {
                return _beforeElemenets;
            }
            set
            {
                _beforeElemenets = value;
            }
        }

        public ISGElementCollection AfterElements
        {
            get
            {
                return _afterElemenets;
            }
            set
            {
                _afterElemenets = value;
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

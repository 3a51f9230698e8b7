/*
 * Event arguments that carry one character in a settable Char property, which starts as '\0'.
 */
using System;

namespace SimpleGraphic.Base
{
    public class SGReceaveCharEventArgs : EventArgs
    {
        private char _char = new char();

        public char Char
        {
            get { return _char; }
            set { _char = value; }
        }
    }
}

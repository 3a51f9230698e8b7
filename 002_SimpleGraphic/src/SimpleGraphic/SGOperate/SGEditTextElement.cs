/*
 * Edits one text element in place with a blinking caret. m_EditString holds the text before the
 * caret, so its length is the caret position. Mouse clicks set it from the measured character
 * under the pointer, and the arrow keys shorten it, lengthen it or move it by a line. Typing,
 * Backspace and Delete splice the element's Text around it and commit through ModifyElement. After
 * each change, DrawTextHot draws the caret mark from m_EditString and the element's UID, and a 500
 * ms timer calls it alternately on and off. Only the second constructor sets up the element and
 * the timer; with the first, the input handlers return at once because _textElement is null.
 * Dispose stops the timer and redraws with the mark off.
 */
using System;
using System.Windows.Forms;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;

using SimpleGraphic.SGUtil;
using SimpleGraphic.Base;

using System.Drawing;

namespace SimpleGraphic.SGOperate
{
    /// <summary>
    /// 编辑文本元素
    /// </summary>
    public class SGEditTextElement : ISGOperate
    {
        private ISGControl _sgControl;                      //绘制控制器
        /// <summary>
        /// The element being edited; the input handlers return early while it is null or locked.
        /// </summary>
        private ISGTextElement _textElement;                  //输入文本的插入实体
        private ISGElementCollection m_tempElements = new SGElementCollection();     //绘制的临时图形
        /// <summary>
        /// WinForms timer that drives the blinking; only the second constructor creates it.
        /// </summary>
        private Timer m_timer;
        /// <summary>
        /// Text left of the caret. Every handler keeps it a prefix of _textElement.Text, which the
        /// Substring calls below rely on.
        /// </summary>
        private string m_EditString = "";       //编辑标志的字符串
        /// <summary>
        /// Current blink phase. It flips on each tick and is forced true after each edit so the
        /// caret shows at once.
        /// </summary>
        private bool _showhot = false;          //输入标志
        private Cursor _cursor = Cursors.IBeam;     //光标
        private SGOperation _operType;
        #region 构造函数
        /// <summary>
        /// 构造一新的SGEditTextElement类的新实例
        /// </summary>
        public SGEditTextElement(ISGControl control, SGOperation operType)
        {
            _sgControl = control;
            _operType = operType;
        }
        /// <summary>
        /// 构造一新的SGEditTextElement类的新实例
        /// </summary>
        public SGEditTextElement(ISGControl control, ISGTextElement textElement)
        {
            // Clears any feedback and commits the element before editing starts. The caret starts
            // at the end, because m_EditString begins as the full text.
            control.FeedBackElements.Clear();
            control.ActiveSheet.ModifyElement(textElement);
            _textElement = textElement;
            _sgControl = control;
            m_EditString = _textElement.Text;
            m_timer = new Timer();
            // Each phase lasts 500 ms, so a full on-off cycle takes one second.
            m_timer.Interval = 500;
            m_timer.Tick += new EventHandler(TimeTick);
            m_timer.Enabled = true;
        }
        #endregion
        #region 析构函数
        /// <summary>
        /// 析构函数释放资源
        /// </summary>
        ~SGEditTextElement()
        {
            // The finalizer disposes the timer in case Dispose was never called.
            if (m_timer != null)
            {
                m_timer.Dispose();
                m_timer = null;
            }
        }
        #endregion
        #region 时间事件
        /// <summary>
        /// 时间激发
        /// </summary>
        private void TimeTick(object sender, EventArgs e)
        {
            // Draws with the current phase and then flips it, so alternate ticks show and hide the
            // mark.
            _sgControl.DrawTextHot(m_EditString, _textElement.ElementUID, _showhot);
            _showhot = !_showhot;
        }
        #endregion
        #region 属性
        /// <summary>
        /// 控制器
        /// </summary>
        public ISGControl SGControl
        {
            get
            {
                return _sgControl;
            }
            set
            {
                this._sgControl = value;
            }
        }
        /// <summary>
        /// 编辑的文本元素
        /// </summary>
        public ISGTextElement EditTextElement
        {
            get
            {
                return _textElement;
            }
            set
            {
                this._textElement = value;
            }
        }
        /// <summary>
        /// 热标志
        /// </summary>
        public bool ShowHot
        {
            get
            {
                return _showhot;
            }
            set
            {
                this._showhot = value;
            }
        }
        /// <summary>
        /// 编辑的文本串
        /// </summary>
        public string EditString
        {
            get
            {
                return m_EditString;
            }
            set
            {
                m_EditString = value;
            }
        }
        #endregion
        #region ISGOperate
        /// <summary>
        /// 用户鼠标按下事件
        /// </summary>
        /// <param name="sender">鼠标按下父控件</param>
        /// <param name="e">鼠标事件参数</param>
        /// <param name="snapPoint">指定的当前鼠标下的实体图形的节点</param>
        public void OnMouseDown(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (_textElement == null || _textElement.Locked)
                return;
            // The element's envelope is grown by half its Width and Height on each side and turned
            // into screen pixels, giving the rectangle the text is measured in.
            ISGEnvelope evn = _textElement.Geometry.Envelope;
            evn.Expand(_textElement.Width / 2d, _textElement.Height / 2d, false);
            Rectangle rect = _sgControl.Display.EnvelopeToRectangle(evn);
            Graphics graph = ((Control)sender).CreateGraphics();
            // The returned index is a character position in Text for the click, or -1, in which
            // case the caret stays where it was.
            int index = _sgControl.Display.MeasureString(graph, rect, _textElement.Text, e.X, e.Y, _textElement.Font);
            graph.Dispose();
            if (index == -1)
                return;
            // Places the caret after the hit character: with Text "abc" and index 1, m_EditString
            // becomes "ab".
            m_EditString = _textElement.Text.Substring(0, index + 1);
            _showhot = true;
            _sgControl.DrawTextHot(m_EditString, _textElement.ElementUID, _showhot);
        }
        /// <summary>
        /// 用户鼠标移动事件
        /// </summary>
        /// <param name="sender">鼠标按下父控件</param>
        /// <param name="e">鼠标事件参数</param>
        /// <param name="snapPoint">指定的当前鼠标下的实体图形的节点</param>
        public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {

        }
        /// <summary>
        /// 用户鼠标弹起事件
        /// </summary>
        /// <param name="sender">鼠标按下父控件</param>
        /// <param name="e">鼠标事件参数</param>
        /// <param name="snapPoint">指定的当前鼠标下的实体图形的节点</param>
        public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {

        }
        /// <summary>
        /// 用户鼠标双击事件
        /// </summary>
        /// <param name="sender">鼠标按下父控件</param>
        /// <param name="e">鼠标事件参数</param>
        /// <param name="snapPoint">指定的当前鼠标下的实体图形的节点</param>
        public void OnMouseDoubleClick(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {

        }
        /// <summary>
        /// 用户键盘敲击事件
        /// </summary>
        /// <param name="sender">键盘按钮父控件</param>
        /// <param name="e">键盘事件参数</param>
        public void OnKeyPress(object sender, KeyPressEventArgs e)
        {

        }
        /// <summary>
        /// 用户键盘键弹起事件
        /// </summary>
        /// <param name="sender">键盘按钮父控件</param>
        /// <param name="e">键盘事件参数</param>
        public void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (_textElement == null || _textElement.Locked)
                return;
            switch (e.KeyValue)
            {
                case (int)Keys.Left:  //向左
                    // Left removes the last character of the prefix, moving the caret back one
                    // place; at the start it stays put.
                    if (m_EditString != "")
                    {
                        m_EditString = m_EditString.Substring(0, m_EditString.Length - 1);
                    }
                    _sgControl.DrawTextHot(m_EditString, _textElement.ElementUID, true);
                    _showhot = true;
                    break;
                case (int)Keys.Up:  //向上
                    int width, height;
                    ISGEnvelope evn = _textElement.Geometry.Envelope;
                    evn.Expand(_textElement.Width / 2d, _textElement.Height / 2d, false);
                    Rectangle rect = _sgControl.Display.EnvelopeToRectangle(evn);
                    Graphics measureGraphics = ((Control)sender).CreateGraphics();
                    // With this Graphics.MeasureString overload, the outputs named width and
                    // height receive the characters fitted and the lines filled, so height is the
                    // number of lines the text before the caret spans.
                    measureGraphics.MeasureString(m_EditString, _textElement.Font.Font, rect.Size, _textElement.Font.StringFormat, out width, out height);
                    // When the text before the caret fills one line or less, there is no line
                    // above it, and the caret stays.
                    if (height <= 1)
                    {
                        measureGraphics.Dispose();
                        return;
                    }
                    // Shortens the prefix to index + 1 characters; -1 leaves the caret unchanged.
                    int index = _sgControl.Display.MeasureString(measureGraphics, rect, m_EditString, _textElement.Font);
                    measureGraphics.Dispose();
                    if (index == -1)
                        return;
                    m_EditString = m_EditString.Substring(0, index + 1);
                    _sgControl.DrawTextHot(m_EditString, _textElement.ElementUID, true);
                    _showhot = true;
                    break;
                case (int)Keys.Right:  //向右
                    // Right lengthens the prefix by the next character of Text, so with Text "abc"
                    // a prefix of "a" becomes "ab"; at the end of the text nothing changes.
                    if (m_EditString != _textElement.Text)
                    {
                        m_EditString = _textElement.Text.Substring(0, m_EditString.Length + 1);
                    }
                    _sgControl.DrawTextHot(m_EditString, _textElement.ElementUID, true);
                    _showhot = true;
                    break;
                case (int)Keys.Down:  //向下
                    ISGEnvelope evn1 = _textElement.Geometry.Envelope;
                    evn1.Expand(_textElement.Width / 2d, _textElement.Height / 2d, false);
                    Rectangle rect1 = _sgControl.Display.EnvelopeToRectangle(evn1);
                    Graphics measureGraphics1 = ((Control)sender).CreateGraphics();
                    // Down measures using both the full text and the current prefix; -1 moves the
                    // caret to the end of the text.
                    int index2 = _sgControl.Display.MeasureString(measureGraphics1, rect1, _textElement.Text, m_EditString, _textElement.Font);
                    measureGraphics1.Dispose();
                    if (index2 == -1)
                    {
                        m_EditString = _textElement.Text;
                    }
                    else
                    {
                        m_EditString = _textElement.Text.Substring(0, index2 + 1);
                    }
                    _sgControl.DrawTextHot(m_EditString, _textElement.ElementUID, true);
                    _showhot = true;
                    break;
                case (int)Keys.Delete: //向右删除
                    // At the end of the text there is no character to the right, so Delete does
                    // nothing.
                    if (m_EditString == _textElement.Text)
                    {
                        return;
                    }
                    // Removes the character right after the caret: Text "abcd" with caret prefix
                    // "ab" becomes "ab" + "d" = "abd", and the caret stays put.
                    _textElement.Text = _textElement.Text.Substring(0, m_EditString.Length) + _textElement.Text.Substring(m_EditString.Length + 1);
                    _sgControl.ActiveSheet.ModifyElement(_textElement);
                    _sgControl.DrawTextHot(m_EditString, _textElement.ElementUID, true);
                    _showhot = true;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 用户键盘键按下事件
        /// </summary>
        /// <param name="sender">键盘按钮父控件</param>
        /// <param name="e">键盘事件参数</param>
        public void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (_textElement == null || _textElement.Locked)
                return;
            int keyCode = e.KeyValue;
            // Backspace is handled on key down. It removes the character before the caret: Text
            // "abcd" with prefix "ab" becomes "a" + "cd" = "acd", and the prefix becomes "a". At
            // the start of the text nothing changes.
            if (keyCode == (int)Keys.Back)//退格
            {
                if (!(this.m_EditString == ""))
                {
                    _textElement.Text = _textElement.Text.Substring(0, m_EditString.Length - 1) + _textElement.Text.Substring(m_EditString.Length);
                    this.m_EditString = this.m_EditString.Substring(0, m_EditString.Length - 1);
                    _sgControl.ActiveSheet.ModifyElement(_textElement);
                }
            }
            // Any key down redraws the caret as visible, not only Backspace.
            _sgControl.DrawTextHot(m_EditString, _textElement.ElementUID, true);
            _showhot = true;
        }
        /// <summary>
        /// 用户按键字符发送事件
        /// </summary>
        /// <param name="sender">键盘按钮父控件</param>
        /// <param name="e">键盘按钮发送的字符</param>
        public void OnReceaveText(object sender, SGReceaveCharEventArgs e)
        {
            if (_textElement == null || _textElement.Locked)
                return;
            // Character 8 is Backspace, which OnKeyDown already handled, so it is not inserted as
            // text.
            if (e.Char == 8)//退格
                return;
            // Inserts at the caret and moves the caret past the new character: Text "ac" with
            // prefix "a", typing 'b', gives "abc" and prefix "ab".
            _textElement.Text = this.m_EditString + e.Char + _textElement.Text.Substring(m_EditString.Length);
            this.m_EditString = this.m_EditString + e.Char;
            _sgControl.ActiveSheet.ModifyElement(_textElement);
            _sgControl.DrawTextHot(m_EditString, _textElement.ElementUID, true);
            _showhot = true;
        }

        #endregion
        #region 属性
        /// <summary>
        /// 光标
        /// </summary>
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
        /// <summary>
        /// 操作类型
        /// </summary>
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
        /// 释放所有的本类资源
        /// </summary>
        public void Dispose()
        {
            if (m_tempElements != null) //释放临时图形对象所有资源
            {
                m_tempElements.Clear();
                m_tempElements = null;
            }
            // The timer is stopped before it is disposed so no further tick redraws the mark.
            if (m_timer != null)
            {
                m_timer.Stop();
                m_timer.Dispose();
                m_timer = null;
            }
            // A final redraw with the mark off hides the caret. It must run before _sgControl is
            // set to null on the lines below.
            if (_textElement != null)
                _sgControl.DrawTextHot(m_EditString, _textElement.ElementUID, false);
            _textElement = null;
            _sgControl = null;
        }
        #endregion
    }
}

/*
 * A Windows Forms control base that paints itself off-screen, takes keyboard focus when clicked,
 * and keeps the arrow keys for itself. Each incoming message with id 0x102 is turned into a
 * character. That character is raised through OnReceaveText before the message goes on to the
 * default window procedure.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace SimpleGraphic.Base
{
    public class SimpleGraphicBase : Control
    {
        private System.ComponentModel.IContainer components = null;

        public SimpleGraphicBase()
        {
            InitializeComponent();

            // These three styles work together. The control draws everything itself, only during
            // the paint message, into a back buffer, which stops flicker. UpdateStyles applies the
            // styles to the window that already exists.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SetFocus(IntPtr hWnd);

        protected override void WndProc(ref Message m)
        {
            // For message 0x102, WParam carries a character code, which is cast to char for the
            // handlers. Handlers run before base.WndProc, and the message always continues to the
            // base afterwards.
            if (m.Msg == 0x102)
            {
                SGReceaveCharEventArgs se = new SGReceaveCharEventArgs();
                se.Char = (char)(int)m.WParam;
                if (AtReceaveText != null)
                {
                    AtReceaveText(this, se);
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// 方向键交给控件（编辑文本时移动光标），不移动焦点
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Left || keyData == Keys.Up || keyData == Keys.Right || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        private void SimpleGraphicBase_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicking takes focus, so later character messages and arrow keys are sent to this
            // control.
            this.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.MouseDown += new MouseEventHandler(this.SimpleGraphicBase_MouseDown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 接收文本句柄
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ReceaveText(object sender, SGReceaveCharEventArgs e);
        /// <summary>
        /// Backing delegate for OnReceaveText. It stays null until a handler is added, which is why
        /// WndProc checks it first.
        /// </summary>
        private ReceaveText AtReceaveText;
        public event ReceaveText OnReceaveText
        {
            add
            {
                AtReceaveText += value;
            }
            remove
            {
                AtReceaveText -= value;
            }
        }
    }
}

/*
 * A WinForms control that shows the sheets loaded into its drawing control as a grid of
 * thumbnails, each with a name strip below it, and lets the user pick one by clicking. The paint
 * handler lays the sheets out row by row. For each cell it points the shared display at that cell
 * and makes the sheet the active sheet while it draws. The mouse handler reverses the same cell
 * arithmetic to turn a click into an index. _selectIndex links the two: clicks set it, paint
 * frames that cell, and SelectSheet maps it back to a sheet.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SimpleGraphic.Base;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;

namespace SimpleGraphic
{
    /// <summary>
    /// 图元集控件
    /// </summary>
    public class SGGraphicContentTable : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Owns the sheet list and the display that draws the thumbnails.
        /// </summary>
        private ISGControl m_sgControl;                               //绘图控件

        /// <summary>
        /// With the default sizes a cell is 50 + 5 = 55 pixels wide and 50 + 5 + 20 = 75 pixels
        /// tall. Paint layout and click hit testing both depend on these sizes.
        /// </summary>
        private int _graphicWidthDistance = 5;                      //图元间横向距离
        private int _graphicHeightDistance =5;                      //图元间纵向距离
        private int   _graphicWidth = 50;                           //图元宽度
        private int   _graphicHeight = 50;                          //图元高度
        private int   _textHeight = 20;                             //标签高度

        private string _contentName = "";                           //图元集名称
        private string _fileName = "";                              //图元集文件名称

        /// <summary>
        /// -1 means nothing is selected. SelectSheet returns null for it and for any index outside
        /// the sheet list.
        /// </summary>
        private int _selectIndex = -1;                              //当前选中索引（图元集内谋幅地图的索引位置）

        private bool _autoSizeControl = false;                      //控件自动调整大小显示图元集内容

        private System.ComponentModel.IContainer components = null;
    

        public SGGraphicContentTable()
        {
            
            InitializeComponent();

            m_sgControl = new SGControl(this);

            // The display starts with an empty client rect. The paint handler sets its Graphics
            // and moves its client rect to each cell before that sheet draws.
            m_sgControl.Display = new SGClientDisplay( m_sgControl,new Rectangle(), null );
        }

        #region Events Handle

        /// <summary>
        /// 绘制事件
        /// </summary>
        private void OnControlPaint(object sender, PaintEventArgs e) 
        {
            if (m_sgControl == null || m_sgControl.SheetList.Count == 0)
                return;


            #region 自动调整大小

            

            if (_autoSizeControl ) 
            {

                // Size is a struct, so this is a copy; the control changes only when the copy is
                // assigned back.
                Size size = this.Size;

                // Widens to at least one cell so that the column count below is never zero.
                if ( _graphicWidth + _graphicWidthDistance > size.Width)
                {
                    size.Width = _graphicWidth + _graphicWidthDistance;
                }

                //行数向上取整，最后一行不满时也要留出整行的高度
                int columns = size.Width / (_graphicWidth + _graphicWidthDistance);
                // With 7 sheets in a 160-pixel-wide control: 160 / 55 = 2 columns, (7 + 1) / 2 = 4
                // rows, and 4 * 75 = 300 pixels of content.
                int contentHeight = (m_sgControl.SheetList.Count + columns - 1) / columns * (_graphicHeight + _graphicHeightDistance + _textHeight);

                if (contentHeight > size.Height) 
                {
                    // Only grows, never shrinks, and adds one spacing as a bottom margin, so 300
                    // pixels of content against a shorter control gives a height of 305.
                    size.Height = contentHeight + _graphicHeightDistance;
                }

                // Assigning Size inside Paint raises Resize, whose handler invalidates, so the
                // control paints again at the new size.
                this.Size = size;

            }

            #endregion

            //每行显示的案列个数
            int number = Size.Width / (_graphicWidth + _graphicWidthDistance);
            // A control narrower than one cell fits no column; returning here avoids dividing by
            // zero in the layout below.
            if (number == 0) 
            {
                return;
            }

            m_sgControl.Display.Graphics = e.Graphics;



            Rectangle rect = m_sgControl.Display.ClientRect;
            SGClientDisplay dis = (SGClientDisplay)m_sgControl.Display;

            //绘制底图缩略图
            for (int i = 0; i < m_sgControl.SheetList.Count; i++) 
            {

                rect.Width = _graphicWidth;
                rect.Height = _graphicHeight;

                // Each sheet becomes the active sheet while it draws, so the last sheet is left
                // active once painting ends.
                m_sgControl.ActiveSheet = m_sgControl.SheetList[i];
                
                //计算底图的显示区域位置
                int x = (i % number) * (_graphicWidth + _graphicWidthDistance) + _graphicWidthDistance ;
                // With 2 columns, sheet 3 lands in column 1 and row 1, so x = 1 * 55 + 5 = 60 and
                // y = 1 * 75 + 5 = 80.
                int y = (i / number) *(_graphicHeight + _graphicHeightDistance  + _textHeight  ) + _graphicHeightDistance;

                rect.X = x;
                rect.Y = y;

                // Points the display at this cell so that the sheet's Refresh renders into the
                // thumbnail area.
                dis.SetClientRect( rect  );

                e.Graphics.DrawRectangle( Pens.Red , rect);
                
                //绘制
                m_sgControl.SheetList[i ].Refresh( m_sgControl.Display  );

                //图幅名
                rect.Height = _textHeight ;
                rect.Y = y +  _graphicHeight ;

                e.Graphics.DrawRectangle( Pens.Blue , rect );

                
                // A new brush is made for each sheet and disposed right after its name is drawn.
                SolidBrush textBrush = new SolidBrush( Color.Black);

                e.Graphics .DrawString (m_sgControl.SheetList[i].Name , Font , textBrush , rect);
                textBrush.Dispose();

                //当前选定图幅
                if ( i == _selectIndex ) 
                {
                    // The selection frame sits 3 pixels outside the thumbnail and the name strip
                    // on every side.
                    rect.Height = _graphicHeight + _textHeight + 6 ;
                    rect.Y = y - 3;
                    rect.X = rect.X - 3;
                    rect.Width = rect.Width + 6 ;

                    e.Graphics.DrawRectangle( Pens.Green , rect   );
                }

               
            }
            
            // Clearing it keeps the display from holding the paint event's Graphics after the
            // handler returns.
            m_sgControl.Display.Graphics = null;


        }
        #endregion 

        #region  Properties


        /// <summary>
        /// 缩略图宽度
        /// </summary>
        public int GraphicWidth 
        {
            set{_graphicWidth = value;}
            get{return _graphicWidth;}
        }

        /// <summary>
        /// 缩略图高度
        /// </summary>
        public int GraphicHeight 
        {
            set{_graphicHeight = value;}
            get{return _graphicHeight;}
        }

        /// <summary>
        /// 自动调整控件大小以显示全部的图元
        /// </summary>
        public bool AutoSizeControl 
        {
            set{_autoSizeControl = value;}
            get{return _autoSizeControl;}
        }
        #endregion 



        #region public methods


        /// <summary>
        /// 加载图元集
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool LoadGraphic(string filePath) 
        {
            // The path is remembered only when the load succeeds.
            bool result = m_sgControl.LoadGraphic( filePath );

            if ( result ) 
            {
                _fileName = filePath;
            }

            return result;
        }

        
        #endregion 



        #region Properties

        

        /// <summary>
        /// 图元集名称
        /// </summary>
        public string ContentName
        {
            set{_contentName = value;}
            get{return _contentName;}
        }

        /// <summary>
        /// 图元集文件路径
        /// </summary>
        public string FileName 
        {
            get{return _fileName;}
        }

        /// <summary>
        /// 当前选中索引
        /// </summary>
        public int SelectIndex 
        {
            get{return _selectIndex;}
            set{_selectIndex = value;}
        }

        #endregion 

        #region Events Handle


        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        private void SGGraphicContentTable_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Reverses the paint layout: a click at (70, 90) gives column 70 / 55 = 1 and row 90 /
            // 75 = 1, which is index 3 with 2 columns. Spacing is not subtracted, so the gap just
            // left of or above a cell counts toward that cell.
            int c = e.X / (_graphicWidth + _graphicWidthDistance);
            int r = e.Y / (_graphicHeight + _textHeight + _graphicHeightDistance );

            int columns = Size.Width / (_graphicWidth + _graphicWidthDistance);
            int index = r * columns + c;

            // c < columns rejects clicks in the leftover strip at the right edge. A click past the
            // last sheet leaves the selection unchanged.
            if ( c < columns && index < m_sgControl.SheetList.Count ) 
            {
                _selectIndex = index ;
                // Repaints so the green frame moves to the new cell.
                Invalidate();
            }
        }
        #endregion 


        #region Public Properties

        /// <summary>
        /// sgControl
        /// </summary>
        public global::SimpleGraphic.SGCore.ISGControl SGControl
        {
            get{return m_sgControl;}
        }

        /// <summary>
        /// 获得选中的图幅
        /// </summary>
        public ISGSheet SelectSheet 
        {
            get
            {
                if ( _selectIndex >= 0 && _selectIndex < m_sgControl.SheetList.Count )
                {
                    return m_sgControl.SheetList[_selectIndex] ;  
                }

                return null ;
            }
        }
        #endregion


        #region Events Handle

        /// <summary>
        /// 控件大小改变事件
        /// </summary>
        private void SGGraphicContentTable_Resize(object sender, System.EventArgs e)
        {
            // The column count depends on the width, so any resize repaints the whole grid.
            Invalidate();
        }


        #endregion 

        #region Component Designer generated code

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SGGraphicContentTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "SGGraphicContentTable";
            this.Size = new System.Drawing.Size(160, 314);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SGGraphicContentTable_MouseDown);
            this.Resize += new System.EventHandler(this.SGGraphicContentTable_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnControlPaint);
            this.ResumeLayout(false);
        }

        #endregion

    }
}

/*
 * Main window that ties the graphic control inside simpleGraphic to the property grid, the symbol
 * library table and an optional attribute editor window. Selection changes and element edits both
 * lead into RefreshSelection, which rebuilds the grid object for a single selected element and
 * tells an open editor window to reload. File commands get a path from AskFileName and pass it to
 * the control, the library table or a PNG writer. Edit, view and operation commands call the
 * control directly, then either repaint or reread the selection.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGOperate;
using GraphicSample.tool;
using WFControlEx.PropertySurport.SGElement;
using WFControlEx.PropertySurport.SGShape;

namespace GraphicSample
{
    /// <summary>
    /// 主窗口：图形控件、属性表和图元库
    /// </summary>
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Holds the one attribute editor window; menuAttribute_Click creates a window only while
        /// this is null, so it has to be reset through the FrmAttributeEditor property before a new
        /// window can open.
        /// </summary>
        private FrmAttributeEditor _frmAttributeEditor;

        public FrmMain()
        {
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// 打开着的属性编辑窗口，关闭时为null
        /// </summary>
        public FrmAttributeEditor FrmAttributeEditor
        {
            get { return this._frmAttributeEditor; }
            set { this._frmAttributeEditor = value; }
        }

        private ISGControl SGControl
        {
            // Most edit, export and view commands go through this control; opening a file,
            // repainting and setting the operation go through the simpleGraphic wrapper instead.
            get { return this.simpleGraphic.SimpleGraphicControl; }
        }

        #endregion

        #region 选中集

        private void simpleGraphic_SelectChange(object sender, SGSelectChangedEventArgs e)
        {
            this.RefreshSelection();
        }

        /// <summary>
        /// 图元修改、插入、删除后重新取得选中的图元，属性表和属性编辑窗口不再持有修改前或已删除的图元
        /// （撤消、成组等不引发这些事件的编辑之后也要重新取得）
        /// </summary>
        private void simpleGraphic_AfterUpdate(object sender, SGElementEditEventArgs e)
        {
            this.RefreshSelection();
        }

        private void RefreshSelection()
        {
            ISGElementCollection selectElements = this.SGControl.ActiveSheet.SelectContainer;
            // The grid gets a wrapper only when exactly one element is selected; with none or
            // several it gets null and shows nothing. A new wrapper is built on every call, so the
            // grid does not keep one bound to an earlier element.
            this.propertyGrid.SelectedObject = selectElements.Count == 1 ? this.NewPropertySurport(selectElements[0]) : null;
            if (this._frmAttributeEditor != null)
            {
                this._frmAttributeEditor.ReFreshDataGridElement();
            }
        }

        /// <summary>
        /// 按图元类型取得属性表显示的属性整理
        /// </summary>
        private object NewPropertySurport(ISGElement element)
        {
            // Picks a wrapper by element type so the grid shows that type's geometry fields;
            // circles use a factory method, and any type not listed falls back to the base
            // wrapper, which shows only the attribute set and label location.
            switch (element.Type)
            {
                case SGElementTypeEnum.elementPointSimpleType:
                    return new SGPointSimpleElementPropertySurport(this.SGControl, (ISGPointSimpleElement)element);
                case SGElementTypeEnum.elementImageType:
                    return new SGImageElementPropertySurport(this.SGControl, (ISGImageElement)element);
                case SGElementTypeEnum.elementPolyLineType:
                    return new SGPolylineElementPropertySurport(this.SGControl, (ISGPolylineElement)element);
                case SGElementTypeEnum.elementArcRectangleType:
                    return new SGRectangleElementPropertySurport(this.SGControl, (ISGArcRectangleElement)element);
                case SGElementTypeEnum.elementEllipseType:
                    return new SGEllipseElementPropertySurport(this.SGControl, (ISGEllipseElement)element);
                case SGElementTypeEnum.elementCircleType:
                    return SGCirclePropertySurport.NewInstance(this.SGControl, element);
                default:
                    return new SGElementPropertySurport(this.SGControl, element);
            }
        }

        #endregion

        #region 文件

        private string AskFileName(FileDialog dialog, string filter)
        {
            dialog.Filter = filter;
            // Returns the chosen path, or null when the dialog closes without OK; the dialog is
            // disposed here, so each caller passes a new one and must not use it afterwards.
            string fileName = dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            dialog.Dispose();
            return fileName;
        }

        private void menuOpen_Click(object sender, EventArgs e)
        {
            string fileName = this.AskFileName(new OpenFileDialog(), "简单图 (*.xml)|*.xml|所有文件 (*.*)|*.*");
            // A cancelled dialog skips loading and a failed load shows a message; in every case
            // the view is repainted and the selection reread, so the grid follows whatever the
            // sheet now holds.
            if (fileName != null && !this.simpleGraphic.Load(fileName))
            {
                MessageBox.Show("文件打开失败!");
            }
            this.simpleGraphic.Refresh();
            this.RefreshSelection();
        }

        private void menuSave_Click(object sender, EventArgs e)
        {
            string fileName = this.AskFileName(new SaveFileDialog(), "简单图 (*.xml)|*.xml");
            if (fileName != null)
            {
                this.SGControl.SaveGraphic(fileName);
            }
        }

        private void menuExportSVG_Click(object sender, EventArgs e)
        {
            string fileName = this.AskFileName(new SaveFileDialog(), "SVG (*.svg)|*.svg");
            if (fileName != null)
            {
                // Passes the control's current client rectangle and extent along with the path.
                this.SGControl.ExportSVG(fileName, this.SGControl.ClientRect, this.SGControl.Extent);
            }
        }

        private void menuExportImage_Click(object sender, EventArgs e)
        {
            string fileName = this.AskFileName(new SaveFileDialog(), "PNG (*.png)|*.png");
            if (fileName != null)
            {
                // The bitmap uses the wrapper's pixel width and height and is disposed once it has
                // been saved as PNG.
                using (Image image = this.SGControl.Export(this.simpleGraphic.Width, this.simpleGraphic.Height))
                {
                    image.Save(fileName, ImageFormat.Png);
                }
            }
        }

        private void menuOpenContent_Click(object sender, EventArgs e)
        {
            string fileName = this.AskFileName(new OpenFileDialog(), "图元库 (*.xml)|*.xml|所有文件 (*.*)|*.*");
            // Same steps as opening a graphic, but the file is loaded into the symbol library
            // table.
            if (fileName != null && !this.contentTable.LoadGraphic(fileName))
            {
                MessageBox.Show("文件打开失败!");
            }
            this.contentTable.Refresh();
        }

        private void menuInsertSymbol_Click(object sender, EventArgs e)
        {
            // Inserts the library entry at the table's selected index, read from the library's own
            // file, into the active sheet; a false result is reported as no symbol having been
            // selected.
            if (!this.SGControl.ActiveSheet.LoadElementsFromXml(this.contentTable.FileName, this.contentTable.SelectIndex))
            {
                MessageBox.Show("请先在图元库中选中一个图元!");
            }
            this.simpleGraphic.Refresh();
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region 编辑

        private void menuUndo_Click(object sender, EventArgs e)
        {
            this.SGControl.Undo();
            this.RefreshSelection();
        }

        private void menuRedo_Click(object sender, EventArgs e)
        {
            this.SGControl.Redo();
            this.RefreshSelection();
        }

        private void menuCopy_Click(object sender, EventArgs e)
        {
            this.SGControl.Copy();
        }

        private void menuCut_Click(object sender, EventArgs e)
        {
            this.SGControl.Cut();
        }

        private void menuPaste_Click(object sender, EventArgs e)
        {
            this.SGControl.Paste();
        }

        private void menuDelete_Click(object sender, EventArgs e)
        {
            // Deletes the whole current selection in one call; the view is repainted, but the
            // selection is not reread here.
            this.SGControl.ActiveSheet.DeleteElement(this.SGControl.ActiveSheet.SelectContainer);
            this.simpleGraphic.Refresh();
        }

        private void menuSelectAll_Click(object sender, EventArgs e)
        {
            this.SGControl.ActiveSheet.SelectAllElements();
            this.simpleGraphic.Refresh();
        }

        private void menuSelectConvert_Click(object sender, EventArgs e)
        {
            this.SGControl.ActiveSheet.SelectConvertElements();
            this.simpleGraphic.Refresh();
        }

        private void menuGroup_Click(object sender, EventArgs e)
        {
            this.SGControl.SelectElementsToGroupElement();
            this.RefreshSelection();
        }

        private void menuUngroup_Click(object sender, EventArgs e)
        {
            this.SGControl.SelectGroupElementToElements();
            this.RefreshSelection();
        }

        private void menuRotateLeft_Click(object sender, EventArgs e)
        {
            // Angles are in radians, so Math.PI / 2 is a quarter turn (90 degrees); the right
            // rotation below uses the same step.
            this.SGControl.RotateLeft(Math.PI / 2);
        }

        private void menuRotateRight_Click(object sender, EventArgs e)
        {
            this.SGControl.RotateRight(Math.PI / 2);
        }

        /// <summary>
        /// 对齐选中的图元，没有选中时不做
        /// </summary>
        private void Align(Action<ISGElementCollection> align)
        {
            ISGElementCollection selectElements = this.SGControl.ActiveSheet.SelectContainer;
            // Each align menu handler below passes one of the control's align methods as a
            // method-group delegate, so all six alignments share this check.
            if (selectElements.Count > 0)
            {
                align(selectElements);
            }
        }

        private void menuAlignXLeft_Click(object sender, EventArgs e)
        {
            this.Align(this.SGControl.AlignXLeft);
        }

        private void menuAlignXMiddle_Click(object sender, EventArgs e)
        {
            this.Align(this.SGControl.AlignXMiddle);
        }

        private void menuAlignXRight_Click(object sender, EventArgs e)
        {
            this.Align(this.SGControl.AlignXRight);
        }

        private void menuAlignYTop_Click(object sender, EventArgs e)
        {
            this.Align(this.SGControl.AlignYTop);
        }

        private void menuAlignYMiddle_Click(object sender, EventArgs e)
        {
            this.Align(this.SGControl.AlignYMiddle);
        }

        private void menuAlignYBottom_Click(object sender, EventArgs e)
        {
            this.Align(this.SGControl.AlignYBottom);
        }

        private void menuMoveUp_Click(object sender, EventArgs e)
        {
            // Changing the drawing order only repaints; the selection is not reread.
            this.SGControl.MoveUp();
            this.simpleGraphic.Refresh();
        }

        private void menuMoveDown_Click(object sender, EventArgs e)
        {
            this.SGControl.MoveDown();
            this.simpleGraphic.Refresh();
        }

        private void menuMoveTop_Click(object sender, EventArgs e)
        {
            this.SGControl.MoveTop();
            this.simpleGraphic.Refresh();
        }

        private void menuMoveBottom_Click(object sender, EventArgs e)
        {
            this.SGControl.MoveBottom();
            this.simpleGraphic.Refresh();
        }

        private void menuAttribute_Click(object sender, EventArgs e)
        {
            // Only one editor window exists at a time. The first click creates it and shows it
            // owned by this form, and later clicks only bring it to the front.
            if (this._frmAttributeEditor == null)
            {
                this._frmAttributeEditor = new FrmAttributeEditor(this, this.SGControl);
                this._frmAttributeEditor.Show(this);
            }
            this._frmAttributeEditor.Activate();
        }

        #endregion

        #region 操作

        private void menuOperation_Click(object sender, EventArgs e)
        {
            // Each operation menu item stores an SGOperation member name in its Tag. Enum.Parse
            // turns that text into the enum value and throws ArgumentException when the text
            // matches no member name.
            string operation = (string)((ToolStripItem)sender).Tag;
            this.simpleGraphic.SetOperation((SGOperation)Enum.Parse(typeof(SGOperation), operation));
        }

        #endregion

        #region 视图

        private void menuZoomFullMap_Click(object sender, EventArgs e)
        {
            this.SGControl.ZoomFullMap();
        }

        private void menuShowGrid_Click(object sender, EventArgs e)
        {
            // Reads the item's Checked state as it stands when Click runs; grid display and
            // snapping are set without an explicit repaint, unlike axes and scale below.
            this.SGControl.ShowGrid = this.menuShowGrid.Checked;
        }

        private void menuSnapGrid_Click(object sender, EventArgs e)
        {
            this.SGControl.SnapGrid = this.menuSnapGrid.Checked;
        }

        private void menuShowAxes_Click(object sender, EventArgs e)
        {
            this.SGControl.ShowAxes = this.menuShowAxes.Checked;
            this.simpleGraphic.Refresh();
        }

        private void menuShowScale_Click(object sender, EventArgs e)
        {
            this.SGControl.ShowScale = this.menuShowScale.Checked;
            this.simpleGraphic.Refresh();
        }

        #endregion
    }
}

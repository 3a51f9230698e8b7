/*
 * Shows the attributes of the one selected element of a graphic control's active sheet in three
 * grids and lets the user add, edit or delete them through a separate dialog. Load builds the two
 * columns of each grid and then reads the selection. The element's custom key/value attributes
 * fill the first tab, properties read by reflection from the element interfaces fill the second,
 * and the SVG support interface's properties fill the third. The button handlers open
 * FrmTextAttributeEditor with the current tab index and a name/value pair, and after OK they
 * re-read the selection so the grids match the element again. Closing the form clears the owner's
 * reference to it and drops the control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGSVGSurport;
using SimpleGraphic.SGUtil;

using System.Reflection;
using System.Drawing;

namespace GraphicSample.tool
{
    public partial class FrmAttributeEditor : Form
    {
        /// <summary>
        /// Owner window, set by the two-argument constructor and used only when this form closes.
        /// </summary>
        private FrmMain _frmParent;
        /// <summary>
        /// Element whose attributes are listed; it changes only when the selection holds exactly
        /// one element, so the buttons act on the last single selection shown.
        /// </summary>
        private ISGElement _element;
        /// <summary>
        /// Graphic control whose active sheet supplies the selection; it can also be replaced
        /// through SGControl and is set to null on closing.
        /// </summary>
        private ISGControl _sgcontrol = null;
        public FrmAttributeEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The control must be set before Load runs, because the refresh at load time reads its
        /// ActiveSheet.
        /// </summary>
        public FrmAttributeEditor(FrmMain frmParent, ISGControl control)
        {
            _frmParent = frmParent;
            _sgcontrol = control;
            InitializeComponent();
        }

        /// <summary>
        /// The columns have to exist before the refresh, which writes cells by column index 0
        /// (name) and 1 (value).
        /// </summary>
        private void FrmAttributeEditor_Load(object sender, EventArgs e)
        {
            this.InitDataGridView(this.dataGridViewOuterAttributes);

            this.InitDataGridView(this.dataGridViewInnerAttributes);

            this.InitDataGridView(this.dataGridViewSVGAttributes);

            this.ReFreshDataGridElement();
        }

        /// <summary>
        /// Builds the same layout for each grid: a grey name column at index 0 and a white value
        /// column at index 1. Clearing first keeps a repeated call from stacking extra columns.
        /// </summary>
        private void InitDataGridView(DataGridView view)
        {
            view.Columns.Clear();
            DataGridViewColumn column = new DataGridViewColumn();
            // Parent is the tab page; integer division on a 170-pixel page gives 80 here and 85
            // for the value column, which leaves a small gap at the right edge.
            column.Width = view.Parent.Width / 2 - 5;
            column.HeaderText = "属性名称";
            column.Name = "属性名称";
            column.DataPropertyName = "Key";
            DataGridViewCell cell = new DataGridViewTextBoxCell();
            cell.Style.BackColor = Color.Gray;
            column.CellTemplate = cell;
            view.Columns.Add(column);
            column = new DataGridViewColumn();
            column.HeaderText = "属性值";
            column.Name = "属性值";
            column.Width = view.Parent.Width / 2;
            column.DataPropertyName = "Value";
            cell = new DataGridViewTextBoxCell();
            cell.Style.BackColor = Color.White;
            column.CellTemplate = cell;
            view.Columns.Add(column);
            view.RowHeadersVisible = false;
            view.MultiSelect = false;
            view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // This overrides the designer's EditOnEnter setting, so no cell can be typed into;
            // every change has to go through the dialog opened by the buttons.
            view.EditMode = DataGridViewEditMode.EditProgrammatically;
        }

        /// <summary>
        /// With zero or several selected elements nothing is changed, and _element and the grids
        /// keep their earlier content. For example, selecting two shapes after one leaves the first
        /// shape's values on screen.
        /// </summary>
        public void ReFreshDataGridElement()
        {
            ISGElementCollection selectElements = this._sgcontrol.ActiveSheet.SelectContainer;
            if (selectElements.Count == 1)
            {
                this._element = selectElements[0];
                this.ReFreshDataGridList(this._element);
            }
        }

        /// <summary>
        /// All three grids are emptied first, so a null element leaves them blank rather than
        /// showing stale rows.
        /// </summary>
        private void ReFreshDataGridList(ISGElement element)
        {
            this.dataGridViewOuterAttributes.Rows.Clear();
            this.dataGridViewSVGAttributes.Rows.Clear();
            this.dataGridViewInnerAttributes.Rows.Clear();
            if (element == null)
                return;

            int index;
            // Rows.Add(count) appends that many empty rows; because the grid was just cleared,
            // they sit at indices 0 to AttrCount-1 and can be filled by the loop index.
            if (element.AttrCount != 0)
            {
                this.dataGridViewOuterAttributes.Rows.Add(element.AttrCount);
                for (int i = 0; i < element.AttrCount; i++)
                {
                    this.dataGridViewOuterAttributes[0, i].Value = element.Attributes[i].Key;
                    this.dataGridViewOuterAttributes[1, i].Value = element.Attributes[i].Value;
                }
                this.dataGridViewOuterAttributes.Refresh();
            }

            // Each property declared on the SVG support interface becomes one row. Rows.Add(1)
            // returns the index of the new row, which is then used to address its two cells.
            if (this._element is ISGSVGElementSurport)
            {
                Type svgType = typeof(ISGSVGElementSurport);
                PropertyInfo[] svgprops = svgType.GetProperties();
                foreach (PropertyInfo p in svgprops)
                {
                    index = this.dataGridViewSVGAttributes.Rows.Add(1);
                    this.dataGridViewSVGAttributes[0, index].Value = p.Name;
                    this.dataGridViewSVGAttributes[1, index].Value = p.GetValue(element, null).ToString();
                }
            }

            // The type code picks which extra interface's properties follow the common ones in the
            // same inner grid.
            SGElementTypeEnum selementType = this._element.Type;
            {
                // GetProperties on an interface type returns only the members declared on that
                // interface, so this lists the common element properties and not those of the
                // specific shape interfaces.
                Type elementType = typeof(ISGElement);
                PropertyInfo[] elementprops = elementType.GetProperties();
                foreach (PropertyInfo p in elementprops)
                {
                    // Indexers show up through reflection under names such as "Item" and need
                    // index arguments, so calling GetValue with null would not work for them. They
                    // are skipped by name.
                    if (p.Name == "this")
                        continue;
                    if (p.Name == "Item")
                        continue;
                    index = this.dataGridViewInnerAttributes.Rows.Add(1);
                    this.dataGridViewInnerAttributes[0, index].Value = p.Name;
                    this.dataGridViewInnerAttributes[1, index].Value = p.GetValue(element, null).ToString();
                }
                {
                    // Each case lists the properties of the interface that matches the element's
                    // type and appends them below the common rows. Type codes not listed add
                    // nothing further.
                    Type innertype;
                    //增加内部属性
                    switch (selementType)
                    {
                        // Point elements.
                        case SGElementTypeEnum.elementPointSimpleType:
                            {
                                innertype = typeof(ISGPointSimpleElement);
                                PropertyInfo[] iconprops = innertype.GetProperties();
                                foreach (PropertyInfo p in iconprops)
                                {
                                    index = this.dataGridViewInnerAttributes.Rows.Add(1);
                                    this.dataGridViewInnerAttributes[0, index].Value = p.Name;
                                    this.dataGridViewInnerAttributes[1, index].Value = p.GetValue(element, null).ToString();
                                }
                            }
                            break;
                        // Image elements.
                        case SGElementTypeEnum.elementImageType:
                            innertype = typeof(ISGImageElement);
                            {
                                PropertyInfo[] imgprops = innertype.GetProperties();
                                foreach (PropertyInfo p in imgprops)
                                {

                                    index = this.dataGridViewInnerAttributes.Rows.Add(1);
                                    this.dataGridViewInnerAttributes[0, index].Value = p.Name;
                                    this.dataGridViewInnerAttributes[1, index].Value = p.GetValue(element, null).ToString();
                                }
                            }
                            break;

                        // Polyline elements.
                        case SGElementTypeEnum.elementPolyLineType:
                            {
                                innertype = typeof(ISGPolylineElement);
                                PropertyInfo[] polyprops = innertype.GetProperties();

                                foreach (PropertyInfo p in polyprops)
                                {
                                    index = this.dataGridViewInnerAttributes.Rows.Add(1);
                                    this.dataGridViewInnerAttributes[0, index].Value = p.Name;
                                    this.dataGridViewInnerAttributes[1, index].Value = p.GetValue(element, null).ToString();
                                }
                            }
                            break;
                        // Polygon elements.
                        case SGElementTypeEnum.elementPolygonType:
                            {
                                innertype = typeof(ISGPolygonElement);
                                PropertyInfo[] polyprops = innertype.GetProperties();
                                foreach (PropertyInfo p in polyprops)
                                {
                                    index = this.dataGridViewInnerAttributes.Rows.Add(1);
                                    this.dataGridViewInnerAttributes[0, index].Value = p.Name;
                                    this.dataGridViewInnerAttributes[1, index].Value = p.GetValue(element, null).ToString();
                                }
                            }
                            break;

                        // Elements with rounded rectangle corners.
                        case SGElementTypeEnum.elementArcRectangleType:
                            {
                                innertype = typeof(ISGArcRectangleElement);
                                PropertyInfo[] arcprops = innertype.GetProperties();
                                foreach (PropertyInfo p in arcprops)
                                {
                                    index = this.dataGridViewInnerAttributes.Rows.Add(1);
                                    this.dataGridViewInnerAttributes[0, index].Value = p.Name;
                                    this.dataGridViewInnerAttributes[1, index].Value = p.GetValue(element, null).ToString();
                                }
                            }
                            break;
                        // Text elements.
                        case SGElementTypeEnum.elementTextType:
                            {
                                innertype = typeof(ISGTextElement);
                                PropertyInfo[] textprops = innertype.GetProperties();
                                foreach (PropertyInfo p in textprops)
                                {
                                    index = this.dataGridViewInnerAttributes.Rows.Add(1);
                                    this.dataGridViewInnerAttributes[0, index].Value = p.Name;
                                    this.dataGridViewInnerAttributes[1, index].Value = p.GetValue(element, null).ToString();
                                }
                            }
                            break;
                        // Group elements.
                        case SGElementTypeEnum.elementGroupType:
                            {
                                innertype = typeof(ISGGroupElement);
                                PropertyInfo[] gprops = innertype.GetProperties();
                                foreach (PropertyInfo p in gprops)
                                {
                                    index = this.dataGridViewInnerAttributes.Rows.Add(1);
                                    this.dataGridViewInnerAttributes[0, index].Value = p.Name;
                                    this.dataGridViewInnerAttributes[1, index].Value = p.GetValue(element, null).ToString();
                                }
                            }
                            break;
                        // Circle elements.
                        case SGElementTypeEnum.elementCircleType:
                            {
                                innertype = typeof(ISGCircleElement);
                                PropertyInfo[] gprops = innertype.GetProperties();
                                foreach (PropertyInfo p in gprops)
                                {
                                    index = this.dataGridViewInnerAttributes.Rows.Add(1);
                                    this.dataGridViewInnerAttributes[0, index].Value = p.Name;
                                    this.dataGridViewInnerAttributes[1, index].Value = p.GetValue(element, null).ToString();
                                }
                            }
                            break;
                        // Ellipse elements.
                        case SGElementTypeEnum.elementEllipseType:
                            {
                                innertype = typeof(ISGEllipseElement);
                                PropertyInfo[] gprops = innertype.GetProperties();
                                foreach (PropertyInfo p in gprops)
                                {
                                    index = this.dataGridViewInnerAttributes.Rows.Add(1);
                                    this.dataGridViewInnerAttributes[0, index].Value = p.Name;
                                    this.dataGridViewInnerAttributes[1, index].Value = p.GetValue(element, null).ToString();
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 图形控件
        /// </summary>
        public ISGControl SGControl
        {
            // Setting a new control does not refresh the grids; ReFreshDataGridElement has to be
            // called to show its selection.
            get { return this._sgcontrol; }
            set { this._sgcontrol = value; }
        }

        /// <summary>
        /// Sets the owner's FrmAttributeEditor property to null, so the owner no longer refers to
        /// the form that is closing.
        /// </summary>
        private void FrmAttributeEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            this._frmParent.FrmAttributeEditor = null;
            this._sgcontrol = null;
        }

        /// <summary>
        /// Only the first tab, the custom attributes, accepts new entries. The dialog opens with
        /// placeholder name and value strings.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (this._element == null)
                return;

            if (this.tabControl1.SelectedIndex != 0)
            {
                MessageBox.Show("只能增加自定义属性");
                return;
            }
            // The fourth argument is true exactly when tab 0 is active, which is always the case
            // once the check above has passed.
            FrmTextAttributeEditor frmEdit = new FrmTextAttributeEditor(this._sgcontrol, this._element,
                this.tabControl1.SelectedIndex, this.tabControl1.SelectedIndex == 0, "新属性", "新属性值");
            // A refresh after OK re-reads the sheet's selection, so the grid shows whatever the
            // dialog stored on the element.
            if (frmEdit.ShowDialog() == DialogResult.OK)
            {
                this.ReFreshDataGridElement();
            }
        }

        /// <summary>
        /// For each tab a row has to be selected; its name and value cells are passed to the dialog
        /// as the starting text. MultiSelect is off, so one row is the most that can be selected.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (this._element == null)
                return;

            FrmTextAttributeEditor frmEdit = null;
            switch (this.tabControl1.SelectedIndex)
            {
                case 0://外部属性
                    // With no selected row, SelectedRows[0] would throw, so the count is checked
                    // before the row is read.
                    if (this.dataGridViewOuterAttributes.SelectedRows.Count != 1)
                    {
                        MessageBox.Show("必须选中一行数据!");
                        return;
                    }
                    DataGridViewRow row1 = this.dataGridViewOuterAttributes.SelectedRows[0];
                    frmEdit = new FrmTextAttributeEditor(_sgcontrol, _element, this.tabControl1.SelectedIndex,
                        this.tabControl1.SelectedIndex == 0, row1.Cells[0].Value.ToString(),
                        row1.Cells[1].Value.ToString());
                    break;
                case 1:
                    if (this.dataGridViewInnerAttributes.SelectedRows.Count != -1)
                    {
                        MessageBox.Show("现在暂时不让修改内部属性");
                        return;
                    }

                    if (this.dataGridViewInnerAttributes.SelectedRows.Count != 1)
                    {
                        MessageBox.Show("必须选中一行,且只能选中一行数据!");
                        return;
                    }
                    DataGridViewRow row2 = this.dataGridViewInnerAttributes.SelectedRows[0];
                    frmEdit = new FrmTextAttributeEditor(_sgcontrol, _element, this.tabControl1.SelectedIndex,
                        this.tabControl1.SelectedIndex == 0, row2.Cells[0].Value.ToString(),
                        row2.Cells[1].Value.ToString());
                    break;
                case 2:
                    // The SVG tab passes false as the fourth argument, so the dialog receives both
                    // the tab index and the fact that this is not a custom attribute.
                    if (this.dataGridViewSVGAttributes.SelectedRows.Count != 1)
                    {
                        MessageBox.Show("必须选中一行,且只能选中一行数据!");
                        return;
                    }
                    DataGridViewRow row = this.dataGridViewSVGAttributes.SelectedRows[0];
                    frmEdit = new FrmTextAttributeEditor(_sgcontrol, _element, this.tabControl1.SelectedIndex,
                        this.tabControl1.SelectedIndex == 0, row.Cells[0].Value.ToString(),
                        row.Cells[1].Value.ToString());
                    break;
                default:
                    return;
            }
            // frmEdit is never null at this point, because every case either builds the dialog or
            // returns.
            if (frmEdit.ShowDialog() == DialogResult.OK)
            {
                this.ReFreshDataGridElement();
                // After an edit on the inner tab, the control is repainted as well, since those
                // properties can change how the element is drawn.
                if (this.tabControl1.SelectedIndex == 1)
                    this._sgcontrol.Refresh();
            }
        }

        /// <summary>
        /// Only custom attributes on the first tab can be deleted. Each one is removed from the
        /// element by its name and its row is removed from the grid, so the screen stays in step
        /// without a full refresh.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this._element == null)
                return;

            switch (this.tabControl1.SelectedIndex)
            {
                case 0:
                    foreach (DataGridViewRow row in this.dataGridViewOuterAttributes.SelectedRows)
                    {
                        this._element.Attributes.Remove(row.Cells[0].Value.ToString());
                        this.dataGridViewOuterAttributes.Rows.Remove(row);
                    }
                    break;
                case 1:
                    // Inner properties cannot be deleted, and returning here also skips the sheet
                    // notification at the end.
                    return;
                case 2:
                    //SVG属性只读
                    return;
                default:
                    return;
            }
            // The sheet is told once, after the loop, that the element changed. This also happens
            // when no row was selected and nothing was removed.
            this._sgcontrol.ActiveSheet.ModifyElement(this._element);
        }
    }
}

/*
 * Edits one name and value pair of an element, either as a free attribute or as an SVG property,
 * and writes it back when OK is pressed. The constructor keeps the control, element, page index
 * and original name. btnOK_Click checks the name, applies the change according to the page index,
 * calls ModifyElement on the active sheet and sets DialogResult to OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGSVGSurport;
using SimpleGraphic.SGUtil;

namespace GraphicSample.tool
{
    /// <summary>
    /// 单个属性（名称、值）的编辑窗口
    /// </summary>
    public partial class FrmTextAttributeEditor : Form
    {
        private ISGControl _sgcontrol;
        private ISGElement _element;
        private int _tabIndex;
        private string _key;

        public FrmTextAttributeEditor()
        {
            InitializeComponent();
        }

        /// <param name="tabIndex">属性页：0 自定义属性，2 SVG属性</param>
        /// <param name="isOuter">是否自定义属性（只有自定义属性可以改名）</param>
        public FrmTextAttributeEditor(ISGControl control, ISGElement element, int tabIndex, bool isOuter, string key, string value)
        {
            _sgcontrol = control;
            _element = element;
            _tabIndex = tabIndex;
            _key = key;
            InitializeComponent();
            this.txtKey.Text = key;
            // The name box is editable only when the caller passes isOuter as true; otherwise only
            // the value can change.
            this.txtKey.ReadOnly = !isOuter;
            this.txtValue.Text = value;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Spaces at either end are trimmed before the check, so a name made only of spaces is
            // rejected and the window stays open.
            string key = this.txtKey.Text.Trim();
            if (key == "")
            {
                MessageBox.Show("属性名称不能为空!");
                return;
            }
            switch (this._tabIndex)
            {
                case 0://外部属性
                    // A rename is done as remove then add: the old key is removed only when the
                    // name has changed, and the new pair is then added.
                    if (key != this._key)
                    {
                        this._element.Attributes.Remove(this._key);
                    }
                    this._element.Attributes.Add(new SGKeyValue(key, this.txtValue.Text));
                    break;
                case 2://SVG属性
                    // The name is looked up as a property of the ISGSVGElementSurport interface,
                    // and the text is converted to that property's type, e.g. "2.5" becomes 2.5
                    // for a double. Text that will not convert shows a message and keeps the
                    // window open.
                    PropertyInfo p = typeof(ISGSVGElementSurport).GetProperty(key);
                    try
                    {
                        p.SetValue(this._element, Convert.ChangeType(this.txtValue.Text, p.PropertyType), null);
                    }
                    catch (FormatException)
                    {
                        MessageBox.Show("属性值格式不正确!");
                        return;
                    }
                    break;
            }
            // Reached for every page index, including ones the switch does not handle, so the
            // sheet is notified even when nothing was written.
            this._sgcontrol.ActiveSheet.ModifyElement(this._element);
            this.DialogResult = DialogResult.OK;
        }
    }
}

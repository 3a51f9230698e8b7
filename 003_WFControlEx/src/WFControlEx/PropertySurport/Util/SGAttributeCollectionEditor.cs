/*
 * Edits an element's key/value attributes through the standard collection dialog. EditValue
 * remembers the SGAttributeCollectionPropertySurport being edited, and CreateCollectionForm hooks
 * FormClosed so that, when the dialog is accepted, the element's attribute collection is cleared
 * and refilled from the edited entries and the sheet and control are updated. New entries are
 * SGKeyValuePropertySurport objects, and each is listed as key:value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using SimpleGraphic.SGUtil;

namespace WFControlEx.PropertySurport.Util
{
    /// <summary>
    /// 集合类型编辑器
    /// </summary>
    public class SGAttributeCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// Set by EditValue before the dialog is shown and used by form_FormClosed to reach the
        /// element and control.
        /// </summary>
        private SGAttributeCollectionPropertySurport _editValue;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SGAttributeCollectionEditor(Type type) : base(type)
        {
        }

        /// <summary>
        /// 数组是否支持多实例
        /// </summary>
        protected override bool CanSelectMultipleInstances()
        {
            return false;
        }

        protected override Type[] CreateNewItemTypes()
        {
            return new Type[] { typeof(SGKeyValuePropertySurport) };
        }

        protected override string GetDisplayText(object value)
        {
            SGKeyValuePropertySurport pSurport = value as SGKeyValuePropertySurport;
            if (pSurport != null)
            {
                // A key "w" with value "5", for example, is listed as "w:5".
                return pSurport.Key + ":" + pSurport.Value;
            }
            return base.GetDisplayText(value);
        }

        /// <summary>
        /// 创建一个集合窗体
        /// </summary>
        protected override CollectionForm CreateCollectionForm()
        {
            CollectionForm form = base.CreateCollectionForm();
            form.FormClosed += new FormClosedEventHandler(form_FormClosed);
            return form;
        }

        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            CollectionForm collectionForm = sender as CollectionForm;
            // Anything but Cancel writes back; there is no minimum count, so an emptied list
            // leaves the element with no attributes.
            if (collectionForm.DialogResult != DialogResult.Cancel)
            {
                SimpleGraphic.SGUtil.ISGAttributeCollection attributes = _editValue.Element.Attributes;
                attributes.Clear();
                for (int i = 0; i < _editValue.Count; i++)
                {
                    // Each entry is copied into a new SGKeyValue in list order.
                    attributes.Add(new SGKeyValue(_editValue[i].Key, _editValue[i].Value));
                }
                _editValue.SGControl.ActiveSheet.ModifyElement(_editValue.Element);
                _editValue.SGControl.Refresh();
            }
            else
            {
                SimpleGraphic.SGElement.ISGElementCollection elements = _editValue.SGControl.ActiveSheet.Elements;
                int nIndex = elements.IndexOf(_editValue.Element);
                _editValue.Element.Attributes = elements[nIndex].Attributes;
            }
        }

        /// <summary>
        /// 编辑某值 
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A value of any other type leaves the field null.
            _editValue = value as SGAttributeCollectionPropertySurport;
            return base.EditValue(context, provider, value);
        }
    }
}

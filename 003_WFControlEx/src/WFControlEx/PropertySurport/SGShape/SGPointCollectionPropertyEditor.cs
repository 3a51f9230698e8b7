//-------------------------------------------------------------------------------------------------
// SGPointCollectionPropertyEditor.cs
//-------------------------------------------------------------------------------------------------
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using SimpleGraphic.SGShape;

using WFControlEx.PropertySurport.SGShape;

namespace WFControlEx.PropertySurport.SGShape
{
    /// <summary>
    /// 点集合编辑器
    /// </summary>
    public class SGPointCollectionPropertyEditor : CollectionEditor
    {
        #region 构造函数

        /// <summary>
        /// The collection being edited, captured by EditValue before the dialog opens and read
        /// again when it closes.
        /// </summary>
        private SGPointCollectionPropertySurport _editValue;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SGPointCollectionPropertyEditor(Type type) : base(type)
        {
        }

        /// <summary>
        /// 数组是否支持多实例
        /// </summary>
        protected override bool CanSelectMultipleInstances()
        {
            return false;
        }

        /// <summary>
        /// The dialog's add button creates point wrappers only.
        /// </summary>
        protected override Type[] CreateNewItemTypes()
        {
            return new Type[] { typeof(SGPointPropertySurport) };
        }

        /// <summary>
        /// A point is listed as X:Y, so a point at 3 and 4 appears as "3:4"; other items fall back
        /// to the base text.
        /// </summary>
        protected override string GetDisplayText(object value)
        {
            SGPointPropertySurport pointSurport = value as SGPointPropertySurport;
            if (pointSurport != null)
            {
                return pointSurport.X + ":" + pointSurport.Y;
            }
            return base.GetDisplayText(value);
        }

        /// <summary>
        /// 创建一个集合窗体
        /// </summary>
        protected override CollectionForm CreateCollectionForm()
        {
            CollectionForm form = base.CreateCollectionForm();
            // Hooking FormClosed lets the edited list be written back to the element once the
            // dialog ends.
            form.FormClosed += new FormClosedEventHandler(form_FormClosed);
            return form;
        }

        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            CollectionForm collectionForm = sender as CollectionForm;
            // Any dialog result other than Cancel counts as accepted.
            if (collectionForm.DialogResult != DialogResult.Cancel)
            {
                SimpleGraphic.SGShape.ISGPointCollection points = (ISGPointCollection)(_editValue.Element.Geometry);
                // Fewer than two points shows a message and returns before the geometry is
                // cleared, so the element keeps its previous points.
                if (_editValue.Count < 2)
                {
                    MessageBox.Show("数量小于2，更新不生效!");
                    return;
                }
                // The element's points are cleared and rebuilt from the edited list in order; an
                // edited list of three points, for example, gives one Clear and three AddPoint
                // calls.
                points.Clear();
                for (int i = 0; i < _editValue.Count; i++)
                {
                    points.AddPoint(-1, new SimpleGraphic.SGShape.SGPoint(_editValue[i].X, _editValue[i].Y));
                }
                _editValue.SGControl.ActiveSheet.ModifyElement(_editValue.Element);
                _editValue.SGControl.Refresh();
            }
            else
            {
                // On cancel, the element's position in the active sheet's element list is found
                // and its Geometry is assigned from the entry at that position.
                SimpleGraphic.SGElement.ISGElementCollection elements = _editValue.SGControl.ActiveSheet.Elements;
                int nIndex = elements.IndexOf(_editValue.Element);
                _editValue.Element.Geometry = elements[nIndex].Geometry;
            }
        }

        /// <summary>
        /// 编辑某值 
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Stored before calling the base so form_FormClosed can reach the control and element;
            // a value of another type leaves the field null.
            _editValue = value as SGPointCollectionPropertySurport;
            return base.EditValue(context, provider, value);
        }

        #endregion
    }
}

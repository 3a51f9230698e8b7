/*
 * A plain collection of key/value wrappers that also carries the control and element they belong
 * to, so SGAttributeCollectionEditor can write the edited entries back and refresh the view. The
 * base constructor wraps the given list, and the overridden insert, remove, set and clear pass
 * straight to the base with no limit on size.
 */
using System.Collections.Generic;

using SimpleGraphic.SGUtil;

namespace WFControlEx.PropertySurport.Util
{
    public class SGAttributeCollectionPropertySurport : System.Collections.ObjectModel.Collection<SGKeyValuePropertySurport>
    {
        #region 字段

        private SimpleGraphic.SGCore.ISGControl _control;
        private SimpleGraphic.SGElement.ISGElement _element;

        #endregion

        #region 初始化

        /// <summary>
        /// Control and element are stored as given; nothing here checks them for null.
        /// </summary>
        public SGAttributeCollectionPropertySurport(SimpleGraphic.SGCore.ISGControl control, SimpleGraphic.SGElement.ISGElement element, IList<SGKeyValuePropertySurport> inits)
            : base(inits)
        {
            _control = control;
            _element = element;
        }

        #endregion

        #region 属性

        public SimpleGraphic.SGCore.ISGControl SGControl { get { return _control; } }

        public SimpleGraphic.SGElement.ISGElement Element { get { return _element; } }

        #endregion

        #region Collection Subset

        protected override void ClearItems()
        {
            base.ClearItems();
        }

        protected override void InsertItem(int index, SGKeyValuePropertySurport item)
        {
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, SGKeyValuePropertySurport item)
        {
            base.SetItem(index, item);
        }

        #endregion

    }
}

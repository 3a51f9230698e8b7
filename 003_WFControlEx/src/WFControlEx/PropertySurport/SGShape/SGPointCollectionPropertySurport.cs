//-------------------------------------------------------------------------------------------------
// SGPointCollectionPropertySurport.cs
//-------------------------------------------------------------------------------------------------
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Windows.Forms.Design;
using System.Windows.Forms;

using System.ComponentModel.Design;
using System.Drawing.Design;

using SimpleGraphic.SGUtil;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;

namespace WFControlEx.PropertySurport.SGShape
{
    /// <summary>
    /// 属性整理 - 集合
    /// </summary>
    public class SGPointCollectionPropertySurport : System.Collections.ObjectModel.Collection<SGPointPropertySurport>
    {
        #region 构造函数

        /// <summary>
        /// Carried so the point editor can reach the control and element when its dialog closes.
        /// </summary>
        private ISGControl _control;
        private ISGElement _element;
        /// <summary>
        /// -1 means no limit; any other value is the most points InsertItem will accept.
        /// </summary>
        private int _count = -1;

        /// <summary>
        /// The base constructor wraps inits as the backing list, so the initial points are not
        /// passed through InsertItem and are not subject to the limit.
        /// </summary>
        public SGPointCollectionPropertySurport(int nCount, ISGControl control, ISGElement element, IList<SGPointPropertySurport> inits)
            : base(inits)
        {
            _control = control;
            _element = element;
            _count = nCount;
        }

        #endregion

        #region 属性

        public ISGControl SGControl { get { return _control; } }

        public ISGElement Element { get { return _element; } }

        #endregion

        #region Collection Subset

        protected override void ClearItems()
        {
            base.ClearItems();
        }

        protected override void InsertItem(int index, SGPointPropertySurport item)
        {
            // An insert is kept while the count is below the limit and silently dropped otherwise:
            // with a limit of 3, a list of two takes a third point, while a list of three ignores
            // a fourth.
            if ((_count == -1) || (_count > this.Count))
            {
                base.InsertItem(index, item);
            }
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, SGPointPropertySurport item)
        {
            base.SetItem(index, item);
        }

        #endregion
    }
}

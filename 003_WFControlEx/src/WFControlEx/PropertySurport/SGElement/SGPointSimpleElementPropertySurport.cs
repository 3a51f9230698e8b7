/*
 * Lets a property grid edit a point-like element under the 点 category: its size, its
 * SGPointSimpleElementType and its position. Setters change the element, pass it to the active
 * sheet's ModifyElement and refresh the control.
 */
using System.ComponentModel;
using System.Drawing;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;

using WFControlEx.PropertySurport.SGShape;

namespace WFControlEx.PropertySurport.SGElement
{
    public class SGPointSimpleElementPropertySurport : SGElementPropertySurport
    {
        /// <summary>
        /// The constructor's element under its point interface, so size and type are read without a
        /// cast.
        /// </summary>
        private ISGPointSimpleElement _pointSimpleElement;

        public SGPointSimpleElementPropertySurport(ISGControl control, ISGPointSimpleElement element)
            : base(control, element)
        {
            _pointSimpleElement = element;
        }

        #region 属性

        [DisplayName("尺寸")]
        [Category("点")]
        private int Size
        {
            get
            {
                return _pointSimpleElement.Size;
            }
            set
            {
                _pointSimpleElement.Size = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [Category("点")]
        [DisplayName("类型")]
        private SGPointSimpleElementType SimpleElementType
        {
            get
            {
                return _pointSimpleElement.SimpleElementType;
            }
            set
            {
                _pointSimpleElement.SimpleElementType = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [DisplayName("形状")]
        [Category("点")]
        public SGPointPropertySurport Geometry
        {
            // A new point wrapper is built on every read from the control and the element itself.
            get { return new SGPointPropertySurport(_sgControl, _pointSimpleElement); }
        }

        #endregion
    }
}

/*
 * Exposes an ellipse element's center, radii and angle as one expandable entry in the property
 * grid. Each setter writes straight to the element's geometry, then calls ModifyElement on the
 * active sheet and repaints the control, in that order. Instances come only from NewInstance,
 * which returns null when either the control or the element is null.
 */
using System.ComponentModel;

using SimpleGraphic.SGShape;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGCore;

namespace WFControlEx.PropertySurport.SGShape
{
    /// <summary>
    /// 椭圆属性整理
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SGEllipsePropertySurport
    {
        #region 字段

        private ISGEllipse _ellipse;
        private ISGElement _element;
        private ISGControl _control;

        #endregion

        #region 构造函数

        private SGEllipsePropertySurport(ISGControl control, ISGElement element)
        {
            _control = control;
            _element = element;
            // The cast expects the element's geometry to be an ellipse; any other geometry throws
            // InvalidCastException here.
            _ellipse = (ISGEllipse)element.Geometry;
        }

        /// <summary>
        /// 新实例
        /// </summary>
        public static SGEllipsePropertySurport NewInstance(ISGControl control, ISGElement element)
        {
            if ((control != null) && (element != null))
            {
                return new SGEllipsePropertySurport(control, element);
            }
            return null;
        }

        #endregion

        #region 属性

        [DisplayName("中心")]
        public SGPointPropertySurport Center
        {
            // The getter wraps the live center point together with the control and element, so
            // editing X or Y under the expanded node changes the ellipse in place and notifies the
            // sheet through SGPointPropertySurport.
            get { return new SGPointPropertySurport(_control, _element, _ellipse.Center); }
            set
            {
                // Assigning a whole point copies only its X and Y into a new SGPoint, so the
                // ellipse never holds the grid's wrapper object.
                _ellipse.Center = new SGPoint(value.X, value.Y);
                _control.ActiveSheet.ModifyElement(_element);
                _control.Refresh();
            }
        }

        [DisplayName("X半径")]
        public double XRadius
        {
            get { return _ellipse.XRadius; }
            set
            {
                _ellipse.XRadius = value;
                _control.ActiveSheet.ModifyElement(_element);
                _control.Refresh();
            }
        }

        [DisplayName("Y半径")]
        public double YRadius
        {
            get { return _ellipse.YRadius; }
            set
            {
                _ellipse.YRadius = value;
                _control.ActiveSheet.ModifyElement(_element);
                _control.Refresh();
            }
        }

        [DisplayName("角度")]
        public float Angle
        {
            get { return _ellipse.Angle; }
            set
            {
                _ellipse.Angle = value;
                _control.ActiveSheet.ModifyElement(_element);
                _control.Refresh();
            }
        }

        #endregion
    }
}

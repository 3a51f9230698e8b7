/*
 * Presents a circle geometry in a property grid as a centre point and a radius. An instance either
 * wraps a bare ISGCircle, in which case edits only change that circle, or is tied to a control and
 * element, in which case each edit is also passed to the active sheet's ModifyElement and followed
 * by a refresh. The NewInstance factories return null when their arguments are null rather than
 * building a wrapper. SGCircleConverter makes the object expandable so the centre and radius
 * appear as child rows.
 */
using System;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Globalization;

using SimpleGraphic.SGShape;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGCore;

namespace WFControlEx.PropertySurport.SGShape
{
    [TypeConverter(typeof(SGCircleConverter))]
    public class SGCirclePropertySurport
    {
        #region 字段

        /// <summary>
        /// The circle being edited, taken from element.Geometry in the control-and-element form.
        /// </summary>
        private SimpleGraphic.SGShape.ISGCircle _circle;
        private ISGElement _element;
        private ISGControl _control;

        #endregion

        #region 构造函数

        private SGCirclePropertySurport()
        {
        }

        public SGCirclePropertySurport(ISGCircle circle)
        {
            _circle = circle;
        }

        public SGCirclePropertySurport(ISGControl control, ISGElement element)
        {
            _control = control;
            _element = element;
            // The element's geometry must be an ISGCircle; otherwise this cast throws
            // InvalidCastException.
            _circle = (ISGCircle)element.Geometry;
        }

        /// <summary>
        /// 新实例
        /// </summary>
        public static SGCirclePropertySurport NewInstance(ISGCircle circle)
        {
            if (circle == null)
            {
                return null;
            }
            return new SGCirclePropertySurport(circle);
        }

        /// <summary>
        /// 新实例
        /// </summary>
        public static SGCirclePropertySurport NewInstance(ISGControl control, ISGElement element)
        {
            if ((control != null) && (element != null))
            {
                return new SGCirclePropertySurport(control, element);
            }
            return null;
        }

        #endregion

        #region 属性

        [DisplayName("中心")]
        public SGPointPropertySurport Center
        {
            // Each read builds a new point wrapper from the current centre, bound to the same
            // control and element, both null for a bare circle.
            get { return new SGPointPropertySurport(_control, _element, _circle.Center); }
            set
            {
                // Only X and Y of the incoming wrapper are used; a new SGPoint is stored as the
                // centre instead of the wrapper itself.
                _circle.Center = new SGPoint(value.X, value.Y);
                // A null control means the bare-circle form, where there is no sheet to notify and
                // nothing to redraw.
                if (_control != null)
                {
                    _control.ActiveSheet.ModifyElement(_element);
                    _control.Refresh();
                }
            }
        }

        [DisplayName("半径")]
        public double Radius
        {
            get { return _circle.Radius; }
            set 
            {
                _circle.Radius = value;
                if (_control != null)
                {
                    _control.ActiveSheet.ModifyElement(_element);
                    _control.Refresh();
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// 对象转换器
    /// </summary>
    internal class SGCircleConverter : System.ComponentModel.ExpandableObjectConverter
    {
        /// <summary>
        /// 从其他类型转 SGCircle类型
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type t)
        {
            if (t == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, t);
        }

        /// <summary>
        /// 将其它类型数据转换成圆
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
        {
            return base.ConvertFrom(context, info, value);
        }

        /// <summary>
        /// 将此转换器支持的类型转换为其它类型, 这里是转换成String类型
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}

/*
 * Exposes where an element's label sits: a location choice plus X and Y offsets, each read from
 * and written to the element's LabelLocation. Instances come only from NewInstance, which refuses
 * a null control or element, so the setters can rely on both being set. Every setter writes the
 * value, then passes the element to the active sheet's ModifyElement and refreshes the control.
 * The nested converter makes the object expandable in a property grid, so the three values show as
 * child rows.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;

namespace WFControlEx.PropertySurport.SGElement
{
    [TypeConverter(typeof(SGLabelLocationPropertySurport.SGLabelLocationConverter))]
    public class SGLabelLocationPropertySurport : object
    {
        private ISGElement _element;
        private ISGControl _control;

        #region 构造函数

        /// <summary>
        /// Private, as is the two-argument constructor, leaving NewInstance as the only way to
        /// create an instance.
        /// </summary>
        private SGLabelLocationPropertySurport()
        {
        }

        private SGLabelLocationPropertySurport(ISGControl control, ISGElement element)
        {
            _element = element;
            _control = control;
        }

        /// <summary>
        /// 新实例
        /// </summary>
        public static SGLabelLocationPropertySurport NewInstance(ISGControl control, ISGElement element)
        {
            // Either argument null gives a null result instead of an object whose properties would
            // fail on first use.
            if ((control == null) || (element == null))
            {
                return null;
            }
            return new SGLabelLocationPropertySurport(control, element);
        }

        #endregion

        #region 方法

        public SGElementLabelLocationEnum Location
        {
            get { return _element.LabelLocation.Location; }
            set
            {
                _element.LabelLocation.Location = value;
                _control.ActiveSheet.ModifyElement(_element);
                _control.Refresh();
            }
        }

        public int XOff
        {
            get { return _element.LabelLocation.XOff; }
            set
            {
                // An offset change keeps the chosen Location; only XOff on the element's
                // LabelLocation is replaced.
                _element.LabelLocation.XOff = value;
                _control.ActiveSheet.ModifyElement(_element);
                _control.Refresh();
            }
        }

        public int YOff
        {
            get { return _element.LabelLocation.YOff; }
            set
            {
                _element.LabelLocation.YOff = value;
                _control.ActiveSheet.ModifyElement(_element);
                _control.Refresh();
            }
        }

        #endregion

        #region 附属类型

        /// <summary>
        /// 实体类型转换器
        /// </summary>
        internal class SGLabelLocationConverter : System.ComponentModel.ExpandableObjectConverter
        {
            /// <summary>
            /// 从其他类型转 SGLabelLocation类型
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
            /// 不从其它类型转换, 始终返回 null
            /// </summary>
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
            {
                return null;
            }

            /// <summary>
            /// 将此转换器支持的类型转换为其它类型, 这里是转换成String类型
            /// </summary>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
            {
                // Delegates entirely to ExpandableObjectConverter, so the grid shows the base
                // class's text for the object.
                return base.ConvertTo(context, culture, value, destType);
            }
        }

        #endregion
    }
}

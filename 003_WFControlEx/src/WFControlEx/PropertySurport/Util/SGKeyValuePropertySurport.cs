/*
 * Holds one editable key and value as strings, with placeholder defaults, and a converter that
 * maps it to and from a "key,value" string. The string form splits at the first comma only, so the
 * value may contain commas while the key may not.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using SimpleGraphic.SGUtil;

namespace WFControlEx.PropertySurport.Util
{
    [TypeConverter(typeof(SGKeyValueConverter))]
    public class SGKeyValuePropertySurport : object
    {
        /// <summary>
        /// Placeholders kept by objects built with the parameterless constructor.
        /// </summary>
        private string _key = "属性名";
        private string _value = "值";

        #region 构造函数

        public SGKeyValuePropertySurport()
            : base()
        {
        }

        public SGKeyValuePropertySurport(string key, string value)
            : base()
        {
            _key = key;
            _value = value;
        }

        #endregion

        #region 子属性

        [DisplayName("属性名")]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        [DisplayName("属性值")]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion

    }

    /// <summary>
    /// 实体类型转换器
    /// </summary>
    class SGKeyValueConverter : System.ComponentModel.ExpandableObjectConverter
    {
        /// <summary>
        /// 从其他类型转 SGKeyValue类型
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
        /// 将 "键,值" 形式的字符串转换成 SGKeyValuePropertySurport
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
        {
            string strValue = value as string;
            if (!String.IsNullOrEmpty(strValue))
            {
                try
                {
                    //只按第一个逗号分开，值里可以有逗号
                    string[] stringArray = strValue.Split(new char[] { ',' }, 2);
                    // For example, "size,10,20" gives Key "size" and Value "10,20".
                    SGKeyValuePropertySurport surport = new SGKeyValuePropertySurport();
                    surport.Key = stringArray[0];
                    surport.Value = stringArray[1];
                    return surport;
                }
                catch
                {
                    // Reached for input with no comma, such as "size": the split yields one
                    // element, so reading index 1 throws and is rethrown here as
                    // ArgumentException.
                    throw new System.ArgumentException("不能转换 '" + strValue + "' 到类型 ");
                }
            }
            // Null, empty or non-string input goes to the base converter.
            return base.ConvertFrom(context, info, value);
        }

        /// <summary>
        /// 将此转换器支持的类型转换为其它类型, 这里是转换成String类型
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            SGKeyValuePropertySurport surport = value as SGKeyValuePropertySurport;
            if (destType == typeof(string) && surport != null)
            {
                // Joins with a comma, the inverse of ConvertFrom: Key "size" and Value "10,20"
                // give "size,10,20", which parses back to the same pair.
                return surport.Key + "," + surport.Value;
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}

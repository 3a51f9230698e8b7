/*
 * Pairs one attribute name with its string value. The public fields and the Key and Value
 * properties read and write the same storage, and Clone builds a new pair from the same two
 * strings.
 */
using global::SimpleGraphic.SGCore;

namespace SimpleGraphic.SGUtil
{
    /// <summary>
    /// 属性一对一的关系，一个属性对应一个唯一的值。
    /// </summary>
    public sealed class SGKeyValue : ISGClone
    {
        #region 成员变量

        /// <summary>
        /// 属性名称
        /// </summary>
        public string _key;

        /// <summary>
        /// 属性值
        /// </summary>
        public string _value;

        #endregion

        #region 构造函数

        public SGKeyValue(string key, string value)
        {
            _key = key;
            _value = value;
        }

        #endregion

        #region ISGAttribute 成员

        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        #endregion

        #region ISGClone 成员

        public ISGClone Clone()
        {
            // Strings are immutable, so sharing them between the pair and its clone cannot carry a
            // later change from one to the other.
            return new SGKeyValue(_key, _value);
        }
        #endregion
    }
}

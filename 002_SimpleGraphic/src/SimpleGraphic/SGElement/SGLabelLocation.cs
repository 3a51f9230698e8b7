/*
 * Holds where an element's label text is placed: a position from SGElementLabelLocationEnum plus
 * integer X and Y offsets, read and written as one self-closing SGLABELLOCATION tag. ToXml writes
 * the position by its enum name and LoadFromXml parses that name back, so the two round-trip.
 * Clone returns a separate object with the same three values.
 */
using global::SimpleGraphic.SGCore;
using System.Xml;

namespace SimpleGraphic.SGElement
{
    /// <summary>
    /// 元素标记的位置分类
    /// </summary>
    public class SGLabelLocation : ISGLabelLocation
    {
        #region 成员变量

        //标记文本的位置
        private SGElementLabelLocationEnum _location = SGElementLabelLocationEnum.Center;

        /// <summary>
        /// Offsets start at zero and the position at Center, so an element with no LABELLOCATION
        /// data gets a centred, unshifted label.
        /// </summary>
        private int _XOff, _YOff;

        #endregion

        #region ISGLabelLocation 成员

        public SGElementLabelLocationEnum Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
            }
        }

        public int XOff
        {
            get
            {
                return _XOff;
            }
            set
            {
                _XOff = value;
            }
        }

        public int YOff
        {
            get
            {
                return _YOff;
            }
            set
            {
                _YOff = value;
            }
        }

        #endregion

        #region ISGNode 成员

        /// <summary>
        /// 从Xml节点中读取
        /// </summary>
        /// <param name="node">Xml节点</param>
        /// <returns>是否读取成功</returns>
        /// <seealso cref="ToXml"/>
        /// <example>
        /// 与SGLabelLocation所对应的Xml的数据存储格式：
        /// <SGLABELLOCATION XOFF="xxx" YOFF="xxx" LOCATION="TopLeft|TopCenter|TopRight|Left|Center|Right|BottomLeft|BottomRight|BottomCenter" />
        /// </example>
        public bool LoadFromXml(XmlNode node)
        {
            // Attributes are matched by exact, case-sensitive name, and unknown ones are skipped.
            // An absent attribute leaves its field at the current value rather than resetting it,
            // so loading into a used instance keeps the old values.
            foreach (XmlAttribute att in node.Attributes)
            {
                switch (att.Name)
                {
                    case "XOFF":
                        // Convert.ToInt32 throws FormatException for text that is not an integer,
                        // such as "1.5", and any fields already read by then stay changed.
                        _XOff =System.Convert.ToInt32( att.Value);
                        break;
                    case "YOFF":
                       _YOff = System.Convert.ToInt32(att.Value);
                        break;
                    case "LOCATION":
                        // Enum.Parse here is case-sensitive and takes the enum's member names; a
                        // name that is not a member throws ArgumentException.
                        _location = (SGElementLabelLocationEnum)System.Enum.Parse(typeof(SGElementLabelLocationEnum), att.Value);
                        break;

                }

            }
           
            // Success is reported unconditionally; a failure surfaces only as an exception from
            // the parsing calls above.
            return true;
        }

        /// <summary>
        /// 转化成Xml文本
        /// <SGLABELLOCATION XOFF="xxx" YOFF="xxx" LOCATION="TopLeft|TopCenter|TopRight|Left|Center|Right|BottomLeft|BottomRight|BottomCenter" />
        /// </summary>
        /// <returns>转化结果</returns>
        public string ToXml()
        {
            // The values are concatenated without escaping. Integers and enum member names contain
            // no XML-special characters, so the tag stays well-formed.
            return "<SGLABELLOCATION XOFF=\"" + _XOff.ToString() + "\" YOFF=\"" + _YOff.ToString() + "\" LOCATION=\"" + _location.ToString() + "\" />";
        }

        #endregion

        #region ISGClone 成员

        /// <summary>
        /// All three members are value types, so the copy shares nothing with the source.
        /// </summary>
        public ISGClone Clone()
        {
             ISGLabelLocation loc = new SGLabelLocation();
             loc.Location = _location;
             loc.XOff = _XOff;
             loc.YOff = _YOff;
             return loc;
        }

        #endregion

    }
}

/*
 * Pairs a drawing element with a count, a distance and a SGPolylineStyleEnum value, and saves them
 * to or restores them from a POLYLINESTYLE XML fragment. ToXml nests the element's own XML inside,
 * and LoadFromXml rebuilds the element through SGElementUtil, so both directions rely on the
 * element's own serialisation.
 */
using System;

using System.Text;
using SimpleGraphic.SGUtil;
using SimpleGraphic.SGShape;
using System.Xml;
using SimpleGraphic.SGCore;


namespace SimpleGraphic.SGElement
{
    /// <summary>
    /// 折线风格类
    /// </summary>
    public class SGPolylineStyle
    {
        #region 成员变量
        private ISGElement _element;
        private SGPolylineStyleEnum _style;
        private int _count;
        private double _distance;
        #endregion 成员变量


        /// <summary>
        /// 图元
        /// </summary>
        public ISGElement Element
        {
            get
            {
                return _element;
            }
            set
            {
                _element = value;
            }
        }


        /// <summary>
        /// 风格枚举
        /// </summary>
        public SGPolylineStyleEnum style
        {
            get
            {
                return _style;
            }
            set
            {
                _style = value;
            }
        }


        /// <summary>
        /// 方向的个数
        /// </summary>
        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;

            }
        }

        /// <summary>
        /// 偏移的距离
        /// </summary>
        public double Distance
        {
            get
            {
                return _distance;
            }
            set
            {
                _distance = value;
            }
        }


        public string ToXml()
        {
            StringBuilder xmlSB = new StringBuilder();
            xmlSB.Append("<POLYLINESTYLE>");
            // Numbers are written with the current culture, and LoadFromXml parses them with the
            // current culture too, so the text round-trips under the same regional settings.
            xmlSB.Append("<COUNT>" + _count.ToString() + "" + "</COUNT>\n");
            xmlSB.Append("<DISTANCE>" + _distance.ToString() + "" + "</DISTANCE>\n");
            xmlSB.Append("<STYLE>" + _style.ToString() + "" + "</STYLE>\n");
            // Element must be set before ToXml is called; its whole ELEMENT node is nested inside
            // POLYLINESTYLE.
            xmlSB.Append(_element.ToXml());
            xmlSB.Append("</POLYLINESTYLE>\n");
            return xmlSB.ToString();
        }


        public bool LoadFromXml(XmlNode node)
        {
            // Children are matched by name in any order; unknown names are ignored, and the method
            // returns true once the loop ends.
            XmlNodeList childNodes = node.ChildNodes;
            for (int i = 0; i < childNodes.Count; i++)
            {
                XmlNode childNode = childNodes[i];
                switch (childNode.Name)
                {
                    case "ELEMENT":
                        _element = SGElementUtil.LoadFromXml(childNode);
                        break;
                    case "COUNT":
                        _count = Convert.ToInt32(childNode.InnerText);
                        break;
                    case "DISTANCE":
                        _distance = Convert.ToDouble(childNode.InnerText);
                        break;
                    case "STYLE":
                        // The enum name written by ToXml is parsed back; text that names no member
                        // makes Enum.Parse throw.
                        _style =(SGPolylineStyleEnum)Enum.Parse(typeof(SGPolylineStyleEnum),childNode.InnerText);
                        break;
                }
            }
            return true;
        }

    }
}

/*
 * A rounded-rectangle drawing element that wraps an ISGGeometry and adds stroke, fill, dash,
 * label, attribute, visibility and SVG event and hyperlink settings. Geometric work such as hit
 * tests, rotation, moving, resizing and intersection is handed to the wrapped geometry, and Draw
 * passes the whole element to an ISGDisplay. The state is saved by the explicit ISGElement.ToXml
 * and restored by LoadFromXml, which use the same upper-case child node names. ToSVG turns the
 * geometry's envelope into an SVG rect with rounded corners. Most geometric members need Geometry
 * to be set first, either directly or from a GEOMETRY node.
 */
using System;
using System.Xml;
using System.Text;
using System.Drawing;
using

SimpleGraphic.SGCore;
using SimpleGraphic.SGSVGSurport;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;
using System.Drawing.Drawing2D;
using System.Security;

namespace SimpleGraphic.SGElement
{


    /// <summary>
    /// 实现圆角矩形绘图元素类
    /// </summary>
    public class SGArcRectangleElement:ISGArcRectangleElement, ISGSVGElementSurport
    {
        #region 成员变量
        /// <summary>
        /// Stroke width; it starts at the library default and is restored from the BOUNDWIDTH node.
        /// </summary>
        private float _boundWidth = SGConstData.DEFAULT_LINE_WIDTH;
        private ISGRGBColor _labelColor = new SGRGBColor(Color.Black);
        private ISGFont _labelFont = new SGFont();
        private ISGLabelLocation _labelLocation = new SGLabelLocation();
        /// <summary>
        /// Written to and read from LABELATTRIBUTE, and exposed through the LabelAtrribute
        /// property.
        /// </summary>
        private string _labelAttribute = ""; //关联那个标注属性
        /// <summary>
        /// The "n" format gives 32 hex digits without hyphens; LoadFromXml replaces this value with
        /// the stored ELEMENTUID, and Clone copies it, so a clone carries the same identifier as
        /// its source.
        /// </summary>
        private string _elementUID = Guid.NewGuid().ToString("n");//图元编号，每个图元编号具有唯一性
        /// <summary>
        /// Shared by BoundColor and ElementColor, so setting either one changes the other; ToSVG
        /// also takes the stroke colour from here.
        /// </summary>
        private ISGRGBColor _color = new SGRGBColor(Color.Black);//图元颜色
        private ISGAttributeCollection _attrs = new SGAttributeCollection();//属性集合
        /// <summary>
        /// When false, Draw skips the element and returns false.
        /// </summary>
        private bool _visible = true;//该图元是否可见
        #endregion 成员变量

        #region ISGArcRectangleElement 成员

        #region ISGLineElement 成员

        /// <summary>
        /// There is no separate stroke colour field; on load the value comes back through the
        /// ELEMENTCOLOR node because both properties use _color.
        /// </summary>
        public ISGRGBColor BoundColor
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }

        public float BoundWidth
        {
            get
            {
                return _boundWidth;
            }
            set
            {
                _boundWidth = value;
            }
        }
        #endregion


        /// <summary>
        /// Null means no fill: ToXml then leaves out FILLCOLOR, so a reload leaves it null, and
        /// ToSVG writes fill as none.
        /// </summary>
        private ISGRGBColor _fillColor;
        public ISGRGBColor FillColor
        {
            get
            {
                return _fillColor;
            }
            set
            {
                _fillColor = value;
            }
        }


        /// <summary>
        /// Written by name to DASHSTYLE and parsed back with Enum.Parse; until set it holds the
        /// enum's zero value, DashStyle.Solid.
        /// </summary>
        private DashStyle _dashStyle;
        public DashStyle DashStyle
        {
            get
            {
                return _dashStyle;
            }
            set
            {
                _dashStyle = value;
            }
        }
        #endregion

        #region ISGElement 成员

        public ISGRGBColor LabelColor
        {
            get
            {
                return _labelColor;
            }
            set
            {
                _labelColor = value;
            }
        }


        public ISGFont LabelFont
        {
            get
            {
                return _labelFont;
            }
            set
            {
                _labelFont = value;
            }
        }

        private bool _showLabel;
        public bool ShowLabel
        {
            get
            {
                return _showLabel;
            }
            set
            {
                _showLabel = value;
            }
        }

        /// <summary>
        /// Copied by Clone, but neither written by ToXml nor read by LoadFromXml.
        /// </summary>
        private bool _backShowLabel;
        public bool BackShowLabel
        {
            get
            {
                return _backShowLabel;
            }
            set
            {
                _backShowLabel = value;
            }
        }


        public ISGLabelLocation LabelLocation
        {
            get
            {
                return _labelLocation;
            }
            set
            {
                _labelLocation = value;
            }
        }

        /// <summary>
        /// 判断与一个图形是否相交
        /// </summary>
        /// <param name="geometry"></param>
        /// <returns></returns>
        public bool IsIntersect(ISGGeometry geometry)
        {
            // The element's own geometry is always the argument of the check. An envelope argument
            // is tested directly, while any other geometry is first reduced to its bounding
            // envelope, so a non-rectangular shape counts as intersecting whenever its bounding
            // box meets this geometry.
            SGGeometryTypeEnum tmpType = geometry.Type;
            if (tmpType == SGGeometryTypeEnum.geometryEnvelopeType)//如果是矩形图形交
            {
                return geometry.IsIntersect(_geometry);
            }
                //如果不是矩形
            else
            {
                return geometry.Envelope.IsIntersect(_geometry);
            }
        }

        /// <summary>
        /// 从一XML结点中装属性
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool LoadFromXml(XmlNode node)
        {
            // Children are matched by name, so their order does not matter, unknown names are
            // skipped and a repeated name lets the last one win. Boolean nodes must hold text
            // Convert.ToBoolean accepts, such as the True or False that ToXml writes; other text
            // throws and stops the load partway.
            XmlNodeList childNodes = node.ChildNodes;
            for (int i = 0; i < childNodes.Count; i++)
            {
                XmlNode childNode = childNodes[i];
                switch (childNode.Name)
                {
                    case "GEOMETRY":
                        // GEOMETRY carries a TYPE attribute that picks which concrete geometry
                        // class is built.
                        _geometry = SGGeometryUtil.LoadGeometryForElement(childNode);
                        break;
                    case "LOCKED":
                        _locked = Convert.ToBoolean(childNode.InnerText);
                        break;
                    case 
 "VISIBLE":
                        _visible = Convert.ToBoolean(childNode.InnerText);
                        break;
                    case "ELEMENTUID":
                        _elementUID = childNode.InnerText;
                        break;
                    case "ATTRIBUTE":
                        // Goes through the Attributes property, so it fills whatever collection is
                        // currently assigned rather than a new one.
                        Attributes.LoadFromXml(childNode);
                        break;
                    case "ELEMENTCOLOR":
                        // Setting ElementColor replaces _color, which restores BoundColor as well.
                        ElementColor = new SGRGBColor(childNode.InnerText);
                        break;
                    case "SELECTED":
                        _selected = Convert.ToBoolean(childNode.InnerText);
                        break;
                    case "LABELATTRIBUTE":
                        _labelAttribute = childNode.InnerText;
                        break;
                    case "SHOWLABEL":
                        _showLabel = Convert.ToBoolean(childNode.InnerText);
                        break;
                    case "LABELCOLOR":
                        _labelColor = new SGRGBColor(childNode.InnerText);
                        break;
                    case "LABELFONT":
                        // Font and location are each loaded from the first child inside their
                        // wrapper node, the single fragment ToXml places there.
                        _labelFont.LoadFromXml(childNode.ChildNodes[0]);
                        break;
                    case "LABELLOCATION":
                        _labelLocation.LoadFromXml(childNode.ChildNodes[0]);
                        break;
                    case "BOUNDWIDTH":
                        // Parsed with the current culture, the same culture ToXml uses when it
                        // writes the width.
                        _boundWidth = Convert.ToSingle(childNode.InnerText);
                        break;
                    case "FILLCOLOR":
                        _fillColor = new SGRGBColor(childNode.InnerText);
                        break;
                    case "DASHSTYLE":
                        // The text must be a DashStyle member name, as ToXml writes it; anything
                        // else makes Enum.Parse throw.
                        DashStyle = (DashStyle)
                                    Enum.Parse(typeof(DashStyle), childNode.InnerText);
                        break;
                    case "SVGSURPPORT":
                        XmlAttributeCollection attrs = childNode.Attributes;
                        // Every one of these attributes must exist: the XmlAttributeCollection
                        // indexer returns null for a missing name, and reading Value on it then
                        // throws.
                        _onfocusin = attrs["onfocusin"].Value;
                        _onfocuout = attrs["onfocuout"].Value;
                        _onactivate = attrs["onactivate"].Value;
                        _onclick = attrs["onclick"].Value;
                        _onmousedown = attrs["onmousedown"].Value;
                        _onmouseup = attrs["onmouseup"].Value;
                        _onmousemove = attrs["onmousemove"].Value;
                        _onmouseout = attrs["onmouseout"].Value;

                        //supperlink
                        _showSupperLink = Convert.ToBoolean(attrs["ShowSupperLink"].Value);
                        _supperLink = attrs["SupperLink"].Value;
                        break;
                }
            }
            // Returns true whenever no exception was thrown, even for a node with no recognised
            // children.
            return true;
        }

        #endregion ISGLineElement 成员

        #region ISGGeometryElement 成员

        private ISGGeometry _geometry;
        public ISGGeometry Geometry
        {
            get
            {
                return _geometry;
            }
            set
            {
                _geometry = value;
            }
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="display"></param>
        /// <returns></returns>
        public bool Draw(ISGDisplay display)
        {
            if (_visible)
            {
                // The display does the painting from this element's properties; nothing is drawn
                // while the element is hidden.
                display.DrawArcRectangleElement(this);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 点是否击中该图形
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool HitTest(ISGPoint point)
        {
            // A non-null snap result within SGConstData.MIN_DISTANCE, using the node snap
            // relation, counts as a hit. Geometry must be set before this is called.
            if (Geometry.SnapTest(point, SGConstData.MIN_DISTANCE, (int)SGSnapRelEnum.snapRelNode) == null)
            {
                return false;
            }
            return true;
        }
        #endregion ISGGeometryElement 成员

        #region ISGElement 成员

        private bool _locked;
        public bool Locked
        {
            get
            {
                return _locked;
            }
            set
            {
                _locked = value;
            }
        }


        public string LabelAtrribute
        {
            get
            {
                return _labelAttribute;
            }
            set
            {
                _labelAttribute = value;
            }
        }


        public string ElementUID
        {
            get
            {
                return _elementUID;
            }
            set
            {
                _elementUID = value;
            }
        }

        #endregion ISGElement 成员

        #region ISGGraphicElement 成员

        public ISGRGBColor ElementColor
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }


        /// <summary>
        /// 旋转
        /// </summary>
        /// <param name="point"></param>
        /// <param name="angle"></param>
        public void Rotate(ISGPoint point, double angle)
        {
            // The geometry is rotated in place about point; angle is passed on unchanged.
            Geometry.Rotate(point, angle);
        }

        public string this[string attrName]
        {
            get
            {
                return _attrs[attrName].Value;
            }
            set
            {
                // Each write replaces the entry with a new SGKeyValue whose key is attrName.
                _attrs[attrName] = new SGKeyValue(attrName, value);
            }
        }

        public ISGPoint Center
        {
            get
            {
                // Recomputed from the current envelope on every read, so it always follows the
                // geometry.
                return Geometry.Envelope.CenterAt();
            }
            set
            {
                // Both offsets are computed from the current centre before Move runs; a centre at
                // (5, 5) set to (8, 4) moves the geometry by (3, -1).
                Geometry.Move(value.X - Center.X, value.Y - Center.Y);
            }
        }


        public ISGPoint RotateCenter
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }


        /// <summary>
        /// A fresh read of the geometry's envelope each time; ToSVG uses it for position and size.
        /// </summary>
        public ISGEnvelope Envelope
        {
            get
            {
                return Geometry.Envelope;
            }
        }

        private bool _selected;
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
            }
        }

        public SGElementTypeEnum Type
        {
            get
            {
                // This value becomes the TYPE attribute of the ELEMENT node in ToXml.
                return SGElementTypeEnum.elementArcRectangleType;
            }
        }

        string ISGElement.ToXml()
        {
            // Builds the ELEMENT fragment by string concatenation. Free-text values such as the
            // UID, label attribute, event scripts and link go through SecurityElement.Escape,
            // while colours, booleans and numbers are written with their own ToString.
            StringBuilder xmlSB = new StringBuilder();
            xmlSB.Append("<ELEMENT TYPE=\"" + Type.ToString() + "\">\n");
            // The geometry type is written as an attribute so that
            // SGGeometryUtil.LoadGeometryForElement can rebuild the right class from it.
            xmlSB.Append("<GEOMETRY TYPE=\"" + Geometry.Type.ToString() + "\">\n");
            xmlSB.Append(Geometry.ToXml());
            xmlSB.Append("</GEOMETRY>\n");
            xmlSB.Append("<LOCKED>" + Locked.ToString() + "</LOCKED>\n");
            xmlSB.Append("<VISIBLE>" + _visible.ToString() + "</VISIBLE>");
            xmlSB.Append("<ELEMENTUID>" + SecurityElement.Escape(ElementUID) + "</ELEMENTUID>\n");
            xmlSB.Append(_attrs.ToXml());
            xmlSB.Append("<ELEMENTCOLOR>" + ElementColor.ToString() + "</ELEMENTCOLOR>\n");
            xmlSB.Append("<SELECTED>" + Selected.ToString() + "</SELECTED>\n");
            xmlSB.Append("<LABELATTRIBUTE>" + SecurityElement.Escape(_labelAttribute) + "</LABELATTRIBUTE>");
            xmlSB.Append("<SHOWLABEL>" + _showLabel.ToString() + "</SHOWLABEL>");
            xmlSB.Append("<LABELCOLOR>" + _labelColor.ToString() + "</LABELCOLOR>");
            xmlSB.Append("<LABELFONT>" + _labelFont.ToXml() + "</LABELFONT>");
            xmlSB.Append("<LABELLOCATION>" + _labelLocation.ToXml() + "</LABELLOCATION>");

            //multi lineelement
            xmlSB.Append("<BOUNDCOLOR>" + BoundColor.ToString() + "</BOUNDCOLOR>\n");
            xmlSB.Append("<BOUNDWIDTH>" + BoundWidth.ToString() + "</BOUNDWIDTH>\n");
            if (FillColor != null)
            {
                xmlSB.Append("<FILLCOLOR>" + FillColor.ToString() + "</FILLCOLOR>\n");
            }
            xmlSB.Append("<DASHSTYLE>" + DashStyle.ToString() + "</DASHSTYLE>\n");
            // The event scripts and the link settings are all attributes of one self-closing
            // SVGSURPPORT node, which LoadFromXml reads back in one case.
            xmlSB.Append("<SVGSURPPORT ");
            xmlSB.Append("onfocusin=\"" + SecurityElement.Escape(_onfocusin) + "\" ");
            xmlSB.Append("onfocuout=\"" + SecurityElement.Escape(_onfocuout) + "\" ");
            xmlSB.Append("onactivate=\"" + SecurityElement.Escape(_onactivate) + "\" ");
            xmlSB.Append("onclick=\"" + SecurityElement.Escape(_onclick) + "\" ");
            xmlSB.Append("onmousedown=\"" + SecurityElement.Escape(_onmousedown) + "\" ");
            xmlSB.Append("onmouseup=\"" + SecurityElement.Escape(_onmouseup) + "\" ");
            xmlSB.Append("onmousemove=\"" + SecurityElement.Escape(_onmousemove) + "\" ");
            xmlSB.Append("onmouseout=\"" + SecurityElement.Escape(_onmouseout) + "\" ");

            //supperlink
            xmlSB.Append("ShowSupperLink=\"" + _showSupperLink.ToString() + "\" ");
            xmlSB.Append("SupperLink=\"" + SecurityElement.Escape(_supperLink) + "\"");

            xmlSB.Append(" />");
            xmlSB.Append("</ELEMENT>\n");
            return xmlSB.ToString();
        }

        #endregion ISGGraphicElement 成员

        #region ISGAttributeSurport 成员

        public ISGAttributeCollection Attributes
        {
            get
            {
                return _attrs;
            }
            set
            {
                _attrs = value;
            }
        }


        /// <summary>
        /// 属性的个数
        /// </summary>
        public int AttrCount
        {
            get
            {
                return _attrs.Count;
            }
        }
        #endregion ISGAttributeSurport 成员

        #region ISGElement 成员


        public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
        {
            // Rescales the geometry from the frame of refEnv into the frame of newEnv; the
            // geometry class does the mapping.
            _geometry.ModifyEnvelope(refEnv, newEnv);
        }
        #endregion ISGElement 成员

        #region ISGVisibleSurport 成员

        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }

        #endregion ISGVisibleSurport 成员

        #region ISGClone 成员

        public SGCore.ISGClone Clone()
        {
            // The geometry, the attribute collection and the label colour, font and location are
            // cloned. The stroke colour and fill colour are assigned directly without Clone.
            // ElementUID is copied too, so the clone does not get a fresh identifier.
            ISGArcRectangleElement result = new SGArcRectangleElement();
            result.BoundColor = BoundColor;
            result.BoundWidth = BoundWidth;
            result.DashStyle = DashStyle;
            result.ElementColor = ElementColor;
            result.ElementUID = ElementUID;
            result.FillColor = FillColor;
            result.Geometry = (ISGGeometry)Geometry.Clone();
            result.LabelAtrribute = LabelAtrribute;
            result.Attributes = (ISGAttributeCollection)Attributes.Clone();
            result.Locked = Locked;
            result.Selected = Selected;
            result.ShowLabel = _showLabel;
            result.LabelColor = (ISGRGBColor)_labelColor.Clone();
            result.LabelFont = (ISGFont)_labelFont.Clone();
            result.LabelLocation = (ISGLabelLocation)_labelLocation.Clone();
            result.BackShowLabel = _backShowLabel;
            result.Visible = _visible;


            // result is created as this class, so the cast succeeds and the SVG events and
            // hyperlink settings are always copied.
            ISGSVGElementSurport svgSurport = (result as ISGSVGElementSurport);
            if (svgSurport != null)
            {
                svgSurport.onfocusin = _onfocusin;
                svgSurport.onfocuout = _onfocuout;
                svgSurport.onactivate = _onactivate;
                svgSurport.onclick = _onclick;
                svgSurport.onmousedown = _onmousedown;
                svgSurport.onmouseup = _onmouseup;
                svgSurport.onmousemove = _onmousemove;
                svgSurport.onmouseout = _onmouseout;

                svgSurport.ShowSupperLink = _showSupperLink;
                svgSurport.SupperLink = _supperLink;
            }


            return result;
        }

        #endregion ISGClone 成员

        #region ISGSVGElementSurport 成员

        public string ToSVG(string path, Rectangle rect, SGShape.ISGEnvelope env)
        {
            StringBuilder sf = new StringBuilder();
            // When the link is shown, the rect is wrapped in an SVG anchor element that points at
            // the escaped link.
            if (_showSupperLink)
            {
                sf.AppendFormat("<a xlink:href=\"{0}\">", SecurityElement.Escape(_supperLink));
            }

            // The eight escaped handlers fill placeholders 0 to 7; the string array is passed as
            // the params object array, one element per placeholder.
            string[] events = { SecurityElement.Escape(_onfocusin), SecurityElement.Escape(_onfocuout), SecurityElement.Escape(_onactivate), SecurityElement.Escape(_onclick), SecurityElement.Escape(_onmousedown), SecurityElement.Escape(_onmouseup), SecurityElement.Escape(_onmousemove), SecurityElement.Escape(_onmouseout) };
            string associateEvent = string.Format(" onfocusin=\"{0}\" onfocuout=\"{1}\" onactivate=\"{2}\" onclick=\"{3}\" onmousedown=\"{4}\" onmouseup=\"{5}\" onmousemove=\"{6}\" onmouseout=\"{7}\"", events);

            // The XMin, YMax corner becomes the top-left on screen because GraphicToClient flips
            // Y, so larger Y values land nearer the top.
            ISGEnvelope rectEvn = Envelope;
            ISGPoint leftTopPoint = new SGPoint();
            leftTopPoint.PutCoords(rectEvn.XMin, rectEvn.YMax);
            Point ap = SGGeometryUtil.GraphicToClient(leftTopPoint, rect, env);
            // Both dimensions are scaled by the ratio of screen width to world width. With
            // rect.Width 800, env.Width 100 and an envelope 20 by 10, the rect is 160 by 80
            // pixels.
            int width = Convert.ToInt32(rect.Width / env.Width * rectEvn.Width);
            int height = Convert.ToInt32(rect.Width / env.Width * rectEvn.Height);

            // The corner radius is one sixth of the shorter side, using integer division: for 160
            // by 80 it is 80 / 6 = 13. ry equals rx, so the corners are circular.
            int rx = width > height ? height / 6 : width / 6;
            int ry = rx;
            // The stroke width uses the invariant culture, so the SVG always gets a point as its
            // decimal separator; a null fill becomes none.
            object[] param ={ ap.X, ap.Y, rx, ry, width, height, _color.ToSVG(), _boundWidth.ToString(System.Globalization.CultureInfo.InvariantCulture), _fillColor != null ? _fillColor.ToSVG() : "none",associateEvent };
            sf.AppendFormat("<rect x=\"{0}\" y=\"{1}\" rx=\"{2}\" ry=\"{3}\" width=\"{4}\" height=\"{5}\" stroke=\"{6}\" stroke-width=\"{7}\" fill=\"{8}\" {9} />", param);

            if (_showSupperLink)
            {
                sf.Append("</a>");
            }

            return sf.ToString();


        }

        #endregion ISGSVGElementSurport 成员

        #region ISGSVGElementSurport 成员

        private string _onfocusin = "";

        public string onfocusin
        {
            get
            {
                return _onfocusin;
            }
            set
            {
                _onfocusin = value;
            }
        }

        private string _onfocuout = "";
        public string onfocuout
        {
            get
            {
                return _onfocuout;
            }
            set
            {
                _onfocuout = value;
            }
        }

        private string _onactivate = "";
        public string onactivate
        {
            get
            {
                return _onactivate;
            }
            set
            {
                _onactivate = value;
            }
        }

        private string _onclick = "";
        public string onclick
        {
            get
            {
                return _onclick;
            }
            set
            {
                _onclick = value;
            }
        }

        private string _onmousedown = "";
        public string onmousedown
        {
            get
            {
                return _onmousedown;
            }
            set
            {
                _onmousedown = value;
            }
        }

        private string _onmouseup = "";
        public string onmouseup
        {
            get
            {
                return _onmouseup;
            }
            set
            {
                _onmouseup = value;
            }
        }

        private string _onmousemove = "";
        public string onmousemove
        {
            get
            {
                return _onmousemove;
            }
            set
            {
                _onmousemove = value;
            }
        }

        private string _onmouseout = "";
        public string onmouseout
        {
            get
            {
                return _onmouseout;
            }
            set
            {
                _onmouseout = value;
            }
        }

        #endregion ISGSVGElementSurport 成员

        #region ISGSVGElementSurport 成员

        private bool _showSupperLink;
        public bool ShowSupperLink
        {
            get
            {
                return _showSupperLink;
            }
            set
            {
                _showSupperLink = value;
            }
        }

        private string _supperLink = "";
        public string SupperLink
        {
            get
            {
                return _supperLink;
            }
            set
            {
                _supperLink = value;
            }
        }

        #endregion ISGSVGElementSurport 成员
    }//实现圆角矩形绘图元素类结束
}

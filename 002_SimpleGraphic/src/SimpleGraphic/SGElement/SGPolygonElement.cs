/*
 * Holds a drawable polygon element. It combines a geometry with outline, fill, dash and label
 * styling, lock, visibility and selection flags, a key-value attribute collection and SVG
 * event-handler strings. LoadFromXml and ToXml read and write the same child tags under an ELEMENT
 * node, and Clone copies the settings onto a new instance. Drawing is handed to the display's
 * DrawPolygon. Hit testing, intersection, moving, rotating and resizing are delegated to the
 * geometry, so Geometry must be set before any of those calls. ToSVG converts the geometry's
 * points to client coordinates and emits a single polygon tag, optionally wrapped in a link.
 */
using System;
using System.Text;
using System.Security;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using System.Xml;
using SimpleGraphic.SGUtil;
using SimpleGraphic.SGSVGSurport;
using System.Drawing;
namespace SimpleGraphic.SGElement
{
    public class SGPolygonElement:ISGPolygonElement,ISGSVGElementSurport
    {
        #region ISGPolygonElement 成员
        
        /// <summary>
        /// Starts at the library's default line width; it is written to BOUNDWIDTH in XML and used
        /// as the SVG stroke-width.
        /// </summary>
        private float _boundWidth = SGConstData.DEFAULT_LINE_WIDTH;
        /// <summary>
        /// A null value means no fill. It has no initializer, so a new element starts unfilled;
        /// ToXml then omits FILLCOLOR and ToSVG writes fill="none".
        /// </summary>
        private ISGRGBColor _fillColor ;
        private System.Drawing.Drawing2D.DashStyle _dashStyle;
        private ISGRGBColor _labelColor = new SGRGBColor(System.Drawing.Color.Black);
        private ISGFont _labelFont = new SGFont();
        private bool _showLabel ;
        private ISGLabelLocation _labelLocation = new SGLabelLocation();
        private bool _backShowLabel ;
        /// <summary>
        /// BoundColor and ElementColor both read and write the same _color field, so setting either
        /// one changes the other and the SVG stroke.
        /// </summary>
        public  ISGRGBColor BoundColor
        {
            get
            {
                return this._color;
            }
            set
            {
                this._color = value;
            }
        }

        public float BoundWidth
        {
            get
            {
                return this._boundWidth;
            }
            set
            {
                this._boundWidth = value;
            }
        }

        public ISGRGBColor FillColor
        {
            get
            {
                return this._fillColor;
            }
            set
            {
                this._fillColor = value;
            }
        }

        public System.Drawing.Drawing2D.DashStyle DashStyle
        {
            get
            {
                return this._dashStyle;
            }
            set
            {
                this._dashStyle = value;
            }
        }


        public ISGRGBColor LabelColor
        {
            get
            {
                return this._labelColor;
            }
            set
            {
                this._labelColor = value;
            }
        }

        public ISGFont LabelFont
        {
            get
            {
                return this._labelFont;
            }
            set
            {
                this._labelFont = value;
            }
        }

        public bool ShowLabel
        {
            get
            {
                return this._showLabel;
            }
            set
            {
                this._showLabel = value;
            }
        }

        public bool BackShowLabel
        {
            get
            {
                return this._backShowLabel;
            }
            set
            {
                this._backShowLabel = value;
            }
        }

        public ISGLabelLocation LabelLocation
        {
            get
            {
                return this._labelLocation;
            }
            set
            {
                this._labelLocation = value;
            }
        }

        #endregion

        #region public member
        /// <summary>
        /// When the argument is an envelope, it tests itself against this polygon's geometry. Any
        /// other geometry is reduced to its bounding envelope first, so this is a coarse test. For
        /// example, a diagonal line whose box overlaps the polygon counts as intersecting even if
        /// the line itself misses it.
        /// </summary>
        public bool IsIntersect(ISGGeometry geometry)
        {
            SGGeometryTypeEnum type = geometry.Type;
            if (type == SGGeometryTypeEnum.geometryEnvelopeType)
            {
                return geometry.IsIntersect(this._geometry);
            }
            else
            {
                return geometry.Envelope.IsIntersect(this._geometry);
            }
        }
        #endregion
        #region ISGElement 成员
        /// <summary>
        /// Both flags start false and are restored from the LOCKED and SELECTED tags.
        /// </summary>
        private bool _locked = false;
        private bool _selected = false;
        /// <summary>
        /// Walks only the direct children of the node and matches tag names exactly; unknown tags
        /// are skipped and a repeated tag overwrites the earlier value. It returns true whenever it
        /// finishes. Malformed text makes Convert or Enum.Parse throw instead of returning false.
        /// </summary>
        public bool LoadFromXml(System.Xml.XmlNode node)
        {
            XmlNodeList nodes = node.ChildNodes;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode childnode = nodes[i];
                switch (childnode.Name)
                {
                    case "GEOMETRY":
                        this._geometry = SGGeometryUtil.LoadGeometryForElement(childnode);
                        break;
                    case "LOCKED":
                        this._locked = Convert.ToBoolean(childnode.InnerText);
                        break;
                    case "VISIBLE":
                        this._visible = Convert.ToBoolean(childnode.InnerText);
                        break;
                    case "ELEMENTUID":
                        this._elementUID = childnode.InnerText;
                        break;
                    case "ATTRIBUTE":
                        // Loads into the collection already held in _attrs rather than creating a
                        // new one.
                        this.Attributes.LoadFromXml(childnode);
                        break;
                    case "ELEMENTCOLOR":
                        // Because _color is shared, this case also restores the outline colour
                        // used by BoundColor and ToSVG.
                        this.ElementColor = new SGRGBColor(childnode.InnerText);
                        break; 
                    case "SELECTED":
                        this._selected = Convert.ToBoolean(childnode.InnerText);
                        break;
                    case "LABELATTRIBUTE":
                        this._labelAttribute = childnode.InnerText;
                        break;
                    case "SHOWLABEL":
                        this._showLabel = Convert.ToBoolean(childnode.InnerText);
                        break;
                    case "LABELCOLOR":
                        this._labelColor = new SGRGBColor(childnode.InnerText);
                        break; 
                    case "LABELFONT":
                        // The serialized font and label location are expected as the first child
                        // of their wrapper tags. They are loaded into the existing objects.
                        this._labelFont.LoadFromXml(childnode.ChildNodes[0]);
                        break;
                    case "LABELLOCATION":
                        this._labelLocation.LoadFromXml(childnode.ChildNodes[0]);
                        break;
                    case "BOUNDWIDTH":
                        this._boundWidth = Convert.ToSingle(childnode.InnerText);
                        break;
                    case "FILLCOLOR":
                        this._fillColor = new SGRGBColor(childnode.InnerText);
                        break;
                    case "DASHSTYLE":
                        // Parses the enum by member name, which matches what DashStyle.ToString()
                        // writes in ToXml, for example "Dash".
                        this.DashStyle = (System.Drawing.Drawing2D.DashStyle)Enum.Parse(typeof(System.Drawing.Drawing2D.DashStyle), childnode.InnerText);
                        break;
                    case "SVGSURPPORT":
                        // All ten attributes must be present. The string indexer of
                        // XmlAttributeCollection returns null for a missing name, and reading
                        // .Value on it throws NullReferenceException.
                        XmlAttributeCollection atts = childnode.Attributes;
                        this._onfocusin = atts["onfocusin"].Value;
                        this._onfocuout = atts["onfocuout"].Value;
                        this._onactivate = atts["onactivate"].Value;
                        this._onclick = atts["onclick"].Value;
                        this._onmousedown = atts["onmousedown"].Value;
                        this._onmouseup = atts["onmouseup"].Value;
                        this._onmousemove = atts["onmousemove"].Value;
                        this._onmouseout = atts["onmouseout"].Value;
                        this._showSupperLink = Convert.ToBoolean(atts["ShowSupperLink"].Value);
                        this._supperLink = atts["SupperLink"].Value;
                        break;
                    default:
                        break;
                }
            
            }
            return true;
        }

        /// <summary>
        /// Writes the tags LoadFromXml reads, in a fixed order, and needs a non-null Geometry.
        /// Free-text values such as the label attribute, event handlers and link go through
        /// SecurityElement.Escape, so characters like &amp; and &lt; become entities. Booleans,
        /// numbers and colours are written with ToString directly.
        /// </summary>
        public string ToXml()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<ELEMENT TYPE=\"" + this.Type.ToString() + "\">\n");
            // The geometry type goes in an attribute and the geometry's own XML is nested inside,
            // which is the node LoadFromXml passes to SGGeometryUtil.LoadGeometryForElement.
            builder.Append("<GEOMETRY TYPE=\"" + this.Geometry.Type.ToString() + "\">\n");
            builder.Append(this.Geometry.ToXml());
            builder.Append("</GEOMETRY>\n");
            builder.Append("<LOCKED>");
            builder.Append(this.Locked.ToString());
            builder.Append("</LOCKED>\n");
            builder.Append("<VISIBLE>");
            builder.Append(this._visible.ToString());
            builder.Append("</VISIBLE>");
            builder.Append("<ELEMENTUID>");
            builder.Append(this.ElementUID+"");
            builder.Append("</ELEMENTUID>\n");
            builder.Append(this._attrs.ToXml());
            builder.Append("<ELEMENTCOLOR>");
            builder.Append(this.ElementColor.ToString());
            builder.Append("</ELEMENTCOLOR>\n");
            builder.Append("<SELECTED>");
            builder.Append(this.Selected.ToString());
            builder.Append("</SELECTED>\n");
            builder.Append("<LABELATTRIBUTE>");
            builder.Append(SecurityElement.Escape(this._labelAttribute));
            builder.Append("</LABELATTRIBUTE>");
            builder.Append("<SHOWLABEL>");
            builder.Append(this._showLabel.ToString());
            builder.Append("</SHOWLABEL>");
            builder.Append("<LABELCOLOR>");
            builder.Append(this._labelColor.ToString());
            builder.Append("</LABELCOLOR>");
            builder.Append("<LABELFONT>");
            builder.Append(this._labelFont.ToXml());
            builder.Append("</LABELFONT>");
            builder.Append("<LABELLOCATION>");
            builder.Append(this._labelLocation.ToXml());
            builder.Append("</LABELLOCATION>");
            builder.Append("<BOUNDCOLOR>");
            builder.Append(this.BoundColor.ToString());
            builder.Append("</BOUNDCOLOR>\n");
            builder.Append("<BOUNDWIDTH>");
            builder.Append(this.BoundWidth.ToString());
            builder.Append("</BOUNDWIDTH>\n");
            // Skipping the tag when there is no fill means a reload leaves _fillColor at its null
            // default.
            if (this.FillColor != null)
            {
                builder.Append("<FILLCOLOR>");
                builder.Append(this.FillColor.ToString());
                builder.Append("</FILLCOLOR>\n");
            }
            builder.Append("<DASHSTYLE>");
            builder.Append(this.DashStyle.ToString());
            builder.Append("</DASHSTYLE>\n");
            // All ten SVG settings are written as attributes of one self-closing tag, even when
            // empty, so the loader's lookups for each name succeed.
            builder.Append("<SVGSURPPORT ");
            builder.Append("onfocusin=\"");
            builder.Append(SecurityElement.Escape(this._onfocusin));
            builder.Append("\" onfocuout=\"");
            builder.Append(SecurityElement.Escape(this._onfocuout));
            builder.Append("\" onactivate=\"");
            builder.Append(SecurityElement.Escape(this._onactivate));
            builder.Append("\" onclick=\"");
            builder.Append(SecurityElement.Escape(this._onclick));
            builder.Append("\" onmousedown=\"");
            builder.Append(SecurityElement.Escape(this._onmousedown));
            builder.Append("\" onmouseup=\"");
            builder.Append(SecurityElement.Escape(this._onmouseup));
            builder.Append("\" onmousemove=\"");
            builder.Append(SecurityElement.Escape(this._onmousemove));
            builder.Append("\" onmouseout=\"");
            builder.Append(SecurityElement.Escape(this._onmouseout));
            builder.Append("\" ShowSupperLink=\"");
            builder.Append(this._showSupperLink.ToString());
            builder.Append("\" SupperLink=\"");
            builder.Append(SecurityElement.Escape(this._supperLink));
            builder.Append("\" />");
            builder.Append("</ELEMENT>\n");
            return builder.ToString();
        }

        private ISGGeometry _geometry;
        /// <summary>
        /// 获取或设置元素的几何体
        /// </summary>
        public ISGGeometry Geometry
        {
            get
            {
                return this._geometry;
            }
            set
            {
                _geometry = value;
            }
        }

        /// <summary>
        /// Returns whether anything was drawn. A hidden element returns false and never reaches the
        /// display.
        /// </summary>
        public bool Draw(ISGDisplay display)
        {
            if (_visible)
            {
                display.DrawPolygon(this);
                return true;
            }
            return false;
           
        }

        /// <summary>
        /// Asks the geometry to snap the point to a node within SGConstData.MIN_DISTANCE. Any
        /// non-null snapped point counts as a hit, and what lies within range is decided by the
        /// geometry's SnapTest.
        /// </summary>
        public bool HitTest(ISGPoint point)
        {
            if(this.Geometry.SnapTest(point,SGConstData.MIN_DISTANCE,(int)SGSnapRelEnum.snapRelNode)!=null)
                return true;
            return false;
        }

        public bool Locked
        {
            get
            {
                return this._locked;
            }
            set
            {
                this._locked = value;
            }
        }

        /// <summary>
        /// Defaults to an empty string, so ToXml escapes "" rather than null when no label
        /// attribute was set.
        /// </summary>
        private string _labelAttribute = "";
        public string LabelAtrribute
        {
            get
            {
                return this._labelAttribute;
            }
            set
            {
                this._labelAttribute = value;
            }
        }
        /// <summary>
        /// A new GUID in "n" format, which is 32 hex digits without hyphens. LoadFromXml and Clone
        /// overwrite it, so a clone keeps its source's UID.
        /// </summary>
        private string _elementUID = System.Guid.NewGuid().ToString("n");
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

        private ISGRGBColor _color = new SGRGBColor(System.Drawing.Color.Black);
        public ISGRGBColor ElementColor
        {
            get
            {
                return this._color;
            }
            set
            {
                _color = value;
            }
        }

        public void Rotate(ISGPoint point, double angle)
        {
            this.Geometry.Rotate(point, angle);
        }
        private ISGAttributeCollection _attrs = new SGAttributeCollection();
        /// <summary>
        /// The getter reads the Value of the stored entry. The setter replaces the whole entry with
        /// a new key-value pair under the same name.
        /// </summary>
        public string this[string attrName]
        {
            get
            {
                return this._attrs[attrName].Value;
            }
            set
            {
                this._attrs[attrName] = new SGKeyValue(attrName, value);
            }
        }

        /// <summary>
        /// The centre is computed from the geometry's envelope on every read and is not stored.
        /// </summary>
        public ISGPoint Center
        {
            get
            {
                return this.Geometry.Envelope.CenterAt();
            }
            set
            {
                // Both offsets are computed from the old centre before Move runs. For example, a
                // centre at (5,5) set to (8,1) gives Move(3,-4).
                this.Geometry.Move(value.X - this.Center.X, value.Y - this.Center.Y);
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

        public ISGEnvelope Envelope
        {

            get
            {
                return this.Geometry.Envelope;
            }
        }

        public bool Selected
        {
            get
            {
                return this._selected;
            }
            set
            {
                this._selected = value;
            }
        }

        public SGElementTypeEnum Type
        {
            get
            {
                return SGElementTypeEnum.elementPolygonType;
            }
        }

        public ISGAttributeCollection Attributes
        {
            get
            {
                return this._attrs;
            }
            set
            {
                this._attrs = value;
            }
        }

        public int AttrCount
        {
            get { return this._attrs.Count; }
        }

        /// <summary>
        /// Resizing is done entirely by the geometry; the element's styling is left as it is.
        /// </summary>
        public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
        {
            this._geometry.ModifyEnvelope(refEnv, newEnv);
        }

        private bool _visible = true;
        public bool Visible
        {
            get
            {
                return this._visible;
            }
            set
            {
                this._visible = value;
            }
        }
        #endregion

        #region ISGClone 成员

        /// <summary>
        /// Geometry, attributes, label colour, font and location are copied through their own
        /// Clone. Bound, element and fill colours are assigned as the same references. The UID is
        /// copied too, so the clone shares its source's identity.
        /// </summary>
        public ISGClone Clone()
        {
            ISGPolygonElement element = new SGPolygonElement();
            element.BoundColor = this.BoundColor;
            element.BoundWidth = this.BoundWidth;
            element.DashStyle = this.DashStyle;
            element.ElementColor = this.ElementColor;
            element.ElementUID = this.ElementUID;
            element.FillColor = this.FillColor;
            element.Visible = this._visible;
            element.Geometry = (ISGGeometry)this.Geometry.Clone();
            element.LabelAtrribute = this.LabelAtrribute;
            element.Attributes = (ISGAttributeCollection)this.Attributes.Clone();
            element.Locked = this.Locked;
            element.Selected = this.Selected;
            element.ShowLabel = this._showLabel;
            element.LabelColor = (ISGRGBColor)this._labelColor.Clone();
            element.LabelFont = (ISGFont)this._labelFont.Clone();
            element.LabelLocation = (ISGLabelLocation)this._labelLocation.Clone();
            element.BackShowLabel = this._backShowLabel;
            // The new instance is an SGPolygonElement, which implements ISGSVGElementSurport, so
            // this cast succeeds and the event strings and link are copied.
            ISGSVGElementSurport svgElement = element as ISGSVGElementSurport;
            if (svgElement != null)
            {
                svgElement.onfocusin = _onfocusin;
                svgElement.onfocuout = _onfocuout;
                svgElement.onactivate = _onactivate;
                svgElement.onclick = _onclick;
                svgElement.onmousedown = _onmousedown;
                svgElement.onmouseup = _onmouseup;
                svgElement.onmousemove = _onmousemove;
                svgElement.onmouseout = _onmouseout;
                svgElement.ShowSupperLink = _showSupperLink;
                svgElement.SupperLink = _supperLink;
            }
            return element;
        }

        #endregion

        #region ISGSVGElementSurport 成员

        /// <summary>
        /// Builds one SVG polygon tag. The stroke comes from _color, the width from _boundWidth,
        /// and the fill from _fillColor or "none". All eight event attributes are always emitted.
        /// When ShowSupperLink is true, the tag is wrapped in an &lt;a xlink:href&gt; element
        /// holding the escaped link.
        /// </summary>
        public string ToSVG(string path, Rectangle rect, ISGEnvelope env)
        {
            StringBuilder builder = new StringBuilder();
            if (this._showSupperLink)
            {
                builder.AppendFormat("<a xlink:href=\"{0}\">", SecurityElement.Escape(_supperLink));
            }
            // The order of this array must match placeholders {0} to {7} in the format string on
            // the next line.
            string[] svgStr = new string[8] { SecurityElement.Escape(_onfocusin), SecurityElement.Escape(_onfocuout), SecurityElement.Escape(_onactivate), SecurityElement.Escape(_onclick), SecurityElement.Escape(_onmousedown), SecurityElement.Escape(_onmouseup), SecurityElement.Escape(_onmousemove), SecurityElement.Escape(_onmouseout) };
            string eventStr = string.Format(" onfocusin=\"{0}\" onfocuout=\"{1}\" onactivate=\"{2}\" onclick=\"{3}\" onmousedown=\"{4}\" onmouseup=\"{5}\" onmousemove=\"{6}\" onmouseout=\"{7}\"", svgStr);
            // The geometry must implement ISGPointCollection, or this cast throws
            // InvalidCastException. rect and env are used to map graphic coordinates to client
            // pixels.
            Point[] points = SGGeometryUtil.GraphicToClient((ISGPointCollection)_geometry, rect, env);
            string pointstr = "";
            // Each point becomes "x,y " with a trailing space. For example, (10,20) and (30,40)
            // give "10,20 30,40 ".
            for (int i = 0; i < points.Length; i++)
            {
                pointstr += points[i].X + "," + points[i].Y + " ";
            }
            // The stroke width is formatted with the invariant culture, so 1.5 is written as "1.5"
            // even where the current culture would write "1,5".
            string[] svg = new string[] { pointstr, _color.ToSVG(), _boundWidth.ToString(System.Globalization.CultureInfo.InvariantCulture), _fillColor == null ? "none" : _fillColor.ToSVG(), eventStr};
            builder.AppendFormat("<polygon points=\"{0}\" stroke=\"{1}\" stroke-width=\"{2}\" fill=\"{3}\" {4} />", svg);
            if (this._showSupperLink)
            {
                builder.Append("</a>");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Each event-handler string defaults to an empty string and is stored as given; escaping
        /// happens only when ToXml or ToSVG writes it.
        /// </summary>
        private string _onfocusin = "";

        public string onfocusin
        {
            get { return _onfocusin; }
            set { _onfocusin = value; }
        }
        private string _onfocuout = "";

        public string onfocuout
        {
            get { return _onfocuout; }
            set { _onfocuout = value; }
        }
        private string _onactivate = "";

        public string onactivate
        {
            get { return _onactivate; }
            set { _onactivate = value; }
        }
        private string _onclick = "";

        public string onclick
        {
            get { return _onclick; }
            set { _onclick = value; }
        }
        private string _onmousedown = "";

        public string onmousedown
        {
            get { return _onmousedown; }
            set { _onmousedown = value; }
        }
        private string _onmouseup = "";

        public string onmouseup
        {
            get { return _onmouseup; }
            set { _onmouseup = value; }
        }
        private string _onmousemove = "";

        public string onmousemove
        {
            get { return _onmousemove; }
            set { _onmousemove = value; }
        }
        private string _onmouseout = "";

        public string onmouseout
        {
            get { return _onmouseout; }
            set { _onmouseout = value; }
        }
        /// <summary>
        /// Defaults to false. Only when true does ToSVG add the surrounding link element.
        /// </summary>
        private bool _showSupperLink ;

        public bool ShowSupperLink
        {
            get { return _showSupperLink; }
            set { _showSupperLink = value; }
        }
        private string _supperLink = "";

        public string SupperLink
        {
            get { return _supperLink; }
            set { _supperLink = value; }
        }

        #endregion

    }
}

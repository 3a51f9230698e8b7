/*
 * Represents a text label anchored at a point geometry and sized by a width, height and rotation
 * angle, and moves it between memory, an XML fragment, SVG markup and a display. The box used for
 * intersect, envelope and resize work is the anchor's envelope grown by half the width and half
 * the height, then turned by _angle about the anchor. ToPolygon, Envelope and ModifyEnvelope each
 * rebuild this box. LoadFromXml switches on the same tag names ToXml writes, and Clone copies
 * every stored field into a fresh element. The SVG event-handler strings are plain fields, written
 * escaped into both the XML and the SVG output.
 */
using System;
using System.Security;
using System.Text;
using System.Xml;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;
using System.Drawing;
using SimpleGraphic.SGSVGSurport;

namespace SimpleGraphic.SGElement
{
    /// <summary>
    /// Implements both the text element contract and the SVG handler contract, so the cast to
    /// ISGSVGElementSurport in Clone succeeds for the new instance.
    /// </summary>
    public class SGTextElement : ISGTextElement, ISGSVGElementSurport
    {
        /// <summary>
        /// Font of the main text; ToSVG reads its Height, Size, Name and Bold, and Clone gives the
        /// copy a cloned font, not this instance.
        /// </summary>
        public ISGFont Font
        {
            get
            {
                return _font;
            }
            set
            {
                _font = value;
            }
        }

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        /// <summary>
        /// Builds the text footprint: the anchor's envelope grown by half the width and half the
        /// height, made into a polygon and rotated by _angle about the anchor.
        /// </summary>
        public ISGPolygon ToPolygon()
        {
            ISGEnvelope env = _geometry.Envelope;
            env.Expand(this._width / 2, this._height / 2, false);
            ISGPolygon resultPoly = env.ToPolygon();
            // The as-cast yields null when the geometry is not a point, so the rotation needs the
            // anchor to be a point geometry.
            resultPoly.Rotate(_geometry as ISGPoint, _angle);
            return resultPoly;
        }

        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        public bool ShowRect
        {
            get
            {
                return _showRect;
            }
            set
            {
                _showRect = value;
            }
        }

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
        /// An envelope argument is tested directly against the rotated footprint; any other
        /// geometry is first reduced to its bounding envelope, so a shape whose bounds overlap the
        /// text counts as intersecting even if the shape itself does not.
        /// </summary>
        public bool IsIntersect(ISGGeometry geometry)
        {
            SGGeometryTypeEnum geoType = geometry.Type;
            if (geoType == SGGeometryTypeEnum.geometryEnvelopeType)
            {
                return geometry.IsIntersect(this.ToPolygon());
            }
            return geometry.Envelope.IsIntersect(this.ToPolygon());
        }

        public bool LoadFromXml(XmlNode node)
        {
            XmlNodeList nodeList = node.ChildNodes;
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode subNode = nodeList[i];
                switch (subNode.Name)
                {
                    //Element property
                    case "GEOMETRY":
                        // Replaces the anchor; ToPolygon, Envelope, Center, HitTest and
                        // ModifyEnvelope all read _geometry, most of them as a point.
                        _geometry = SGGeometryUtil.LoadGeometryForElement(subNode);
                        break;
                    case "LOCKED":
                        _locked = System.Convert.ToBoolean(subNode.InnerText);
                        break;
                    case "VISIBLE":
                        _visible = System.Convert.ToBoolean(subNode.InnerText);
                        break;
                    case "ELEMENTUID":
                        _elementUID = subNode.InnerText;
                        break;
                    case "ATTRIBUTE":
                        // Goes through the Attributes property, so values load into whichever
                        // collection is assigned at the time.
                        Attributes.LoadFromXml(subNode);
                        break;
                    case "ELEMENTCOLOR":
                        // The setter replaces the color object instead of updating the existing
                        // one.
                        this.ElementColor = new SGRGBColor(subNode.InnerText);
                        break;
                    case "SELECTED":
                        _selected = System.Convert.ToBoolean(subNode.InnerText);
                        break;
                    case "LABELATTRIBUTE":
                        _labelAttribute = subNode.InnerText;
                        break;
                    case "SHOWLABEL":
                        _showLabel = System.Convert.ToBoolean(subNode.InnerText);
                        break;
                    case "LABELCOLOR":
                        _labelColor = new SGRGBColor(subNode.InnerText);
                        break;
                    case "LABELFONT":
                        // Label font and label location are read from the first child of their
                        // wrapper tag, while the FONT case below passes the tag itself.
                        _labelFont.LoadFromXml(subNode.ChildNodes[0]);
                        break;
                    case "LABELLOCATION":
                        _labelLocation.LoadFromXml(subNode.ChildNodes[0]);
                        break;
                    //TextElement property
                    case "TEXT":
                        _text = subNode.InnerText;
                        break;
                    case "FONT":
                        _font.LoadFromXml(subNode);
                        break;
                    case "ANGLE":
                        _angle = System.Convert.ToDouble(subNode.InnerText);
                        break;
                    case "WIDTH":
                        _width = System.Convert.ToDouble(subNode.InnerText);
                        break;
                    case "HEIGHT":
                        _height = System.Convert.ToDouble(subNode.InnerText);
                        break;
                    case "SHOWRECT":
                        _showRect = System.Convert.ToBoolean(subNode.InnerText);
                        break;
                    case "SVGSURPPORT":
                        // Every attribute here is required: the collection indexer returns null
                        // for a missing name, and reading Value on that null throws
                        // NullReferenceException.
                        XmlAttributeCollection atts = subNode.Attributes;
                        _onfocusin = atts["onfocusin"].Value;
                        _onfocuout = atts["onfocuout"].Value;
                        _onactivate = atts["onactivate"].Value;
                        _onclick = atts["onclick"].Value;
                        _onmousedown = atts["onmousedown"].Value;
                        _onmouseup = atts["onmouseup"].Value;
                        _onmousemove = atts["onmousemove"].Value;
                        _onmouseout = atts["onmouseout"].Value;
                        // Accepts the True or False text that ToXml writes through bool.ToString.
                        _showSupperLink = Convert.ToBoolean(atts["ShowSupperLink"].Value);
                        _supperLink = atts["SupperLink"].Value;
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the XML by string concatenation, so every free-text value goes through
        /// SecurityElement.Escape to turn markup characters into entities, while booleans and
        /// numbers are written with ToString. The tag names match the cases in LoadFromXml, so this
        /// output can be read back by it.
        /// </summary>
        public string ToXml()
        {
            StringBuilder str = new StringBuilder();
            str.Append("<ELEMENT TYPE=\"" + this.Type.ToString() + "\">\n");
            //Element property
            str.Append("<GEOMETRY TYPE=\"" + this.Geometry.Type.ToString() + "\">\n");
            str.Append(this.Geometry.ToXml());
            str.Append("</GEOMETRY>\n");
            str.Append("<LOCKED>");
            str.Append(Locked.ToString());
            str.Append("</LOCKED>\n");
            str.Append("<VISIBLE>");
            str.Append(_visible.ToString());
            str.Append("</VISIBLE>");
            str.Append("<ELEMENTUID>");
            // Appending an empty string turns a null UID into an empty string before escaping;
            // Text is handled the same way below.
            str.Append(SecurityElement.Escape(this.ElementUID + ""));
            str.Append("</ELEMENTUID>\n");
            // No wrapper tag is added here, so the collection's own output has to carry the
            // ATTRIBUTE tag for LoadFromXml to find it.
            str.Append(this._attrs.ToXml());
            str.Append("<ELEMENTCOLOR>");
            str.Append(this.ElementColor.ToString());
            str.Append("</ELEMENTCOLOR>\n");
            str.Append("<SELECTED>");
            str.Append(Selected.ToString());
            str.Append("</SELECTED>\n");
            str.Append("<LABELATTRIBUTE>");
            str.Append(SecurityElement.Escape(this._labelAttribute));
            str.Append("</LABELATTRIBUTE>");
            str.Append("<SHOWLABEL>");
            str.Append(this._showLabel.ToString());
            str.Append("</SHOWLABEL>");
            str.Append("<LABELCOLOR>");
            str.Append(_labelColor.ToString());
            str.Append("</LABELCOLOR>");
            str.Append("<LABELFONT>");
            str.Append(_labelFont.ToXml());
            str.Append("</LABELFONT>");
            str.Append("<LABELLOCATION>");
            str.Append(this._labelLocation.ToXml());
            str.Append("</LABELLOCATION>");
            //TextElement property
            str.Append(Font.ToXml());
            str.Append("<TEXT>");
            str.Append(SecurityElement.Escape(Text + ""));
            str.Append("</TEXT>\n");
            str.Append("<ANGLE>");
            str.Append(_angle.ToString());
            str.Append("</ANGLE>\n");
            str.Append("<WIDTH>");
            str.Append(_width.ToString());
            str.Append("</WIDTH>\n");
            str.Append("<HEIGHT>");
            str.Append(_height.ToString());
            str.Append("</HEIGHT>\n");
            str.Append("<SHOWRECT>");
            str.Append(_showRect.ToString());
            str.Append("</SHOWRECT>\n");
            // svg suport
            str.Append("<SVGSURPPORT ");
            str.Append("onfocusin=\"");
            str.Append(SecurityElement.Escape(_onfocusin));
            str.Append("\" onfocuout=\"");
            str.Append(SecurityElement.Escape(_onfocuout));
            str.Append("\" onactivate=\"");
            str.Append(SecurityElement.Escape(_onactivate));
            str.Append("\" onclick=\"");
            str.Append(SecurityElement.Escape(_onclick));
            str.Append("\" onmousedown=\"");
            str.Append(SecurityElement.Escape(_onmousedown));
            str.Append("\" onmouseup=\"");
            str.Append(SecurityElement.Escape(_onmouseup));
            str.Append("\" onmousemove=\"");
            str.Append(SecurityElement.Escape(_onmousemove));
            str.Append("\" onmouseout=\"");
            str.Append(SecurityElement.Escape(_onmouseout));
            str.Append("\" ShowSupperLink=\"");
            str.Append(_showSupperLink.ToString());
            str.Append("\" SupperLink=\"");
            str.Append(SecurityElement.Escape(_supperLink));
            str.Append("\" />");
            str.Append("</ELEMENT>\n");
            return str.ToString();
        }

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
        /// Drawing is delegated to the display; a hidden element is not passed to it and returns
        /// false.
        /// </summary>
        public bool Draw(ISGDisplay display)
        {
            if (this._visible)
            {
                display.DrawText(this);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Snaps only against the anchor node within SGConstData.MIN_DISTANCE, so a point inside
        /// the text box but away from the anchor is not a hit; a non-null snap result means a hit.
        /// </summary>
        public bool HitTest(ISGPoint point)
        {
            if (this.Geometry.SnapTest(point, SGConstData.MIN_DISTANCE, (int)SGSnapRelEnum.snapRelNode) == null)
                return false;
            return true;
        }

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
        /// Moves the anchor about the given point and adds the same angle to _angle, so the box
        /// keeps turning with the anchor; angles accumulate with no wrapping.
        /// </summary>
        public void Rotate(ISGPoint point, double angle)
        {
            this._geometry.Rotate(point, angle);
            this._angle += angle;
        }

        /// <summary>
        /// The setter wraps the value in a new SGKeyValue keyed by attrName and hands it to the
        /// collection's indexer.
        /// </summary>
        public string this[string attrName]
        {
            get
            {
                return this._attrs[attrName].Value;
            }
            set
            {
                this._attrs[attrName] = new SGKeyValue(attrName,value);
            }
        }

        /// <summary>
        /// Returns the anchor object itself, not a copy, and null when the geometry is not a point.
        /// </summary>
        public ISGPoint Center
        {
            get
            {
                return _geometry as ISGPoint;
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
        /// Unlike ToPolygon, returns axis-aligned bounds: the grown envelope becomes a polyline, is
        /// rotated by _angle about the anchor, and that polyline's envelope is returned. At angle 0
        /// this matches the unrotated box; at other angles it can be larger than the box itself.
        /// </summary>
        public ISGEnvelope Envelope
        {
            get
            {
                ISGEnvelope env = this._geometry.Envelope;
                env.Expand(this._width / 2, this._height / 2, false);
                ISGPolyline resultLine = env.ToPolyline();
                resultLine.Rotate(_geometry as ISGPoint, this._angle);
                return resultLine.Envelope;
            }
        }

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
                return SGElementTypeEnum.elementTextType;
            }
        }

        /// <summary>
        /// Replacing the collection also changes what the string indexer, AttrCount and ToXml read.
        /// </summary>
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
            get
            {
                return this._attrs.Count;
            }
        }

        /// <summary>
        /// Maps the element from refEnv to newEnv: the anchor moves first, then width and height
        /// are rescaled by mapping three corners of the rotated box the same way and measuring
        /// them. The corners are built around the anchor after it has moved.
        /// </summary>
        public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
        {
            // modify the location
            this._geometry.ModifyEnvelope(refEnv, newEnv);
            // modify the width and height
            ISGPolyline inPolyline = new SGPolyline();
            // points is the same object as inPolyline, so after the polyline is rotated and
            // mapped, points[0] to points[2] read the transformed corners.
            ISGPointCollection points = inPolyline as ISGPointCollection;
            ISGPoint p1 = this._geometry as ISGPoint;
            ISGPoint p2 = new SGPoint();
            // Corners go top-left, top-right, bottom-right of the unrotated box; for width 4 and
            // height 2 around (10,10) they are (8,11), (12,11) and (12,9).
            p2.PutCoords(p1.X - this._width / 2, p1.Y + this._height / 2);
            points.AddPoint(-1, p2);
            p2 = new SGPoint();
            p2.PutCoords(p1.X + this._width / 2, p1.Y + this._height / 2);
            points.AddPoint(-1, p2);
            p2 = new SGPoint();
            p2.PutCoords(p1.X + this._width / 2, p1.Y - this._height / 2);
            points.AddPoint(-1, p2);
            // Rotating before the mapping makes the rescale act on the box as it is oriented; the
            // distances measured afterwards do not depend on the angle.
            inPolyline.Rotate(_geometry as ISGPoint, this._angle);

            inPolyline.ModifyEnvelope(refEnv, newEnv);
            // Width becomes the top edge length and height the right edge length after mapping; at
            // angle 0, a mapping that doubles horizontal size moves the example corners to 8
            // apart, so width becomes 8 while height stays 2.
            this._width = SGGeometryMath.CalTwoPointDistance(points[0], points[1]);
            this._height = SGGeometryMath.CalTwoPointDistance(points[1], points[2]);
        }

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

        public double Angle
        {
            get
            {
                return this._angle;
            }
            set
            {
                this._angle = value;
            }
        }

        /// <summary>
        /// Builds a new element through the public setters; font, geometry, attributes, label
        /// color, label font and label location are cloned, while strings, numbers and flags are
        /// assigned directly. The copy keeps this element's UID instead of the fresh one its field
        /// initializer made.
        /// </summary>
        public ISGClone Clone()
        {
            ISGTextElement ele = new SGTextElement();
            ele.Font = (ISGFont)this.Font.Clone();
            ele.Text = this.Text;
            ele.ElementColor = this.ElementColor;
            ele.ElementUID = this.ElementUID;
            ele.Geometry = this.Geometry.Clone() as ISGGeometry;
            ele.LabelAtrribute = this.LabelAtrribute;
            ele.Attributes = this.Attributes.Clone() as ISGAttributeCollection;
            ele.Locked = this.Locked;
            ele.Selected = this.Selected;
            ele.Width = this._width;
            ele.Visible = this._visible;
            ele.Height = this._height;
            ele.Angle = this._angle;
            ele.ShowRect = this._showRect;
            ele.ShowLabel = this._showLabel;
            ele.LabelColor = this._labelColor.Clone() as ISGRGBColor;
            ele.LabelFont = this._labelFont.Clone() as ISGFont;
            ele.LabelLocation = this._labelLocation.Clone() as ISGLabelLocation;
            ele.BackShowLabel = this._backShowLabel;

            // The cast succeeds because SGTextElement implements ISGSVGElementSurport; the null
            // check only guards the interface-typed variable.
            ISGSVGElementSurport eleSupport = ele as ISGSVGElementSurport;
            if (eleSupport != null)
            {
                eleSupport.onfocusin = this._onfocusin;
                eleSupport.onfocuout = this._onfocuout;
                eleSupport.onactivate = this._onactivate;
                eleSupport.onclick = this._onclick;
                eleSupport.onmousedown = this._onmousedown;
                eleSupport.onmouseup = this._onmouseup;
                eleSupport.onmousemove = this._onmousemove;
                eleSupport.onmouseout = this._onmouseout;
                eleSupport.ShowSupperLink = this._showSupperLink;
                eleSupport.SupperLink = this._supperLink;
            }

            return ele;
        }

        /// <summary>
        /// Emits one SVG text element, wrapped in an a element when ShowSupperLink is set. Position
        /// and size come from mapping the anchor into the client rectangle rect, whose world extent
        /// is env.
        /// </summary>
        public string ToSVG(string path, Rectangle rect, ISGEnvelope env)
        {
            StringBuilder svg = new StringBuilder();
            if (this._showSupperLink)
            {
                svg.AppendFormat("<a xlink:href=\"{0}\">", SecurityElement.Escape(this._supperLink));
            }

            // This string array is passed where string.Format expects params object[]; array
            // covariance lets each entry fill one placeholder, in the order of the handler names.
            string[] valStr = {
                                  SecurityElement.Escape(this._onfocusin),
                                  SecurityElement.Escape(this._onfocuout),
                                  SecurityElement.Escape(this._onactivate),
                                  SecurityElement.Escape(this._onclick),
                                  SecurityElement.Escape(this._onmousedown),
                                  SecurityElement.Escape(this._onmouseup),
                                  SecurityElement.Escape(this._onmousemove),
                                  SecurityElement.Escape(this._onmouseout)
                              };
            string shapeElementAtt =
                string.Format(
                    " onfocusin=\"{0}\" onfocuout=\"{1}\" onactivate=\"{2}\" onclick=\"{3}\" onmousedown=\"{4}\" onmouseup=\"{5}\" onmousemove=\"{6}\" onmouseout=\"{7}\"",
                    valStr);

            Point centerPoint = SGGeometryUtil.GraphicToClient(_geometry as ISGPoint, rect, env);

            // Both sizes use the ratio of client width to world width; with rect.Width 800,
            // env.Width 400 and _width 4, svgWidth is 8. Convert.ToInt32 rounds halves to the
            // nearest even integer.
            int svgWidth = Convert.ToInt32(rect.Width / env.Width * this._width);
            int svgHeight = Convert.ToInt32(rect.Width / env.Width * this._height);

            // x is the left edge of the box; y is its top edge plus the font height, which SVG
            // uses as the baseline. With the anchor at client (100,50), svgWidth 8 and svgHeight
            // 4, x is 96 and y is 48 plus the font height.
            object[] val ={
                              centerPoint.X - svgWidth / 2,
                              centerPoint.Y - svgHeight / 2 + _font.Height,
                              this._font.Size,
                              this._color.ToSVG(),
                              SecurityElement.Escape(this._font.Name),
                              this._font.Bold ? "bold" : "normal",
                              shapeElementAtt,
                              SecurityElement.Escape(this._text)
                          };

            // fill is none and the color goes to stroke, so glyphs are drawn as outlines in the
            // element color.
            svg.AppendFormat("<text x=\"{0}\" y=\"{1}\" font-size=\"{2}\" stroke=\"{3}\" fill=\"none\"  font-family=\"{4}\" font-weight=\"{5}\" {6}>{7}</text>",
                             val);

            if (this._showSupperLink)
            {
                svg.Append("</a>");
            }

            return svg.ToString();

        }

        /// <summary>
        /// Handler script strings like this and those below are empty by default and written
        /// escaped into both the XML and the SVG attributes.
        /// </summary>
        public string onfocusin
        {
            get
            {
                return this._onfocusin;
            }
            set
            {
                this._onfocusin = value;
            }
        }

        public string onfocuout
        {
            get
            {
                return this._onfocuout;
            }
            set
            {
                this._onfocuout = value;
            }
        }

        public string onactivate
        {
            get
            {
                return this._onactivate;
            }
            set
            {
                this._onactivate = value;
            }
        }

        public string onclick
        {
            get
            {
                return this._onclick;
            }
            set
            {
                this._onclick = value;
            }
        }

        public string onmousedown
        {
            get
            {
                return this._onmousedown;
            }
            set
            {
                this._onmousedown = value;
            }
        }

        public string onmouseup
        {
            get
            {
                return this._onmouseup;
            }
            set
            {
                this._onmouseup = value;
            }
        }

        public string onmousemove
        {
            get
            {
                return this._onmousemove;
            }
            set
            {
                this._onmousemove = value;
            }
        }

        public string onmouseout
        {
            get
            {
                return this._onmouseout;
            }
            set
            {
                this._onmouseout = value;
            }
        }

        /// <summary>
        /// When true, ToSVG wraps the text in an a element whose href is SupperLink.
        /// </summary>
        public bool ShowSupperLink
        {
            get
            {
                return this._showSupperLink;
            }
            set
            {
                this._showSupperLink = value;
            }
        }

        public string SupperLink
        {
            get
            {
                return this._supperLink;
            }
            set
            {
                this._supperLink = value;
            }
        }

        private ISGFont _font = new SGFont();
        private string _text = "notext";
        /// <summary>
        /// Box size in world units, 1 by 1 by default; ToPolygon, Envelope and ModifyEnvelope
        /// center it on the anchor.
        /// </summary>
        private double _width = 1;
        private double _height = 1;
        private bool _showRect = false;
        private ISGRGBColor _labelColor = new SGRGBColor(Color.Black);
        private ISGFont _labelFont = new SGFont();
        private bool _showLabel = false;
        private bool _backShowLabel = false;
        private ISGLabelLocation _labelLocation = new SGLabelLocation();
        //geometry
        private ISGGeometry _geometry = null;
        private bool _locked = false;
        private string _labelAttribute = "";
        /// <summary>
        /// A fresh GUID in n format, 32 hex digits with no hyphens; LoadFromXml overwrites it when
        /// an ELEMENTUID tag is present.
        /// </summary>
        private string _elementUID = Guid.NewGuid().ToString("n");
        private ISGRGBColor _color = new SGRGBColor(Color.Black);
        private bool _selected = false;
        /// <summary>
        /// Accumulated by Rotate and used as the rotation about the anchor in ToPolygon, Envelope
        /// and ModifyEnvelope.
        /// </summary>
        private double _angle = 0.00;
        private ISGAttributeCollection _attrs = new SGAttributeCollection();
        private bool _visible = true;

        //svg surport
        private string _onfocusin = "";
        private string _onfocuout = "";
        private string _onactivate = "";
        private string _onclick = "";
        private string _onmousedown = "";
        private string _onmouseup = "";
        private string _onmousemove = "";
        private string _onmouseout = "";
        private bool _showSupperLink = false;
        private string _supperLink = "";
    }
}

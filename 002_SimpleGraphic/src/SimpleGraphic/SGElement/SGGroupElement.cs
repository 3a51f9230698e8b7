/*
 * A group element whose geometry, hit test, intersection, color, envelope change and drawing all
 * come from its child elements. The group itself also keeps attributes, label settings, a lock and
 * selection state, a UID, and SVG event and hyperlink strings. ToXml writes all of this as an
 * ELEMENT node, and LoadFromXml reads the same tag names back, children included. ToSVG wraps the
 * children's SVG in a g element that carries the event attributes. Clone copies the whole tree,
 * cloning each child and each style object.
 */
using System;
using System.Text;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;
using System.Xml;
using System.Drawing;
using System.Security;
using SimpleGraphic.SGSVGSurport;

namespace SimpleGraphic.SGElement
{
	/// <summary>
	/// 节点元素.
	/// </summary>
	public class SGGroupElement : ISGGroupElement, ISGElement, ISGClone, ISGSVGElementSurport
	{
        /// <summary>
        /// Children owned by the group. Geometry, color, hit testing and envelope changes are all
        /// computed from or passed on to this collection.
        /// </summary>
        private ISGElementCollection _elements = new SGElementCollection();
		
        private ISGRGBColor _labelColor = new SGRGBColor(Color.Black);
        private ISGFont _labelFont = new SGFont();
        private ISGLabelLocation _labelLocation = new SGLabelLocation();
        
        private bool _showLabel;
        private bool _backShowLabel;
        private string _labelAttribute = "";

        private bool _locked;
        private bool _selected;
        /// <summary>
        /// Each new group gets a fresh GUID in "n" format: 32 hex digits with no hyphens.
        /// LoadFromXml and Clone overwrite it with a stored or copied value.
        /// </summary>
        private string _elementUID = Guid.NewGuid().ToString("n");
        private ISGAttributeCollection _attrs = new SGAttributeCollection();
        /// <summary>
        /// Groups start visible. Draw only draws while this is true.
        /// </summary>
        private bool _visible = true;

        /// <summary>
        /// Recreates the collection if it is null, so callers of Elements never receive null.
        /// </summary>
        public ISGElementCollection Elements
        {
            get 
            {
                if (_elements == null)
                {
                    _elements = new SGElementCollection();
                }
                return _elements; 
            }
        }
        public ISGRGBColor LabelColor
        {
            get { return _labelColor; }
            set { _labelColor = value; }
        }
        public ISGFont LabelFont
        {
            get { return _labelFont; }
            set { _labelFont = value; }
        }
        public bool ShowLabel
        {
            get { return _showLabel; }
            set { _showLabel = value; }
        }
        public bool BackShowLabel
        {
            get { return _backShowLabel; }
            set { _backShowLabel = value; }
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
        /// Returns true at the first child that intersects the geometry. An empty group never
        /// intersects.
        /// </summary>
        public bool IsIntersect(ISGGeometry geometry)
        {
            for (int i = 0; i < Elements.Count; i++)
            {
                if (Elements[i].IsIntersect(geometry))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks the direct child nodes and matches on the upper-cased node name, so tag case does
        /// not matter. GEOMETRY and unknown tags are skipped, because the group's geometry comes
        /// from its children. The method ends by returning true, but a value that Convert.ToBoolean
        /// cannot parse throws instead.
        /// </summary>
        public bool LoadFromXml(System.Xml.XmlNode node)
        {
            XmlNodeList childNodes = node.ChildNodes;
            for (int i = 0; i < childNodes.Count; i++)
            {
                XmlNode childNode = childNodes[i];

                switch (childNodes[i].Name.ToUpper())
                {
                    // 需要处理的几何对象
                    case "GEOMETRY":
                        break;

                    // 锁定 
                    case "LOCKED":
                        _locked = Convert.ToBoolean(childNode.InnerText);
                        break;

                    case "VISIBLE":
                        {
                            _visible = Convert.ToBoolean(childNode.InnerText);
                            break;
                        }

                    // ElementUID
                    case "ELEMENTUID":
                        _elementUID = childNode.InnerText;
                        break;

                    // Attribute
                    case "ATTRIBUTE":
                        this.Attributes.LoadFromXml(childNode);
                        break;

                    // 颜色
                    case "ELEMENTCOLOR":
                        // This goes through the ElementColor setter, so the color reaches only the
                        // children already loaded. Example: if ELEMENTCOLOR comes before ELEMENTS,
                        // the collection is still empty and nothing is colored.
                        ElementColor = new SGRGBColor(childNode.InnerText);
                        break;

                    // 被选择
                    case "SELECTED":
                        _selected = Convert.ToBoolean(childNode.InnerText);
                        break;

                    // 标示属性
                    case "LABELATTRIBUTE":
                        _labelAttribute = childNode.InnerText;
                        break;

                    // 是否显示标示
                    case "SHOWLABEL":
                        _showLabel = Convert.ToBoolean(childNode.InnerText);
                        break;

                    // 标示颜色
                    case "LABELCOLOR":
                        _labelColor = new SGRGBColor(childNode.InnerText);
                        break;

                    // 标示字体
                    case "LABELFONT":

                        // Only the first child node of LABELFONT is read. This matches ToXml,
                        // which writes the font's own XML as the content of that tag.
                        _labelFont.LoadFromXml(childNode.ChildNodes[0]);
                        break;

                    // 标示位置
                    case "LABELLOCATION":

                        _labelLocation.LoadFromXml(childNode.ChildNodes[0]);
                        break;
                    // 子级元素
                    case "ELEMENTS":
                        // The children's XML is handed to the collection. This reads back what
                        // ToXml wrote with Elements.ToXml().
                        this.Elements.LoadFromXml(childNode.ChildNodes);
                        break;
                    case "SVGSURPPORT":
                        {
                            // The event strings and the link are attributes of one SVGSURPPORT
                            // node. Each of the ten names is read through the attribute indexer,
                            // matching the ten attributes ToXml writes.
                            XmlAttributeCollection col = childNode.Attributes;
                            this._onfocusin = col["onfocusin"].Value;
                            this._onfocuout = col["onfocuout"].Value;
                            this._onactivate = col["onactivate"].Value;
                            this._onclick = col["onclick"].Value;
                            this._onmousedown = col["onmousedown"].Value;
                            this._onmouseup = col["onmouseup"].Value;
                            this._onmousemove = col["onmousemove"].Value;
                            this._onmouseout = col["onmouseout"].Value;
                            this._showSupperLink = Convert.ToBoolean(col["ShowSupperLink"].Value);
                            this._supperLink = col["SupperLink"].Value;
                            break;
                        }

                    default:
                        break;

                }
            }
            return true;
        }

        /// <summary>
        /// Builds the XML by string concatenation. Free text passes through SecurityElement.Escape,
        /// so characters such as &amp;, &lt;, &gt; and quotes become entities. Booleans are written
        /// with ToString as "True" or "False", which Convert.ToBoolean reads back in LoadFromXml.
        /// </summary>
        public string ToXml()
        {
            StringBuilder sb = new StringBuilder();

            // TYPE comes from the Type property, which is always elementGroupType for this class.
            sb.Append("<ELEMENT TYPE=\"" + this.Type.ToString() + "\">\n");

            // 锁定

            sb.Append("<LOCKED>");
            sb.Append(this.Locked.ToString());
            sb.Append("</LOCKED>\n");

            // 标示属性

            sb.Append("<LABELATTRIBUTE>");
            // LabelAtrribute returns _labelAttribute, so LABELATTRIBUTE is written twice with the
            // same value. LoadFromXml assigns it once for each copy, and the result is the same.
            sb.Append(SecurityElement.Escape(this.LabelAtrribute.ToString()));
            sb.Append("</LABELATTRIBUTE>\n");

            // 可见

            sb.Append("<VISIBLE>");
            sb.Append(this._visible.ToString());
            sb.Append("</VISIBLE>");
            // 唯一ID

            sb.Append("<ELEMENTUID>");
            sb.Append(SecurityElement.Escape(this.ElementUID));
            sb.Append("</ELEMENTUID>\n");

            // 属性

            sb.Append(this._attrs.ToXml());

            // 是否被选择
            sb.Append("<SELECTED>");
            sb.Append(this.Selected.ToString());
            sb.Append("</SELECTED>\n");


            // 标示属性

            sb.Append("<LABELATTRIBUTE>");
            sb.Append(SecurityElement.Escape(this._labelAttribute));
            sb.Append("</LABELATTRIBUTE>");

            // 显示标示

            sb.Append("<SHOWLABEL>");
            sb.Append(this._showLabel.ToString());
            sb.Append("</SHOWLABEL>");


            // 标示颜色

            sb.Append("<LABELCOLOR>");
            sb.Append(this._labelColor.ToString());
            sb.Append("</LABELCOLOR>");

            // 标示字体

            sb.Append("<LABELFONT>");
            sb.Append(this._labelFont.ToXml());
            sb.Append("</LABELFONT>");


            sb.Append("<LABELLOCATION>");
            sb.Append(this._labelLocation.ToXml());
            sb.Append("</LABELLOCATION>");

            // Child XML goes inside ELEMENTS, which LoadFromXml passes back to
            // Elements.LoadFromXml.
            sb.Append("<ELEMENTS>\n");
            sb.Append(Elements.ToXml());
            sb.Append("</ELEMENTS>\n");

            // A self-closing tag whose attribute values are escaped, so a quote in script text
            // cannot end the attribute early. ShowSupperLink is a boolean and is written
            // unescaped.
            sb.Append("<SVGSURPPORT ");
            sb.Append("onfocusin=\"");
            sb.Append(SecurityElement.Escape(this._onfocusin));
            sb.Append("\" onfocuout=\"");
            sb.Append(SecurityElement.Escape(this._onfocuout));
            sb.Append("\" onactivate=\"");
            sb.Append(SecurityElement.Escape(this._onactivate));
            sb.Append("\" onclick=\"");
            sb.Append(SecurityElement.Escape(this._onclick));
            sb.Append("\" onmousedown=\"");
            sb.Append(SecurityElement.Escape(this._onmousedown));
            sb.Append("\" onmouseup=\"");
            sb.Append(SecurityElement.Escape(this._onmouseup));
            sb.Append("\" onmousemove=\"");
            sb.Append(SecurityElement.Escape(this._onmousemove));
            sb.Append("\" onmouseout=\"");
            sb.Append(SecurityElement.Escape(this._onmouseout));
            sb.Append("\" ShowSupperLink=\"");
            sb.Append(this._showSupperLink.ToString());
            sb.Append("\" SupperLink=\"");
            sb.Append(SecurityElement.Escape(this._supperLink));

            sb.Append("\" />");

            sb.Append("</ELEMENT>\n");

            return sb.ToString();
        }

        #region ISGElement Members

        public ISGGeometry Geometry
        {
            get
            {
                // Every read builds a new collection holding each child's geometry, in child
                // order. Center, Envelope and Rotate all work through this freshly built
                // collection.
                ISGGeometryCollection geoColl = new SGGeometryCollection();

                for (int i = 0; i < _elements.Count; i++)
                {
                    geoColl.AddGeometry(-1, _elements[i].Geometry);
                }

                return geoColl;

            }
            set
            {
                // The setter requires an ISGGeometryCollection; any other type fails the cast. It
                // assigns entry i to child i, so it needs at least as many entries as there are
                // children, in the order the getter produces.
                ISGGeometryCollection geoColl = (ISGGeometryCollection)value;

                for (int i = 0; i < _elements.Count; i++)
                {
                    _elements[i].Geometry = geoColl[i];
                }
            }
        }


        public bool Draw(ISGDisplay display)
        {
            // Drawing is handed to the display with the whole group. A hidden group returns false
            // and draws nothing.
            if (_visible)
            {
                display.DrawGroupElement(this);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A point hits the group if it hits any child. An empty group is never hit.
        /// </summary>
        public bool HitTest(ISGPoint point)
        {
            for (int i = 0; i < _elements.Count; i++)
            {
                if (_elements[i].HitTest(point))
                {
                    return true;
                }
            }
            return false;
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
                // Reports the first child's color, or null for an empty group.
                if (_elements.Count > 0)
                {
                    return _elements[0].ElementColor;
                }
                return null;
            }
            set
            {
                // Each child gets its own clone, so changing one child's color object later does
                // not affect its siblings or the caller's value.
                for (int i = 0; i < _elements.Count; i++)
                {
                    _elements[i].ElementColor = (ISGRGBColor)value.Clone();
                }
            }
        }

        public void Rotate(ISGPoint point, double angle)
        {
            Geometry.Rotate(point, angle);
        }

        /// <summary>
        /// Looks up an attribute's value by name. The setter replaces the entry with a new
        /// SGKeyValue under that name.
        /// </summary>
        public string this[string attrName]
        {
            get
            {
                return _attrs[attrName].Value;
            }
            set
            {
                _attrs[attrName] = new SGKeyValue(attrName, value);
            }
        }

        public ISGPoint Center
        {
            get
            {
                // The center is the center of the combined geometry's envelope.
                return Geometry.Envelope.CenterAt();
            }
            set
            {
                // Moves by the difference between the target and the current center. Example: a
                // current center of (10,10) set to (15,7) gives Move(5,-3).
                Geometry.Move(value.X - this.Center.X, value.Y - this.Center.Y);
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
                // Each read rebuilds the combined geometry and returns its envelope.
                return Geometry.Envelope;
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
                return SGElementTypeEnum.elementGroupType;
            }
        }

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

        public int AttrCount
        {
            get
            {
                return _attrs.Count;
            }
        }

        public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
        {
            // Resizing is passed to the child collection with both the reference envelope and the
            // new one.
            _elements.ModifyEnvelope(refEnv, newEnv);
        }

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

        #endregion

        #region ISGClone Members

        /// <summary>
        /// Deep copy. Each child is cloned, and the attributes, label color, font and location are
        /// cloned too. Flags and strings are copied, and so is ElementUID, so the copy keeps the
        /// same UID as the source.
        /// </summary>
        public ISGClone Clone()
        {
            ISGGroupElement newele = new SGGroupElement();
            int i;
            for (i = 0; i < this.Elements.Count; i++)
            {
                newele.Elements.Add(-1, (ISGElement)this.Elements[i].Clone());
            }
            newele.ElementUID = this.ElementUID;
            newele.LabelAtrribute = this.LabelAtrribute;
            newele.Attributes = (ISGAttributeCollection)this.Attributes.Clone();
            newele.Locked = this.Locked;
            newele.Selected = this.Selected;
            newele.ShowLabel = this._showLabel;
            newele.LabelColor = (ISGRGBColor)this._labelColor.Clone();
            newele.LabelFont = (ISGFont)this._labelFont.Clone();
            newele.LabelLocation = (ISGLabelLocation)this._labelLocation.Clone();
            newele.BackShowLabel = this._backShowLabel;
            newele.Visible = this._visible;

            // newele is always an SGGroupElement, which implements ISGSVGElementSurport, so the
            // SVG fields are copied here.
            if (newele is ISGSVGElementSurport)
            {
                ISGSVGElementSurport svgele = (ISGSVGElementSurport)newele;
                svgele.onfocusin = this._onfocusin;
                svgele.onfocuout = this._onfocuout;
                svgele.onactivate = this._onactivate;
                svgele.onclick = this._onclick;
                svgele.onmousedown = this._onmousedown;
                svgele.onmouseup = this._onmouseup;
                svgele.onmousemove = this._onmousemove;
                svgele.onmouseout = this._onmouseout;
                svgele.ShowSupperLink = this._showSupperLink;
                svgele.SupperLink = this._supperLink;
            }
            return newele;
        }

        #endregion

        #region ISGSVGElementSurport Members

        /// <summary>
        /// When ShowSupperLink is set, the output is wrapped in an a element with an escaped
        /// xlink:href. Inside is a g element carrying the eight escaped event attributes, then the
        /// SVG of each child that supports SVG; other children are left out. path, rect and env are
        /// passed to every child unchanged.
        /// </summary>
        public string ToSVG(string path, Rectangle rect, ISGEnvelope env)
        {
            StringBuilder sb = new StringBuilder();
            if (this._showSupperLink)
            {
                sb.AppendFormat("<a xlink:href=\"{0}\">", SecurityElement.Escape(this._supperLink));
            }
            // The array order must match placeholders {0} to {7} in the format string below.
            string[] strs = new string[8];
            strs[0] = SecurityElement.Escape(this._onfocusin);
            strs[1] = SecurityElement.Escape(this._onfocuout);
            strs[2] = SecurityElement.Escape(this._onactivate);
            strs[3] = SecurityElement.Escape(this._onclick);
            strs[4] = SecurityElement.Escape(this._onmousedown);
            strs[5] = SecurityElement.Escape(this._onmouseup);
            strs[6] = SecurityElement.Escape(this._onmousemove);
            strs[7] = SecurityElement.Escape(this._onmouseout);
            string str = string.Format(" onfocusin=\"{0}\" onfocuout=\"{1}\" onactivate=\"{2}\" onclick=\"{3}\" onmousedown=\"{4}\" onmouseup=\"{5}\" onmousemove=\"{6}\" onmouseout=\"{7}\"", strs);
            sb.AppendFormat("<g {0}>", str);
            for (int i = 0; i < this._elements.Count; i++)
            {
                if (this._elements[i] is ISGSVGElementSurport)
                {
                    sb.Append(((ISGSVGElementSurport)this._elements[i]).ToSVG(path, rect, env));
                }
            }
            sb.Append("</g>");
            if (this._showSupperLink)
            {
                sb.Append("</a>");
            }

            return sb.ToString();
        }

        /// <summary>
        /// The event strings default to empty, so a new group writes empty attribute values to both
        /// XML and SVG.
        /// </summary>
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

        /// <summary>
        /// Off by default, so ToSVG adds no link wrapper unless this is set or loaded as True.
        /// </summary>
        private bool _showSupperLink = false;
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

        #endregion
	}
}

/*
 * Holds a polyline drawing element: its geometry, colors, label settings, dash style, style list,
 * lock, visible and selected flags, an attribute collection, and a set of SVG event handler
 * strings with an optional hyperlink. The same private fields feed three outputs. ToXml writes
 * them as an ELEMENT fragment that LoadFromXml reads back by tag name, Clone copies them into a
 * new instance, and ToSVG turns the geometry into a polyline tag in client pixels. Drawing goes
 * through the display's DrawPolyline, while hit testing, rotation, envelope changes and
 * intersection all go to the geometry. Geometry starts out null, so it must be set or loaded
 * before any of those calls.
 */
using System;
 using System.Collections.Generic;
 using System.Drawing;
 using System.Drawing.Drawing2D;
 using System.Globalization;
 using System.Security;
 using System.Text;
 using System.Xml;
 using SimpleGraphic.SGCore;
 using SimpleGraphic.SGShape;
 using SimpleGraphic.SGUtil;
using SimpleGraphic.SGSVGSurport;
 
 namespace SimpleGraphic.SGElement
{
    /// <summary>
    /// 表示一个变化的折线
    /// </summary>
    public class SGPolylineElement:ISGPolylineElement, ISGSVGElementSurport
	{
        /// <summary>
        /// SVG中的事件
        /// </summary>
        private string _onfocusin = "";

        /// <summary>
        /// The event strings are stored raw and are escaped with SecurityElement.Escape only when
        /// written out by ToXml or ToSVG. All of them start empty, so an element that never loads
        /// an SVGSURPPORT node writes empty attribute values.
        /// </summary>
        private string _onfocuout = "";

        private string _onactivate = "";

        private string _onclick = "";

        private string _onmousedown = "";

        private string _onmouseup = "";

        private string _onmousemove = "";

        private string _onmouseout = "";

        #region "ISGPolylineElement 成员"

        /// <summary>
        /// Serves two purposes: it is the search tolerance passed to SnapTest in HitTest, and it is
        /// the stroke-width written by ToSVG.
        /// </summary>
        private float _width = SGConstData.DEFAULT_LINE_WIDTH;

        /// <summary>
        /// 获取或设置样式范围
        /// </summary>
        public float BoundWidth
        {
            get { return _width ; }
            set { _width=value ; }
        }

        /// <summary>
        /// Only a getter is exposed, so callers change the styles by editing this list in place.
        /// LoadFromXml appends to it without clearing it first.
        /// </summary>
        private List<SGPolylineStyle> _styles=new List<SGPolylineStyle>();

        /// <summary>
        /// 获取折线显示样式
        /// </summary>
        public List<SGPolylineStyle> Styles
        {
            get { return _styles; }
        }

        /// <summary>
        /// Left at the enum's default until it is set or loaded. ToXml stores its name and
        /// LoadFromXml parses that name back, for example "Dash" becomes DashStyle.Dash.
        /// </summary>
        private DashStyle _dashStyle;

        public DashStyle DashStyle
        {
            get { return _dashStyle; }
            set { _dashStyle = value; }
        }

        /// <summary>
        /// 文本颜色
        /// </summary>
        private ISGRGBColor _labelColor = new SGRGBColor(Color.Black);
        public ISGRGBColor LabelColor
        {
            get { return _labelColor; }
            set { _labelColor = value; }
        }
        /// <summary>
        /// 文本字体
        /// </summary>
        private ISGFont _labelFont = new SGFont();

        public ISGFont LabelFont
        {
            get { return _labelFont; }
            set { _labelFont = value; }
        }

        private bool _showLabel;

        public bool ShowLabel
        {
            get { return _showLabel; }
            set { _showLabel = value; }
        }

        /// <summary>
        /// This value is copied by Clone.
        /// </summary>
        private bool _backShowLabel;

        public bool BackShowLabel
        {
            get { return _backShowLabel; }
            set { _backShowLabel = value; }
        }

        private ISGLabelLocation _labelLocation = new SGLabelLocation();
        
        /// <summary>
        /// 文本相对元素的位置
        /// </summary>
        public ISGLabelLocation LabelLocation
        {
            get { return _labelLocation; }
            set { _labelLocation = value; }
        }
        /// <summary>
        /// 测试元素是否和指定几何体相交
        /// </summary>
        /// <param name="geometry">比较几何体</param>
        /// <returns>true:相交 false:不相交</returns>
        public bool IsIntersect(ISGGeometry geometry)
        {
            // An envelope argument is tested exactly against this element's geometry. Any other
            // geometry is reduced to its bounding envelope first, so the result for lines or
            // polygons is a bounding-box test that can report true when the shapes themselves do
            // not touch.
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

        /// <summary>
        /// 根据指定Xml节点加载配置
        /// </summary>
        /// <param name="node">XmlNode实例</param>
        /// <returns></returns>
        public bool LoadFromXml(XmlNode node)
        {
            // Child nodes are matched by exact, case-sensitive name, so their order does not
            // matter. Unknown names fall to default and are ignored, and fields with no matching
            // node keep their current values. The method returns true in every case; bad input
            // surfaces as an exception instead.
            XmlNodeList nodes = node.ChildNodes;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode item = nodes[i];
                switch (item.Name)
                {
                    case "GEOMETRY":
                        _geometry = SGUtil.SGGeometryUtil.LoadGeometryForElement(item);
                        break;
                    case "LOCKED":
                        // Convert.ToBoolean accepts the "True"/"False" text that bool.ToString
                        // writes in ToXml, and it throws FormatException on any other text.
                        _locked = Convert.ToBoolean(item.InnerText);
                        break;
                    case "VISIBLE":
                        _visible = Convert.ToBoolean(item.InnerText);
                        break;
                    case "ELEMENTUID":
                        _elementUID = item.InnerText;
                        break;
                    case "ATTRIBUTE":
                        Attributes.LoadFromXml(item);
                        break;
                    case "ELEMENTCOLOR":
                        ElementColor = new SGRGBColor(item.InnerText);
                        break;
                    case "SELECTED":
                        _selected = Convert.ToBoolean(item.InnerText);
                        break;
                    case "LABELATTRIBUTE":
                        _labelAttribute = item.InnerText;
                        break;
                    case "SHOWLABEL":
                        _showLabel =Convert.ToBoolean(item.InnerText);
                        break;
                    case "LABELCOLOR":
                        _labelColor = new SGRGBColor(item.InnerText);
                        break;
                    case "LABELFONT":
                        // Only the first child is passed on, because ToXml writes the font's own
                        // XML as the single child of LABELFONT. LABELLOCATION below follows the
                        // same rule.
                        _labelFont.LoadFromXml(item.ChildNodes[0]);
                        break;
                    case "LABELLOCATION":
                        _labelLocation.LoadFromXml(item.ChildNodes[0]);
                        break;
                    // This tag is mixed case, unlike the others, and it must match the BoundWidth
                    // tag written by ToXml. Convert.ToSingle uses the current culture, as does the
                    // _width.ToString call that writes the value.
                    case "BoundWidth":
                        _width = Convert.ToSingle(item.InnerText);
                        break;
                    case "DASHSTYLE":
                        DashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), item.InnerText);
                        break;
                    case "STYLES":
                        // Each child is parsed into a new style. A child whose LoadFromXml returns
                        // false is skipped, and the rest are still read.
                        for (int j = 0; j < item.ChildNodes.Count; j++)
                        {
                            SGPolylineStyle style = new SGPolylineStyle();
                            if (style.LoadFromXml(item.ChildNodes[j]))
                            {
                                this._styles.Add(style);
                            }
                        }
                        break;
                    case "SVGSURPPORT":
                        {
                            // Every attribute read here must be present. The collection's name
                            // indexer returns null for a missing attribute, so reading Value then
                            // throws NullReferenceException. The names match the ones ToXml
                            // writes, including onfocuout.
                            XmlAttributeCollection atts = item.Attributes;
                            _onfocusin = atts["onfocusin"].Value;
                            _onfocuout = atts["onfocuout"].Value;
                            _onactivate = atts["onactivate"].Value;
                            _onclick = atts["onclick"].Value;
                            _onmousedown = atts["onmousedown"].Value;
                            _onmouseup = atts["onmouseup"].Value;
                            _onmousemove = atts["onmousemove"].Value;
                            _onmouseout = atts["onmouseout"].Value;
                            _showSupperLink =Convert.ToBoolean(atts["ShowSupperLink"].Value);
                            _supperLink = atts["SupperLink"].Value;
                        }
                        break;
                    default:
                        break;
                }
            }
            return true;
        }

        private ISGGeometry _geometry;
        /// <summary>
        /// 获取或设置元素对于的几何对象
        /// </summary>
        public ISGGeometry Geometry
        {
            get
            {
                return _geometry;
            }
            set
            {
                _geometry=value;
            }
        }

        /// <summary>
        /// 把自身绘制到显示设备上
        /// </summary>
        /// <param name="display">ISGDisplay实例</param>
        /// <returns></returns>
	    public bool Draw(ISGDisplay display)
	    {
            // A hidden element makes no call to the display, and false tells the caller that
            // nothing was drawn.
            if (this._visible)
            {
                display.DrawPolyline(this);
                return true;
            }
            return false;
	    }

        public bool HitTest(ISGPoint point)
        {
            // BoundWidth is the snap tolerance, so a point within that distance of the polyline
            // counts as a hit. A non-null snap result is all this method checks.
            if (Geometry.SnapTest(point, BoundWidth, 0) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否被锁定
        /// </summary>
        private bool _locked;
	    public bool Locked
	    {
            get { return _locked; }
            set { _locked = value; }
	    }
        /// <summary>
        /// 标签显示属性字段
        /// </summary>
        private string _labelAttribute ="";
        /// <summary>
        /// 获取或设置文本标签属性
        /// </summary>
	    public string LabelAtrribute
	    {
            get { return _labelAttribute; }
            set { _labelAttribute = value; }
	    }
        /// <summary>
        /// 获取或设置元素UID
        /// </summary>
        private string _elementUID = Guid.NewGuid().ToString("n");

	    /// <summary>
	    /// The default is a new GUID in "n" form, 32 hex digits with no hyphens. LoadFromXml and
	    /// Clone overwrite it, so a clone carries the same UID as its source.
	    /// </summary>
	    public string ElementUID
	    {
            get { return _elementUID; }
            set { _elementUID = value; }
	    }

        /// <summary>
        /// 表示元素颜色
        /// </summary>
        private ISGRGBColor _color = new SGRGBColor(Color.Black);
        /// <summary>
        /// 获取或设置颜色显示对象的边框颜色
        /// </summary>
	    public ISGRGBColor ElementColor
	    {
            get { return _color; }
            set { _color = value; }
	    }
        /// <summary>
        /// 当前元素以指定点为中心点旋转指定的角度
        /// </summary>
        /// <param name="point"></param>
        /// <param name="angle"></param>
	    public void Rotate(ISGPoint point, double angle)
	    {
            // Rotation changes the geometry in place. Center and Envelope are read from the
            // geometry each time, so they reflect the new position.
            this.Geometry.Rotate(point,angle);
	    }

        /// <summary>
        /// 属性容器
        /// </summary>
        private ISGAttributeCollection _attrs = new SGAttributeCollection();


        /// <summary>
        /// 属性
        /// </summary>
        /// <param name="attrName"></param>
        /// <returns></returns>
	    public string this[string attrName]
	    {
            get
            {
                return this._attrs[attrName].Value;
            }
            set
            {
                // Setting a value replaces the whole entry with a new key/value pair under the
                // same name.
                this._attrs[attrName] = new SGKeyValue(attrName, value);
            }
	    }
        /// <summary>
        /// 获取当前元素的中心点
        /// </summary>
	    public ISGPoint Center
	    {
	        get
	        {
               // The center of the geometry's bounding envelope is used, not a point on the line
               // itself.
               return this.Geometry.Envelope.CenterAt(); 
	        }
	    }
        /// <summary>
        /// 获取或设置当前元素的旋转中心点
        /// </summary>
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
        /// 获取元素的外接矩形
        /// </summary>
	    public ISGEnvelope Envelope
	    {
            get { return this.Geometry.Envelope; }
	    }

        /// <summary>
        /// 获取当前元素的Xml字符串
        /// </summary>
        /// <returns></returns>
	    public string ToXml()
	    {
	        StringBuilder builder=new StringBuilder();
                // Each tag name written here matches a case label in LoadFromXml, and that match
                // is what lets the output load back. Text that may hold markup characters (the
                // label attribute, the event strings and the link) is escaped. Booleans, colors
                // and numbers are written with ToString.
                builder.Append("<ELEMENT TYPE=\"" + this.Type.ToString() + "\">\n");
                builder.Append("<GEOMETRY TYPE=\""+this.Geometry.Type.ToString()+"\">\n");
                builder.Append(this.Geometry.ToXml());
                builder.Append("</GEOMETRY>\n");
                builder.Append("<LOCKED>");
                builder.Append(this.Locked.ToString());
                builder.Append("</LOCKED>\n");
                builder.Append("<VISIBLE>");
                builder.Append(this._visible.ToString());
                builder.Append("</VISIBLE>");
                builder.Append("<ELEMENTUID>");
                builder.Append(this.ElementUID);
                builder.Append("</ELEMENTUID>\n");
                // The attribute collection writes its own markup here; LoadFromXml hands its
                // ATTRIBUTE node back to that collection.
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
                builder.Append("<BoundWidth>");
                builder.Append(this._width.ToString());
                builder.Append("</BoundWidth>\n");
                builder.Append("<STYLES>");
                // Each style writes its own markup, in list order. LoadFromXml reads them back as
                // the children of STYLES in the same order.
                for (int i = 0; i < this._styles.Count; i++)
                {
                    builder.Append(this._styles[i].ToXml());
                }
                builder.Append("</STYLES>\n");
                builder.Append("<DASHSTYLE>");
                builder.Append(this.DashStyle.ToString());
                builder.Append("</DASHSTYLE>\n");
                // The event handlers and the hyperlink are written as attributes of one empty
                // SVGSURPPORT tag. Escaping keeps a quote inside a handler from ending the
                // attribute early, for example onclick="a&quot;b".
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
        /// <summary>
        /// 是否被选中
        /// </summary>
        private bool _selected;
        /// <summary>
        /// 获取或设置是否被选中
        /// </summary>
	    public bool Selected
	    {
            get { return _selected; }
            set { _selected = value; }
	    }

        /// <summary>
        /// 获取当前元素的类型
        /// </summary>
	    public SGElementTypeEnum Type
	    {
            get { return SGElementTypeEnum.elementPolyLineType; }
	    }
        /// <summary>
        /// 获取或设置当前元素对象的属性集
        /// </summary>
	    public ISGAttributeCollection Attributes
	    {
            get { return _attrs; }
            set { this._attrs = value;}
	    }
        /// <summary>
        /// 获取当前元素对象的属性字段总数
        /// </summary>
	    public int AttrCount
	    {
            get { return this._attrs.Count; }
	    }

        /// <summary>
        /// 根据指定的外接矩形生成新的几何对象的外接矩形
        /// </summary>
        /// <param name="refEnv">被修改的外接矩形</param>
        /// <param name="newEnv">外接矩形</param>
        public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
        {
            this._geometry.ModifyEnvelope(refEnv, newEnv);
        }


        /// <summary>
        /// 显示或隐藏
        /// </summary>
        private bool _visible=true;
        /// <summary>
        /// 获取或设置是否显示
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// 克隆当前对象
        /// </summary>
        /// <returns></returns>
	    public ISGClone Clone()
	    {
            // The static type is the interface, so the SVG-specific fields are set further down
            // through a cast.
            ISGPolylineElement ele = new SGPolylineElement();
            ele.DashStyle = this.DashStyle;
            ele.ElementColor = this.ElementColor;
            ele.ElementUID = this.ElementUID;
            ele.BoundWidth = this.BoundWidth;
            // Style entries are added to the new list as they are, without calling Clone. The
            // label color, font and location below are cloned, and the element color is assigned
            // directly.
            for (int i = 0; i < this.Styles.Count; i++)
            {
                ele.Styles.Add(this.Styles[i]);
            }
            // The geometry is cloned, so moving or rotating the copy leaves this element's
            // geometry unchanged.
            ele.Geometry = this.Geometry.Clone() as ISGGeometry;
            ele.LabelAtrribute = LabelAtrribute;
            ele.Attributes = (ISGAttributeCollection)Attributes.Clone();
            ele.Locked = Locked;
            ele.Selected = Selected;
            ele.Visible = this._visible;
            ele.ShowLabel = this._showLabel;
            ele.LabelColor = (ISGRGBColor)this._labelColor.Clone();
            ele.LabelFont = (ISGFont)this._labelFont.Clone();
            ele.LabelLocation = (ISGLabelLocation)this._labelLocation.Clone();
            ele.BackShowLabel = this._backShowLabel;
            // The new object is an SGPolylineElement, which implements ISGSVGElementSurport, so
            // this cast succeeds and the event and link fields are always copied.
            ISGSVGElementSurport support = ele as ISGSVGElementSurport;
            if (support!=null)
            {
                support.onfocusin=_onfocusin;
                support.onfocuout=_onfocuout;
                support.onactivate=_onactivate;
                support.onclick=_onclick;
                support.onmousedown=_onmousedown;
                support.onmouseup=_onmouseup;
                support.onmousemove=_onmousemove;
                support.onmouseout=_onmouseout;
                support.ShowSupperLink=_showSupperLink;
                support.SupperLink=_supperLink;
            }
            return ele;
	    }


        #endregion

        public string ToSVG(string path, Rectangle rect, ISGEnvelope env)
        {
            StringBuilder sbd = new StringBuilder();
            // When a link is shown, the polyline is wrapped in an SVG anchor. The matching closing
            // tag is appended after the polyline, under the same flag.
            if (_showSupperLink)
            {
                sbd.AppendFormat("<a xlink:href=\"{0}\">",SecurityElement.Escape(_supperLink));
            }
            // The eight escaped handlers fill placeholders {0} to {7} in the order of the format
            // string below.
            string[] events = { SecurityElement.Escape(_onfocusin), SecurityElement.Escape(_onfocuout), SecurityElement.Escape(_onactivate), SecurityElement.Escape(_onclick), SecurityElement.Escape(_onmousedown), SecurityElement.Escape(_onmouseup), SecurityElement.Escape(_onmousemove), SecurityElement.Escape(_onmouseout) };
            string eventStr = string.Format(" onfocusin=\"{0}\" onfocuout=\"{1}\" onactivate=\"{2}\" onclick=\"{3}\" onmousedown=\"{4}\" onmouseup=\"{5}\" onmousemove=\"{6}\" onmouseout=\"{7}\"", events);
            // This cast requires the geometry to be a point collection, or an InvalidCastException
            // is thrown. GraphicToClient maps world coordinates into pixel Points, using rect and
            // env.
            Point[] points = SGGeometryUtil.GraphicToClient((ISGPointCollection)this._geometry,rect,env);
            string value = "";
            // The points are written as "x,y" pairs, each followed by a space. For example,
            // (10,20) and (30,40) give "10,20 30,40 ", with a trailing space. Point coordinates
            // are integers, so culture does not affect them.
            for (int i = 0; i < points.Length; i++)
            {
                value += points[i].X + "," + points[i].Y + " ";
            }
            // The stroke width is formatted with the invariant culture, so SVG always gets a dot
            // decimal such as "1.5". The polyline is drawn with fill="none", so only its stroke
            // shows.
            string[] values = { value,this._color.ToSVG(),this._width.ToString(CultureInfo.InvariantCulture),eventStr};
            sbd.AppendFormat("<polyline points=\"{0}\" stroke=\"{1}\" stroke-width=\"{2}\" fill=\"none\" {3} />",values);
            if (_showSupperLink)
            {
                sbd.Append("</a>");
            }
            points = null;
            return sbd.ToString();
        }

        #region ISGSVGElementSurport 成员

        /// <summary>
        /// The event properties below are plain accessors for the fields that ToXml, LoadFromXml,
        /// Clone and ToSVG use. Their names match the XML and SVG attribute names, including
        /// onfocuout.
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
        /// Decides whether ToSVG wraps the polyline in an anchor. It is saved and loaded as the
        /// ShowSupperLink attribute of SVGSURPPORT.
        /// </summary>
        private bool _showSupperLink;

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
        /// <summary>
        /// Starts empty. ToSVG uses it as the anchor's xlink:href only when ShowSupperLink is true,
        /// and it is escaped there and in ToXml.
        /// </summary>
        private string _supperLink="";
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

        #endregion
    }
}

/*
 * Represents an ellipse drawing element: its outline and fill styles, its label settings, its
 * identity, its locked, visible and selected flags, its attribute collection and its SVG event
 * strings, all built around one geometry object. The geometry in _geometry drives hit testing,
 * intersection, the envelope, the center, rotation and SVG export, so it must be set through the
 * Geometry setter or a GEOMETRY node in LoadFromXml before any of these are used. ToXml writes the
 * saved fields as child elements, and LoadFromXml matches the same tag names to read them back.
 * Draw passes the element to the display's DrawEllipse, and ToSVG maps the geometry into screen
 * coordinates. Clone deep-copies the geometry, the attributes and the label objects but shares the
 * outline and fill color objects.
 */
using System;
using System.Drawing;
using System.Security;
using System.Text;
using System.Xml;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;
using System.Drawing.Drawing2D;
using SimpleGraphic.SGSVGSurport;

namespace SimpleGraphic.SGElement
{
    /// <summary>
    /// 椭圆图元
    /// </summary>
    public class SGEllipseElement : ISGEllipseElement, SGSVGSurport.ISGSVGElementSurport
    {
        #region Member Data
        /// <summary>
        /// The outline width. ToXml writes it as BOUNDWIDTH, and ToSVG uses it as stroke-width.
        /// </summary>
        private float _boundWidth = SGConstData.DEFAULT_LINE_WIDTH;
        private ISGRGBColor _labelColor = new SGRGBColor(Color.Black);
        private ISGFont _labelFont = new SGFont();
        private ISGLabelLocation _labelLocation = new SGLabelLocation();
        /// <summary>
        /// Has no default. Null means the ellipse is not filled: ToXml then omits FILLCOLOR, and
        /// ToSVG writes fill="none".
        /// </summary>
        private ISGRGBColor _fillColor;
        /// <summary>
        /// Defaults to DashStyle.Solid, the zero value of the enum. It is saved by name in
        /// DASHSTYLE.
        /// </summary>
        private DashStyle _dashStyle;
        private bool _showLabel;
        /// <summary>
        /// Copied only by Clone. ToXml and LoadFromXml do not include it.
        /// </summary>
        private bool _backShowLabel;
        /// <summary>
        /// 指向几何对象的指针。椭圆图元包含一个Polygon几何
        /// 对象，它代表一个Ellipse的几何。当椭圆图元创建时，
        /// 其内部创建了一个Ellipse类型的ISGEllipse的实例。
        /// 这个ISGEllipse内部拥有一个SGEllipsePolygon类型的
        /// ISGPolygon。
        /// </summary>
        /// <see cref="SGElement.ISGEllipseElement"/>
        /// <seealso cref="SGShape.ISGEllipse"/>
        /// <seealso cref="SGShape.ISGPolygon"/>
        /// <seealso cref="SGShape.ISGEllipsePolygon"/>
        /// <seealso cref="SGShape.ISGGeometry"/>
        private ISGGeometry _geometry;
        

        /// <summary>
        /// 图元唯一标志符。
        /// </summary>
        private string _elementUID = Guid.NewGuid().ToString("n");
        /// <summary>
        /// 图元颜色
        /// </summary>
        private ISGRGBColor _color = new SGRGBColor(Color.Black);
        /// <summary>
        /// 图元属性集合
        /// </summary>
        private ISGAttributeCollection _attrs = new SGAttributeCollection();
        /// <summary>
        /// 图元是否可见
        /// </summary>
        private bool _visible = true;
        /// <summary>
        /// 元素是否锁定。如果锁定，其他控件对其不可编辑
        /// </summary>
        private bool _locked;
        /// <summary>
        /// 元素是否被选择
        /// </summary>
        private bool _selected;
        #endregion

        #region ISGEllipseElement 成员
        /// <summary>
        /// Reads and writes the same _color field as ElementColor, so setting one changes the
        /// other. For this reason ToXml writes ELEMENTCOLOR and BOUNDCOLOR with the same value, and
        /// LoadFromXml only needs ELEMENTCOLOR.
        /// </summary>
        public ISGRGBColor BoundColor
        {
            get { return this._color; }
            set { this._color = value; }
        }

        public float BoundWidth
        {
            get { return this._boundWidth; }
            set { this._boundWidth = value; }
        }

        public ISGRGBColor FillColor
        {
            get { return this._fillColor; }
            set { this._fillColor = value; }
        }

        public DashStyle DashStyle
        {
            get { return this._dashStyle; }
            set { this._dashStyle = value; }
        }

        public ISGRGBColor LabelColor
        {
            get { return this._labelColor; }
            set { this._labelColor = value; }
        }

        public ISGFont LabelFont
        {
            get { return this._labelFont; }
            set { this._labelFont = value; }
        }

        /// <summary>
        /// Saved in SHOWLABEL, unlike BackShowLabel.
        /// </summary>
        public bool ShowLabel
        {
            get { return this._showLabel; }
            set { this._showLabel = value; }
        }
        public bool BackShowLabel
        {
            get { return this._backShowLabel; }
            set { this._backShowLabel = value; }
        }

        public ISGLabelLocation LabelLocation
        {
            get { return this._labelLocation; }
            set { this._labelLocation = value; }
        }

       
        #endregion

        #region ISGElement 成员
        public bool IsIntersect(ISGGeometry geometry)
        {
            // An envelope argument is tested directly against the ellipse's geometry. Any other
            // shape is first reduced to its envelope, so the result can be true when only that
            // bounding box overlaps the ellipse and the shape itself does not.
            if (geometry.Type == SGGeometryTypeEnum.geometryEnvelopeType)
            {
                return geometry.IsIntersect(this._geometry);
            }
            else
            {
                return geometry.Envelope.IsIntersect(this._geometry);
            }
        }

        public bool LoadFromXml(System.Xml.XmlNode node)
        {
            // Child elements are matched by tag name and unknown tags are skipped. Tags that are
            // absent leave the current field values in place, so loading into an instance that was
            // already used can keep old state.
            XmlNodeList nodeList = node.ChildNodes;
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode childNode = nodeList[i];
                switch (childNode.Name)
                {
                    case "GEOMETRY":
                        // Builds the geometry from the node and replaces the old geometry object
                        // completely.
                        this._geometry = SGGeometryUtil.LoadGeometryForElement(childNode);
                        break;
                    case "LOCKED":
                        _locked = Convert.ToBoolean(childNode.InnerText);
                        break;
                    case "VISIBLE":
                        this._visible = Convert.ToBoolean(childNode.InnerText);
                        break;
                    case "ELEMENTUID":
                        this._elementUID = childNode.InnerText;
                        break;
                    case "ATTRIBUTE":
                        this.Attributes.LoadFromXml(childNode);
                        break;
                    case "ELEMENTCOLOR":
                        // Because ElementColor shares its field with BoundColor, this also sets
                        // the outline color.
                        this.ElementColor = new SGRGBColor(childNode.InnerText);
                        break;
                    case "SELECTED":
                        this._selected = Convert.ToBoolean(childNode.InnerText);
                        break;
                    case "LABELATTRIBUTE":
                        // The label attribute name is read back here as the raw inner text that
                        // ToXml escaped.
                        this._labelAttribute = childNode.InnerText;
                        break;
                    case "SHOWLABEL":
                        this._showLabel = Convert.ToBoolean(childNode.InnerText);
                        break;
                    case "LABELCOLOR":
                        this._labelColor = new SGRGBColor(childNode.InnerText);
                        break;
                    case "LABELFONT":
                        // The first child holds the label font's own XML. It is loaded into the
                        // existing font object instead of replacing that object, so anything else
                        // sharing the font sees the change.
                        this._labelFont.LoadFromXml(childNode.ChildNodes[0]);
                        break;
                    case "LABELLOCATION":
                        this._labelLocation.LoadFromXml(childNode.ChildNodes[0]);
                        break;
                    case "BOUNDWIDTH":
                        this._boundWidth = Convert.ToSingle(childNode.InnerText);
                        break;
                    case "FILLCOLOR":
                        this._fillColor = new SGRGBColor(childNode.InnerText);
                        break;
                    case "DASHSTYLE":
                        // Parsed by enum name, as ToXml writes it (for example "Dash"). An unknown
                        // name makes Enum.Parse throw ArgumentException.
                        this.DashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), childNode.InnerText);
                        break;
                    case "SVGSURPPORT":
                        // All ten attributes are read using the names ToXml writes. If one is
                        // missing, the indexer returns null and the .Value access throws
                        // NullReferenceException.
                        XmlAttributeCollection attrs = childNode.Attributes;
                        this._onfocusin = attrs["onfocusin"].Value;
                        this._onfocuout = attrs["onfocuout"].Value;
                        this._onactivate = attrs["onactivate"].Value;
                        this._onclick = attrs["onclick"].Value;
                        this._onmousedown = attrs["onmousedown"].Value;
                        this._onmouseup = attrs["onmouseup"].Value;
                        this._onmousemove = attrs["onmousemove"].Value;
                        this._onmouseout = attrs["onmouseout"].Value;
                        // Convert.ToBoolean accepts the True or False text that ToXml writes for
                        // this flag.
                        this._showSupperLink = Convert.ToBoolean(attrs["ShowSupperLink"].Value);
                        this._supperLink = attrs["SupperLink"].Value;
                        break;
                }
            }
            // Returns true whenever no conversion above has thrown.
            return true;
        }
        public string ToXml()
        {
            StringBuilder sb = new StringBuilder();
            // The child elements are written in a fixed order, but LoadFromXml matches them by
            // name, so the order is not needed to read them back.
            sb.Append("<ELEMENT TYPE=\"" + this.Type.ToString() + "\">\n");
            sb.Append("<GEOMETRY TYPE=\"" + this.Geometry.Type + "\">\n");
            sb.Append(this.Geometry.ToXml());
            sb.Append("</GEOMETRY>\n");
            sb.Append("<LOCKED>");
            sb.Append(this.Locked);
            sb.Append("</LOCKED>\n");
            sb.Append("<VISIBLE>");
            sb.Append(this._visible);
            sb.Append("</VISIBLE>\n");
            sb.Append("<ELEMENTUID>");
            // Escaped because ElementUID can be set to any string, and characters such as < or &
            // would otherwise break the XML.
            sb.Append(SecurityElement.Escape(this.ElementUID));
            sb.Append("</ELEMENTUID>\n");
            sb.Append(this._attrs.ToXml());
            sb.Append("<ELEMENTCOLOR>");
            sb.Append(this.ElementColor.ToString());
            sb.Append("</ELEMENTCOLOR>\n");
            sb.Append("<SELECTED>");
            sb.Append(this.Selected);
            sb.Append("</SELECTED>\n");
            sb.Append("<LABELATTRIBUTE>");
            sb.Append(SecurityElement.Escape(this._labelAttribute));
            sb.Append("</LABELATTRIBUTE>");
            sb.Append("<SHOWLABEL>");
            sb.Append(this._showLabel);
            sb.Append("</SHOWLABEL>");
            sb.Append("<LABELCOLOR>");
            sb.Append(this._labelColor.ToString());
            sb.Append("</LABELCOLOR>");
            sb.Append("<LABELFONT>");
            sb.Append(this._labelFont.ToXml());
            sb.Append("</LABELFONT>");
            sb.Append("<LABELLOCATION>");
            sb.Append(this._labelLocation.ToXml());
            sb.Append("</LABELLOCATION>");
            sb.Append("<BOUNDCOLOR>");
            sb.Append(this.BoundColor.ToString());
            sb.Append("</BOUNDCOLOR>\n");
            sb.Append("<BOUNDWIDTH>");
            sb.Append(this.BoundWidth);
            sb.Append("</BOUNDWIDTH>\n");
            // FILLCOLOR is written only when there is a fill. Reading the XML back into a new
            // instance therefore leaves _fillColor null.
            if (this.FillColor != null)
            {
                sb.Append("<FILLCOLOR>");
                sb.Append(this.FillColor.ToString());
                sb.Append("</FILLCOLOR>\n");
            }
            sb.Append("<DASHSTYLE>");
            sb.Append(this.DashStyle);
            sb.Append("</DASHSTYLE>\n");
            // The event strings and the link are written as attributes of one self-closing
            // SVGSURPPORT element. They are escaped so that quotes or angle brackets in script
            // text stay inside their attribute values.
            sb.Append("<SVGSURPPORT ");
            sb.Append("onfocusin=\"");
            sb.Append(SecurityElement.Escape(this._onfocusin));
            sb.Append("\"");
            sb.Append(" onfocuout=\"");
            sb.Append(SecurityElement.Escape(this._onfocuout));
            sb.Append("\"");
            sb.Append(" onactivate=\"");
            sb.Append(SecurityElement.Escape(this._onactivate));
            sb.Append("\"");
            sb.Append(" onclick=\"");
            sb.Append(SecurityElement.Escape(this._onclick));
            sb.Append("\"");
            sb.Append(" onmousedown=\"");
            sb.Append(SecurityElement.Escape(this._onmousedown));
            sb.Append("\"");
            sb.Append(" onmouseup=\"");
            sb.Append(SecurityElement.Escape(_onmouseup));
            sb.Append("\"");
            sb.Append(" onmousemove=\"");
            sb.Append(SecurityElement.Escape(this._onmousemove));
            sb.Append("\"");
            sb.Append(" onmouseout=\"");
            sb.Append(SecurityElement.Escape(this._onmouseout));
            sb.Append("\"");

            sb.Append(" ShowSupperLink=\"");
            sb.Append(this._showSupperLink);
            sb.Append("\"");
            sb.Append(" SupperLink=\"");
            sb.Append(SecurityElement.Escape(this._supperLink));
            sb.Append("\"");

            sb.Append(" />");
            sb.Append("</ELEMENT>\n");
            return sb.ToString();
        }
        /// <summary>
        /// 获取元素的几何对象引用
        /// </summary>
        /// <returns>返回元素对象的几何对象引用</returns>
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
        /// 绘制元素
        /// </summary>
        /// <param name="display">元素绘制引用</param>
        /// <returns>
        /// 绘制成功返回true，否则返回false
        /// </returns>
        public bool Draw(ISGDisplay display)
        {
            // A hidden element draws nothing and returns false. A visible one always returns true,
            // whatever DrawEllipse does.
            if (this._visible == true)
            {
                display.DrawEllipse(this);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 元素碰撞测试
        /// </summary>
        /// <param name="point">需要测试的屏幕坐标点</param>
        /// <returns>碰撞成功返回true，否则返回false</returns>
        public bool HitTest(ISGPoint point)
        {
            // Asks the geometry for a node snap within MIN_DISTANCE of the point. Any non-null
            // snap result counts as a hit.
            if (this.Geometry.SnapTest(point, SGConstData.MIN_DISTANCE, (int)SGSnapRelEnum.snapRelNode) != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获取或设置元素的锁定状态
        /// </summary>
        /// <returns>
        /// 元素的锁定状态，如果为true则该元素被锁定。
        /// </returns>
        public bool Locked
        {
            get { return _locked; }
            set { _locked = value; }
        }

        /// <summary>
        /// 图元显示内容属性名,默认情况下此属性为空
        /// </summary>
        private string _labelAttribute = "";
        /// <summary>
        /// 图元显示内容属性名,默认情况下此属性为空
        /// </summary>
        public string LabelAtrribute
        {
            get { return _labelAttribute; }
            set { _labelAttribute = value; }
        }

        /// <summary>
        /// 图元唯一标志符
        ///</summary>
        public string ElementUID
        {
            get { return _elementUID; }
            set { _elementUID = value; }
        }
        /// <summary>
        /// 设置图元的颜色
        /// </summary>
        public ISGRGBColor ElementColor
        {
            get { return _color; }
            set { _color = value; }
        }
        /// <summary>
        /// 图元组件的旋转
        /// <param name="point">图元旋转中心</param>
        /// <param name="angle">图元旋转角度</param>
        /// </summary>
        public void Rotate(ISGPoint point, double angle)
        {
            // Rotates the geometry in place. The label location and the styles are not changed.
            this.Geometry.Rotate(point, angle);
        }
        public string this[string attrName]
        {
            get
            {
                // Looks up the key in the attribute collection and returns that entry's Value.
                return this._attrs[attrName].Value;
            }
            set
            {
                // Replaces the entry under attrName with a new key/value pair whose key is the
                // same name.
                this._attrs[attrName] = new SGKeyValue(attrName, value);
            }
        }
        /// <summary>
        /// 移动图元的中点。
        /// </summary>
        public ISGPoint Center
        {
            get
            {
                // The center of the geometry's bounding envelope, computed again on every read.
                return this.Geometry.Envelope.CenterAt();
            }
            set
            {
                // Both offsets are computed from the center before the move, because Move runs
                // only after its arguments are evaluated. Example: center (10,20) set to (15,18)
                // calls Move(5,-2).
                this.Geometry.Move(value.X - this.Center.X, value.Y - this.Center.Y);
            }
        }

        public ISGPoint RotateCenter
        {
            get
            {
                // Both the getter and the setter of RotateCenter always throw.
                throw new System.Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
        }
        /// <summary>
        /// 获取或设置元素的外接矩形框
        /// </summary>
        public ISGEnvelope Envelope
        {
            get
            {
                // Taken from the geometry on each read, so it follows moves and rotations. It
                // needs _geometry to be set.
                return this._geometry.Envelope;
            }
        }
        /// <summary>
        /// 获取或设置元素是否被选择
        /// </summary>
        public bool Selected
        {
            get { return this._selected; }
            set { this._selected = value; }
        }
        /// <summary>
        /// 获取元素类型
        /// </summary>
        public SGElementTypeEnum Type
        {
            get
            {
                // A fixed value. ToXml writes it into the TYPE attribute of the ELEMENT tag.
                return SGElementTypeEnum.elementEllipseType;
            }
        }
        #endregion


        #region ISGClone 成员

        public ISGClone Clone()
        {
            // Starts from a new element, so fields not copied below keep their defaults.
            ISGEllipseElement copy = new SGEllipseElement();
            // BoundColor and ElementColor both set the copy's single _color field with the
            // original's reference, so the copy and the original share one color object.
            copy.BoundColor = this.BoundColor;//边界的颜色
            copy.BoundWidth = this.BoundWidth;//边界的线宽
            copy.DashStyle = this.DashStyle;
            copy.ElementColor = this.ElementColor;
            // The copy keeps the original's ElementUID, so both carry the same identifier.
            copy.ElementUID = this.ElementUID;
            // The fill color is shared by reference, unlike the label color, font and location,
            // which are cloned.
            copy.FillColor = this.FillColor;
            copy.Visible = this._visible;
            // The geometry is cloned, so moving or rotating the copy leaves the original's shape
            // unchanged.
            copy.Geometry = (ISGGeometry)this.Geometry.Clone();
            copy.LabelAtrribute = this.LabelAtrribute;
            copy.Attributes = (ISGAttributeCollection)this.Attributes.Clone();
            copy.Locked = this.Locked;
            copy.Selected = this.Selected;
            copy.ShowLabel = this._showLabel;
            copy.LabelColor = (ISGRGBColor)this._labelColor.Clone();
            copy.LabelFont = (ISGFont)this._labelFont.Clone();
            copy.LabelLocation = (ISGLabelLocation)this._labelLocation.Clone();
            copy.BackShowLabel = this._backShowLabel;

            // The copy is a new SGEllipseElement, so this cast always succeeds and the event
            // strings and link are always copied.
            ISGSVGElementSurport svgCopy = copy as ISGSVGElementSurport;
            if (svgCopy != null)
            {
                svgCopy.onfocusin = this._onfocusin;
                svgCopy.onfocuout = this._onfocuout;
                svgCopy.onactivate = this._onactivate;
                svgCopy.onclick = this._onclick;
                svgCopy.onmousedown = this._onmousedown;
                svgCopy.onmouseup = this._onmouseup;
                svgCopy.onmousemove = this._onmousemove;
                svgCopy.onmouseout = this._onmouseout;
                svgCopy.ShowSupperLink = this._showSupperLink;
                svgCopy.SupperLink = this._supperLink;
            }
            return copy;
        }

        #endregion


        #region ISGSupportAttribute 成员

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
        #endregion

        #region ISGIdentify 成员
        /// <summary>
        /// 将图元参考包络线refEnv更新为新的包络线newEnv
        /// </summary>
        /// <param name="refEnv">原始的包络参考线</param>
        /// <param name="newEnv">需要更新的包络线</param>
        public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
        {
            // Delegates to the geometry, which maps its coordinates from refEnv onto newEnv.
            this._geometry.ModifyEnvelope(refEnv, newEnv);
        }

        /// <summary>
        /// 获取或设置图元的可见状态。如果为真则为可见，否则为不可见。
        /// </summary>
        public bool Visible
        {
            get { return this._visible; }
            set { _visible = value; }
        }
        #endregion

        #region ISGSVGElementSurport 成员
        /// <summary>
        /// 将元素转换为SVG格式
        /// </summary>
        /// <param name="path">SVG文件存放目录的路径</param>
        /// <param name="rect">SVG的可视区域的屏幕坐标</param>
        /// <param name="env">SVG的可视区域所对应的地理坐标</param>
        public string ToSVG(string path, Rectangle rect, ISGEnvelope env)
        {
            StringBuilder builder = new StringBuilder();
            // The link wrapper is opened here and closed at the end under the same flag, so the
            // ellipse is either fully inside the <a> element or not wrapped at all.
            if (this._showSupperLink)
            {
                builder.AppendFormat("<a xlink:href=\"{0}\">",SecurityElement.Escape(this._supperLink));
            }
            // The order of this array must match placeholders {0} to {7} in the format string
            // below. For example, onclick is fourth and fills onclick="{3}".
            string[] attrs = { SecurityElement.Escape(this._onfocusin), SecurityElement.Escape(this._onfocuout), SecurityElement.Escape(this._onactivate), SecurityElement.Escape(this._onclick), SecurityElement.Escape(this._onmousedown), SecurityElement.Escape(this._onmouseup), SecurityElement.Escape(this._onmousemove), SecurityElement.Escape(this._onmouseout) };
            string other = string.Format(" onfocusin=\"{0}\" onfocuout=\"{1}\" onactivate=\"{2}\" onclick=\"{3}\" onmousedown=\"{4}\" onmouseup=\"{5}\" onmousemove=\"{6}\" onmouseout=\"{7}\"", attrs);

            // Throws InvalidCastException if the geometry does not implement ISGEllipse.
            ISGEllipse sgElli = (ISGEllipse)this._geometry;

            // Maps the ellipse center from graphic coordinates, taken relative to env, into pixel
            // coordinates inside rect.
            Point pos = SGGeometryUtil.GraphicToClient(sgElli.Center, rect, env);
            // Pixels per graphic unit is rect.Width / env.Width. Example: an 800-pixel-wide rect
            // showing 400 units gives a factor of 2, so XRadius 10 becomes rx 20. Convert.ToInt32
            // rounds to the nearest integer.
            int xradius = Convert.ToInt32((rect.Width / env.Width) * sgElli.XRadius);
            // The y radius uses the same horizontal ratio. In the example above, YRadius 5 becomes
            // ry 10.
            int yradius = Convert.ToInt32((rect.Width / env.Width) * sgElli.YRadius);

            string fill = this._fillColor != null ? this._fillColor.ToSVG() : "none";
            // The stroke width is formatted with the invariant culture, so 1.5 is written as "1.5"
            // in every locale.
            object[] inputs = { pos.X, pos.Y, xradius, yradius, this._color.ToSVG(), this._boundWidth.ToString(System.Globalization.CultureInfo.InvariantCulture), fill, other };
            builder.AppendFormat("<ellipse cx=\"{0}\" cy=\"{1}\" rx=\"{2}\" ry=\"{3}\"  stroke=\"{4}\" stroke-width=\"{5}\" fill=\"{6}\" {7} />", inputs);

            if (this._showSupperLink)
            {
                builder.Append("</a>");
            }
            return builder.ToString();
        }

        /// <summary>
        /// The event strings default to empty, so ToXml and ToSVG write empty attribute values
        /// until they are set.
        /// </summary>
        string _onfocusin = "";
        /// <summary>
        /// 当元素获取光标（通过tab键获取）时的动作
        /// </summary>
        public string onfocusin
        {
            get { return this._onfocusin; }
            set { this._onfocusin = value; }
        }
        string _onfocuout = "";
        /// <summary>
        /// 当元素失去光标(通过tab键获取)时的动作
        /// </summary>
        public string onfocuout
        {
            get { return this._onfocuout; }
            set { this._onfocuout = value; }
        }
        string _onactivate = "";
        /// <summary>
        /// 当元素获取光标（通过tab键获取）时并激活的动作
        /// </summary>
        public string onactivate
        {
            get { return this._onactivate; }
            set { this._onactivate = value; }
        }
        string _onclick = "";
        /// <summary>
        /// 当左键点击元素时的动作
        /// </summary>
        public string onclick
        {
            get { return this._onclick; }
            set { this._onclick = value; }
        }
        string _onmousedown = "";
        /// <summary>
        /// 当左键按下元素时的动作
        /// </summary>
        public string onmousedown
        {
            get { return this._onmousedown; }
            set { this._onmousedown = value; }
        }
        string _onmouseup = "";
        /// <summary>
        /// 当左键抬起元素时的动作
        /// </summary>
        public string onmouseup
        {
            get { return this._onmouseup; }
            set { this._onmouseup = value; }
        }
        string _onmousemove = "";
        /// <summary>
        /// 当移动元素时的动作
        /// </summary>
        public string onmousemove
        {
            get { return this._onmousemove; }
            set { this._onmousemove = value; }
        }
        string _onmouseout = "";
        /// <summary>
        /// 当光标离开元素时的动作
        /// </summary>
        public string onmouseout
        {
            get { return this._onmouseout; }
            set { this._onmouseout = value; }
        }
        /// <summary>
        /// Controls both the &lt;a&gt; wrapper in ToSVG and the ShowSupperLink attribute in ToXml.
        /// </summary>
        bool _showSupperLink;
        /// <summary>
        /// 是否显示SVG超链接
        /// </summary>
        public bool ShowSupperLink
        {
            get { return this._showSupperLink; }
            set { this._showSupperLink = value; }
        }
        string _supperLink = "";
        /// <summary>
        /// 获取或设置SVG图元中属性onclick所对应的链接
        /// </summary>
        public string SupperLink
        {
            get { return this._supperLink; }
            set { this._supperLink = value; }
        }
        #endregion
    }
}

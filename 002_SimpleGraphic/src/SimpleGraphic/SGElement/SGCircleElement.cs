/*
 * Models a circle element: it holds the circle geometry along with stroke, fill, label and SVG
 * event settings, draws itself through an ISGDisplay, and saves and loads its state through a
 * custom XML format. ToXml writes child tags that LoadFromXml reads back by tag name, in any
 * order, and Clone copies the settings into a fresh instance through its public setters. The
 * geometry is the shared core: IsIntersect, HitTest, Rotate, Center, Envelope, ModifyEnvelope and
 * ToSVG all work through it, so it must be set, either by the Geometry setter or by a GEOMETRY
 * tag, before they are called. ToSVG turns the same data into an SVG circle in client pixels,
 * optionally wrapped in a hyperlink.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security;
using System.Text;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGUtil;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGSVGSurport;

namespace SimpleGraphic.SGElement
{

    /// <summary>
    /// 圆元素
    /// </summary>
    public class SGCircleElement: ISGCircleElement, ISGSVGElementSurport
	{

        #region Fields

        /// <summary>
        /// Stroke width; it is serialized as BOUNDWIDTH and emitted as the SVG stroke-width.
        /// </summary>
        private float _boundWidth = SGConstData.DEFAULT_LINE_WIDTH;               //边框宽度
        /// <summary>
        /// Null means no fill: ToXml then omits FILLCOLOR and ToSVG writes fill="none". Nothing in
        /// the constructor assigns it, so a new element starts without fill.
        /// </summary>
        private ISGRGBColor _fillColor;                                           //填充颜色
        /// <summary>
        /// Starts at DashStyle.Solid, the zero value of the enum, until it is set or loaded from
        /// DASHSTYLE.
        /// </summary>
        private DashStyle _dashStyle;                                             //边线型

        private bool _showLabel = false;                                          //显示标签
        /// <summary>
        /// Clone carries it across, but ToXml writes no tag for it.
        /// </summary>
        private bool _backShowLabel = false;                                      //背景颜色标签        
        //标签样式
        private ISGRGBColor _labelColor = new SGRGBColor( System.Drawing.Color.Black );   //标签色
        /// <summary>
        /// The label font and location objects are created up front so that LoadFromXml can fill
        /// them in place through their own LoadFromXml.
        /// </summary>
        private ISGFont  _labelFont = new SGFont ();                                      //标签字体
        private ISGLabelLocation _labelLocation = new SGLabelLocation();                  //标签位置

        /// <summary>
        /// Free text, so ToXml escapes it before writing.
        /// </summary>
        private string _labelAttribute="";                                       //标签属性名


        /// <summary>
        /// Expected to be an ISGCircle, because ToSVG casts it. Most geometric members dereference
        /// it without a null check.
        /// </summary>
        private ISGGeometry _geometry;                                               //几何地物
        private bool _locked = false;                                                //是否锁

        /// <summary>
        /// Each new element gets a fresh GUID as 32 hex digits without hyphens. LoadFromXml and
        /// Clone overwrite it, so a clone reports the same UID as its source.
        /// </summary>
        private string _elementUID = System.Guid.NewGuid().ToString("n") ;                  //图元UID地址
        /// <summary>
        /// Backing field for both BoundColor and ElementColor, so setting either one changes the
        /// other.
        /// </summary>
        private ISGRGBColor _color = new SGRGBColor( System.Drawing.Color.Black );      //图元颜色
        /// <summary>
        /// Name/value attributes; the string indexer reads and stores entries here by name.
        /// </summary>
        private ISGAttributeCollection _attrs = new SGAttributeCollection();        //属性集
        private bool _visible = true;                                               //是否可见
        private bool _selected = false;                                             //是否被选地

        /// <summary>
        /// Script text for the SVG event attributes. They start empty, so ToXml and ToSVG still
        /// write every event attribute, each with an empty value.
        /// </summary>
        private string _onfocusin = "";   //获得焦点时
        private string _onfocuout = "";   //失去焦点时
        private string _onactivate="";    //被激活时
        private string _onclick = "";     //鼠标点击
        private string _onmousedown = ""; //鼠标按下
        private string _onmouseup = "";   //鼠标抬起
        private string _onmousemove = ""; //鼠标移动
        private string _onmouseout = "";  //鼠标移出
        /// <summary>
        /// When true, ToSVG wraps the circle in an &lt;a&gt; element that points at _supperLink.
        /// </summary>
        private bool _showSupperLink = false;                                         //显示超链接        
        private string _supperLink = "";                           //超链接

        #endregion 

        #region ISGCircleElement 成员

        /// <summary>
        /// 外边框颜色
        /// </summary>
        public ISGRGBColor BoundColor
        {
            get
            {
                return _color;
            }
            set
            {
                // Shares _color with ElementColor, so this also changes the colour written as
                // ELEMENTCOLOR.
                _color = value ;
            }
        }

        /// <summary>
        /// 边框宽度
        /// </summary>
        public float BoundWidth
        {
            get
            {
                return _boundWidth;
            }
            set
            {
                _boundWidth = value ;
            }
        }        

        /// <summary>
        /// 填充颜色
        /// </summary>
        public ISGRGBColor FillColor
        {
            get
            {
                return _fillColor;
            }
            set
            {
                _fillColor = value ;
            }
        }

        /// <summary>
        /// 虚线样式
        /// </summary>
        public DashStyle DashStyle
        {
            get
            {
                return _dashStyle;
            }
            set
            {
                _dashStyle = value ;
            }
        }

        /// <summary>
        /// 标签颜色
        /// </summary>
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

        /// <summary>
        /// 标签字体
        /// </summary>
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

        /// <summary>
        /// 显示标签
        /// </summary>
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

        /// <summary>
        /// 标签位置
        /// </summary>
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


        #endregion 

        #region ISGElement 成员

        /// <summary>
        /// 是否相交
        /// </summary>
        public bool IsIntersect(ISGGeometry geometry)
        {
            // An envelope argument is tested against the circle geometry directly. Any other
            // geometry is first reduced to its bounding envelope. For example, a diagonal line
            // whose box overlaps the circle counts as intersecting even if the line itself passes
            // outside it.
            SGGeometryTypeEnum type = geometry.Type ;
            //获得范围框
            if ( type == SGGeometryTypeEnum.geometryEnvelopeType)
                return geometry.IsIntersect( _geometry);
            else
                return geometry.Envelope.IsIntersect( _geometry );
           
        }

        /// <summary>
        /// 由XML加载
        /// </summary>
        public bool LoadFromXml(XmlNode node)
        {
            // Walks the direct children of node and dispatches on each tag name, so tags may come
            // in any order. Unknown tags reach the default case and are ignored; this includes
            // BOUNDCOLOR, whose value ELEMENTCOLOR already restores through the shared field.
            XmlNodeList list = node.ChildNodes ;

            for (int i = 0; i < list.Count; i++)
            {
                XmlNode itemNode = list[i];
                switch (itemNode.Name)
                {
                    case "GEOMETRY":
                        _geometry = SGGeometryUtil.LoadGeometryForElement(itemNode);
                        break;
                    case "LOCKED":
                        // Convert.ToBoolean accepts only "True" or "False", in any case and with
                        // surrounding white space. Other text throws FormatException and ends the
                        // load part way through.
                        _locked = Convert.ToBoolean(itemNode.InnerText);
                        break;
                    case "VISIBLE":
                        _visible = Convert.ToBoolean(itemNode.InnerText);
                        break;
                    case "ELEMENTUID":
                        _elementUID = itemNode.InnerText;
                        break;
                    case "ATTRIBUTE":
                        // Merges the tag into the existing attribute collection through the
                        // collection's own LoadFromXml instead of replacing it.
                        Attributes.LoadFromXml(itemNode);
                        break;
                    case "ELEMENTCOLOR":
                        // Goes through the ElementColor setter, which writes the shared _color, so
                        // this also restores BoundColor.
                        ElementColor = new SGRGBColor(itemNode.InnerText);
                        break;
                    case "SELECTED":
                        _selected = Convert.ToBoolean(itemNode.InnerText);
                        break;
                    case "LABELATTRIBUTE":
                        _labelAttribute = itemNode.InnerText;
                        break;
                    case "SHOWLABEL":
                        _showLabel = Convert.ToBoolean(itemNode.InnerText);
                        break;
                    case "LABELCOLOR":
                        _labelColor = new SGRGBColor(itemNode.InnerText);
                        break;
                    case "LABELFONT":
                        // Only the first child is passed on, matching ToXml, which wraps the
                        // font's own XML as the content of LABELFONT.
                        _labelFont.LoadFromXml(itemNode.ChildNodes[0]);
                        break;
                    case "LABELLOCATION":
                        this._labelLocation.LoadFromXml(itemNode.ChildNodes[0]);
                        break;
                    case "BOUNDWIDTH":
                        // Parsed with the current culture, the same culture that ToXml uses when
                        // it calls BoundWidth.ToString() with no culture argument.
                        _boundWidth = Convert.ToSingle(itemNode.InnerText);
                        break;
                    case "FILLCOLOR":
                        _fillColor = new SGRGBColor(itemNode.InnerText);
                        break;
                    case "DASHSTYLE":
                        // Enum.Parse expects the member name that ToXml writes with
                        // DashStyle.ToString(), such as Dash. An unknown name throws.
                        DashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), itemNode.InnerText);
                        break;
                    case "SVGSURPPORT":
                        // Each of the ten attributes that ToXml writes must be present. A missing
                        // one makes the indexer return null, and the .Value access then throws.
                        XmlAttributeCollection attrs = itemNode.Attributes;

                        _onfocusin = attrs["onfocusin"].Value;
                        _onfocuout = attrs["onfocuout"].Value;
                        _onactivate = attrs["onactivate"].Value;
                        _onclick = attrs["onclick"].Value;
                        _onmousedown = attrs["onmousedown"].Value;
                        _onmouseup = attrs["onmouseup"].Value;
                        _onmousemove = attrs["onmousemove"].Value;
                        _onmouseout = attrs["onmouseout"].Value;
                        _showSupperLink = Convert.ToBoolean(attrs["ShowSupperLink"].Value);
                        _supperLink = attrs["SupperLink"].Value;

                        break;
                    default:
                        break;
                }
            }
            // Returns true whenever parsing runs to the end. Malformed values surface as
            // exceptions, not as a false result.
            return true;
        }


        /// <summary>
        /// 转换为XML
        /// </summary>
        public string ToXml()
        {
            // Builds the XML as plain text. Free-text values are therefore escaped with
            // SecurityElement.Escape, while numbers, booleans and colour strings are appended as
            // they are.
            StringBuilder sBuilder = new StringBuilder();

            // The TYPE attribute holds the enum name elementCircleType. LoadFromXml itself reads
            // only the child tags inside ELEMENT.
            sBuilder.Append("<ELEMENT TYPE=\"" + Type.ToString() + "\">\n");

            #region Geometry

            // Geometry must be set at this point. Its type name goes on the GEOMETRY tag, and its
            // own XML becomes the content that LoadFromXml passes to
            // SGGeometryUtil.LoadGeometryForElement.
            sBuilder.Append("<GEOMETRY TYPE=\"" + this.Geometry.Type.ToString() + "\">\n");
            sBuilder.Append(this.Geometry.ToXml());
            sBuilder.Append("</GEOMETRY>\n");

            #endregion 

            sBuilder.Append("<LOCKED>");
            sBuilder.Append(Locked.ToString());
            sBuilder.Append("</LOCKED>\n");

            sBuilder.Append("<VISIBLE>");
            sBuilder.Append(_visible.ToString());
            sBuilder.Append("</VISIBLE>");

            sBuilder.Append("<ELEMENTUID>");
            sBuilder.Append(ElementUID);
            sBuilder.Append("</ELEMENTUID>\n");

            //序列化属性
            sBuilder.Append(this._attrs.ToXml());

            sBuilder.Append("<ELEMENTCOLOR>");
            sBuilder.Append(ElementColor.ToString());
            sBuilder.Append("</ELEMENTCOLOR>\n");

            sBuilder.Append("<SELECTED>");
            sBuilder.Append(Selected.ToString());
            sBuilder.Append("</SELECTED>\n");

            //标签属性
            sBuilder.Append("<LABELATTRIBUTE>");
            // Escaping turns characters such as <, & and quotes into entities so that the text
            // cannot break the markup. The XML parser decodes them again through InnerText on
            // load.
            sBuilder.Append(SecurityElement.Escape(_labelAttribute));
            sBuilder.Append("</LABELATTRIBUTE>");


            sBuilder.Append("<SHOWLABEL>");
            sBuilder.Append(_showLabel.ToString());
            sBuilder.Append("</SHOWLABEL>");

            sBuilder.Append("<LABELCOLOR>");
            sBuilder.Append(this._labelColor.ToString());
            sBuilder.Append("</LABELCOLOR>");

            sBuilder.Append("<LABELFONT>");
            sBuilder.Append(this._labelFont.ToXml());
            sBuilder.Append("</LABELFONT>");

            sBuilder.Append("<LABELLOCATION>");
            sBuilder.Append(this._labelLocation.ToXml());
            sBuilder.Append("</LABELLOCATION>");
            //序列化边框色
            sBuilder.Append("<BOUNDCOLOR>");
            // Same value as ELEMENTCOLOR, since both properties read _color.
            sBuilder.Append(BoundColor.ToString());
            sBuilder.Append("</BOUNDCOLOR>\n");
            
            //线宽
            sBuilder.Append("<BOUNDWIDTH>");
            sBuilder.Append(BoundWidth.ToString());
            sBuilder.Append("</BOUNDWIDTH>\n");
            
            //填充颜色可以为null
            if (FillColor != null)
            {
                // Written only when a fill exists. A reloaded element without this tag keeps
                // whatever _fillColor it already had, which is null for a new instance.
                sBuilder.Append("<FILLCOLOR>");
                sBuilder.Append(FillColor.ToString());
                sBuilder.Append("</FILLCOLOR>\n");
            }

            //边线虚线状态
            sBuilder.Append("<DASHSTYLE>");
            sBuilder.Append(DashStyle.ToString());
            sBuilder.Append("</DASHSTYLE>\n");

            // The event scripts and the link go into attributes of a single empty element. They
            // are escaped because they are free text placed inside double quotes.
            sBuilder.Append("<SVGSURPPORT ");
            sBuilder.Append("onfocusin=\"" + SecurityElement.Escape(_onfocusin) + "\" ");
            sBuilder.Append("onfocuout=\"" + SecurityElement.Escape(_onfocuout) + "\" ");
            sBuilder.Append("onactivate=\"" + SecurityElement.Escape(_onactivate) + "\" ");
            sBuilder.Append("onclick=\"" + SecurityElement.Escape(_onclick) + "\" ");
            sBuilder.Append("onmousedown=\"" + SecurityElement.Escape(_onmousedown) + "\" ");
            sBuilder.Append("onmouseup=\"" + SecurityElement.Escape(_onmouseup) + "\" ");
            sBuilder.Append("onmousemove=\"" + SecurityElement.Escape(_onmousemove) + "\" ");
            sBuilder.Append("onmouseout=\"" + SecurityElement.Escape(_onmouseout) + "\" ");            
            // The boolean is written as True or False, which Convert.ToBoolean in LoadFromXml
            // reads back.
            sBuilder.Append("ShowSupperLink=\"" + _showSupperLink.ToString() + "\" ");
            sBuilder.Append("SupperLink=\"" + SecurityElement.Escape(_supperLink) + "\" ");
            sBuilder.Append("/>");


            sBuilder.Append("</ELEMENT>\n");
            return sBuilder.ToString();
        }
        
        
        /// <summary>
        /// 外观图形
        /// </summary>
        public ISGGeometry Geometry
        {
            get
            {
                return _geometry;
            }
            set
            {
                _geometry = value ;
            }
        }

        /// <summary>
        /// 绘制到屏幕
        /// </summary>
        public bool Draw(ISGDisplay display)
        {
           // A hidden element is not drawn and reports false. A visible one hands itself to the
           // display, which does the rendering, and reports true.
           if ( _visible )
           {
               display.DrawCircle(this );
               return true;
           }
           return false;
            
           
        }


        /// <summary>
        /// 命中测试
        /// </summary>
        public bool HitTest(ISGPoint point)
        {
            // Snaps the point to the geometry's nodes within SGConstData.MIN_DISTANCE. Any snap
            // result counts as a hit, and null counts as a miss.
            if ( Geometry.SnapTest(point,SGConstData.MIN_DISTANCE,(int)SGSnapRelEnum.snapRelNode) == null )
                return false;
            return true;

        }

        /// <summary>
        /// 是否锁定
        /// </summary>
        public bool Locked
        {
            get
            {
                return _locked ;
            }
            set
            {
                _locked = value ;
            }
        }

        /// <summary>
        /// 标签属性
        /// </summary>
        public string LabelAtrribute
        {
            get
            {
                return _labelAttribute ;
            }
            set
            {
                _labelAttribute = value ;
            }
        }

        /// <summary>
        /// 图元UID
        /// </summary>
        public string ElementUID
        {
            get
            {
                return _elementUID ;
            }
            set
            {
                _elementUID  = value ;
            }

        }

        /// <summary>
        /// 颜色
        /// </summary>
        public ISGRGBColor ElementColor
        {
            get
            {
                return _color ;
            }
            set
            {
                _color = value ;
            }
        }

        

        /// <summary>
        /// 按某点为中心沿z轴旋转一定角度
        /// </summary>
        /// <param name="point">参考点</param>
        /// <param name="angle">旋转角度</param>
        public void Rotate(ISGPoint point, double angle)
        {
            Geometry.Rotate(point,angle);
        }

        /// <summary>
        /// 下标
        /// </summary>
        public string this[string attrName]
        {
            get
            {
                return  _attrs[attrName].Value;
            }
            set
            {
                // Stores a new SGKeyValue under the name instead of editing an existing pair in
                // place.
                _attrs[attrName] = new SGKeyValue( attrName,value);
            }
        }


        /// <summary>
        /// 位置
        /// </summary>
        public ISGPoint Center
        {
            get
            {
                // The centre is derived from the bounding envelope each time, not stored.
                return Geometry.Envelope.CenterAt();
            }
            set
            {
                // Moves the geometry by its offset from the current centre. Moving from (10, 10)
                // to (15, 12) becomes Move(5, 2). Both Center reads happen before Move runs, so
                // the offset uses the old position.
                Geometry.Move(value.X - Center.X, value.Y - Center.Y);
            }
        }

        /// <summary>
        /// 图元旋转中心
        /// </summary>
        public ISGPoint RotateCenter
        {
            get
            {
                throw new Exception ("The method or operation is not implemented.");
            }
            set
            {
                
                throw new Exception ("The method or operation is not implemented.");

            }
        }

        /// <summary>
        /// 图元范围框
        /// </summary>
        public ISGEnvelope Envelope
        {
            get
            {
                // Read live from the geometry, so it follows moves, rotations and reshaping.
                return Geometry.Envelope ;
            }
        }

        /// <summary>
        /// 图元是否被选择
        /// </summary>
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

        /// <summary>
        /// 图元类型
        /// </summary>
        public SGElementTypeEnum Type
        {
            get
            {
                return SGElementTypeEnum.elementCircleType;
            }
        }

        /// <summary>
        /// 克隆图元
        /// </summary>
        public ISGClone Clone()
        {
            // Fills a fresh instance through its setters. Bound colour, fill colour and dash style
            // are assigned as they are. Geometry, attributes, and the label colour, font and
            // location are passed through their own Clone, so Geometry must be non-null.
            ISGCircleElement element = new SGCircleElement();

            element.BoundColor = this.BoundColor ;
            element.BoundWidth = this.BoundWidth ;
            element.DashStyle = this.DashStyle ;
            element.Visible = this._visible;
            element.ElementColor = this.ElementColor ;
            // Copying the UID means the clone and its source report the same ElementUID.
            element.ElementUID = this.ElementUID ;
            element.FillColor = this.FillColor ;
            element .Geometry = (ISGGeometry)this.Geometry.Clone() ;
            element.LabelAtrribute = this.LabelAtrribute ;
            element.Attributes = (ISGAttributeCollection)this.Attributes.Clone();
            element.Locked = this.Locked ;
            element.Selected = this.Selected ;

            //标签
            element.ShowLabel = this._showLabel;
            
            element.LabelColor = (ISGRGBColor)this._labelColor.Clone() ; 
            element.LabelFont = (ISGFont)this._labelFont.Clone();
            element.LabelLocation = (ISGLabelLocation)this._labelLocation.Clone();

            element.BackShowLabel = _backShowLabel;

            //如果实现ISGSVGElementSurport
            ISGSVGElementSurport tempElement = element as ISGSVGElementSurport;
            // The new instance is an SGCircleElement, which implements this interface, so the cast
            // here yields a non-null reference and the event settings are copied.
            if ( tempElement != null  ) 
            {
                tempElement.onfocusin = _onfocusin;
                tempElement.onfocuout = _onfocuout;
                tempElement.onactivate = _onactivate;
                tempElement.onclick = _onclick;
                tempElement.onmousedown = _onmousedown;
                tempElement.onmouseup = _onmouseup;
                tempElement.onmousemove = _onmousemove;
                tempElement.onmouseout = _onmouseout ;
                tempElement.ShowSupperLink = _showSupperLink;
                tempElement.SupperLink = _supperLink;
            }


            return element;
            
        }

        /// <summary>
        /// 获得图元属性
        /// </summary>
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
        /// 属性数目
        /// </summary>
        public int AttrCount
        {
            get
            {
                return _attrs.Count;
            }
        }

        /// <summary>
        /// 变形
        /// </summary>
        public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
        {
            // Passes both envelopes to the geometry, which performs the reshaping.
            _geometry.ModifyEnvelope(refEnv, newEnv);
        }

        /// <summary>
        /// 是否可见
        /// </summary>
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

        #region ISGSVGElementSurport 成员

		/// <summary>
		/// Renders the circle as a single SVG circle in the pixel space of rect, mapping world
		/// coordinates from the extent env.
		/// </summary>
		public string ToSVG(string path ,Rectangle rect ,ISGEnvelope env)
		{
            #region 获得svg描述

            StringBuilder sBuilder = new StringBuilder();

            //显示超链接标签
            if (_showSupperLink)
                sBuilder.AppendFormat("<a xlink:href=\"{0}\">", SecurityElement.Escape(_supperLink));


            // The eight event scripts are escaped and then fed to one format string in this fixed
            // order, so the array order must match placeholders {0} to {7}.
            string[] tempStrings = new string[] { SecurityElement.Escape(_onfocusin) ,  SecurityElement.Escape(_onfocuout) ,
                SecurityElement.Escape(_onactivate) ,  SecurityElement.Escape(_onclick) ,SecurityElement.Escape(_onmousedown) ,  SecurityElement.Escape(_onmouseup) ,SecurityElement.Escape(_onmousemove) ,  SecurityElement.Escape(_onmouseout)  };
            string eventString = string.Format(" onfocusin=\"{0}\" onfocuout=\"{1}\" onactivate=\"{2}\" onclick=\"{3}\" onmousedown=\"{4}\" onmouseup=\"{5}\" onmousemove=\"{6}\" onmouseout=\"{7}\"", tempStrings);
        
        
            // Throws InvalidCastException if the geometry is not a circle.
            ISGCircle circle = (ISGCircle)_geometry;
            
            //获得圆心点
            Point p1 = SGGeometryUtil.GraphicToClient(circle.Center , rect , env );            
            
            // Scales the world radius to pixels by the ratio of the client size sum to the extent
            // size sum. An 800x600 rect over a 200x150 extent gives 1400 / 350 = 4, so a radius of
            // 10 becomes r = 40. Summing both axes yields a single scale even when the horizontal
            // and vertical scales differ.
            int r = Convert.ToInt32( (rect.Width+ rect.Height)/ ( env.Width + env.Height) * circle.Radius  );


            // Stroke width uses the invariant culture, so it always has a '.' decimal separator as
            // SVG requires. The pixel values are integers and need no culture.
            string[] svgStrings = new string[]{
                p1.X.ToString(),
                p1.Y.ToString(),
                r.ToString(),
                this._color.ToSVG(),
                this._boundWidth.ToString(System.Globalization.CultureInfo.InvariantCulture),
                this._fillColor != null ? this._fillColor.ToSVG() : "none",
                eventString

            };

            // Placeholder {6} is the event attribute string, which already starts with a space.
            sBuilder.AppendFormat("<circle cx=\"{0}\" cy=\"{1}\" r=\"{2}\" stroke=\"{3}\" stroke-width=\"{4}\" fill=\"{5}\" {6}/>",svgStrings);

            //如果有超链接则显示超链接标志
            if (_showSupperLink)
                sBuilder.Append("</a>");

            // When a link is shown, the result is the <a> opening tag, the circle and the closing
            // </a>; otherwise it is just the circle.
            return sBuilder.ToString();        
               

            #endregion
		}


        /// <summary>
        /// 获得焦点时
        /// </summary>
        public string onfocusin
        {
            set{_onfocusin = value;}
            get{return _onfocusin ;}
        }
        /// <summary>
        /// 失去焦点时
        /// </summary>
        public string onfocuout
        {
            set{_onfocuout = value;}
            get{return _onfocuout;}
        }
        /// <summary>
        /// 被激活时
        /// </summary>
        public string onactivate
        {
            set{_onactivate = value;}
            get{return _onactivate;}
        }
        /// <summary>
        /// 鼠标点击
        /// </summary>
        public string onclick
        {
            set{_onclick = value;}
            get{return _onclick ;}
        }
        /// <summary>
        /// 鼠标按下
        /// </summary>
        public string onmousedown
        {
            set{_onmousedown = value;}
            get{return _onmousedown;}
        }
        /// <summary>
        /// 鼠标抬起
        /// </summary>
        public string onmouseup
        {
            set{_onmouseup = value;}
            get{return _onmouseup;}
        }
        /// <summary>
        /// 鼠标移动
        /// </summary>
        public string onmousemove
        {
            set{_onmousemove = value;}
            get{return _onmousemove;}
        }
        /// <summary>
        /// 鼠标移出
        /// </summary>
        public string onmouseout
        {
            set{_onmouseout = value;}
            get{return _onmouseout;}
        }
        /// <summary>
        /// 是否显示超链接
        /// </summary>
        public bool ShowSupperLink
        {
            set{_showSupperLink  = value;}
            get{return _showSupperLink;}
        }

        /// <summary>
        /// 超链接
        /// </summary>
        public string SupperLink
        {
            set{_supperLink = value;}
            get{return _supperLink;}
        }

		#endregion
	}
}

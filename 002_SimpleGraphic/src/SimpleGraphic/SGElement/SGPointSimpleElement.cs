/*
 * Represents a point element drawn as a simple marker of a chosen type and size, with its own
 * geometry, colour, visibility, lock, selection, attributes and label settings. LoadFromXml and
 * ToXml persist all of this as an ELEMENT tag whose child tags are matched by name on load, so the
 * order in which ToXml writes them does not matter. Drawing is handed to the display's
 * DrawSimplePoint, and hit and intersection tests go through the geometry. The envelope is the
 * geometry's envelope widened by half the marker size. Clone builds a new element and copies or
 * clones each setting into it.
 */
using global::SimpleGraphic.SGCore;
using global::SimpleGraphic.SGShape;
using global::SimpleGraphic.SGUtil;
using System;
using System.Xml;
using System.Text;
namespace SimpleGraphic.SGElement
{
    /// <summary>
    /// 简单点元素，按指定的简单点类型和大小绘制
    /// </summary>
    public class SGPointSimpleElement : ISGPointSimpleElement
    {
        #region 成员变量

        //大小
        private int _size = SGConstData.DEFAULT_SIMPLEPOINTELEMENT_SIZE;


        //简单点的类型
        private SGPointSimpleElementType _simpleElementType = SGPointSimpleElementType.sgSqueerPointSimpleElement;

        #region Label

        //标记文本颜色
        private ISGRGBColor _labelColor = new SGRGBColor(System.Drawing.Color.Black);

        //标记文本的字体
        private ISGFont _labelFont = new SGFont();

        //标记文本所在位置属性
        private ISGLabelLocation _labelLocation = new SGLabelLocation();

        //文本内容
        private string _labelAttribute = "";

        #endregion

        //元素UID
        private string _elementUID = Guid.NewGuid().ToString("n");

        //元素颜色
        private ISGRGBColor _color = new SGRGBColor(System.Drawing.Color.Black);

        //元素属性
        private ISGAttributeCollection _attrs = new SGAttributeCollection();

        //是否可见
        private bool _visible = true;

        #endregion

        #region 构造函数

        /// <summary>
        /// Nothing is set here; every field starts from its initializer. A new element therefore
        /// gets a fresh 32-hex-digit UID (Guid format "n"), black element and label colours and
        /// visibility on. It has no geometry until Geometry is set or loaded.
        /// </summary>
        public SGPointSimpleElement()
        {
        }

        #endregion

        #region ISGPointSimpleElement 成员

        public int Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }

        public SGPointSimpleElementType SimpleElementType
        {
            get
            {
                return _simpleElementType;
            }
            set
            {
                _simpleElementType = value;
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

        private bool _showLabel;
        /// <summary>
        /// 是否显示标记文本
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

        /// <summary>
        /// ShowLabel and BackShowLabel are independent fields, and neither setter touches the
        /// other.
        /// </summary>
        private bool _backShowLabel;
        /// <summary>
        /// 是否隐藏标记文本
        /// </summary>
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
        /// 判断一个几何体与本Element是否相交，对这种类型的节点采用几何体的IsIntersect方法
        /// </summary>
        /// <param name="geometry">几何体</param>
        /// <returns>是否相交</returns>
        public bool IsIntersect(ISGGeometry geometry)
        {
            // An envelope argument is tested against the point geometry directly. Any other
            // geometry is first reduced to its bounding envelope, so a diagonal line whose box
            // covers the point counts as intersecting even when the line itself passes beside it.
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

        #region ISGElement
        /// <summary>
        /// Set from LOCKED, written by ToXml and copied by Clone; this class only stores it.
        /// </summary>
        private bool _locked;

        /// <summary>
        /// 从Xml节点中读取
        /// 在Xml文档中存储格式：
        //<ELEMENT TYPE="User">
        //     <GEOMETRY TYPE="Point">
        //      :<X>123.456</X><Y>789.101</Y>    
        //     </GEOMETRY>
        //     <LOCKED>TRUE|FALSE</LOCKED>
        //     <ELEMENTCOLOR>R,G,B</ELEMENTCOLOR>
        //     <VISIBLE></VISIBLE>
        //     <ELEMENTUID></ELEMENTUID>
        //     <ATTRIBUTE COUNT="2">
        //      :<ATT NAME="B" VALUE="B_V"/>
        //      :<ATT NAME="A" VALUE="A_V"/>
        //     </ATTRIBUTE>
        //     <SIMPLEELEMENTTYPE>XX</SIMPLEELEMENTTYPE>
        //     <SIZE>XX</SIZE>
        //     <SELECTED>TRUE|FALSE</SELECTED>
        //     <LABELATTRIBUTE>XX</LABELATTRIBUTE>
        //     <SHOWLABEL>TRUE|FALSE</SHOWLABEL>
        //     <LABELCOLOR>R,G,B</LABELCOLOR>
        //     <LABELFONT>
        //      :<SGFONT FAMILY="XXX" SIZE="xxx" STYLE="BIUS" />
        //     </LABELFONT>
        //     <LABELLOCATION>
        //      :<SGLABELLOCATION XOFF="XXX" YOFF="XXX" LOCATION="XXX">
        //     </LABELLOCATION>
        //</ELEMENT>
        /// </summary>
        /// <param name="node">Xml节点</param>
        /// <returns>是否读取成功</returns>
        public bool LoadFromXml(XmlNode node)
        {
            // Each child is dispatched on its exact tag name, and unknown tags are ignored. A
            // missing tag leaves the current value in place, so a fresh element keeps its
            // initializer defaults for anything absent.
            XmlNodeList nodes = node.ChildNodes;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode tempNode = nodes[i];

                switch (tempNode.Name)
                {
                    case "GEOMETRY":
                        // This is the GEOMETRY node that ToXml writes, with the geometry's Type in
                        // its TYPE attribute and the geometry's own XML inside.
                        this._geometry = SGGeometryUtil.LoadGeometryForElement(tempNode);
                        break;
                    case "LOCKED":
                        // Convert.ToBoolean accepts only "True" or "False" in any letter case,
                        // with surrounding whitespace allowed. The TRUE and FALSE of the layout
                        // above and bool.ToString output both parse; anything else throws
                        // FormatException.
                        this._locked = Convert.ToBoolean(tempNode.InnerText);
                        break;
                    case "VISIBLE":
                        this._visible = Convert.ToBoolean(tempNode.InnerText);
                        break;
                    case "ELEMENTUID":
                        this._elementUID = tempNode.InnerText;
                        break;
                    case "ATTRIBUTE":
                        // Attributes are loaded into the existing collection object rather than
                        // into a new one.
                        this.Attributes.LoadFromXml(tempNode);
                        break;
                    case "ELEMENTCOLOR":
                        this.ElementColor = new SGRGBColor(tempNode.InnerText);
                        break;
                    case "SELECTED":
                        this._selected = Convert.ToBoolean(tempNode.InnerText);
                        break;
                    case "LABELATTRIBUTE":
                        // InnerText returns the text unescaped, which undoes the
                        // SecurityElement.Escape applied in ToXml, so characters such as < or &
                        // round-trip.
                        this._labelAttribute = tempNode.InnerText;
                        break;
                    case "SHOWLABEL":
                      this._showLabel  =Convert.ToBoolean(tempNode.InnerText);
                        break;
                    case "LABELCOLOR":
                        this._labelColor = new SGRGBColor(tempNode.InnerText);
                        break;
                    case "LABELFONT":
                        // Only the first child node of LABELFONT is read, and the same holds for
                        // LABELLOCATION below, so the wrapped tag has to be the first child.
                        this._labelFont.LoadFromXml(tempNode.ChildNodes[0]);
                        break;
                    case "LABELLOCATION":
                        this._labelLocation.LoadFromXml(tempNode.ChildNodes[0]);
                        break;
                    case "SIMPLEELEMENTTYPE":
                        // Enum.Parse is case-sensitive and throws ArgumentException for a name
                        // that is not a member. That stops the load, and fields read before it
                        // stay changed.
                        this._simpleElementType = (SGPointSimpleElementType)Enum.Parse(typeof(SGPointSimpleElementType), tempNode.InnerText);
                        break;
                    case "SIZE":
                        // Convert.ToInt16 limits SIZE to -32768..32767 and throws
                        // OverflowException outside that range; the result then widens to int.
                        this._size = Convert.ToInt16(tempNode.InnerText);
                        break;
                }

            }

            // Returns true whenever no exception has escaped the loop.
            return true;
        }

        /// <summary>
        /// 转化成Xml文本存起来，格式参见LoadFromXml
        /// </summary>
        /// <returns>转化结果</returns>
        public string ToXml()
        {
            // Tags are built by plain concatenation. Only the label text goes through
            // SecurityElement.Escape; every other value is written exactly as its ToString or
            // ToXml returns it.
            StringBuilder sb = new StringBuilder();

            sb.Append("<ELEMENT TYPE=\"");
            sb.Append(this.Type.ToString());
            sb.Append("\">\n");

            sb.Append("<GEOMETRY TYPE=\"");
            // Geometry has to be set before this call, because its Type and XML are read here.
            sb.Append(this.Geometry.Type.ToString());
            sb.Append("\">\n");
            sb.Append(this.Geometry.ToXml());
            sb.Append("</GEOMETRY>\n");

            sb.Append("<LOCKED>");
            sb.Append(this.Locked.ToString());
            sb.Append("</LOCKED>\n");

            sb.Append("<VISIBLE>");
            sb.Append(this._visible.ToString());
            sb.Append("</VISIBLE>");

            sb.Append("<ELEMENTUID>");
            sb.Append(this.ElementUID);
            sb.Append("</ELEMENTUID>\n");

            sb.Append(this._attrs.ToXml());

            sb.Append("<ELEMENTCOLOR>");
            // The colour is written with ToString and read back through the SGRGBColor string
            // constructor, so those two formats have to match.
            sb.Append(this.ElementColor.ToString());
            sb.Append("</ELEMENTCOLOR>\n");

            sb.Append("<SELECTED>");
            sb.Append(this.Selected.ToString());
            sb.Append("</SELECTED>\n");

            sb.Append("<LABELATTRIBUTE>");
            // SecurityElement.Escape replaces <, >, &, " and ' with entities, so label text
            // containing markup cannot break the surrounding tags.
            sb.Append(System.Security.SecurityElement.Escape(this._labelAttribute));
            sb.Append("</LABELATTRIBUTE>");

            sb.Append("<SHOWLABEL>");
            sb.Append(this._showLabel.ToString());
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

            // The loader matches tags by name, so SIZE and SIMPLEELEMENTTYPE can appear here in
            // either order.
            sb.Append("<SIZE>");
            sb.Append(this.Size.ToString());
            sb.Append("</SIZE>\n");

            sb.Append("<SIMPLEELEMENTTYPE>");
            sb.Append(SimpleElementType.ToString());
            sb.Append("</SIMPLEELEMENTTYPE>\n");

            sb.Append("</ELEMENT>\n");
            return sb.ToString();
        }

        /// <summary>
        /// Null until it is set or loaded. HitTest, Envelope, Rotate, ModifyEnvelope, ToXml and
        /// Clone each dereference it.
        /// </summary>
        private ISGGeometry _geometry;
        /// <summary>
        /// 元素所在的几何位置
        /// </summary>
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
        /// 绘制元素，元素不可见时不绘制
        /// </summary>
        /// <param name="display">绘制所用的设备</param>
        /// <returns>是否绘制成功</returns>
        public bool Draw(ISGDisplay display)
        {
            // An invisible element draws nothing and returns false. A visible one returns true
            // once DrawSimplePoint returns.
            if (this._visible)
            {
                display.DrawSimplePoint(this);
                return true;
            }
            return false ;
        }

        /// <summary>
        /// 测试一个点是否在元素的范围内，这个功能被用于元素的Picker方法上
        /// </summary>
        /// <param name="point">要测试的那个点</param>
        /// <returns>是否在元素内</returns>
        public bool HitTest(ISGPoint point)
        {
            // Only the geometry is tested here; unlike Envelope, the marker Size does not enlarge
            // the area that counts as a hit.
            return this.Geometry.IsIntersect(point);
        }

        /// <summary>
        /// 元素是否被锁定，
        /// 元素被锁定只能被pick，不能进行编辑操作
        /// </summary>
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
        /// 与元素相关的标注属性，如果图层的Label属性指定根据此属性绘制标注，那么每个元素会有与之对应的标注文本
        /// </summary>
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
        /// 标识一个元素的UID，元素的UID是唯一的
        /// </summary>
        public string ElementUID
        {
            get
            {
                return this._elementUID;

            }
            set
            {
                this._elementUID = value;
            }
        }

        /// <summary>
        /// 元素颜色，这种颜色是元素绘制时所用的颜色，具体颜色的渲染要依赖于不同的绘图设备，比如在Window设备里，我们直接向GDI 里
        ///发送的就是Color对象
        /// </summary>
        public ISGRGBColor ElementColor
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

        /// <summary>
        /// 以指定点为中心，对内部的点按照指定角度进行旋转，通过更改元素的Geometry的相应属性达到旋转的目的
        /// </summary>
        /// <param name="point">进行选择变换的中心点</param>
        /// <param name="angle">进行旋转变换的角度</param>
        public void Rotate(ISGPoint point, double angle)
        {
            // Rotation changes the geometry in place and leaves the marker and label settings as
            // they are.
            this.Geometry.Rotate(point, angle);
        }

        /// <summary>
        ///  元素的属性按索引访问属性
        /// </summary>
        /// <param name="attrName"> 属性名</param>
        /// <returns>属性的值 </returns>
        public string this[string attrName]
        {
            get
            {
                // A read looks the name up in the attribute collection and returns its Value. A
                // write always stores a new SGKeyValue under that name rather than editing an
                // existing pair.
                return this._attrs[attrName].Value;
            }
            set
            {
                this._attrs[attrName] = new SGKeyValue(attrName, value);
            }
        }

        /// <summary>
        /// 元素的中心点，有些操作需要进行相对于此点对元素进行操作如：旋转等操作
        /// 这个方法要返回元素此时的中心点坐标，这也是一种有别于Geometry 中心点的一种中心点
        /// 对于简单点元素，元素的Center与其Geometry的Center是相同的
        /// </summary>
        public ISGPoint Center
        {
            get
            {
                // Returns the geometry object itself, cast to ISGPoint, so changing the returned
                // point changes the element. A non-point geometry makes the cast throw
                // InvalidCastException.
                return (ISGPoint)this.Geometry;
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
                // Half the size is computed with integer division, so Size 7 gives 3 and Size 1
                // gives 0, and that value is passed to Expand for both axes.
                ISGEnvelope env = this.Geometry.Envelope;
                env.Expand(this._size / 2, this._size / 2,false );
                return env;
            }
        }

        private bool _selected;
        /// <summary>
        /// 元素是否被选择中
        /// </summary>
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

        /// <summary>
        /// 元素的类型，用于区分不同类型的元素
        /// </summary>
        public SGElementTypeEnum Type
        {
            get
            {
                // A constant, which ToXml writes into the TYPE attribute of the ELEMENT tag.
                return SGElementTypeEnum.elementPointSimpleType;
            }
        }

        /// <summary>
        /// 所有元素的属性，元素属性是元素的附加属性，不包含对应的几何信息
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

        /// <summary>
        /// 附加属性的个数
        /// </summary>
        public int AttrCount
        {
            get
            {
                return this._attrs.Count;
            }
        }

        /// <summary>
        /// 移动元素，
        /// </summary>
        /// <param name="refEnv">将元素中的Geometry从引用范围</param>
        /// <param name="newEnv">移动到新的范围中</param>
        public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
        {
            // Delegates to the geometry; the marker size is left unchanged.
            this._geometry.ModifyEnvelope(refEnv, newEnv);

        }

        /// <summary>
        /// 元素是否可见
        /// </summary>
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

        /// <summary>
        /// 克隆对象
        /// </summary>
        /// <returns>克隆的元素</returns>
        public ISGClone Clone()
        {
            // Geometry, attributes, label colour, font and location are cloned. ElementColor is
            // assigned as the same instance, and the UID is copied, so the clone carries the
            // source's UID.
            ISGPointSimpleElement element = new SGPointSimpleElement();
            element.SimpleElementType = this.SimpleElementType;
            element.ElementColor = this.ElementColor;
            element.ElementUID = this.ElementUID;
            element.Size = this.Size;
            element.Geometry = (ISGGeometry)this.Geometry.Clone();
            element.LabelAtrribute = this.LabelAtrribute;
            element.Attributes = (ISGAttributeCollection)this.Attributes.Clone();
            element.Locked = this.Locked;
            element.Selected = this.Selected;
            element.Visible = this._visible;
            element.ShowLabel = this._showLabel;
            element.LabelColor = (ISGRGBColor)this._labelColor.Clone();
            element.LabelFont = (ISGFont)this._labelFont.Clone();
            element.LabelLocation = (ISGLabelLocation)this._labelLocation.Clone();
            element.BackShowLabel = this._backShowLabel;

            return element;
        }

        #endregion
    }
}

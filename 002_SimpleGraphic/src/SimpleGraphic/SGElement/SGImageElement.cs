/*
 * Holds a raster picture placed on the drawing at an anchor point, with a width, height and
 * accumulated rotation angle, plus label settings, an attribute collection and SVG event and link
 * strings. Envelope and ToPolygon build the picture's footprint by expanding the anchor's envelope
 * by half the width and height and rotating it about the anchor by the angle. HitTest, IsIntersect
 * and Draw build on that footprint. ToXml and LoadFromXml round-trip the state through named child
 * elements, with the picture stored as JPEG bytes turned into text. ToSVG writes the picture to a
 * JPEG file and returns an image tag that refers to it.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.IO;
using System.Security;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGUtil;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGSVGSurport;

namespace SimpleGraphic.SGElement
{
	public class SGImageElement:ISGImageElement, ISGSVGElementSurport
	{
		#region 成员变量
		private ISGRGBColor _labelColor = new SGRGBColor(Color.Black);
		private ISGFont _labelFont=new SGFont();
		private ISGLabelLocation _labelLocation=new SGLabelLocation();
		private double _width;
		private double _height;
		/// <summary>
		/// Accumulated rotation: Rotate adds each turn here, and Envelope and ToPolygon rotate the
		/// footprint about the anchor by this total.
		/// </summary>
		private double _angle;
		private string _labelAttribute="";
		/// <summary>
		/// A fresh GUID in "n" form, 32 hex digits without hyphens; ToSVG uses it as the exported
		/// JPEG's file name, and Clone copies it unchanged.
		/// </summary>
		private string _elementUID =Guid.NewGuid().ToString("n");
		private Image _image;
		private bool _showLabel;
		private bool _backShowLabel;
		/// <summary>
		/// Anchor of the picture; Center, Envelope, ToPolygon and ToSVG cast it to ISGPoint, so it
		/// has to be a point geometry.
		/// </summary>
		private ISGGeometry _geometry;
		private ISGRGBColor _color = new SGRGBColor(System.Drawing.Color.Black);
		private ISGAttributeCollection _attrs = new SGAttributeCollection();
		private bool _locked;
		private bool _visible = true;
		private bool _selected;
		#region 超级链接信息
		private string _onfocusin = "";
		private string _onfocuout = "";
		private string _onactivate = "";
		private string _onclick = "";
		private string _onmousedown = "";
		private string _onmouseup = "";
		private string _onmousemove = "";
		private string _onmouseout = "";
		private bool _showSupperLink;
		private string _supperLink = "";
		#endregion 
		#endregion

		#region 构造函数
		public SGImageElement()
		{
		}
		#endregion

		#region 图片属性

		public double Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width =value;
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
				_height =value;
			}
		}

		public double Angle
		{
			get
			{
				return _angle;
			}
			set
			{
				_angle = value;
			}
		}
		#endregion

		#region 实现接口ISGImageElement

		/// <summary>
		/// 重新定义宽高，使图形保持原有的长宽比
		/// </summary>
		public void ResetSize()
		{
			// Keeps the picture's aspect ratio for the current width: width 100 on a 400×300
			// picture gives height 100 * 300 / 400 = 75. Needs _image to be set; the double _width
			// keeps the division from truncating.
			_height = _width * _image.Height / _image.Width;
		}

		public System.Drawing.Image Data
		{
			get
			{
				return _image;
			}
			set
			{
				_image = value;
			}
		}

		public bool LoadFromFile(string fileName, System.Drawing.Imaging.ImageFormat type)
		{
			PictureBox box = new PictureBox();
			// PictureBox.Load reads the file into an Image, and that Image reference is kept after
			// the box is disposed.
			box.Load(fileName);
			_image = box.Image;
			box.Dispose();
			return true;
		}
		#endregion

		#region ISGLabel
		public ISGRGBColor LabelColor
		{
			get
			{
				return _labelColor;
			}
			set
			{
				_labelColor =value;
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
				_showLabel =value;
			}
		}

		/// <summary>
		/// 出图时是否显示标注的背景 false表示正常显示,true 表示显示背景色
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
		#endregion

		#region ISGGeometry 成员
		/// <summary>
		/// 判断图元与图形是否相交
		/// </summary>
		/// <param name="geometry"></param>
		/// <returns></returns>
		public bool IsIntersect(ISGGeometry geometry)
		{
			// An envelope argument is tested against the exact rotated footprint; any other
			// geometry is reduced to its bounding envelope first, so for non-envelope shapes the
			// test is coarser.
			switch (geometry.Type)
			{
				case SGGeometryTypeEnum.geometryEnvelopeType:
					return geometry.IsIntersect(ToPolygon());
				default:
					return geometry.Envelope.IsIntersect(ToPolygon());
			}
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
		/// 图元绘制
		/// </summary>
		/// <param name="display"></param>
		/// <returns></returns>
		public bool Draw(ISGDisplay display)
		{
			// Hidden elements skip drawing and report false; visible ones hand themselves to the
			// display.
			if (_visible)
			{
				display.DrawImage(this); 
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// 点击测试
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public bool HitTest(ISGPoint point)
		{
			// Uses the axis-aligned box around the rotated footprint, so on a rotated picture a
			// click in a corner of that box outside the picture still counts as a hit.
			return Envelope.InEnvelope(point);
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
				_color=value;
			}
		}

		public void Rotate(ISGPoint point, double angle)
		{
			// The anchor moves around the pivot while _angle keeps the picture's own orientation;
			// ToPolygon and Envelope need both to place the rotated footprint.
			Geometry.Rotate(point , angle);
			_angle += angle;
		}

		/// <summary>
		/// 属性
		/// </summary>
		/// <param name="attrName"></param>
		/// <returns></returns>
		public string this[string attrName]
		{
			get
			{
				return _attrs[attrName].Value;
			}
			set
			{
				// Setting replaces the entry for that name with a new key/value pair rather than
				// editing the old one.
				_attrs[attrName] =new SGKeyValue(attrName ,value);
			}
		}

		public ISGPoint Center
		{
			get
			{
				return (ISGPoint)Geometry;
			}
			set
			{
				// Moves by the difference between the new and current anchor, e.g. anchor (5,5)
				// set to (8,1) moves by (3,-4).
				Geometry.Move(value.X - ((ISGPoint)_geometry).X , value.Y - ((ISGPoint)_geometry).Y);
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
				// The anchor's envelope is expanded by half the width and height, turned into an
				// outline, and rotated about the anchor by _angle. The rotated outline's envelope
				// is returned, so at a non-zero angle the box is larger than width × height.
				ISGEnvelope envelope = _geometry.Envelope;
				envelope.Expand(_width / 2.0 , _height / 2.0 ,false);
				ISGPolyline polyline = envelope.ToPolyline();
				polyline.Rotate((ISGPoint)_geometry , _angle);
				return polyline.Envelope;
			}
		}

		public ISGPolygon ToPolygon()
		{
			ISGEnvelope envelope = _geometry.Envelope;
			envelope.Expand(_width / 2.0 , _height / 2.0 , false);
			// Same construction as Envelope, but returns the rotated rectangle itself, which is
			// the footprint IsIntersect tests against.
			ISGPolygon polygon = envelope.ToPolygon();
			polygon.Rotate((ISGPoint)_geometry , _angle);
			return polygon;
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
		#endregion

		#region	ISGElement成员
		public SGElementTypeEnum Type
		{
			get
			{
				return SGElementTypeEnum.elementImageType;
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

		public bool  Visible
		{
			get
			{
				return _visible;
			}
			set
			{
				_visible=value;
			}
		}

		public string ToXml()
		{
			StringBuilder builder = new StringBuilder();
			// Element order here does not matter to LoadFromXml, which dispatches on each child's
			// name. Free text goes through SecurityElement.Escape so quotes, angle brackets and
			// ampersands stay valid XML.
			builder.Append("<ELEMENT TYPE=\"");	
			builder.Append(Type.ToString());
			builder.Append("\">\n");
			//存储位图元几何信息
			builder.Append("<GEOMETRY TYPE=\"");
			builder.Append(Geometry.Type.ToString());
			builder.Append("\">\n");
			builder.Append(Geometry.ToXml());
			builder.Append("</GEOMETRY>\n");
			//存储位图元锁定状态
			builder.Append("<LOCKED>");
			builder.Append(Locked.ToString());
			builder.Append("</LOCKED>\n");
			//存储位图元可见属性
			builder.Append("<VISIBLE>");
			builder.Append(_visible.ToString());
			builder.Append("</VISIBLE>");
			//存储位图元UID
			builder.Append("<ELEMENTUID>");
			builder.Append(ElementUID+"");
			builder.Append("</ELEMENTUID>\n");
			//存储位图元属性
			builder.Append(_attrs.ToXml());
			//存储位图元颜色属性
			builder.Append("<ELEMENTCOLOR>");
			// LoadFromXml rebuilds the colour with the SGRGBColor string constructor, so this text
			// form must be one that constructor parses.
			builder.Append(ElementColor.ToString());
			builder.Append("</ELEMENTCOLOR>\n");
			//存储位图元选择状态
			builder.Append("<SELECTED>");
			builder.Append(Selected.ToString());
			builder.Append("</SELECTED>\n");
			//存储位图元注记信息
			builder.Append("<LABELATTRIBUTE>");
			builder.Append(SecurityElement.Escape(_labelAttribute));
			builder.Append("</LABELATTRIBUTE>");
			//存储位图元注记显示标志
			builder.Append("<SHOWLABEL>");
			builder.Append(_showLabel.ToString());
			builder.Append("</SHOWLABEL>");
			//存储位图元注记颜色信息
			builder.Append("<LABELCOLOR>");
			builder.Append(_labelColor.ToString());
			builder.Append("</LABELCOLOR>");
			//存储位图元注记字体信息
			builder.Append("<LABELFONT>");
			// LoadFromXml hands the first child of LABELFONT to the font's loader, so the font's
			// own XML must come first inside this wrapper.
			builder.Append(_labelFont.ToXml());
			builder.Append("</LABELFONT>");
			//存储位图元注记定位信息
			builder.Append("<LABELLOCATION>");
			builder.Append(_labelLocation.ToXml());
			builder.Append("</LABELLOCATION>");

			//存储图片元素信息
			builder.Append("<ANGLE>");
			builder.Append(_angle.ToString());
			builder.Append("</ANGLE>\n");
			builder.Append("<WIDTH>");
			builder.Append(_width.ToString());
			builder.Append("</WIDTH>\n");
			builder.Append("<HEIGHT>");
			builder.Append(_height.ToString());
			builder.Append("</HEIGHT>\n");
			builder.Append("<DATA>");
			// The picture is copied into a new Bitmap, saved as JPEG into memory, and the buffer
			// is turned into text by SGIOUtil.BytesTo16Char. JPEG is lossy, so each save and
			// reload can change pixels.
			using (Image image = new Bitmap(_image))
			{
				using (MemoryStream stream = new MemoryStream())
				{
					image.Save(stream, ImageFormat.Jpeg);
					builder.Append(SGIOUtil.BytesTo16Char(stream.GetBuffer()));
				}
			}
			builder.Append("</DATA>\n");
			//超级链接信息
			builder.Append("<SVGSURPPORT ");
			builder.Append("onfocusin=\"");
			builder.Append(SecurityElement.Escape(_onfocusin));
			builder.Append("\" onfocuout=\"");
			builder.Append(SecurityElement.Escape(_onfocuout));
			builder.Append("\" onactivate=\"");
			builder.Append(SecurityElement.Escape(_onactivate));
			builder.Append("\" onclick=\"");
			builder.Append(SecurityElement.Escape(_onclick));
			builder.Append("\" onmousedown=\"");
			builder.Append(SecurityElement.Escape(_onmousedown));
			builder.Append("\" onmouseup=\"");
			builder.Append(SecurityElement.Escape(_onmouseup));
			builder.Append("\" onmousemove=\"");
			builder.Append(SecurityElement.Escape(_onmousemove));
			builder.Append("\" onmouseout=\"");
			builder.Append(SecurityElement.Escape(_onmouseout));
			builder.Append("\" ShowSupperLink=\"");
			builder.Append(_showSupperLink);
			builder.Append("\" SupperLink=\"");	
			builder.Append(SecurityElement.Escape(_supperLink));
			builder.Append("\" />");	
			builder.Append("</ELEMENT>\n");
			return builder.ToString();
		}

		public bool LoadFromXml(XmlNode node)
		{
			XmlNodeList childNodes = node.ChildNodes;
			for (int i = 0; i < childNodes.Count; i++)
			{
				XmlNode subNode = childNodes[i];
				switch (subNode.Name)
				{
					case "GEOMETRY":
						{
							// The other cases overwrite only the field they name, so fields absent
							// from the node keep their current values, and unknown child names are
							// ignored.
							_geometry = SGGeometryUtil.LoadGeometryForElement(subNode);
							break;
						}
					case "LOCKED":
						{
							// Convert.ToBoolean accepts the "True"/"False" text written by
							// bool.ToString and throws on other text.
							_locked = Convert.ToBoolean(subNode.InnerText);
							break;
						}
					case "ELEMENTUID":
						{
							_elementUID = subNode.InnerText;
							break;
						}
					case "VISIBLE":
						{
							_visible = Convert.ToBoolean(subNode.InnerText);
							break;
						}
					case "ATTRIBUTE":
						{
							Attributes.LoadFromXml(subNode);
							break;
						}
					case "ELEMENTCOLOR":
						{
							ElementColor = new SGRGBColor(subNode.InnerText);
							break;
						}
					case "SELECTED":
						{
							_selected = Convert.ToBoolean(subNode.InnerText);
							break;
						}
					case "LABELATTRIBUTE":
						{
							_labelAttribute = subNode.InnerText;
							break;
						}
					case "SHOWLABEL":
						{
							_showLabel = Convert.ToBoolean(subNode.InnerText);
							break;
						}
					case "LABELCOLOR":
						{
							_labelColor = new SGRGBColor(subNode.InnerText);
							break;
						}
					case "LABELFONT":
						{
							_labelFont.LoadFromXml(subNode.ChildNodes[0]);
							break;
						}
					case "LABELLOCATION":
						{
							_labelLocation.LoadFromXml(subNode.ChildNodes[0]);
							break;
						}
					case "WIDTH":
						{
							_width = Convert.ToDouble(subNode.InnerText);
							break;
						}
					case "HEIGHT":
						{
							_height = Convert.ToDouble(subNode.InnerText);
							break;
						}
					case "ANGLE":
						{
							_angle = Convert.ToDouble(subNode.InnerText);
							break;
						}
					case "DATA":
						{
							string data = subNode.InnerText;
							// Reverses the DATA encoding in ToXml. The MemoryStream is left open
							// because GDI+ needs the source stream for as long as the Image made
							// from it is in use.
							byte[] buffer = SGIOUtil.StringToBytes(data);
							MemoryStream stream = new MemoryStream(buffer);
							_image = Image.FromStream(stream);
							break;
						}
					case "SVGSURPPORT":
						{
							XmlAttributeCollection atts = subNode.Attributes;
							// XmlAttributeCollection returns null for a missing name, so a
							// SVGSURPPORT node lacking any of these attributes throws here.
							_onfocusin = atts["onfocusin"].Value;
							_onfocuout = atts["onfocuout"].Value;
							_onactivate = atts["onactivate"].Value;
							_onclick = atts["onclick"].Value;
							_onmousedown = atts["onmousedown"].Value;
							_onmouseup = atts["onmouseup"].Value;
							_onmousemove = atts["onmousemove"].Value;
							_onmouseout = atts["onmouseout"].Value;
							_showSupperLink = Convert.ToBoolean(atts["ShowSupperLink"].Value);
							_supperLink = atts["SupperLink"].Value;
							break;
						}
				}
			}return true;
		}
		#endregion ISGElement

		#region 位图修改操作
		/// <summary>
		/// 图元几何形状根据新包围盒改变
		/// </summary>
		/// <param name="refEnv"></param>
		/// <param name="newEnv"></param>
		public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
		{
			// Size scales by the ratio of the new to the reference box on each axis, e.g. width 10
			// with box widths 50 → 100 becomes 20. The anchor moves through the geometry's own
			// ModifyEnvelope. A zero-width or zero-height reference box gives an infinite or NaN
			// size.
			_width = _width * newEnv.Width / refEnv.Width;
			_height = _height * newEnv.Height / refEnv.Height;
			_geometry.ModifyEnvelope(refEnv, newEnv); 
		}
		#endregion

		#region	ISGClone  成员
		public ISGClone Clone()
		{
			// Geometry, attributes, picture and label colour, font and location are cloned.
			// ElementColor shares the same object, and ElementUID is copied, so the copy has the
			// same UID and the same JPEG name in ToSVG.
			SGImageElement element = new SGImageElement();
			element.ElementColor =ElementColor;
			element.ElementUID =ElementUID;
			element.Width =_width;
			element.Height =_height;
			element.Angle = _angle ;
			element.Visible =_visible;
			element.Geometry= (ISGGeometry)Geometry.Clone();
			element.LabelAtrribute = LabelAtrribute;
			element.Attributes =(ISGAttributeCollection)Attributes.Clone();
			element.Data =(Image)_image.Clone();
			element.Locked =Locked;
			element.Selected =Selected;
			element.ShowLabel =_showLabel;
			element.LabelColor =(ISGRGBColor)_labelColor.Clone();
			element.LabelFont =(ISGFont)_labelFont.Clone();
			element.LabelLocation =(ISGLabelLocation)_labelLocation.Clone();
			element.BackShowLabel =_backShowLabel;
			element.onfocusin =_onfocusin;
			element.onfocuout =_onfocuout;
			element.onactivate =_onactivate;
			element.onclick =_onclick;
			element.onmousedown =_onmousedown;
			element.onmouseup =_onmouseup;
			element.onmousemove =_onmousemove;
			element.onmouseout=_onmouseout;
			element.ShowSupperLink =_showSupperLink;
			element.SupperLink =_supperLink;
			return element;
		}
		#endregion 

		#region 超级链接
		public string ToSVG(string path, Rectangle rect, ISGEnvelope env)
		{
			StringBuilder builder = new StringBuilder();
			// When the link flag is set, the image tag is wrapped in an <a> pointing at the
			// escaped link, and the tag is closed at the end.
			if (_showSupperLink)
			{
				builder.AppendFormat("<a xlink:href=\"{0}\">", SecurityElement.Escape(_supperLink));
			}
			string[] ss =
				new string[] {
							SecurityElement.Escape(_onfocusin),
							SecurityElement.Escape(_onfocuout),
							SecurityElement.Escape(_onactivate),
							SecurityElement.Escape(_onclick),
							SecurityElement.Escape(_onmousedown),
							SecurityElement.Escape(_onmouseup),
							SecurityElement.Escape(_onmousemove),
							SecurityElement.Escape(_onmouseout)
              };
			string svgSupport =
				string.Format(" onfocusin=\"{0}\" onfocuout=\"{1}\" onactivate=\"{2}\" onclick=\"{3}\" onmousedown=\"{4}\" onmouseup=\"{5}\" onmousemove=\"{6}\" onmouseout=\"{7}\"", ss);
			// The anchor is mapped to client pixels for the view rectangle and world envelope; the
			// tag's x and y are that point minus half the pixel size, which centres the picture on
			// the anchor.
			Point point = SGGeometryUtil.GraphicToClient((ISGPoint)_geometry, rect, env);
			Image image = new Bitmap(_image);
			try
			{
				// The file is written as path + UID + ".jpg", but the tag's href uses only UID +
				// ".jpg", so it resolves only when the SVG sits in that directory. A failed save
				// is traced and the tag is still produced.
				image.Save(path + _elementUID + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
			}
			image.Dispose();
			// Both sizes use the horizontal scale rect.Width / env.Width. For example, 800 px over
			// a world width of 400 is 2 px per unit, so _width 10 → 20 px and _height 6 → 12 px;
			// with the anchor at (300,200), x = 290 and y = 194.
			int width = Convert.ToInt32(rect.Width / env.Width * _width);
			int height = Convert.ToInt32(rect.Width / env.Width * _height);
			object[] format =
				new object[] {
							point.X - width / 2,
							point.Y - height / 2,
							width,
							height,
							_elementUID + ".jpg",
							svgSupport };
			builder.AppendFormat("<image x=\"{0}\" y=\"{1}\" width=\"{2}px\" height=\"{3}px\" xlink:href=\"{4}\" {5}/>", format);
			if (_showSupperLink)
			{
				builder.Append("</a>");
			}
			return builder.ToString();
		}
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

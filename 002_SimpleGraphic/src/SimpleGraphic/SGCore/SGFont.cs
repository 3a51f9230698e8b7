/*
 * Wraps a GDI+ Font together with a StringFormat and exposes each font setting as a property that
 * can be read and changed. Because a Font cannot be changed after it is built, each setter builds
 * a new Font from the current one with only the requested value changed. Clone copies both the
 * font and the StringFormat. ToXml writes the font settings as attributes of a single FONT
 * element, and LoadFromXml reads those same attribute names back. The StringFormat is not part of
 * that XML.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.Security;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;
using System.Windows.Forms;
using System.Xml;
using SimpleGraphic.Base;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace SimpleGraphic.SGCore
{
    #region 字体
    /// <summary>
    /// 对一般的字体的描述，也是系统所用的字体描述器
    /// </summary>
    public class SGFont : ISGFont
    {
        #region Member Data
        /// <summary>
        /// The wrapped font. Every setter replaces this reference with a newly built Font, so code
        /// holding the old reference keeps the old settings.
        /// </summary>
        private Font _font;
        /// <summary>
        /// Text layout options kept next to the font. Clone copies them, but ToXml and LoadFromXml
        /// leave them out, so they are lost across a save and load.
        /// </summary>
        private StringFormat _stringFormat = new StringFormat();
        #endregion
        #region Construction
        public SGFont()
        {
            _font = new Font("", SGConstData.DEFAULT_FONT_SIZE, FontStyle.Regular);
        }
        public SGFont(Font font)
        {
            // Builds a new Font from the given one with the same style, so this object does not
            // hold the caller's Font instance.
            _font = new Font(font,font.Style);
        }
        #endregion

        #region ISGFont 成员
        public Font Font
        {
            get
            {
                return _font;
            }
            // Unlike the constructor, this setter stores the given instance as it is, so the
            // caller and this object then share one Font.
            set
            {
                _font = value;
            }
        }
        public bool Bold
        {
            get
            {
                return _font.Bold;
            }
            set
            {
                // Only the Bold flag changes. OR sets the flag and AND with its complement clears
                // it, and the other flags are kept. Example: Italic (2) made bold gives 3, and
                // clearing Bold from 3 gives 2 again.
                if (value)
                {
                    _font = new Font(_font, _font.Style | FontStyle.Bold);
                }
                else
                {
                    _font = new Font(_font, _font.Style & (~FontStyle.Bold));
                }
            }
        }
        public FontFamily FontFamily
        {
            get
            {
                return _font.FontFamily;
            }
            set
            {
                _font = new Font(value,_font.Size,_font.Style,_font.Unit,_font.GdiCharSet,_font.GdiVerticalFont);
            }
        }
        public byte GdiCharSet
        {
            get
            {
                return _font.GdiCharSet;
            }
            set
            {
                _font = new Font(_font.FontFamily, _font.Size, _font.Style, _font.Unit, value, _font.GdiVerticalFont);
            }
        }
        public bool GdiVerticalFont
        {
            get
            {
                return _font.GdiVerticalFont;
            }
            set
            {
                _font = new Font(_font.FontFamily, _font.Size, _font.Style, _font.Unit, _font.GdiCharSet, value);
            }
        }
        public int Height
        {
            get { return _font.Height; }
        }

        public bool IsSystemFont
        {
            get { return _font.IsSystemFont; }
        }

        public bool Italic
        {
            get
            {
                return _font.Italic;
            }
            set
            {
                // Same flag pattern as Bold, applied to the Italic bit (2).
                if (value)
                {
                    _font = new Font(_font, _font.Style | FontStyle.Italic);
                }
                else
                {
                    _font = new Font(_font, _font.Style & (~FontStyle.Italic));
                }
            }
        }

        public string Name
        {
            get { return _font.Name; }
            set
            {
                // The FontFamily constructor throws ArgumentException when no installed family has
                // this name, and _font is then left unchanged.
                FontFamily f = new FontFamily(value);
                _font = new Font(f,_font.Size,_font.Style,_font.Unit,_font.GdiCharSet,_font.GdiVerticalFont);
            }
        }

        public float Size
        {
            get
            {
                return _font.Size;
            }
            set
            {
                // Keeps the current Unit, so the new size is measured in that unit. For example,
                // 12 with Unit Pixel means 12 pixels, not 12 points.
                _font = new Font(_font.FontFamily, value, _font.Style, _font.Unit, _font.GdiCharSet, _font.GdiVerticalFont);
            }
        }

        public float SizeInPoints
        {
            get { return _font.SizeInPoints; }
        }

        public bool Strikeout
        {
            get
            {
                return _font.Strikeout;
            }
            set
            {
                // Same flag pattern as Bold, applied to the Strikeout bit (8).
                if (value)
                {
                    _font = new Font(_font, _font.Style | FontStyle.Strikeout);
                }
                else
                {
                    _font = new Font(_font, _font.Style &(~ FontStyle.Strikeout));
                }
            }
        }

        public FontStyle Style
        {
            get { return _font.Style; }
        }

        public string SystemFontName
        {
            get { return _font.SystemFontName; }
        }

        public bool Underline
        {
            get
            {
                return _font.Underline;
            }
            set
            {
                // Same flag pattern as Bold, applied to the Underline bit (4).
                if (value)
                {
                    _font = new Font(_font, _font.Style | FontStyle.Underline);
                }
                else
                {
                    _font = new Font(_font, _font.Style & (~FontStyle.Underline));
                }
            }
        }

        public GraphicsUnit Unit
        {
            get
            {
                return _font.Unit;
            }
            set
            {
                _font = new Font(_font.FontFamily, _font.Size, _font.Style, value, _font.GdiCharSet, _font.GdiVerticalFont);
            }
        }

        public StringFormat StringFormat
        {
            get
            {
                return this._stringFormat;
            }
            set
            {
                this._stringFormat = value;
            }
        }
        #endregion

        #region ISGClone 成员

        public ISGClone Clone()
        {
            // The constructor copies the font, and the StringFormat copy constructor gives the
            // clone its own layout options, so changing one object's alignment does not change the
            // other's.
            ISGFont font = new SGFont(this._font);
            font.StringFormat = new StringFormat(this._stringFormat);
            return font;
        }
        #endregion

        #region ISGSerialize 成员

        public string ToXml()
        {
            // Booleans are written as True or False and Unit as its enum name, which is what
            // Convert.ToBoolean and Enum.Parse in LoadFromXml read back. SIZE is formatted with
            // the current culture and is also read back with it.
            return
                "<FONT NAME=\"" + SecurityElement.Escape(_font.Name) + "\" " +
                "SIZE=\"" + _font.Size + "\" " +
                "BLOD=\"" + _font.Bold + "\" " +
                "ITALIC=\"" + _font.Italic + "\" " +
                "UNDERLINE=\"" + _font.Underline + "\" " +
                "STRIKEOUT=\"" + _font.Strikeout + "\" " +
                "UNIT=\"" + _font.Unit + "\" " +
                "GDICHARSET=\"" + _font.GdiCharSet + "\" " +
                "GDIVERTICALFONT=\"" + _font.GdiVerticalFont + "\" />\n";
        }

        public bool LoadFromXml(XmlNode node)
        {
            // Each local starts at a default. Attributes missing from the node keep these
            // defaults, not the current font's values, and unknown attribute names are ignored.
            string name = "";
            float size = SGConstData.DEFAULT_FONT_SIZE;
            // Style starts at Regular, so each flag attribute only adds or removes its own bit and
            // the attribute order does not matter.
            FontStyle style = FontStyle.Regular;
            // Display is used when the node has no UNIT attribute.
            GraphicsUnit unit = GraphicsUnit.Display;
            byte gdiCharSet = 0;
            bool gdiVer = false;

            XmlAttribute attr;
            for (int i = 0; i < node.Attributes.Count; i++)
            {
                attr = node.Attributes[i];
                switch (attr.Name)
                {
                    case "NAME":
                        name = attr.Value;
                        break;
                    case "SIZE":
                        // Convert.ToSingle, Convert.ToBoolean, Convert.ToByte and Enum.Parse throw
                        // on text they cannot read. The method then stops and the old font stays
                        // in place.
                        size = Convert.ToSingle(attr.Value);
                        break;
                    case "BLOD":
                        if (Convert.ToBoolean(attr.Value))
                        {
                            style = style | FontStyle.Bold;
                        }
                        else
                        {
                            style = style & (~FontStyle.Bold);
                        }
                        break;
                    case "ITALIC":
                        if (Convert.ToBoolean(attr.Value))
                        {
                            style = style | FontStyle.Italic;
                        }
                        else
                        {
                            style = style & (~FontStyle.Italic);
                        }
                        break;
                    case "UNDERLINE":
                        if (Convert.ToBoolean(attr.Value))
                        {
                            style = style | FontStyle.Underline;
                        }
                        else
                        {
                            style = style & (~FontStyle.Underline);
                        }
                        break;
                    case "STRIKEOUT":
                        if (Convert.ToBoolean(attr.Value))
                        {
                            style = style | FontStyle.Strikeout;
                        }
                        break;
                    case "UNIT":
                        unit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), attr.Value);
                        break;
                    case "GDICHARSET":
                        gdiCharSet = Convert.ToByte(attr.Value);
                        break;
                    case "GDIVERTICALFONT":
                        gdiVer = Convert.ToBoolean(attr.Value);
                        break;
                }
            }
            // The font is built only once, after every attribute has been read. A successful load
            // always returns true and leaves the StringFormat untouched.
            this._font = new Font(name, size, style, unit, gdiCharSet, gdiVer);
            return true;
        }
        #endregion
    }
    #endregion

 
}

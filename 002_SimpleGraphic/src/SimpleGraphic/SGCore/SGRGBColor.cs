/*
 * Wraps a System.Drawing.Color and converts it between channel values, packed integers, a decimal
 * string and SVG colour text. Every constructor fills the single m_color field. ToString writes
 * the ARGB value in decimal so that the string constructor can read it back. ToSVG turns a zero
 * ARGB value into "none" and any other value into HTML colour text.
 */
using System;
using System.Drawing;

using SimpleGraphic.SGSVGSurport;

namespace SimpleGraphic.SGCore
{
	/// <summary>
	/// 本类是用于管理RGB颜色的。
	/// </summary>
	public class SGRGBColor : ISGRGBColor, SGSVGSurport.ISGSVGSystemSurport
	{
        #region 构造方法

        /// <summary>
        /// 用颜色的RGB构成RGB颜色构成。
        /// </summary>
        /// <param name="r">用于控制RGB颜色r值。</param>
        /// <param name="g">用于控制RGB颜色g值。</param>
        /// <param name="b">用于控制RGB颜色b值。</param>
        public SGRGBColor(int r, int g, int b)
		{
            // Packs red into the low byte, green into the next and blue into the third, which is
            // the OLE layout FromOle reads; for example r=255, g=128, b=0 gives 0x0080FF. Inputs
            // are not clamped, so a value above 255 carries into the next channel.
            m_color = System.Drawing.ColorTranslator.FromOle(r | g << 8 | b << 16);
        }

        /// <summary>
        /// 用颜色数值构造颜色。
        /// </summary>
        /// <param name="color"></param>
        public SGRGBColor(int color)
        {
            // FromArgb reads alpha from the top byte, so a value such as 0xFF0000 with no alpha
            // byte yields a fully transparent red.
            m_color = System.Drawing.Color.FromArgb(color);
        }

        /// <summary>
        /// 用颜色类构造颜色。
        /// </summary>
        /// <param name="color"></param>
        public SGRGBColor(System.Drawing.Color color)
        {
            m_color = color;
        }

        /// <summary>
        /// 用颜色字符串构造颜色类。
        /// </summary>
        /// <param name="color"></param>
        public SGRGBColor(string color)
        {
            // Parses a decimal integer, the same form ToString writes; non-numeric text makes
            // Convert.ToInt32 throw a FormatException.
            m_color = System.Drawing.Color.FromArgb(Convert.ToInt32(color));
        } 
        #endregion

        #region ISGRGBColor 成员

        /// <summary>
        /// 返回颜色的R分级。0..255
        /// </summary>
        public int R
		{
			get
			{
				return Color.R;
			}
		}

        /// <summary>
		/// 返回颜色的G分级。0..255
		/// </summary>
		public int G
		{
			get
			{
				return Color.G;
			}
		}

        /// <summary>
		/// 返回颜色的B分级。0..255
		/// </summary>
		public int B
		{
			get
			{
				return Color.B;
			}
		}

        /// <summary>
        /// 获取或设置..NET Framework 的颜色定义。
        /// </summary>
        public System.Drawing.Color Color
        {
            get
            {
                return m_color;
            }
            set
            {
                m_color = value;
            }
        }

        #endregion

        #region ISGClone 成员

        /// <summary>
        /// 重载CLR读值到字符串的方法。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Opaque colours have alpha 0xFF in the sign bit, so they print as negative numbers;
            // opaque white prints as -1.
            return m_color.ToArgb().ToString();
        }

        /// <summary>
        /// 利用克隆技术创建完全同质的克隆。
        /// </summary>
        /// <returns>ISGClone。</returns>
        public ISGClone Clone()
        {
            return new SGRGBColor(m_color);
        }
        #endregion
        #region 定义成员

        private System.Drawing.Color m_color;
        #endregion


        #region ISGSVGSystemSurport 成员

        public string ToSVG()
        {
            // Only ARGB 0, which covers transparent black and Color.Empty, maps to "none". Other
            // transparent colours still go through ToHtml, which drops alpha and writes a named
            // colour by its name and any other colour as #RRGGBB.
            if (m_color.ToArgb() == 0) return "none";
            return ColorTranslator.ToHtml(this.Color);
        }

        #endregion
    }
}

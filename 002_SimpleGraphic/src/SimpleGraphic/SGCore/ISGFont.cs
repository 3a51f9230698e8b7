#region 字体接口

using System.Drawing;
using System.Xml;

namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// 字体接口
    /// </summary>
    public interface ISGFont : ISGClone
    {
        #region 属性
        /// <summary>
        /// 字体
        /// </summary>
        Font Font { get; set; }

        /// <summary>
        /// 粗体
        /// </summary>
        bool Bold { get; set; }

        /// <summary>
        /// 字体族
        /// </summary>
        FontFamily FontFamily { get; set; }

        /// <summary>
        /// GDI字符集
        /// </summary>
        byte GdiCharSet { get; set; }

        /// <summary>
        /// 是否GDI竖排字体
        /// </summary>
        bool GdiVerticalFont { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        int Height { get; }

        /// <summary>
        /// 是否系统字体
        /// </summary>
        bool IsSystemFont { get; }

        /// <summary>
        /// 斜体
        /// </summary>
        bool Italic { get; set; }

        /// <summary>
        /// 字体名
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// 大小
        /// </summary>
        float Size { get; set; }

        /// <summary>
        /// 以磅为单位的大小
        /// </summary>
        float SizeInPoints { get; }

        /// <summary>
        /// 删除线
        /// </summary>
        bool Strikeout { get; set; }

        /// <summary>
        /// 字体样式
        /// </summary>
        FontStyle Style { get; }

        /// <summary>
        /// 系统字体名
        /// </summary>
        string SystemFontName { get; }

        /// <summary>
        /// 下划线
        /// </summary>
        bool Underline { get; set; }

        /// <summary>
        /// 度量单位
        /// </summary>
        GraphicsUnit Unit { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// 转换为XML文本
        /// </summary>
        string ToXml();

        /// <summary>
        /// 从XML节点中读取
        /// </summary>
        bool LoadFromXml(XmlNode node);
        #endregion

        #region 文本格式 StringFormat
        /// <summary>
        /// 文本格式
        /// </summary>
        StringFormat StringFormat { get; set; }
        #endregion
    }
}

#endregion

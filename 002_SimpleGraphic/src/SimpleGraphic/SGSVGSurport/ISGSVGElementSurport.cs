using System.Drawing;
using SimpleGraphic.SGShape;

namespace SimpleGraphic.SGSVGSurport
{
    /// <summary>
    /// Implementers render themselves as SVG text. Every on* handler is a plain string, so whatever
    /// is set here is stored as given.
    /// </summary>
    public interface ISGSVGElementSurport
    {
        /// <summary>
        /// 输出SVG
        /// </summary>
        string ToSVG(string path, Rectangle rect, ISGEnvelope env);
        /// <summary>
        /// get or set
        /// </summary>
        string onfocusin { get; set; }
        /// <summary>
        /// get or set
        /// </summary>
        string onfocuout { get; set; }
        /// <summary>
        /// get or set
        /// </summary>
        string onactivate { get; set; }
        /// <summary>
        /// get or set
        /// </summary>
        string onclick { get; set; }
        /// <summary>
        /// get or set
        /// </summary>
        string onmousedown { get; set; }
        /// <summary>
        /// get or set
        /// </summary>
        string onmouseup { get; set; }
        /// <summary>
        /// get or set
        /// </summary>
        string onmousemove { get; set; }
        /// <summary>
        /// get or set
        /// </summary>
        string onmouseout { get; set; }
        bool ShowSupperLink { get; set; }
        string SupperLink { get; set; }

    }
}

using System.Collections.Generic;
using System.Drawing;
using SimpleGraphic.SGShape;

namespace SimpleGraphic.SGSVGSurport
{
    /// <summary>
    /// Sheet-level counterpart of ISGSVGElementSurport, with document events in place of element
    /// events.
    /// </summary>
    public interface ISGSVGSheetSurport
    {
        /// <summary>
        /// 输出SVG
        /// </summary>
        string ToSVG(string path,Rectangle rect, ISGEnvelope env);
        /// <summary>
        /// get or set
        /// </summary>
        string onload { get; set; }
        /// <summary>
        /// get or set
        /// </summary>
        string onunload { get; set; }
        /// <summary>
        /// get or set
        /// </summary>
        string onabort { get; set; }
        /// <summary>
        /// get or set
        /// </summary>
        string onerror { get; set; }
        /// <summary>
        /// get or set
        /// </summary>
        string onresize { get; set; }
        /// <summary>
        /// get or set
        /// </summary>
        string onscroll { get; set; }
        /// <summary>
        /// get or set
        /// </summary>
        string onzoom { get; set; }
        /// <summary>
        /// Get-only, so callers add or remove entries on the returned list rather than replacing
        /// it.
        /// </summary>
        List<string> ScriptLinks { get; }

    }
}

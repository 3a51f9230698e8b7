/*
 * Declares a single parameterless ToSVG method that returns a string.
 */
namespace SimpleGraphic.SGSVGSurport
{
    public interface ISGSVGSystemSurport
    {
        /// <summary>
        /// 输出XML
        /// </summary>
        string ToSVG();
    }
}

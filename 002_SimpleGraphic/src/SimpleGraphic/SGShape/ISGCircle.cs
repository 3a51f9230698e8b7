using SimpleGraphic.SGCore;

namespace SimpleGraphic.SGShape
{
    /// <summary>
    /// Center and Radius are settable, so a circle can be edited in place, unlike ISGArc.
    /// </summary>
    public interface ISGCircle : ISGGeometry, ISGClone
    {
        /// <summary>
        /// get or set
        /// </summary>
        ISGPoint Center { get;set;}
        /// <summary>
        /// get or set
        /// </summary>
        double Radius { get;set;}
        bool InCircle(ISGPoint point);
    }
}

using SimpleGraphic.SGCore;

namespace SimpleGraphic.SGShape
{
    public interface ISGPoint : ISGGeometry, ISGClone
    {
        /// <summary>
        /// get or set
        /// </summary>
        double X { get;set;}
        /// <summary>
        /// get or set
        /// </summary>
        double Y { get;set;}
        /// <summary>
        /// Sets both coordinates in one call, beside the separate X and Y setters.
        /// </summary>
        void PutCoords(double dx, double dy);
    }
}

using SimpleGraphic.SGCore;

namespace SimpleGraphic.SGShape
{
    /// <summary>
    /// An envelope is itself an ISGGeometry, so it can be moved, rotated or intersected like any
    /// shape.
    /// </summary>
    public interface ISGEnvelope : ISGGeometry, ISGClone
    {
        /// <summary>
        /// get or set
        /// </summary>
        double XMin { get;set;}
        /// <summary>
        /// get or set
        /// </summary>
        double YMin { get;set;}
        /// <summary>
        /// get or set
        /// </summary>
        double XMax { get;set;}
        /// <summary>
        /// get or set
        /// </summary>
        double YMax { get;set;}
        double Width { get;}
        double Height { get;}
        ISGPoint CenterAt();
        bool Expand(double dx, double dy, bool asRatio);
        /// <summary>
        /// Arguments run max before min, the reverse of the property order. Callers must pass xMax
        /// and yMax first.
        /// </summary>
        bool PutCoords(double xMax, double yMax, double xMin, double yMin);
        
        ISGPolyline ToPolyline();
        ISGPolygon ToPolygon();
        void Union(ISGEnvelope envelope);
        bool InEnvelope(ISGPoint point);
    }
}

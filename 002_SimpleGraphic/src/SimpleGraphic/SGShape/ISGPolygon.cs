/*
 * A polygon geometry offering area, length, a point-containment test, its outline as a polyline,
 * and its first and last points.
 */
using SimpleGraphic.SGCore;

namespace SimpleGraphic.SGShape
{
    public interface ISGPolygon : ISGGeometry, ISGClone
    {
        double Area();
        double Length();
        ISGPolyline GetPolyline();
        ISGPoint FromPoint { get;}
        ISGPoint ToPoint { get;}
        bool InPolygon(ISGPoint point);
    }
}

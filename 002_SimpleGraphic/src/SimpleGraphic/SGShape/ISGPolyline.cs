/*
 * A line geometry with a length, a point lookup by length, end points, an angle and a derived line
 * of a given length.
 */
using SimpleGraphic.SGCore;

namespace SimpleGraphic.SGShape
{
    public interface ISGPolyline : ISGGeometry, ISGClone
    {
        double Length();
        ISGPoint QueryPoint(double length);
        ISGPoint FromPoint { get;}
        ISGPoint ToPoint { get;}
        double Angle { get;}
        ISGPolyline Line(double length);
    }
}

/*
 * Describes a curve by two end points and two control points, and converts it to a polyline
 * through two overloads.
 */
using SimpleGraphic.SGCore;

namespace SimpleGraphic.SGShape
{
    public interface ISGBezier : ISGGeometry, ISGClone
    {
        ISGPoint FromPoint{get;}
        ISGPoint ToPoint { get;}
        ISGPoint ControlPointA{get;}
        ISGPoint ControlPointB{get;}
        ISGPolyline ToPolyline();
        ISGPolyline ToPolyline(int d);
    }
}

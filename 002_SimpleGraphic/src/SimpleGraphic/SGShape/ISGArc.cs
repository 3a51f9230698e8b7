/*
 * Describes an arc geometry by its end, middle and center points, radius and start, middle and end
 * angles, and converts it to a polyline.
 */
using SimpleGraphic.SGCore;

namespace SimpleGraphic.SGShape
{
    public interface ISGArc : ISGGeometry, ISGClone
    {
        ISGPoint FromPoint{get;}
        ISGPoint ToPoint{get;}
        ISGPoint MiddlePoint{get;}
        ISGPolyline ToPolyline();
        ISGPoint CenterPoint{get;}
        double Radius{get;}
        float StartAngle{get;}
        float EndAngle{get;}
        float MiddleAngle{get;}
    }
}

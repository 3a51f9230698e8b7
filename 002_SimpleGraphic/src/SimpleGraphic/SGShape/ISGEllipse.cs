using SimpleGraphic.SGCore;

namespace SimpleGraphic.SGShape
{
    public interface ISGEllipse : ISGGeometry, ISGClone
    {
        /// <summary>
        /// get or set
        /// </summary>
        ISGPoint Center { get;set;}
        /// <summary>
        /// get or set
        /// </summary>
        float Angle { get;set;}
        /// <summary>
        /// get or set
        /// </summary>
        double XRadius { get;set;}
        /// <summary>
        /// get or set
        /// </summary>
        double YRadius { get;set;}
        /// <summary>
        /// These values and the focus points are read-only. Only Center, Angle, XRadius and YRadius
        /// have setters.
        /// </summary>
        double LongRadius { get;}
        double ShortRadius { get;}
        double FocusLength { get;}
        ISGPoint FocusPointA { get;}
        ISGPoint FocusPointB { get;}
        bool InEllipse(ISGPoint point);
        ISGPolygon Rectangle { get;}
        ISGEnvelope OriginalEnvelope { get;}
        /// <summary>
        /// Takes a double angle, while the Angle property is a float.
        /// </summary>
        ISGPoint QueryPoint(double angle);
        ISGPolyline ToPolyline();
    }
}

/*
 * Models a circle as a centre point and a radius. It loads and writes itself as a CIRCLE XML node,
 * reports its bounding envelope, snaps points onto its edge and tests intersection against other
 * geometries. Moving and rotating shift only the centre, while ModifyEnvelope scales the radius by
 * the change in envelope size. Circle, envelope, point, polygon and polyline are tested directly;
 * every other type is handed back to that geometry's own IsIntersect with this circle.
 */
using System;
using System.Text;
using SimpleGraphic.SGCore;
using System.Xml;
using SimpleGraphic.SGUtil;

namespace SimpleGraphic.SGShape
{
    public class SGCircle:ISGCircle
    {
        #region ISGCircle 成员

        /// <summary>
        /// Unset until Center or LoadFromXml assigns it. Envelope, SnapTest, Move, Rotate, ToXml
        /// and Clone all dereference it.
        /// </summary>
        private ISGPoint _center;

        public ISGPoint Center
        {
            get
            {
                return this._center;
            }
            set
            {
                this._center = value;
            }
        }

        private double _radius;

        public double Radius
        {
            get
            {
                return this._radius;
            }
            set
            {
                this._radius = value;
            }
        }
        

        #endregion
        #region ISGGeometry 成员

        public bool LoadFromXml(System.Xml.XmlNode node)
        {
            XmlNodeList nodes = node.ChildNodes;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode childnode = nodes[i];
                switch (childnode.Name)
                {
                    case "POINT":
                        this._center = new SGPoint();
                        this._center.LoadFromXml(childnode);
                        break;
                    case "RADIUS":
                        this._radius = Convert.ToDouble(childnode.InnerText);
                        break;
                    default:
                        break;
                }
            }
            return true;
        }

        public ISGEnvelope Envelope
        {

            get
            {
                // Starts from the centre point's envelope and widens it by passing the radius as
                // both the x and y amount to Expand.
                ISGEnvelope env = this._center.Envelope;
                env.Expand(this._radius, this._radius, false);
                return env;
            }
        }

        public SGGeometryTypeEnum Type
        {
            get
            {
                return SGGeometryTypeEnum.geometryCircleType;
            }
        }

        /// <summary>
        /// A point strictly inside the circle is returned unchanged. A point outside but within
        /// radius + distant of the centre is projected onto the edge. It uses the first
        /// intersection of the centre-to-point line with the circle; otherwise it returns null.
        /// </summary>
        public ISGPoint SnapTest(ISGPoint point, double distant,int snapRel)
        {
            if (this.InCircle(point))
            {
                return point;
            }
            else
            {
                if (SGGeometryMath.CalTwoPointDistance(this._center, point) <= this._radius + distant)
                {
                    ISGPointCollection points = SGGeometryMath.CalCircleWithLineInsertPoints(this._center, this._radius, this._center, point);
                    if (points.Count > 0)
                    {
                        return points[0];
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// Only the centre is rotated, since a circle keeps its shape and radius under rotation.
        /// </summary>
        public void Rotate(ISGPoint point, double angle)
        {
            this._center.Rotate(point, angle);
        }

        public void Move(double x, double y)
        {
            this._center.Move(x, y);
        }

        #endregion

        #region ISGShape 成员

        public string ToXml()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<CIRCLE TYPE=\"");
            builder.Append(this.Type.ToString());
            builder.Append("\">\n");
            builder.Append(this._center.ToXml());
            builder.Append("<RADIUS>");
            builder.Append(this._radius.ToString());
            builder.Append("</RADIUS>\n");
            builder.Append("</CIRCLE>\n");
            return builder.ToString();
        }

        public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
        {
            this._center.ModifyEnvelope(refEnv, newEnv);
            // The radius scales by the ratio of width plus height. For example, a 10x10 reference
            // box resized to 20x10 gives 30/20 = 1.5, so a radius of 4 becomes 6.
            this._radius = (newEnv.Width + newEnv.Height) / (refEnv.Width + refEnv.Height) * this._radius;
        }

        #endregion

        #region ISGClone 成员

        public ISGClone Clone()
        {
            ISGCircle circle = new SGCircle();
            circle.Center = (ISGPoint)_center.Clone();
            circle.Radius = _radius;
            return circle;
        }

        #endregion

        #region public member

        /// <summary>
        /// The comparison is strict, so a point exactly on the edge is not inside. With radius 5, a
        /// point at distance 5 returns false.
        /// </summary>
        public bool InCircle(ISGPoint point)
        {
            if (SGGeometryMath.CalTwoPointDistance(point, this._center) < this._radius)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region ISGGeometry 成员


        public bool IsIntersect(ISGGeometry geometry)
        {
            switch (geometry.Type)
            {
                case SGGeometryTypeEnum.geoemetryGeometryCollectionType:
                    return geometry.IsIntersect(this);
                case SGGeometryTypeEnum.geometryArcType:
                    return geometry.IsIntersect(this);
                case SGGeometryTypeEnum.geometryBezierType:
                    return geometry.IsIntersect(this);
                case SGGeometryTypeEnum.geometryCircleType:
                    ISGCircle circle1 = (ISGCircle)geometry;
                    // This is true whenever the centres are no farther apart than the sum of the
                    // radii, including when one circle lies inside the other. Radii 2 and 3 with
                    // centres 5 apart count as touching.
                    if (SGGeometryMath.CalTwoPointDistance(circle1.Center, this._center) <= circle1.Radius + this._radius)
                    {
                        return true;
                    }
                    return false;
                case SGGeometryTypeEnum.geometryEllipseType:
                    return geometry.IsIntersect(this);
                case SGGeometryTypeEnum.geometryEnvelopeType:
                    // There are three checks in turn: the circle's centre inside the box, then the
                    // box's centre inside the circle, then the box's four edges tested as a
                    // polyline.
                    if (geometry.Envelope.InEnvelope(this._center))
                    {
                        return true;
                    }
                    else if (this.InCircle(geometry.Envelope.CenterAt()))
                    {
                        return true;
                    }
                    else
                    {
                        ISGPolyline line = geometry.Envelope.ToPolyline();
                        return this.IsIntersect(line);
                    }
                case SGGeometryTypeEnum.geometryPointType:
                    ISGPoint point1 = (ISGPoint)geometry;
                    if (this.InCircle(point1))
                    {
                        return true;
                    }
                    return false;
                case SGGeometryTypeEnum.geometryPolygonType:
                    //圆心在多边形内，或与包括闭合边在内的边相交
                    if (((ISGPolygon)geometry).InPolygon(this._center))
                    {
                        return true;
                    }
                    return this.IsIntersect(((ISGPolygon)geometry).GetPolyline());
                case SGGeometryTypeEnum.geometryPolylineType:
                    // Any vertex inside the circle is enough. Otherwise each segment is tested for
                    // crossing the circle's edge.
                    ISGPointCollection points1 = (ISGPointCollection)geometry;
                    for (int i = 0; i < points1.Count; i++)
                    {
                        if (this.InCircle(points1[i]))
                        {
                            return true;
                        }
                    }
                    // The loop starts at 1 so each segment joins a vertex to the one before it. A
                    // single-vertex polyline gets only the vertex test above.
                    for (int i = 1; i < points1.Count; i++)
                    {
                        ISGPointCollection points = SGGeometryMath.CalCircleWithLineInsertPoints(_center, _radius, points1[i - 1], points1[i]);
                        if (points != null && points.Count != 0)
                        {
                            return true;
                        }
                    }
                    return false;
                default:
                    return geometry.IsIntersect(this);
            }
        }

        #endregion


        /// <summary>
        /// Returns a collection holding just the centre point, added with index argument -1.
        /// </summary>
        public ISGPointCollection ToPoints()
        {
            ISGPointCollection points = new SGPointCollection();
            points.AddPoint(-1, this._center);
            return points;
        }
    }
}

/*
 * Polyline geometry built on SGPointCollection. The inherited point list holds the vertices, and
 * this class adds length and distance queries, angle, envelope, snapping, intersection, rotation,
 * movement, XML I/O and cloning, mostly by handing the point list to SGGeometryMath. QueryPoint
 * and Line walk the segments in order, subtracting each segment's length from the requested
 * distance until it runs out. ToPoints returns the polyline itself, while Clone copies every
 * vertex.
 */
using global::SimpleGraphic.SGCore;
using global::SimpleGraphic.SGUtil;
using System.Xml;
using System.Text;
namespace SimpleGraphic.SGShape
{
    /// <summary>
    /// 多段线的实现, 其行为与SGPointCollection相同
    /// 不同之处在于其Type  为SGGeometryTypeEnum.geometryPolylineType 这种类型
    /// </summary>
    public class SGPolyline : SGPointCollection, ISGPolyline
    {
        /// <summary>
        /// 获取线的长度
        /// </summary>
        /// <returns>线的长度</returns>
        public double Length()
        {
            return SGGeometryMath.CalLength(this);
        }
        /// <summary>
        /// 根据长度获取线上的查询点，如果长度为正，则是从起点开始查询，如果长度为负则是从终点开始查询，如果查询不到或数据错误则返回null。
        /// </summary>
        /// <param name="distance">到小起点或终点的距离</param>
        /// <returns>查询到的结果点</returns>
        public ISGPoint QueryPoint(double distance)
        {
            if (distance > 0)
            {
                // Walking forward, the remaining distance goes negative inside the segment that
                // contains the target, and tL + currentL is then the offset from that segment's
                // start. With segments of length 3 and 4 and distance 5: 5-3=2, then 2-4=-2, so
                // the offset is 4-2=2 along the second segment.
                double currentL = distance;
                for (int i = 1; i < Count; i++)
                {
                    double tL = SGGeometryMath.CalTwoPointDistance(this[i - 1], this[i]);
                    currentL = currentL - tL;
                    // The test is strict. A distance that lands exactly on an interior vertex
                    // carries on to the next segment at offset 0, and a distance equal to the
                    // total length falls through to null.
                    if (currentL < 0)
                    {
                        return SGGeometryMath.SearchPointForLineByDistance(this[i - 1], this[i], tL, tL + currentL);
                    }
                }
            }
            else if (distance < 0)
            {
                // Walking backward from the last vertex, -currentL is the offset from this[i]
                // toward this[i+1]. For vertices p0, p1, p2 with segment lengths 3 and 4, distance
                // -5 gives 5-4=1, then 1-3=-2. The point is 2 from p0, which is 1 from p1 and 5
                // from p2.
                double currentL = -distance;
                for (int i = Count - 2; i >= 0; i--)
                {
                    double tL = SGGeometryMath.CalTwoPointDistance(this[i], this[i + 1]);
                    currentL = currentL - tL;
                    if (currentL < 0)
                    {
                        return SGGeometryMath.SearchPointForLineByDistance(this[i], this[i + 1], tL, -currentL);
                    }
                }
            }
            else
            {
                // Distance zero returns the first vertex object itself.
                return FromPoint;
            }
            // Reached when the distance equals or exceeds the total length in either direction, or
            // when there are fewer than two points.
            return null;
        }

        /// <summary>
        /// 返回线段的起点
        /// </summary>
        public ISGPoint FromPoint
        {
            get
            {
                return this[0];
            }
        }

        /// <summary>
        /// 返回线段的终点
        /// </summary>
        public ISGPoint ToPoint
        {
            get
            {
                return this[Count - 1];
            }
        }

        /// <summary>
        /// 从起点开始根据指定长度获取一条线
        /// </summary>
        /// <param name="length">线的长度</param>
        /// <returns>如果Polyline的长度小雨指定的长度，则返回null，否则返回结果线</returns>
        public ISGPolyline Line(double length)
        {
            // Returns only the single segment in which the length is used up, as a new two-point
            // polyline; with segments 3 and 4, length 5 gives the second segment. The test here is
            // <= 0, so a length ending exactly on a vertex returns the segment that ends there,
            // and a length of 0 or less returns the first segment.
            double tLength = length;

            for (int i = 1; i < Count; i++)
            {
                tLength = tLength - SGGeometryMath.CalTwoPointDistance(this[i - 1], this[i]);
                if (tLength <= 0)
                {
                    ISGPointCollection outPoints = new SGPolyline();
                    outPoints.AddPoint(-1, this[i - 1]);
                    outPoints.AddPoint(-1, this[i]);
                    return (ISGPolyline)outPoints;
                }
            }
            return null;
        }

        /// <summary>
        /// 从起点开始返回此线段的角度，是从X轴正方向顺时针旋转的夹角
        /// </summary>
        public double Angle
        {
            get
            {
                // Uses only the first two vertices, whatever the rest of the line does.
                return SGGeometryMath.CalAngleFromTwoPoint(this[0], this[1]);
            }
        }

        /// <summary>
        /// 获取多段线的最小包围矩形
        /// </summary>
        public ISGEnvelope Envelope
        {
            get
            {

                return SGGeometryMath.CalEnvelope(this);
            }
        }

        public SGGeometryTypeEnum Type
        {
            get
            {
                return SGGeometryTypeEnum.geometryPolylineType;
            }
        }

        public ISGPoint SnapTest(ISGPoint point, double distant, int snapRel)
        {
            // Segments are tried in order and the first non-null candidate wins, even when a later
            // segment lies nearer to the point.
            for (int i = 0; i < Count - 1; i++)
            {
                ISGPoint rp = SGGeometryMath.CalLineAndPointMinDistancePoint(this[i], this[i + 1], point, distant);
                if (rp != null)
                {
                    return rp;
                }
            }
            return null;

        }

        /// <summary>
        /// 旋转线段内部所有的点
        /// </summary>
        /// <param name="point">进行旋转时的中心点</param>
        /// <param name="angle">进行旋转的角度</param>
        public void Rotate(ISGPoint point, double angle)
        {
            SGGeometryMath.RotatePoints(this, point, angle);
        }

        /// <summary>
        /// 线段的几何体的移动，会改变所有点的位置
        /// </summary>
        /// <param name="x">x方向偏移距离</param>
        /// <param name="y">y方向偏移距离</param>
        public void Move(double x, double y)
        {
            SGGeometryMath.MovePoints(this, x, y);
        }

        /// <summary>
        /// 转化成Xml文本
        /// <POLYLINE TYPE=""></POLYLINE>
        /// </summary>
        /// <returns>转化结果</returns>
        public string ToXml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<POLYLINE TYPE=\"");
            sb.Append(this.Type.ToString());
            sb.Append("\">\n");
            for (int i = 0; i < this.Count; i++)
            {
                sb.Append(this[i].ToXml());
            }
            sb.Append("</POLYLINE>\n");
            return sb.ToString();
        }

        /// <summary>
        /// 从Xml节点中读取
        /// </summary>
        /// <param name="node">Xml节点</param>
        /// <returns>是否读取成功</returns>
        /// <seealso cref="ToXml"/>
        /// <see cref="SGGeometryUtil"/>
        /// <example>
        /// 参考SGPoint中的示例
        /// </example>
        public bool LoadFromXml(XmlNode node)
        {
            // Each child node is read as a point and appended after any points the collection
            // already holds; nothing is cleared first.
            XmlNodeList pointList = node.ChildNodes;

            for (int i = 0; i < pointList.Count; i++)
            {
                ISGPoint point = new SGPoint();
                point.LoadFromXml(pointList[i]);
                AddPoint(-1, point);
            }

            return true;
        }

        /// <summary>
        /// 判断两个Geometry是否相交
        /// </summary>
        /// <param name="geometry">要进行判断的Geometry</param>
        /// <returns>是否相交</returns>
        public bool IsIntersect(ISGGeometry geometry)
        {
            switch (geometry.Type)
            {
                case SGGeometryTypeEnum.geometryPointType:
                    for (int i = 0; i < this.Count - 1; i++)
                    {
                        double distance;
                        ISGPoint point;
                        // A point counts as on the line when its distance to some segment is below
                        // 0.01 in coordinate units, a fixed tolerance that does not change with
                        // the view.
                        if (SGGeometryMath.CalLineAndPointMinDistance(this[i], this[i + 1], (ISGPoint)geometry, out distance, out point) < 1E-2)
                        {
                            return true;
                        }
                    }
                    return false;
                case SGGeometryTypeEnum.geometryPolylineType:
                    return SGGeometryMath.CheckTwoPolylineIsIntersect((ISGPointCollection)geometry, this);
                default:
                    // Other geometry types are asked to test against this polyline, so the answer
                    // comes from their implementation.
                    return geometry.IsIntersect(this);
            }
        }

        /// <summary>
        /// 将Geometry 转化成角点集合，多段线自身就是一个点集合
        /// 那么它可以返回自身
        /// </summary>
        /// <returns>其内点的集合</returns>
        public ISGPointCollection ToPoints()
        {
            // The returned collection is this object, so changes made through it change the
            // polyline.
            return this;
        }

        /// <summary>
        /// 克隆对象
        /// </summary>
        /// <returns>克隆的结点</returns>
        public ISGClone Clone()
        {
            ISGPointCollection polyline = new SGPolyline();
            for (int i = 0; i < this.Count; i++)
            {
                // Each vertex is cloned, so the copy shares no point objects with the source.
                polyline.AddPoint(-1, (ISGPoint)this[i].Clone());
            }
            return (ISGGeometry)polyline;
        }
    }
}

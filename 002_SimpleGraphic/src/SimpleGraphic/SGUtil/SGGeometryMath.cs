/*
 * Static geometry helpers for points, segments, circles and ellipses in one plane, mostly in
 * doubles. Segment intersection turns both segments into line equations a*x+b*y+c=0 and solves
 * them with CalDualityOnOnePowerEquation. It keeps the result only if CheckPointInLine accepts it
 * on both segments, and polyline intersection repeats that for every segment pair. Circle and
 * ellipse intersection put the line into the curve equation, solve the quadratic and filter the
 * roots with the same CheckPointInLine test. Tolerances come from
 * SGConstData.MIN_GRAPHIC_DISTANCE, except in the angle methods, which use 0.001.
 */
using System;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;

namespace SimpleGraphic.SGUtil
{
    public sealed class SGGeometryMath
    {
        #region 通用的求解二元二次方程组交点方法

        /// <summary>
        /// 求解两条直线的交点，
        /// 如果不存在返回null。
        /// </summary>
        /// <param name="a1">第一个直线a参数。</param>
        /// <param name="b1">第一个直线b参数。</param>
        /// <param name="c1">第一个直线c参数。</param>
        /// <param name="a2">第二个直线a参数。</param>
        /// <param name="b2">第二个直线b参数。</param>
        /// <param name="c2">第二个直线c参数。</param>
        /// <returns>如果交点不存在返回null。</returns>
        public static ISGPoint CalDualityOnOnePowerEquation(double a1, double b1, double c1, double a2, double b2, double c2)
        {
            // Returns null when either equation has no x and no y term, or when both lines are
            // horizontal (a1 = a2 = 0) or both vertical (b1 = b2 = 0), since then there is no
            // single crossing.
            if ((a1 == 0 && b1 == 0) || (a2 == 0 && b2 == 0) || (a1 == 0 && a2 == 0) || (b1 == 0 && b2 == 0))
            {
                return null;
            }

            double x, y;
            //交点的求解方程为a1*x+b1*y+c1=0;a2*x+b2*y+c2=0;
            if (a1 == 0)
            {
                // With one zero coefficient, that equation gives one coordinate directly and the
                // other equation gives the second; the check above guarantees that the divisor in
                // each of these branches is non-zero.
                y = -c1 / b1;
                x = (-b2 * y - c2) / a2;
            }
            else if (b1 == 0)
            {
                x = -c1 / a1;
                y = (-a2 * x - c2) / b2;
            }
            else if (a2 == 0)
            {
                y = -c2 / b2;
                x = (-b1 * y - c1) / a1;
            }
            else if (b2 == 0)
            {
                x = -c2 / a2;
                y = (-a1 * x - c1) / b1;
            }
            else
            {
                // Equal cross products mean the lines are parallel or the same line; the
                // comparison is exact, with no tolerance.
                if (a2 * b1 == a1 * b2)
                {
                    return null;
                }
                // Eliminating x gives y. For x - y = 0 and x + y - 2 = 0 (a1=1, b1=-1, c1=0, a2=1,
                // b2=1, c2=-2), y = -2 / -2 = 1, and then x = 1.
                y = (a1 * c2 - c1 * a2) / (a2 * b1 - a1 * b2);
                x = (-b1 * y - c1) / a1;
            }

            ISGPoint point = new SGPoint();
            point.PutCoords(x, y);
            return point;
        }

        /// <summary>
        /// 检查给出的两条折线是否相交。
        /// </summary>
        /// <param name="firstPolylinePoints">第一条path</param>
        /// <param name="secondPolylinePoints">第二条path</param>
        /// <returns></returns>
        public static bool CheckTwoPolylineIsIntersect(ISGPointCollection firstPolylinePoints, ISGPointCollection secondPolylinePoints)
        {
            // Compares every segment of the first polyline with every segment of the second and
            // stops at the first hit; a collection with fewer than two points has no segments and
            // gives false.
            for (int i = 0; i < firstPolylinePoints.Count - 1; i++)
            {
                for (int j = 0; j < secondPolylinePoints.Count - 1; j++)
                {
                    if (SGGeometryMath.CalTwoLineInsertPoint(firstPolylinePoints[i], firstPolylinePoints[i + 1], secondPolylinePoints[j], secondPolylinePoints[j + 1]) != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 计算两点距离
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns>返回点1与点2的距离。</returns>
        public static double CalTwoPointDistance(ISGPoint point1, ISGPoint point2)
        {
            return Math.Sqrt(Math.Pow(point1.X - point2.X, 2) + Math.Pow(point1.Y - point2.Y, 2));
        }

        /// <summary>
        /// 计算两点距离
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns>返回点1与点2的距离。</returns>
        public static double CalTwoPointDistance(System.Drawing.Point point1, System.Drawing.Point point2)
        {
            return Math.Sqrt(Math.Pow(point1.X - point2.X, 2) + Math.Pow(point1.Y - point2.Y, 2));
        }

        /// <summary>
        /// 按距离获得线中间部分的点
        /// </summary>
        /// <param name="point1">线上第一点</param>
        /// <param name="point2">线上第二点</param>
        /// <param name="length">线的长度</param>
        /// <param name="distance">到第一点的距离</param>
        /// <returns></returns>
        public static ISGPoint SearchPointForLineByDistance(ISGPoint point1, ISGPoint point2, double length, double distance)
        {
            
            // A length of 0 means the length is computed here from the two points; a caller that
            // already knows it can pass it in.
            if(length==0)
                length = CalTwoPointDistance(point1, point2);
            ISGPoint point = new SGPoint();
            // Linear interpolation from point1 towards point2: for (0,0) to (10,0) with distance 4
            // the result is (4,0). A distance beyond the length, or below zero, lands on the
            // extension of the segment.
            point.X = point1.X + (point2.X - point1.X) * distance / length;
            point.Y = point1.Y + (point2.Y - point1.Y) * distance / length;

            return point;
        }

        /// <summary>
        /// 计算一组点的范围
        /// </summary>
        /// <param name="points">一组点</param>
        /// <returns>外围矩形</returns>
        public static ISGEnvelope CalEnvelope(ISGPointCollection points)
        {
            // Seeds the bounds from points[0], so the collection must hold at least one point.
            double minX = points[0].X;
            double maxX = points[0].X;
            double minY = points[0].Y;
            double maxY = points[0].Y;
            //寻找最大坐标值和最小坐标值
            for (int i = 1; i < points.Count; i++)
            {
                ISGPoint point = points[i];
                // The else is sound because minX <= maxX always holds, so a coordinate cannot
                // raise the maximum and lower the minimum at once. For (3,1), (1,4), (5,2) the
                // result is XMin 1, XMax 5, YMin 1, YMax 4.
                if (maxX < point.X)
                {
                    maxX = point.X;
                }
                else if (minX > point.X)
                {
                    minX = point.X;
                }
                if (maxY < point.Y)
                {
                    maxY = point.Y;
                }
                else if (minY > point.Y)
                {
                    minY = point.Y;
                }
            }
            //记录数据到外包框。
            ISGEnvelope envelope = new SGEnvelope();
            envelope.PutCoords(maxX, maxY, minX, minY);

            return envelope;
        }

        /// <summary>
        /// 计算一个点与一条直线最小距离的点。
        /// </summary>
        /// <param name="linePoint1">线上的一点。</param>
        /// <param name="linePoint2">线的端点</param>
        /// <param name="point">求距离的点。</param>
        /// <param name="dLimitDistance">最小距离判断，如大于该距离就返回null。</param>
        /// <returns>距离最小的点，如大于最小距离返回null。</returns>
        public static ISGPoint CalLineAndPointMinDistancePoint(ISGPoint linePoint1, ISGPoint linePoint2, ISGPoint point, double dLimitDistance)
        {
            double x;
            ISGPoint minPoint;
            double minDistance = CalLineAndPointMinDistance(linePoint1, linePoint2, point, out x, out minPoint);

            // The limit is compared with the true minimum distance, whether that is to the foot of
            // the perpendicular or to an endpoint.
            if (minDistance > dLimitDistance)
            {
                return null;
            }

            if (minPoint == null)
            {
                // A null minPoint means the perpendicular foot lies on the segment at distance x
                // from linePoint1; passing 0 as the length makes SearchPointForLineByDistance
                // measure the segment itself.
                return SearchPointForLineByDistance(linePoint1, linePoint2, 0, x);
            }
            else
            {
                return minPoint;
            }
        }

        /// <summary>
        /// 计算一个点与一条直线的最小距离。
        /// </summary>
        /// <param name="linePoint1">线上的一点。</param>
        /// <param name="linePoint2">线的端点</param>
        /// <param name="point">求距离的点。</param>
        /// <param name="x">给出点在线上的投影到linePoint1的距离。</param>
        /// <param name="minPoint">投影不在线上时距离最近的端点，否则为null。</param>
        /// <returns>返回点到线的最小距离。</returns>
        public static double CalLineAndPointMinDistance(ISGPoint linePoint1, ISGPoint linePoint2, ISGPoint point, out double x, out ISGPoint minPoint)
        {
            double dPoint1Distance = CalTwoPointDistance(linePoint1, point);
            double dLineDistance = CalTwoPointDistance(linePoint1, linePoint2);
            double dPoint2Distance = CalTwoPointDistance(linePoint2, point);
            // The law of cosines gives the projection of point onto the line, measured from
            // linePoint1. For the line (0,0)-(4,0) and the point (1,3): d1^2 = 10, L = 4, d2^2 =
            // 18, so x = (16 - 18 + 10) / 8 = 1, and the distance is sqrt(10 - 1) = 3.
            x = (Math.Pow(dLineDistance, 2) - Math.Pow(dPoint2Distance, 2) + Math.Pow(dPoint1Distance, 2)) / (2 * dLineDistance);
            // For a zero-length segment x is NaN, which fails both range comparisons, so the
            // dLineDistance == 0 test is what sends it to the endpoint branch, and x is handed
            // back as NaN. Outside 0..L the nearest point is an endpoint.
            if (x < 0 || x > dLineDistance || dLineDistance == 0)
            {
                if (dPoint1Distance < dPoint2Distance)
                {
                    minPoint = linePoint1;
                    return dPoint1Distance;
                }
                else
                {
                    minPoint = linePoint2;
                    return dPoint2Distance;
                }
            }
            else
            {
                minPoint = null;
                // Math.Max keeps a tiny negative value from rounding out of the square root.
                return Math.Sqrt(Math.Max(0, Math.Pow(dPoint1Distance, 2) - Math.Pow(x, 2)));
            }
        }

        /// <summary>
        /// 计算两条直线的交点。
        /// </summary>
        /// <param name="line1Point1">线1的端点。</param>
        /// <param name="line1Point2">线1的另外一个端点。</param>
        /// <param name="line2Point1">线2的端点。</param>
        /// <param name="line2Point2">线2的另外一个端点。</param>
        /// <returns>返回线交点，如果没有相交返回null。</returns>
        public static ISGPoint CalTwoLineInsertPoint(ISGPoint line1Point1, ISGPoint line1Point2, ISGPoint line2Point1, ISGPoint line2Point2)
        {
            // A segment shorter than MIN_GRAPHIC_DISTANCE on both axes is treated as a point. Two
            // such points meet only if they coincide within the tolerance, and one such point
            // meets a segment only if it lies on it.
            if (Math.Abs(line1Point1.X - line1Point2.X) < SGConstData.MIN_GRAPHIC_DISTANCE && Math.Abs(line1Point1.Y - line1Point2.Y) < SGConstData.MIN_GRAPHIC_DISTANCE && Math.Abs(line2Point1.X - line2Point2.X) < SGConstData.MIN_GRAPHIC_DISTANCE && Math.Abs(line2Point1.Y - line2Point2.Y) < SGConstData.MIN_GRAPHIC_DISTANCE)
            {
                return CalTwoPointIntersect(line1Point1, line2Point1);
            }
            else if (Math.Abs(line1Point1.X - line1Point2.X) < SGConstData.MIN_GRAPHIC_DISTANCE && Math.Abs(line1Point1.Y - line1Point2.Y) < SGConstData.MIN_GRAPHIC_DISTANCE)
            {
                return CalPointInsertLine(line1Point1, line2Point1, line2Point2);
            }
            else if (Math.Abs(line2Point1.X - line2Point2.X) < SGConstData.MIN_GRAPHIC_DISTANCE && Math.Abs(line2Point1.Y - line2Point2.Y) < SGConstData.MIN_GRAPHIC_DISTANCE)
            {
                return CalPointInsertLine(line2Point1, line1Point1, line1Point2);
            }

            // Coefficients of the line through the two points: a = y1 - y2, b = x2 - x1, c = x1*y2
            // - x2*y1, which make a*x + b*y + c zero at both endpoints.
            double m1a = line1Point1.Y - line1Point2.Y;
            double m1b = line1Point2.X - line1Point1.X;
            double m1c = line1Point1.X * line1Point2.Y - line1Point2.X * line1Point1.Y;

            double m2a = line2Point1.Y - line2Point2.Y;
            double m2b = line2Point2.X - line2Point1.X;
            double m2c = line2Point1.X * line2Point2.Y - line2Point2.X * line2Point1.Y;

            // A null result means the lines are parallel or the same line, or fall into another
            // case CalDualityOnOnePowerEquation rejects, such as both being horizontal.
            ISGPoint point = CalDualityOnOnePowerEquation(m1a, m1b, m1c, m2a, m2b, m2c);
            if (point == null)
            {
                //平行线：共线重叠时返回重叠部分的一个端点。
                return CalPointInsertLine(line1Point1, line2Point1, line2Point2) ?? CalPointInsertLine(line1Point2, line2Point1, line2Point2) ?? CalPointInsertLine(line2Point1, line1Point1, line1Point2);
            }

            // The solver works on infinite lines, so the crossing is kept only if it lies on both
            // segments.
            if (CheckPointInLine(line1Point1, line1Point2, point) && CheckPointInLine(line2Point1, line2Point2, point))
            {
                return point;
            }

            return null;
        }

        /// <summary>
        /// 检查给出的点是否在给出的线段上。
        /// </summary>
        /// <param name="point">检查的点。</param>
        /// <param name="linePoint1">线的端点。</param>
        /// <param name="linePoint2">线的另外一个端点。</param>
        /// <returns>如果点在线段上返回该点，否则返回null。</returns>
        public static ISGPoint CalPointInsertLine(ISGPoint point, ISGPoint linePoint1, ISGPoint linePoint2)
        {
            if (CheckPointInLine(linePoint1, linePoint2, point))
            {
                return point;
            }
            return null;
        }

        /// <summary>
        /// 检查给出的两个点，是否有交点，如果有返回交点。
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns></returns>
        public static ISGPoint CalTwoPointIntersect(ISGPoint point1, ISGPoint point2)
        {
            if (Math.Abs(point1.X - point2.X) < SGConstData.MIN_GRAPHIC_DISTANCE && Math.Abs(point1.Y - point2.Y) < SGConstData.MIN_GRAPHIC_DISTANCE)
            {
                return point1;
            }
            return null;
        }


        /// <summary>
        /// 检查给出的点一个点是否在另外一条线内。
        /// </summary>
        /// <param name="fromPoint">线的端点。</param>
        /// <param name="toPoint">线的另外一个端点。</param>
        /// <param name="point">检查的点</param>
        /// <returns>如果给出的点在给出的线上返回true如果不在返回false。</returns>
        public static bool CheckPointInLine(ISGPoint fromPoint, ISGPoint toPoint, ISGPoint point)
        {
            // Uses the triangle inequality: the distances to the two ends add up to the segment
            // length only when the point is on the segment. The tolerance applies to that sum, so
            // on longer segments a point farther off the line still passes; at the middle of a
            // segment of length 100, a point 1 unit off adds only about 0.02.
            if (Math.Abs(CalTwoPointDistance(fromPoint,point) +CalTwoPointDistance(toPoint,point)-CalTwoPointDistance(fromPoint,toPoint))  < SGConstData.MIN_GRAPHIC_DISTANCE)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算一组点的曲线长度。
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public static double CalLength(ISGPointCollection points)
        {
            double length = 0;
            for (int i = 1; i < points.Count; i++)
            {
                // Sums the lengths of consecutive segments; fewer than two points gives 0.
                length += SGGeometryMath.CalTwoPointDistance(points[i - 1], points[i]);
            }
            return length;
        }

        /// <summary>
        /// 旋转一个点的集合。
        /// </summary>
        /// <param name="points">一组点。</param>
        /// <param name="point">关键点。</param>
        /// <param name="angle">旋转的角度。</param>
        public static void RotatePoints(ISGPointCollection points, ISGPoint point, double angle)
        {
            for (int i = 0; i < points.Count; i++)
            {
                // Rotates each point in place; no new collection is made.
                points[i].Rotate(point, angle);
            }
        }

        /// <summary>
        /// 移动一个点的集合。
        /// </summary>
        /// <param name="points">一组点。</param>
        /// <param name="x">X方向移动量。</param>
        /// <param name="y">Y方向移动量。</param>
        public static void MovePoints(ISGPointCollection points, double x, double y)
        {
            for (int i = 0; i < points.Count; i++)
            {
                points[i].Move(x, y);
            }
        }

        /// <summary>
        /// 将一个外包框转换成一个点集合。
        /// </summary>
        /// <param name="envelope"></param>
        /// <returns></returns>
        public static ISGPointCollection EnvelopeToPoints(ISGEnvelope envelope)
        {
            ISGPointCollection points = new SGPointCollection();

            // The corners go (XMax, YMax), (XMax, YMin), (XMin, YMin), (XMin, YMax), and a fifth
            // point repeats the first so the ring is closed.
            ISGPoint point = new SGPoint();
            point.PutCoords(envelope.XMax, envelope.YMax);
            points.AddPoint(-1, point);

            point = new SGPoint();
            point.PutCoords(envelope.XMax, envelope.YMin);
            points.AddPoint(-1, point);

            point = new SGPoint();
            point.PutCoords(envelope.XMin, envelope.YMin);
            points.AddPoint(-1, point);

            point = new SGPoint();
            point.PutCoords(envelope.XMin, envelope.YMax);
            points.AddPoint(-1, point);

            // A separate point object with the first corner's coordinates, so moving one does not
            // move the other.
            ISGPoint point1 = new SGPoint();
            point1.PutCoords(points[0].X, points[0].Y);
            points.AddPoint(-1, point1);
            return points;
        }

        /// <summary>
        /// 计算两点的数学夹角。
        /// </summary>
        /// <param name="point1">第1点。</param>
        /// <param name="point2">第2点。</param>
        /// <returns>弧度。</returns>
        public static double CalAngleFromTwoPoint(ISGPoint point1, ISGPoint point2)
        {
            // An X change below 0.001 counts as vertical and gives plus or minus pi/2; the
            // threshold is absolute, not scaled to the points.
            if (Math.Abs(point2.X - point1.X) < 0.001)
            {
                if (point2.Y - point1.Y < 0)
                {
                    return -Math.PI / 2;
                }
                return Math.PI / 2;
            }

            if (Math.Abs(point2.Y - point1.Y) < 0.001)
            {
                if (point2.X - point1.X < 0)
                {
                    return -Math.PI;
                }
                return 0;
            }

            // Asin covers only -pi/2..pi/2, so leftward directions use pi - asin and give values
            // in (pi/2, 3pi/2); a step of (-1, -1) gives pi + pi/4. An exactly leftward step
            // returns -pi from the branch above instead.
            if (point2.X - point1.X < 0)
            {
                return Math.PI - Math.Asin((point2.Y - point1.Y) / SGGeometryMath.CalTwoPointDistance(point1, point2));
            }
            return Math.Asin((point2.Y - point1.Y) / SGGeometryMath.CalTwoPointDistance(point1, point2));
        }

        /// <summary>
        /// 计算两点的数学夹角。
        /// </summary>
        /// <param name="point1">第1点。</param>
        /// <param name="point2">第2点。</param>
        /// <returns>弧度。</returns>
        public static double CalAngleFromTwoPoint(System.Drawing.Point point1, System.Drawing.Point point2)
        {
            // With integer coordinates, the 0.001 tests amount to exact zero checks on the X and Y
            // differences.
            if (Math.Abs(point2.X - point1.X) < 0.001)
            {
                if (point2.Y - point1.Y < 0)
                {
                    return -Math.PI / 2;
                }
                return Math.PI / 2;
            }

            if (Math.Abs(point2.Y - point1.Y) < 0.001)
            {
                if (point2.X - point1.X < 0)
                {
                    return -Math.PI;
                }
                return 0;
            }

            if (point2.X - point1.X < 0)
            {
                return Math.PI - Math.Asin((point2.Y - point1.Y) / SGGeometryMath.CalTwoPointDistance(point1, point2));
            }
            return Math.Asin((point2.Y - point1.Y) / SGGeometryMath.CalTwoPointDistance(point1, point2));
        }
        /// <summary>
        /// 计算一个圆和一条线的交点。
        /// </summary>
        /// <param name="circlePoint">圆中心点。</param>
        /// <param name="radius">半径。</param>
        /// <param name="point3">线的端点。</param>
        /// <param name="point4">线的另外一个端点。</param>
        /// <returns>返回交点集合，如果不存在返回null。</returns>
        public static ISGPointCollection CalCircleWithLineInsertPoints(ISGPoint circlePoint, double radius, ISGPoint point3, ISGPoint point4)
        {
            ISGPointCollection points = null;
            //计算重合的问题。
            if (point3.X == point4.X && point3.Y == point4.Y)
            {
                // A zero-length segment is kept only when it lies strictly inside the circle; a
                // point exactly on the circle is not returned.
                if ((point3.X - circlePoint.X) * (point3.X - circlePoint.X) + (point3.Y - circlePoint.Y) * (point3.Y - circlePoint.Y) < radius * radius)
                {
                    points = new SGPointCollection();
                    points.AddPoint(-1, point3);
                    return points;
                }
                return null;
            }
            //竖直（较陡）的线段：交换X、Y坐标求解后再交换回来。
            if (Math.Abs(point3.X - point4.X) < Math.Abs(point3.Y - point4.Y))
            {
                // Swapping makes the X difference the larger one, so the later division by C
                // cannot be by zero and the recursion goes only one level deep. The results come
                // back in swapped form, and SwapXY restores them.
                points = CalCircleWithLineInsertPoints(new SGPoint(circlePoint.Y, circlePoint.X), radius, new SGPoint(point3.Y, point3.X), new SGPoint(point4.Y, point4.X));
                SwapXY(points);
                return points;
            }

            double x, y;
            // The line is written as y = (A*x + B) / C, which holds at both endpoints.
            double A = point3.Y - point4.Y;
            double B = point3.X * point4.Y - point3.Y * point4.X;
            double C = point3.X - point4.X;

            // Putting that line into (x - cx)^2 + (y - cy)^2 = r^2 and multiplying by C^2 gives
            // E*x^2 + F*x + G = 0 with these coefficients.
            double E = A * A + C * C;
            double F = 2 * A * B - 2 * A * C * circlePoint.Y - 2 * C * C * circlePoint.X;
            double G = C * C * circlePoint.X * circlePoint.X + (B - C * circlePoint.Y) * (B - C * circlePoint.Y) - C * C * radius * radius;

            // A negative discriminant means the full line misses the circle.
            double H = F * F - 4 * E * G;
            if (H < 0)
            {
                return null;
            }

            H = Math.Sqrt(H);
            // Each root is kept only if it falls on the segment. The second root is skipped when H
            // is zero, because the line then only touches the circle.
            x = (H - F) / (2 * E);
            y = (A * x + B) / C;
            ISGPoint point = new SGPoint();
            point.PutCoords(x, y);

            points = new SGPointCollection();
            if (SGGeometryMath.CheckPointInLine(point3, point4, point))
            {
                points.AddPoint(-1, point);
            }

            if (H != 0)
            {
                x = (-H - F) / (2 * E);
                y = (A * x + B) / C;
                point = new SGPoint();
                point.PutCoords(x, y);

                if (SGGeometryMath.CheckPointInLine(point3, point4, point))
                {
                    points.AddPoint(-1, point);
                }
            }

            // Null is returned both when the line misses and when the crossings lie off the
            // segment, so callers get either null or one or two points.
            if (points.Count == 0)
            {
                return null;
            }

            return points;
        }

        /// <summary>
        /// 计算一个椭圆和一条线的交点。
        /// </summary>
        /// <param name="ellipse">椭圆对象。</param>
        /// <param name="point3">线的端点。</param>
        /// <param name="point4">线的另外一个端点。</param>
        /// <returns>返回交点集合，如果不存在返回null。</returns>
        public static ISGPointCollection CalEllipseWithLineInsertPoints(ISGEllipse ellipse, ISGPoint point3, ISGPoint point4)
        {
            ISGPointCollection points = null;
            //在椭圆自身的坐标系中求解，不改动调用者的点，交点再旋转回来。
            point3 = (ISGPoint)point3.Clone();
            point4 = (ISGPoint)point4.Clone();
            // Rotating by -Angle about the centre lines the ellipse axes up with X and Y, so the
            // axis-aligned equation below applies.
            point3.Rotate(ellipse.Center, -ellipse.Angle);
            point4.Rotate(ellipse.Center, -ellipse.Angle);
            //计算重合的问题。
            if (point3.X == point4.X && point3.Y == point4.Y)
            {
                // A zero-length segment is kept when it lies within twice LongRadius of the
                // centre, and it is then turned back by Angle.
                if ((point3.X - ellipse.Center.X) * (point3.X - ellipse.Center.X) + (point3.Y - ellipse.Center.Y) * (point3.Y - ellipse.Center.Y) < 4 * ellipse.LongRadius * ellipse.LongRadius)
                {
                    points = new SGPointCollection();
                    points.AddPoint(-1, point3);
                    RotatePoints(points, ellipse.Center, ellipse.Angle);
                    return points;
                }
                return null;
            }
            //竖直（较陡）的线段：交换X、Y坐标（及两个半径）求解后再交换回来。
            if (Math.Abs(point3.X - point4.X) < Math.Abs(point3.Y - point4.Y))
            {
                // The swapped ellipse exchanges the centre's coordinates and the two radii, so the
                // steep segment is solved as a shallow one. The result is swapped back and then
                // rotated by the original Angle.
                ISGEllipse swapped = new SGEllipse { Center = new SGPoint(ellipse.Center.Y, ellipse.Center.X), XRadius = ellipse.YRadius, YRadius = ellipse.XRadius };
                points = CalEllipseWithLineInsertPoints(swapped, new SGPoint(point3.Y, point3.X), new SGPoint(point4.Y, point4.X));
                SwapXY(points);
                if (points != null)
                {
                    RotatePoints(points, ellipse.Center, ellipse.Angle);
                }
                return points;
            }

            double x, y;
            double A = point3.Y - point4.Y;
            double B = point3.X * point4.Y - point3.Y * point4.X;
            double C = point3.X - point4.X;

            // Putting y = (A*x + B) / C into (x - cx)^2 / XRadius^2 + (y - cy)^2 / YRadius^2 = 1
            // gives E*x^2 + F*x + G = 0 with these coefficients.
            double E = 1 / (ellipse.XRadius * ellipse.XRadius) + (A * A) / (ellipse.YRadius * ellipse.YRadius * C * C);
            double F = 2 * A * (B / C - ellipse.Center.Y) / (ellipse.YRadius * ellipse.YRadius * C) - 2 * ellipse.Center.X / (ellipse.XRadius * ellipse.XRadius);
            double G = ((ellipse.Center.X * ellipse.Center.X) / (ellipse.XRadius * ellipse.XRadius)) + (B / C - ellipse.Center.Y) * (B / C - ellipse.Center.Y) / (ellipse.YRadius * ellipse.YRadius) - 1;

            double H = F * F - 4 * E * G;
            if (H < 0)
            {
                return null;
            }

            H = Math.Sqrt(H);
            // As for the circle, each root is kept only if it lies on the rotated segment, and a
            // zero discriminant yields a single tangent point.
            x = (H - F) / (2 * E);
            y = (A * x + B) / C;
            ISGPoint point = new SGPoint();
            point.PutCoords(x, y);

            points = new SGPointCollection();
            if (SGGeometryMath.CheckPointInLine(point3, point4, point))
            {
                points.AddPoint(-1, point);
            }

            if (H != 0)
            {
                x = (-H - F) / (2 * E);
                y = (A * x + B) / C;
                point = new SGPoint();
                point.PutCoords(x, y);

                if (SGGeometryMath.CheckPointInLine(point3, point4, point))
                {
                    points.AddPoint(-1, point);
                }
            }

            if (points.Count == 0)
            {
                return null;
            }

            // Turns the points found back into the caller's coordinate frame.
            RotatePoints(points, ellipse.Center, ellipse.Angle);
            return points;
        }

        /// <summary>
        /// 交换点集中每个点的X、Y坐标（点集为null时不做）。
        /// </summary>
        private static void SwapXY(ISGPointCollection points)
        {
            // Swaps in place through PutCoords; a null collection is accepted, so callers can pass
            // a failed result straight through.
            for (int i = 0; points != null && i < points.Count; i++)
            {
                points[i].PutCoords(points[i].Y, points[i].X);
            }
        }
        #endregion
    }
}

/*
 * Checks shape math in world coordinates: where a rotated ellipse meets a segment, snapping to
 * ellipse, circle and polyline outlines, and points queried along an outline. The expected values
 * are worked out by hand in the comments below.
 */
using System;
using System.Linq;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;
using Xunit;

namespace GraphicSample.Tests
{
    public class ShapeTests
    {
        /// <summary>
        /// Fails on a null point, then compares each coordinate to 4 decimal places.
        /// </summary>
        static void Near(double x, double y, ISGPoint point)
        {
            Assert.NotNull(point);
            Assert.Equal(x, point.X, 4);
            Assert.Equal(y, point.Y, 4);
        }

        /// <summary>
        /// Copies the points into an array ordered by key, so the asserts do not depend on the
        /// order in which intersections come back.
        /// </summary>
        static ISGPoint[] Sorted(ISGPointCollection points, Func<ISGPoint, double> key)
        {
            Assert.NotNull(points);
            return Enumerable.Range(0, points.Count).Select(i => points[i]).OrderBy(key).ToArray();
        }

        [Fact]
        public void RotatedEllipseMeetsSegmentsAndSnapsInTheWorldFrame()
        {
            var ellipse = new SGEllipse { Center = new SGPoint(0, 0), XRadius = 10, YRadius = 5, Angle = (float)(Math.PI / 6) };
            ISGPoint from = new SGPoint(-20, 0), to = new SGPoint(20, 0);
            // With the ellipse turned 30 degrees, a point t along the x axis has local coordinates
            // (t cos 30, -t sin 30). Solving t²(0.75/100 + 0.25/25) = 1 gives t² = 400/7, so t is
            // about ±7.559.
            ISGPoint[] cut = Sorted(SGGeometryMath.CalEllipseWithLineInsertPoints(ellipse, from, to), p => p.X);
            // The segment ends passed in must come back unchanged.
            Near(-20, 0, from);
            Near(20, 0, to);
            Assert.Equal(2, cut.Length);
            Near(-Math.Sqrt(400.0 / 7), 0, cut[0]);
            Near(Math.Sqrt(400.0 / 7), 0, cut[1]);

            ISGPoint cursor = new SGPoint(8, 0);
            // The cursor at x 8 is about 0.44 from the outline at x 7.559, inside the tolerance of
            // 2, so it snaps there and the cursor itself is not moved. Nothing lies within 2 of x
            // 30, so that snap gives null.
            Near(Math.Sqrt(400.0 / 7), 0, ellipse.SnapTest(cursor, 2, 0));
            Near(8, 0, cursor);
            Assert.Null(ellipse.SnapTest(new SGPoint(30, 0), 2, 0));
            // Parameter 0 is the end of the major axis: (10 cos 30, 10 sin 30) = (√75, 5).
            Near(Math.Sqrt(75), 5, ellipse.QueryPoint(0));

            // After a quarter turn the major axis is vertical. At y 8, x²/25 = 1 − 64/100 gives x
            // = ±3.
            ellipse.Angle = (float)(Math.PI / 2);
            cut = Sorted(SGGeometryMath.CalEllipseWithLineInsertPoints(ellipse, new SGPoint(-20, 8), new SGPoint(20, 8)), p => p.X);
            Near(-3, 8, cut[0]);
            Near(3, 8, cut[1]);
            // Unrotated, at x 3, y²/25 = 1 − 9/100 gives y² = 22.75.
            ellipse.Angle = 0;
            cut = Sorted(SGGeometryMath.CalEllipseWithLineInsertPoints(ellipse, new SGPoint(3, -10), new SGPoint(3, 10)), p => p.Y);
            Near(3, -Math.Sqrt(22.75), cut[0]);
            Near(3, Math.Sqrt(22.75), cut[1]);
        }

        [Fact]
        public void CircleMeetsAndSnapsAlongAVerticalLine()
        {
            var circle = new SGCircle { Center = new SGPoint(0, 0), Radius = 5 };
            ISGPointCollection line = new SGPolyline();
            line.AddPoint(-1, new SGPoint(0, -10));
            line.AddPoint(-1, new SGPoint(0, 10));
            Assert.True(circle.IsIntersect((ISGPolyline)line));
            // (0, 6) is 1 from the circle's top point (0, 5), inside the tolerance of 2.
            Near(0, 5, circle.SnapTest(new SGPoint(0, 6), 2, 0));
        }

        [Fact]
        public void PolylineSnapsWithinItsSegmentsAndQueriesByRemainingLength()
        {
            ISGPointCollection points = new SGPolyline();
            points.AddPoint(-1, new SGPoint(0, 0));
            points.AddPoint(-1, new SGPoint(3, 0));
            points.AddPoint(-1, new SGPoint(3, 10));
            var polyline = (ISGPolyline)points;

            // The polyline runs (0, 0), (3, 0), (3, 10) and is 13 long. The test expects (0, 4) to
            // snap to the vertex (0, 0), 4 away, rather than to (3, 4) on the second segment, 3
            // away.
            Near(0, 0, polyline.SnapTest(new SGPoint(0, 4), 5, 0));
            // (5, 12) lies past the end, and its nearest outline point is the end vertex (3, 10).
            Near(3, 10, polyline.SnapTest(new SGPoint(5, 12), 5, 0));
            // A length of 8 runs 3 along the first segment and 5 up the second, giving (3, 5). A
            // negative length counts back from the end, so -4 is 9 from the start, giving (3, 6).
            Near(3, 5, polyline.QueryPoint(8));
            Near(3, 6, polyline.QueryPoint(-4));
        }
    }
}

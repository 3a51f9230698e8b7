/*
 * A two-coordinate point that works as a geometry of its own, with envelope, intersection,
 * snapping, rotation, moving and rescaling. Its XML form is a single POINT node whose X and Y
 * attributes are written and read with the invariant culture, so files load the same under any
 * regional setting. PutCoords, Move, Rotate and ModifyEnvelope change this instance in place,
 * while Clone and Envelope return new objects.
 */
using System;
using System.Globalization;
using System.Text;
using SimpleGraphic.SGCore;
using System.Xml;
using SimpleGraphic.SGUtil;

namespace SimpleGraphic.SGShape
{
    /// <summary>
    /// 实现点（point）接口类
    /// </summary>
    public class SGPoint:ISGPoint
    {

        #region 成员变量
        private double _x;
        private double _y;
        #endregion 成员变量



        public SGPoint()
        { }

        public SGPoint(double x, double y)
        {
            _x = x;
            _y = y;
        }
        #region ISGPoint 成员

        public double X
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

        public double Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }
        #endregion

        #region ISGGeometry 成员

        /// <summary>
        /// 外包矩形
        /// </summary>
        public ISGEnvelope Envelope
        {
            get
            {
                // A new zero-size envelope is built on every read, so changing it does not move
                // the point.
                ISGEnvelope envelope = new SGEnvelope();
                envelope.XMax = X;
                envelope.XMin = X;
                envelope.YMax = Y;
                envelope.YMin = Y;
                return envelope;
            }
        }

        /// <summary>
        /// 图形类型
        /// </summary>
        public SGGeometryTypeEnum Type
        {
            get
            {
                return SGGeometryTypeEnum.geometryPointType;
            }
        }
        #endregion ISGGeometry 成员

        #region ISGGeometry 成员


        /// <summary>
        /// 两个图形是否相交
        /// </summary>
        /// <param name="geometry"></param>
        /// <returns></returns>
        public bool IsIntersect(ISGGeometry geometry)
        {
            if (geometry.Type == SGGeometryTypeEnum.geometryPointType)
            {
                ISGPoint point = (ISGPoint)geometry;
                // Two points intersect only when both coordinates are exactly equal; there is no
                // tolerance.
                if (point.X == X && point.Y == Y)
                {
                    return true;
                }
                return false;
            }
            else
            {
                // For any other geometry type the check is handed to that geometry, with this
                // point as the argument.
                return geometry.IsIntersect(this);
            }
        }


        public ISGPointCollection ToPoints()
        {
            ISGPointCollection points = new SGPointCollection();
            points.AddPoint(-1, this);
            return points;
        }

        #endregion

        #region ISGPoint 成员


        /// <summary>
        /// 最接近返回点
        /// </summary>
        /// <param name="point"></param>
        /// <param name="distant"></param>
        /// <param name="snapRel"></param>
        /// <returns></returns>
        public ISGPoint SnapTest(ISGPoint point, double distant, int snapRel)
        {
            // The squared distance is compared with the squared tolerance, which avoids a square
            // root. The bound is inclusive: (3, 4) tested against this point at (0, 0) with
            // distant 5 gives 9 + 16 = 25 <= 25, so this point is returned.
            if ((Math.Pow((point.X - X), 2) + Math.Pow((point.Y - Y), 2)) <= Math.Pow(distant, 2))
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// 设置坐标
        /// </summary>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        public void PutCoords(double dx, double dy)
        {
            X = dx;
            Y = dy;
        }

        #endregion

        #region ISGPoint 成员


        /// <summary>
        /// 以一个点为基点作旋转
        /// </summary>
        /// <param name="point"></param>
        /// <param name="angle"></param>
        public void Rotate(ISGPoint point, double angle)
        {
            // Shifts the point so the pivot is the origin, applies the standard rotation with
            // angle in radians, then shifts back; rotating (1, 0) about (0, 0) by pi/2 gives about
            // (0, 1).
            double x1 = X - point.X;
            double y1 = Y - point.Y;
            double outX = x1 * Math.Cos(angle) - y1 * Math.Sin(angle) + point.X;
            double outY = x1 * Math.Sin(angle) + y1 * Math.Cos(angle) + point.Y;
            PutCoords(outX, outY);
        }

        /// <summary>
        /// 移动方法
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void Move(double x, double y)
        {
            X += x;
            Y += y;
        }
        #endregion

        public override string ToString()
        {
            // Numbers here use the current culture; this text is for display only and is not the
            // XML form.
            return "X坐标是:" + _x.ToString() + " Y坐标是:" + _y.ToString() + "!!";
        }

        #region ISGClone 成员

        public SGCore.ISGClone Clone()
        {
            // The copy is a separate object, so moving it leaves the source point where it was.
            ISGPoint outPoint = new SGPoint();
            outPoint.PutCoords(_x, _y);
            return outPoint;
        }

        #endregion

        #region ISGPoint 成员

        public string ToXml()
        {
            StringBuilder result = new StringBuilder();
            // The invariant culture keeps a point as the decimal separator, which matches the
            // parsing in LoadFromXml.
            result.Append("<POINT X=\"" + X.ToString(CultureInfo.InvariantCulture) + "\" Y=\"" + Y.ToString(CultureInfo.InvariantCulture) + "\" /> \n");
            return result.ToString();
        }

        #endregion

        #region ISGPoint 成员

        public bool LoadFromXml(XmlNode node)
        {
            // Both X and Y attributes must be present: GetNamedItem returns null for a missing
            // one, and reading Value then throws.
            _x = Convert.ToDouble(node.Attributes.GetNamedItem("X").Value, CultureInfo.InvariantCulture);
            _y = Convert.ToDouble(node.Attributes.GetNamedItem("Y").Value, CultureInfo.InvariantCulture);
            return true;

        }

        #endregion

        #region ISGPoint 成员


        public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
        {
            // Maps the point linearly from refEnv onto newEnv. With refEnv at XMin 0 and width 10
            // and newEnv at XMin 100 and width 20, x = 5 becomes 100 + 5 * 2 = 110. A refEnv of
            // zero width or height gives an infinite or NaN rate, because double division does not
            // throw.
            double rateWidth =newEnv.Width / refEnv.Width;
            double rateHeight = newEnv.Height / refEnv.Height;
            _x = newEnv.XMin + (_x - refEnv.XMin) * rateWidth;
            _y = newEnv.YMin + (_y - refEnv.YMin) * rateHeight;
        }

        #endregion

    }//实现点（point）接口类结束
}

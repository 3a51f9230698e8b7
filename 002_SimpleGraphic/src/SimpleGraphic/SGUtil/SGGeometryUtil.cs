/*
 * Static helpers that rebuild a geometry object from a GEOMETRY XML node and map world coordinates
 * onto a screen rectangle. LoadGeometryForElement picks the concrete class from the node's TYPE
 * attribute and lets it read the node's first child. GraphicToClient performs the linear
 * world-to-client transform used when drawing or exporting SVG, for one point or for a whole
 * collection.
 */
using System;

using System.Xml;
using System.Drawing;

using SimpleGraphic.SGShape;
using SimpleGraphic.SGElement;


namespace SimpleGraphic.SGUtil
{
    /// <summary>
    /// 图形工具类
    /// </summary>
    internal  sealed class SGGeometryUtil
    {
        /// <summary>
        /// 从一XML结点装载一个图形
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static ISGGeometry LoadGeometryForElement(XmlNode node)
        {
            string outType= node.Attributes.GetNamedItem("TYPE").Value;
            // A TYPE text that names no enum member makes Enum.Parse throw; a member with no case
            // below leaves the result null.
            SGGeometryTypeEnum type = (SGGeometryTypeEnum)Enum.Parse(typeof(SGGeometryTypeEnum), outType);
            ISGGeometry geometry = null;
            switch (type)
            {
                case SGGeometryTypeEnum.geometryPointType:
                    geometry = new SGPoint();
                    // Each geometry reads its data from the first child of the GEOMETRY node,
                    // where element ToXml places the geometry's own XML.
                    geometry.LoadFromXml(node.FirstChild);
                    break;
                case SGGeometryTypeEnum.geometryPolylineType:
                    geometry = new SGPolyline();
                    geometry.LoadFromXml(node.FirstChild);
                    break;
                case SGGeometryTypeEnum.geometryPolygonType:
                    geometry = new SGPolygon();
                    geometry.LoadFromXml(node.FirstChild);
                    break;
                case SGGeometryTypeEnum.geometryEnvelopeType:
                    geometry = new SGEnvelope();
                    geometry.LoadFromXml(node.FirstChild);
                    break;
                case SGGeometryTypeEnum.geoemetryGeometryCollectionType:
                    geometry = new SGGeometryCollection();
                    geometry.LoadFromXml(node.FirstChild);
                    break;
                case SGGeometryTypeEnum.geometryEllipseType:
                    geometry = new SGEllipse();
                    geometry.LoadFromXml(node.FirstChild);
                    break;
                case SGGeometryTypeEnum.geometryCircleType:
                    geometry = new SGCircle();
                    geometry.LoadFromXml(node.FirstChild);
                    break;
            }
            return geometry;
        }

        /// <summary>
        /// 将一个坐等点反投射到指定的显示区域
        /// </summary>
        /// <param name="point">坐标轴上的一个点</param>
        /// <param name="rect">显示区域</param>
        /// <returns>屏幕坐标点</returns>
        public static Point GraphicToClient(ISGPoint point, Rectangle rect, ISGEnvelope env)
        {
            // An envelope narrower or lower than MIN_GRAPHIC_DISTANCE would give a huge or
            // undefined scale, so Point.Empty is returned instead.
            if (env.XMax - env.XMin < SGConstData.MIN_GRAPHIC_DISTANCE || env.YMax - env.YMin < SGConstData.MIN_GRAPHIC_DISTANCE)
                return Point.Empty;

            try
            {
                // X grows left to right, while Y is flipped so that env.YMin lands on rect.Bottom.
                // With rect at 0, 0, 200, 100 and env spanning 0 to 10 on both axes, (5, 2) maps
                // to X = 100 and Y = 100 - 20 = 80.
                return new Point() { X = rect.Left + Convert.ToInt32((point.X - env.XMin) * (rect.Right - rect.Left) / (env.XMax - env.XMin)), Y = rect.Bottom - Convert.ToInt32((point.Y - env.YMin) * (rect.Bottom - rect.Top) / (env.YMax - env.YMin)) };
            }
            catch
            {
                // Convert.ToInt32 throws when the scaled value is outside the Int32 range or not a
                // number. Such points come back as Point.Empty, which cannot be told apart from a
                // real (0, 0).
                return Point.Empty;
            }
        }

        /// <summary>
        /// 将一组坐标点反投射到指定的显示区域
        /// </summary>
        /// <param name="points"></param>
        /// <param name="rect"></param>
        /// <param name="env"></param>
        /// <returns></returns>
        public static Point[] GraphicToClient(ISGPointCollection points, Rectangle rect, ISGEnvelope env)
        {
            // The result holds one screen point for each input point, in the same order.
            Point[] outPoints = new Point[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                outPoints[i] = GraphicToClient(points[i], rect, env);
            }
            return outPoints;
        }
     }
}

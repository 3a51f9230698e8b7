namespace SimpleGraphic.SGShape
{
    /// <summary>
    /// 几何包含对象枚举
    /// </summary>
    public enum SGGeometryTypeEnum
    {
        /// <summary>
        /// 点
        /// </summary>
        geometryPointType=0,
        /// <summary>
        /// 线形
        /// </summary>
        geometryPolylineType=1,
        /// <summary>
        /// 二型曲线
        /// </summary>
        geometryBezierType=2,
        /// <summary>
        /// 多边形
        /// </summary>
        geometryPolygonType=3,
        /// <summary>
        /// 弧线
        /// </summary>
        geometryArcType=4,
        /// <summary>
        /// 椭园
        /// </summary>
        geometryEllipseType=5,
        /// <summary>
        /// 圆
        /// </summary>
        geometryCircleType=6,
        /// <summary>
        /// 包围框
        /// </summary>
        geometryEnvelopeType=7,
        /// <summary>
        /// 几何集合
        /// </summary>
        geoemetryGeometryCollectionType=8
    }
}

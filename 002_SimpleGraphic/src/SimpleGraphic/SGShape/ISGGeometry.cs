/*
 * Defines the contract that every shape interface here extends. It covers loading from and writing
 * to XML, envelope and type queries, intersection and snap tests, rotating and moving the shape,
 * refitting it from a reference envelope to a new one, and listing its points.
 */
using System;
using System.Xml;

using SimpleGraphic.SGCore;
namespace SimpleGraphic.SGShape
{
    public interface ISGGeometry : ISGClone
    {
        bool LoadFromXml(XmlNode node);
        ISGEnvelope Envelope { get;}
        SGGeometryTypeEnum Type { get;}
        /// <summary>
        /// 内部求交方法，判断两个任意Geomertry之间的相交情况；
        /// 可以进行点，线，弧线，多边形，椭圆，圆，包围框之间的相交计算
        /// 计算的复杂度取决于图形的复杂性
        /// </summary>
        bool IsIntersect(ISGGeometry geometry);

        /// <summary>
        /// 吸附测试
        /// </summary>
        ISGPoint SnapTest(ISGPoint point, double distant, int snapRel);

        /// <summary>
        /// 旋转Geometry，逆时针
        /// </summary>
        void Rotate(ISGPoint point, double angle);

        /// <summary>
        /// 移动
        /// </summary>
        void Move(double x, double y);

        string ToXml();
        void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv);
        /// <summary>
        /// Returns an ISGPointCollection, a type that does not itself extend ISGGeometry.
        /// </summary>
        ISGPointCollection ToPoints();

    }
}

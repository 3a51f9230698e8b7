#region 元素类型集

using System;
using System.Xml;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;

namespace SimpleGraphic.SGElement
{
    #region  枚举.标注位置
    /// <summary>
    ///标注位置
    /// </summary>
    public enum SGElementLabelLocationEnum
    {
        /// <summary>
        /// 左上角
        /// </summary>
        LeftTop,
        /// <summary>
        /// 中上
        /// </summary>
        MiddleTop,
        /// <summary>
        /// 右上角
        /// </summary>
        RightTop,
        /// <summary>
        /// 右边中
        /// </summary>
        RightMiddle,
        /// <summary>
        /// 右下角
        /// </summary>
        RightBottom,
        /// <summary>
        /// 下中
        /// </summary>
        MiddleBottom,
        /// <summary>
        /// 左下角
        /// </summary>
        LeftBottom,
        /// <summary>
        /// 左边中
        /// </summary>
        LeftMiddle,
        /// <summary>
        /// 中心
        /// </summary>
        Center
    }
    #endregion

    #region 枚举.图元类型
    /// <summary>
    /// 图元类型
    /// </summary>
    public enum SGElementTypeEnum
    {
        /// <summary>
        /// 简单点图元
        /// </summary>
        elementPointSimpleType,
        /// <summary>
        /// 图片图元
        /// </summary>
        elementImageType,
        /// <summary>
        /// 折线图元
        /// </summary>
        elementPolyLineType,
        /// <summary>
        /// 多边形图元
        /// </summary>
        elementPolygonType,
        /// <summary>
        /// 圆角矩形图元
        /// </summary>
        elementArcRectangleType,
        /// <summary>
        /// 文本图元
        /// </summary>
        elementTextType,
        /// <summary>
        /// 组合图元
        /// </summary>
        elementGroupType,
        /// <summary>
        /// 弧线图元
        /// </summary>
        elementArcType,
        /// <summary>
        /// 贝塞尔图元
        /// </summary>
        elementBezierType,
        /// <summary>
        /// 圆图元
        /// </summary>
        elementCircleType,
        /// <summary>
        /// 椭圆图元
        /// </summary>
        elementEllipseType
    }
    #endregion

    #region 枚举.简单点类型
    /// <summary>
    /// 简单点类型
    /// </summary>
    public enum SGPointSimpleElementType
    {
        /// <summary>
        /// 圆点
        /// </summary>
        sgCirclePointSimpleElement,
        /// <summary>
        /// 方点
        /// </summary>
        sgSqueerPointSimpleElement
    }
    #endregion

    #region 枚举.线风格位置
    /// <summary>
    /// 线风格位置
    /// </summary>
    public enum SGPolylineStyleEnum
    {
        /// <summary>
        /// 中间
        /// </summary>
        polylineElementCenter,
        /// <summary>
        /// 左侧
        /// </summary>
        polylineElementLeft,
        /// <summary>
        /// 右侧
        /// </summary>
        polylineElementRight
    }
    #endregion

    #region 接口.图元
    /// <summary>
    /// 图元接口
    /// </summary>
    public interface ISGElement : ISGClone
    {
        #region 几何形状 Geometry
        /// <summary>
        /// 几何形状
        /// </summary>
        ISGGeometry Geometry { get; set; }
        #endregion

        #region 绘制 Draw
        /// <summary>
        /// 绘制
        /// </summary>
        bool Draw(ISGDisplay display);
        #endregion

        #region 点击测试 HitTest
        /// <summary>
        /// 点击测试
        /// </summary>
        bool HitTest(ISGPoint point);
        #endregion

        #region 锁定 Locked
        /// <summary>
        /// 锁定
        /// </summary>
        bool Locked { get; set; }
        #endregion

        #region 标注
        /// <summary>
        /// 标注使用的属性名
        /// </summary>
        string LabelAtrribute { get; set; }

        /// <summary>
        /// 标注颜色
        /// </summary>
        ISGRGBColor LabelColor { get; set; }

        /// <summary>
        /// 标注字体
        /// </summary>
        ISGFont LabelFont { get; set; }

        /// <summary>
        /// 显示标注
        /// </summary>
        bool ShowLabel { get; set; }

        /// <summary>
        /// 标注显示状态的备份
        /// </summary>
        bool BackShowLabel { get; set; }

        /// <summary>
        /// 标注位置
        /// </summary>
        ISGLabelLocation LabelLocation { get; set; }
        #endregion

        #region 图元标识 ElementUID
        /// <summary>
        /// 图元标识
        /// </summary>
        string ElementUID { get; set; }
        #endregion

        #region 图元颜色 ElementColor
        /// <summary>
        /// 图元颜色
        /// </summary>
        ISGRGBColor ElementColor { get; set; }
        #endregion

        #region 旋转 Rotate
        /// <summary>
        /// 绕指定点旋转
        /// </summary>
        void Rotate(ISGPoint point, double angle);
        #endregion

        #region 属性集合 Attributes
        /// <summary>
        /// 属性集合
        /// </summary>
        ISGAttributeCollection Attributes { get; set; }

        /// <summary>
        /// 取得或设置属性值
        /// </summary>
        string this[string attrName] { get; set; }

        /// <summary>
        /// 属性数
        /// </summary>
        int AttrCount { get; }
        #endregion

        #region 中心点 Center
        /// <summary>
        /// 中心点
        /// </summary>
        ISGPoint Center { get; }
        #endregion

        #region 外包矩形 Envelope
        /// <summary>
        /// 外包矩形
        /// </summary>
        ISGEnvelope Envelope { get; }
        #endregion

        #region 选中 Selected
        /// <summary>
        /// 选中
        /// </summary>
        bool Selected { get; set; }
        #endregion

        #region 图元类型 Type
        /// <summary>
        /// 图元类型
        /// </summary>
        SGElementTypeEnum Type { get; }
        #endregion

        #region 可见 Visible
        /// <summary>
        /// 可见
        /// </summary>
        bool Visible { get; set; }
        #endregion

        #region 转换为XML文本 ToXml
        /// <summary>
        /// 转换为XML文本
        /// </summary>
        string ToXml();
        #endregion

        #region 从XML节点中读取 LoadFromXml
        /// <summary>
        /// 从XML节点中读取
        /// </summary>
        bool LoadFromXml(XmlNode node);
        #endregion

        #region 修改图元的空间数据 ModifyEnvelope
        /// <summary>
        /// 修改图元的空间数据
        /// </summary>
        void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv);
        #endregion

        #region 是否相交 IsIntersect
        /// <summary>
        /// 是否与几何形状相交
        /// </summary>
        bool IsIntersect(ISGGeometry geometry);
        #endregion
    }
    #endregion

    #region 接口.图元标注位置定义

    /// <summary>
    /// 图元标注位置定义
    /// </summary>
    public interface ISGLabelLocation : ISGClone
    {
        #region 属性
        #region 标注位置 Location
        /// <summary>
        /// 标注点位置
        /// </summary>
        SGElementLabelLocationEnum Location { get; set; }
        #endregion

        #region X偏移 XOff
        /// <summary>
        /// X方向的偏移像素，向左为负，向右为正
        /// </summary>
        int XOff { get; set; }
        #endregion

        #region Y偏移 YOff
        /// <summary>
        /// Y方向偏移，向上为负，向下为正
        /// </summary>
        int YOff { get; set; }
        #endregion
        #endregion

        #region 方法

        #region 从XML文件中读取Position信息 LoadFromXml

        /// <summary>
        /// 从XML文件中读取Position信息
        /// </summary>
        bool LoadFromXml(XmlNode node);

        #endregion

        #region 转换为XML文本 ToXml

        /// <summary>
        /// 转换为XML文本
        /// </summary>
        string ToXml();
        #endregion

        #endregion
    }

    #endregion
}


#endregion

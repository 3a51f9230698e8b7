/*
 * Turns the TYPE attribute of an XML node into a concrete element object, which then reads its own
 * XML. It also finds the element whose center lies farthest from a reference element, and makes
 * hyphen-free GUID strings.
 */
using System;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGElement;

using System.Xml;



namespace SimpleGraphic.SGUtil
{
	/// <summary>
	/// Summary description for SGElementUtil.
	/// </summary>
	public sealed class SGElementUtil
	{
		public static string ToXml(ISGElement element)
		{

			return element.ToXml();
		}

		public static ISGElement LoadFromXml(XmlNode node)
		{
			// GetNamedItem yields null when TYPE is absent, so reading Value then throws.
			// Enum.Parse also throws if the text is not an SGElementTypeEnum member name.
			string typeStr = node.Attributes.GetNamedItem("TYPE").Value;
			SGElementTypeEnum elementType = (SGElementTypeEnum)Enum.Parse(typeof(SGElementTypeEnum),typeStr);
			ISGElement sgElement = CreateElement(elementType);
			// CreateElement returns null for types without an implementing class, so such nodes
			// come back as null and the node is never read.
			if (sgElement != null)
			{
				sgElement.LoadFromXml(node);
			}
			return sgElement;		
		}
		/// <summary>
		/// 按图元类型创建图元，没有实现类的类型返回null
		/// </summary>
		public static ISGElement CreateElement(SGElementTypeEnum elementType)
		{
			switch(elementType)
			{
				case SGElementTypeEnum.elementPointSimpleType:
					return new SGPointSimpleElement();
				case SGElementTypeEnum.elementImageType:
					return new SGImageElement();
				case SGElementTypeEnum.elementPolyLineType:
					return new SGPolylineElement();
				case SGElementTypeEnum.elementPolygonType:
					return new SGPolygonElement();
				case SGElementTypeEnum.elementArcRectangleType:
					return new SGArcRectangleElement();
				case SGElementTypeEnum.elementTextType:
					return new SGTextElement();
				case SGElementTypeEnum.elementGroupType:
					return new SGGroupElement();
				case SGElementTypeEnum.elementCircleType:
					return new SGCircleElement();
				case SGElementTypeEnum.elementEllipseType:
					return new SGEllipseElement();
			}
			return null;
		}
		/// <summary>
		/// 根据参考图元获取图元几何图形最大变化图元
		/// </summary>
		/// <param name="elements">图元集合</param>
		/// <param name="element">参考图元</param>
		/// <returns></returns>
		public static ISGElement GetMaxDistanceElement(ISGElementCollection elements,ISGElement element)
		{
			double dis = 0;
			double tmp = 0;
			// Starts from the first element, and the strict comparison below keeps the earliest of
			// equal distances: for distances 0, 4, 4 the element at index 1 is returned, and if
			// every distance is 0, index 0 is.
			ISGElement ele = elements[0];
			for (int i = 0; i < elements.Count; i++)
			{
				tmp = SGGeometryMath.CalTwoPointDistance(elements[i].Center,element.Center);
				if(tmp>dis)
				{
					dis = tmp;
					ele = elements[i];
				}
			}
			return ele;
		}

        /// <summary>
        /// 产生32位GUID
        /// </summary>
        /// <returns></returns>
        public static string GenerateGUID()
        {
            // Format "n" gives 32 hex digits with no hyphens or braces.
            return System.Guid.NewGuid().ToString("n");
        }
    }
}

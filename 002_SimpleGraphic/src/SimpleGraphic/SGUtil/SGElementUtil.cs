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
			ISGElement sgElement=null;
			
			string typeStr = node.Attributes.GetNamedItem("TYPE").Value;
			SGElementTypeEnum elementType = (SGElementTypeEnum)Enum.Parse(typeof(SGElementTypeEnum),typeStr);
			switch(elementType)
			{
				case SGElementTypeEnum.elementPointSimpleType:
				{
					sgElement = new SGPointSimpleElement();
					sgElement.LoadFromXml(node);
					break;
				}
				case SGElementTypeEnum.elementImageType:
				{
					sgElement = new SGImageElement();
					sgElement.LoadFromXml(node);
					break;
				}
				case SGElementTypeEnum.elementPolyLineType:
				{
					sgElement = new SGPolylineElement();
					sgElement.LoadFromXml(node);
					break;
				}
				case SGElementTypeEnum.elementPolygonType:
				{
					sgElement = new SGPolygonElement();
					sgElement.LoadFromXml(node);
					break;
				}
				case SGElementTypeEnum.elementArcRectangleType:
				{
					sgElement = new SGArcRectangleElement();
					sgElement.LoadFromXml(node);
					break;
				}
				case SGElementTypeEnum.elementTextType:
				{
					sgElement = new SGTextElement();
					sgElement.LoadFromXml(node);
					break;
				}
				case SGElementTypeEnum.elementGroupType:
				{
					sgElement = new SGGroupElement();
					sgElement.LoadFromXml(node);
					break;
				}
                case SGElementTypeEnum.elementCircleType:
                {
                    sgElement = new SGCircleElement();
                    sgElement.LoadFromXml(node);
                    break;
                }
                case SGElementTypeEnum.elementEllipseType:
                { 
                    sgElement = new SGEllipseElement();
                    sgElement.LoadFromXml(node);
                    break;
                }
			}
			return sgElement;		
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
			ISGElement ele = elements[0];
			for (int i = 0; i < elements.Count; i++)
			{
				tmp = SGGeometryMath.CalTowPointDistance(elements[i].Center,element.Center);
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
            return System.Guid.NewGuid().ToString("n");
        }
    }
}

/*
 * Closed polygon stored as its vertices, without repeating the first one. Area, SnapTest,
 * InPolygon and GetPolyline each add the closing edge from the last vertex back to the first.
 * IsIntersect combines a point-in-polygon check with an edge test on the closed outline.
 */
using System;
using System.Text;
using System.Xml;

using SimpleGraphic.SGUtil;
using SimpleGraphic.SGCore;

namespace SimpleGraphic.SGShape
{
	public class SGPolygon: SGPointCollection,ISGPolygon
	{
		#region ISGPolygon 成员
		public double Area()
		{
			double value = 0.0;
			for (int i = 0; i < Count - 1; i++)
			{
				// Shoelace formula: the loop sums consecutive cross products and the step below
				// adds the closing edge. The square (0,0),(2,0),(2,2),(0,2) gives 0+4+4+0 = 8,
				// half of which is 4. Fewer than three points yields 0.
				value += this[i].X * this[i + 1].Y - this[i + 1].X * this[i].Y;
			}
			if (Count > 0)
			{
				value += this[Count - 1].X * this[0].Y - this[0].X * this[Count - 1].Y;
			}
			value = Math.Abs(0.5 * value);
			return value;
		}

		public double Length()
		{
			return SGGeometryMath.CalLength(this);
		}

		public ISGPolyline GetPolyline()
		{
			ISGPointCollection polyline = new SGPolyline();
			// The polyline gets the same point objects, and the first point is appended again so
			// the closing edge is part of the outline.
			polyline.AddPoints(0, this);
			//闭合边：从最后一点回到第一点
			if (Count > 0)
				polyline.AddPoint(-1, this[0]);
			return (ISGPolyline)polyline;
		}

		#endregion

		#region ISGGeometry
		public ISGPoint FromPoint
		{
			get
			{
				return this[0];
			}
		}

		public ISGPoint ToPoint
		{
			get
			{
				// The last stored vertex, not a repeat of the first.
				return this[Count - 1];
			}
		}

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
				return SGGeometryTypeEnum.geometryPolygonType;
			}
		}

		public ISGPoint SnapTest(ISGPoint point, double distant, int snapRel)
		{
			for (int i = 0; i < Count; i++)
			{
				// Checks every edge, the closing one via (i + 1) % Count, and returns the snap
				// point of the first edge within the distance, which is not necessarily the
				// nearest.
				ISGPoint result = SGGeometryMath.CalLineAndPointMinDistancePoint(this[i], this[(i + 1) % Count], point, distant);
				if (result != null)
					return result;
			}return null;
		}

		public void Rotate(ISGPoint point, double angle)
		{
			SGGeometryMath.RotatePoints(this ,point , angle);
		}

		public void Move(double x, double y)
		{
			SGGeometryMath.MovePoints(this, x, y);
		}
		#endregion

		#region ISGClone
		public ISGClone Clone()
		{
			ISGPointCollection points = new SGPolygon();
			for (int i = 0; i < Count; i++)
			{
				// Each point is cloned, so the copy can be moved or rotated without touching this
				// polygon.
				points.AddPoint(-1, (ISGPoint)this[i].Clone());
			}return (ISGGeometry)points;
		}

		#endregion

		#region ISGXMLObject
		public string ToXml()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<POLYGON TYPE=\"");
			builder.Append(Type.ToString());
			builder.Append("\">\n");
			for (int i = 0; i < Count; i++)
			{
				builder.Append(this[i].ToXml());
			}
			builder.Append("</POLYGON>\n");
			return builder.ToString();
		}

		public bool LoadFromXml(XmlNode node)
		{
			XmlNodeList childNodes = node.ChildNodes;
			for (int i = 0; i < childNodes.Count; i++)
			{
				ISGPoint point = new SGPoint();
				point.LoadFromXml(childNodes[i]);
				// One point per child node, appended to any points already present.
				AddPoint(-1, point);
			}return true;
		}

		#endregion

		/// <summary>
		/// 图形相交判断
		/// </summary>
		/// <param name="geometry"></param>
		/// <returns></returns>
		public bool IsIntersect(ISGGeometry geometry)
		{
			switch (geometry.Type)
			{
				case SGGeometryTypeEnum.geometryPointType:
					{
						break;
					}
				case SGGeometryTypeEnum.geometryPolylineType:
					{
						break;
					}
				case SGGeometryTypeEnum.geometryBezierType:
					{
						break;
					}
				case SGGeometryTypeEnum.geometryPolygonType:
					{
						break;
					}
				case SGGeometryTypeEnum.geometryArcType:
					{
						break;
					}
				case SGGeometryTypeEnum.geometryEllipseType:
					{
						break;
					}
				case SGGeometryTypeEnum.geometryCircleType:
					{
						break;
					}
				case SGGeometryTypeEnum.geometryEnvelopeType:
					{
						break;
					}
				case SGGeometryTypeEnum.geoemetryGeometryCollectionType:
					{
						break;
					}
			}
			//完全落在多边形内的图形也相交
			ISGPointCollection inner = geometry.ToPoints();
			// A shape lying wholly inside touches no edge, so its first point is checked for
			// containment before the edge test on the closed outline.
			if (inner.Count > 0 && InPolygon(inner[0]))
				return true;
			ISGPolyline polyline = GetPolyline();
			return polyline.IsIntersect(geometry);
		}

		#region	ISGSnapSource成员
		public ISGPointCollection ToPoints()
		{
			return this;
		}
		#endregion

		#region 点与多边形检测
		public bool InPolygon(ISGPoint point)
		{
			ISGPoint tempPoint = new SGPoint();
			// Ray casting: a segment from the point to a far point offset by REMOTE_DISTANCE is
			// tested against each edge, including the closing edge. An odd number of crossings
			// means inside: 1 crossing is inside, 2 is outside.
			tempPoint.PutCoords(point.X+SGConstData.REMOTE_DISTANCE, point.Y-SGConstData.REMOTE_DISTANCE);
			int ii=0;
			for (int i =1;i<Count;i++)
			{
				if (SGGeometryMath.CalTwoLineInsertPoint(point,tempPoint,this[i-1],this[i])!=null)
				{
					ii++;
				}
			}
			if (SGGeometryMath.CalTwoLineInsertPoint(point ,tempPoint,this[0],this[Count-1])!=null)
				ii++;
			if (ii%2==0)
				return false;
			return true;
		}
		#endregion
	}
}

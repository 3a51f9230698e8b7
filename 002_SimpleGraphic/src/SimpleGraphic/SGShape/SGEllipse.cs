/*
 * Models an ellipse as a center, two radii along its own axes and a rotation angle, and implements
 * the shared geometry operations on it. The long and short radii, the foci and the rotated
 * bounding polygon are recomputed from those four fields on every access rather than stored.
 * Containment, snapping, the envelope and the intersection tests are built on these derived
 * values. Intersection dispatches on the other geometry's type, testing some types here and
 * handing the others back to that geometry's own IsIntersect. Reading and writing use an XML
 * element with POINT, XRADIUS, YRADIUS and ANGLE children.
 */
using System;
using System.Xml;
using System.Text;
using SimpleGraphic.SGUtil;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGCore;

namespace SimpleGraphic.SGShape
{

	public class SGEllipse :ISGEllipse
	{
		private ISGPoint _center = null;
		private float _angle = 0.0f;	
		private double _xRadius = 0.0d;
		private double _yRadius = 0.0d;
		public ISGPoint Center
		{
			get{return _center;}
			set{_center = value;}
		}
		public float Angle
		{
			get{return _angle;}
			set{_angle = value;}
		}
		public double XRadius
		{
			get{return _xRadius;}
			set{_xRadius = value;}
		}
		public double YRadius
		{
			get{return _yRadius;}
			set{_yRadius = value;}
		}
		/// <summary>
		/// Child elements with other names are ignored, and fields without a matching child keep
		/// their current values. Numbers are parsed with the current culture, and non-numeric text
		/// makes Convert throw. The method returns true whenever it completes.
		/// </summary>
		public bool LoadFromXml(XmlNode node)
		{		
			XmlNodeList nodeList =node.ChildNodes;
			for (int i=0;i<nodeList.Count;i++)
			{
				switch (nodeList[i].Name) 
				{
					case "POINT":
						_center = new SGPoint();
						_center.LoadFromXml(nodeList[i]);
						break;
					case "XRADIUS":
						_xRadius = Convert.ToDouble(nodeList[i].InnerText);
						break;
					case "YRADIUS":
						_yRadius = Convert.ToDouble(nodeList[i].InnerText);
						break;
					case "ANGLE":
						_angle= Convert.ToSingle(nodeList[i].InnerText);
						break;
				}
			}
			return true;
		}
		#region ISGGeometry 成员

		public ISGEnvelope Envelope
		{
			get 
			{
				// The envelope is taken from the rotated bounding rectangle rather than from
				// OriginalEnvelope, so it follows the ellipse's rotation.
				return Rectangle.Envelope;
			}
		}
		public SGGeometryTypeEnum Type
		{
			get{return SGGeometryTypeEnum.geometryEllipseType;}
		}
		/// <summary>
		/// A point inside the ellipse snaps to itself. Otherwise the candidate is the first
		/// intersection of the ellipse with the line from the point to the center, accepted only
		/// within distant. snapRel is not consulted.
		/// </summary>
		public ISGPoint SnapTest(ISGPoint point,double distant, int snapRel)
		{
			if(InEllipse(point))
				return point;
			//求出离point垂线最近点（交点计算自己转到椭圆的坐标系）
			ISGPointCollection iPointCollection = SGGeometryMath.CalEllipseWithLineInsertPoints(this,point,_center);
			if(iPointCollection == null || iPointCollection.Count ==0 || SGGeometryMath.CalTwoPointDistance(point,iPointCollection[0]) > distant)
				return null;
			return iPointCollection[0];
		}
		/// <summary>
		/// Rotation moves the center about the pivot and adds the same angle to the orientation,
		/// leaving both radii unchanged.
		/// </summary>
		public void Rotate(ISGPoint point,double angle)
		{
			_center.Rotate(point,angle);
			_angle +=Convert.ToSingle(angle);
		}
		public void Move(double x, double y)
		{
			_center.Move(x,y);
		}
		/// <summary>
		/// Numbers are written with ToString under the current culture, which the Convert calls in
		/// LoadFromXml read back under the same culture.
		/// </summary>
		public string ToXml()
		{
			StringBuilder s = new StringBuilder();
			s.Append("<ELLIPSE TYPE=\"");
			s.Append(Type.ToString());
			s.Append("\">\n");
			s.Append(_center.ToXml());

			s.Append("<XRADIUS>");
			s.Append(_xRadius.ToString());
			s.Append("</XRADIUS>\n");

			s.Append("<YRADIUS>");
			s.Append(_yRadius.ToString());
			s.Append("</YRADIUS>\n");

			
			s.Append("<ANGLE>");
			s.Append(_angle.ToString());
			s.Append("</ANGLE>\n");


			s.Append("</ELLIPSE>\n");
			return s.ToString();

		}

		#endregion
		#region ISGModify member
		/// <summary>
		/// Both radii are scaled by one factor, the ratio of the new envelope's width plus height
		/// to the reference's, so the axis ratio is kept. For example, going from a 100×50
		/// reference to a 200×100 target doubles both radii. A reference with zero width and height
		/// gives infinite or NaN radii.
		/// </summary>
		public void ModifyEnvelope(ISGEnvelope refEnv,ISGEnvelope newEnv)
		{
			_center.ModifyEnvelope(refEnv,newEnv);
			_xRadius = (newEnv.Width +newEnv.Height)/(refEnv.Width+refEnv.Height) * _xRadius;
			_yRadius = (newEnv.Width +newEnv.Height)/(refEnv.Width+refEnv.Height)* _yRadius;
		}

		#endregion
		#region ISGClone name
		public ISGClone Clone()
		{
			ISGEllipse newEllipse = new SGEllipse();
			// The center is cloned, so moving the copy leaves this ellipse in place.
			newEllipse.Center = (ISGPoint)_center.Clone();
			newEllipse.XRadius = _xRadius;
			newEllipse.YRadius = _yRadius;
			newEllipse.Angle = _angle;
			return newEllipse;
		}
		#endregion
		public double ShortRadius
		{
			get{return _xRadius<_yRadius?_xRadius:_yRadius;		}
		}
		public double LongRadius
		{
			get{return _xRadius<_yRadius?_yRadius:_xRadius;		}
		}
		/// <summary>
		/// Computed as sqrt(long² − short²), so radii 5 and 3 give 4. A circle gives 0, placing
		/// both foci on the center.
		/// </summary>
		public double FocusLength
		{
			get {return Math.Sqrt(LongRadius * LongRadius - ShortRadius*ShortRadius);}
		}
		/// <summary>
		/// The foci lie on the axis of the larger radius: on Y when YRadius is larger, otherwise on
		/// X. They are then rotated about the center by Angle. With center (0,0), XRadius 5,
		/// YRadius 3 and no rotation, A is (4,0) and B is (−4,0).
		/// </summary>
		public ISGPoint FocusPointA
		{
			get {
				if(_xRadius < _yRadius)
				{
					ISGPoint c = new SGPoint();
					c.PutCoords(_center.X ,_center.Y +FocusLength);
					c.Rotate(_center,_angle);
					return c;
				}
				else
				{
					ISGPoint a = new SGPoint();
					a.PutCoords(_center.X + FocusLength,_center.Y);
					a.Rotate(_center,_angle);
					return a;
				}
			}
		}
		public ISGPoint FocusPointB
		{
			get {
				if (_xRadius < _yRadius) 
				{
					ISGPoint c = new SGPoint();
					c.PutCoords(_center.X ,_center.Y -FocusLength);
					c.Rotate(_center,_angle);
					return c;
				}
				else
				{					
					ISGPoint a = new SGPoint();
					a.PutCoords(_center.X - FocusLength,_center.Y);
					a.Rotate(_center,_angle);
					return a;
				}
			}
		}
		/// <summary>
		/// Uses the focal definition: a point is inside when its distances to the two foci sum to
		/// at most 2·LongRadius, so boundary points count as inside. In the 5/3 example, (5,0)
		/// gives 1 + 9 = 10 and is inside.
		/// </summary>
		public bool InEllipse(ISGPoint point)
		{
			if (SGGeometryMath.CalTwoPointDistance(point,FocusPointA) + SGGeometryMath.CalTwoPointDistance(point,FocusPointB)<= 2*LongRadius)
				return true;
			else
				return false;
		}
		public bool IsIntersect(ISGGeometry geometry)
		{

			switch(geometry.Type)
			{
				case   SGGeometryTypeEnum.geoemetryGeometryCollectionType:
				case   SGGeometryTypeEnum.geometryArcType :
				case   SGGeometryTypeEnum.geometryBezierType:
				{
					return geometry.IsIntersect(this);
				}

				case   SGGeometryTypeEnum.geometryCircleType :
				{
					ISGCircle c = (ISGCircle)geometry;					
					// All three conditions must hold: the centers are within the sum of the long
					// radius and the circle radius, the circle center's focal-distance sum is
					// below the widened bound, and the rotated bounding rectangle meets the
					// circle.
					return ( SGGeometryMath.CalTwoPointDistance(c.Center,_center) <= c.Radius + LongRadius 
						&& SGGeometryMath.CalTwoPointDistance(c.Center,this.FocusPointA) + 
						SGGeometryMath.CalTwoPointDistance(c.Center,this.FocusPointB)< 2 *this.LongRadius + 2*c.Radius
						&& this.Rectangle.IsIntersect(geometry)
						);

				}
				case   SGGeometryTypeEnum.geometryEllipseType :
				{
					ISGEllipse ellipse = (ISGEllipse)geometry;
					return ( SGGeometryMath.CalTwoPointDistance(ellipse.Center,_center)<= ellipse.LongRadius + this.LongRadius
						&& SGGeometryMath.CalTwoPointDistance(ellipse.Center,this.FocusPointA) +
						SGGeometryMath.CalTwoPointDistance(ellipse.Center,this.FocusPointB) + 
						SGGeometryMath.CalTwoPointDistance(this.Center,ellipse.FocusPointA) +
						SGGeometryMath.CalTwoPointDistance(this.Center,ellipse.FocusPointB) <  2 * this.LongRadius + 2*ellipse.LongRadius
						&&this.Rectangle.IsIntersect(ellipse.Rectangle)
						);
				}
				case   SGGeometryTypeEnum.geometryEnvelopeType :
				{
					// The test reports a hit if the ellipse center lies in the box or the box
					// center lies in the ellipse. Otherwise it tests the box outline as a
					// polyline.
					if(geometry.Envelope.InEnvelope(_center))
						return true;
					if(this.InEllipse(geometry.Envelope.CenterAt()))
						return true;
					return this.IsIntersect(geometry.Envelope.ToPolyline());
				}
				case   SGGeometryTypeEnum.geometryPointType :
				{
					if(this.InEllipse((ISGPoint)geometry))
						return true;
					else
						return false;
				}
				case   SGGeometryTypeEnum.geometryPolygonType :
				{
					ISGPointCollection pc = (ISGPointCollection)geometry;
					// Any polygon vertex inside the ellipse is enough to report a hit before the
					// costlier edge test runs.
					for(int j = 0;j<pc.Count; j++)
					{
						if(this.InEllipse(pc[j]))
							return true;
					}
					//中心在多边形内，或与包括闭合边在内的边相交
					if(((ISGPolygon)geometry).InPolygon(_center))
						return true;
					return this.IsIntersect(((ISGPolygon)geometry).GetPolyline());
				}
				case   SGGeometryTypeEnum.geometryPolylineType :
				{
					ISGPointCollection pc = (ISGPointCollection)geometry;
					for(int j = 0;j<pc.Count; j++)
					{
						if(this.InEllipse(pc[j]))
							return true;
					}
					// Each consecutive segment pc[i-1] to pc[i] is tested, and any non-null
					// intersection result counts as a hit.
					for(int i =1 ;i<pc.Count ;i++)
					{
						if(SGGeometryMath.CalEllipseWithLineInsertPoints(this,pc[i-1],pc[i]) != null)
							return true;
					}
					return false;
				}

            }
			// Geometry types not listed above are handed to the other geometry's own test.
			return geometry.IsIntersect(this);
		}

		public ISGPolygon Rectangle
		{
			get
			{
				// Builds the unrotated axis box as a polygon and rotates it about the center by
				// Angle, producing a new polygon on each access.
				ISGPolygon p =OriginalEnvelope.ToPolygon();
				p.Rotate(_center,_angle);
				return p;
			}
		}

		/// <summary>
		/// The box ignores rotation: center (10,10) with radii 4 and 2 gives X from 6 to 14 and Y
		/// from 8 to 12.
		/// </summary>
		public ISGEnvelope OriginalEnvelope
		{
			get
			{
				ISGEnvelope env = new SGEnvelope();
				env.XMax = _center.X + _xRadius;
				env.XMin = _center.X -_xRadius;
				env.YMin = _center.Y -_yRadius;
				env.YMax = _center.Y + _yRadius;
				return env;
				
			}
		}
		/// <summary>
		/// Math.Cos and Math.Sin take radians, so angle 0 gives center plus (XRadius, 0) before the
		/// point is turned by the ellipse's own Angle.
		/// </summary>
		public ISGPoint QueryPoint(double angle)
		{
			ISGPoint p = new SGPoint();
			p.X = _center.X + _xRadius* Math.Cos(angle);
			p.Y = _center.Y + _yRadius * Math.Sin(angle);
			p.Rotate(_center,_angle);
			return p;

		}
		public ISGPolyline ToPolyline()
		{
			ISGPointCollection pc = new SGPolyline();
			double a = 0.0d;
			double b= Math.PI*2;
			ISGPoint p;
			// The samples run from 0 up to, but not including, 2π, so the first point is not
			// repeated. DEFAULT_ELLIPSE_DIVANGLE must be positive or the loop never ends.
			for(double i =a ;i< b; i = i+SGConstData.DEFAULT_ELLIPSE_DIVANGLE)
			{
				p = QueryPoint(i);
				pc.AddPoint(-1,p);
			}
			return (ISGPolyline)pc;
		}
		/// <summary>
		/// Returns only the two foci, not points on the outline.
		/// </summary>
		public ISGPointCollection ToPoints()
		{
			ISGPointCollection pointCollection = new SGPointCollection();
			pointCollection.AddPoint(-1,FocusPointA);
			pointCollection.AddPoint(-1,FocusPointB);
			return pointCollection;
		}
	}
}

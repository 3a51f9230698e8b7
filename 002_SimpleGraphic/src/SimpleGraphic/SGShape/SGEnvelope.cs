/*
 * Represents an axis-aligned rectangle by its minimum and maximum on each axis, used both as a
 * bounding box and as a geometry of its own. Width, Height and CenterAt are derived from the four
 * fields. Expand, Move, Union, PutCoords and ModifyEnvelope reshape it, and ToPolyline, ToPolygon
 * and ToPoints turn its corners into point sets through SGGeometryMath for tests against other
 * shapes. Intersection with arcs, Beziers, circles, ellipses and collections is handed to those
 * shapes, while boxes, points, polygons and polylines are tested here. XML uses one ENVELOPE
 * element carrying four attributes.
 */
using System;
using System.Xml;
using System.Text;
using SimpleGraphic.SGUtil;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGCore;

namespace SimpleGraphic.SGShape
{
	public class SGEnvelope : ISGEnvelope
	{
		private double _xMin = 0.0d;
		private double _yMin = 0.0d;
		private double _xMax = 0.0d;
		private double _yMax = 0.0d;
		/// <summary>
		/// The property setters do not check that min ≤ max; only PutCoords rejects an inverted
		/// box.
		/// </summary>
		public double XMin
		{
			get{return _xMin;}
			set{_xMin = value;}
		}
		public double YMin
		{
			get{return _yMin;}
			set{_yMin = value;}
		}
		public double XMax
		{
			get{return _xMax;}
			set{_xMax = value;}
		}

		public double YMax
		{
			get{return _yMax;}
			set{_yMax = value;}
		}
		public ISGPoint CenterAt()
		{
			ISGPoint center = new SGPoint();
			// Midpoint on each axis: a box from (0,0) to (10,4) centers at (5,2).
			center.PutCoords(XMin + (XMax-XMin)/2,YMin + (YMax - YMin)/2);
			return center;	
		}
		public bool Expand(double dx ,double dy,bool asRatio)
		{
			// As a ratio, the size is scaled about the center, so a 10-wide box with dx 2 becomes
			// 20 wide around the same center. Factors ≤ 0 are rejected and the box is left
			// unchanged.
			if(asRatio)
			{
				if(dx <= 0 || dy <= 0)
					return false;
				double xRadius = (XMax - XMin) * dx/2;
				double yRadius = (YMax - YMin)*dy/2;
				ISGPoint p = CenterAt();
				XMax = p.X + xRadius;
				XMin = p.X - xRadius;
				YMax = p.Y +yRadius;
				YMin = p.Y - yRadius;
			}
			else
			{
				// As a distance, dx is added to each side, so the width grows by 2·dx. A shrink
				// that would collapse the box or turn it inside out is rejected: a 10-wide box
				// with dx −5 returns false.
				if((XMax - XMin)/2 + dx <= 0 || (YMax-YMin)/2 + dy <= 0)
					return false;
				XMax = XMax + dx;
				XMin = XMin - dx;
				YMax = YMax + dy;
				YMin = YMin - dy;
			}
			return true;
		}
		#region ISGGeometry 成员
		ISGEnvelope ISGGeometry.Envelope
		{
			get {return this;}
		}
	    public SGGeometryTypeEnum Type
		{
			get { return SGGeometryTypeEnum.geometryEnvelopeType;}
		}
		public ISGPoint SnapTest(ISGPoint point, double distant, int snapRel)
		{
			// snapRel is compared by magnitude. Values at or above the vertex value test
			// containment, values at or above the body value snap to the outline, and exactly the
			// center value snaps to the midpoint.
			int snapRelTemp = snapRel;
			if(snapRelTemp >= (int)SGSnapRelEnum.snapRelVertex)
			{
				snapRelTemp -=(int)SGSnapRelEnum.snapRelVertex;
				if(InEnvelope(point))
					return point;
				return null;
			}
			else if(snapRelTemp >=(int)SGSnapRelEnum.snapRelBody )
			{
				ISGPolyline p = ToPolyline();
				snapRelTemp -= (int)SGSnapRelEnum.snapRelBody;
				return p.SnapTest(point,distant, (int)SGSnapRelEnum.snapRelBody);

			}
			else if(snapRelTemp == (int)SGSnapRelEnum.snapRelCenter )
			{
				
				return CenterAt().SnapTest(point,distant, snapRel);
			}
			return null;
		}
		/// <summary>
		/// The arguments take the maxima before the minima. Inverted input returns false and leaves
		/// the fields unchanged, while equal bounds are accepted as a degenerate box.
		/// </summary>
		public bool PutCoords(double xMax, double yMax, double xMin, double yMin)
		{
			if(xMax < xMin || yMax <yMin)
				return false;
			_xMax = xMax;
			_xMin = xMin;
			_yMax = yMax;
			_yMin = yMin;
			return true;
		}
		public void Rotate(ISGPoint point, double angle)
		{
			
			throw new Exception("The method or operation is not implemented.");
		}
		public void Move(double x, double y)
		{
			XMax = XMax + x;
			YMax = YMax +y;
			XMin = XMin +x;
			YMin = YMin +y;
		}
		public ISGPolyline ToPolyline()
		{
			ISGPointCollection p = new SGPolyline();
			p.AddPoints(0 , SGGeometryMath.EnvelopeToPoints(this));
			return (ISGPolyline)p;
		}
		public ISGPolygon ToPolygon()
		{
			ISGPointCollection p = new SGPolygon();
			p.AddPoints(0 ,SGGeometryMath.EnvelopeToPoints(this));
			return (ISGPolygon)p;
		}
		/// <summary>
		/// Keeps the outermost bound on each side, so X ranges 0..5 and 3..8 combine to 0..8.
		/// </summary>
		public void Union(ISGEnvelope envelope)
		{
			XMax = envelope.XMax>XMax?envelope.XMax:XMax;
			XMin = envelope.XMin<XMin?envelope.XMin:XMin;
			YMax = envelope.YMax>YMax?envelope.YMax:YMax;
			YMin = envelope.YMin<YMin?envelope.YMin:YMin;

		}
		#endregion
		public double Width
		{
			get
			{
				return this.XMax - this.XMin;
			}
		}
		public double Height
		{
			get
			{
				return this.YMax - this.YMin;
			}
		}

		#region ISGClone 成员

		public ISGClone Clone()
		{
			ISGEnvelope env = new SGEnvelope();
			env.XMax = this._xMax;
			env.XMin = this._xMin;
			env.YMax = this._yMax;
			env.YMin = this._yMin;
			return env;
		}

		#endregion
		public override string ToString()
		{
			return "  Envelope:XMax="+this.XMax.ToString() +
						"  Envelope:XMin="+this.XMin.ToString() +
						"  Envelope:YMax="+this.YMax.ToString() +
						" Envelope:YMin="+this.YMin.ToString();
		}
		public string ToXml()
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("<ENVELOPE XMAX=\"");
			strBuilder.Append(this.XMax.ToString());
			strBuilder.Append("\" XMIN=\"");
			strBuilder.Append(this.XMin.ToString());
			strBuilder.Append("\" YMAX=\"");
			strBuilder.Append(this.YMax.ToString());
			strBuilder.Append("\" YMIN=\"");
			strBuilder.Append(this.YMin.ToString());
			
			strBuilder.Append("\"/> \n");
			return strBuilder.ToString();
		}
		/// <summary>
		/// A missing attribute leaves GetNamedItem returning null, so reading Value throws. The
		/// values are parsed under the current culture and are not checked for min ≤ max.
		/// </summary>
		public bool LoadFromXml(XmlNode node)
		{
			_xMax = Convert.ToDouble(node.Attributes.GetNamedItem("XMAX").Value);
			_xMin = Convert.ToDouble(node.Attributes.GetNamedItem("XMIN").Value);
			_yMax = Convert.ToDouble(node.Attributes.GetNamedItem("YMAX").Value);
			_yMin = Convert.ToDouble(node.Attributes.GetNamedItem("YMIN").Value);
			return true;
		}

		#region ISGModify 成员

		/// <summary>
		/// Each edge is placed relative to the matching edge of newEnv, offset by its distance from
		/// the refEnv edge times the width or height ratio. If this box equals refEnv, it becomes
		/// exactly newEnv. A reference with zero width or height divides by zero.
		/// </summary>
		public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
		{
			double dblWidthScale = newEnv.Width/refEnv.Width;
			double dblHeightScale = newEnv.Height/refEnv.Height;
			_xMin = newEnv.XMin + (_xMin-refEnv.XMin) * dblWidthScale;
			_xMax = newEnv.XMax + (_xMax-refEnv.XMax)*dblWidthScale;
			_yMin = newEnv.YMin +(_yMin-refEnv.YMin) * dblHeightScale;
			_yMax = newEnv.YMax + (_yMax-refEnv.YMax) *dblHeightScale;
		}
		#endregion
		#region ISGEnvelope 成员

		public bool InEnvelope(ISGPoint point)
		{
			// Edges are inclusive, so a point on the border is inside.
			if(point.X <= _xMax && point.X >= _xMin && point.Y <= _yMax && point.Y >=_yMin)
				return true;
			return false;
		}

		public bool IsIntersect(ISGGeometry geometry)
		{
			switch(geometry.Type)
			{
                case SGGeometryTypeEnum.geoemetryGeometryCollectionType:
                    return geometry.IsIntersect(this);
				case SGGeometryTypeEnum.geometryArcType :
					return geometry.IsIntersect(this);
				case SGGeometryTypeEnum.geometryBezierType :
					return geometry.IsIntersect(this);
				case SGGeometryTypeEnum.geometryCircleType:
					return geometry.IsIntersect(this);
				case SGGeometryTypeEnum.geometryEllipseType :
					return geometry.IsIntersect(this);

				case  SGGeometryTypeEnum.geometryEnvelopeType :
				{
					ISGEnvelope env = (ISGEnvelope)geometry;
					// The first branch applies when this box's left edge lies within the other's X
					// range and then checks the Y ranges. The later branches try this box's right
					// edge, then the other box's left edge within this one.
					if(env.XMin <= _xMin && _xMin <= env.XMax)
					{
						if(env.YMin <=  _yMin && _yMin <=env.YMax)
							return true;
						if(env.YMin <= _yMax && _yMax <= env.YMax)
							return true;
						if(_yMin <=env.YMin && env.YMin <= _yMax)
							return true;
						return false; //无交集
					}
					if(env.XMin <= _xMax && _xMax <=env.XMax)
					{
						if(env.YMin <=  _yMin && _yMin <=env.YMax)
							return true;
						if(env.YMin <= _yMax && _yMax <= env.YMax)
							return true;
					}
					if(_xMin <= env.XMin && env.XMin <=_xMax)
					{
						if(_yMin <= env.YMin && env.YMin<= _yMax)
							return true;
						if(_yMin <= env.YMax && env.YMax <= _yMax)
							return true;
						if(env.YMin <= _yMin && _yMin <= env.YMax)
							return true;
					}
			
					return false; //无交集
				}
				case  SGGeometryTypeEnum.geometryPointType :
					return InEnvelope((ISGPoint)geometry);
				case SGGeometryTypeEnum.geometryPolygonType :
				{
					ISGPointCollection pc = (ISGPointCollection)geometry; //pointCollection
					for(int i =0; i< pc.Count; i++)
					{
						if(InEnvelope(pc[i]))
							return true;
					}
					// When no vertex is in the box, a polygon that encloses the box's center still
					// counts as a hit. Otherwise the polygon's points are checked for crossings
					// with the box corners.
					ISGPoint center = this.CenterAt();
					ISGPolygon pg = (ISGPolygon)geometry;
					if(pg.InPolygon(center))
						return true;
					return SGGeometryMath.CheckTwoPolylineIsIntersect((ISGPointCollection)geometry,this.ToPoints());
				}

				case  SGGeometryTypeEnum.geometryPolylineType :
				{
					ISGPointCollection pc = (ISGPointCollection)geometry; //pointCollection
					for(int i =1; i< pc.Count; i++)
					{
						if(InEnvelope(pc[i]))
							return true;
					}
					return SGGeometryMath.CheckTwoPolylineIsIntersect(pc,this.ToPoints());
				}

			}
			return geometry.IsIntersect(this);
		}
		#endregion
		#region ISGPolyline 成员

		/// <summary>
		/// The corner points come from SGGeometryMath and are also used by the polygon and polyline
		/// crossing tests above.
		/// </summary>
		public ISGPointCollection ToPoints()
		{
			return SGGeometryMath.EnvelopeToPoints(this);
		}


		#endregion
	}
}

/*
 * Ordered list of point references used by the geometry classes, with index-based insert, replace
 * and remove.
 */
using System.Collections.Generic;

namespace SimpleGraphic.SGShape
{
	public class SGPointCollection :ISGPointCollection
	{
		#region 成员变量
		private List<ISGPoint> pointList = new List<ISGPoint>();
		#endregion

		#region ISGPointCollection 成员
		public bool AddPoint(int before, ISGPoint point)
		{
			if (point == null)
				return false;
			// -1 appends; any other value inserts before that index, and List.Insert throws if the
			// index is outside 0..Count.
			if (before == -1)
				pointList.Add(point);
			else
				pointList.Insert(before,point);
			return true;
		}

		public bool RemovePoint(int index)
		{
			pointList.RemoveAt(index);
			return true;
		}

		public ISGPoint this[int index]
		{
			get
			{
				return pointList[index];
			}
			set
			{
				pointList[index] = value;
			}
		}

		public bool AddPoints(int before, ISGPointCollection points)
		{
			if (points == null)
				return false;
			for (int i = 0; i < points.Count; i++)
			{
				// Inserting at before + i keeps the added points in order: A and B added at before
				// 2 land at indexes 2 and 3.
				if (before == -1)
					pointList.Add(points[i]);
				else
					pointList.Insert(before + i, points[i]);
			}return true;
		}

		public int Count
		{
			get
			{
				return pointList.Count;
			}
		}

		public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
		{
			for (int i = 0; i < Count; i++)
			{
				this[i].ModifyEnvelope(refEnv ,newEnv);
			}
		}

		public void Clear()
		{
			pointList.Clear();
		}

		public bool RemovePoint(ISGPoint point)
		{
			pointList.Remove(point);
			return true;
		}
		#endregion
	}
}

/*
 * A composite geometry holding an ordered list of child geometries, which can themselves be
 * collections. Move, rotate and envelope modification are applied to each child. Snapping and
 * intersection stop at the first child that hits, and the envelope is the union of the children's
 * envelopes. XML wraps the children in a `GEOMETRYCOLLECTION` tag and reads them back by tag name,
 * and `Clone` copies each child.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using SimpleGraphic.SGUtil;
using SimpleGraphic.SGCore;

namespace SimpleGraphic.SGShape
{
    public class SGGeometryCollection : ISGGeometryCollection, ISGGeometry, ISGClone
    {
        private IList<ISGGeometry> geometryList = new List<ISGGeometry>();

        public SGGeometryCollection()
        {
        }


        #region ISGGeometryCollection Members

        /// <summary>
        /// A null geometry is rejected with false. `before` -1 appends; any other value inserts at
        /// that index, and `List.Insert` throws for an index above `Count`.
        /// </summary>
        public bool AddGeometry(int before, ISGGeometry geometry)
        {
            if (geometry == null)
                return false;

            if (before == -1)
            {
                geometryList.Add(geometry);
                return true;
            }
            geometryList.Insert(before, geometry);
            return true;
        }

        /// <summary>
        /// `RemoveAt` throws for an index outside the list; otherwise it returns true.
        /// </summary>
        public bool RemoveGeometry(int index)
        {
            geometryList.RemoveAt(index);
            return true;
        }

        public ISGGeometry this[int index]
        {
            get
            {
                return geometryList[index];
            }
            set
            {
                geometryList[index] = value;
            }
        }

        /// <summary>
        /// Keeps the source order: `before` 2 with [a, b] puts a at 2 and b at 3. Children are
        /// added as they are, without the null check of the single overload.
        /// </summary>
        public bool AddGeometry(int before, ISGGeometryCollection geometries)
        {
            if (geometries == null)
                return false;
            for (int i = 0; i < geometries.Count; i++)
            {
                if (before == -1)
                {
                    geometryList.Add(geometries[i]);
                }
                else
                {
                    geometryList.Insert(before + i, geometries[i]);
                }
            }
            return true;
        }

        public int Count
        {
            get { return geometryList.Count; }
        }

        /// <summary>
        /// Null when there are no children. The first child's envelope object is the accumulator
        /// that the others are unioned into.
        /// </summary>
        public ISGEnvelope Envelope
        {
            get
            {
                if (Count == 0)
                    return null;
                ISGEnvelope env = this[0].Envelope;
                for (int i = 1; i < Count; i++)
                {
                    env.Union(this[i].Envelope);
                }
                return env;
            }
        }

        public SGGeometryTypeEnum Type
        {
            get { return SGGeometryTypeEnum.geoemetryGeometryCollectionType; }
        }


        /// <summary>
        /// Returns the first child in list order that snaps, not the nearest one; null if none
        /// snap.
        /// </summary>
        public ISGPoint SnapTest(ISGPoint point, double distant, int snapRel)
        {
            ISGGeometry geometry;
            for (int i = 0; i < Count; i++)
            {
                geometry = this[i];
                ISGPoint snapped = geometry.SnapTest(point, distant, snapRel);
                if (snapped != null)
                {
                    return snapped;
                }
            }
            return null;
        }

        public void Rotate(ISGPoint point, double angle)
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].Rotate(point, angle);
            }

        }

        public void Move(double x, double y)
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].Move(x, y);
            }
        }

        public string ToXml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<GEOMETRYCOLLECTION>\n");
            for (int i = 0; i < Count; i++)
            {
                sb.Append(this[i].ToXml());
            }
            sb.Append("</GEOMETRYCOLLECTION>\n");
            return sb.ToString();
        }

        /// <summary>
        /// Appends to the existing children rather than replacing them. Unknown tags are ignored,
        /// and nested collections load recursively. Always returns true.
        /// </summary>
        public bool LoadFromXml(XmlNode node)
        {
            XmlNodeList childNodes = node.ChildNodes;
            for (int i = 0; i < childNodes.Count; i++)
            {
                ISGGeometry geometry;
                switch (childNodes[i].Name)
                {
                    case "POLYGON":
                        geometry = new SGPolygon();
                        geometry.LoadFromXml(childNodes[i]);
                        this.AddGeometry(-1, geometry);
                        break;
                    case "POLYLINE":
                        geometry = new SGPolyline();
                        geometry.LoadFromXml(childNodes[i]);
                        this.AddGeometry(-1, geometry);
                        break;
                    case "POINT":
                        geometry = new SGPoint();
                        geometry.LoadFromXml(childNodes[i]);
                        this.AddGeometry(-1, geometry);
                        break;
                    case "ENVELOPE":
                        geometry = new SGEnvelope();
                        geometry.LoadFromXml(childNodes[i]);
                        this.AddGeometry(-1, geometry);
                        break;
                    case "GEOMETRYCOLLECTION":
                        geometry = new SGGeometryCollection();
                        geometry.LoadFromXml(childNodes[i]);
                        this.AddGeometry(-1, geometry);
                        break;
                }
            }
            return true;
        }

        public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
        {

            for (int i = 0; i < Count; i++)
            {
                this[i].ModifyEnvelope(refEnv, newEnv);
            }
        }

        /// <summary>
        /// Asks the argument to test against each child, so the argument's `IsIntersect`
        /// implementation decides. It returns on the first hit.
        /// </summary>
        public bool IsIntersect(ISGGeometry geometry)
        {
            for (int i = 0; i < Count; i++)
            {
                if (geometry.IsIntersect(this[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Flattens every child's points, in child order, into one new collection.
        /// </summary>
        public ISGPointCollection ToPoints()
        {
            ISGPointCollection pointCol = new SGPointCollection();
            for (int i = 0; i < Count; i++)
            {
                pointCol.AddPoints(-1, this[i].ToPoints());
            }
            return pointCol;
        }

        #endregion

        #region ISGClone 成员

        /// <summary>
        /// Deep copy: each child is cloned, so changing the copy leaves this collection's children
        /// unchanged.
        /// </summary>
        public ISGClone Clone()
        {
            ISGGeometryCollection col = new SGGeometryCollection();
            for (int i = 0; i < Count; i++)
            {
                col.AddGeometry(-1, (ISGGeometry)this[i].Clone());
            }
            return col;
        }

        #endregion
    }
}

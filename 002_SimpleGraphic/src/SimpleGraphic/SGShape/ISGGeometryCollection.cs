/*
 * A geometry that holds indexed child geometries, inserting a single geometry or a whole
 * collection before a given index and removing by index.
 */
using SimpleGraphic.SGCore;

namespace SimpleGraphic.SGShape
{
    public interface ISGGeometryCollection : ISGGeometry, ISGClone
    {
        bool AddGeometry(int before, ISGGeometry geometry);
        bool RemoveGeometry(int index);
        ISGGeometry this[int index] { get; set; }
        bool AddGeometry(int before, ISGGeometryCollection geometries);
        int Count { get;}
        
    }
}

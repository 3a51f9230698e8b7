/*
 * An indexed, editable list of points that is not itself a geometry, supporting insertion before
 * an index, removal by index or by point, and clearing.
 */
namespace SimpleGraphic.SGShape
{
    public interface ISGPointCollection
    {
        bool AddPoint(int before, ISGPoint point);
        bool RemovePoint(int index);
        bool RemovePoint(ISGPoint point);
        ISGPoint this[int index] { get;set;}
        bool AddPoints(int before, ISGPointCollection points);
        int Count { get;}
        void Clear();
    }
}

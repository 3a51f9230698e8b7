/*
 * Keeps an ordered list of ISGElement objects with access by index, by UID and by reference,
 * insertion at a position, removal, reordering and selection. Whole-collection operations hand the
 * work to each element in turn: cloning, XML output, loading, envelope union and envelope
 * remapping. List order is what Move changes and what ToXml and Clone walk through. The Clear,
 * Remove and collection Add overloads return true without reporting whether anything changed.
 */
using System;
using System.Collections.Generic;

using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;

namespace SimpleGraphic.SGElement
{
    /// <summary>
    /// 本类是要素接口集合类的实现类
    /// </summary>
    public class SGElementCollection : ISGElementCollection
    {
        #region 自定义变量

        /// <summary>
        /// Holds the elements by reference; Add stores the given object itself, so the same element
        /// can sit in several collections.
        /// </summary>
        private List<ISGElement> elementList = new List<ISGElement>();

        #endregion

        #region ISGElementCollection成员

        #region 属性定义

        /// <summary>
        /// 按索引记录取记录
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public ISGElement this[int Index]
        {
            // Passes straight to List, so an index outside 0..Count-1 throws
            // ArgumentOutOfRangeException.
            get { return elementList[Index]; }
            set { elementList[Index] = value; }
        }

        /// <summary>
        /// 该要素集合的要素个数
        /// </summary>
        public int Count
        {
            get { return this.elementList.Count; }
        }
        #endregion
        #region 方法定义

        /// <summary>
        /// 返回要素在要素集合中的位置，如果没有返回-1。
        /// </summary>
        /// <param name="element">要素</param>
        /// <returns>要素的索引，-1无记录</returns>
        public int IndexOf(ISGElement element)
        {
            return this.elementList.IndexOf(element);
        }

        /// <summary>
        /// 该要素集合是否包含element
        /// </summary>
        /// <param name="element">判断要素</param>
        /// <returns>True表示包含elemenet, false表示不包含 </returns>
        public bool Contains(ISGElement element)
        {
            return this.elementList.Contains(element);
        }

        /// <summary>
        /// 清空要素集合中的元素
        /// </summary>
        /// <returns></returns>
        public bool Clear()
        {
            this.elementList.Clear();
            return true;
        }

        /// <summary>
        /// 删除一条要素
        /// </summary>
        /// <param name="element">选择要素</param>
        /// <returns></returns>
        public bool Remove(ISGElement element)
        {
            // List.Remove drops only the first occurrence, and an element that is absent is
            // ignored.
            this.elementList.Remove(element);
            return true;
        }

        /// <summary>
        /// 删除要素集
        /// </summary>
        /// <param name="selectList">选择要素集</param>
        /// <returns></returns>
        public bool Remove(ISGElementCollection selectList)
        {
            for (int i = 0; i < selectList.Count; i++)
            {
                // Each element of selectList is looked up by reference, and only its first
                // occurrence here is removed.
                if (elementList.Contains(selectList[i]))
                {
                    elementList.Remove(selectList[i]);
                }
            }
            return true;
        }

        /// <summary>
        /// 向要素集合中增加1条要素。
        /// </summary>
        /// <param name="beforeElement">-1表示添加到集合的最后，否则就添加到要素beforeElement之前。</param>
        /// <param name="element">增加的要素</param>
        /// <returns>true表示成功,false表示不成功</returns>
        public bool Add(int beforeElement, ISGElement element)
        {
            // An index above Count is not rejected here; it reaches List.Insert, which throws.
            if (element == null || beforeElement < -1)
            {
                return false;
            }

            if (beforeElement == -1)
            {
                this.elementList.Add(element);
            }
            else
            {
                this.elementList.Insert(beforeElement, element);
            }
            return true;
        }

        /// <summary>
        /// 向要素集合中增加1个要素集。
        /// </summary>
        /// <param name="beforeElement">-1表示添加到集合的最后，否则就添加到selectList最前的要素之前</param>
        /// <param name="selectList">增加的要素集</param>
        /// <returns>true表示成功,false表示不成功</returns>
        public bool Add(int beforeElement, ISGElementCollection selectList)
        {
            if (beforeElement == -1)
            {
                for (int i = 0; i < selectList.Count; i++)
                {
                    this.elementList.Add(selectList[i]);
                }
            }
            else
            {
                // Offsetting by i keeps the inserted elements in their source order: inserting [a,
                // b] at 2 puts a at 2 and b at 3, and the element that was at 2 moves to 4. No
                // null check is made on selectList or its items, unlike the single-element Add.
                for (int i = 0; i < selectList.Count; i++)
                {
                    this.elementList.Insert(beforeElement + i, selectList[i]);
                }
            }
            return true;
        }

        /// <summary>
        /// 克隆本要素集合
        /// </summary>
        /// <returns></returns>
        public global::SimpleGraphic.SGCore.ISGClone Clone()
        {
            ISGElementCollection clone = new SGElementCollection();
            for (int i = 0; i < Count; i++)
            {
                // Each element is copied through its own Clone, so the new collection holds new
                // element objects rather than shared ones.
                clone.Add(-1,(ISGElement)this[i].Clone());
            }
            return clone;
        }

        public string ToXml()
        {
            // Concatenates each element's XML in list order; an empty collection yields an empty
            // string.
            string xml = "";
            for (int i = 0; i < elementList.Count; i++)
            {
                xml += elementList[i].ToXml();
            }
            return xml;
        }

        public bool LoadFromXml(System.Xml.XmlNodeList elementNodes)
        {
            for (int i = 0; i < elementNodes.Count; i++)
            {
                // Loaded elements are appended after whatever the collection already holds; if the
                // utility returns null, Add rejects it and that node is skipped without notice.
                Add(-1,SGElementUtil.LoadFromXml(elementNodes[i]));
            }
            return true;
        }

        /// <summary>
        /// 计算当前集合的外包框
        /// </summary>
        /// <returns>如集合中没有要素，返回null</returns>
        public ISGEnvelope Envelope
        {
            get
            {
                if (Count == 0)
                {
                    return null;
                }

                // The running box starts as the object returned by the first element's Envelope,
                // each later envelope is merged into it with Union, and that same object is
                // returned.
                ISGEnvelope env = this[0].Envelope;
                for (int i = 1; i < Count; i++)
                {
                    env.Union(this[i].Envelope);
                }
                return env;
            }
        }

        /// <summary>
        /// 修改要素坐标位置
        /// </summary>
        /// <param name="refEnv">参考范围</param>
        /// <param name="newEnv">新的范围</param>
        public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
        {
            for (int i = 0; i < Count; i++)
            {
                // Each element maps its own coordinates from refEnv to newEnv.
                this[i].ModifyEnvelope(refEnv, newEnv);
            }
        }

        #region Z序接口

        /// <summary>
        /// 移动要素
        /// </summary>
        /// <param name="element">要素</param>
        /// <param name="newIndex">新序号位置</param>
        public void Move(ISGElement element, int newIndex)
        {
            // newIndex is counted after removal: moving a in [a, b, c] to 2 gives [b, c] and then
            // [b, c, a]. An element not in the list is simply inserted.
            elementList.Remove(element);
            elementList.Insert(newIndex, element);
        }

        #endregion

        #region 要素选择接口

        /// <summary>
        /// 按选择要素选择要素状态
        /// </summary>
        /// <param name="element">要素</param>
        /// <param name="selected">设置要素的选择状态</param>
        public void Select(ISGElement element, bool selected)
        {
            // The element need not belong to this collection; only its Selected flag changes.
            element.Selected = selected;
        }

        /// <summary>
        /// 按索引选择要素状态
        /// </summary>
        /// <param name="index">索引</param>
        /// <param name="selected">设置要素状态</param>
        public void Select(int index, bool selected)
        {
            elementList[index].Selected = selected;
        }

        #endregion

        #region 让小组实现的功能

        /// <summary>
        /// 按索引直接删除要素
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns></returns>
        public bool Remove(int index)
        {
            elementList.RemoveAt(index);
            return true;
        }

        /// <summary>
        /// 按唯一编码获取、设置要素的属性。
        /// </summary>
        /// <param name="uid">唯一编码</param>
        /// <returns></returns>
        public ISGElement this[string uid]
        {
            get 
            {
                for (int i = 0; i < Count; i++)
                {
                    // Linear scan with ordinal string equality on ElementUID; the first match
                    // wins, and null comes back when nothing matches.
                    if (elementList[i].ElementUID == uid)
                    {
                        return elementList[i];
                    }
                }
                return null;
            }
            set
            {
                // Replaces only the first element with that UID; when no element matches, nothing
                // is stored.
                for (int i = 0; i < Count; i++)
                {
                    if (elementList[i].ElementUID == uid)
                    {
                        elementList[i] = value;
                        return;
                    }
                }
            }
        }  
        #endregion

        #endregion

        #endregion

    }
}

/*
 * Holds the data for one undoable edit. SGOperatorRecord pairs an operation kind with a before
 * collection and an after collection. Each collection is an ordered list of SGOperatorElementPair
 * values, and each pair ties an element to an integer index. Records are handed to
 * ISGOperator.AddUndoRecord; nothing here applies or reverses them.
 */
#region 操作记录类

using System.Collections.Generic;

using SimpleGraphic.SGElement;
    
namespace SimpleGraphic.SGCore
{
      
    /// <summary>
    ///  图元操作类
    /// </summary>
    public class SGOperatorElementPair
    {
        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public SGOperatorElementPair(int indexValue, ISGElement elementValue)
        {
            // Both values are stored exactly as given: the index is not range-checked, and a null
            // element is accepted.
            _index = indexValue;
            _element = elementValue;
          
        }
        #endregion
        #region 变量
        private int _index;
        private ISGElement _element;
       
        #endregion

        #region 属性
        /// <summary>
        /// 图元
        /// </summary>
        public ISGElement Element
        {
            get { return _element; }
            set { _element = value; }
        }
      
        /// <summary>
        /// 值
        /// </summary>
        public int Index { get => _index; set => _index = value; }
        #endregion
    }
    /// <summary>
    /// 操作类
    /// </summary>
    public class SGOperatorRecord : ISGOperatorRecord
    {

        #region 变量

        /// <summary>
        /// These stay null until first read; the BeforeOperateElements and AfterOperateElements
        /// getters create them on demand, so callers never see null.
        /// </summary>
        ISGOperatorElementCollection _beforeOperateElements;
        ISGOperatorElementCollection _afterOperateElements;
        #endregion

        #region 属性

        /// <summary>
        /// 操作类型
        /// </summary>
        public SGOperationTypeEnum OperateType { get; set; } = SGOperationTypeEnum.nothingOperator;

        /// <summary>
        /// 前操作记录
        /// </summary>
        public ISGOperatorElementCollection BeforeOperateElements { get { if (_beforeOperateElements == null) _beforeOperateElements = new SGOperatorElementCollection(); return _beforeOperateElements; } }

        /// <summary>
        /// 后操作记录
        /// </summary>
        public ISGOperatorElementCollection AfterOperateElements { get { if (this._afterOperateElements == null) _afterOperateElements = new SGOperatorElementCollection(); return _afterOperateElements; } }

        #endregion
    }
    /// <summary>
    /// 图元操作类
    /// </summary>
    public class SGOperatorElementCollection : ISGOperatorElementCollection
    {
        #region 变量
        /// <summary>
        /// Pairs keep the order in which AddElement was called, and repeated elements or indexes
        /// are kept as separate pairs.
        /// </summary>
        private IList<SGOperatorElementPair> _list = new List<SGOperatorElementPair>();
        #endregion
        #region 接口实现
        #region 添加
        /// <summary>
        /// 添加图元
        /// </summary>
        public void AddElement(int index, ISGElement element)
        {
            if (_list == null) _list = new List<SGOperatorElementPair>();
            this._list.Add(new SGOperatorElementPair(index, element));
        }
        #endregion

        #region 移除
        /// <summary>
        /// 移除图元
        /// </summary>
        public void Remove(int index)
        {
            // index is a position in this list, not the Index stored inside a pair, and an
            // out-of-range value throws from the list indexer. Pairs use reference equality, so
            // Remove takes out exactly the pair found at that position.
            _list.Remove(_list[index]);
        }
        #endregion
        #region 清空
        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            _list.Clear();
        }
        #endregion
        #region 数量
        /// <summary>
        /// 数量
        /// </summary>
        public int Count 
        {
            get
            {
                return _list.Count;
            }
        }
        #endregion
        #region 根据索引取图元
        /// <summary>
        /// 根据索引取图元
        /// </summary>
        public SGOperatorElementPair this[int index]
        {
            // Returns the stored pair object itself, so changing its Element or Index alters the
            // record in place.
            get { return _list[index]; }
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// 操作类型
    /// </summary>
    public enum SGOperationTypeEnum
    {
        /// <summary>
        /// deleteElement is 0 and so is the default value of this enum. That is why
        /// SGOperatorRecord starts OperateType at nothingOperator explicitly: a fresh record would
        /// otherwise read as a deletion.
        /// </summary>
        deleteElement,
        insertElement,
        modifyElement,
        groupElement,
        ungroupElement,
        moveElement,
        nothingOperator
    }
}

#endregion

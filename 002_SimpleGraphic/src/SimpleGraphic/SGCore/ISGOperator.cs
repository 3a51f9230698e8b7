#region 操作接口



namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// 操作接口
    /// </summary>
    public interface ISGOperator
    {
        #region 恢复 Redo
        /// <summary>
        /// 恢复
        /// </summary>
        void Redo();

        #endregion

        #region 撤消 Undo
        /// <summary>
        /// 撤消
        /// </summary>
        void Undo();
        #endregion

        #region 是否可以恢复 CanRedo
        /// <summary>
        /// 是否可以恢复
        /// </summary>
        bool CanRedo();
        #endregion

        #region 是否可以撤消 CanUndo

        /// <summary>
        /// 是否可以撤消
        /// </summary>
        bool CanUndo();

        #endregion

        #region 清除操作缓存 ClearOperatorPool
        /// <summary>
        /// 清除操作缓存
        /// </summary>
        bool ClearOperatorPool();
        #endregion

        #region 增加一个记录 AddUndoRecord

        /// <summary>
        /// 增加一个记录
        /// </summary>
        void AddUndoRecord(ISGOperatorRecord record);

        #endregion

    }
}

#endregion

#region 控件事件接口

namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// 控件事件接口
    /// </summary>
    public interface ISGEvent
    {
        #region 修改事件
        /// <summary>
        /// 修改图元前
        /// </summary>
        void OnBeforeUpdate(object sender, SGElementEditEventArgs e);

        /// <summary>
        /// 修改图元后
        /// </summary>
        void OnAfterUpdate(object sender, SGElementEditEventArgs e);
        #endregion

        #region 插入事件
        /// <summary>
        /// 插入图元前
        /// </summary>
        void OnBeforeInsert(object sender, SGElementEditEventArgs e);

        /// <summary>
        /// 插入图元后
        /// </summary>
        void OnAfterInsert(object sender, SGElementEditEventArgs e);
        #endregion

        #region 删除事件
        /// <summary>
        /// 删除图元前
        /// </summary>
        void OnBeforeDelete(object sender, SGElementEditEventArgs e);

        /// <summary>
        /// 删除图元后
        /// </summary>
        void OnAfterDelete(object sender, SGElementEditEventArgs e);
        #endregion

        #region 组合分解事件
        /// <summary>
        /// 组合图元分解前
        /// </summary>
        void OnBeforeGroupToElements(object sender, SGGroupElementOptEventArgs e);

        /// <summary>
        /// 组合图元分解后
        /// </summary>
        void OnAfterGroupToElements(object sender, SGGroupElementOptEventArgs e);

        /// <summary>
        /// 图元组合前
        /// </summary>
        void OnBeforeElementsToGroup(object sender, SGGroupElementOptEventArgs e);

        /// <summary>
        /// 图元组合后
        /// </summary>
        void OnAfterElementsToGroup(object sender, SGGroupElementOptEventArgs e);
        #endregion

        #region 选择集改变 OnSelectChanged
        /// <summary>
        /// 选择集改变
        /// </summary>
        void OnSelectChanged(object sender, SGSelectChangedEventArgs e);
        #endregion
    }
}

#endregion

#region 操作记录类

namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// 操作记录类
    /// </summary>
    public interface ISGOperatorRecord
    {
        #region 属性

        #region 操作类型		OperateType

        /// <summary>
        /// 操作类型
        /// </summary>
        SGOperationTypeEnum OperateType { get; set; }

        #endregion
        #region 操作前的集合
        /// <summary>
        /// 操作前的集合
        /// </summary>
        ISGOperatorElementCollection BeforeOperateElements { get; }
        #endregion
        #region 操作后的集合
        /// <summary>
        /// 操作后的集合
        /// </summary>
        ISGOperatorElementCollection AfterOperateElements { get; }
        #endregion

        #endregion
    }
}

#endregion

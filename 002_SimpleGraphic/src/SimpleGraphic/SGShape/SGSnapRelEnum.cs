namespace SimpleGraphic.SGShape
{
    /// <summary>
    /// 吸附级别
    /// </summary>
    public enum SGSnapRelEnum
    {
        /// <summary>
        /// 节点
        /// </summary>
        snapRelNode=1,
        /// <summary>
        /// 顶点
        /// </summary>
        snapRelVertex=2,
        /// <summary>
        /// 主体
        /// </summary>
        snapRelBody=4,
        /// <summary>
        /// 中心
        /// </summary>
        snapRelCenter=8
    }
}

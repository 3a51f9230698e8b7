namespace SimpleGraphic.SGShape
{
    /// <summary>
    /// 吸附测试形状
    /// </summary>
    public enum SGGeometrySnapCheckType
    {
        /// <summary>
        /// 节点
        /// </summary>
        node=0x01,
        /// <summary>
        /// 主体
        /// </summary>
        body=0x02,
        /// <summary>
        /// 顶点
        /// </summary>
        vertex=0x04
    }
}

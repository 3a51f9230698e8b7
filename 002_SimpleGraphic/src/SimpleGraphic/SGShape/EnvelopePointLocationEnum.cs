namespace SimpleGraphic.SGShape
{
    /// <summary>
    /// 外包矩形角点位置
    /// </summary>
    public enum EnvelopePointLocationEnum
    {
        /// <summary>
        /// 左-上
        /// </summary>
        envelopeLeftTop = 0,
        /// <summary>
        /// 中-上
        /// </summary>
        envelopeMiddleTop = 1,
        /// <summary>
        /// 右-上
        /// </summary>
        envelopeRightTop = 2,
        /// <summary>
        /// 右-中
        /// </summary>
        envelopeRightMiddle = 3,
        /// <summary>
        /// 右-下
        /// </summary>
        envelopeRightBottom = 4,
        /// <summary>
        /// 中-下
        /// </summary>
        envelopeMiddleBottom = 5,
        /// <summary>
        /// 左-下角
        /// </summary>
        envelopeLeftBottom = 6,
        /// <summary>
        /// 左-中
        /// </summary>
        envelopeLeftMiddle = 7,
        /// <summary>
        /// 中
        /// </summary>
        envelopeCenter = 8
    }
}

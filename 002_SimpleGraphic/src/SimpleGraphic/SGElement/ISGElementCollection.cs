#region 图元集合

using System;
using System.Xml;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGShape;
using System.Drawing.Drawing2D;


namespace SimpleGraphic.SGElement
{
    #region 图元集合
    /// <summary>
    /// 图元集合
    /// </summary>
    public interface ISGElementCollection : ISGClone
    {
        #region 接口实现
        #region 清空集合 Clear

        /// <summary>
        /// 清空集合
        /// </summary>
        bool Clear();
        #endregion

        #region 移除 Remove

        /// <summary>
        /// 移除
        /// </summary>
        /// <returns>bool</returns>
        bool Remove(ISGElement element);

        /// <summary>
        /// 把选择集合中的图形移除从当前集合中移除
        /// </summary>
        bool Remove(ISGElementCollection select);

        /// <summary>
        /// 移除
        /// </summary>
        bool Remove(int index);
        #endregion
        #region 添加添加图元 Add

        /// <summary>
        /// 添加图元
        /// </summary>
        bool Add(int beforeElement, ISGElement element);

        /// <summary>
        /// 将元素集合中的数据添加到当前元素集合中
        /// </summary>
        bool Add(int beforeElement, ISGElementCollection select);

        #endregion
        #region 取得指定索引图元 this[int index]
        /// <summary>
        /// 取得指定索引图元
        /// </summary>
        ISGElement this[int Index] { get; set; }

        /// <summary>
        /// 取得指定索据图元
        /// </summary>
        ISGElement this[string uid] { get; set; }

        #endregion
        #region 图元数 Count

        /// <summary>
        /// 图元数
        /// </summary>
        int Count { get; }
        #endregion



        #endregion

        #region IndexOf 检查指定元素位置 Index

        /// <summary>
        /// 检查指定元素位置
        /// </summary>
        int IndexOf(ISGElement element);

        #endregion

        #region 转换为XML文本 ToXml

        /// <summary>
        /// 转换为XML文本
        /// </summary>
        string ToXml();

        #endregion

        #region 从XML文件中读取 LoadFromXml
        /// <summary>
        /// 从XML文件中读取
        /// </summary>
        bool LoadFromXml(XmlNodeList elementNodes);
        #endregion

        #region  外包矩形 Envelope

        /// <summary>
        /// 外包矩形
        /// </summary>
        ISGEnvelope Envelope { get; }

        #endregion

        #region 修改图元的空间数据 ModifyEnvelope
        /// <summary>
        /// 修改图元的空间数据
        /// </summary>
        void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv);

        #endregion

        #region 移动图元位置 Move
        /// <summary>
        /// 在集合内移动图元位置
        /// </summary>
        void Move(ISGElement element, int newIndex);
        #endregion

        #region 设置选中状态 Select
        /// <summary>
        /// 设置选中状态
        /// </summary>
        void Select(ISGElement element, bool selected);

        /// <summary>
        /// 设置选中状态
        /// </summary>
        void Select(int index, bool selected);
        #endregion

        #region 是否包含图元 Contains
        /// <summary>
        /// 是否包含图元
        /// </summary>
        bool Contains(ISGElement element);
        #endregion
    }
    #endregion

}
#endregion

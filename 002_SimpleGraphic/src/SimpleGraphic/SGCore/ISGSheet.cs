/*
 * Describes one sheet of a drawing. A sheet owns the Elements collection and a CurrentElements
 * collection, draws single elements, and refreshes everything or only an envelope through an
 * ISGDisplay. It also exposes the selection via SelectContainer. Undo and redo come from
 * ISGOperator, grouping from ISGGroupOperator, and SVG output from the sheet SVG interface.
 * Content changes go through InsertElement, ModifyElement and DeleteElement, each taking a single
 * element or a collection; the rectangle tool, for one, passes a one-item collection to
 * InsertElement. SGControl binds the sheet to its control, and CanUndoRedo is read-only here,
 * though the control lets it be set.
 */
#region 图层类接口

using System;
using System.Xml;

using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;



namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// 图层类接口
    /// </summary>
    public interface ISGSheet : ISGOperator, ISGGroupOperator, ISGSelector,
        SGSVGSurport.ISGSVGSheetSurport
    {
        #region  方法
        #region 绘制 Draw

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="element"></param>
        /// <param name="display"></param>
        void Draw(ISGElement element, ISGDisplay display);

        #endregion
        #region 刷新 Refresh
        /// <summary>
		/// 刷新
		/// </summary>
		void Refresh (ISGDisplay display);
        #endregion
        #region 刷新 Refresh

        /// <summary>
		/// 刷新
		/// </summary>
		void Refresh (ISGEnvelope envelope, ISGDisplay display);

        #endregion
        #region 数据范围 Extent

        /// <summary>
		/// 数据范围
		/// </summary>
        ISGEnvelope Extent { get;  set;}


        #endregion
        #region 选择全部图元 SelectAllElements
        /// <summary>
		/// 选择全部图元
		/// </summary>
		void SelectAllElements();

        #endregion
        #region 选择辅助性图元 SelectConvertElements
        /// <summary>
		/// 选择辅助性图元
		/// </summary>
		void SelectConvertElements();

        #endregion
        #region 查询图元,将符合条件的添加到图元集合 SearchElement


        /// <summary>
        /// 查询图元,将符合条件的添加到图元集合
        /// </summary>
        ISGElementCollection SearchElement(bool recycle, ISGGeometry shape, string propertyName, string value);

        /// <summary>
        /// 查询图元,将符合条件的添加到图元集合
        /// </summary>
        ISGElementCollection SearchElement(bool recycle, ISGElementCollection selection, ISGGeometry shape, string propertyName, string value);

        #endregion
        #region 根据类型创建图元 CreateElement
        /// <summary>
        /// 根据类型创建图元
        /// </summary>
        ISGElement CreateElement(SGElementTypeEnum type);
        #endregion

        #endregion
        #region 属性
        #region 图元集合 Elements
        /// <summary>
		/// 图元集合
		/// </summary>
        ISGElementCollection Elements { get;}
        #endregion
        #region 当前图元集合 CurrentElements
        /// <summary>
		/// 当前图元集合
		/// </summary>
        ISGElementCollection CurrentElements { get;}
        #endregion
        #region 从XMLNode中读取 LoadSheetFromXmlNode
        /// <summary>
        /// 从XMLNode中读取
        /// </summary>
        bool LoadSheetFromXmlNode(XmlNode xmlNode);
        #endregion

        #region 从XML文件中读取Element信息 LoadElementsFromXml
        /// <summary>
		/// 从XML文件中读取Element信息
		/// </summary>
		bool LoadElementsFromXml(string fileName, int sheetIndex);
        /// <summary>
        /// Same file load as the overload above, but the sheet is picked by its name instead of by
        /// its position. Both overloads take the file name first, so only the type of the second
        /// argument chooses between them. A sheet whose name looks like a number must still be
        /// passed as a string to reach this overload. LoadSheetFromXmlNode is the variant for a
        /// node that has already been parsed.
        /// </summary>
        bool LoadElementsFromXml(string fileName, string sheetName);
        #endregion
        #region 图层名 Name
        /// <summary>
        /// 图层名
        /// </summary>
        string Name { get; set; }
        #endregion

        #region 插入图元 InsertElement
        /// <summary>
        /// 插入图元
        /// </summary>
        void InsertElement(ISGElementCollection elements);
        #endregion
        #region 修改图元 ModifyElement
        /// <summary>
        /// 修改图元
        /// </summary>
        void ModifyElement(ISGElementCollection afterElements);

        #endregion
        #region 删除图元 DeleteElement
        /// <summary>
        /// 删除图元
        /// </summary>
        void DeleteElement(ISGElementCollection elements);
        #endregion
        #region 删除图元 DeleteElement
        /// <summary>
        /// 删除图元
        /// </summary>
        void DeleteElement(ISGElement element);
        #endregion

        #region 插入图元 InsertElement
        /// <summary>
        /// 插入图元
        /// </summary>
        void InsertElement(ISGElement element);

        #endregion
        #region 修改图元 ModifyElement
        /// <summary>
        /// 修改图元
        /// </summary>
        void ModifyElement(ISGElement afterElement);
        #endregion
        #region 数据范围 DataExtent
        /// <summary>
        /// 数据范围
        /// </summary>
        ISGEnvelope DataExtent { get;}
        #endregion

        #region 绑定的控件实例 SGControl
        /// <summary>
        /// 绑定的控件实例
        /// </summary>
        ISGControl SGControl { get; set; }
        #endregion
        #region 转换为XML文本 ToXml
        /// <summary>
        /// 转换为XML文本
        /// </summary>
        /// <returns>String</returns>
        string ToXml();

        #endregion
        #region 可以撤消恢复 CanUndoRedo
        /// <summary>
        /// 可以撤消恢复
        /// </summary>
        bool CanUndoRedo { get; }	
        #endregion
        #endregion
    }
}

#endregion

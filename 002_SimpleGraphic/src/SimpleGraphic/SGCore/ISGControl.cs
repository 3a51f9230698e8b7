#region 控件及控件操作接口

using System.Drawing;

using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using System.Collections.Generic;

namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// 控件接口
    /// </summary>
    public interface ISGControl : ISGOperator, ISGEvent
    {
        #region 文件名 FileName

        /// <summary>
        /// 文件名
        /// </summary>
        string FileName { get; set; }

        #endregion

       

        #region 活动页 ActiveSheet
        
        /// <summary>
        /// 活动页
        /// </summary>
        ISGSheet ActiveSheet { get; set; }

        #endregion

        #region 页列表 SheetList
        /// <summary>
        /// 页列表
        /// </summary>
        List<ISGSheet> SheetList { get; set; }

        #endregion



        #region 从XML节点中读 LoadGraphic
        /// <summary>
        /// 从XML节点中读
        /// </summary>
        bool LoadGraphic(string fileName);

        #endregion

        #region 写入图形数据文件 SaveGraphic
        /// <summary>
        /// 写入图形数据文件
        /// </summary>
        bool SaveGraphic(string fileName);
        #endregion

        #region 转换为XML文本 ToXml

        /// <summary>
        /// 转换为XML文本
        /// </summary>
        string ToXml();
       
        #endregion

        #region 刷新控件或区域 Refresh

        /// <summary>
        /// 刷新整个控件
        /// </summary>
        void RefreshControl();

        /// <summary>
        /// 刷新矩形区域
        /// </summary>
        void RefreshGraphic(ISGDisplay display);


        #endregion

        #region 显示画笔 Display
        /// <summary>
        /// 显示画笔
        /// </summary>
        ISGDisplay Display { get; set; }
        #endregion

        #region 反馈图元集合 FeedBackElements

        /// <summary>
        /// 反馈图元集合
        /// </summary>
        ISGElementCollection FeedBackElements { get; set; }

        /// <summary>
        /// 用户反馈图元集合
        /// </summary>
        ISGElementCollection UserFeedBackElements { get; set; }
        #endregion

        #region 数据范围 Extent
        /// <summary>
        /// 数据范围
        /// </summary>
        ISGEnvelope Extent { get; set; }

        #endregion

        #region 让图元进入编辑状态 SetEdit

        /// <summary>
        /// 让图元进入编辑状态
        /// </summary>
        void SetEdit(ISGElement element);

        #endregion

        #region 选择元素进行组合 SelectElementsToGroupElement
        /// <summary>
        /// 选择元素进行组合
        /// </summary>
        ISGGroupElement SelectElementsToGroupElement();

        #endregion
        #region 选择组合元素进行分解 SelectGroupElementToElements
        /// <summary>
        ///  选择组合元素进行分解
        /// </summary>
        ISGElementCollection SelectGroupElementToElements();

        #endregion



        #region 投影部分
        #region 客户区的大小 ClientRect

        /// <summary>
        /// 客户区的大小
        /// </summary>
        Rectangle ClientRect { get; }
        #endregion

        #region 显示网格 ShowGrid

        /// <summary>
        /// 显示网格
        /// </summary>
        bool ShowGrid { get; set; }
        #endregion

        #region 网格颜色 GridColor
        /// <summary>
        /// 网格颜色
        /// </summary>
        ISGRGBColor GridColor { get; set; }

        #endregion

        #region 网格距离 GridDistance
        /// <summary>
        /// 网格距离
        /// </summary>
        int GridDistance { get; set; }

        #endregion

        #region 网格大小 GridSize
        /// <summary>
        /// 网格大小
        /// </summary>
        int GridSize { get; set; }

        #endregion

        #region 捕捉网格 SnapGrid

        /// <summary>
        /// 捕捉网格
        /// </summary>
        bool SnapGrid { get; set; }
        #endregion

        #region 捕捉距离 SnapDistance
        /// <summary>
        /// 捕捉距离
        /// </summary>
        int SnapDistance { get; set; }
        #endregion

        #region 取得客户层级的经过捕捉的网格点坐标 SnapGridPoint
        /// <summary>
        /// 取得客户层级的经过捕捉的网格点坐标
        /// </summary>
        Point SnapGridPoint(int x, int y);
        #endregion

        #region 显示坐标系 ShowAxes

        /// <summary>
        ///  显示坐标系
        /// </summary>
        bool ShowAxes { get; set; }

        #endregion

        #region 显示标尺 ShowScale

        /// <summary>
        /// 显示标尺
        /// </summary>
        bool ShowScale { get; set; }

        #endregion
        #endregion

        #region 图元显示部分
        #region 默认颜色 DefaultColor

        /// <summary>
        /// 默认颜色
        /// </summary>
        ISGRGBColor DefaultColor { get; set; }

        #endregion

        #region 默认填充颜色 DefaultFillColor
        /// <summary>
        /// 默认填充颜色
        /// </summary>
        ISGRGBColor DefaultFillColor { get; set; }
        #endregion

        #region 默认线宽 DefaultLineWidth
        /// <summary>
        /// 默认线宽
        /// </summary>
        float DefaultLineWidth { get; set; }
        #endregion

        #region 默认虚线样式 DefaultDashStyle
        /// <summary>
        /// 默认虚线样式
        /// </summary>
        System.Drawing.Drawing2D.DashStyle DefaultDashStyle { get; set; }

        #endregion

        #region 让图元集合进入编辑状态 SetElementEnvelopeEdit

        /// <summary>
        /// 让图元集合进入编辑状态
        /// </summary>
        void SetElementEnvelopeEdit(ISGElementCollection elements);
        #endregion

        #endregion

        #region 操作
        #region 复制 Copy

        /// <summary>
        /// 复制
        /// </summary>
        void Copy();

        #endregion

        #region 剪切 Cut

        /// <summary>
        /// 剪切
        /// </summary>
        void Cut();

        #endregion

        #region 粘贴 Paste
        /// <summary>
        /// 粘贴
        /// </summary>
        void Paste();

        #endregion

        #region 旋转选中图元 RotateLeft
        /// <summary>
        /// 旋转选中图元
        /// </summary>
        void RotateLeft(double angle);
        #endregion

        #region 旋转选中图元 RotateRight

        /// <summary>
        /// 旋转选中图元
        /// </summary>
        void RotateRight(double angle);
        #endregion

        #region 全图 全图

        /// <summary>
        /// 全图
        /// </summary>
        void ZoomFullMap();

        #endregion
        #endregion

        #region 文本
        #region 默认字体 DefaultFont

        /// <summary>
        /// 默认字体
        /// </summary>
        ISGFont DefaultFont { get; set; }

        #endregion

        #region 默认文本颜色	DefaultFontColor

        /// <summary>
        /// 默认文本颜色
        /// </summary>
        ISGRGBColor DefaultFontColor { get; set; }
        #endregion
        #endregion

        #region 排列功能
        /// <summary>
        /// 以X左对齐
        /// </summary>
        void AlignXLeft(ISGElementCollection elements);
        /// <summary>
        /// 以X右对齐
        /// </summary>
        void AlignXRight(ISGElementCollection elements);
        /// <summary>
        /// 以X中对齐
        /// </summary>
        void AlignXMiddle(ISGElementCollection elements);
        /// <summary>
        /// 以Y上对齐
        /// </summary>
        void AlignYTop(ISGElementCollection elements);
        /// <summary>
        /// 以Y下对齐
        /// </summary>
        void AlignYBottom(ISGElementCollection elements);
        /// <summary>
        /// 以Y中对齐
        /// </summary>
        void AlignYMiddle(ISGElementCollection elements);
        #endregion
        #region 对齐功能

        #region 上移
        /// <summary>
        /// 上移
        /// </summary>
        void MoveUp();
        #endregion
        #region 下移
        /// <summary>
        /// 下移
        /// </summary>
        void MoveDown();
        #endregion
        #region 置顶
        /// <summary>
        /// 置顶
        /// </summary>
        void MoveTop();
        #endregion
        #region 置底
        /// <summary>
        /// 置底
        /// </summary>
        void MoveBottom();
        #endregion
        #endregion
        #region 输出功能

        #region 输出到图片
        /// <summary>
        /// 输出到图片
        /// </summary>
        Image Export(int width, int height);
        #endregion 

        #region 导出到SVG文件
        /// <summary>
        /// 导出到SVG文件
        /// </summary>
        bool ExportSVG(string fileName, Rectangle rect, ISGEnvelope env);
        #endregion
        #endregion

        #region 辅助功能


        #region 以热连接方式显示文本
        /// <summary>
        ///  以热连接方式显示文本
        /// </summary>
        void DrawTextHot(string text, string uid, bool isShow);
        #endregion

        #region 重绘所有图元(更改时使用)
        /// <summary>
        /// 重绘所有图元(更改时使用)
        /// </summary>
        void Refresh();
        #endregion

        #endregion

        #region 数据范围DataExtent
        /// <summary>
        /// 数据范围
        /// </summary>
        ISGEnvelope DataExtent{get;}
        #endregion

        #region 选择隐藏的图元 CanSelectUnvisible

        /// <summary>
        /// 选择隐藏的图元
        /// </summary>
        bool CanSelectUnvisible { get; set; }
        #endregion

        #region 支持选择锁定的图元  CanSelectLocked

        /// <summary>
        ///  支持选择锁定的图元
        /// </summary>
        bool CanSelectLocked { get; set; }
        #endregion
        #region 可以撤消恢复 CanUndoRedo

        /// <summary>
        /// 可以撤消恢复
        /// </summary>
        bool CanUndoRedo { get; set; }
        #endregion
    }
}

#endregion

/*
 * Lets the user draw a circle by pressing at the center and dragging out the radius. A press
 * creates a circle element with the control's default colors, centers its geometry on the snap
 * point, adds it to the control's FeedBackElements and repaints. Each move sets the radius to the
 * distance from the center to the current snap point. The release applies the final radius,
 * inserts the element into the active sheet and removes the preview. Move and up return early
 * unless a press has created the circle preview, and the keyboard and double-click handlers do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;
using SimpleGraphic.Base;

namespace SimpleGraphic.SGOperate
{
    /// <summary>
    /// 绘制圆类
    /// </summary>
    public class SGDrawCircle : ISGOperate
    {
        /// <summary>
        /// Controller that supplies the default colors, the feedback list, the active sheet and
        /// repainting.
        /// </summary>
        private ISGControl _sgControl;                      //绘制控制器
        /// <summary>
        /// Circle preview; it is set only between a mouse press and the matching release.
        /// </summary>
        private ISGElement m_FeedBackElement = null;        //回馈图像实体
        /// <summary>
        /// Press point, which is also the circle's center.
        /// </summary>
        private ISGPoint m_startPoint = null;               //起点 
        private ISGElementCollection m_tempElements = new SGElementCollection();     //绘制的临时图形
        private Cursor _cursor = Cursors.Cross;     //光标
        private SGOperation _operType;
        #region 构造函数
        /// <summary>
        /// 构造一新的SGDrawCircle类的新实例
        /// </summary>
        public SGDrawCircle(ISGControl control, SGOperation operType)
        {
            _sgControl = control;
            _operType = operType;
        }
        #endregion
        #region 属性
        /// <summary>
        /// 控制器
        /// </summary>
        public ISGControl SGControl
        {
            get
            {
                return _sgControl;
            }
            set
            {
                this._sgControl = value;
            }
        }
        #endregion
        #region ISGOperate
        /// <summary>
        /// 用户鼠标按下事件
        /// </summary>
        /// <param name="sender">鼠标按下父控件</param>
        /// <param name="e">鼠标事件参数</param>
        /// <param name="snapPoint">指定的当前鼠标下的实体图形的节点</param>
        public void OnMouseDown(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            // A press while an earlier preview is still pending removes that preview, so only one
            // circle preview is drawn at a time.
            if (m_FeedBackElement != null)
                _sgControl.FeedBackElements.Remove(m_FeedBackElement);
            m_FeedBackElement = new SGCircleElement();
            m_FeedBackElement.ElementColor = _sgControl.DefaultColor;
            (m_FeedBackElement as ISGCircleElement).FillColor = _sgControl.DefaultFillColor;
            // The geometry is built separately and attached to the element only after its center
            // is set.
            ISGCircle cs = new SGCircle();
            _sgControl.FeedBackElements.Add(-1, m_FeedBackElement);
            m_FeedBackElement.ElementColor = _sgControl.DefaultColor;
            cs.Center = snapPoint;
            m_startPoint = snapPoint;
            m_FeedBackElement.Geometry = cs;
            // Repaints right away so the new preview shows before any move.
            _sgControl.Refresh();
        }
        /// <summary>
        /// 用户鼠标移动事件
        /// </summary>
        /// <param name="sender">鼠标按下父控件</param>
        /// <param name="e">鼠标事件参数</param>
        /// <param name="snapPoint">指定的当前鼠标下的实体图形的节点</param>
        public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            // The element-type check guards the cast to ISGCircle on the next line.
            if (m_FeedBackElement == null || m_FeedBackElement.Type != SGElementTypeEnum.elementCircleType)
                return;
            ISGCircle cs = (ISGCircle)m_FeedBackElement.Geometry;
            // The radius is recomputed from the fixed center on every move, so the circle grows or
            // shrinks as the pointer moves away from or toward the press point.
            cs.Radius = SGGeometryMath.CalTwoPointDistance(cs.Center, snapPoint);
            _sgControl.Refresh();
        }

        /// <summary>
        /// 用户鼠标弹起事件
        /// </summary>
        /// <param name="sender">鼠标按下父控件</param>
        /// <param name="e">鼠标事件参数</param>
        /// <param name="snapPoint">指定的当前鼠标下的实体图形的节点</param>
        public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (m_FeedBackElement == null || m_FeedBackElement.Type != SGElementTypeEnum.elementCircleType)
                return;
            ISGCircle cs = (ISGCircle)m_FeedBackElement.Geometry;
            // The final radius comes from the release point, not the last move point.
            cs.Radius = SGGeometryMath.CalTwoPointDistance(cs.Center, snapPoint);
            // Unlike the arc-rectangle tool, the element is passed to InsertElement directly
            // rather than wrapped in a collection.
            _sgControl.ActiveSheet.InsertElement(m_FeedBackElement);//写入到实体库中
            // Taken off the feedback list once stored in the sheet, and the state is reset for the
            // next press.
            _sgControl.FeedBackElements.Remove(m_FeedBackElement);
            m_FeedBackElement = null;
            m_startPoint = null;
            _sgControl.Refresh();
        }
        /// <summary>
        /// 用户鼠标双击事件
        /// </summary>
        /// <param name="sender">鼠标按下父控件</param>
        /// <param name="e">鼠标事件参数</param>
        /// <param name="snapPoint">指定的当前鼠标下的实体图形的节点</param>
        public void OnMouseDoubleClick(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {

        }
        /// <summary>
        /// 用户键盘敲击事件
        /// </summary>
        /// <param name="sender">键盘按钮父控件</param>
        /// <param name="e">键盘事件参数</param>
        public void OnKeyPress(object sender, KeyPressEventArgs e)
        {

        }
        /// <summary>
        /// 用户键盘键弹起事件
        /// </summary>
        /// <param name="sender">键盘按钮父控件</param>
        /// <param name="e">键盘事件参数</param>
        public void OnKeyUp(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// 用户键盘键按下事件
        /// </summary>
        /// <param name="sender">键盘按钮父控件</param>
        /// <param name="e">键盘事件参数</param>
        public void OnKeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// 用户按键字符发送事件
        /// </summary>
        /// <param name="sender">键盘按钮父控件</param>
        /// <param name="e">键盘按钮发送的字符</param>
        public void OnReceaveText(object sender, SGReceaveCharEventArgs e)
        {
        }

        #endregion
        #region 属性
        /// <summary>
        /// 光标
        /// </summary>
        public Cursor Cursor
        {
            get
            {
                return _cursor;
            }
            set
            {
                _cursor = value;
            }
        }
        /// <summary>
        /// 操作类型
        /// </summary>
        public SGOperation OperType
        {
            get
            {
                return _operType;
            }
        }
        #endregion
        #region IDisposable 成员
        /// <summary>
        /// 释放所有的本类资源
        /// </summary>
        public void Dispose()
        {
            // Drops references only; the controller is released but not disposed.
            m_FeedBackElement = null;	//松开对象资源
            m_startPoint = null;
            if (m_tempElements != null)  //释放临时图形对象所有资源
            {
                m_tempElements.Clear();
                m_tempElements = null;
            }
            _sgControl = null;
        }
        #endregion
    }
}

/*
 * Edits the nodes of the element currently selected on the active sheet. InitEditElement reloads
 * the selection into m_tempElements and puts the control into edit mode for the first element. It
 * runs on construction, on every press and after every change, so the edited element follows the
 * sheet's current selection. A left press that snaps onto one of the feedback elements starts a
 * drag: moves shift that element's geometry by the pointer delta, and the release commits the
 * change through ModifyElement. A right press builds a context menu to add a node on the outline
 * or delete the snapped node; its click handlers change the point collection and commit it the
 * same way. With no drag in progress, moves only set the cursor to show what lies under the
 * pointer.
 */
using System;
using System.Windows.Forms;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;

using SimpleGraphic.SGUtil;
using SimpleGraphic.Base;

namespace SimpleGraphic.SGOperate
{
    /// <summary>
    /// 编辑图形实体
    /// </summary>
    public class SGEditSelectElement : ISGOperate
	{
        private ISGControl _sgControl;                      //绘制控制器
        private ISGElement m_FeedBackElement = null;        //回馈图像实体
        /// <summary>
        /// Last pointer position used for drag deltas; it is moved forward after each move, so each
        /// shift is incremental.
        /// </summary>
        private ISGPoint m_startPoint = null;               //实体主体图形对象
        /// <summary>
        /// Latest pointer position; the menu handlers use it as the clicked location.
        /// </summary>
        private ISGPoint m_endPoint = null;                 //当前的点
        /// <summary>
        /// True only while a left drag of a snapped feedback element is in progress. OnMouseDown
        /// sets it, and it is cleared on release or when a right press turns the hit into a delete
        /// offer.
        /// </summary>
        private bool m_startDraw;                           //标志是从在实体编辑状态下按下鼠标
        /// <summary>
        /// Holds the selected element loaded by InitEditElement; only index 0 is ever edited.
        /// </summary>
        private ISGElementCollection m_tempElements = new SGElementCollection();     //绘制的临时图形
        /// <summary>
        /// A single menu reused across presses; its items are cleared and rebuilt on each right
        /// press.
        /// </summary>
        private ContextMenuStrip menuStrip = new ContextMenuStrip();      //弹出菜单
        private Cursor _cursor = Cursors.Cross;     //光标
        private SGOperation _operType;
		#region 构造函数
		/// <summary>
        /// 构造一新的SGEditSelectElement类的新实例
		/// </summary>
        public SGEditSelectElement(ISGControl control, SGOperation operType)
        {
            _sgControl = control;
            _operType = operType;
            InitEditElement();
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
        #region 编辑状态
        /// <summary>
        /// 初始化编辑状态
        /// </summary>
        private void InitEditElement()
        {
            // Cleared first so no stale element remains. SetEdit runs only when the selection
            // added at least one element.
            m_tempElements.Clear();
            m_tempElements.Add(-1, _sgControl.ActiveSheet.SelectContainer);
            if (m_tempElements.Count > 0)
                _sgControl.SetEdit(m_tempElements[0]);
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
            // Reloads before every press so the edit applies to the current selection, including
            // changes made since the last press.
            InitEditElement();//初始化编辑状态
            m_startDraw = false;//未开始绘制状态
            if (m_tempElements.Count == 0)
                return;
            // Only geometries that are point collections have nodes to edit; any other geometry
            // ends the press here.
            if (!(m_tempElements[0].Geometry is ISGPointCollection))
                return;
            m_startPoint = snapPoint;
            // The count is taken before m_tempElements is appended, so the snap loop tests only
            // the feedback elements that existed before this press.
            int iCount = _sgControl.FeedBackElements.Count;
            _sgControl.FeedBackElements.Add(-1, m_tempElements);
            for (int i = 0; i < iCount; i++)
            {
                // The first feedback element whose geometry snaps within MIN_DISTANCE becomes the
                // one dragged; later matches are ignored.
                if (_sgControl.FeedBackElements[i].Geometry.SnapTest(m_startPoint, SGConstData.MIN_DISTANCE, 6) != null)
                {
                    m_startDraw = true;
                    m_startPoint = snapPoint;
                    m_FeedBackElement = _sgControl.FeedBackElements[i];
                    break;
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                if (menuStrip == null)
                    menuStrip = new ContextMenuStrip();
                menuStrip.Items.Clear();
                ToolStripItem item = null;
                // The click point's envelope is grown by MIN_DISTANCE on each side, so clicks
                // within that tolerance of the outline count as hits.
                ISGEnvelope evn = snapPoint.Envelope;
                evn.Expand(SGConstData.MIN_DISTANCE, SGConstData.MIN_DISTANCE, false);
                // Adding a node is offered only when the click is near the selected geometry.
                if (evn.IsIntersect(m_tempElements[0].Geometry))
                {
                    item = menuStrip.Items.Add("增加节点");
                    item.Click += new EventHandler(SGEditGraphicAddNodeClick);
                    m_startPoint = snapPoint;
                    m_endPoint = snapPoint;
                }
                // Deleting is offered when the press snapped a feedback element. Clearing
                // m_startDraw here stops the following move and release from dragging it.
                if (m_startDraw)
                {
                    item = menuStrip.Items.Add("删除节点");
                    item.Click += new EventHandler(SGEditGraphicDeleteNodeClick);
                    m_startPoint = snapPoint;
                    m_endPoint = snapPoint;
                    m_startDraw = false;
                }
                // The menu appears only when at least one item was added; it is placed at the
                // click in the sender's coordinates, so the sender must be a Control.
                if (menuStrip.Items.Count > 0)
                    menuStrip.Show((Control)sender, e.X, e.Y);
            }
        }
        /// <summary>
        /// 增加节点图形
        /// </summary>
        private void SGEditGraphicAddNodeClick(object sender, EventArgs e)
        {
            // Walks each edge (points[i-1], points[i]) as a two-point polyline and inserts the
            // clicked point at index i, between that edge's ends, on the first edge inside the
            // tolerance box. Example: with A,B,C and a click near B–C, i=1 (A–B) misses and i=2
            // hits, giving A,B,P,C.
            ISGPointCollection points = m_tempElements[0].Geometry as ISGPointCollection;
            ISGEnvelope evn = m_endPoint.Envelope;
            evn.Expand(SGConstData.MIN_DISTANCE, SGConstData.MIN_DISTANCE, false);
            // One polyline is reused for every edge; it is cleared and refilled on each pass.
            ISGPolyline poly = new SGPolyline();
            ISGPointCollection pointSegment = poly as ISGPointCollection;
            for (int i = 1; i < points.Count; i++)
            {
                pointSegment.Clear();
                pointSegment.AddPoint(-1, points[i - 1]);
                pointSegment.AddPoint(-1, points[i]);
                if (evn.IsIntersect(poly))
                {
                    points.AddPoint(i, m_endPoint);
                    break;
                }
            }
            // The sheet is updated even when no edge was hit; the edit state is then reloaded so
            // the feedback shows the new node set.
            _sgControl.ActiveSheet.ModifyElement(m_tempElements[0]);
            InitEditElement();
            m_startPoint = null;
            m_endPoint = null;
            _sgControl.Refresh();
        }
        /// <summary>
        ///删除节点图形
        /// </summary>
        private void SGEditGraphicDeleteNodeClick(object sender, EventArgs e)
        {
            ISGPointCollection points = (ISGPointCollection)m_tempElements[0].Geometry;
            ISGEnvelope evn = m_endPoint.Envelope;
            evn.Expand(SGConstData.MIN_DISTANCE, SGConstData.MIN_DISTANCE, false);
            // With fewer than 3 points nothing is removed, so a two-point line keeps both its
            // nodes.
            if (points.Count < 3)
                return;
            for (int i = 0; i < points.Count; i++)
            {
                // Once any point lies inside the tolerance box, the point removed is the geometry
                // of the feedback element snapped in OnMouseDown, and the loop stops.
                if (evn.InEnvelope(points[i]))
                {
                    points.RemovePoint((ISGPoint)m_FeedBackElement.Geometry);
                    break;
                }
            }
            _sgControl.ActiveSheet.ModifyElement(m_tempElements[0]);
            InitEditElement();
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
            // An empty selection or a locked element gets no cursor change and no drag.
            if (m_tempElements.Count == 0 || m_tempElements[0].Locked)
                return;
            ISGPointCollection points = m_tempElements[0].Geometry as ISGPointCollection;
            if (points == null)
                return;
            // Hovering sets SizeAll over a node and NoMove2D over the outline, returning without a
            // repaint; anywhere else it sets Default and falls through to Refresh.
            if (!m_startDraw)
            {
                for (int i = 0; i < points.Count; i++)
                {
                    if (points[i].SnapTest(snapPoint, SGConstData.MIN_DISTANCE, 6) != null)
                    {
                        _cursor = Cursors.SizeAll;
                        return;
                    }
                }
                ISGEnvelope evn = snapPoint.Envelope;
                evn.Expand(SGConstData.MIN_DISTANCE, SGConstData.MIN_DISTANCE, false);
                if (evn.IsIntersect(m_tempElements[0].Geometry))
                {
                    _cursor = Cursors.NoMove2D;
                    return;
                }
                _cursor = Cursors.Default;
            }
            else
            {
                m_endPoint = snapPoint;
                // The shift is measured from the previous position, and then the start moves up:
                // going from (5,5) to (8,6) shifts by (3,1), and the next move is measured from
                // (8,6).
                m_FeedBackElement.Geometry.Move(m_endPoint.X - m_startPoint.X, m_endPoint.Y - m_startPoint.Y);
                m_startPoint = m_endPoint;
            }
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
            // A release finishes a drag only; otherwise it does nothing.
            if (!m_startDraw)
                return;
            m_endPoint = snapPoint;
            // Applies the last bit of movement between the final move and the release before
            // committing.
            m_FeedBackElement.Geometry.Move(m_endPoint.X - m_startPoint.X, m_endPoint.Y - m_startPoint.Y);
            // Commits the selected element and then resets the drag state, so the next press
            // begins a new drag.
            _sgControl.ActiveSheet.ModifyElement(m_tempElements);
            m_startDraw = false;
            m_endPoint = null;
            m_startPoint = null;
            m_FeedBackElement = null;
            InitEditElement();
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
            // Clears the control's whole feedback list; this has to come before _sgControl is set
            // to null below.
            _sgControl.FeedBackElements.Clear();
            m_FeedBackElement = null;	//松开对象资源
            m_startPoint = null;
            m_endPoint = null;
            if (m_tempElements != null)
            {
                m_tempElements.Clear();
                m_tempElements = null;
            }
            _sgControl = null;
            // The menu is a WinForms component, so it is disposed here as well as dereferenced.
            if (menuStrip != null)
            {
                menuStrip.Items.Clear();
                menuStrip.Dispose();
                menuStrip = null;
            }
        }
        #endregion
    }
}

/*
 * Lets the user reshape the bounding rectangle of the active sheet's selected elements by dragging
 * one of the feedback handles the control shows around them. The constructor takes the sheet's
 * select container and asks the control to build handles for it. Mouse down picks the handle under
 * the snap point and a partner handle from GetMaxDistanceElement. Mouse move and mouse up shift
 * that handle, union envelopes taken from both handles, and fit the selection into the result. The
 * selection and handle list are shared with the control, and Dispose clears both.
 */
using System.Windows.Forms;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGUtil;
using SimpleGraphic.Base;

namespace SimpleGraphic.SGOperate
{
    /// <summary>
    /// 修改外接矩形操作
    /// </summary>
    public class SGEditSelectElementEnvelope : ISGOperate
    {
        #region 值

        private ISGControl _sgControl;
        private ISGElement m_FeedBackElement;
        private ISGElement m_TempElement;
        private ISGPoint m_startPoint;
        private ISGPoint m_endPoint;
        private ISGElementCollection m_tempElements = null;
        /// <summary>
        /// True only between a mouse down that hit a handle and the following mouse up; it gates
        /// the move and up handlers.
        /// </summary>
        private bool m_startDraw = false;

        private Cursor _cursor = Cursors.Cross;

        private SGOperation _operType;

        #endregion

        public SGEditSelectElementEnvelope(ISGControl control, SGOperation operType)
        {
            if (m_tempElements == null)
            {
                m_tempElements = control.ActiveSheet.SelectContainer;
            }
            // Builds the handles that OnMouseDown later hit-tests through FeedBackElements.
            control.SetElementEnvelopeEdit(m_tempElements);
            _sgControl = control;
            _operType = operType;
        }

        #region ISGOperate 成员

        public ISGControl SGControl
        {
            get
            {
                return _sgControl;
            }
            set
            {
                _sgControl = value;
            }
        }

        public void OnMouseDown(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (m_tempElements == null || m_tempElements.Count == 0)
            {
                return;
            }

            // A single locked element blocks the edit for the whole selection; m_startDraw keeps
            // whatever value it had.
            for (int i = 0; i < m_tempElements.Count; i++)
            {
                if (m_tempElements[i].Locked)
                {
                    return;
                }
            }

            //确定起始点
            m_startPoint = snapPoint;

            for (int i = 0; i < _sgControl.FeedBackElements.Count; i++)
            {
                // Only a node hit within SGConstData.MIN_DISTANCE starts a drag, and the first
                // matching handle wins.
                if (_sgControl.FeedBackElements[i].Geometry.SnapTest(m_startPoint, SGConstData.MIN_DISTANCE, (int)SGSnapRelEnum.snapRelNode) != null)
                {
                    m_startDraw = true;

                    m_startPoint = snapPoint;
                    m_FeedBackElement = _sgControl.FeedBackElements[i];

                    // 获得距离最远的key点的元素
                    m_TempElement = SGElementUtil.GetMaxDistanceElement(_sgControl.FeedBackElements, m_FeedBackElement);

                    _sgControl.Refresh();

                    return;
                }
            }

            // No handle was hit, so the drag stays off and later move and up events do nothing.
            _sgControl.Refresh();
            m_startDraw = false;
        }

        public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (!m_startDraw)
                return;
            m_endPoint = snapPoint;

            // Moves the handle by the step since the previous event, then advances the start point
            // so each call adds only the new delta; e.g. start (10,10), move to (13,12) shifts by
            // (3,2), then a move to (15,12) shifts by (2,0).
            m_FeedBackElement.Geometry.Move(m_endPoint.X - m_startPoint.X,
                            m_endPoint.Y - m_startPoint.Y);
            m_startPoint = m_endPoint;

            ISGEnvelope envelope = m_FeedBackElement.Envelope.CenterAt().Envelope;
            envelope.Union(m_TempElement.Envelope.CenterAt().Envelope);
            // Maps the selection from its current envelope onto the new one, then the sheet is
            // told of the change and the handles are rebuilt around the new rectangle.
            m_tempElements.ModifyEnvelope(m_tempElements.Envelope, envelope);

            _sgControl.ActiveSheet.ModifyElement(m_tempElements);

            _sgControl.SetElementEnvelopeEdit(m_tempElements);

            _sgControl.Refresh();
        }

        public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (!m_startDraw)
                return;
            m_endPoint = snapPoint;

            // Applies the last step from the previous move position; the start point is not
            // advanced because the state is reset below.
            m_FeedBackElement.Geometry.Move(m_endPoint.X - m_startPoint.X,
                            m_endPoint.Y - m_startPoint.Y);

            ISGEnvelope envelope = m_FeedBackElement.Envelope.CenterAt().Envelope;
            envelope.Union(m_TempElement.Envelope.CenterAt().Envelope);
            m_tempElements.ModifyEnvelope(m_tempElements.Envelope, envelope);

            _sgControl.ActiveSheet.ModifyElement(m_tempElements);

            _sgControl.SetElementEnvelopeEdit(m_tempElements);

            // Ends the drag; m_TempElement stays set until the next successful mouse down or
            // Dispose.
            m_startDraw = false;
            m_endPoint = null;
            m_startPoint = null;
            m_FeedBackElement = null;
            _sgControl.Refresh();
        }

        public void OnMouseDoubleClick(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {

        }

        public void OnKeyPress(object sender, KeyPressEventArgs e)
        {
        }

        public void OnKeyUp(object sender, KeyEventArgs e)
        {
        }

        public void OnKeyDown(object sender, KeyEventArgs e)
        {
        }

        public void OnReceaveText(object sender, SGReceaveCharEventArgs e)
        {
        }

        public Cursor Cursor
        {
            get { return _cursor; }
            set { _cursor = value; }
        }

        public SGOperation OperType
        {
            get { return _operType; }
        }

        public void Dispose()
        {
            // Clears the handle list and the collection taken from the sheet's select container,
            // so both are empty after the operation ends.
            _sgControl.FeedBackElements.Clear();
            m_FeedBackElement = null;
            m_startPoint = null;
            m_endPoint = null;
            if (m_tempElements != null)
            {
                m_tempElements.Clear();
                m_tempElements = null;
            }
            _sgControl = null;
            m_TempElement = null;
        }
        #endregion
    }
}

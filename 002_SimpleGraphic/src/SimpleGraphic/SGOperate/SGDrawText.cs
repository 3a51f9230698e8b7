/*
 * Lets the user place a text element by dragging out a box. Mouse down creates a feedback text
 * element at the snap point, using the control's default font and color, and adds it to the
 * control's feedback elements. Mouse move and mouse up both take the two corner points and set the
 * element's center, width and height from them. Mouse up then inserts the element into the active
 * sheet, removes it from the feedback list and resets the drag state. The key and text handlers do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGCore;
using SimpleGraphic.Base;
using SimpleGraphic.SGUtil;

namespace SimpleGraphic.SGOperate
{
    public class SGDrawText : ISGOperate
    {
        private ISGControl _sgControl;

        /// <summary>
        /// The text element being dragged; it is non-null only between a mouse down and the
        /// matching mouse up, and move and up return early while it is null.
        /// </summary>
        private ISGElement m_FeedBackElement;
        private ISGElementCollection m_tempElements = new SGElementCollection();

        private ISGPoint m_startPoint;
        private ISGPoint m_endPoint;

        /// <summary>
        /// Holds exactly two points during a drag: index 0 is the start corner and index 1 is the
        /// current corner, both rewritten before each envelope calculation.
        /// </summary>
        private ISGPointCollection m_tempPointCollection;

        private SGOperation _operType;
        private Cursor _cursor = Cursors.Cross;

        public SGDrawText(ISGControl control, SGOperation operType)
        {
            _sgControl = control;
            _operType = operType;
        }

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
            // A drag that never received its mouse up leaves its element in the feedback list, so
            // that element is removed before a new one is made.
            if (m_FeedBackElement != null)
            {
                _sgControl.FeedBackElements.Remove(m_FeedBackElement);
            }

            m_FeedBackElement = new SGTextElement();
            ((ISGTextElement)m_FeedBackElement).Font = _sgControl.DefaultFont;
            m_FeedBackElement.ElementColor = _sgControl.DefaultFontColor;
            // Geometry starts as the bare snap point, which passes the point-type check in the
            // move and up handlers; CenterAt also yields a point, so later updates keep it
            // point-typed.
            m_FeedBackElement.Geometry = snapPoint;

            m_tempPointCollection = new SGPointCollection();
            _sgControl.FeedBackElements.Add(-1, m_FeedBackElement);

            m_startPoint = snapPoint;

            m_tempPointCollection.AddPoint(-1, m_startPoint);
            // A placeholder second point is added so that the indexer writes to slots 0 and 1 in
            // the move and up handlers have both slots to write to.
            m_tempPointCollection.AddPoint(-1, new SGPoint());

            m_FeedBackElement.Selected = true;
        }

        public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (m_FeedBackElement == null)
                return;
            if (m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPointType)
                return;

            m_endPoint = snapPoint;
            m_tempPointCollection[0] = m_startPoint;
            m_tempPointCollection[1] = m_endPoint;

            // For a drag from (10,20) to (50,80) the envelope spans 40 by 60, so the element is
            // centered at (30,50) with width 40 and height 60.
            ISGEnvelope newEnvelope = SGGeometryMath.CalEnvelope(m_tempPointCollection);
            m_FeedBackElement.Geometry = newEnvelope.CenterAt();

            ISGTextElement textElement = (ISGTextElement)m_FeedBackElement;
            textElement.Width = newEnvelope.Width;
            textElement.Height = newEnvelope.Height;

            _sgControl.Refresh();
        }

        public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (m_FeedBackElement == null)
                return;
            if (m_FeedBackElement.Geometry.Type != SGGeometryTypeEnum.geometryPointType)
                return;

            m_endPoint = snapPoint;


            // The same envelope calculation as in OnMouseMove runs again with the release point,
            // so the inserted element matches where the button was let go even if no move event
            // arrived.
            m_tempPointCollection[0] = m_startPoint;
            m_tempPointCollection[1] = m_endPoint;

            ISGEnvelope newEnvelope = SGGeometryMath.CalEnvelope(m_tempPointCollection);
            m_FeedBackElement.Geometry = newEnvelope.CenterAt();

            ISGTextElement textElement = (ISGTextElement)m_FeedBackElement;
            textElement.Width = newEnvelope.Width;
            textElement.Height = newEnvelope.Height;

            ISGElementCollection newElements = new SGElementCollection();
            newElements.Add(-1, m_FeedBackElement);

            m_tempPointCollection.Clear();

            // The element is inserted into the sheet before it is removed from the feedback list,
            // so it ends up in the sheet and not in both lists.
            _sgControl.ActiveSheet.InsertElement(newElements);

            _sgControl.FeedBackElements.Remove(m_FeedBackElement);
            m_FeedBackElement = null;
            m_startPoint = null;
            m_endPoint = null;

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
            get
            {
                return _cursor;
            }
            set
            {
                _cursor = value;
            }
        }

        public SGOperation OperType
        {
            get
            {
                return _operType;
            }
        }

        public void Dispose()
        {
            m_FeedBackElement = null;
            m_startPoint = null;
            m_endPoint = null;
            if (m_tempElements != null)
            {
                m_tempElements.Clear();
                m_tempElements = null;
            }
            if (m_tempPointCollection != null)
            {
                m_tempPointCollection.Clear();
                m_tempPointCollection = null;
            }

            // After this the handlers would dereference a null control, so none of them may be
            // called on a disposed instance.
            _sgControl = null;
        }
    }
}

/*
 * Drags the active sheet's selected elements with the mouse. On mouse down it captures the
 * selection, copies it into the control's feedback elements, and starts a drag only if the snapped
 * point lies near a selected element. Each mouse move then shifts the selected geometries by the
 * step since the last point. Mouse up applies the final step, reports the change through
 * ModifyElement and resets the drag state. Before a drag starts, mouse move only switches the
 * cursor between the move cursor and the default one.
 */
#region using

using System;
using System.Windows.Forms ;

using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGCore ;
using SimpleGraphic.Base ;
using SimpleGraphic.SGUtil;

#endregion 

namespace  SimpleGraphic.SGOperate
{
	/// <summary>
    /// 移动选中目标
    /// </summary>
    public class SGMoveSelectElement: ISGOperate, IDisposable 
	{

        #region Fields
		
		private ISGControl _sgControl;		
		
		private ISGPoint m_startPoint = null;
		private ISGPoint m_endPoint = null;

		/// <summary>
		/// The sheet's selection. It is captured on mouse down, or on the first move or up if no
		/// down came first.
		/// </summary>
		private ISGElementCollection m_tempElements = null;

		/// <summary>
		/// True only between a mouse down near a selected element and the next mouse up.
		/// </summary>
		private bool m_startDraw = false;

        private Cursor _cursor = Cursors.SizeAll;
        private SGOperation _operType;

        #endregion 

        #region Constructor

		public SGMoveSelectElement( ISGControl control,SGOperation operType)
        {
            _sgControl = control;
            _operType = operType;
        }
        #endregion 
		#region ISGOperate 成员

		public ISGControl SGControl
		{
			get
			{
				return _sgControl ;
			}
			set
			{
				_sgControl = value;
			}
		}


		#region Event Functions
		public void OnMouseDown(object sender, MouseEventArgs e, ISGPoint snapPoint)
		{
            m_tempElements = _sgControl.ActiveSheet.SelectContainer;

            // A single locked element blocks the whole move. Returning here leaves m_startDraw
            // unchanged, which is false after any completed drag.
            for (int i = 0; i < m_tempElements.Count; i++)
            {
				if ( m_tempElements[i].Locked )
					return ;
            }

			m_startPoint = snapPoint;
			
			//放到反馈图元集
			_sgControl.FeedBackElements.Clear() ;
			// Replaces any earlier feedback with the current selection.
			_sgControl.FeedBackElements.Add( -1,m_tempElements );


			//判断鼠标点是否在选中的图元内

			ISGEnvelope env = snapPoint.Envelope;
			// Grows the point's envelope by MIN_DISTANCE so that a press just outside an element's
			// outline still grabs it.
			env.Expand(SGConstData.MIN_DISTANCE ,SGConstData.MIN_DISTANCE,false );

			for (int i = 0; i < m_tempElements.Count; i++)
			{
				if ( m_tempElements[i ].IsIntersect(env ) )
				{
					m_startDraw = true;					
					return ;					
				}
			}
			m_startDraw = false ;
			
			return ;
			
		}
		
		public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
		{
            if (m_tempElements == null)
                m_tempElements = _sgControl.ActiveSheet.SelectContainer;

			//没有开始移动 则设置鼠标的状态
			if ( m_startDraw == false )
			{
				//判断鼠标点是否在选中的图元内												
				ISGEnvelope env = snapPoint.Envelope;
				env.Expand(SGConstData.MIN_DISTANCE ,SGConstData.MIN_DISTANCE,false );

				for (int i = 0; i < m_tempElements.Count; i++)
				{
					if ( m_tempElements[i ].IsIntersect(env ) )
					{
						_cursor = Cursors.SizeAll  ;
						return ;					
					}
				}
                // Outside every selected element the cursor falls back to the default arrow.
                _cursor = Cursors.Default;
				return ;
			}

			m_endPoint = snapPoint;			

			//移动元素
			for (int i = 0; i < m_tempElements.Count; i++)
			{
				// Moves by the step since the last event and then advances the start point, so the
				// steps add up. Going from (0, 0) to (3, 2) moves by (3, 2); going on to (5, 5)
				// moves by (2, 3).
				m_tempElements[i].Geometry.Move( m_endPoint.X - m_startPoint.X ,m_endPoint.Y - m_startPoint.Y );
			}
			m_startPoint = m_endPoint ;

			_sgControl.Refresh();

		}
		
		public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
		{
            if (m_tempElements == null)
                m_tempElements = _sgControl.ActiveSheet.SelectContainer;

			if ( m_startDraw == false )
				return ;

			m_endPoint = snapPoint ;

			for (int i = 0; i < m_tempElements.Count; i++)
			{
				m_tempElements[i].Geometry.Move( m_endPoint.X - m_startPoint.X ,m_endPoint.Y - m_startPoint.Y );
			}
			
            // Reports the moved elements to the sheet once, at the end of the drag, not on every
            // step.
            _sgControl.ActiveSheet.ModifyElement(m_tempElements);			
            			
			//清除临时信息
			m_startDraw = false ;
			m_endPoint = null ;
			m_startPoint = null ;

			// Removes the drag feedback before the final refresh.
			_sgControl.FeedBackElements.Clear();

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


        #endregion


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

		#endregion

		#region IDisposable 成员

		public void Dispose()
		{
			m_startPoint = null;
			m_endPoint = null ;

			if ( m_tempElements  != null )
			{
				m_tempElements.Clear();
				m_tempElements = null ;		
			}

			_sgControl = null;		
		}
		#endregion
	}
}

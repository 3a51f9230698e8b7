/*
 * A Windows Forms control that shows a simple graphic through the SGControl it creates in its
 * constructor, and routes all editing through one swappable operation object. Each mouse event is
 * snapped to the grid and converted to graphic coordinates, then dropped if it lies outside the
 * control's extent, before the operation sees it. Key and received-text events go to the operation
 * unchanged. The ISGEvent methods re-raise edit, group and selection notifications as this
 * control's public events, with the control itself as sender. The scroll bars move the active
 * sheet's extent in whole view steps, and every scroll recomputes the bar ranges and repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using SimpleGraphic.SGOperate;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGUtil;

using SimpleGraphic.SGElement;

using SimpleGraphic.SGShape;
using SimpleGraphic.Base;
using System.Diagnostics;
namespace SimpleGraphic
{
	/// <summary>
	/// Summary description for SimpleGraphic.
	/// 
	/// 界面层
	/// </summary>
	public class SimpleGraphic : SimpleGraphicBase, ISGEvent
	{
		/// <summary>
		/// 简单图开始编辑事件回调，在编辑之前发生
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void EditElementHandler(object sender,SGElementEditEventArgs e);
		/// <summary>
		/// 成组、撤消成组、成组删除、撤消成组删除 事件回调 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void GroupElementHandler(object sender,SGGroupElementOptEventArgs e);
		/// <summary>
		/// 图形控件重绘回调
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="display"></param>
		public delegate void RefreshHandler(object sender,ISGDisplay display);
		/// <summary>
		/// 选中集改变事件回调
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void SelectChangeHandler(object sender,SGSelectChangedEventArgs e);

		/// <summary>
		/// Backing delegates for the public events below; the explicit add/remove accessors combine
		/// into these, and the matching On... methods invoke them.
		/// </summary>
		private EditElementHandler updateHandler;
		private EditElementHandler afterUpdateHandler;
		/// <summary>
		/// 单一图元编辑前事件
		/// </summary>
		public event EditElementHandler BeforeUpdate
			{
				add
				{
					this.updateHandler+=value;
				}
				remove
				{
					this.updateHandler-=value;
				}
			}
		/// <summary>
		/// 单一图元编辑后时间
		/// </summary>
		public event EditElementHandler AfterUpdate
				{
					add
					{
						this.afterUpdateHandler+=value;
					}
					remove
					{
						this.afterUpdateHandler-=value;
					}
				}
		
		private EditElementHandler insertHandler;
		private EditElementHandler afterInsertHandler;
		/// <summary>
		/// 单一图元插入前事件
		/// </summary>
		public event EditElementHandler BeforeInsert
					{
						add
						{
							this.insertHandler+=value;
						}
						remove
						{
							this.insertHandler-=value;
						}
					}
		/// <summary>
		/// 单一图元插入后时间
		/// </summary>
		public event EditElementHandler AfterInsert
						{
							add
							{
								this.afterInsertHandler+=value;
							}
							remove
							{
								this.afterInsertHandler-=value;
							}
						}


		private EditElementHandler deleteHandler;
		private EditElementHandler afterDeleteHandler;
		/// <summary>
		/// 单一图元删除前事件
		/// </summary>
		public event EditElementHandler BeforeDelete
						{
							add
							{
								this.deleteHandler+=value;
							}
							remove
							{
								this.deleteHandler-=value;
							}
						}
		/// <summary>
		/// 单一图元删除后事件
		/// </summary>
		public event EditElementHandler AfterDelete
							{
								add
								{
									this.afterDeleteHandler+=value;
								}
								remove
								{
									this.afterDeleteHandler-=value;
								}
							}

		private GroupElementHandler groupElementHandler;
		private GroupElementHandler afterGroupElementHandler;
		/// <summary>
		/// 成组前事件
		/// </summary>
		public event GroupElementHandler BeforeGroupToElements
			{
				add
				{
					this.groupElementHandler+=value;
				}
				remove
				{
					this.groupElementHandler-=value;
				}
			}
		/// <summary>
		/// 成组后事件
		/// </summary>
		public event GroupElementHandler AfterGroupToElements
			{
				add
				{
					this.afterGroupElementHandler+=value;
				}
				remove
				{
					this.afterGroupElementHandler-=value;
				}
			}

		private GroupElementHandler elementsToGroupHandler;
		private GroupElementHandler afterElementsToGroupHandler;
		/// <summary>
		/// 撤消成组前事件
		/// </summary>
		public event GroupElementHandler BeforeElementsToGroup
		{
			add
			{
				this.elementsToGroupHandler+=value;
			}
			remove
			{
				this.elementsToGroupHandler-=value;
			}
		}
		/// <summary>
		/// 撤消成组后事件
		/// </summary>
		public event GroupElementHandler AfterElementsToGroup
		{
			add
			{
				this.afterElementsToGroupHandler+=value;
			}
			remove
			{
				this.afterElementsToGroupHandler-=value;
			}
		}


		private RefreshHandler refreshHandler;
		/// <summary>
		/// 重绘
		/// </summary>
		public event RefreshHandler RefreshSGControl
		{
			add
			{
				this.refreshHandler+=value;
			}
			remove
			{
				this.refreshHandler-=value;
			}
		}


		private SelectChangeHandler selectChangeHandler;
		/// <summary>
		/// 选中集改变
		/// </summary>
		public event SelectChangeHandler SelectChange
		{
			add
			{
				this.selectChangeHandler+=value;
			}
			remove
			{
				this.selectChangeHandler-=value;
			}
		}
		/// <summary>
		/// Assigned only in the constructor, so every handler assumes it is non-null.
		/// </summary>
		private ISGControl m_sgControl;
		/// <summary>
		/// 简单图系统
		/// </summary>
		public  ISGControl SimpleGraphicControl
		{
			get
			{
				return m_sgControl;
			}
		}


		/// <summary>
		/// Does nothing unless exactly one element is selected and it is a text element; then that
		/// element's envelope is passed to the display's EnvelopeToRectangle.
		/// </summary>
		public void ShowEditText()
		{
			ISGElementCollection selectElements=this.m_sgControl.ActiveSheet.SelectContainer;
			if(selectElements.Count==1)
			{
				if(selectElements[0].Type==	SGElementTypeEnum.elementTextType)
				{
					ISGGeometry geometries=selectElements[0].Geometry;
					this.m_sgControl.Display.EnvelopeToRectangle(geometries.Envelope);
				}
			}
		}
		/// <summary>
		/// Starts as a do-nothing operation, so input handlers have a target before SetOperation is
		/// first called. Dispose sets it to null, which is why every handler checks for null.
		/// </summary>
		private ISGOperate m_operator = new SGNothingOperate(null,SGOperation.nothing);

		public SimpleGraphic()
		{
			InitializeComponent();

			this.m_sgControl = new SGControl(this);
		}

		/// <summary>
		/// 读取简单图
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public bool Load(string filePath)
		{
			return this.m_sgControl.LoadGraphic(filePath);
		}

		/// <summary>
		/// 重绘控件（包括第一次初始化）
		/// </summary>
		private void SimpleGraphic_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The display must draw on this paint event's Graphics, which is only valid during the
			// event, so it is set before RefreshControl.
			this.m_sgControl.Display.Graphics=e.Graphics;
			System.Diagnostics.Trace.WriteLine("--------1－－－－－－－－－－－");
			// Timestamps are traced before and after RefreshControl, each as date-time plus
			// milliseconds, to show how long the core redraw took.
			DateTime   time1=DateTime.Now;
			string d = time1.ToString("yyyyMMddHHmmss ")+time1.Millisecond.ToString(); 
			System.Diagnostics.Trace.WriteLine(d);
			this.m_sgControl.RefreshControl();
			
			time1=DateTime.Now;
			d = time1.ToString("yyyyMMddHHmmss ")+time1.Millisecond.ToString(); 
			System.Diagnostics.Trace.WriteLine(d);

			// Subscribers of RefreshSGControl get the display only after the core redraw has
			// finished.
			if (refreshHandler!=null)
			{
				this.refreshHandler(sender,this.m_sgControl.Display);
			}
		}

		private void SimpleGraphic_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.m_operator == null)
				return;
			// The raw mouse position is snapped to the grid first, then converted. Points outside
			// the control's extent are ignored, so the operation never sees them.
			Point po = this.m_sgControl.SnapGridPoint(e.X,e.Y);
			ISGPoint point = this.m_sgControl.Display.ClientToGraphic(po);
			if(!this.m_sgControl.Extent.InEnvelope(point))
				return;
			this.m_operator.OnMouseDown(sender,e,point);
		}

		private void SimpleGraphic_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.m_operator == null)
				return;
			Point po = this.m_sgControl.SnapGridPoint(e.X,e.Y);
			ISGPoint point = this.m_sgControl.Display.ClientToGraphic(po);
			if(!this.m_sgControl.Extent.InEnvelope(point))
				return;			
			// The cursor comes from the current operation on every move, so switching operations
			// changes the cursor at the next move.
			this.Cursor = this.m_operator.Cursor;
			this.m_operator.OnMouseMove(sender,e,point);
			// Stores the snapped client point, not the graphic point, and only after the operation
			// has handled the move.
			this.m_sgControl.Display.CurrentMousePosition=po;
		}

		private void SimpleGraphic_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.m_operator == null)
				return;
			Point po= this.m_sgControl.SnapGridPoint(e.X,e.Y);
			ISGPoint point = this.m_sgControl.Display.ClientToGraphic(po);
			if(!this.m_sgControl.Extent.InEnvelope(point))
				return;
			this.m_operator.OnMouseUp(sender,e,point);
		}

		private void vScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{

			// One small step moves the active sheet's extent by a full m_sgControl.Extent.Height.
			// An increment moves it by -Height in Y, and a decrement moves it by +Height.
			if (e.Type == ScrollEventType.SmallIncrement)  
			{  
				this.m_sgControl.ActiveSheet.Extent.Move(0,-this.m_sgControl.Extent.Height) ;
				this.SetScrollBarMaxValue();
				return;
			} 
			if (e.Type == ScrollEventType.SmallDecrement)  
			{  
				this.m_sgControl.ActiveSheet.Extent.Move(0,this.m_sgControl.Extent.Height) ;
				this.SetScrollBarMaxValue();
				return;
			} 
			// For thumb or other moves, the shift is the position change times the height with the
			// sign flipped: going from 2 to 5 moves the extent by -3 heights.
			if (e.NewValue!= e.OldValue)
			{
				this.m_sgControl.ActiveSheet.Extent.Move(0,(e.OldValue-e.NewValue)*this.m_sgControl.Extent.Height) ;
				this.SetScrollBarMaxValue();
			}
		}

		private void hScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{			
			if (e.Type == ScrollEventType.SmallIncrement)  
			{  
				this.m_sgControl.ActiveSheet.Extent.Move(this.m_sgControl.Extent.Width,0); 
				this.SetScrollBarMaxValue();
				return;
			} 
			if (e.Type == ScrollEventType.SmallDecrement)  
			{  
				this.m_sgControl.ActiveSheet.Extent.Move(-this.m_sgControl.Extent.Width,0); 
				this.SetScrollBarMaxValue();
				return;
			} 
			if (e.NewValue!= e.OldValue)
			{
				// Horizontal scrolling keeps the sign of the change: going from 1 to 3 moves the
				// extent by +2 widths in X.
				this.m_sgControl.ActiveSheet.Extent.Move((e.NewValue-e.OldValue)*this.m_sgControl.Extent.Width,0);
				this.SetScrollBarMaxValue();
			}
		}

		/// <summary>
		/// Recomputes both bars from the data extent unioned with the current view, measuring
		/// everything in whole view sizes, then repaints.
		/// </summary>
		public void SetScrollBarMaxValue()
		{
			ISGEnvelope dataExtent=this.m_sgControl.ActiveSheet.DataExtent;
			dataExtent.Union(this.m_sgControl.ActiveSheet.Extent);
			ISGEnvelope extent = this.m_sgControl.ActiveSheet.Extent;
			// Example: data X from 0 to 1000 and view from 200 to 400 give hMax 1000/200 = 5 and
			// hValue 200/200 = 1. Convert.ToInt32 rounds fractional ratios to the nearest integer,
			// with halves going to even.
			int hMax=System.Convert.ToInt32((dataExtent.XMax-dataExtent.XMin)/(extent.XMax-extent.XMin));
			int vMax=System.Convert.ToInt32((dataExtent.YMax-dataExtent.YMin)/(extent.YMax-extent.YMin));

			int hValue=System.Convert.ToInt32((this.m_sgControl.ActiveSheet.Extent.XMin-dataExtent.XMin)/(extent.XMax-extent.XMin));
			// The vertical position is counted from the top, as the distance from the data YMax
			// down to the view's YMax, in view heights.
			int vValue=System.Convert.ToInt32((dataExtent.YMax-this.m_sgControl.ActiveSheet.Extent.YMax)/(this.m_sgControl.ActiveSheet.Extent.YMax-this.m_sgControl.ActiveSheet.Extent.YMin));

			this.vScrollBar.Maximum =vMax;
			this.hScrollBar.Maximum =hMax;

			// Maximum is set before Value so that each new value is checked against the new range.
			this.vScrollBar.Value = vValue;
			this.hScrollBar.Value = hValue;
			this.Refresh();
		}

		private void SimpleGraphic_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.m_operator == null)
				return;
			Point po = this.m_sgControl.SnapGridPoint(e.X,e.Y);
			ISGPoint point = this.m_sgControl.Display.ClientToGraphic(po);
			if(!this.m_sgControl.Extent.InEnvelope(point))
				return;
			this.m_operator.OnMouseDoubleClick(sender,e,point);
		}

		/// <summary>
		/// The old operation is disposed before the factory builds the new one for the same
		/// SGControl, so only one operation is held at a time.
		/// </summary>
		public void SetOperation(SGOperation operation)
		{
			if (this.m_operator != null)
			{
				this.m_operator.Dispose();
			}
			this.m_operator = SGOperatorFactory.NewInstance(operation,this.m_sgControl);
		}

		private void SimpleGraphic_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (this.m_operator == null)
				return;
			this.m_operator.OnKeyPress(sender,e);
		}

		private void SimpleGraphic_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.m_operator == null)
				return;
			
			// Only key-up forces a repaint; the key-down and key-press handlers do not invalidate.
			this.m_operator.OnKeyUp(sender,e);
			//Invalidate() means that the entire surface of the control is invalidated and repainted
			this.Invalidate();
		}

		private void SimpleGraphic_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.m_operator == null)
				return;
			this.m_operator.OnKeyDown(sender,e);
		}

		/// <summary>
		/// ISGEvent callbacks: each forwards to its event only when there are subscribers, and
		/// passes this control as sender instead of the incoming sender.
		/// </summary>
		public void OnBeforeUpdate(object sender, SGElementEditEventArgs e)
		{
			if(this.updateHandler!=null)
			{
				this.updateHandler(this,e);
			}
		}
		public void OnAfterUpdate(object sender, SGElementEditEventArgs e)
		{
			if(this.afterUpdateHandler!=null)
			{
				this.afterUpdateHandler(this,e);
			}
		}

		public void OnBeforeInsert(object sender, SGElementEditEventArgs e)
		{
			if(this.insertHandler!=null)
			{
				this.insertHandler(this,e);
			}
		}
		public void OnAfterInsert(object sender, SGElementEditEventArgs e)
		{
			if(this.afterInsertHandler!=null)
			{
				this.afterInsertHandler(this,e);
			}
		}

		public void OnBeforeDelete(object sender, SGElementEditEventArgs e)
		{
			if(this.deleteHandler!=null)
			{
				this.deleteHandler(this,e);
			}
		}
		public void OnAfterDelete(object sender, SGElementEditEventArgs e)
		{
			if(this.afterDeleteHandler!=null)
			{
				this.afterDeleteHandler(this,e);
			}
		}

		public void OnBeforeGroupToElements(object sender, SGGroupElementOptEventArgs e)
		{
			if(this.groupElementHandler!=null)
			{
				this.groupElementHandler(this,e);
			}
		}
		public void OnAfterGroupToElements(object sender, SGGroupElementOptEventArgs e)
		{
			if(this.afterGroupElementHandler!=null)
			{
				this.afterGroupElementHandler(this,e);
			}
		}

		public void OnBeforeElementsToGroup(object sender, SGGroupElementOptEventArgs e)
		{
			if(this.elementsToGroupHandler!=null)
			{
				this.elementsToGroupHandler(this,e);
			}
		}
		public void OnAfterElementsToGroup(object sender, SGGroupElementOptEventArgs e)
		{
			if(this.afterElementsToGroupHandler!=null)
			{
				this.afterElementsToGroupHandler(this,e);
			}
		}

		public void OnSelectChanged(object sender, SGSelectChangedEventArgs e)
		{
			if(this.selectChangeHandler!=null)
			{
				this.selectChangeHandler(this,e);
			}		
		}

		/// <summary>
		/// Text received through the base class's OnReceaveText event is handed to the operation
		/// unchanged.
		/// </summary>
		private void SimpleGraphic_OnReceaveText(object sender, SGReceaveCharEventArgs e)
		{
			if (this.m_operator == null)
				return;
			this.m_operator.OnReceaveText(sender,e);
		}

		
		#region Disposable


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed cleanup disposes the designer components and the current operation, then
			// clears m_operator so later input handlers return early.
			if(disposing )
			{
				if(components!=null)
					components.Dispose();
				if(this.m_operator!=null)
				{
					this.m_operator.Dispose();
					this.m_operator=null;
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Designer generated code
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.hScrollBar = new System.Windows.Forms.HScrollBar();
            this.vScrollBar = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // hScrollBar
            // 
            this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBar.LargeChange = 1;
            this.hScrollBar.Location = new System.Drawing.Point(0, 235);
            this.hScrollBar.Maximum = 0;
            this.hScrollBar.Name = "hScrollBar";
            this.hScrollBar.Size = new System.Drawing.Size(357, 16);
            this.hScrollBar.TabIndex = 0;
            this.hScrollBar.Visible = false;
            this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
            // 
            // vScrollBar
            // 
            this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar.LargeChange = 1;
            this.vScrollBar.Location = new System.Drawing.Point(341, 0);
            this.vScrollBar.Maximum = 0;
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.Size = new System.Drawing.Size(16, 235);
            this.vScrollBar.TabIndex = 1;
            this.vScrollBar.Visible = false;
            this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
            // 
            // SimpleGraphic
            // 
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Controls.Add(this.vScrollBar);
            this.Controls.Add(this.hScrollBar);
            this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Size = new System.Drawing.Size(357, 251);
            this.OnReceaveText += new global::SimpleGraphic.Base.SimpleGraphicBase.ReceaveText(this.SimpleGraphic_OnReceaveText);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SimpleGraphic_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SimpleGraphic_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SimpleGraphic_MouseDoubleClick);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SimpleGraphic_KeyUp);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SimpleGraphic_KeyPress);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SimpleGraphic_Paint);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SimpleGraphic_MouseUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SimpleGraphic_KeyDown);
            this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// Both bars start hidden, with Maximum 0 and LargeChange 1, as set in InitializeComponent;
        /// SetScrollBarMaxValue sets their range and position.
        /// </summary>
        private System.Windows.Forms.HScrollBar hScrollBar;
        private System.Windows.Forms.VScrollBar vScrollBar;

	}
}

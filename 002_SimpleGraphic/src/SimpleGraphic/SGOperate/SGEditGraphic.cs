/*
 * Acts as the default editing mode. It forwards mouse and key events to a nested sub-operation
 * held in _operate, which SGOperatorFactory creates for moving, picking, reshaping, resizing,
 * rotating or editing text. Each mouse down first checks whether the current sub-operation should
 * keep the click, for example a click on one of its feedback elements or on the single selected
 * element. If not, the sub-operation is disposed, and the number of selected elements and the
 * mouse button decide what comes next: a move, a right-click context menu, or a pick. The
 * context-menu handlers share _clipElements as an internal clipboard and _menuShowPoint as the
 * paste position. _cursor follows the sub-operation's cursor, or the hover test when no
 * sub-operation exists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGCore;
using SimpleGraphic.Base;
using SimpleGraphic.SGUtil;

namespace SimpleGraphic.SGOperate
{
    public class SGEditGraphic : ISGOperate
    {
        private ISGControl _sgControl;
        /// <summary>
        /// Internal clipboard: copy and cut replace its contents, and paste inserts them and then
        /// empties it, so one copy yields one paste.
        /// </summary>
        private ISGElementCollection _clipElements = new SGElementCollection();

        private ISGPoint _currentPoint;
        /// <summary>
        /// The nested operation that receives forwarded events; null means none is active, and then
        /// the mouse move handler sets the cursor from its own hover test.
        /// </summary>
        private ISGOperate _operate;

        /// <summary>
        /// A single menu is reused; its items are cleared and rebuilt on every right click, so
        /// items and handlers never pile up.
        /// </summary>
        private ContextMenuStrip menuStrip = new ContextMenuStrip();

        /// <summary>
        /// Client coordinates where the menu last opened; the paste handler converts them to
        /// graphic coordinates as the target for the pasted group.
        /// </summary>
        private Point _menuShowPoint;

        private SGOperation _operType;
        private Cursor _cursor = Cursors.Default;
        
        public SGEditGraphic(ISGControl control, SGOperation operType)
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
            _currentPoint = snapPoint;

            // A point's envelope has zero width and height, so it is widened by MIN_DISTANCE on
            // both axes to give the intersection tests below a small tolerance box instead of an
            // exact hit.
            ISGEnvelope locateEnvelope = snapPoint.Envelope;
            if (locateEnvelope.Width == 0 && locateEnvelope.Height == 0)
                locateEnvelope.Expand(SGConstData.MIN_DISTANCE, SGConstData.MIN_DISTANCE, false);

            ISGElementCollection theSelectElements = _sgControl.ActiveSheet.SelectContainer;

            // First phase: an existing sub-operation either takes this click and the method
            // returns, or it is disposed and set to null so the selection logic below starts
            // fresh.
            if (_operate != null)
            {
                if (_operate.OperType == SGOperation.EditSelectElement)
                {
                    // In shape editing, a click near any feedback element the sub-operation shows
                    // keeps the edit going.
                    for (int i = 0; i < _sgControl.FeedBackElements.Count; i++)
                    {
                        if(locateEnvelope.IsIntersect(_sgControl.FeedBackElements[i].Geometry))
                        {
                            _operate.OnMouseDown(sender, e,  snapPoint);
                            return;
                        }
                    }
                    // A click on the single selected element itself also keeps shape editing.
                    if (theSelectElements.Count == 1)
                    {
                        if (locateEnvelope.IsIntersect(theSelectElements[0].Geometry))
                        {
                            _operate.OnMouseDown(sender, e, snapPoint);
                            return;
                        }
                    }
                    _operate.Dispose();
                    _operate = null;
                }
                else if (_operate.OperType == SGOperation.EditSelectElementEnvelope)
                {
                    // In envelope editing only the feedback elements count; a click on the element
                    // body ends the sub-operation.
                    for (int i = 0; i < _sgControl.FeedBackElements.Count; i++)
                    {
                        if (locateEnvelope.IsIntersect(_sgControl.FeedBackElements[i].Geometry))
                        {
                            _operate.OnMouseDown(sender, e, snapPoint);
                            return;
                        }
                    }
                    _operate.Dispose();
                    _operate = null;
                }
                else if(_operate.OperType == SGOperation.EditTextElement)
                {
                    // Text editing continues only while exactly one text element is selected and
                    // the click falls inside its polygon; a click elsewhere ends it.
                    theSelectElements = _sgControl.ActiveSheet.SelectContainer;
                    if (theSelectElements.Count == 1
                        && theSelectElements[0].Type
                        == SGElementTypeEnum.elementTextType)
                    {
                        ISGTextElement textElement = (ISGTextElement)theSelectElements[0];
                        if (textElement.ToPolygon().InPolygon(snapPoint))
                        {
                            _operate.OnMouseDown(sender, e, snapPoint);
                            return;
                        }
                    }
                    _operate.Dispose();
                    _operate = null;
                }
                else if (_operate.OperType == SGOperation.RotateElement)
                {
                    theSelectElements = _sgControl.ActiveSheet.SelectContainer;
                    // Rotation continues only with a single selection whose envelope contains the
                    // click, so a rotate started on several elements ends at the next mouse down.
                    if (theSelectElements.Count == 1 && theSelectElements[0].Envelope.IsIntersect(snapPoint))
                    {
                        _operate.OnMouseDown(sender, e, snapPoint);
                        return;
                    }
                    _operate.Dispose();
                    _operate = null;
                }
                else if (_operate.OperType == SGOperation.MoveSelectElement)
                {
                    // Move and pick operations always end on a new mouse down; if the click lands
                    // on the selection, a fresh move is created below.
                    _operate.Dispose();
                    _operate = null;
                } 
                else if (_operate.OperType == SGOperation.PickElements)
                {
                    _operate.Dispose();
                    _operate = null;
                }
                else
                {
                    _operate.Dispose();
                    _operate = null;
                }
            }

            // Second phase, single selection: overlap records whether the tolerance box hits the
            // selected element.
            if (theSelectElements.Count == 1)
            {
                bool overlap = false;
                if (theSelectElements[0].IsIntersect(locateEnvelope))
                {
                    overlap = true;
                }

                if (e.Button == MouseButtons.Left)
                {
                    // A left click on the selection creates a move operation without returning, so
                    // the code at the end of this method passes this same mouse down to it.
                    if (overlap)
                    {
                        _operate = SGOperatorFactory.NewInstance(SGOperation.MoveSelectElement, _sgControl);
                    }
                }

                // Right clicks build the context menu and return early, so they never start a
                // pick.
                if (e.Button == MouseButtons.Right && sender != null && sender is Control)
                {
                    menuStrip.Items.Clear();

                    menuStrip.Left = e.X;
                    menuStrip.Top = e.Y;

                    ToolStripItem menuItem = null;

                    // Only a click on a single selected element gets the full menu, including
                    // layer ordering, shape editing, envelope editing and rotation.
                    if (overlap)
                    {
                        menuItem = menuStrip.Items.Add("复制");
                        menuItem.Click += new EventHandler(SGEditGraphicCopyClick);
                        menuItem = menuStrip.Items.Add("删除");
                        menuItem.Click += new EventHandler(SGEditGraphicDeleteClick);
                        menuItem = menuStrip.Items.Add("剪切");
                        menuItem.Click += new EventHandler(SGEditGraphicCutClick);
                        menuItem = menuStrip.Items.Add("移动");
                        menuItem.Click += new EventHandler(SGEditGraphicMoveClick);

                        // Paste is offered only while the clipboard holds at least one element.
                        if (_clipElements != null && _clipElements.Count > 0)
                        {
                            menuItem = menuStrip.Items.Add("粘贴");
                            menuItem.Click += new EventHandler(SGEditGraphicPasteClick);
                        }
                        
                        menuItem = menuStrip.Items.Add("向上移动一层");
                        menuItem.Click += new EventHandler(SGEditGraphicMoveUpClick);
                        menuItem = menuStrip.Items.Add("向下移动一层");
                        menuItem.Click += new EventHandler(SGEditGraphicMoveDownClick);
                        menuItem = menuStrip.Items.Add("移动到最上层");
                        menuItem.Click += new EventHandler(SGEditGraphicMoveTopClick);
                        menuItem = menuStrip.Items.Add("移动到最下层");
                        menuItem.Click += new EventHandler(SGEditGraphicMoveBottomClick);

                        menuItem = menuStrip.Items.Add("修改图形形状");
                        menuItem.Click += new EventHandler(SGEditGraphicEditSelectElementClick);
                        menuItem = menuStrip.Items.Add("修改图形尺寸");
                        menuItem.Click += new EventHandler(SGEditGraphicEditSelectElementEnvelopeClick);
                        menuItem = menuStrip.Items.Add("旋转图形");
                        menuItem.Click += new EventHandler(SGEditGraphicRotateClick);

                    }
                    else
                    {
                        if (_clipElements != null)
                        {
                            if (_clipElements.Count > 0)
                            {
                                menuItem = menuStrip.Items.Add("粘贴");
                                menuItem.Click += new EventHandler(SGEditGraphicPasteClick);
                            }
                        }
                    }

                    if (menuStrip.Items.Count > 0)
                    {
                        // The menu opens only when it has items, and the point is recorded at that
                        // moment for a later paste.
                        menuStrip.Show((Control)sender, e.X, e.Y);
                        _menuShowPoint = new Point(e.X, e.Y);
                    }
                    // This return also skips the pick fallback when no menu was shown, so a right
                    // click with one element selected never changes the selection.
                    return;
                }
            }
            else if (theSelectElements.Count == 0)
            {
                // With nothing selected only the right button is handled here; a left click falls
                // through to the pick fallback.
                if (e.Button == MouseButtons.Right)
                {
                    if (sender != null && sender is Control)
                    {
                        menuStrip.Items.Clear();

                        menuStrip.Left = e.X;
                        menuStrip.Top = e.Y;

                        ToolStripItem menuItem = null;

                        if (_clipElements != null)
                        {
                            if (_clipElements.Count > 0)
                            {
                                menuItem = menuStrip.Items.Add("粘贴");
                                menuItem.Click += new EventHandler(SGEditGraphicPasteClick);
                            }
                        }

                        if (menuStrip.Items.Count > 0)
                        {
                            menuStrip.Show((Control)sender, e.X, e.Y);
                            _menuShowPoint = new Point(e.X, e.Y);
                        }
                    }
                    // Reached even when the sender is not a Control, so a right click with nothing
                    // selected never starts a pick.
                    return;
                }
            }
            else
            {
                // Several elements selected: a hit on any one of them counts as overlap, and the
                // loop stops at the first hit.
                bool overlap = false;
                for (int i = 0; i < theSelectElements.Count; i++)
                {
                    if (theSelectElements[i].IsIntersect(locateEnvelope))
                    {
                        overlap = true;
                        break;
                    }
                }
                if (e.Button == MouseButtons.Left)
                {
                    if (overlap)
                    {
                        _operate = SGOperatorFactory.NewInstance(SGOperation.MoveSelectElement, _sgControl);
                    }
                }

                if (e.Button == MouseButtons.Right && sender != null && sender is Control)
                {
                    menuStrip.Items.Clear();

                    menuStrip.Left = e.X;
                    menuStrip.Top = e.Y;

                    ToolStripItem menuItem = null;

                    // With a multiple selection the menu offers only copy, delete, cut, move and
                    // paste; layer, shape and rotate items need exactly one selected element.
                    if (overlap)
                    {
                        menuItem = menuStrip.Items.Add("复制");
                        menuItem.Click += new EventHandler(SGEditGraphicCopyClick);
                        menuItem = menuStrip.Items.Add("删除");
                        menuItem.Click += new EventHandler(SGEditGraphicDeleteClick);
                        menuItem = menuStrip.Items.Add("剪切");
                        menuItem.Click += new EventHandler(SGEditGraphicCutClick);
                        menuItem = menuStrip.Items.Add("移动");
                        menuItem.Click += new EventHandler(SGEditGraphicMoveClick);
                        if (_clipElements != null)
                        {
                            if (_clipElements.Count > 0)
                            {
                                menuItem = menuStrip.Items.Add("粘贴");
                                menuItem.Click += new EventHandler(SGEditGraphicPasteClick);
                            }
                        }
                    }
                    else
                    {
                        if (_clipElements != null)
                        {
                            if (_clipElements.Count > 0)
                            {
                                menuItem = menuStrip.Items.Add("粘贴");
                                menuItem.Click += new EventHandler(SGEditGraphicPasteClick);
                            }
                        }
                    }
                    if (menuStrip.Items.Count > 0)
                    {
                        menuStrip.Show((Control)sender, e.X, e.Y);
                        _menuShowPoint = new Point(e.X, e.Y);
                    }

                    return;
                }
            }
            
            // If nothing above claimed the click, a pick operation is created and handles it; left
            // clicks that miss the selection end up here.
            if (_operate == null)
            {
                _operate = SGOperatorFactory.NewInstance(SGOperation.PickElements, _sgControl);
            }

            if (_operate != null)
            {
                _operate.OnMouseDown(sender, e, snapPoint);
                // The control reads Cursor from this instance, so the sub-operation's cursor is
                // copied after every forwarded event.
                _cursor = _operate.Cursor;
            }
        }

        #region 右键菜单事件
        /// <summary>
        /// Replaces the clipboard with the current selection; an empty selection leaves the
        /// clipboard as it was.
        /// </summary>
        private void SGEditGraphicCopyClick(Object sender, EventArgs e)
        {
            if (_clipElements == null)
                _clipElements = new SGElementCollection();
            ISGElementCollection selectElements = _sgControl.ActiveSheet.SelectContainer;
            if (selectElements.Count < 1)
                return;
            _clipElements.Clear();
            _clipElements.Add(-1, selectElements);
        }

        /// <summary>
        /// Moves each clipboard element so the group's envelope center lands on the menu point,
        /// gives each a new UID and inserts them into the sheet. For example, with a group center
        /// of (100,100) and a menu point that maps to (40,60), every element moves by (-60,-40).
        /// </summary>
        private void SGEditGraphicPasteClick(Object sender, EventArgs e)
        {
            ISGElementCollection pasteElements = _clipElements;

            // The center is taken once, before the loop, because moving the elements changes the
            // group envelope.
            ISGPoint pasteCenter = pasteElements.Envelope.CenterAt();
            ISGPoint pasteTopLeft = _sgControl.Display.ClientToGraphic(_menuShowPoint);
            for (int i = 0; i < pasteElements.Count; i++)
            {
                pasteElements[i].Geometry.Move(pasteTopLeft.X - pasteCenter.X,
                                                pasteTopLeft.Y - pasteCenter.Y);
                // A fresh UID is assigned so the pasted elements do not share identifiers with the
                // elements they came from.
                pasteElements[i].ElementUID = SGElementUtil.GenerateGUID();
            }

            _sgControl.ActiveSheet.InsertElement(pasteElements);
            // Emptying the clipboard after the insert is what keeps the paste item off the menu
            // until the next copy or cut.
            _clipElements.Clear();
            _sgControl.Refresh();
        }

        private void SGEditGraphicDeleteClick(Object sender, EventArgs e)
        {
            // Deletes the selected elements from the sheet and then clears the selection container
            // itself, so no deleted element stays selected.
            ISGElementCollection deleteElements = _sgControl.ActiveSheet.SelectContainer;
            if (deleteElements.Count < 1)
                return;
            _sgControl.ActiveSheet.DeleteElement(deleteElements);
            deleteElements.Clear();
            _sgControl.Refresh();
        }

        /// <summary>
        /// The selection is copied into the clipboard before the sheet deletes it and before the
        /// selection is cleared, so the clipboard keeps the cut elements.
        /// </summary>
        private void SGEditGraphicCutClick(Object sender, EventArgs e)
        {
            ISGElementCollection cutElements = _sgControl.ActiveSheet.SelectContainer;
            if (cutElements.Count < 1)
                return;

            if (_clipElements == null)
                _clipElements = new SGElementCollection();
            _clipElements.Clear();
            _clipElements.Add(-1, cutElements);

            _sgControl.ActiveSheet.DeleteElement(cutElements);
            cutElements.Clear();
            _sgControl.Refresh();
        }

        /// <summary>
        /// Replaces any sub-operation with a move, so the following mouse events are forwarded to
        /// it.
        /// </summary>
        private void SGEditGraphicMoveClick(Object sender, EventArgs e)
        {
            ISGElementCollection selectElements = _sgControl.ActiveSheet.SelectContainer;
            if (selectElements.Count < 1)
                return;
            if (_operate != null)
                _operate.Dispose();
            _operate = SGOperatorFactory.NewInstance(SGOperation.MoveSelectElement, _sgControl);
        }
        /// <summary>
        /// The four layer-order handlers delegate the reordering to the control and then redraw.
        /// </summary>
        private void SGEditGraphicMoveUpClick(Object sender, EventArgs e)
        {
            _sgControl.MoveUp();
            _sgControl.Refresh();
        }

        private void SGEditGraphicMoveDownClick(Object sender, EventArgs e)
        {
            _sgControl.MoveDown();
            _sgControl.Refresh();
        }
        private void SGEditGraphicMoveTopClick(Object sender, EventArgs e)
        {
            _sgControl.MoveTop();
            _sgControl.Refresh();
        }

        private void SGEditGraphicMoveBottomClick(Object sender, EventArgs e)
        {
            _sgControl.MoveBottom();
            _sgControl.Refresh();
        }

        /// <summary>
        /// Shape editing needs exactly one selected element whose geometry is a point collection;
        /// otherwise the click is ignored and the current sub-operation stays.
        /// </summary>
        private void SGEditGraphicEditSelectElementClick(Object sender, EventArgs e)
        {
            ISGElementCollection selectElements = _sgControl.ActiveSheet.SelectContainer;
            if (selectElements.Count != 1)
                return;
            if(!(selectElements[0].Geometry is ISGPointCollection))
                return;
            if (_operate != null)
                _operate.Dispose();
            _operate = SGOperatorFactory.NewInstance(SGOperation.EditSelectElement, _sgControl);
        }

        /// <summary>
        /// Envelope editing needs exactly one selected element but accepts any geometry.
        /// </summary>
        private void SGEditGraphicEditSelectElementEnvelopeClick(Object sender, EventArgs e)
        {
            ISGElementCollection selectElements = _sgControl.ActiveSheet.SelectContainer;
            if (selectElements.Count != 1)
                return;
            if (_operate != null)
                _operate.Dispose();
            _operate = SGOperatorFactory.NewInstance(SGOperation.EditSelectElementEnvelope, _sgControl);
        }

        /// <summary>
        /// Any non-empty selection may start a rotation, but OnMouseDown keeps it only while
        /// exactly one element is selected.
        /// </summary>
        private void SGEditGraphicRotateClick(Object sender, EventArgs e)
        {
            ISGElementCollection selectElements = _sgControl.ActiveSheet.SelectContainer;
            if (selectElements.Count < 1)
                return;
            if (_operate != null)
                _operate.Dispose();
            _operate = SGOperatorFactory.NewInstance(SGOperation.RotateElement, _sgControl);
        }
        #endregion

        public void OnMouseMove(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (_operate != null)
            {
                _operate.OnMouseMove(sender, e, snapPoint);
                _cursor = _operate.Cursor;
            }
            else
            {
                // With no sub-operation the method only gives hover feedback: SizeAll over any
                // selected element, within the same MIN_DISTANCE tolerance as clicks, and Default
                // otherwise.
                ISGEnvelope locateEnvelope = snapPoint.Envelope;
                if (locateEnvelope.Width == 0 && locateEnvelope.Height == 0)
                    locateEnvelope.Expand(SGConstData.MIN_DISTANCE, SGConstData.MIN_DISTANCE, false);
                ISGElementCollection theSelectElements = _sgControl.ActiveSheet.SelectContainer;
                for (int i = 0; i < theSelectElements.Count; i++)
                {
                    if (theSelectElements[i].IsIntersect(locateEnvelope))
                    {
                        _cursor = Cursors.SizeAll;
                        return;
                    }
                }
                _cursor = Cursors.Default;
            }
        }

        public void OnMouseUp(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {
            if (_operate != null)
            {
                _operate.OnMouseUp(sender, e, snapPoint);
                // When a pick finishes it is replaced by a move, so later mouse moves are
                // forwarded to the move operation instead of running the hover test.
                if (_operate.OperType == SGOperation.PickElements)
                {
                    _operate.Dispose();
                    _operate = SGOperatorFactory.NewInstance(SGOperation.MoveSelectElement, _sgControl);
                }
            }
        }
        /// <summary>
        /// A double click inside the polygon of a single selected text element switches to text
        /// editing, and the double click itself is not forwarded; any other double click goes to
        /// the current sub-operation.
        /// </summary>
        public void OnMouseDoubleClick(object sender, MouseEventArgs e, ISGPoint snapPoint)
        {   
            ISGElementCollection theSelectElements = _sgControl.ActiveSheet.SelectContainer;
            if (theSelectElements.Count == 1
                && theSelectElements[0].Type
                == SGElementTypeEnum.elementTextType)
            {
                ISGTextElement textElement = (ISGTextElement)theSelectElements[0];
                if (textElement.ToPolygon().InPolygon(snapPoint))
                {
                    if (_operate != null)
                        _operate.Dispose();
                    _operate = SGOperatorFactory.NewInstance(SGOperation.EditTextElement, _sgControl);
                    
                    return;
                }
            }
            if (_operate != null)
            {
                _operate.OnMouseDoubleClick(sender, e, snapPoint);
            }

        }
        /// <summary>
        /// Key and text events are passed to the sub-operation when one exists and are otherwise
        /// dropped.
        /// </summary>
        public void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (_operate != null)
            {
                _operate.OnKeyPress(sender, e);
            }
        }

        public void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (_operate != null)
            {
                _operate.OnKeyUp(sender, e);
            }
        }

        public void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (_operate != null)
            {
                _operate.OnKeyDown(sender, e);
            }
        }

        public void OnReceaveText(object sender, SGReceaveCharEventArgs e)
        {
            if (_operate != null)
            {
                _operate.OnReceaveText(sender, e);
            }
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
            if (_operate != null)
            {
                _operate.Dispose();
                _operate = null;
                _sgControl = null;
            }
            if (_clipElements != null)
                _clipElements.Clear();

            // The menu is disposed and set to null, so this instance cannot show a menu again
            // after Dispose.
            if (menuStrip != null)
            {
                menuStrip.Items.Clear();
                menuStrip.Dispose();
                menuStrip = null;
            }
        }
    }
}

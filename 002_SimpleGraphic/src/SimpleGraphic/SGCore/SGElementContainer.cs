/*
 * Holds a sheet's ordered list of graphic elements. Every structural edit (insert, delete,
 * replace, move, group and ungroup) follows the same pattern: raise a cancellable before-event on
 * the sheet's control, push one operation record onto the undo stack when the sheet allows undo,
 * change the inner collection, then raise the matching after-event. Undo and Redo replay those
 * records straight against the inner collection, shift each record between the two stacks, and
 * raise no events. The public indexers hand out clones, while selection flags, grouping and the
 * ISGProtoElements members act on the stored instances.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;

namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// Edits made through the ISGProtoElements members or replayed by Undo/Redo skip events and add
    /// no record, so callers that need history must use the ISGElementCollection members.
    /// </summary>
    internal class SGElementContainer : ISGElementCollection, ISGClone, ISGOperator, ISGGroupOperator, ISGSelector, ISGProtoElements
    {
        /// <summary>
        /// Owning sheet; every edit path reads its CanUndoRedo flag, so edits need a non-null sheet
        /// even though the constructor tolerates null.
        /// </summary>
        private ISGSheet _sheet;
        /// <summary>
        /// Receiver for before/after notifications; it stays null when the sheet or its control is
        /// absent, and every raise site checks it first, so the container then works without
        /// notifying anyone.
        /// </summary>
        private ISGEvent _sgEvent;
        /// <summary>
        /// The stored elements in drawing order; every index kept in an undo record is a position
        /// in this list.
        /// </summary>
        private ISGElementCollection elementList = new SGElementCollection();
        /// <summary>
        /// Redo history; only Undo fills it, and AddUndoRecord empties it whenever a new edit is
        /// recorded.
        /// </summary>
        private Stack<ISGOperatorRecord> _redoStack = new Stack<ISGOperatorRecord>();
        /// <summary>
        /// Undo history; each edit call pushes a single record, so a batch insert or delete undoes
        /// in one step.
        /// </summary>
        private Stack<ISGOperatorRecord> _undoStack = new Stack<ISGOperatorRecord>();
        public SGElementContainer(ISGSheet parent)
        {
            _sheet = parent;
            if (_sheet != null && _sheet.SGControl != null)
            {
                _sgEvent = _sheet.SGControl;
            }
        }
        #region ISGElementCollection 成员

        public bool Clear()
        {
            return true;
        }

        /// <summary>
        /// Deletes one element found by its ElementUID. The record stores the element with the
        /// index it had before removal, which Undo uses to reinsert it in the same slot; that index
        /// has to be read before the removal, when IndexOf can still find it.
        /// </summary>
        public bool Remove(ISGElement element)
        {
            SGElementEditEventArgs args = null;
            if (_sgEvent != null)
            {
                args = new SGElementEditEventArgs(element, null, _sheet);
                // A handler can veto by setting CancelEdit; nothing is changed or recorded then,
                // and false is returned.
                _sgEvent.OnBeforeDelete(null, args);
                if (args.CancelEdit)
                {
                    return false;
                }
            }
            //undo redo
            if (_sheet.CanUndoRedo)
            {
                ISGOperatorRecord record = new SGOperatorRecord();
                record.OperateType = SGOperationTypeEnum.deleteElement;
                record.BeforeOperateElements.AddElement(IndexOf(element), element);
                this.AddUndoRecord(record);
            }
            // Looks up the stored instance by uid, so the removal targets the list's own object
            // even when the caller passed a clone obtained from the indexer.
            elementList.Remove(elementList[element.ElementUID]);
            if (_sgEvent != null)
            {
                // The after-event reuses the before-event args object.
                _sgEvent.OnAfterDelete(null, args);
            }
            return true;
        }

        /// <summary>
        /// Batch delete stored as one deleteElement record. Every index is taken before any
        /// removal: deleting b and d from [a,b,c,d] records 1 and 3, and Undo reinserts b at 1 then
        /// d at 3, giving back [a,b,c,d].
        /// </summary>
        public bool Remove(ISGElementCollection elements)
        {
            SGElementEditEventArgs args = null;
            if (_sgEvent != null)
            {
                args = new SGElementEditEventArgs(elements, null, _sheet);
                _sgEvent.OnBeforeDelete(null, args);
                if (args.CancelEdit)
                {
                    return false;
                }
            }
            // A null or empty batch returns false with no record, though the before-delete handler
            // has already run by this point.
            if (elements == null || elements.Count == 0)
            {
                return false;
            }
            //undo redo
            if (_sheet.CanUndoRedo)
            {
                ISGOperatorRecord record = new SGOperatorRecord();
                record.OperateType = SGOperationTypeEnum.deleteElement;
                for (int i = 0; i < elements.Count; i++)
                {
                    ISGElement element = elements[i];
                    record.BeforeOperateElements.AddElement(IndexOf(element), element);
                }
                this.AddUndoRecord(record);
            }
            for (int i = 0; i < elements.Count; i++)
            {
                elementList.Remove(elementList[elements[i].ElementUID]);
            }
            if (_sgEvent != null)
            {
                _sgEvent.OnAfterDelete(null, args);
            }
            return true;
        }

        /// <summary>
        /// Inserts one element before position beforeElement, or appends when it is -1; a null
        /// element is rejected before any event is raised.
        /// </summary>
        public bool Add(int beforeElement, ISGElement element)
        {
            if (element == null)
            {
                return false;
            }
            SGElementEditEventArgs args = null;
            if (_sgEvent != null)
            {
                args = new SGElementEditEventArgs(null, element, _sheet);
                _sgEvent.OnBeforeInsert(null, args);
                if (args.CancelEdit)
                {
                    return false;
                }
            }
            //undo redo
            if (_sheet.CanUndoRedo)
            {
                ISGOperatorRecord record = new SGOperatorRecord();
                record.OperateType = SGOperationTypeEnum.insertElement;
                if (beforeElement == -1)
                {
                    // Count is captured before appending so the record holds the slot the element
                    // really lands in: with 4 elements it is stored at 4, and Redo re-adds it with
                    // Add(4, …) rather than -1.
                    int modifyIndex = Count;
                    elementList.Add(-1, element);
                    record.AfterOperateElements.AddElement(modifyIndex, element);
                    this.AddUndoRecord(record);
                }
                else
                {
                    elementList.Add(beforeElement, element);
                    record.AfterOperateElements.AddElement(beforeElement, element);
                    this.AddUndoRecord(record);
                }
            }
            else
            {
                if (beforeElement == -1)
                {
                    elementList.Add(-1, element);
                }
                else
                {
                    elementList.Add(beforeElement, element);
                }
            }
            if (_sgEvent != null)
            {
                _sgEvent.OnAfterInsert(null, args);
            }
            return true;
        }

        /// <summary>
        /// Batch insert stored as one insertElement record; a null or empty batch returns false
        /// before any event.
        /// </summary>
        public bool Add(int beforeElement, ISGElementCollection elements)
        {
            if (elements == null || elements.Count == 0)
            {
                return false;
            }
            SGElementEditEventArgs args = null;
            if (_sgEvent != null)
            {
                args = new SGElementEditEventArgs(null, elements, _sheet);
                _sgEvent.OnBeforeInsert(null, args);
                if (args.CancelEdit)
                {
                    return false;
                }
            }
            //undo redo
            ISGOperatorRecord record = new SGOperatorRecord();
            record.OperateType = SGOperationTypeEnum.insertElement;
            if (_sheet.CanUndoRedo)
            {
                if (beforeElement == -1)
                {
                    // Appended items take consecutive slots starting at the old Count, e.g. Count
                    // 3 with two items records 3 and 4.
                    int modifyIndex = Count;
                    for (int i = 0; i < elements.Count; i++)
                    {
                        ISGElement element = elements[i];
                        elementList.Add(-1, element);
                        record.AfterOperateElements.AddElement(modifyIndex + i, element);
                    }
                    this.AddUndoRecord(record);
                }
                else
                {
                    for (int i = 0; i < elements.Count; i++)
                    {
                        ISGElement element = elements[i];
                        // Offsetting by i keeps the batch's order: inserting [x,y] before 2 puts x
                        // at 2 and y at 3, and those are the indexes recorded.
                        elementList.Add(beforeElement + i, element);
                        record.AfterOperateElements.AddElement(beforeElement + i, element);
                    }
                    this.AddUndoRecord(record);
                }
            }
            else
            {
                if (beforeElement == -1)
                {
                    for (int i = 0; i < elements.Count; i++)
                    {
                        ISGElement element = elements[i];
                        elementList.Add(-1, element);
                    }
                }
                else
                {
                    for (int i = 0; i < elements.Count; i++)
                    {
                        ISGElement element = elements[i];
                        elementList.Add(beforeElement + i, element);
                    }
                }
            }
            if (_sgEvent != null)
            {
                _sgEvent.OnAfterInsert(null, args);
            }
            return true;
        }

        /// <summary>
        /// Matches by ElementUID, not by reference, so a clone of a stored element counts as
        /// contained.
        /// </summary>
        public bool Contains(ISGElement element)
        {
            if (IndexOf(element.ElementUID) == -1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reading returns a clone, so changing the returned element leaves the stored one
        /// untouched; a change only takes effect when written back through the setter.
        /// </summary>
        public ISGElement this[int Index]
        {
            get
            {
                return (ISGElement)elementList[Index].Clone();
            }
            set
            {
                // The stored instance becomes the record's before image, which Undo writes back
                // into this slot.
                ISGElement old = elementList[Index];
                SGElementEditEventArgs args = null;
                if (_sgEvent != null)
                {
                    args = new SGElementEditEventArgs(old, value, _sheet);
                    _sgEvent.OnBeforeUpdate(null, args);
                    if (args.CancelEdit)
                    {
                        return;
                    }
                }
                //undo redo
                if (_sheet.CanUndoRedo)
                {
                    ISGOperatorRecord record = new SGOperatorRecord();
                    record.OperateType = SGOperationTypeEnum.modifyElement;
                    record.BeforeOperateElements.AddElement(Index, old);
                    // The list and the record each receive their own clone of value, so the
                    // caller's object stays detached from both.
                    record.AfterOperateElements.AddElement(Index, (ISGElement)value.Clone());
                    this.AddUndoRecord(record);
                }
                //do modify
                elementList[Index] = (ISGElement)value.Clone();
                if (_sgEvent != null)
                {
                    _sgEvent.OnAfterUpdate(null, args);
                }
            }
        }

        public int Count
        {
            get { return elementList.Count; }
        }

        /// <summary>
        /// Linear scan comparing ElementUID strings; returns the first matching position or -1.
        /// </summary>
        public int IndexOf(ISGElement element)
        {
            for (int i = 0; i < elementList.Count; i++)
            {
                if (elementList[i].ElementUID == element.ElementUID)
                {
                    return i;
                }
            }
            return -1;
        }

        public int IndexOf(string uid)
        {
            for (int i = 0; i < elementList.Count; i++)
            {
                if (elementList[i].ElementUID == uid)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The getter returns a clone of the first element with this uid, or null when none
        /// matches. The setter finds the slot with IndexOf and goes through the integer setter, so
        /// it raises the same events and records the same modifyElement entry.
        /// </summary>
        public ISGElement this[string uid]
        {
            get
            {
                for (int i = 0; i < elementList.Count; i++)
                {
                    if (elementList[i].ElementUID == uid)
                    {
                        return (ISGElement)elementList[i].Clone();
                    }
                }
                return null;
            }
            set
            {
                this[IndexOf(uid)] = value;
            }
        }

        public ISGClone Clone()
        {
            return null;
        }

        /// <summary>
        /// Serialization, loading and the bounding envelope are handed to the inner collection;
        /// loading raises no events and adds no undo record.
        /// </summary>
        public string ToXml()
        {
            return elementList.ToXml();
        }

        public bool LoadFromXml(System.Xml.XmlNodeList elementNodes)
        {
            return elementList.LoadFromXml(elementNodes);
        }

        public ISGEnvelope Envelope
        {
            get { return elementList.Envelope; }
        }

        public void ModifyEnvelope(ISGEnvelope refEnv, ISGEnvelope newEnv)
        {
            
        }

        /// <summary>
        /// Reorders without raising events. newIndex applies to the list after the element is taken
        /// out: moving a in [a,b,c] to 2 gives [b,c] and then [b,c,a]. Redo and Undo repeat the
        /// same remove-then-insert with the recorded indexes.
        /// </summary>
        public void Move(ISGElement element, int newIndex)
        {
            //得到要移动元素的原索引
            int oldIndex = IndexOf(element);
            //undo redo
            if (_sheet.CanUndoRedo)
            {
                ISGOperatorRecord record = new SGOperatorRecord();
                record.OperateType = SGOperationTypeEnum.moveElement;
                record.BeforeOperateElements.AddElement(oldIndex, element);
                record.AfterOperateElements.AddElement(newIndex, element);
                this.AddUndoRecord(record);
            }
            elementList.Remove(oldIndex);
            elementList.Add(newIndex, element);
        }

        /// <summary>
        /// Sets the flag on the stored element fetched by uid, not on the caller's object, so the
        /// selection persists; the event carries the old and new flag values.
        /// </summary>
        public void Select(ISGElement element, bool selected)
        {
            bool before = elementList[element.ElementUID].Selected;
            elementList[element.ElementUID].Selected = selected;
            if (_sgEvent != null)
            {
                _sgEvent.OnSelectChanged(null, new SGSelectChangedEventArgs(before, selected, element, _sheet));
            }
        }

        public void Select(int index, bool selected)
        {
            bool before = elementList[index].Selected;
            elementList[index].Selected = selected;
            // Read after the change through the cloning indexer, so handlers get a copy that
            // already shows the new flag.
            ISGElement element = this[index];
            if (_sgEvent != null)
            {
                _sgEvent.OnSelectChanged(null, new SGSelectChangedEventArgs(before, selected, element, _sheet));
            }
        }

        /// <summary>
        /// Groups the currently selected elements; any locked one aborts with null before any
        /// event. The new group is marked selected so the selection passes from the members to the
        /// group.
        /// </summary>
        public ISGGroupElement SelectElementsToGroupElement()
        {
            //获取选择的图形
            ISGElementCollection selectContainer = this.GetSelectElements();
            //是否锁定判断
            for (int i = 0; i < selectContainer.Count; i++)
            {
                if (selectContainer[i].Locked == true)
                {
                    return null;
                }
            }
            //进行替换
            ISGGroupElement groupElement = this.ElementsToGroupElement(selectContainer);
            if (groupElement == null)
            {
                return null;
            }
            groupElement.Selected = true;
            return groupElement;
        }

        /// <summary>
        /// Collects the stored instances rather than clones, so the members handed to grouping are
        /// the list's own objects.
        /// </summary>
        private ISGElementCollection GetSelectElements()
        {
            ISGElementCollection selectContainer = new SGElementCollection();
            for (int i = 0; i < elementList.Count; i++)
            {
                ISGElement element = elementList[i];
                if (element.Selected)
                {
                    selectContainer.Add(-1, element);
                }
            }
            return selectContainer;
        }

        /// <summary>
        /// Replaces the given elements with one new group appended at the end of the list; the
        /// group holds the same element objects that were taken out of the list.
        /// </summary>
        public ISGGroupElement ElementsToGroupElement(ISGElementCollection elements)
        {
            //锁定判断
            for (int i = 0; i < elements.Count; i++)
            {
                if (elements[i].Locked == true)
                {
                    return null;
                }
            }
            //事件
            SGGroupElementOptEventArgs args;
            if (_sgEvent != null)
            {
                args = new SGGroupElementOptEventArgs(null, elements, _sheet);
                _sgEvent.OnBeforeElementsToGroup(null, args);
                if (args.CancelEdit)
                {
                    return null;
                }
            }
            ISGGroupElement groupElement=new SGGroupElement();
            //创建GroupElement
            //这样就便于重做或撤消的操作
            if (_sheet.CanUndoRedo)
            {
                ISGOperatorRecord record = new SGOperatorRecord();
                record.OperateType = SGOperationTypeEnum.groupElement;
                for (int i = 0; i < elements.Count; i++)
                {
                    ISGElement element = elements[i];
                    element.Selected = false;
                    // Indexes are read before the batch removal below, so each is the member's
                    // original slot, which Undo reinserts into.
                    int index = elementList.IndexOf(element);
                    record.BeforeOperateElements.AddElement(index, element);
                }
               
                elementList.Remove(elements);
                groupElement.Elements.Add(-1, elements);
                elementList.Add(-1, groupElement);
                // Read after appending, so it is the last slot; Redo puts the group back at this
                // index.
                record.AfterOperateElements.AddElement(elementList.IndexOf(groupElement), groupElement);
                this.AddUndoRecord(record);
            }
            else
            {
                //执行删除
                elementList.Remove(elements);
                groupElement.Elements.Add(-1, elements);
                //插入element
                elementList.Add(-1, groupElement);
            }
            if (_sgEvent != null)
            {
                // The after-event gets fresh args that now include the created group.
                args=new SGGroupElementOptEventArgs(groupElement, elements, _sheet);
                _sgEvent.OnAfterElementsToGroup(null, args);
            }
            return groupElement;
        }

        /// <summary>
        /// Ungroups only when exactly one element is selected, it is unlocked, and its Type is
        /// elementGroupType; otherwise returns null.
        /// </summary>
        public ISGElementCollection SelectGroupElementToElements()
        {
            //获取选择的图形
            ISGElementCollection selectContainer = this.GetSelectElements();
            if (selectContainer.Count != 1)
            {
                return null;
            }
            //是否锁定判断
            if (selectContainer[0].Locked == true)
            {
                return null;
            }
            ISGElement element = selectContainer[0];
            if (element.Type != SGElementTypeEnum.elementGroupType)
            {
                return null;
            }
            ISGGroupElement groupElement = (ISGGroupElement)element;
            return GroupElementToElements(groupElement);
        }

        /// <summary>
        /// Removes the group and appends its children at the end of the list, not at the group's
        /// old slot; returns the group's own child collection.
        /// </summary>
        public ISGElementCollection GroupElementToElements(ISGGroupElement groupElement)
        {
            if (groupElement.Locked == true)
            {
                return null;
            }
            if (_sgEvent != null)
            {
                SGGroupElementOptEventArgs args = new SGGroupElementOptEventArgs(groupElement, null, _sheet);
                _sgEvent.OnBeforeGroupToElements(null, args);
                if (args.CancelEdit)
                {
                    return null;
                }
            }
            //undo redo
            if (_sheet.CanUndoRedo)
            {
                ISGOperatorRecord record = new SGOperatorRecord();
                record.OperateType = SGOperationTypeEnum.ungroupElement;
                record.BeforeOperateElements.AddElement(elementList.IndexOf(groupElement), groupElement);
                elementList.Remove(groupElement);
                
                // Count after the group's removal is where the first child lands: with 5 items
                // including the group, 4 remain, so the children are recorded at 4, 5, and so on.
                int modifyIndex = elementList.Count;
                for (int i = 0; i < groupElement.Elements.Count; i++)
                {
                    ISGElement addElement = groupElement.Elements[i];
                    elementList.Add(-1, addElement);
                    record.AfterOperateElements.AddElement(modifyIndex + i, addElement);
                }
                this.AddUndoRecord(record);
            }
            else
            {
                elementList.Remove(groupElement);
                //添加子元素
                for (int i = 0; i < groupElement.Elements.Count; i++)
                {
                    ISGElement element = groupElement.Elements[i];
                    elementList.Add(-1, element);
                }
            }
            if (_sgEvent != null)
            {
                SGGroupElementOptEventArgs args = new SGGroupElementOptEventArgs(groupElement, groupElement.Elements, _sheet);
                _sgEvent.OnAfterGroupToElements(null, args);
            }
            //返回子元素
            return groupElement.Elements;
        }

        #endregion

        #region ISGOperator 成员

        /// <summary>
        /// Explicit interface members, reachable only through an ISGOperator reference.
        /// </summary>
        bool ISGOperator.CanRedo()
        {
            if (this._redoStack.Count > 0)
            {
                return true;
            }
            return false;
        }

        bool ISGOperator.CanUndo()
        {
            if (this._undoStack.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Drops both histories; always returns true.
        /// </summary>
        public bool ClearOperatorPool()
        {
            this._redoStack.Clear(); 
            this._undoStack.Clear();
            return true;
        }

        /// <summary>
        /// Moves the newest redo record back onto the undo stack, then reapplies it to the inner
        /// list with no events and no new record. The record is moved before the switch, so a
        /// record of an unlisted type still changes stacks.
        /// </summary>
        public void Redo()
        {
            if (_redoStack.Count==0)
            {
                return;
            }
            ISGOperatorRecord record = _redoStack.Pop();
            this._undoStack.Push(record);
            //进行操作
            switch (record.OperateType)
            {
                default:
                    return;
                case SGOperationTypeEnum.deleteElement:
                    for (int i = 0; i < record.BeforeOperateElements.Count; i++)
                    {
                        SGOperatorElementPair pair = record.BeforeOperateElements[i];
                        this.elementList.Remove(pair.Element);
                    }
                    break;
                case SGOperationTypeEnum.insertElement:
                    for (int i = 0; i < record.AfterOperateElements.Count; i++)
                    {
                        SGOperatorElementPair pair = record.AfterOperateElements[i];
                        this.elementList.Add(pair.Index, pair.Element);
                    }
                    break;
                case SGOperationTypeEnum.modifyElement:
                    for (int i = 0; i < record.AfterOperateElements.Count; i++)
                    {
                        // Writes the record's after image itself into the list, so that object
                        // becomes the stored element.
                        this.elementList[record.AfterOperateElements[i].Index] = record.AfterOperateElements[i].Element;
                    }
                    break;
                case SGOperationTypeEnum.groupElement:
                    for (int i = 0; i < record.BeforeOperateElements.Count; i++)
                    {
                        SGOperatorElementPair pair = record.BeforeOperateElements[i];
                        this.elementList.Remove(pair.Element);
                    }
                    // A group record holds a single after pair, the group itself.
                    this.elementList.Add(record.AfterOperateElements[0].Index, record.AfterOperateElements[0].Element);
                    break;
                case SGOperationTypeEnum.ungroupElement:
                    {
                        SGOperatorElementPair pair = record.BeforeOperateElements[0];
                        this.elementList.Remove(pair.Element);
                        for (int i = 0; i < record.AfterOperateElements.Count; i++)
                        {
                            pair = record.AfterOperateElements[i];
                            this.elementList.Add(pair.Index, pair.Element);
                        }
                        break;
                    }
                case SGOperationTypeEnum.moveElement:
                    {
                        ISGElement element = record.AfterOperateElements[0].Element;
                        // Removes by index rather than by element, so the list must be in the same
                        // order as when the move was recorded.
                        this.elementList.Remove(record.BeforeOperateElements[0].Index);
                        this.elementList.Add(record.AfterOperateElements[0].Index, element);
                        break;
                    }
                case SGOperationTypeEnum.nothingOperator:
                    break;
            }
        }

        /// <summary>
        /// Mirror of Redo: pops from the undo stack, pushes onto the redo stack, then reverses the
        /// recorded change.
        /// </summary>
        public void Undo()
        {
            if (_undoStack.Count==0)
            {
                return;
            }
            ISGOperatorRecord record = _undoStack.Pop();
            this._redoStack.Push(record);
            switch (record.OperateType)
            {
                default:
                    return;
                case SGOperationTypeEnum.deleteElement:
                    for (int i = 0; i < record.BeforeOperateElements.Count; i++)
                    {
                        SGOperatorElementPair pair = record.BeforeOperateElements[i];
                        // Reinserts at the pre-delete indexes in record order.
                        this.elementList.Add(pair.Index, pair.Element);
                    }
                    break;
                case SGOperationTypeEnum.insertElement:
                    for (int i = 0; i < record.AfterOperateElements.Count; i++)
                    {
                        SGOperatorElementPair pair = record.AfterOperateElements[i];
                        this.elementList.Remove(pair.Element);
                    }
                    break;
                case SGOperationTypeEnum.modifyElement:
                    for (int i = 0; i < record.AfterOperateElements.Count; i++)
                    {
                        // Pairs before and after images by position i; a modify record holds one
                        // pair on each side.
                        this.elementList[record.AfterOperateElements[i].Index] = record.BeforeOperateElements[i].Element;
                    }
                    break;
                case SGOperationTypeEnum.groupElement:
                    // The group comes out first so the members reinsert at their original indexes
                    // in a list that no longer contains it.
                    this.elementList.Remove(record.AfterOperateElements[0].Element);
                    for (int i = 0; i < record.BeforeOperateElements.Count; i++)
                    {
                        SGOperatorElementPair pair = record.BeforeOperateElements[i];
                       this.elementList.Add(pair.Index, pair.Element);
                    }
                    break;
                case SGOperationTypeEnum.ungroupElement:
                    for (int i = 0; i < record.AfterOperateElements.Count; i++)
                    {
                        SGOperatorElementPair pair = record.AfterOperateElements[i];
                        this.elementList.Remove(pair.Element);
                    }
                    {
                        // After the children are removed by element, the group returns to the slot
                        // it had before ungrouping.
                        SGOperatorElementPair pair = record.BeforeOperateElements[0];
                        this.elementList.Add(pair.Index, pair.Element);
                    }
                    break;
                case SGOperationTypeEnum.moveElement:
                    {
                        ISGElement element = record.BeforeOperateElements[0].Element;
                        // Removes from the new slot and reinserts at the old one, the inverse of
                        // Move.
                        this.elementList.Remove(record.AfterOperateElements[0].Index);
                        this.elementList.Add(record.BeforeOperateElements[0].Index, element);
                        break;
                    }
                case SGOperationTypeEnum.nothingOperator:
                    break;
            }
        }
        #endregion

        #region ISGOperator 成员

        /// <summary>
        /// Each new record clears the redo history, since undone steps replayed after a fresh edit
        /// would apply to a different list.
        /// </summary>
        public void AddUndoRecord(ISGOperatorRecord record)
        {
            _undoStack.Push(record);
            _redoStack.Clear();
        }

        #endregion

        #region ISGSelector 成员

        /// <summary>
        /// Unlike GetSelectElements, builds from clones through the indexer, so changes to the
        /// returned elements do not reach the stored ones.
        /// </summary>
        public ISGElementCollection SelectContainer
        {
            get
            {
                ISGElementCollection container = new SGElementCollection();
                for (int i = 0; i < elementList.Count; i++)
                {
                    if (elementList[i].Selected == true)
                    {
                        container.Add(-1,this[i]);
                    }
                }
                return container;
            }
        }

        #endregion

        #region ISGProtoElements 成员

        /// <summary>
        /// Raw access: returns the stored instance and removes by index, with no events and no undo
        /// record.
        /// </summary>
        public ISGElement GetItem(int index)
        {
            return elementList[index];
        }

        public bool Remove(int index)
        {
            return elementList.Remove(index);
        }

        #endregion
    }
}

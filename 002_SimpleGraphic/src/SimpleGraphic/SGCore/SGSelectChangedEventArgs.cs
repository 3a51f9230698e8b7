/*
 * Carries one element's selection change to event handlers: the constructor records whether the
 * element was selected before and after the change, the element itself and the sheet that holds
 * it. The before flag, the after flag and the element are exposed through read-write properties.
 * Any handler can therefore change them, and later handlers that receive the same instance see the
 * changed values.
 */
using System;
using global::SimpleGraphic.SGElement;

namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// 事件信息
    /// </summary>
    public class SGSelectChangedEventArgs : EventArgs
    {
        private ISGSheet _sheet;
        private ISGElement _changeElement;
        private bool _beforeSelect;
        private bool _afterSelect;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="beforeSelect">改变前是否被选择</param>
        /// <param name="afterSelect">改变后是否被选择</param>
        /// <param name="changeElement">选择状态发生变化的元素</param>
        /// <param name="sheet">元素所在的图纸</param>
        public SGSelectChangedEventArgs(bool beforeSelect, bool afterSelect,ISGElement changeElement, ISGSheet sheet)
        {
            // Parameters arrive in the order before flag, after flag, element, sheet. Swapping the
            // two bool arguments at a call site still compiles and reverses the reported change.
            _beforeSelect = beforeSelect;
            _afterSelect = afterSelect;
            _changeElement = changeElement;
            _sheet = sheet;
        }
        /// <summary>
        /// 选择状态发生变化的元素
        /// </summary>
        public ISGElement ChangeElement
        {
            get
            {
                return _changeElement;
            }
            set
            {

                _changeElement = value;
            }
        }

        /// <summary>
        /// 改变后是否被选择状态
        /// </summary>
        public bool AfterSelect
        {
            get
            {
                return _afterSelect;
            }
            set
            {

                _afterSelect = value;
            }
        }

        /// <summary>
        /// 改变前是否被选择状态
        /// </summary>
        public bool BeforeSelect
        {
            get
            {
                return _beforeSelect;
            }
            set
            {
                _beforeSelect = value;
            }
        }
    }
}

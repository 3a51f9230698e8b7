/*
 * Base wrapper that the property grid shows for an element of any type, exposing the element's
 * attribute set and its label location in the "图元" category. The control and element fields are
 * protected so that type-specific subclasses can reach them. Both properties build new wrapper
 * objects on every read instead of caching them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;

using WFControlEx.PropertySurport.Util;

namespace WFControlEx.PropertySurport.SGElement
{
    /// <summary>
    /// 图元属性整理 - 各类图元属性整理的基类
    /// </summary>
    public class SGElementPropertySurport
    {
        #region 字段

        protected ISGControl _sgControl;
        protected ISGElement _element;

        #endregion

        #region 构造函数

        public SGElementPropertySurport(ISGControl control, ISGElement element)
        {
            _sgControl = control;
            _element = element;
        }

        #endregion

        #region 属性

        [Category("图元")]
        [Editor(typeof(Util.SGAttributeCollectionEditor), typeof(UITypeEditor))]
        [DisplayName("属性集")]
        public SGAttributeCollectionPropertySurport Attributes
        {
            get
            {
                // Each read copies the current key and value pairs into a new list. The returned
                // collection wrapper also receives the control and the element, so the collection
                // editor gets both along with the copied pairs.
                IList<SGKeyValuePropertySurport> list = new List<SGKeyValuePropertySurport>();
                for (int i = 0; i < _element.Attributes.Count; i++)
                {
                    list.Add(new SGKeyValuePropertySurport(_element.Attributes[i].Key, _element.Attributes[i].Value));
                }
                return new SGAttributeCollectionPropertySurport(_sgControl, _element, list);
            }
        }

        [Category("图元")]
        [DisplayName("标注位置")]
        public SGLabelLocationPropertySurport LabelLocation
        {
            // A new label-location wrapper comes from the factory on every read.
            get { return SGLabelLocationPropertySurport.NewInstance(_sgControl, _element); }
        }

        #endregion
    }
}

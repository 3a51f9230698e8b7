//-------------------------------------------------------------------------------------------------
// SGArcElementPropertySurport.cs
//-------------------------------------------------------------------------------------------------
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGUtil;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGElement;

using WFControlEx.PropertySurport.SGShape;

namespace WFControlEx.PropertySurport.SGElement
{
    /// <summary>
    /// Property-grid wrapper for an arc element, showing width, dash style and an editable point
    /// list under the 弧 category.
    /// </summary>
    public class SGArcElementPropertySurport : SGElementPropertySurport
    {
        /// <summary>
        /// The element given to the constructor, kept under its arc interface so arc members are
        /// read without a cast.
        /// </summary>
        private ISGArcElement _arcElement;

        public SGArcElementPropertySurport(ISGControl control, ISGArcElement element)
            : base(control, element)
        {
            _arcElement = element;
        }

        #region 属性

        [DisplayName("线宽")]
        [Category("弧")]
        public float BoundWidth
        {
            get { return _arcElement.BoundWidth; }
            // The value goes onto the element first, then the element is handed to the active
            // sheet's ModifyElement and the control is refreshed, so the sheet and the redraw both
            // see the new value.
            set
            {
                _arcElement.BoundWidth = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [Category("弧")]
        [DisplayName("线型")]
        public System.Drawing.Drawing2D.DashStyle DashStyle
        {
            get { return _arcElement.DashStyle; }
            set
            {
                _arcElement.DashStyle = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [Category("弧")]
        [Editor(typeof(WFControlEx.PropertySurport.SGShape.SGPointCollectionPropertyEditor), typeof(UITypeEditor))]
        [DisplayName("点集")]
        public SGPointCollectionPropertySurport Geometry
        {
            // Builds a new list on every read by wrapping each point of the arc geometry in index
            // order; the geometry must be an ISGPointCollection or the cast throws
            // InvalidCastException.
            get
            {
                IList<SGPointPropertySurport> list = new List<SGPointPropertySurport>();
                ISGPointCollection points = (ISGPointCollection)_arcElement.Geometry;
                for (int i = 0; i < points.Count; i++)
                {
                    list.Add(new SGPointPropertySurport(points[i]));
                }
                // The limit of 3 stops the collection from growing: with three points in it,
                // another insert is dropped without error, while a list of two still accepts one
                // more.
                return new SGPointCollectionPropertySurport(3, _sgControl, _element, list);
            }
        }

        #endregion
    }
}

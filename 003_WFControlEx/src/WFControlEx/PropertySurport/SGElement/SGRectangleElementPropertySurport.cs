//-------------------------------------------------------------------------------------------------
// SGRectangleElementPropertySurport.cs
//-------------------------------------------------------------------------------------------------
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using System.Windows.Forms;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGUtil;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGElement;

using WFControlEx.PropertySurport.SGShape;

namespace WFControlEx.PropertySurport.SGElement
{
    /// <summary>
    /// Property-grid wrapper for an ISGArcRectangleElement, showing border and fill colour, width,
    /// dash style and the point list under the 多边形 category.
    /// </summary>
    public class SGRectangleElementPropertySurport : SGElementPropertySurport
    {
        /// <summary>
        /// The constructor's element under its ISGArcRectangleElement interface, giving access to
        /// colours, width, dash style and geometry.
        /// </summary>
        private ISGArcRectangleElement _arcRectangleElement;

        public SGRectangleElementPropertySurport(ISGControl control, ISGArcRectangleElement element)
            : base(control, element)
        {
            _arcRectangleElement = element;
        }

        #region 属性

        [Category("多边形")]
        [DisplayName("边框色")]
        public System.Drawing.Color BoundColor
        {
            get { return _arcRectangleElement.BoundColor.Color; }
            // The colour is written into the Color member of the existing BoundColor object rather
            // than replacing that object, then the element goes to the active sheet's
            // ModifyElement and the control is refreshed.
            set
            {
                _arcRectangleElement.BoundColor.Color = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [Category("多边形")]
        [DisplayName("填充色")]
        public System.Drawing.Color FillColor
        {
            get { return _arcRectangleElement.FillColor.Color; }
            // Same order for the fill colour: FillColor's Color member first, sheet notification
            // second, redraw last.
            set
            {
                _arcRectangleElement.FillColor.Color = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [DisplayName("线宽")]
        [Category("多边形")]
        public float BoundWidth
        {
            get { return _arcRectangleElement.BoundWidth; }
            set
            {
                _arcRectangleElement.BoundWidth = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [Category("多边形")]
        [DisplayName("线型")]
        public System.Drawing.Drawing2D.DashStyle DashStyle
        {
            get { return _arcRectangleElement.DashStyle; }
            set
            {
                _arcRectangleElement.DashStyle = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [Category("多边形")]
        [DisplayName("点集")]
        [Editor(typeof(WFControlEx.PropertySurport.SGShape.SGPointCollectionPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public SGPointCollectionPropertySurport Geometry
        {
            // Builds a fresh list on each read: every point of the geometry gets its own
            // SGPointPropertySurport wrapper, in index order.
            get
            {
                IList<SGPointPropertySurport> list = new List<SGPointPropertySurport>();
                // The rectangle's geometry is treated as a point collection; any other geometry
                // type makes this cast throw InvalidCastException.
                ISGPointCollection points = (ISGPointCollection)_arcRectangleElement.Geometry;
                for (int i = 0; i < points.Count; i++)
                {
                    list.Add(new SGPointPropertySurport(points[i]));
                }
                // With -1 there is no cap, so the editor can add points beyond the current count,
                // and all of them are written back when the dialog is confirmed.
                return new SGPointCollectionPropertySurport(-1, _sgControl, _element, list);
            }
        }


        #endregion
    }
}

//-------------------------------------------------------------------------------------------------
// SGPolylineElementPropertySurport.cs
//-------------------------------------------------------------------------------------------------
using System.Collections;
using System.Collections.Generic;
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
    /// Property-grid wrapper for a polyline element, showing width, dash style and an editable
    /// point list under the 线 category.
    /// </summary>
    public class SGPolylineElementPropertySurport : SGElementPropertySurport
    {
        /// <summary>
        /// The constructor's element under its polyline interface, so its geometry and line
        /// settings are read without a cast.
        /// </summary>
        private ISGPolylineElement _polylineElement;

        public SGPolylineElementPropertySurport(ISGControl control, ISGPolylineElement element)
            : base(control, element)
        {
            _polylineElement = element;
        }

        #region 属性

        [DisplayName("线宽")]
        [Category("线")]
        public float BoundWidth
        {
            get { return _polylineElement.BoundWidth; }
            // Write-through setter: the element changes first, then the active sheet's
            // ModifyElement is called and the control is refreshed, so nothing is redrawn before
            // the value is in place.
            set
            {
                _polylineElement.BoundWidth = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [Category("线")]
        [DisplayName("线型")]
        public System.Drawing.Drawing2D.DashStyle DashStyle
        {
            get { return _polylineElement.DashStyle; }
            set
            {
                _polylineElement.DashStyle = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [Category("线")]
        [Editor(typeof(WFControlEx.PropertySurport.SGShape.SGPointCollectionPropertyEditor), typeof(UITypeEditor))]
        [DisplayName("点集")]
        public SGPointCollectionPropertySurport Geometry
        {
            // Each read wraps the current points in new SGPointPropertySurport objects; the
            // geometry must be an ISGPointCollection or the cast throws InvalidCastException.
            get
            {
                IList<SGPointPropertySurport> list = new List<SGPointPropertySurport>();
                ISGPointCollection points = (ISGPointCollection)_polylineElement.Geometry;
                for (int i = 0; i < points.Count; i++)
                {
                    list.Add(new SGPointPropertySurport(points[i]));
                }
                // -1 leaves the point count open, so the collection editor may add any number of
                // points; the editor still rejects a result with fewer than two when its dialog
                // closes.
                return new SGPointCollectionPropertySurport(-1, _sgControl, _element, list);
            }
        }

        #endregion
    }
}

/*
 * Property grid wrapper for one point, taken from an element's geometry or passed in by a caller
 * such as the ellipse center. X and Y write straight to the wrapped point. When a control was
 * supplied they also report the element as modified and repaint, so the drawing shows the change.
 */
using System.ComponentModel;

using SimpleGraphic.SGShape;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGCore;

namespace WFControlEx.PropertySurport.SGShape
{
    /// <summary>
    /// 点属性整理
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SGPointPropertySurport
    {
        #region 字段

        private ISGPoint _point;
        private ISGElement _element;
        private ISGControl _control;

        #endregion

        #region 构造函数

        public SGPointPropertySurport()
        {
            // With no control the wrapper edits its own new point, and no sheet is notified of
            // changes.
            _point = new SGPoint();
        }

        public SGPointPropertySurport(ISGPoint point)
        {
            _point = point;
        }

        /// <summary>
        /// 图元的几何形状就是这个点
        /// </summary>
        public SGPointPropertySurport(ISGControl control, ISGElement element)
            : this(control, element, (ISGPoint)element.Geometry)
        {
        }

        public SGPointPropertySurport(ISGControl control, ISGElement element, ISGPoint point)
        {
            _control = control;
            _element = element;
            _point = point;
        }

        #endregion

        #region 属性

        [DisplayName("X")]
        public double X
        {
            get { return _point.X; }
            set
            {
                _point.X = value;
                // Only wrappers built with a non-null control notify the sheet; the other
                // constructors leave the control null, so the change stays on the point alone.
                if (_control != null)
                {
                    _control.ActiveSheet.ModifyElement(_element);
                    _control.Refresh();
                }
            }
        }

        [DisplayName("Y")]
        public double Y
        {
            get { return _point.Y; }
            set
            {
                _point.Y = value;
                if (_control != null)
                {
                    _control.ActiveSheet.ModifyElement(_element);
                    _control.Refresh();
                }
            }
        }

        #endregion
    }
}

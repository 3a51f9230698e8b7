/*
 * Lets a property grid edit an ellipse element's border colour, fill colour, border width, dash
 * style and shape under the 椭圆 category. Every setter follows the same order: change the element,
 * pass it to the active sheet's ModifyElement, then refresh the control so the edit is shown. The
 * colours are set through the Color member of the element's BoundColor and FillColor objects
 * rather than by replacing those objects. The shape comes from SGEllipsePropertySurport, created
 * against the same control and element.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;

using WFControlEx.PropertySurport.SGShape;

namespace WFControlEx.PropertySurport.SGElement
{
    /// <summary>
    /// 椭圆框属性整理
    /// </summary>
    public class SGEllipseElementPropertySurport : SGElementPropertySurport
    {
        /// <summary>
        /// The constructor's element under its ellipse interface, giving access to colours, width,
        /// dash style and geometry without a cast.
        /// </summary>
        private ISGEllipseElement _ellipseElement;

        public SGEllipseElementPropertySurport(ISGControl control, ISGEllipseElement element)
            : base(control, element)
        {
            _ellipseElement = element;
        }

        #region 属性

        [Category("椭圆")]
        [DisplayName("边色")]
        public System.Drawing.Color BoundColor
        {
            get { return _ellipseElement.BoundColor.Color; }
            set 
            {
                _ellipseElement.BoundColor.Color = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [Category("椭圆")]
        [DisplayName("填充色")]
        public System.Drawing.Color FillColor
        {
            get { return _ellipseElement.FillColor.Color; }
            set 
            {
                _ellipseElement.FillColor.Color = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [DisplayName("线宽")]
        [Category("椭圆")]
        public float BoundWidth
        {
            get { return _ellipseElement.BoundWidth; }
            set 
            {
                _ellipseElement.BoundWidth = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [DisplayName("线型")]
        [Category("椭圆")]
        public System.Drawing.Drawing2D.DashStyle DashStyle
        {
            get { return _ellipseElement.DashStyle; }
            set 
            {
                _ellipseElement.DashStyle = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [Category("椭圆")]
        [DisplayName("形状")]
        public SGEllipsePropertySurport Geometry
        {
            get
            {
                // Created anew on each read from the current control and element.
                return SGEllipsePropertySurport.NewInstance(_sgControl, _element);
            }
        }

        #endregion
    }
}

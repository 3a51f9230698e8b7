/*
 * Lets a property grid edit an image element under the 图片 category: its width, height, angle and
 * image data, plus its position through a point wrapper. Each setter changes the element, then
 * passes it to the active sheet's ModifyElement and refreshes the control, in that order.
 */
using System.Drawing;
using System.ComponentModel;

using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;

using WFControlEx.PropertySurport.SGShape;

namespace WFControlEx.PropertySurport.SGElement
{
    public class SGImageElementPropertySurport : SGElementPropertySurport
    {
        /// <summary>
        /// The constructor's element under its image interface, used for size, angle and data and
        /// as the source of the position wrapper.
        /// </summary>
        private ISGImageElement _imageElement;

        public SGImageElementPropertySurport(ISGControl control, ISGImageElement element)
            : base(control, element)
        {
            _imageElement = element;
        }

        #region 属性

        [DisplayName("宽度")]
        [Category("图片")]
        private double Width
        {
            get
            {
                return _imageElement.Width;
            }
            set
            {
                // Width and Height are set separately, so changing both means two element updates,
                // two ModifyElement calls and two redraws.
                _imageElement.Width = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [DisplayName("高度")]
        [Category("图片")]
        private double Height
        {
            get
            {
                return _imageElement.Height;
            }
            set
            {
                _imageElement.Height = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [Category("图片")]
        [DisplayName("角度")]
        private double Angle
        {
            get
            {
                return _imageElement.Angle;
            }
            set
            {
                _imageElement.Angle = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [DisplayName("图片")]
        [Category("图片")]
        private System.Drawing.Image Data
        {
            get
            {
                return _imageElement.Data;
            }
            set
            {
                _imageElement.Data = value;
                _sgControl.ActiveSheet.ModifyElement(_element);
                _sgControl.Refresh();
            }
        }

        [Category("图片")]
        [DisplayName("形状")]
        public SGPointPropertySurport Geometry
        {
            // A new point wrapper on each read, built from the control and the image element
            // itself rather than from a separate point object.
            get { return new SGPointPropertySurport(_sgControl, _imageElement); }
        }

        #endregion
    }
}

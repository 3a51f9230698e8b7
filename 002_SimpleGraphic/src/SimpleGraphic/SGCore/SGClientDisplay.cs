/*
 * Maps graphic coordinates to pixel positions inside a client rectangle. The rectangle is given at
 * construction or by `SetClientRect`, and the base display's `ClipEnvelope` supplies the
 * graphic-space bounds; the Y axis is flipped so that larger graphic Y values land nearer the top.
 */
using System;
using System.Drawing;

using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;

namespace SimpleGraphic.SGCore
{
    public class SGClientDisplay : SGDisplay
    {
        private Rectangle _rect;
        public SGClientDisplay()
            : base()
        {
        }

        public SGClientDisplay(ISGControl control, Rectangle rect, Graphics graphics)
        {
            _rect = rect;
            _control = control;
            Graphics = graphics;
        }

        public override Rectangle ClientRect
        {
            get
            {
                return _rect;
            }
        }

        public void SetClientRect(Rectangle clientRect)
        {
            _rect = clientRect;
        }

        public override Point GraphicToClient(ISGPoint point)
        {
            // If the clip envelope is narrower or shorter than `MIN_GRAPHIC_DISTANCE`, the
            // divisions below would blow up, so `Point.Empty` (0,0) is returned instead.
            if ((ClipEnvelope.XMax - ClipEnvelope.XMin) < SGConstData.MIN_GRAPHIC_DISTANCE || (ClipEnvelope.YMax - ClipEnvelope.YMin) < SGConstData.MIN_GRAPHIC_DISTANCE)
                return Point.Empty;
            Point clientPoint;
            clientPoint = new Point();
            // Linear scaling example: clip X 0..100 and client Left 0, Right 200 put point.X 25 at
            // 0 + 25*200/100 = 50.
            clientPoint.X = ClientRect.Left + Convert.ToInt32((point.X - this.ClipEnvelope.XMin) * (this.ClientRect.Right - this.ClientRect.Left) / (this.ClipEnvelope.XMax - this.ClipEnvelope.XMin));
            // Y is measured up from the bottom edge: clip Y 0..100 and client Top 0, Bottom 200
            // put point.Y 25 at 200 - 50 = 150.
            clientPoint.Y = ClientRect.Bottom - Convert.ToInt32((point.Y - this.ClipEnvelope.YMin) * (this.ClientRect.Bottom - this.ClientRect.Top) / (this.ClipEnvelope.YMax - this.ClipEnvelope.YMin));

            return clientPoint;
        }
    }
}

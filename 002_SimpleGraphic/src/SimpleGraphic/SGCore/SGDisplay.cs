/*
 * Renders drawing elements onto a GDI+ Graphics and converts between world coordinates and client
 * pixels. World coordinates come from the control's active sheet extent, with Y pointing up.
 * Client pixels come from the control's ClientRect, with Y pointing down. Every draw method maps
 * its geometry through GraphicToClient or EnvelopeToRectangle, paints with one shared Pen and
 * SolidBrush, and then calls DrawElementShowStyle to add selection markers and labels. The
 * Graphics property must be assigned before any drawing. The MeasureString overloads use
 * MeasureCharacterRanges to place and hit-test a text caret.
 */
using System;

using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;

using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;
using SimpleGraphic.SGElement;

using SGConstData=SimpleGraphic.SGUtil.SGConstData;

namespace SimpleGraphic.SGCore
{
	/// <summary>
	/// SGDisplay 的摘要说明。
	/// </summary>
	/// 
	public class SGDisplay : ISGDisplay
	{
        /// <summary>
        /// 上次鼠标划过的元素
        /// </summary>
        private bool m_ShowTextHot=false;        
        /// <summary>
        /// Hot-text state is written by DrawTextHot and read by DrawText. It holds the UID of the
        /// text element that gets a caret line and the text whose last character positions that
        /// line.
        /// </summary>
        private string m_drawTextHotUid="";
        private string m_drawText="";

        /// <summary>
        /// Supplies the world extent (ActiveSheet.Extent), the client rectangle and the default
        /// font. The parameterless constructor leaves it null, so coordinate conversion, axes and
        /// rulers only work after the other constructor.
        /// </summary>
        protected ISGControl _control;
        /// <summary>
        /// One pen and one brush are reused by every draw call. Each method sets only the
        /// properties it needs, and anything it does not set is inherited from the previous call.
        /// For example, DrawAxes sets color and width but keeps whatever DashStyle an earlier
        /// element left.
        /// </summary>
        private Pen _pen = new Pen(Color.Black);
        private SolidBrush _brush = new SolidBrush(Color.Black);

        public SGDisplay()
		{

		}

		public SGDisplay(ISGControl control)
		{
			_control=control;
            // The control-point marker starts as a green circle. DrawElementShowStyle recolors it
            // red or blue each time it marks a selected element.
            _showControlElement.ElementColor = new SGRGBColor(Color.Green);
            _showControlElement.SimpleElementType = SGPointSimpleElementType.sgCirclePointSimpleElement;

		}

		#region ISGDisplay 成员

        /// <summary>
        /// get 当前control DC句柄
        /// </summary>
        public IntPtr HDC
        {
            // Each read calls GetHdc on the current Graphics, so Graphics must be set. GDI+
            // requires a matching ReleaseHdc before that Graphics is drawn on again.
            get 
            {
                return this.Graphics.GetHdc();
            }
        }

        /// <summary>
        /// 绘制元素高亮提示
        /// </summary>
        /// <param name="text"></param>
        /// <param name="uid"></param>
        /// <param name="isShow"></param>
        public void DrawTextHot(string text,string uid,bool isShow)
        {
            // Only stores the state; nothing is drawn until the next DrawText call for the element
            // whose ElementUID equals uid.
            m_drawTextHotUid = uid;
            m_ShowTextHot = isShow;
            this.m_drawText = text;
        }

		public ISGEnvelope ClipEnvelope
		{
            get
            {
                // Read fresh on every access, so conversions follow pans and zooms of the active
                // sheet at once. The conversion methods read it several times per point.
                return _control.ActiveSheet.Extent;
            }

		}

		private Graphics _graphics=null;
		public Graphics Graphics
		{
			get
			{
				return _graphics;
			}
			set
			{
				// The smoothing mode is applied only here. Changing SmoothingMode later does not
				// affect the Graphics already assigned until it is set again.
				_graphics=value;
				if (_graphics!=null)
				{
					_graphics.SmoothingMode=_smoothingMode;
				}
			}
		}

		public Rectangle CreateClientRect(int x, int y, int width, int height)
		{
			return new Rectangle(x,y,width,height);
		}

		public virtual Rectangle ClientRect
		{
			get
			{
				return _control.ClientRect;
			}
		}

		public ISGPoint ClientToGraphic(Point point)
		{
			ISGPoint graphicPoint=new SGPoint();
			// Scales the pixel offset by the extent-per-pixel ratio. With extent X 0..100 and a
			// client 500 px wide, pixel X 250 gives 0 + 250*100/500 = 50. Y is measured down from
			// YMax, so pixel Y 0 maps to YMax. The pixel is taken as relative to the client
			// origin; ClientRect.Left and Top are not subtracted.
			graphicPoint.X=this.ClipEnvelope.XMin+(point.X*(this.ClipEnvelope.XMax-this.ClipEnvelope.XMin)/(this.ClientRect.Right-this.ClientRect.Left));
			graphicPoint.Y=this.ClipEnvelope.YMax-(point.Y*(this.ClipEnvelope.YMax-this.ClipEnvelope.YMin)/(this.ClientRect.Bottom-this.ClientRect.Top));
			return graphicPoint;
		}

		public virtual Point GraphicToClient(ISGPoint point)
		{
			// An extent narrower than MIN_GRAPHIC_DISTANCE on either axis would make the scale
			// unusable, so the method reports failure as Point.Empty. Callers test for
			// Point.Empty, so a point that maps exactly to client (0,0) is handled the same way.
			if ((this.ClipEnvelope.XMax-this.ClipEnvelope.XMin<SGConstData.MIN_GRAPHIC_DISTANCE)||(this.ClipEnvelope.YMax-this.ClipEnvelope.YMin<SGConstData.MIN_GRAPHIC_DISTANCE))
			{
				return Point.Empty;

			}
			Point clientPoint;
			try
			{
                clientPoint = new Point();
				// Example with extent 0..100 on both axes and ClientRect (0,0)-(500,400): world
				// (20,25) gives X = 0 + ToInt32(20*500/100) = 100 and Y = 400 -
				// ToInt32(25*400/100) = 300. Y is flipped by subtracting from Bottom.
				clientPoint.X=this.ClientRect.Left+Convert.ToInt32((point.X-this.ClipEnvelope.XMin)*(this.ClientRect.Right-this.ClientRect.Left)/(this.ClipEnvelope.XMax-this.ClipEnvelope.XMin));
				clientPoint.Y=this.ClientRect.Bottom-Convert.ToInt32((point.Y-this.ClipEnvelope.YMin)*(this.ClientRect.Bottom-this.ClientRect.Top)/(this.ClipEnvelope.YMax-this.ClipEnvelope.YMin));
			}
			catch
			{
				// Convert.ToInt32 throws OverflowException for values outside the int range or
				// NaN. This catch turns that, like any other exception, into Point.Empty.
				return Point.Empty;
			}
			return clientPoint;
		}

        /// <summary>
        /// Same mapping and failure rules as the ISGPoint overload, taking raw coordinates.
        /// DrawElementShowStyle uses it for label anchors computed from an envelope.
        /// </summary>
        public virtual Point GraphicToClient(double x, double y)
        {
            if ((this.ClipEnvelope.XMax - this.ClipEnvelope.XMin < SGConstData.MIN_GRAPHIC_DISTANCE) || (this.ClipEnvelope.YMax - this.ClipEnvelope.YMin < SGConstData.MIN_GRAPHIC_DISTANCE))
            {
                return Point.Empty;

            }
            Point clientPoint;
            try
            {
                clientPoint = new Point();
                clientPoint.X = this.ClientRect.Left + Convert.ToInt32((x - this.ClipEnvelope.XMin) * (this.ClientRect.Right - this.ClientRect.Left) / (this.ClipEnvelope.XMax - this.ClipEnvelope.XMin));
                clientPoint.Y = this.ClientRect.Bottom - Convert.ToInt32((y - this.ClipEnvelope.YMin) * (this.ClientRect.Bottom - this.ClientRect.Top) / (this.ClipEnvelope.YMax - this.ClipEnvelope.YMin));
            }
            catch
            {
                return Point.Empty;
            }
            return clientPoint;
        }


        /// <summary>
        /// Maps against an explicit rectangle and envelope instead of the control's current view,
        /// leaving the work to SGGeometryUtil.
        /// </summary>
        public Point GraphicToClient(ISGPoint point, Rectangle rect, ISGEnvelope env)
        {
            return SGGeometryUtil.GraphicToClient(point, rect, env);
 
        }

        /// <summary>
        /// Draws the line with the element's pen settings, then places decoration elements from
        /// polylineElement.Styles along it, then adds selection and label output. No line is drawn
        /// when any vertex fails to convert or fewer than two vertices remain.
        /// </summary>
        public void DrawPolyline(ISGPolylineElement polylineElement)
        {
            _pen.Color = polylineElement.ElementColor.Color;
            _pen.Width = polylineElement.BoundWidth;
            _pen.DashStyle = polylineElement.DashStyle;
            Point[] points = GraphicPointsToClientPoints((ISGPointCollection)polylineElement.Geometry);
            if (points == null)
                return;


            if (points == null || points.Length < 2)
                return;

            Graphics.DrawLines(_pen, points);

            //绘制线串元素的风格元素
            ISGPolyline polyline = (ISGPolyline)polylineElement.Geometry;

            for (int i = 0; i < polylineElement.Styles.Count; i++)
            {
                SGPolylineStyle style = polylineElement.Styles[i];

                switch (style.style)
                {
                    // Spreads Count copies Distance apart, centered on the midpoint of the line.
                    // Odd example: length 100, Count 3, Distance 10 gives startx = 50 - 10*1 = 40,
                    // so copies sit at 40, 50 and 60. Even example: Count 4 gives startx = 50 - 5
                    // - 10*1 = 35, so copies sit at 35, 45, 55 and 65, symmetric around 50.
                    case SGPolylineStyleEnum.polylineElementCenter:
                        //前提是复杂元素有多个简单元素，否则出错 
                        double length = polyline.Length();
                        double startx;
                        if (style.Count % 2 == 0)
                        {
                            startx = length / 2.00 - style.Distance / 2.00 - (style.Distance * ((style.Count - 2) / 2));
                        }
                        else
                        {
                            startx = length / 2.00 - (style.Distance * (style.Count / 2));
                        }
                        for (int j = 0; j < style.Count; j++)
                        {
                            // The template is cloned so that moving and rotating a copy never
                            // changes style.Element itself.
                            ISGElement element = (ISGElement)style.Element.Clone();
                            double ds = startx + (j * style.Distance);
                            ISGPolyline line1 = polyline.Line(ds);
                            ISGPoint point1 = polyline.QueryPoint(ds);

                            ISGPoint center = element.Center;

                            // Shifts the copy so that its center lands on the point at distance
                            // ds. It is then rotated about that point to follow the direction of
                            // polyline.Line(ds).
                            element.Geometry.Move(point1.X - center.X, point1.Y - center.Y);

                            element.Rotate(point1, line1.Angle);


                            // The copy draws itself back through this display, which overwrites
                            // the shared pen and brush. This is why the line itself is drawn
                            // before the styles.
                            element.Draw(this);
                        }
                        break;
                    case SGPolylineStyleEnum.polylineElementLeft:
                        {
                            ISGElement element = (ISGElement)style.Element.Clone();
                            ISGPolyline line1 = polyline.Line(0);
                            ISGPoint point1 = polyline.FromPoint;

                            ISGPoint center = element.Center;

                            element.Geometry.Move(point1.X - center.X, point1.Y - center.Y);

                            // The start decoration is turned by an extra PI, so it faces the
                            // opposite way from the first segment.
                            element.Rotate(point1, line1.Angle + Math.PI);

                            element.Draw(this);

                        }
                        break;
                    case SGPolylineStyleEnum.polylineElementRight:
                        {
                            ISGElement element = (ISGElement)style.Element.Clone();
                            // The end decoration uses the segment at the full length and sits on
                            // ToPoint without the extra half turn.
                            ISGPolyline line1 = polyline.Line(polyline.Length());
                            ISGPoint point1 = polyline.ToPoint;

                            ISGPoint center = element.Center;

                            element.Geometry.Move(point1.X - center.X, point1.Y - center.Y);

                            element.Rotate(point1, line1.Angle);


                            element.Draw(this);

                        }
                        break;
                }
            }

            this.DrawElementShowStyle(polylineElement);

            points = null;
        }

        public void DrawPolygon(ISGPolygonElement polygonElement)
        {
            Point[] points = GraphicPointsToClientPoints((ISGPointCollection)polygonElement.Geometry);
            if (points == null)
                return;
            if (polygonElement.BoundColor != null && polygonElement.BoundColor.Color != Color.Empty)
            {
                this._pen.Width = polygonElement.BoundWidth;
                this._pen.Color = polygonElement.BoundColor.Color;
                this._pen.DashStyle = polygonElement.DashStyle;
                // The outline is drawn before the fill, so the fill covers the inner half of a
                // wide border. A null color or Color.Empty skips that part.
                Graphics.DrawPolygon(this._pen, points);
            }
            if (polygonElement.FillColor != null && polygonElement.FillColor.Color != Color.Empty)
            {
                this._brush.Color = polygonElement.FillColor.Color;
                Graphics.FillPolygon(this._brush, points);
            }

            DrawElementShowStyle(polygonElement);



            points = null;
        }



        /// <summary>
        /// Draws rotated text by moving the origin to the element's center, rotating, and drawing
        /// into a rectangle expressed relative to that center. This makes the rotation pivot about
        /// the center.
        /// </summary>
        public void DrawText(ISGTextElement textElement)
        {
            _brush.Color=textElement.ElementColor.Color;
			Point start=GraphicToClient(textElement.Center);
			if (start==Point.Empty)
				return;
			Graphics.TranslateTransform(start.X,start.Y);
			//角度按逆时针计，屏幕坐标的Y轴向下，所以取反
			Graphics.RotateTransform(Convert.ToSingle(-textElement.Angle*180/Math.PI));
			ISGEnvelope envelope=textElement.Geometry.Envelope;
			envelope.Expand(textElement.Width/2,textElement.Height/2,false);
			// The envelope is grown by half the element's Width and Height through Expand(...,
			// false). A conversion failure or a zero-sized result aborts the call, and the
			// transform must then be reset.
			Rectangle rectangle=EnvelopeToRectangle(envelope);
			if (rectangle==Rectangle.Empty)
			{
				Graphics.ResetTransform();
				return;
			}
			// Converts the absolute client rectangle into coordinates relative to the translated
			// origin.
			rectangle.X-=start.X;
            rectangle.Y -= start.Y;
                
            // The caret line is drawn only when hot display is on and the stored UID is non-empty
            // and equals this element's UID.
            if (this.m_ShowTextHot && this.m_drawTextHotUid != "" && this.m_drawTextHotUid == textElement.ElementUID)
            {
                _pen.Color = Color.Black;
                float yy = 1.0f;
                if (this.m_drawText == "")
                {
                    // With no text yet, the caret is a vertical line one pixel inside the left
                    // edge, one font height tall.
                    this._graphics.DrawLine(_pen, rectangle.X + 1, rectangle.Y, rectangle.X + 1, rectangle.Y + textElement.Font.Height);
                }
                else
                {
                    // Measures the last character of the stored text inside the same rotated
                    // layout rectangle. The caret is drawn one pixel left of that character's
                    // right edge.
                    RectangleF tr = MeasureString(this._graphics, rectangle, this.m_drawText, this.m_drawText.Length - 1, textElement.Font);
                    this._graphics.DrawLine(_pen, tr.X + tr.Width - yy, tr.Y, tr.X + tr.Width - yy, tr.Y + tr.Height);
                }
            }


            Graphics.DrawString(textElement.Text,textElement.Font.Font,_brush,rectangle,textElement.Font.StringFormat);
			// ResetTransform restores the identity matrix, not any transform that was on Graphics
			// before this call.
			Graphics.ResetTransform();

            DrawElementShowStyle(textElement);


        }

        /// <summary>
        /// Returns the bounding box of the single character at index when text is laid out in rect
        /// with the font's format. The result is in the coordinate space of graphics at the time of
        /// the call.
        /// </summary>
        public RectangleF MeasureString(Graphics graphics, RectangleF rect, string drawText, int index, ISGFont font)
        {
            RectangleF rectLastSel;

            CharacterRange[] characterRanges ={new CharacterRange(index,1)};

            // Works on a copy of the font's format, so setting measurable ranges does not change
            // the format shared by DrawString.
            StringFormat stringFormat = new StringFormat( font.StringFormat);

            stringFormat.SetMeasurableCharacterRanges(characterRanges);



            Region[] stringRegions = graphics.MeasureCharacterRanges(drawText, font.Font, rect, stringFormat);

            rectLastSel = stringRegions[0].GetBounds(graphics);

            return rectLastSel;
        }

        /// <summary>
        /// 确定输入点（光标）所在的位置
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="rect"></param>
        /// <param name="drawText"></param>
        /// <param name="startString"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        public int MeasureString(Graphics graphics, RectangleF rect, string drawText, string startString, ISGFont font)
        {

            // Finds the character in drawText that sits on the line directly below the caret,
            // where the caret is after startString. It returns that character's index, or -1 if
            // none is found.
            int ret = -1;

            int startPos = startString.Length;

            RectangleF rectLastSel;

            // The reference box is the last character of startString laid out alone in rect, which
            // is where the caret stands.
            rectLastSel = this.MeasureString(graphics, rect, startString, startString.Length - 1, font);

            // GDI+ accepts at most 32 measurable character ranges per StringFormat, so characters
            // are measured in batches of 30.
            int stepNum = 30;


            for (int p = startPos; p < drawText.Length; p += stepNum)
            {

                CharacterRange[] characterRanges;

                // Example: drawText length 70, starting at 5. The batches are 5..34 (30 ranges),
                // 35..64 (30 ranges), then 65..69 (5 ranges, because 95 is not below 70).
                if ((p + stepNum) < drawText.Length)
                {

                    characterRanges = new CharacterRange[stepNum];

                }
                else
                {
                    characterRanges = new CharacterRange[drawText.Length - p];

                }

                for (int i = 0; i < characterRanges.Length; i++)
                {

                    characterRanges[i] = new CharacterRange(p + i, 1);
                }

                StringFormat stringFormat = new StringFormat(font.StringFormat);

                stringFormat.SetMeasurableCharacterRanges(characterRanges);



                Region[] stringRegions = graphics.MeasureCharacterRanges(drawText, font.Font, rect, stringFormat);

                for (int i = 0; i < stringRegions.Length; i++)
                {

                    RectangleF charBounds = stringRegions[i].GetBounds(graphics);


                    // A match lies within one character width of the caret horizontally, and its
                    // top is between half a height and two heights below the caret. The first such
                    // character is returned at once.
                    if ((Math.Abs(charBounds.X - rectLastSel.X) < charBounds.Width) && ((charBounds.Y - rectLastSel.Y) > (charBounds.Height - (charBounds.Height / 2.0))) && (charBounds.Y - rectLastSel.Y) < (charBounds.Height + charBounds.Height))
                    {

                        ret = i + p;
                        return ret;
                    }
                }

            }


            return ret;
        }
        /// <summary>
        /// 确定当前鼠标点击地位置（666666666+）
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="rect"></param>
        /// <param name="drawText"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        public int MeasureString(Graphics graphics, RectangleF rect, string drawText, ISGFont font)
        {
            // Returns the index of a character that lies in the same column as the last character
            // of drawText and on a line above it, or -1.
            int ret = -1;

            RectangleF rectLastSel;



            // The reference is the box of the final character of drawText.
            rectLastSel = MeasureString(graphics, rect, drawText, drawText.Length - 1, font);

            int stepNum = 30;


            for (int p = 0; p < drawText.Length; p += stepNum)
            {

                CharacterRange[] characterRanges;

                if ((p + stepNum) < drawText.Length)
                {

                    characterRanges = new CharacterRange[stepNum];

                }
                else
                {
                    characterRanges = new CharacterRange[drawText.Length - p];

                }

                for (int i = 0; i < characterRanges.Length; i++)
                {

                    characterRanges[i] = new CharacterRange(p + i, 1);
                }

                StringFormat stringFormat = new StringFormat( font.StringFormat);

                stringFormat.SetMeasurableCharacterRanges(characterRanges);



                Region[] stringRegions = graphics.MeasureCharacterRanges(drawText, font.Font, rect, stringFormat);

                for (int i = 0; i < stringRegions.Length; i++)
                {

                    RectangleF charBounds = stringRegions[i].GetBounds(graphics);


                    // A match is within one character width horizontally, less than 1.5 heights
                    // away vertically, and strictly above the reference.
                    if ((Math.Abs(charBounds.X - rectLastSel.X) < charBounds.Width) && (Math.Abs(charBounds.Y - rectLastSel.Y) < (charBounds.Height + charBounds.Height / 2.0)) && (rectLastSel.Y - charBounds.Y) > 0)
                    {

                        ret = i + p;

                        // break leaves only the current batch, so a match in a later batch
                        // replaces one found in an earlier batch.
                        break;

                    }
                }

            }

            return ret;
        }
        /// <summary>
        /// 确定入当前鼠标点击地位置（8888888888888-）
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="rect"></param>
        /// <param name="drawText"></param>
        /// <param name="nX"></param>
        /// <param name="nY"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        public int MeasureString(Graphics graphics, RectangleF rect, string drawText, int nX, int nY, ISGFont font)
        {
            // Hit-tests the point (nX, nY), given in the same space as rect, and returns the index
            // of the character under it or -1.
            int ret = -1;

            int stepNum = 30;


            for (int p = 0; p < drawText.Length; p += stepNum)
            {

                CharacterRange[] characterRanges;

                if ((p + stepNum) < drawText.Length)
                {

                    characterRanges = new CharacterRange[stepNum];

                }
                else
                {
                    characterRanges = new CharacterRange[drawText.Length - p];

                }

                for (int i = 0; i < characterRanges.Length; i++)
                {

                    characterRanges[i] = new CharacterRange(p + i, 1);
                }

                StringFormat stringFormat = new StringFormat(font.StringFormat);

                stringFormat.SetMeasurableCharacterRanges(characterRanges);



                Region[] stringRegions = graphics.MeasureCharacterRanges(drawText, font.Font, rect, stringFormat);

                for (int i = 0; i < stringRegions.Length; i++)
                {

                    RectangleF charBounds = stringRegions[i].GetBounds(graphics);


                    // The point must be within one character width of the box's left edge and
                    // strictly below its top by less than one height. As in the previous overload,
                    // a later batch's match overrides an earlier one.
                    if ((Math.Abs(charBounds.X - nX) < charBounds.Width) && (nY - charBounds.Y < charBounds.Height) && (nY - charBounds.Y) > 0)
                    {

                        ret = i + p;

                        break;

                    }
                }

            }

            return ret;
        }
        /// <summary>
        /// 新增，映射当前文字的高度和宽度（9999999999999999999+）
        /// </summary>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="layoutArea"></param>
        /// <param name="format"></param>
        /// <param name="charactersFitted"></param>
        /// <param name="linesFilled"></param>
        /// <returns></returns>
        public SizeF MeasureString(string text, Font font, SizeF layoutArea, StringFormat format, out int charactersFitted, out int linesFilled)
        {
            charactersFitted = 0;
            linesFilled = 1;
            return SizeF.Empty;
        }

        public void DrawImage(ISGImageElement imageElement)
        {
            // Uses the same translate, rotate and relative-rectangle steps as DrawText, then
            // stretches the bitmap into the rectangle.
            Point center=GraphicToClient(imageElement.Center);
			if (center==Point.Empty)
				return;
			_graphics.TranslateTransform(center.X,center.Y);
			_graphics.RotateTransform(Convert.ToSingle(-imageElement.Angle*180/Math.PI));
			ISGEnvelope extent=imageElement.Geometry.Envelope;
			extent.Expand(imageElement.Width/2,imageElement.Height/2,false);
			Rectangle destRect=EnvelopeToRectangle(extent);
			if (destRect==Rectangle.Empty)
			{
				_graphics.ResetTransform();
				return;
			}
			//把参考点矫正到(0,0)
			destRect.X-=center.X;
            destRect.Y -= center.Y;
			_graphics.DrawImage(imageElement.Data,destRect);
			// Reset before DrawElementShowStyle so that markers and labels are drawn unrotated.
			_graphics.ResetTransform();
            DrawElementShowStyle(imageElement);


        }

        public void DrawSimplePoint(ISGPointSimpleElement simplePointElement)
        {
            // Draws a filled marker centered on the point. Size is a half-extent in pixels.
            if (simplePointElement.Geometry == null)
                return;

            Point center=GraphicToClient((ISGPoint)simplePointElement.Geometry);
			if (center==Point.Empty)
				return;
			_brush.Color=simplePointElement.ElementColor.Color;

			// Example: center (100,50) with size 3 gives a square spanning 97..103 by 47..53, or a
			// circle in that same 6x6 box. Types other than square and circle draw nothing.
			int size=simplePointElement.Size;

			switch(simplePointElement.SimpleElementType)
			{
				case SGPointSimpleElementType.sgSqueerPointSimpleElement:
					Point[] points=new Point[4];

					points[0]=new Point(center.X-size,center.Y-size);
					points[1]=new Point(center.X-size,center.Y+size);
					points[2]=new Point(center.X+size,center.Y+size);
					points[3]=new Point(center.X+size,center.Y-size);
					Graphics.FillPolygon(_brush,points);
					points=null;
					break;
				case SGPointSimpleElementType.sgCirclePointSimpleElement:
					Rectangle destRect;
                    destRect=new Rectangle();
					destRect.X=center.X-size;
					destRect.Y=center.Y-size;
					destRect.Width=size+size;
					destRect.Height=size+size;
					Graphics.FillEllipse(_brush,destRect);
					break;
			}
        }

        /// <summary>
        /// All or nothing. Returns null for a null or empty collection, or as soon as any vertex
        /// fails to convert, so callers never draw a partial shape.
        /// </summary>
        private Point[] GraphicPointsToClientPoints(ISGPointCollection pointCollection)
        {
            if (pointCollection==null || pointCollection.Count==0)
                return null;
            Point[] points=new Point[pointCollection.Count];
            for (int i = 0; i < points.Length; i++)
            {
                points[i]=GraphicToClient(pointCollection[i]);
                if (points[i] == Point.Empty)
                    return null;


            }
            return points;
        }

        private bool _drawEnvelopeOfElement=false;
        public bool DrawEnvelopeOfElement
        {
            get
            {
                return _drawEnvelopeOfElement;
            }
            set
            {
                _drawEnvelopeOfElement=value;
            }
        }

        /// <summary>
        /// Draws the envelope outline with the configurable envelope pen, moving each vertex ex
        /// pixels along both axes.
        /// </summary>
        public void DrawEnvelope(ISGEnvelope envelope)
        {
            if (envelope==null)
                return;
            Point[] points = GraphicPointsToClientPoints((ISGPointCollection)envelope.ToPolyline());
            if (points == null)
                return;

            // Assumes ToPolyline yields at least five points. The fifth point gets the same shift
            // as the first so the ring closes.
            int ex = SGConstData.DEFAULT_ENVELOPE_EXPAND_IN_GREEN;
            points[0].X += ex;
            points[0].Y -= ex;

            points[1].X += ex;
            points[1].Y += ex;

            points[2].X -= ex;
            points[2].Y += ex;

            points[3].X -= ex;
            points[3].Y -= ex;

            points[4].X += ex;
            points[4].Y -= ex;

            _pen.Color = this.EnvelopeColorOfElement.Color;
            _pen.Width = this.EnvelopeWidthOfElement;
            _pen.DashStyle = this.EnvelopeDashStyleOfElement;
            Graphics.DrawLines(_pen,points);
            points=null;
        }

        /// <summary>
        /// Adds selection control points and the label for any element. Every element draw method
        /// calls it after drawing the shape.
        /// </summary>
        private void DrawElementShowStyle(ISGElement element)
        {
            if (element.Selected && _drawSelectControlPoint)
            {
                ISGGeometry geometry = element.Geometry;
                // A null geometry returns before the label section, so such an element gets no
                // label either.
                if (geometry == null)
                    return;
                if (element.Locked)
                {
                    // Locked elements get red markers and others blue. This mutates the shared
                    // marker element, so the color set in the constructor does not persist.
                    _showControlElement.ElementColor.Color = Color.Red;
                }
                else
                {
                    _showControlElement.ElementColor.Color = Color.Blue;
                }
                ISGPointCollection points = geometry.ToPoints();
                for (int i = 0; i < points.Count; i++)
                {
                    // One marker element is reused for every vertex by swapping its geometry
                    // before each DrawSimplePoint call.
                    _showControlElement.Geometry = points[i];

                    DrawSimplePoint(_showControlElement);
                }


            }


            if (element.ShowLabel)
            {
                
                ISGLabelLocation location = element.LabelLocation;
                _brush.Color = element.LabelColor.Color;
                Point labelPoint;
                // Each location picks an anchor on the element's envelope or its center. An
                // unknown location returns without drawing a label.
                switch(location.Location)
                {
                    case SGElementLabelLocationEnum.Center:
                        labelPoint = GraphicToClient(element.Center);
                        break;
                    case SGElementLabelLocationEnum.LeftBottom:
                        ISGEnvelope envelope = element.Envelope;
                        labelPoint = GraphicToClient(envelope.XMin, envelope.YMin);
                        break;
                    case SGElementLabelLocationEnum.LeftMiddle:
                        ISGEnvelope envelope1 = element.Envelope;
                        labelPoint = GraphicToClient(envelope1.XMin, envelope1.YMax - envelope1.Height / 2);
                        break;
                    case SGElementLabelLocationEnum.LeftTop:
                        ISGEnvelope envelope2 = element.Envelope;
                        labelPoint = GraphicToClient(envelope2.XMin, envelope2.YMax);
                        break;
                    case SGElementLabelLocationEnum.MiddleBottom:
                        ISGEnvelope envelope3 = element.Envelope;
                        labelPoint = GraphicToClient(envelope3.XMin + envelope3.Width / 2, envelope3.YMin);
                        break;
                    case SGElementLabelLocationEnum.MiddleTop:
                        ISGEnvelope envelope4 = element.Envelope;
                        labelPoint = GraphicToClient(envelope4.XMin + envelope4.Width / 2, envelope4.YMax);
                        break;
                    case SGElementLabelLocationEnum.RightBottom:
                        ISGEnvelope envelope5 = element.Envelope;
                        labelPoint = GraphicToClient(envelope5.XMax, envelope5.YMin);
                        break;
                    case SGElementLabelLocationEnum.RightMiddle:
                        ISGEnvelope envelope6 = element.Envelope;
                        labelPoint = GraphicToClient(envelope6.XMax, envelope6.YMin + envelope6.Height / 2);
                        break;
                    case SGElementLabelLocationEnum.RightTop:
                        ISGEnvelope envelope7 = element.Envelope;
                        labelPoint = GraphicToClient(envelope7.XMax, envelope7.YMax);
                        break;
                    default:
                        return;
                }
                // The offsets are pixels added after conversion. The anchor becomes the top-left
                // corner of the label string.
                labelPoint.X += location.XOff;
                labelPoint.Y += location.YOff;
                _graphics.DrawString(element.LabelAtrribute,element.LabelFont.Font,_brush,labelPoint);

            }
        }

        /// <summary>
        /// Marker used to draw selection control points, with its color and geometry overwritten
        /// per vertex.
        /// </summary>
        private ISGPointSimpleElement _showControlElement= new SGPointSimpleElement();
        public ISGPointSimpleElement ShowControlElement
        {
            get
            {
                return _showControlElement;
            }
            set
            {
                _showControlElement=value;
            }
        }

        private bool _drawSelectColor=false;
        public bool DrawSelectColor
        {
            get
            {
                return _drawSelectColor;
            }
            set
            {
                _drawSelectColor= value;
            }
        }

        /// <summary>
        /// When true, selected elements show their vertices as markers.
        /// </summary>
        private bool _drawSelectControlPoint=true;
        public bool DrawSelectControlPoint
        {
            get
            {
                return _drawSelectControlPoint;
            }
            set
            {
                _drawSelectControlPoint=value;
            }
        }

        private bool _drawSelectEnvelope=true;
        public bool DrawSelectEnvelope
        {
            get
            {
                return _drawSelectEnvelope;
            }
            set
            {
                _drawSelectEnvelope=value;
            }
        }

        /// <summary>
        /// Pen settings used only by DrawEnvelope, defaulting to a black dotted line one pixel
        /// wide.
        /// </summary>
        private ISGRGBColor _envelopeColorOfElement=new SGRGBColor(Color.Black);
        public ISGRGBColor EnvelopeColorOfElement
        {
            get
            {
                return _envelopeColorOfElement;

            }
            set
            {
                _envelopeColorOfElement=value;
            }
        }

        private float _envelopeWidthOfElement=1;
        public float EnvelopeWidthOfElement
        {
            get
            {
                return _envelopeWidthOfElement;
                
            }
            set
            {
                _envelopeWidthOfElement=value;
            }
        }

        private System.Drawing.Drawing2D.DashStyle _envelopeDashStyleOfElement=System.Drawing.Drawing2D.DashStyle.Dot;
        public System.Drawing.Drawing2D.DashStyle EnvelopeDashStyleOfElement
        {
            get
            {
                return _envelopeDashStyleOfElement;
            }
            set
            {
                _envelopeDashStyleOfElement=value;
            }
        }


        /// <summary>
        /// Draws a rectangle with rounded corners over the element's envelope, outlining and
        /// optionally filling one GraphicsPath.
        /// </summary>
        public void DrawArcRectangleElement(ISGArcRectangleElement arcRectangleElement)
        {
            _pen.Color = arcRectangleElement.BoundColor.Color;
            _pen.Width = arcRectangleElement.BoundWidth;
            _pen.DashStyle = arcRectangleElement.DashStyle;

            Rectangle rect = EnvelopeToRectangle(arcRectangleElement.Envelope);
            if (rect == Rectangle.Empty)
                return;

            int height = rect.Height;
            if (rect.Width < rect.Height)
                height = rect.Width;
            // The corner diameter is a sixth of the shorter side, with a floor of 6 px. A 120x60
            // rectangle gives 60/6 = 10. A 24x30 rectangle gives 24/6 = 4, raised to 6.
            int arc = height / 6;
            if (arc < 6)
                arc = 6;

            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            // Corners go clockwise from top-left, each a 90-degree arc. GraphicsPath joins
            // consecutive segments of one figure, so the top edge between the first two arcs is
            // drawn without its own AddLine.
            path.AddArc(rect.Left, rect.Top, arc, arc, -180.0f, 90.0f);
            path.AddArc(rect.Right - arc, rect.Top, arc, arc, -90.0f, 90.0f);
            path.AddLine(rect.Right, rect.Top + arc / 2, rect.Right, rect.Bottom - arc / 2);
            path.AddArc(rect.Right - arc, rect.Bottom - arc, arc, arc, 0.0f, 90.0f);
            path.AddLine(rect.Right - arc / 2, rect.Bottom, rect.Left + arc / 2, rect.Bottom);
            path.AddArc(rect.Left, rect.Bottom - arc, arc, arc, 90.0f, 90.0f);
            path.AddLine(rect.Left, rect.Bottom - arc / 2, rect.Left, rect.Top + arc / 2);

             // The outline is drawn before the fill here as well, so the fill covers the inner
             // half of a wide border.
             Graphics.DrawPath(_pen, path);
             if (arcRectangleElement.FillColor != null && arcRectangleElement.FillColor.Color != Color.Empty)
             {
                 _brush.Color = arcRectangleElement.FillColor.Color;
                 Graphics.FillPath(this._brush, path);
             }
             path.Dispose();
             DrawElementShowStyle(arcRectangleElement);
        }

        /// <summary>
        /// Maps the (XMin,YMax) corner to top-left and the (XMax,YMin) corner to bottom-right. With
        /// extent 0..100, client 500x400 and envelope X 10..30, Y 20..40, this gives start
        /// (50,240), end (150,320) and Rectangle(50,240,100,80). Either corner failing, or a zero
        /// width or height, yields Rectangle.Empty.
        /// </summary>
        public Rectangle EnvelopeToRectangle(ISGEnvelope envelope)
        {
            ISGPoint leftTop=new SGPoint();
            leftTop.PutCoords(envelope.XMin,envelope.YMax);
            Point start=GraphicToClient(leftTop);
            if (start==Point.Empty)
                return Rectangle.Empty;
            leftTop.PutCoords(envelope.XMax,envelope.YMin);
            Point end=GraphicToClient(leftTop);
            if (end==Point.Empty)
                return Rectangle.Empty;

            Rectangle rectangle=new Rectangle(start.X,start.Y,end.X-start.X,end.Y-start.Y);
            if (rectangle.Width==0 ||rectangle.Height==0)
                return Rectangle.Empty;
            return rectangle;
        }


        /// <summary>
        /// 绘制栅格
        /// </summary>
        /// <param name="distance">栅格距离</param>
        /// <param name="width">绘图区宽度</param>
        /// <param name="height">绘图区高度</param>
        /// <param name="gridColor">栅格颜色</param>
        /// <param name="gridSize">栅格点大小</param>
        public  void DrawGrid(int distance,int width,int height,ISGRGBColor gridColor,int gridSize)
        {
            // Draws grid dots at every multiple of distance strictly inside width by height,
            // skipping the edges. Width 100 with distance 20 gives ih = 5, so dots at x = 20, 40,
            // 60 and 80. Integer division means a distance of 0 throws DivideByZeroException.
            _brush.Color = gridColor.Color;
            int ih = width / distance;
            int iv = height / distance;

            for (int i = 1; i < ih; i++)
            {
                for (int j = 1; j < iv; j++)
                {
                    Graphics.FillRectangle(_brush, new Rectangle(distance * i, distance * j, gridSize, gridSize));
                }
            }
        }

        public ISGControl SGControl
        {
            get 
            {
                return _control;
            }
        }

        #endregion

        /// <summary>
        /// 重载ClientToGraphic 把坐标点(屏幕)转换为(实际)
        /// </summary>
        /// <param name="point">屏幕坐标点</param>
        /// <param name="envelope">实际坐标系范围</param>
        /// <returns></returns>
        public ISGPoint ClientToGraphic(Point point, ISGEnvelope envelope)
        {
            ISGPoint graphicPoint = new SGPoint();
            // Same mapping as the single-argument overload, but against the given envelope while
            // still dividing by the current ClientRect size.
            graphicPoint.X = envelope.XMin + (point.X * (envelope.XMax - envelope.XMin) /( this.ClientRect.Right - this.ClientRect.Left));
            graphicPoint.Y = envelope.YMax - (point.Y * (envelope.YMax - envelope.YMin) / (this.ClientRect.Bottom - this.ClientRect.Top));
            return graphicPoint;

        }

        public void DrawGroupElement(ISGGroupElement groupElement)
        {
            // Children draw themselves through this display, overwriting the shared pen and brush.
            // The group's own markers and label come last.
            ISGElementCollection elements = groupElement.Elements;
            for (int i = 0; i < elements.Count; i++)
            {
                elements[i].Draw(this);
            }

            DrawElementShowStyle(groupElement);
        }



        public void DrawCircle(ISGCircleElement circleElement)
        {
            // Unlike DrawPolygon, the fill is drawn before the outline, so the whole border stays
            // visible. The outline color comes from ElementColor.
            Rectangle rect = EnvelopeToRectangle(circleElement.Envelope);
            if (circleElement.FillColor != null && circleElement.FillColor.Color != Color.Empty)
            {
                _brush.Color = circleElement.FillColor.Color;
                Graphics.FillEllipse(_brush, rect);
            }
            if (circleElement.ElementColor != null && circleElement.ElementColor.Color != Color.Empty)
            {
                _pen.Color = circleElement.ElementColor.Color;
                _pen.Width = circleElement.BoundWidth;
                _pen.DashStyle = circleElement.DashStyle;
                Graphics.DrawEllipse(_pen, rect);
            }
            DrawElementShowStyle(circleElement);

           
        }

        public void DrawEllipse(ISGEllipseElement ellipseElement)
        {
            // Rotates about the ellipse center, as DrawText does, and draws into OriginalEnvelope
            // shifted relative to that center.
            ISGEllipse ellipse = (ISGEllipse)ellipseElement.Geometry;
            Point center = GraphicToClient(ellipse.Center);
            if (center==Point.Empty)
                return;

            Graphics.TranslateTransform(center.X, center.Y);
            Graphics.RotateTransform(Convert.ToSingle(-ellipse.Angle * 180 / Math.PI));


            Rectangle rect = EnvelopeToRectangle(ellipse.OriginalEnvelope);
            rect.X -= center.X;
            rect.Y -= center.Y;


            if (ellipseElement.FillColor != null && ellipseElement.FillColor.Color != Color.Empty)
            {
                _brush.Color = ellipseElement.FillColor.Color;
                Graphics.FillEllipse(_brush, rect);
            }
            if (ellipseElement.ElementColor != null && ellipseElement.ElementColor.Color != Color.Empty)
            {
                _pen.Color = ellipseElement.ElementColor.Color;
                _pen.Width = ellipseElement.BoundWidth;
                _pen.DashStyle = ellipseElement.DashStyle;
                Graphics.DrawEllipse(_pen, rect);
            }

            // Reset before the show-style call so that markers and labels are drawn unrotated.
            Graphics.ResetTransform();
            DrawElementShowStyle(ellipseElement);


        }

        public void DrawArc(ISGArcElement arcElement)
        {
            
        }

        public void DrawBezier(ISGBezierElement bezierElement)
        {
           
        }

        /// <summary>
        /// Defaults to anti-aliasing and is applied whenever Graphics is assigned.
        /// </summary>
        private System.Drawing.Drawing2D.SmoothingMode _smoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        /// <summary>
        /// 绘图时的质量模式
        /// </summary>
        public System.Drawing.Drawing2D.SmoothingMode SmoothingMode
        {
            get
            {
                return _smoothingMode;
            }
            set
            {
                _smoothingMode = value;
            }
        }

        /// <summary>
        ///绘制坐标轴
        /// </summary>
        public void DrawAxes()
        {
            // Draws the world X and Y axes through the mapped origin, with one tick per world
            // unit. If the origin fails to convert, neither axis is drawn.
            ISGEnvelope extent = this.ClipEnvelope;
            ISGPoint geometryPoint = new SGPoint();

            //绘制坐标轴
            geometryPoint.PutCoords(0, 0);
            Point clientPoint = GraphicToClient(geometryPoint);
            if (clientPoint == Point.Empty)
                return;

            _pen.Color = Color.Black;
            _pen.Width = 1;
            _brush.Color = Color.Black;

            // The vertical axis is drawn only when the origin's pixel X lies strictly inside the
            // client width. The horizontal axis follows the same rule for Y.
            if (clientPoint.X > 0)
            {
                if (clientPoint.X < this.ClientRect.Width)
                {
                    _graphics.DrawLine(_pen, clientPoint.X, this.ClientRect.Height, clientPoint.X, 0);
                    double d=extent.YMin;
                    // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                    // neighbour. An extent of -2.5..7.5 therefore gives ticks from -2 to 8.
                    int starty = Convert.ToInt32(d);
                    d = extent.YMax;
                    int endy = Convert.ToInt32(d);
                    ISGPoint rp = new SGPoint();
                    for (int i = starty; i <= endy; i++)
                    {
                        rp.PutCoords(0, i);
                        Point bp = GraphicToClient(rp);
                        // A failed tick conversion ends the whole method, so the horizontal axis
                        // is skipped too.
                        if (bp == Point.Empty)
                            return;
                        // Multiples of 10 are tested before multiples of 5 because every multiple
                        // of 10 also matches 5. Tick lengths are 8, 6, 4 and 2 px, and only
                        // multiples of 5 get a number. Negative multiples also give a remainder of
                        // 0.
                        if (i % 10 == 0)
                        {
                            _graphics.DrawLine(_pen, bp.X, bp.Y, bp.X + 8, bp.Y);
                            _graphics.DrawString(i.ToString(), this.SGControl.DefaultFont.Font, _brush, bp.X + 8, bp.Y);
                            continue;
                        }
                        if (i % 5 == 0)
                        {
                            _graphics.DrawLine(_pen, bp.X, bp.Y, bp.X + 6, bp.Y);
                            _graphics.DrawString(i.ToString(), this.SGControl.DefaultFont.Font, _brush, bp.X + 8, bp.Y);
                            continue;
                        }
                        if (i % 2 == 0)
                        {
                            _graphics.DrawLine(_pen, bp.X, bp.Y, bp.X + 4, bp.Y);
                            continue;
                        }
                        _graphics.DrawLine(_pen, bp.X, bp.Y, bp.X + 2, bp.Y);

                    }
                }
            }
            if (clientPoint.Y > 0)
            {
                if (clientPoint.Y < this.ClientRect.Height)
                {
                    _graphics.DrawLine(_pen, 0, clientPoint.Y, this.ClientRect.Width, clientPoint.Y);
                    double d = extent.XMin;
                    int startx = Convert.ToInt32(d);
                    d = extent.XMax;
                    int endx = Convert.ToInt32(d);
                    ISGPoint rp = new SGPoint();
                    for (int i = startx; i <= endx; i++)
                    {
                        rp.PutCoords(i, 0);
                        Point bp = GraphicToClient(rp);
                        if (bp == Point.Empty)
                            return;
                        if (i % 10 == 0)
                        {
                            _graphics.DrawLine(_pen, bp.X, bp.Y, bp.X, bp.Y + 8);
                            // Labels sit 10 px left of the tick and 8 px below the axis, so they
                            // start roughly under the tick.
                            _graphics.DrawString(i.ToString(), this.SGControl.DefaultFont.Font, _brush, bp.X-10, bp.Y + 8);
                            continue;
                        }
                        if (i % 5 == 0)
                        {
                            _graphics.DrawLine(_pen, bp.X, bp.Y, bp.X, bp.Y + 6);
                            _graphics.DrawString(i.ToString(), this.SGControl.DefaultFont.Font, _brush, bp.X-10 , bp.Y + 8);
                            continue;
                        }
                        if (i % 2 == 0)
                        {
                            _graphics.DrawLine(_pen, bp.X, bp.Y, bp.X, bp.Y + 4);
                            continue;
                        }
                        _graphics.DrawLine(_pen, bp.X, bp.Y, bp.X, bp.Y + 2);

                    }
                }
            }
        }

        /// <summary>
        /// Paints 20-pixel rulers along the left and top edges, with ticks at each world unit, and
        /// marks the current mouse position on both rulers.
        /// </summary>
        public void DrawScale()
        {
            ISGEnvelope extent = this.ClipEnvelope;
            ISGPoint geometryPoint = new SGPoint();

            //绘制标尺
            geometryPoint.PutCoords(0, 0);
            Point clientPoint = GraphicToClient(geometryPoint);
            if (clientPoint == Point.Empty)
                return;

            // Ruler thickness in pixels, used for the background strips, tick bases and the corner
            // square.
            int tailLength = 20;

            _pen.Color = Color.Black;
            _pen.Width = 1;
            
            _brush.Color = Color.White;
            // The left strip is cleared to white first so that ticks and labels drawn earlier do
            // not show through.
            _graphics.FillRectangle(_brush, 0, 0, tailLength, this.ClientRect.Height);
            _graphics.DrawLine(_pen, tailLength, this.ClientRect.Height, tailLength, 0);


            /*******绘制纵切线********/
            _brush.Color = Color.Black;
            double d = extent.YMin;
            int starty = Convert.ToInt32(d);
            d = extent.YMax;
            int endy = Convert.ToInt32(d);
            ISGPoint rp = new SGPoint();
            Point bp;
            StringFormat drawFormat = StringFormat.GenericDefault;
            // Left-ruler numbers are drawn with vertical text direction so that they fit the
            // narrow strip.
            drawFormat.FormatFlags = StringFormatFlags.DirectionVertical;
            for (int i = starty; i <= endy; i++)
            {
                rp.PutCoords(0, i);
                bp = GraphicToClient(rp);
                if (bp == Point.Empty)
                    return;
                if (i % 10 == 0)
                {
                    _graphics.DrawLine(_pen, tailLength, bp.Y, tailLength - 8, bp.Y);
                    // Only bp.Y is used, so ticks stay on the ruler wherever the origin falls
                    // horizontally.
                    _graphics.DrawString(i.ToString(), this.SGControl.DefaultFont.Font, _brush, 0, bp.Y, drawFormat);
                    continue;
                }
                if (i % 5 == 0)
                {
                    _graphics.DrawLine(_pen, tailLength, bp.Y, tailLength - 6, bp.Y);
                    _graphics.DrawString(i.ToString(), this.SGControl.DefaultFont.Font, _brush, 0, bp.Y, drawFormat);
                    continue;
                }
                if (i % 2 == 0)
                {
                    _graphics.DrawLine(_pen, tailLength, bp.Y, tailLength - 4, bp.Y);
                    continue;
                }
                _graphics.DrawLine(_pen, tailLength, bp.Y, tailLength - 2, bp.Y);

            }

            
            _brush.Color = Color.White;
            // The top strip is painted after the left ruler and covers its upper 20 px. This
            // leaves a corner that is filled below.
            _graphics.FillRectangle(_brush, 0, 0, this.ClientRect.Width, tailLength);
            _graphics.DrawLine(_pen, 0, tailLength, this.ClientRect.Width, tailLength);

            /********* 绘制横切线*********/
            _brush.Color = Color.Black;
            d = extent.XMin;
            int startx = Convert.ToInt32(d);
            d = extent.XMax;
            int endx = Convert.ToInt32(d);
                        
            for (int i = startx; i <= endx; i++)
            {
                rp.PutCoords(i, 0);
                bp = GraphicToClient(rp);
                if (bp == Point.Empty)
                    return;
                if (i % 10 == 0)
                {
                    _graphics.DrawLine(_pen, bp.X, tailLength, bp.X, tailLength - 8);
                    _graphics.DrawString(i.ToString(), this.SGControl.DefaultFont.Font, _brush, bp.X - 10, 0);
                    continue;
                }
                if (i % 5 == 0)
                {
                    _graphics.DrawLine(_pen, bp.X, tailLength, bp.X, tailLength - 6);
                    _graphics.DrawString(i.ToString(), this.SGControl.DefaultFont.Font, _brush, bp.X - 10, 0);
                    continue;
                }
                if (i % 2 == 0)
                {
                    _graphics.DrawLine(_pen, bp.X, tailLength, bp.X, tailLength - 4);
                    continue;
                }
                _graphics.DrawLine(_pen, bp.X, tailLength, bp.X, tailLength - 2);
            }

            //绘左上角的方块边框框
            _graphics.FillRectangle(_brush, 0, 0, tailLength, tailLength);
            // The brush is still black here, so the corner square is filled black before its edges
            // are drawn.
            _graphics.DrawLine(_pen, 0, tailLength, tailLength, tailLength);
            _graphics.DrawLine(_pen, tailLength, 0, tailLength, tailLength);
            /******* 绘制纵切线的三角标识*******/
            Point[] pp = new Point[3];
            //中心点
            pp[0] = new Point(_currentMousePoint.X, tailLength);
            //右点
            pp[1] = new Point(_currentMousePoint.X - 2, tailLength - 8);
            //左点
            pp[2] = new Point(_currentMousePoint.X + 2, tailLength - 8);
            // A small downward-pointing triangle on the top ruler, tipped at the ruler's inner
            // edge above the mouse X.
            _graphics.FillPolygon(_brush, pp, System.Drawing.Drawing2D.FillMode.Alternate);

            /********* 绘制横切线的三角标识*********/
            //中心点
            pp[0] = new Point(tailLength, _currentMousePoint.Y);
            //右点
            pp[1] = new Point(tailLength - 8, _currentMousePoint.Y - 2);
            //左点
            pp[2] = new Point(tailLength - 8, _currentMousePoint.Y + 2);
            // The matching triangle on the left ruler points right at the mouse Y.
            _graphics.FillPolygon(_brush, pp, System.Drawing.Drawing2D.FillMode.Alternate);
            pp = null;

        }

        /// <summary>
        /// Client-pixel mouse position, set through CurrentMousePosition and read only by DrawScale
        /// to place the ruler markers.
        /// </summary>
        private Point _currentMousePoint = new Point(0, 0);

        public Point CurrentMousePosition
        {
            get 
            {
                return _currentMousePoint;
            
            }
            set
            {
                _currentMousePoint = value;
            }
        }
    }
}

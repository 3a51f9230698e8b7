/*
 * Exercises the SimpleGraphic control as a whole: undo, copy and paste, loading, bitmap and SVG
 * export, zooming, alignment, layer order, rotation, picking, and save and load. Most tests build
 * a 400 by 400 control with the shared NewControl and Line helpers and change its active sheet.
 * They then either read the sheet back or render the control with Paint and probe the pixels with
 * DarkAt. Pixel positions in the asserts are coordinates in the rendered bitmap, not world
 * coordinates on the sheet.
 */
using System.Drawing;
using System.IO;
using System.Xml;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGOperate;
using SimpleGraphic.SGShape;
using Xunit;
using static GraphicSample.Tests.SimpleGraphicTests;

namespace GraphicSample.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// Reports whether any pixel in the 5 by 5 square centred on (x, y) is mostly opaque and
        /// dark, meaning alpha above 128 and every colour channel below 100. The square allows for
        /// antialiasing and a pixel of rounding in where a line lands. GetPixel throws for points
        /// off the bitmap, so x and y must stay at least 2 pixels inside every edge.
        /// </summary>
        static bool DarkAt(Bitmap image, int x, int y)
        {
            for (int dx = -2; dx <= 2; dx++)
                for (int dy = -2; dy <= 2; dy++)
                {
                    Color c = image.GetPixel(x + dx, y + dy);
                    if (c.A > 128 && c.R < 100 && c.G < 100 && c.B < 100) return true;
                }
            return false;
        }

        /// <summary>
        /// Renders the control at its full size into a new bitmap through DrawToBitmap, so a test
        /// can check what a paint would show without putting the control on screen.
        /// </summary>
        static Bitmap Paint(SimpleGraphic.SimpleGraphic control)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        [Fact]
        public void UndoPasteAndLoadOnAnUnpaintedControl()
        {
            // The control is never shown or painted here, so undo, paste and load must work before
            // any drawing has happened.
            ISGControl sg = NewControl().SimpleGraphicControl;
            sg.ActiveSheet.InsertElement(Line(0, 0, 10, 10));
            sg.Undo();
            Assert.Equal(0, sg.ActiveSheet.Elements.Count);

            sg.ActiveSheet.InsertElement(Line(0, 0, 10, 10));
            sg.ActiveSheet.Elements.Select(0, true);
            // Only element 0 is selected, so copy and paste should add exactly one element. The
            // asserts expect the selection to move from the original to the pasted copy at index
            // 1.
            sg.Copy();
            sg.Paste();
            Assert.Equal(2, sg.ActiveSheet.Elements.Count);
            Assert.False(sg.ActiveSheet.Elements[0].Selected);
            Assert.True(sg.ActiveSheet.Elements[1].Selected);

            string file = Path.GetTempFileName();
            // A file that is not XML must make LoadGraphic return false rather than throw.
            File.WriteAllText(file, "not xml");
            Assert.False(sg.LoadGraphic(file));
        }

        [Fact]
        public void ExportDrawsTheActiveSheet()
        {
            ISGControl sg = NewControl().SimpleGraphicControl;
            // A horizontal line at y 50 running from x 0 to 100. The 100 by 100 export is expected
            // to show it at the centre pixel (50, 50) and not at (50, 20).
            sg.ActiveSheet.InsertElement(Line(0, 50, 100, 50));
            var image = (Bitmap)sg.Export(100, 100);
            Assert.True(DarkAt(image, 50, 50));
            Assert.False(DarkAt(image, 50, 20));
        }

        [Fact]
        public void ZoomFullMapShowsWholeDrawing()
        {
            var control = NewControl();
            ISGControl sg = control.SimpleGraphicControl;
            sg.ActiveSheet.InsertElement(Line(50, 0, 50, 100));
            // Before any zoom, the default view already shows the vertical line through the
            // control's centre pixel.
            Assert.True(DarkAt(Paint(control), 200, 200));

            sg.ZoomFullMap();
            // The control is painted before Extent is read, so the asserts see the extent as it
            // stands after a paint.
            Paint(control);
            Assert.True(sg.Extent.XMin <= 50 && sg.Extent.XMax >= 50 && sg.Extent.YMin <= 0 && sg.Extent.YMax >= 100);
            Assert.True(DarkAt(Paint(control), 200, 200));

            sg.ActiveSheet.InsertElement(Line(0, 0, 10, 0));
            sg.ActiveSheet.InsertElement(Line(0, -400, 0, 400));
            sg.ZoomFullMap();
            Bitmap drawn = Paint(control);
            Assert.True(sg.Extent.YMin <= -400 && sg.Extent.YMax >= 400 && sg.Extent.XMin <= 0 && sg.Extent.XMax >= 50);
            Assert.True(DarkAt(drawn, 187, 10) && DarkAt(drawn, 187, 390));
        }

        [Fact]
        public void LineCrossingTheWholeZoomedViewIsDrawn()
        {
            var control = NewControl();
            ISGControl sg = control.SimpleGraphicControl;
            sg.ActiveSheet.InsertElement(Line(-100, 50, 200, 50));
            // Narrows the sheet extent to the coordinates 40 and 60, so both ends of the line, at
            // x -100 and 200, lie far outside the view. Only its middle crosses the view, and it
            // must still be drawn through the centre.
            sg.ActiveSheet.Extent.PutCoords(60, 60, 40, 40);
            Assert.True(DarkAt(Paint(control), 200, 200));
        }

        [Fact]
        public void ExportSvgHoldsEveryKindOfElement()
        {
            ISGSheet sheet = NewControl().SimpleGraphicControl.ActiveSheet;
            sheet.InsertElement(Line(0, 0, 10, 10));
            // One element of each kind the SVG export writes: polyline, text, circle, arc
            // rectangle and image.
            sheet.InsertElement(new SGTextElement { Geometry = new SGPoint(20, 20), Text = "Hello" });
            sheet.InsertElement(new SGCircleElement { FillColor = new SGRGBColor(Color.White), Geometry = new SGCircle { Center = new SGPoint(50, 50), Radius = 5 } });
            sheet.InsertElement(new SGArcRectangleElement { FillColor = new SGRGBColor(Color.White), Geometry = new SGEnvelope { XMin = 60, YMin = 60, XMax = 80, YMax = 70 }.ToPolygon() });
            var image = new SGImageElement { Geometry = new SGPoint(30, 70), Data = new Bitmap(8, 8), ShowSupperLink = true, SupperLink = "http://localhost/" };
            image.ResetSize();
            sheet.InsertElement(image);
            string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("n") + ".svg");

            sheet.SGControl.ExportSVG(file, new Rectangle(0, 0, 400, 400), sheet.Extent);
            // A null XmlResolver keeps Load from fetching any external DTD or entity the SVG might
            // name.
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(file);
            // Each element kind must appear as exactly one SVG tag: the line as polyline and the
            // arc rectangle as rect.
            foreach (string tag in new[] { "polyline", "text", "circle", "rect", "image" })
                Assert.Equal(1, doc.GetElementsByTagName(tag).Count);
        }

        [Fact]
        public void AlignLayerMoveAndRotateChangeTheSheet()
        {
            ISGControl sg = NewControl().SimpleGraphicControl;
            ISGElementCollection elements = sg.ActiveSheet.Elements;
            sg.ActiveSheet.InsertElement(Line(0, 0, 10, 0));
            sg.ActiveSheet.InsertElement(Line(20, 5, 30, 5));
            // The UID of the first inserted line is kept so its place in the list can be followed
            // through the layer moves.
            string first = elements[0].ElementUID;
            sg.ActiveSheet.SelectAllElements();
            // Aligning left gives both lines the smallest XMin, 0, and aligning top gives both the
            // largest YMax, 5, so top is the larger Y here. The first line, from (0, 0) to (10,
            // 0), ends up at y 5.
            sg.AlignXLeft(sg.ActiveSheet.SelectContainer);
            sg.AlignYTop(sg.ActiveSheet.SelectContainer);
            Assert.Equal(new[] { 0.0, 5 }, new[] { elements[1].Envelope.XMin, elements[0].Envelope.YMax });

            // Deselecting index 1 leaves only the first line selected. MoveUp then takes it from
            // index 0 to 1, and MoveBottom brings it back to 0.
            elements.Select(1, false);
            sg.MoveUp();
            Assert.Equal(first, elements[1].ElementUID);
            sg.MoveBottom();
            Assert.Equal(first, elements[0].ElementUID);

            // The first line, now (0, 5) to (10, 5), turns a quarter turn about its centre (5, 5)
            // into (5, 0) and (5, 10). Both X values are therefore 5 and the Y values sum to 10,
            // and rounding to 6 places absorbs the floating error from sine and cosine.
            sg.RotateLeft(System.Math.PI / 2);
            var points = (ISGPointCollection)elements[0].Geometry;
            Assert.Equal(new[] { 5.0, 5, 10 }, new[] { System.Math.Round(points[0].X, 6), System.Math.Round(points[1].X, 6), System.Math.Round(points[0].Y + points[1].Y, 6) });
        }

        [Fact]
        public void RotatedEllipseImageAndTextAreDrawnAndPickedOnTheirTurnedOutline()
        {
            var control = NewControl();
            ISGControl sg = control.SimpleGraphicControl;
            sg.ActiveSheet.InsertElement(new SGEllipseElement { FillColor = new SGRGBColor(Color.Black), Geometry = new SGEllipse { Center = new SGPoint(50, 50), XRadius = 40, YRadius = 5 } });
            sg.ActiveSheet.Elements.Select(0, true);
            // A long thin ellipse turned 45 degrees lies along one diagonal, so the asserts expect
            // ink at one of two pixels mirrored across that line and none at the other.
            sg.RotateLeft(System.Math.PI / 4);
            Bitmap drawn = Paint(control);
            Assert.True(DarkAt(drawn, 271, 129) && !DarkAt(drawn, 271, 271));

            sg.ActiveSheet.DeleteElement(sg.ActiveSheet.SelectContainer);
            var black = new Bitmap(8, 8);
            // Fills the bitmap with black so the image counts as dark for DarkAt.
            using (Graphics g = Graphics.FromImage(black)) g.Clear(Color.Black);
            sg.ActiveSheet.InsertElement(new SGImageElement { Geometry = new SGPoint(50, 50), Data = black, Width = 40, Height = 4 });
            sg.ActiveSheet.Elements.Select(0, true);
            sg.RotateLeft(System.Math.PI / 4);
            drawn = Paint(control);
            // The image, 40 wide and 4 high, must likewise be drawn along its turned diagonal
            // only.
            Assert.True(DarkAt(drawn, 248, 152) && !DarkAt(drawn, 248, 248));

            sg.ActiveSheet.DeleteElement(sg.ActiveSheet.SelectContainer);
            sg.ActiveSheet.InsertElement(new SGTextElement { Geometry = new SGPoint(50, 50), Text = "MMMMMMMM", Width = 40, Height = 4 });
            sg.ActiveSheet.Elements.Select(0, true);
            sg.RotateLeft(System.Math.PI / 4);
            drawn = Paint(control);
            Assert.True(DarkAt(drawn, 163, 237) && !DarkAt(drawn, 163, 163));
            // The text is deselected first. The click at (62, 62) lies on the diagonal through
            // (50, 50) along which the turned text runs, so the pick must test the rotated outline
            // to select it.
            sg.ActiveSheet.Elements.Select(0, false);
            ISGOperate pick = SGOperatorFactory.NewInstance(SGOperation.PickElements, sg);
            // Null mouse event arguments are passed, so the pick here works from the world point
            // alone.
            pick.OnMouseDown(control, null, new SGPoint(62, 62));
            pick.OnMouseUp(control, null, new SGPoint(62, 62));
            Assert.True(sg.ActiveSheet.Elements[0].Selected);
        }

        [Fact]
        public void PointsAndAxesBeyondTheSixteenBitRangeAreDrawnAndExported()
        {
            var control = NewControl();
            ISGControl sg = control.SimpleGraphicControl;
            // The far end at x 100000 lands well beyond the 16-bit pixel range once scaled to the
            // screen. The line must still come out in painting, bitmap export and SVG export.
            sg.ActiveSheet.InsertElement(Line(0, 50, 100000, 50));
            Assert.True(DarkAt(Paint(control), 200, 200));
            Assert.True(DarkAt((Bitmap)sg.Export(100, 100), 50, 50));
            string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("n") + ".svg");
            sg.ExportSVG(file, new Rectangle(0, 0, 400, 400), sg.Extent);
            // The expected coordinates are the world end (100000, 50) scaled by 4 on both axes.
            Assert.Contains("400000,200", File.ReadAllText(file));

            sg.ShowAxes = true;
            // Moves the view to y values near -32000, so the axes, once shown, fall beyond the
            // 16-bit pixel range. The test passes if painting does not throw.
            sg.ActiveSheet.Extent.PutCoords(400, -32000, -400, -32800);
            Paint(control);
        }

        [Fact]
        public void SymbolTableGrowsToShowItsLastRow()
        {
            var table = new SimpleGraphic.SGGraphicContentTable { AutoSizeControl = true, Size = new Size(130, 50) };
            // Sheets are added only until the table's control holds three, whatever it starts
            // with.
            while (table.SGControl.SheetList.Count < 3)
                table.SGControl.SheetList.Add(new SGSheet(table.SGControl));
            table.DrawToBitmap(new Bitmap(130, 300), new Rectangle(0, 0, 130, 300));
            // 2 * (50 + 5 + 20) + 5 = 155: the table must grow from its set height of 50 to at
            // least this, so that its second row shows.
            Assert.True(table.Height >= 2 * (50 + 5 + 20) + 5);
        }

        [Fact]
        public void ArcRectangleSurvivesSaveAndLoad()
        {
            ISGControl sg = NewControl().SimpleGraphicControl;
            sg.ActiveSheet.InsertElement(new SGArcRectangleElement { FillColor = new SGRGBColor(Color.White), Geometry = new SGEnvelope { XMin = 1, YMin = 1, XMax = 9, YMax = 5 }.ToPolygon() });
            string file = Path.GetTempFileName();
            // Saving and then loading into a separate control makes the element come from the file
            // rather than from memory.
            sg.SaveGraphic(file);
            var loaded = NewControl();
            loaded.Load(file);
            // An arc rectangle must load as its own class, not as the plain polygon its geometry
            // is.
            Assert.IsType<SGArcRectangleElement>(loaded.SimpleGraphicControl.ActiveSheet.Elements[0]);
        }
    }
}

/*
 * Holds the shared helpers NewControl and Line, which the other test classes import through using
 * static. Its own tests cover drawing a line with the mouse operation and saving and loading a
 * graphic, including text that needs XML escaping.
 */
using System.Drawing;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGOperate;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGSVGSurport;
using SimpleGraphic.SGUtil;
using Xunit;

namespace GraphicSample.Tests
{
    public class SimpleGraphicTests
    {
        /// <summary>
        /// A 400 by 400 control, the size that the pixel and SVG coordinates in other tests are
        /// written against.
        /// </summary>
        internal static SimpleGraphic.SimpleGraphic NewControl()
        {
            return new SimpleGraphic.SimpleGraphic { Size = new Size(400, 400) };
        }

        /// <summary>
        /// Builds a two-point polyline element. AddPoint with index -1 appends, so (x1, y1) becomes
        /// point 0 and (x2, y2) point 1.
        /// </summary>
        internal static ISGPolylineElement Line(double x1, double y1, double x2, double y2)
        {
            var line = new SGPolylineElement { Geometry = new SGPolyline() };
            var points = (ISGPointCollection)line.Geometry;
            points.AddPoint(-1, new SGPoint(x1, y1));
            points.AddPoint(-1, new SGPoint(x2, y2));
            return line;
        }

        [Fact]
        public void DrawLineInsertsPolylineWithTwoPoints()
        {
            var control = NewControl();
            ISGControl sg = control.SimpleGraphicControl;
            ISGOperate op = SGOperatorFactory.NewInstance(SGOperation.DrawLine, sg);
            var a = new SGPoint(); a.PutCoords(10, 20);
            var b = new SGPoint(); b.PutCoords(60, 70);
            // A press, one move and a release complete the line, with its end taken from the
            // release at b.
            op.OnMouseDown(control, null, a);
            op.OnMouseMove(control, null, b);
            op.OnMouseUp(control, null, b);
            Assert.Equal(1, sg.ActiveSheet.Elements.Count);
            var line = Assert.IsAssignableFrom<ISGPolylineElement>(sg.ActiveSheet.Elements[0]);
            var points = (ISGPointCollection)line.Geometry;
            Assert.Equal(2, points.Count);
            // Point 0 keeps the press x of 10, and point 1 the release y of 70.
            Assert.Equal(10, points[0].X); Assert.Equal(70, points[1].Y);
        }
    
        [Fact]
        public void SaveThenLoadBringsBackTypesAndPoints()
        {
            ISGControl sg = NewControl().SimpleGraphicControl;
            sg.ActiveSheet.InsertElement(Line(1, 2, 3, 4));
            var circle = new SGCircleElement { Geometry = new SGCircle { Center = new SGPoint(5, 6), Radius = 7 } };
            sg.ActiveSheet.InsertElement(circle);
            string file = System.IO.Path.GetTempFileName();
            Assert.True(sg.SaveGraphic(file));

            var loaded = NewControl();
            // Loading into a new control makes the elements come from the file, in the order they
            // were inserted.
            Assert.True(loaded.Load(file));
            ISGElementCollection elements = loaded.SimpleGraphicControl.ActiveSheet.Elements;
            Assert.Equal(2, elements.Count);
            var points = (ISGPointCollection)Assert.IsAssignableFrom<ISGPolylineElement>(elements[0]).Geometry;
            Assert.Equal(new[] { 1.0, 2, 3, 4 }, new[] { points[0].X, points[0].Y, points[1].X, points[1].Y });
            var back = (ISGCircle)Assert.IsAssignableFrom<ISGCircleElement>(elements[1]).Geometry;
            Assert.Equal(new[] { 5.0, 6, 7 }, new[] { back.Center.X, back.Center.Y, back.Radius });
        }

        [Fact]
        public void SaveLoadAndSvgKeepMarkupStrikeoutAndAMissingFill()
        {
            ISGControl sg = NewControl().SimpleGraphicControl;
            // The string holds &, quotes and angle brackets, each of which must be escaped in the
            // saved XML and in the SVG.
            const string markup = "a & \"b\" <c>";
            sg.ActiveSheet.Name = markup;
            ISGPolylineElement line = Line(1, 2, 3, 4);
            line.LabelAtrribute = markup;
            line.Attributes.Add(new SGKeyValue("note", markup));
            ((ISGSVGElementSurport)line).onclick = markup;
            var image = new SGImageElement { Geometry = new SGPoint(5, 5), Data = new Bitmap(4, 4), SupperLink = markup };
            var circle = new SGCircleElement { Geometry = new SGCircle { Center = new SGPoint(5, 6), Radius = 7 }, LabelAtrribute = markup };
            var text = new SGTextElement { Geometry = new SGPoint(9, 9), Text = "t" };
            // Strikeout is a font flag that must survive the round trip.
            text.Font.Strikeout = true;
            // No FillColor is set, so the loaded arc rectangle must keep a null fill rather than
            // gain a default colour.
            var unfilled = new SGArcRectangleElement { Geometry = new SGEnvelope { XMin = 1, YMin = 1, XMax = 9, YMax = 5 }.ToPolygon() };
            foreach (ISGElement element in new ISGElement[] { line, image, circle, text, unfilled })
                sg.ActiveSheet.InsertElement(element);
            string file = System.IO.Path.GetTempFileName();
            Assert.True(sg.SaveGraphic(file));
            string svg = file + ".svg";
            sg.ExportSVG(svg, new Rectangle(0, 0, 400, 400), sg.Extent);
            // Loading the SVG checks that it is well-formed XML. Load throws if any markup
            // character was left unescaped.
            new System.Xml.XmlDocument { XmlResolver = null }.Load(svg);

            var loaded = NewControl();
            Assert.True(loaded.Load(file));
            ISGSheet sheet = loaded.SimpleGraphicControl.ActiveSheet;
            Assert.Equal(markup, sheet.Name);
            // Elements load in insertion order: line, image, circle, text, then the unfilled
            // rectangle.
            Assert.Equal(new[] { markup, markup, markup, markup, markup }, new[] { sheet.Elements[0].LabelAtrribute, sheet.Elements[0].Attributes["note"].Value,
                ((ISGSVGElementSurport)sheet.Elements[0]).onclick, ((ISGSVGElementSurport)sheet.Elements[1]).SupperLink, sheet.Elements[2].LabelAtrribute });
            Assert.True(((ISGTextElement)sheet.Elements[3]).Font.Strikeout);
            Assert.Null(Assert.IsType<SGArcRectangleElement>(sheet.Elements[4]).FillColor);
        }
    }
}

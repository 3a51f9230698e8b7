/*
 * Feeds keyboard and mouse events straight into operations built by SGOperatorFactory and checks
 * what they write to the active sheet. The cases are text editing, moving selected elements, and
 * node editing and zooming with nothing to act on. Control and event arguments are often null, so
 * these operations must work from the world points and keys alone.
 */
using System.Windows.Forms;
using SimpleGraphic.Base;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGOperate;
using SimpleGraphic.SGShape;
using Xunit;
using static GraphicSample.Tests.SimpleGraphicTests;

namespace GraphicSample.Tests
{
    public class OperationTests
    {
        [Fact]
        public void EditTextElementWritesEachChangeToTheSheet()
        {
            var control = NewControl();
            ISGControl sg = control.SimpleGraphicControl;
            sg.ActiveSheet.InsertElement(new SGTextElement { Geometry = new SGPoint(50, 50), Text = "notext" });
            sg.ActiveSheet.Elements.Select(0, true);
            ISGOperate op = SGOperatorFactory.NewInstance(SGOperation.EditTextElement, sg);
            // Reads the text back from the sheet each time, so the asserts check the stored
            // element and not a copy held by the operation.
            string Stored() => ((ISGTextElement)sg.ActiveSheet.Elements[0]).Text;

            // Typed characters go at the end of the existing text, so "notext" becomes "notextHi".
            op.OnReceaveText(control, new SGReceaveCharEventArgs { Char = 'H' });
            op.OnReceaveText(control, new SGReceaveCharEventArgs { Char = 'i' });
            Assert.Equal("notextHi", Stored());
            op.OnKeyDown(control, new KeyEventArgs(Keys.Back));
            Assert.Equal("notextH", Stored());
            // Left moves the caret before the last character, so Delete then removes the "H" and
            // leaves "notext".
            op.OnKeyUp(control, new KeyEventArgs(Keys.Left));
            op.OnKeyUp(control, new KeyEventArgs(Keys.Delete));
            Assert.Equal("notext", Stored());
            op.Dispose();
        }

        [Fact]
        public void MoveAgainAfterUndoMovesTheStoredElement()
        {
            ISGControl sg = NewControl().SimpleGraphicControl;
            sg.ActiveSheet.InsertElement(Line(0, 0, 10, 0));
            sg.ActiveSheet.Elements.Select(0, true);
            ISGOperate op = SGOperatorFactory.NewInstance(SGOperation.MoveSelectElement, sg);
            // A drag is a press, one move and a release, all with a null control and null
            // arguments.
            void Drag(double x1, double y1, double x2, double y2)
            {
                op.OnMouseDown(null, null, new SGPoint(x1, y1));
                op.OnMouseMove(null, null, new SGPoint(x2, y2));
                op.OnMouseUp(null, null, new SGPoint(x2, y2));
            }

            // Dragging from (5, 0) to (15, 0) moves the line by 10, so its first point goes from x
            // 0 to x 10.
            Drag(5, 0, 15, 0);
            Assert.Equal(10, ((ISGPointCollection)sg.ActiveSheet.Elements[0].Geometry)[0].X);
            sg.Undo();
            // Undo puts the line back at (0, 0) to (10, 0). The second drag must move that
            // restored element by (0, 20), not the one the first drag left behind.
            Drag(5, 0, 5, 20);
            var points = (ISGPointCollection)sg.ActiveSheet.Elements[0].Geometry;
            Assert.Equal(new[] { 0.0, 20, 10, 20 }, new[] { points[0].X, points[0].Y, points[1].X, points[1].Y });

            var locked = new SGPointSimpleElement { Geometry = new SGPoint(50, 50), Locked = true };
            sg.ActiveSheet.InsertElement(locked);
            // Only the locked point is selected for the third drag, and its X must stay at 50.
            sg.ActiveSheet.Elements.Select(0, false);
            sg.ActiveSheet.Elements.Select(1, true);
            Drag(50, 50, 60, 60);
            Assert.Equal(50, ((ISGPoint)sg.ActiveSheet.Elements[1].Geometry).X);
        }

        [Fact]
        public void EditNodesWithoutASelectionAndZoomInWithoutADragKeepTheView()
        {
            var control = NewControl();
            ISGControl sg = control.SimpleGraphicControl;
            ISGOperate edit = SGOperatorFactory.NewInstance(SGOperation.EditSelectElement, sg);
            // With no element selected, a mouse move during node editing must not throw.
            edit.OnMouseMove(control, null, new SGPoint(5, 5));

            double width = sg.Extent.Width;
            ISGOperate zoom = SGOperatorFactory.NewInstance(SGOperation.ZoomIn, sg);
            // A press and release at the same point is a click, not a drag box, and must leave the
            // view width unchanged.
            zoom.OnMouseDown(control, null, new SGPoint(30, 30));
            zoom.OnMouseUp(control, null, new SGPoint(30, 30));
            Assert.Equal(width, sg.Extent.Width);
        }
    }
}

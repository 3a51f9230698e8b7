/*
 * Drives the sample's main window and its text attribute dialog through their real WinForms
 * controls, found by name through Find. Selecting one element must put an adapter of that
 * element's type in the property grid, and an arrow key must stay with the drawing. The attribute
 * dialog must rename an attribute and refuse a blank name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GraphicSample.tool;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;
using WFControlEx.PropertySurport.SGElement;
using WFControlEx.PropertySurport.SGShape;
using Xunit;
using static GraphicSample.Tests.SimpleGraphicTests;

namespace GraphicSample.Tests
{
    public class GraphicSampleTests
    {
        /// <summary>
        /// Searches parent and all nested controls for the name and casts the first match. A
        /// missing name throws an index error and a wrong type throws an invalid cast, and either
        /// fails the test.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void SelectingOneElementShowsTheAdapterOfItsType()
        {
            var form = new FrmMain();
            ISGControl sg = Find<SimpleGraphic.SimpleGraphic>(form, "simpleGraphic").SimpleGraphicControl;
            PropertyGrid grid = Find<PropertyGrid>(form, "propertyGrid");
            var ellipse = new SGEllipse { Center = new SGPoint(50, 50), XRadius = 10, YRadius = 5 };
            // Pairs each element kind with the adapter the grid should show for it. The text
            // element has no own adapter in this list and expects the base
            // SGElementPropertySurport.
            var expected = new (ISGElement element, Type adapter)[]
            {
                (new SGPointSimpleElement { Geometry = new SGPoint(1, 1) }, typeof(SGPointSimpleElementPropertySurport)),
                (new SGImageElement { Geometry = new SGPoint(2, 2), Data = new Bitmap(4, 4) }, typeof(SGImageElementPropertySurport)),
                (Line(0, 0, 10, 10), typeof(SGPolylineElementPropertySurport)),
                (new SGArcRectangleElement { Geometry = new SGEnvelope { XMin = 1, YMin = 1, XMax = 5, YMax = 5 }.ToPolygon() }, typeof(SGRectangleElementPropertySurport)),
                (new SGEllipseElement { Geometry = ellipse }, typeof(SGEllipseElementPropertySurport)),
                (new SGCircleElement { Geometry = new SGCircle { Center = new SGPoint(5, 5), Radius = 2 } }, typeof(SGCirclePropertySurport)),
                (new SGTextElement { Geometry = new SGPoint(3, 3), Text = "t" }, typeof(SGElementPropertySurport)),
            };
            foreach (var pair in expected)
                sg.ActiveSheet.InsertElement(pair.element);

            // Elements are selected one at a time and deselected again, so the grid only ever sees
            // a single selection.
            for (int i = 0; i < expected.Length; i++)
            {
                sg.ActiveSheet.Elements.Select(i, true);
                Assert.IsType(expected[i].adapter, grid.SelectedObject);
                sg.ActiveSheet.Elements.Select(i, false);
            }
            sg.ActiveSheet.Elements.Select(0, true);
            // After the selected element is deleted nothing is selected, and after
            // SelectAllElements several are. In both cases the grid must show no object.
            sg.ActiveSheet.DeleteElement(sg.ActiveSheet.SelectContainer);
            Assert.Null(grid.SelectedObject);
            sg.ActiveSheet.SelectAllElements();
            Assert.Null(grid.SelectedObject);
        }

        [Fact]
        public void ArrowKeyInTheMainWindowStaysWithTheDrawing()
        {
            var form = new FrmMain();
            // Showing the form gives the control a window handle so it can take focus.
            form.Show();
            var control = Find<SimpleGraphic.SimpleGraphic>(form, "simpleGraphic");
            control.Focus();
            // 0x100 is the Windows WM_KEYDOWN message, here carrying the Left arrow key.
            Message keyDown = Message.Create(control.Handle, 0x100, (IntPtr)Keys.Left, IntPtr.Zero);
            // PreProcessMessage returning false means the key was not taken for dialog navigation,
            // so focus must remain on the drawing.
            Assert.False(control.PreProcessMessage(ref keyDown));
            Assert.True(control.Focused);
            form.Close();
        }

        [Fact]
        public void TextAttributeEditorStoresRenamedAttributeAndRefusesEmptyName()
        {
            ISGControl sg = NewControl().SimpleGraphicControl;
            ISGElement stored = Line(0, 0, 10, 10);
            stored.Attributes.Add(new SGKeyValue("name", "road"));
            sg.ActiveSheet.InsertElement(stored);

            // Opens the editor on attribute 0 of the stored element with its current key and
            // value. The test then renames the key and changes the value before pressing OK.
            var dialog = new FrmTextAttributeEditor(sg, sg.ActiveSheet.Elements[0], 0, true, "name", "road");
            dialog.Show();
            Find<TextBox>(dialog, "txtKey").Text = "title";
            Find<TextBox>(dialog, "txtValue").Text = "street";
            Find<Button>(dialog, "btnOK").PerformClick();
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            ISGAttributeCollection attributes = sg.ActiveSheet.Elements[0].Attributes;
            // The old key must be gone and the new key must carry the new value, so the edit
            // replaces the attribute rather than adding one.
            Assert.Null(attributes["name"]);
            Assert.Equal("street", attributes["title"].Value);
            dialog.Close();

            dialog = new FrmTextAttributeEditor(sg, sg.ActiveSheet.Elements[0], 0, true, "title", "street");
            dialog.Show();
            Find<TextBox>(dialog, "txtKey").Text = " ";
            var closeMessage = new Timer { Interval = 300 }; // closes the message box that refuses the name
            // A WinForms timer ticks on the UI thread while the modal message box runs its own
            // message loop. That lets this handler close the first open form other than the
            // dialog, so PerformClick can return.
            closeMessage.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                    if (open != dialog) { open.Close(); return; }
            };
            closeMessage.Start();
            Find<Button>(dialog, "btnOK").PerformClick();
            closeMessage.Stop();
            // A blank key must leave the dialog without an OK result and the element with its
            // single attribute.
            Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(1, sg.ActiveSheet.Elements[0].Attributes.Count);
        }
    }
}

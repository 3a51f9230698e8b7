/*
 * Tests the sheet API directly: delete with undo, selection and its change events, grouping
 * events, and element creation by type. It also covers search by attribute, point, line and
 * polygon, loading a sheet from a saved file, and modifying an element not yet in the sheet.
 * Elements are identified by ElementUID, so order and identity can be checked after each change.
 */
using System.Collections.Generic;
using System.IO;
using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using SimpleGraphic.SGUtil;
using Xunit;
using static GraphicSample.Tests.SimpleGraphicTests;

namespace GraphicSample.Tests
{
    public class SheetTests
    {
        [Fact]
        public void DeleteThenUndoRestoresElementInItsPlace()
        {
            ISGSheet sheet = NewControl().SimpleGraphicControl.ActiveSheet;
            for (int i = 0; i < 3; i++)
                sheet.InsertElement(Line(i, 0, i, 10));
            // The UIDs are captured first so the undo can be checked against the original order.
            string a = sheet.Elements[0].ElementUID, b = sheet.Elements[1].ElementUID, c = sheet.Elements[2].ElementUID;

            sheet.DeleteElement(sheet.Elements[1]);
            Assert.Equal(2, sheet.Elements.Count);
            // Looking an element up by its UID gives null once it has been deleted.
            Assert.Null(sheet.Elements[b]);

            // Undo must put the middle line back at index 1, not append it at the end.
            sheet.Undo();
            Assert.Equal(new[] { a, b, c }, new[] { sheet.Elements[0].ElementUID, sheet.Elements[1].ElementUID, sheet.Elements[2].ElementUID });

            sheet.Elements.Select(0, true);
            // Deleting through the selection container is a separate path from deleting one
            // element, and its undo must also restore index 0.
            sheet.DeleteElement(sheet.SelectContainer);
            sheet.Undo();
            Assert.Equal(3, sheet.Elements.Count);
            Assert.Equal(a, sheet.Elements[0].ElementUID);
        }

        [Fact]
        public void SelectionChangesStoredElementsAndReportsBeforeState()
        {
            var control = NewControl();
            ISGSheet sheet = control.SimpleGraphicControl.ActiveSheet;
            sheet.InsertElement(Line(0, 0, 10, 10));
            sheet.InsertElement(Line(0, 10, 10, 0));
            var changes = new List<string>();
            // Records each change as the element's selected state before and after, joined by ">".
            control.SelectChange += (s, e) => changes.Add(e.BeforeSelect + ">" + e.AfterSelect);

            // Selecting by element and selecting by index must both update the stored element and
            // fire one event each.
            sheet.Elements.Select(sheet.Elements[0], true);
            Assert.True(sheet.Elements[0].Selected);
            sheet.Elements.Select(1, true);
            Assert.Equal(new[] { "False>True", "False>True" }, changes);

            sheet.Elements.Select(1, false);
            // Only index 0 is selected when SelectConvertElements inverts the selection.
            // changes[2] is the event from deselecting index 1, which reports True as the state
            // before.
            sheet.SelectConvertElements();
            Assert.False(sheet.Elements[0].Selected);
            Assert.True(sheet.Elements[1].Selected);
            Assert.Equal("True>False", changes[2]);
        }

        [Fact]
        public void GroupAndUngroupRaiseBeforeAndAfterEventsInOrder()
        {
            var control = NewControl();
            ISGSheet sheet = control.SimpleGraphicControl.ActiveSheet;
            sheet.InsertElement(Line(0, 0, 10, 10));
            sheet.InsertElement(Line(0, 10, 10, 0));
            var events = new List<string>();
            control.BeforeElementsToGroup += (s, e) => events.Add("BeforeElementsToGroup");
            control.AfterElementsToGroup += (s, e) => events.Add("AfterElementsToGroup");
            control.BeforeGroupToElements += (s, e) => events.Add("BeforeGroupToElements");
            control.AfterGroupToElements += (s, e) => events.Add("AfterGroupToElements");

            // Both lines are selected, so grouping makes one group element and ungrouping gives
            // back two.
            sheet.SelectAllElements();
            Assert.NotNull(sheet.SelectElementsToGroupElement());
            Assert.Equal(1, sheet.Elements.Count);
            Assert.Equal(2, sheet.SelectGroupElementToElements().Count);
            Assert.Equal(2, sheet.Elements.Count);
            // Each before event must come ahead of its after event, and the grouping pair ahead of
            // the ungrouping pair.
            Assert.Equal(new[] { "BeforeElementsToGroup", "AfterElementsToGroup", "BeforeGroupToElements", "AfterGroupToElements" }, events);
        }

        [Fact]
        public void CreateElementGivesTheClassOfEachType()
        {
            // A sheet built directly on the control, outside its sheet list, is enough for
            // CreateElement.
            ISGSheet sheet = new SGSheet(NewControl().SimpleGraphicControl);
            foreach (SGElementTypeEnum type in new[] { SGElementTypeEnum.elementPointSimpleType, SGElementTypeEnum.elementImageType,
                SGElementTypeEnum.elementPolyLineType, SGElementTypeEnum.elementPolygonType, SGElementTypeEnum.elementTextType,
                SGElementTypeEnum.elementGroupType, SGElementTypeEnum.elementCircleType, SGElementTypeEnum.elementEllipseType })
            {
                // For each of these types, the created element reports the type it was created
                // with.
                Assert.Equal(type, sheet.CreateElement(type).Type);
            }
            // The arc rectangle type is checked by class instead.
            Assert.IsType<SGArcRectangleElement>(sheet.CreateElement(SGElementTypeEnum.elementArcRectangleType));
        }

        [Fact]
        public void SearchElementByAttributeAndByPointOnLine()
        {
            ISGSheet sheet = NewControl().SimpleGraphicControl.ActiveSheet;
            ISGElement plain = Line(0, 0, 10, 10);
            ISGElement named = Line(0, 50, 10, 60);
            named.Attributes.Add(new SGKeyValue("name", "road"));
            sheet.InsertElement(plain);
            sheet.InsertElement(named);
            // A search area large enough to hold both lines.
            var everywhere = new SGEnvelope { XMin = -100, YMin = -100, XMax = 100, YMax = 100 };

            // With a key and value given, only the line carrying name = road matches.
            ISGElementCollection found = sheet.SearchElement(false, everywhere, "name", "road");
            Assert.Equal(1, found.Count);
            Assert.Equal(named.ElementUID, found[0].ElementUID);

            // (3, 3) lies on the line from (0, 0) to (10, 10) and far from the other line. (30,
            // 30) lies on neither.
            found = sheet.SearchElement(false, new SGPoint(3, 3), null, null);
            Assert.Equal(1, found.Count);
            Assert.Equal(plain.ElementUID, found[0].ElementUID);
            Assert.Equal(0, sheet.SearchElement(false, new SGPoint(30, 30), null, null).Count);
        }

        /// <summary>
        /// Appends each x, y pair in xy as a point, with index -1 for appending. It returns the
        /// same collection so the caller can cast it to a geometry inline.
        /// </summary>
        static ISGPointCollection Points(ISGPointCollection points, params double[] xy)
        {
            for (int i = 0; i < xy.Length; i += 2)
                points.AddPoint(-1, new SGPoint(xy[i], xy[i + 1]));
            return points;
        }

        [Fact]
        public void SearchFindsShapesInsidePolygonsAndAcrossTheirClosingEdge()
        {
            ISGSheet sheet = NewControl().SimpleGraphicControl.ActiveSheet;
            // Triangle (20, 0), (30, 0), (20, 10), whose closing edge runs from (20, 10) back to
            // (20, 0) along x 20.
            var triangle = new SGPolygonElement { Geometry = (ISGGeometry)Points(new SGPolygon(), 20, 0, 30, 0, 20, 10) };
            var circle = new SGCircleElement { Geometry = new SGCircle { Center = new SGPoint(52, 2), Radius = 0.5 } };
            sheet.InsertElement(triangle);
            sheet.InsertElement(circle);

            // (22, 2) lies inside the triangle, not on any edge.
            Assert.Equal(triangle.ElementUID, sheet.SearchElement(false, new SGPoint(22, 2), null, null)[0].ElementUID);
            // The segment from (15, 5) to (21, 1) crosses x 20 at about y 1.67, so it meets the
            // triangle only across the closing edge.
            ISGElementCollection found = sheet.SearchElement(false, (ISGGeometry)Points(new SGPolyline(), 15, 5, 21, 1), null, null);
            Assert.Equal(1, found.Count);
            Assert.Equal(triangle.ElementUID, found[0].ElementUID);
            // The circle at (52, 2) with radius 0.5 lies wholly inside this triangle, while the
            // first triangle lies outside it.
            found = sheet.SearchElement(false, (ISGGeometry)Points(new SGPolygon(), 50, 0, 60, 0, 50, 10), null, null);
            Assert.Equal(1, found.Count);
            Assert.Equal(circle.ElementUID, found[0].ElementUID);
        }

        [Fact]
        public void LoadElementsFromXmlByIndexIntoFreshSheet()
        {
            ISGControl source = NewControl().SimpleGraphicControl;
            source.ActiveSheet.InsertElement(Line(1, 2, 3, 4));
            string file = Path.GetTempFileName();
            // Saving writes the source control's sheets to the file that the fresh sheet then
            // reads by index.
            source.SaveGraphic(file);

            ISGSheet fresh = new SGSheet(NewControl().SimpleGraphicControl);
            // Index 0 is the only saved sheet, so it loads with its one polyline. Index 1 does not
            // exist and must return false.
            Assert.True(fresh.LoadElementsFromXml(file, 0));
            Assert.Equal(1, fresh.Elements.Count);
            Assert.Equal(SGElementTypeEnum.elementPolyLineType, fresh.Elements[0].Type);
            Assert.False(fresh.LoadElementsFromXml(file, 1));
        }

        [Fact]
        public void ModifyElementNotInSheetAppendsIt()
        {
            ISGSheet sheet = NewControl().SimpleGraphicControl.ActiveSheet;
            sheet.InsertElement(Line(0, 0, 1, 1));
            ISGElement outside = Line(5, 5, 6, 6);
            // The element was never inserted, so ModifyElement must append it at the end, at index
            // 1.
            sheet.ModifyElement(outside);
            Assert.Equal(2, sheet.Elements.Count);
            Assert.Equal(1, sheet.Elements.IndexOf(outside));
        }
    }
}

/*
 * Checks that property grid adapters write geometry edits through to the element stored in the
 * sheet. An ellipse's X radius and a simple point's X are each set on an adapter built around the
 * sheet's element, then read back from the sheet.
 */
using SimpleGraphic.SGCore;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using WFControlEx.PropertySurport.SGElement;
using Xunit;
using static GraphicSample.Tests.SimpleGraphicTests;

namespace GraphicSample.Tests
{
    public class PropertySurportTests
    {
        [Fact]
        public void EllipseRadiusAndPointXReachTheElementInTheSheet()
        {
            ISGControl sg = NewControl().SimpleGraphicControl;
            sg.ActiveSheet.InsertElement(new SGEllipseElement { Geometry = new SGEllipse { Center = new SGPoint(50, 50), XRadius = 10, YRadius = 5 } });
            sg.ActiveSheet.InsertElement(new SGPointSimpleElement { Geometry = new SGPoint(10, 10) });

            // The adapter is discarded after one set, so the change must already be in the
            // element.
            new SGEllipseElementPropertySurport(sg, (ISGEllipseElement)sg.ActiveSheet.Elements[0]).Geometry.XRadius = 20;
            Assert.Equal(20, ((ISGEllipse)sg.ActiveSheet.Elements[0].Geometry).XRadius);

            new SGPointSimpleElementPropertySurport(sg, (ISGPointSimpleElement)sg.ActiveSheet.Elements[1]).Geometry.X = 30;
            Assert.Equal(30, ((ISGPoint)sg.ActiveSheet.Elements[1].Geometry).X);
        }
    }
}

/*
 * Maps each SGOperation value to a new instance of the tool class that handles it, in most cases
 * passing the control and the operation so the tool can report its OperType. Callers get a fresh
 * object on every call, and nothing is cached. EditTextElement is the one case that depends on the
 * sheet's state, and values without a case fall back to a do-nothing tool.
 */
using global::SimpleGraphic.SGElement;
using global::SimpleGraphic.SGCore;
namespace SimpleGraphic.SGOperate
{
    public class SGOperatorFactory
    {
        public static ISGOperate NewInstance(SGOperation operation, ISGControl control)
        {
            switch (operation)
            {
                case SGOperation.DrawArcRectangle:
                    return new SGDrawArcRectangle(control, operation);
                case SGOperation.DrawCircle:
                    return new SGDrawCircle(control, operation);
                case SGOperation.DrawEllipse:
                    return new SGDrawEllipse(control, operation);
                case SGOperation.DrawLine:
                    return new SGDrawLine(control,operation);
                case SGOperation.DrawPolygon:
                    return new SGDrawPolygon(control, operation);
                case SGOperation.DrawPolyline:
                    return new SGDrawPolyline(control, operation);
                case SGOperation.DrawRectangle:
                    return new SGDrawRectangle(control, operation);
                case SGOperation.DrawText:
                    return new SGDrawText(control,operation);
                case SGOperation.EditSelectElement:
                    return new SGEditSelectElement(control, operation);
                case SGOperation.EditSelectElementEnvelope:
                    return new SGEditSelectElementEnvelope(control, operation);
                case SGOperation.EditTextElement:
                    // Text editing needs exactly one selected element, and it must be a text
                    // element. With none, several, or a non-text selection, the request becomes
                    // SGOperation.nothing, which this method maps to SGNothingOperate with the
                    // same control.
                    ISGElementCollection selectElements = control.ActiveSheet.SelectContainer;
                    if (selectElements.Count != 1 || selectElements[0].Type != SGElementTypeEnum.elementTextType)
                    {
                        return NewInstance(SGOperation.nothing, control);
                    }
                    else
                    {
                        // Unlike the other tools, this one is constructed with the selected text
                        // element instead of the operation value.
                        return new SGEditTextElement(control, (ISGTextElement)selectElements[0]);
                    }
                case SGOperation.MoveSelectElement:
                    return new SGMoveSelectElement(control, operation);
                case SGOperation.nothing:
                    return new SGNothingOperate(control, operation);
                case SGOperation.Pan:
                    return new SGPan(control, operation);
                case SGOperation.PickElements:
                    return new SGPickElements(control, operation);
                case SGOperation.RotateElement:
                    return new SGRotateElement(control, operation);
                case SGOperation.ZoomIn:
                    return new SGZoomIn(control, operation);
                case SGOperation.ZoomOut:
                    return new SGZoomOut(control, operation);
                case SGOperation.EditGraphic:
                    return new SGEditGraphic(control, operation);
                default:
                    // Values with no case get SGNothingOperate with a null control, unlike the
                    // nothing case, which keeps the control.
                    return new SGNothingOperate(null, operation);
            }
        }
    }
}

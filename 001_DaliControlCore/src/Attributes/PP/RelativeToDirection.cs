/*
 * Side of the node that a property-page node is placed against.
 */
namespace DaliControl.Core.Attributes.PP
{
    public enum RelativeToDirection
    {
        Left,
        Right,
        Top,
        Bottom
    }
}

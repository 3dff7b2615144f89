/*
 * Shape of plan elements that have none of their own (doors, windows).
 */
namespace DaliControl.Core.Shapes
{
  public interface INullShape : IShape
  {
  }
}

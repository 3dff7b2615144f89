/*
 * Gives an object a settable string identifier.
 */
namespace DaliControl.Core.Interfaces
{
  public interface IId
  {
    string Id { get; set; }
  }
}

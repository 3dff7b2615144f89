/*
 * What every repository entity has: a DisplayId (number in the plan) and the dirty flag.
 */
namespace DaliControl.Core.Interfaces
{
  public interface IEntity : IDirtable
  {
    int DisplayId { get; set; }
  }
}

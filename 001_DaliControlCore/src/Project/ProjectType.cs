/*
 * Kinds of project the tool can create.
 */
namespace DaliControl.Core.Project
{
  public enum ProjectType
  {
    SolrodorDali,
    Knx,
  }
}

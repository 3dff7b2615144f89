/*
 * Kinds of project the tool can create.
 */
namespace DaliControl.Core.Project
{
  public enum ProjectType
  {
    SolrodorDali,
    Knx,

    // The names the program's forms use for the same types
    KNX = Knx,
    Anlageninbetriebnahme = Knx,
    Studio = SolrodorDali,
    ConfigurationProject = SolrodorDali,
    StandardFollowup = SolrodorDali,
  }
}

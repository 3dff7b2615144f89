/*
 * Kinds of structure tree the tool can show.
 */
namespace DaliControl.Core.StructureTrees
{
  public enum TreeType
  {
    None,

    Rooms,
    DeviceSelection,
    Groups,
    Functions,
    BusTopology
  }
}

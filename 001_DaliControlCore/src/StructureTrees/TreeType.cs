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
    BusTopology,

    // Trees the planning view and the tree control test for, which this program does not show
    VDevicesWithLights,
    GraphicsSelectionTree,
    EmailTree,
    TemplatesTree,

    // The names the program's forms use for the same trees
    Root = None,
    Virtual = None,
    Plan = Rooms,
    CreatePlan = Rooms,
    BuildingFloors = Rooms,
    Structure = Rooms,
    StructureTreeView = Rooms,
    FloorplanningTree = Rooms,
    PlaceDevices = DeviceSelection,
    VirtualDevices = DeviceSelection,
    PlanElement = DeviceSelection,
    Group = Groups,
    Grouping = Groups,
    GroupTree = Groups,
    GroupsSelectionTree = Groups,
    Function = Functions,
    SetFunctions = Functions,
    FunctionTreeView = Functions,
    Device = BusTopology,
    TreeTypeDevice = BusTopology,
    Identify = BusTopology,
    ReadInAndIdentify = BusTopology,
    BusStructure = BusTopology,
    DaliBusTopology = BusTopology
  }
}

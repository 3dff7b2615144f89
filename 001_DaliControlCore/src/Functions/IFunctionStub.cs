/*
 * Stub of a function, the point where groups and virtual devices attach. CanConnect gives a reason
 * code rather than a bare bool, so callers can tell the user why attaching fails. Attached groups
 * and devices are kept in observable lists, where each entry is paired with the role template it
 * was attached under.
 */
using DaliControl.Core.Collections;
using DaliControl.Core.Groups;
using DaliControl.Core.Interfaces;
using DaliControl.Core.VirtualDevices;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Functions
{
  /// <summary>
  /// None is zero and means no problem; every other value names one blocking reason.
  /// </summary>
  public enum FunctionConnectProblemReason
  {
    None = 0,
    DeviceHasNoConnectionPointSet,
    NoPossibleRoleFound,
    VirtualDeviceIsNotGroupable,
    VirtualDeviceHasNoParentStub,
    VirtualDeviceIsConnectedWithSingleStubUseFunctionStub,
    ElementIsAlreadyConnected,
    MaxConnectionCountIsReached,
    NoExclusiveConnectionPossible,
  }

  public interface IFunctionStub : IFunctionConnect, IId
  {
    /// <summary>
    /// A result of None means nothing blocks the connection; roleMapping passes back a role
    /// template for the connectable.
    /// </summary>
    FunctionConnectProblemReason CanConnect(IFunctionConnectable connectable, out IRoleTemplate roleMapping);

    string Name { get; }
    string SortText { get; }
    string SymbolId { get; }

    IFunctionTemplateStub StubTemplate { get; }

    IFunction Parent { get; }
    bool IsVisible { get; set; }

    /// <summary>
    /// The role template parameter stored with each entry records the role that group or device
    /// plays in this stub.
    /// </summary>
    IListWithEventsAndParameter<IGroupCommon, IRoleTemplate> Groups { get; }
    IListWithEventsAndParameter<IVirtualDevice, IRoleTemplate> VirtualDevices { get; }
  }
}

/*
 * Virtual devices and their parts. A device has a template, stubs that hold child devices, and a
 * parent stub, which together form a tree. It also has connections to functions and an optional
 * bound physical device. TraverseGroupTreeDirection picks how far GetVirtualDeviceGroup walks that
 * tree, and IVirtualDeviceStubClass carries count limits for stubs.
 */
using System.Collections.Generic;
using DaliControl.Core.Attributes;
using DaliControl.Core.Collections;
using DaliControl.Core.Devices;
using DaliControl.Core.Functions;
using DaliControl.Core.Groups;
using DaliControl.Core.Interfaces;
using DaliControl.Core.Selections;
using XmlLibraryMappingFunctions;
using GeometryLib;

namespace DaliControl.Core.VirtualDevices
{
  /// <summary>
  /// Full and UpAndDown both move up and down the tree; OnlyDown and OnlyUp move one way; RootOnly
  /// stops at the root.
  /// </summary>
  public enum TraverseGroupTreeDirection
  {
    Full,
    OnlyDown,
    OnlyUp,
    RootOnly,
    UpAndDown,

    // The names the program's forms use for the same directions
    Up = OnlyUp,
    TowardRoot = OnlyUp,
    Parent = OnlyUp,
    Down = OnlyDown,
    Children = OnlyDown,
    UpAndFlat = UpAndDown,
    UserToBottom = Full
  }

  /// <summary>
  /// Slot on a device that holds child devices. Which kinds of child it accepts comes from
  /// PossibleChildren and its stub type template.
  /// </summary>
  public interface IVirtualDeviceStub : IVirtualDeviceGenericTreeElement, IId
  {
    IVirtualDevice Parent { get; set; }
    ListWithEvents<IVirtualDevice> Children { get; }

    bool VisibleInTree { get; }

		IVirtualDeviceTemplate[] PossibleChildren { get; }
		IVirtualDeviceTemplateStubType StubTypeTemplate { get; }

    /// <summary>
    /// Returns how many more devices of the given template this stub can take.
    /// </summary>
    int GetMaxAddableDevices(IVirtualDeviceTemplate deviveToAdd);
  }

  /// <summary>
  /// Connection point of a device, tied to its template and listing the function connections
  /// attached to it.
  /// </summary>
  public interface IVirtualDeviceConnection : IId
  {
    IVirtualDevice Parent { get; }
    IConnectionPointTemplate Template { get; }

    IListWithEvents<IFunctionConnection> FunctionConnections { get; }
  }

  /// <summary>
  /// Count limits for a class of stub: the minimum and maximum number of stubs and a bundle limit.
  /// </summary>
  public interface IVirtualDeviceStubClass
  {
    string Id { get; }
    int MinStubCount { get; }
    int MaxStubCount { get; }
    int MaxBundels { get; }
  }

  public interface IVirtualDevice : IPlanElement, IAttributed, IGroupElement, IDisplayName, IFunctionConnectable
  {
    IVirtualDeviceTemplate VirtualDeviceTemplate { get; }

    /// <summary>
    /// There are two states, one for logic and one for drawing, and they may differ.
    /// </summary>
    DeviceState GetDeviceState();
    DeviceState GetDrawDeviceState();

    IVirtualDeviceStub[] Stubs { get; }
    IVirtualDeviceStub Parent { get; set; }

    List<IVirtualDevice> SubDevices { get; }

    bool AreStubConnectionsPossible();

    IRoleTemplate CurrentRole { get; set; }
    IListWithEventsAndParameter<IFunctionStub, IRoleTemplate> FunctionConnections { get; }
    IVirtualDeviceConnection[] Connections { get; }

    /// <summary>
    /// The physical device bound to this virtual device, if any.
    /// </summary>
    IDevice Device { get; set; }

    /// <summary>
    /// Returns the devices reached from this one in the given tree direction.
    /// </summary>
    IEnumerable<IVirtualDevice> GetVirtualDeviceGroup(TraverseGroupTreeDirection direction);
  }
}

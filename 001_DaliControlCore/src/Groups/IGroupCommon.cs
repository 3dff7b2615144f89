/*
 * Shared contract for groups and subgroups. A group belongs to a building, holds virtual devices
 * as children and can be selected. It can be linked to function stubs under a role.
 * IsDeviceConnectable tests whether a device may join and names the reason when it may not.
 * GroupType tells the two kinds apart, and ISubGroup adds a parent group.
 */
using System;
using DaliControl.Core.Attributes;
using DaliControl.Core.Buildings;
using DaliControl.Core.Collections;
using DaliControl.Core.Common;
using DaliControl.Core.Functions;
using DaliControl.Core.Interfaces;
using DaliControl.Core.Selections;
using DaliControl.Core.VirtualDevices;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Groups
{
  /// <summary>
  /// None means the element may be added; the other values each name one reason it may not.
  /// </summary>
  public enum ProblemReason
  {
    None,
    ElementAlreadyInThisGroup,
    ElementAlreadyInAGroup,
    ElementNotGroupable,
    ElementHasIncompatibleConnectionPointSet,
    ThisGroupIsNotAbleToGetChildren,
    ElementHasNoConnectionPointSet,
    ElementWithNoParent,
  }

  public interface IGroupElement : ICommon
  {
    /// <summary>
    /// The groups this element currently belongs to.
    /// </summary>
    IListWithEvents<IGroupCommon> Groups { get; }
  }

  public interface IGroupCommon : ISelectable, IEquatable<ISelectable>, ICommon, IFunctionConnectable
  {
    IBuilding Building { get; set; }
    ListWithEvents<IVirtualDevice> Children { get; }
    /// <summary>
    /// Returns None when the device can join. deviceToConnect passes back the device that should
    /// actually be added, which the caller should use in place of the argument.
    /// </summary>
    ProblemReason IsDeviceConnectable(IVirtualDevice virtualDevice, out IVirtualDevice deviceToConnect);
    IGroupTemplateCommon GroupTemplateCommon { get; }
    /// <summary>
    /// Each linked function stub is paired with the role template this group plays in it.
    /// </summary>
    IListWithEventsAndParameter<IFunctionStub, IRoleTemplate> FunctionConnections { get; }
    IRoleTemplate CurrentRole { get; set; }

    GroupType GroupType { get; }
    bool HasSubGroups { get; }
    IGroupableTemplate ActiveGroupable { get; }
    GroupDeviceParamProxy GroupDeviceParamProxy { get; }
  }

  public interface ISubGroup : IGroupCommon
  {
    IGroup Parent { get; set; }
    ISubGroupTemplate SubGroupTemplate { get; }
  }

  /// <summary>
  /// Tells an IGroup from an ISubGroup without a type test.
  /// </summary>
  public enum GroupType
  {
    Group,
    SubGroup
  }
}

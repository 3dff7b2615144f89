/*
 * Top-level group made from a group template. It has a default name and a list of subgroups, and
 * raises an event when an element's subgroup membership changes.
 */
using System;
using DaliControl.Core.Collections;
using DaliControl.Core.Common;
using DaliControl.Core.Functions;
using DaliControl.Core.Interfaces;
using DaliControl.Core.Selections;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Groups
{
  public interface IGroup : IGroupCommon
  {
    string DefaultName { get; }
    /// <summary>
    /// The event arguments carry the group element whose membership changed.
    /// </summary>
    event EventHandler<ListWithEventsEventArg<IGroupElement>> ElementSubGroupChanged;

    IGroupTemplate GroupTemplate { get; set; }
    ListWithEvents<ISubGroup> SubGroups { get; }
  }
}

/*
 * Anything that can be selected; it has an id, equality and a sort text.
 */
using System;
using DaliControl.Core.Interfaces;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.Selections
{
  public interface ISelectable : IEquatable<ISelectable>, IId
  {
    string SortText { get; }
  }
}

/*
 * Quick yes-or-no tests for whether a connectable element, a virtual device or a group could be
 * attached at all.
 */
using DaliControl.Core.Groups;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.Functions
{
  public interface IFunctionConnect
  {
    bool CanPotentiallyConnect(IFunctionConnectable connectable);
    bool CanPotentiallyConnect(IVirtualDevice device);
    bool CanPotentiallyConnect(IGroupCommon group);
  }
}

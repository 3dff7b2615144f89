/*
 * Works out which virtual devices on the current floor a given device may be linked to, and keeps
 * them in a shared static set. Start fills the set, IsPossibleDragTarget answers lookups against
 * it, and Stop empties it and repaints the view.
 */
using System.Collections.Generic;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Devices;
using DaliControl.Core.Devices.Commands;
using DaliControl.Core.VirtualDevices;
using DaliControl.Forms;

namespace DaliControl.Controls.PlanningView
{
  public static class BlinkLinkableDevicesHelper
  {
    public static void Start(IDevice device)
    {
      IEnumerable<IVirtualDevice> _virtualDevices = MainForm.Instance.PlanningView.CurrentFloor.GetDevices(Core.PlanElementVisibility.AllVisibleObjects);
      // Start replaces the previous set rather than adding to it, so only the last device passed
      // in counts.
      possibleDragTargets.Clear();
      // One command object is reused, and its two inputs are overwritten on every pass; it is only
      // asked whether it can execute, never run.
      LinkVirtualDeviceToDeviceProxyCommand _command = new LinkVirtualDeviceToDeviceProxyCommand();
      foreach (IVirtualDevice _virtualDevice in _virtualDevices)
      {
        _command.Device = device;
        _command.VirtualDevice = _virtualDevice;
        if (_command.CanExecute(CommandManager.Instance.Environment))
          possibleDragTargets.Add(_virtualDevice);
      }
    }

    public static void Stop()
    {
      // Start itself does not repaint, but Stop refreshes the view so that devices drawn as
      // targets return to normal.
      possibleDragTargets.Clear();
      MainForm.Instance.PlanningView.Refresh();
    }

    public static bool IsPossibleDragTarget(IVirtualDevice virtualDevice)
    {
      return possibleDragTargets.Contains(virtualDevice);
    }
    
    private static HashSet<IVirtualDevice> possibleDragTargets = new HashSet<IVirtualDevice>();
  }
}

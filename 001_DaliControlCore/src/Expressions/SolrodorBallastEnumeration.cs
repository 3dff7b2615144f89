/*
 * Lists the lamps of a function as choices: every child device of every group in the function's
 * stubs, keyed by device id and labelled with its display name, with the base adding the default
 * entry. A stored id is turned back into a name by searching the whole virtual device repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.Attributes;
using DaliControl.Core.Functions;
using DaliControl.Core.Groups;
using DaliControl.Core.Repository;
using DaliControl.Core.Resources.Expressions_;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.Expressions
{
  public class SolrodorBallastEnumeration : BaseDynamicEnumeration
  {
    protected override Dictionary<Object, string> GetEnumerantsToDisplayNamesCore(IAttributed attributed, IAttribute attribute)
    {
      // Stays empty when the attributed is not a function, leaving only the default entry once the
      // base adds it.
      Dictionary<Object, string> result = new Dictionary<Object, string>();

      // Get the function which contains the function stub which contains the group where the ballasts from
      // should be listed
      IFunction function = attributed as IFunction;

      // Stubs fan out to groups and groups to child devices; the stub is paired in but then
      // dropped. Distinct removes a lamp reached through two groups, so it is listed once;
      // ToDictionary throws if two different device objects share one id.
      if (function != null)
      {
        // Get all function stubs contained in the function which contains the attributed
        result = function.Stubs
                         .Cast<IFunctionStub>()
                         .SelectMany(functionStub =>
                                     functionStub.Groups
                                                 .Cast<IGroupCommon>(),
                                     (functionStub, groupCommon) =>
                                     new { functionStub, groupCommon })
                         .SelectMany(a =>
                                     a.groupCommon.Children
                                      .Cast<IVirtualDevice>(),
                                     (a, virtualDevice) => virtualDevice)
                         .Distinct()
                         .ToDictionary(virtualDevice => virtualDevice.Id as Object, virtualDevice => virtualDevice.DisplayName);
      }

      // Return an empty dictionary if the attributed is not part of a function
      return result;
    }

    protected override String GetDefaultEnumerantDisplayText()
    {
      return DaliControl.Core.Resources.Expressions_.SolrodorBallastEnumeration.DefaultEnumerant;
    }

    public override String GetDisplayNameForEnumerant(IAttributed attributed, IAttribute attribute, Object value)
    {
      // The sentinel has no id, so it maps straight to the default label.
      if (value is DefaultEnumerant)
      {
        return GetDefaultEnumerantDisplayText();
      }
      else
      {
        // Value is the virtual ID of the ballast that should be displayed
        string virtualDeviceId = Convert.ToString(value);

        // The search covers the whole repository, not only this function's lamps, and takes the
        // first device with that id.
        IVirtualDevice virtualDevice = RepositoryService.GetVirtualDeviceRepository().
                                                         Cast<IVirtualDevice>().
                                                         Where(device => device.Id == virtualDeviceId).
                                                         FirstOrDefault();

        // An id with no device behind it shows as an empty name rather than throwing.
        if (virtualDevice == null)
          return String.Empty;
        else
          return virtualDevice.DisplayName;
      }
    }
  }
}

/*
 * Lists the sensors bound to a function: the devices attached directly to its stubs whose template
 * has the DataSource device class, keyed by id and labelled with their display names, with the
 * base adding the default entry. Unlike the lamp list, group children are not searched. A stored
 * id is named again through the whole virtual device repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.Attributes;
using DaliControl.Core.Functions;
using DaliControl.Core.Repository;
using DaliControl.Core.Resources.Expressions_;
using DaliControl.Core.VirtualDevices;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Expressions
{
  public class SolrodorSensorEnumeration : BaseDynamicEnumeration
  {
    protected override Dictionary<Object, string> GetEnumerantsToDisplayNamesCore(IAttributed attributed, IAttribute attribute)
    {
      // Stays empty when the attributed is not a function, so only the default entry is offered.
      Dictionary<Object, string> result = new Dictionary<Object, string>();

      // Get the function which contains the function stub which contains the group where the ballasts from
      // should be listed
      IFunction function = attributed as IFunction;

      // Distinct keeps a device shared by two stubs once; two different device objects with one id
      // would make ToDictionary throw.
      if (function != null)
      {
        // Get all function stubs contained in the function which contains the attributed
        result = function.Stubs
                         .Cast<IFunctionStub>()
                         .SelectMany(functionStub =>
                                     functionStub.VirtualDevices
                                                 .Cast<IVirtualDevice>(),
                                     (functionStub, virtualDevice) =>
                                     new { functionStub, virtualDevice })
                         .Where(a => a.virtualDevice.VirtualDeviceTemplate.DeviceClass == DeviceClass.DataSource)
                         .Select(a => a.virtualDevice)
                         .Distinct()
                         .ToDictionary(virtualDevice => virtualDevice.Id as Object, virtualDevice => virtualDevice.DisplayName);
      }

      // Return an empty dictionary if the attributed is not part of a function
      return result;
    }

    protected override String GetDefaultEnumerantDisplayText()
    {
      return DaliControl.Core.Resources.Expressions_.SolrodorSensorEnumeration.DefaultEnumerant;
    }

    public override String GetDisplayNameForEnumerant(IAttributed attributed, IAttribute attribute, Object value)
    {
      // The sentinel maps to the default label instead of a lookup.
      if (value is DefaultEnumerant)
      {
        return GetDefaultEnumerantDisplayText();
      }
      else
      {
        // Value is the virtual ID of the sensor that should be displayed
        string virtualDeviceId = Convert.ToString(value);

        // Takes the first device with that id anywhere in the repository; an id with no device
        // gives an empty name.
        IVirtualDevice virtualDevice = RepositoryService.GetVirtualDeviceRepository().
                                                         Cast<IVirtualDevice>().
                                                         Where(device => device.Id == virtualDeviceId).
                                                         FirstOrDefault();

        if (virtualDevice == null)
          return String.Empty;
        else
          return virtualDevice.DisplayName;
      }
    }
  }
}

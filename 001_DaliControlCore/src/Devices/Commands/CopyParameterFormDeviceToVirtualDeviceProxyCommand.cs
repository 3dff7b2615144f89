/*
 * Copies a found device's parameter values into a planned (virtual) device as a batch of undoable
 * attribute-set commands. CreateSetAttributeValueCommands writes the overriding device values into
 * a scratch copy of the virtual device. It then applies attribute constraints to that copy
 * repeatedly until none change, emitting a command for each change. PrepareExecute queues those
 * commands with the command manager.
 */
namespace DaliControl.Core.Devices.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using DaliControl.Core.Attributes;
    using DaliControl.Core.Attributes.Commands;
    using DaliControl.Core.CommandInfrastructure;
    using DaliControl.Core.Repository;
    using DaliControl.Core.VirtualDevices;

    [Immediate(true)]
    public class CopyParameterFormDeviceToVirtualDeviceProxyCommand : BaseCommand
	{
        public VirtualDevices.IVirtualDevice VirtualDevice { get; set; }
        public Devices.IDevice Device { get; set; }

        public override bool CanExecute(ICommandEnvironment env)
        {
            return ((Device != null) && (VirtualDevice != null));
        }

        /// <summary>
        /// Returns an empty list if either argument is null. Only device attributes whose parameter
        /// template has DeviceValueOverwrites set are copied. Each is matched to a virtual
        /// attribute by parameter type id, and attributes with no match are skipped.
        /// </summary>
        public static List<ICommand> CreateSetAttributeValueCommands(IDevice device, IVirtualDevice virtualDevice)
        {
            List<ICommand> resultCommands = new List<ICommand>();
            if ((device == null) || (virtualDevice== null))
            {
                return (resultCommands);
            }

            // The scratch copy lets constraints be checked against the values as they will be
            // after the copy, without changing the real virtual device before the commands run.
            IVirtualDevice target = new VirtualDevice(virtualDevice.VirtualDeviceTemplate, false);
            foreach (var thing in virtualDevice.GetAttributes())
            {
                target.SetAttributeValue(thing, virtualDevice.GetAttributeValue(thing));
            }

            foreach (IAttribute attr in from a in device.GetAttributes()
                                        where a.ParameterTemplate.DeviceValueOverwrites
                                        select a)
            {
                object value = device.GetAttributeValue(attr);
                IAttribute vAttr = virtualDevice.GetAttributes().GetAttributeByParameterTypeId(attr.ParameterTemplate.ParameterType.Id);
                if (vAttr != null)
                {
                    resultCommands.Add(new SetAttributeValueCommand { Attribute = vAttr, Subject = virtualDevice, Value = value });
                }
                
                IAttribute tAttr = target.GetAttributes().GetAttributeByParameterTypeId(attr.ParameterTemplate.ParameterType.Id);
                if (tAttr != null)
                {
                    target.SetAttributeValue(tAttr, value);
                }
            }

            // Constraining one attribute can change what another allows, so after every change the
            // scan restarts from the first attribute. Example: with attributes A, B and C, if
            // constraining B changes it, a command for B is added and the scan restarts at A. A
            // full pass with no change ends the loop.
            bool repeat = true;
            while (repeat)
            {
                repeat = false;
                foreach (IAttribute attr in virtualDevice.GetAttributes())
                {
                    IAttribute tAttr = target.GetAttributes().GetAttributeByParameterTypeId(attr.ParameterTemplate.ParameterType.Id);
                    if (tAttr != null)
                    {
                        object value = target.GetAttributeValue(tAttr);
                        object newValue = tAttr.Constrain(target, value);
                        if (!value.Equals(newValue))
                        {
                            // The command targets the real virtual device's attribute, and the
                            // scratch copy is updated too so that later passes see the constrained
                            // value.
                            resultCommands.Add(new SetAttributeValueCommand { Attribute = attr, Subject = virtualDevice, Value = newValue });
                            target.SetAttributeValue(tAttr, newValue);
                            repeat = true;
                            break;
                        }
                    }
                }
            }
            return (resultCommands);
        }

        public override bool PrepareExecute(ICommandEnvironment env)
        {
            if (VirtualDevice != null)
            {
                var lst = CreateSetAttributeValueCommands(Device, VirtualDevice);
                foreach (SetAttributeValueCommand cmd in lst)
                {
                    CommandInfrastructure.CommandManager.Instance.Add(cmd);
                }
                // With a virtual device set, the command goes ahead only if at least one change
                // was queued. Without one, it returns true and queues nothing.
                return (lst.Count() > 0);
            }
            return (true);
        }
	}
} // CopyParameterFormDeviceToVirtualDeviceCommand

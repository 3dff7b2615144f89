/*
 * Builds hover tip texts and titles for devices, virtual devices, groups, stubs and functions
 * shown in the structure trees. Each public method first picks a format string through the private
 * GetToolTip and GetToolTipTitle pair. It then fills that string by position with the object's
 * name and its template name, plus link status, connection point set id and SolrodorId for devices.
 * Globals.ShowDeveloperToolTips is read on every call and replaces the template's own texts with
 * the fixed developer strings below. A function whose check failed gets a super tip with the check
 * message and a stop image instead.
 */
using System;
using System.Drawing;

using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;

using DaliControl.Core.Attributes;
using DaliControl.Core.Common;
using DaliControl.Core.Devices;
using DaliControl.Core.Functions;
using DaliControl.Core.Groups;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.Util;
using DaliControl.Core.VirtualDevices;

using XmlLibraryMappingFunctions;

#pragma warning disable 1591

namespace DaliControl.Util {
  public class ToolTipCreator {

    /// <summary>
    /// Developer device tip shows the name, then status, CPS id and SolrodorId on separate lines.
    /// Placeholder {1}, the template name, is passed but not shown.
    /// </summary>
    private static string DevToolTipDevice = "{0}" + Environment.NewLine
                               + "Status({2})" + Environment.NewLine
                               + "CPS({3})" + Environment.NewLine
                               + "SolrodorId({4})";
    /// <summary>
    /// Developer title shows the template name and the template Id, and leaves out the object name
    /// in {0}.
    /// </summary>
    private static string DevToolTipTitleDevice = "{1}  {2}";

    /// <summary>
    /// Developer tip for non-device objects shows only the name.
    /// </summary>
    private static string DefaultToolTip = "{0}";
    private static string DefaultToolTipTitle = "{1}  {2}";

    /// <summary>
    /// Returns an empty string for a null device or any device that is not a DaliDevice, so the
    /// SolrodorId placeholder is filled with nothing.
    /// </summary>
    private static string GetSolrodorId(IDevice device) {
      string solrodorId = "";
      if (device != null) {
        DaliDevice daliDevice = device as DaliDevice;
        if (daliDevice != null) {
          solrodorId = daliDevice.SolrodorId;
        }
      }
      return solrodorId;
    }

    /// <summary>
    /// Joins the link, identification, found and disabled texts with single spaces. The device sets
    /// all four parts, and a non-null virtual device then overrides only the link part by checking
    /// its own Device. Example: with a null device and a virtual device without a Device, the
    /// result is the NotLinked text followed by three spaces, because the other parts stay empty.
    /// With both null, the result is "nothing found" plus three spaces.
    /// </summary>
    private static String GetStatus(IDevice device, IVirtualDevice virtualDevice) {
      String status = "nothing found";
      string identify = "";
      string found = "";
      string disabled = "";

      if (device != null) {
        // From the device side, it counts as linked when it has a VirtualDevice.
        status = (device.VirtualDevice == null) ? Resources.Util.ToolTipCreator.NotLinked : Resources.Util.ToolTipCreator.Linked;
        identify = (device.Identified == false) ? Resources.Util.ToolTipCreator.NotIdentified : Resources.Util.ToolTipCreator.Identified;
        found = (device.DeviceFound) ? Resources.Util.ToolTipCreator.DeviceFound : Resources.Util.ToolTipCreator.DeviceNotFound;
        disabled = (device.Disabled) ? Resources.Util.ToolTipCreator.Disabled : Resources.Util.ToolTipCreator.Enabled;
      }
      if (virtualDevice != null) {
        status = (virtualDevice.Device == null) ? Resources.Util.ToolTipCreator.NotLinked : Resources.Util.ToolTipCreator.Linked;

      }
      return (status + " " + identify + " " + found + " " + disabled);
    }

    /// <summary>
    /// Developer mode ignores the template text. Otherwise the template's own title format is used,
    /// and it receives the same arguments by position.
    /// </summary>
    private static String GetToolTipTitle(IVirtualDeviceTemplate virtDevTempl) {
      if (Globals.ShowDeveloperToolTips) {
        return DevToolTipTitleDevice;
      } else {
        return virtDevTempl.ToolTipTitle;
      }
    }

    private static String GetToolTip(IVirtualDeviceTemplate virtDevTempl) {
      if (Globals.ShowDeveloperToolTips) {
        return DevToolTipDevice;
      } else {
        return virtDevTempl.ToolTip;
      }
    }

    /// <summary>
    /// Makes the same choice as the device overloads, but with the shorter generic developer
    /// strings.
    /// </summary>
    private static String GetToolTipTitle(IToolTipInfo template) {
      if (Globals.ShowDeveloperToolTips) {
        return DefaultToolTipTitle;
      } else {
        return template.ToolTipTitle;
      }
    }

    private static String GetToolTip(IToolTipInfo template) {
      if (Globals.ShowDeveloperToolTips) {
        return DefaultToolTip;
      } else {
        return template.ToolTip;
      }
    }

    /// <summary>
    /// The argument order fixes what each placeholder means: {0} name, {1} template name, {2}
    /// status, {3} CPS id, {4} SolrodorId. The title gets name, template name and template Id. No
    /// virtual device is passed to GetStatus, so link status comes from device.VirtualDevice alone.
    /// </summary>
    public static ToolTipControlInfo CreateDeviceToolTip(Object node, IDevice device) {
      IVirtualDeviceTemplate template = device.VirtualDeviceTemplate;
      return new ToolTipControlInfo(node,
                                    String.Format(GetToolTip(template), device.Name, template.Name, GetStatus(device, null), template.ConnectionPointSet.GetId(), GetSolrodorId(device)),
                                    String.Format(GetToolTipTitle(template), device.Name, template.Name, template.Id));
    }

    /// <summary>
    /// Status is built from the linked device, and then its link part comes from the virtual
    /// device. With no linked device, only the link part is filled and the SolrodorId is empty.
    /// </summary>
    public static ToolTipControlInfo CreateVirtualDeviceToolTip(Object node, IVirtualDevice virtualDevice) {
      IVirtualDeviceTemplate template = virtualDevice.VirtualDeviceTemplate;
      return new ToolTipControlInfo(node,
                                    String.Format(GetToolTip(template), virtualDevice.Name, template.Name, GetStatus(virtualDevice.Device, virtualDevice), template.ConnectionPointSet.GetId(), GetSolrodorId(virtualDevice.Device)),
                                    String.Format(GetToolTipTitle(template), virtualDevice.Name, template.Name, template.Id));
    }

    /// <summary>
    /// Fills the same text and title as CreateVirtualDeviceToolTip into setup args for a
    /// SuperToolTip. Nothing here calls Setup with them.
    /// </summary>
    public static SuperToolTipSetupArgs CreateVirtualDeviceSuperToolTip(IVirtualDevice virtualDevice) {
      SuperToolTipSetupArgs setupArgs = new SuperToolTipSetupArgs();
      setupArgs.Contents.Text = String.Format(GetToolTip(virtualDevice.VirtualDeviceTemplate), virtualDevice.Name, virtualDevice.VirtualDeviceTemplate.Name, GetStatus(virtualDevice.Device, virtualDevice), virtualDevice.VirtualDeviceTemplate.ConnectionPointSet.GetId(), GetSolrodorId(virtualDevice.Device));
      setupArgs.Title.Text = String.Format(GetToolTipTitle(virtualDevice.VirtualDeviceTemplate), virtualDevice.Name, virtualDevice.VirtualDeviceTemplate.Name, virtualDevice.VirtualDeviceTemplate.Id);
      

      return setupArgs;
    }

    /// <summary>
    /// Group tips receive only {0} name and {1} template name for the text. Titles also get the
    /// template Id as {2}.
    /// </summary>
    public static ToolTipControlInfo CreateToolTip(GroupStructureTreeNode node) {
      return new ToolTipControlInfo(node,
                                    String.Format(GetToolTip(node.Group.GroupTemplate), node.Group.Name, node.Group.GroupTemplate.Name),
                                    String.Format(GetToolTipTitle(node.Group.GroupTemplate), node.Group.Name, node.Group.GroupTemplate.Name, node.Group.GroupTemplate.Id));
    }

    /// <summary>
    /// The group group serves as its own template, so its name fills both {0} and {1}.
    /// </summary>
    public static ToolTipControlInfo CreateToolTip(GroupGroupStructureTreeNode node) {
      return new ToolTipControlInfo(node,
                                    String.Format(GetToolTip(node.GroupGroup), node.GroupGroup.Name, node.GroupGroup.Name),
                                    String.Format(GetToolTipTitle(node.GroupGroup), node.GroupGroup.Name, node.GroupGroup.Name, node.GroupGroup.Id));
    }

    /// <summary>
    /// Same pattern: the function template group is both the object and the template.
    /// </summary>
    public static ToolTipControlInfo CreateToolTip(FunctionTemplateGroupStructureTreeNode node) {
      FunctionTemplateGroupStructureTreeNode templGroupNode = node;
      return new ToolTipControlInfo(node,
                                    String.Format(GetToolTip(templGroupNode.FunctionTemplateGroup), templGroupNode.FunctionTemplateGroup.Name, templGroupNode.FunctionTemplateGroup.Name),
                                    String.Format(GetToolTipTitle(templGroupNode.FunctionTemplateGroup), templGroupNode.FunctionTemplateGroup.Name, templGroupNode.FunctionTemplateGroup.Name, templGroupNode.FunctionTemplateGroup.Id));
    }

    /// <summary>
    /// The template name fills both the object slot and the template slot.
    /// </summary>
    public static ToolTipControlInfo CreateToolTip(VirtualDeviceGroupStructureTreeNode node) {
      VirtualDeviceGroupStructureTreeNode templGroupNode = node;
      return new ToolTipControlInfo(node,
                                    String.Format(GetToolTip(templGroupNode.Template), templGroupNode.Template.Name, templGroupNode.Template.Name),
                                    String.Format(GetToolTipTitle(templGroupNode.Template), templGroupNode.Template.Name, templGroupNode.Template.Name, templGroupNode.Template.Id));
    }

    /// <summary>
    /// Stub tips use the stub name and its stub type template.
    /// </summary>
    public static ToolTipControlInfo CreateToolTip(VirtualDeviceStubStructureTreeNode node) {
      IVirtualDeviceStub virtualDeviceStub = node.VirtualDeviceStub;
      return new ToolTipControlInfo(node,
                                    String.Format(GetToolTip(virtualDeviceStub.StubTypeTemplate), virtualDeviceStub.Name, virtualDeviceStub.StubTypeTemplate.Name),
                                    String.Format(GetToolTipTitle(virtualDeviceStub.StubTypeTemplate), virtualDeviceStub.Name, virtualDeviceStub.StubTypeTemplate.Name, virtualDeviceStub.StubTypeTemplate.Id));
    }

    /// <summary>
    /// Goes through the common group interfaces, so any group behind a function tree node is
    /// handled alike.
    /// </summary>
    public static ToolTipControlInfo CreateToolTip(FunctionTreeGroupStructureTreeNode node) {
      IGroupCommon group = node.GroupCommon;
      return new ToolTipControlInfo(node,
                                    String.Format(GetToolTip(group.GroupTemplateCommon), group.Name, group.GroupTemplateCommon.Name),
                                    String.Format(GetToolTipTitle(group.GroupTemplateCommon), group.Name, group.GroupTemplateCommon.Name, group.GroupTemplateCommon.Id));
    }

    public static ToolTipControlInfo CreateToolTip(FunctionStubStructureTreeNode node) {
      IFunctionStub functionStub = node.FunctionStub;
      return new ToolTipControlInfo(node,
                                    String.Format(GetToolTip(functionStub.StubTemplate), functionStub.Name, functionStub.StubTemplate.Name),
                                    String.Format(GetToolTipTitle(functionStub.StubTemplate), functionStub.Name, functionStub.StubTemplate.Name, functionStub.StubTemplate.Id));
    }

    /// <summary>
    /// A function whose check result is NoError gets the usual template-based tip. Any other result
    /// replaces the tip with the check message.
    /// </summary>
    public static ToolTipControlInfo CreateToolTip(FunctionStructureTreeNode node) {
      ToolTipControlInfo info;
      FunctionStructureTreeNode functionNode = node;
      if (functionNode.Function.FunctionCheckResults.Result == Core.FunctionCheck.FunctionCheckError.NoError) {
        info = new ToolTipControlInfo(node,
                                      String.Format(GetToolTip(functionNode.Function.FunctionTemplate), functionNode.Function.Name, functionNode.Function.FunctionTemplate.Name),
                                      String.Format(GetToolTipTitle(functionNode.Function.FunctionTemplate), functionNode.Function.Name, functionNode.Function.FunctionTemplate.Name, functionNode.Function.FunctionTemplate.Id));
      } else {
        // The error title ignores the template title format. Developer mode appends the template
        // Id after two spaces.
        string title = functionNode.Function.Name;
        if (Globals.ShowDeveloperToolTips) {
          title += "  " + functionNode.Function.FunctionTemplate.Id;
        }
        info = new ToolTipControlInfo(node, functionNode.Function.FunctionCheckResults.Message, title);
        // The SuperTip type makes DevExpress show the super tip built below rather than the plain
        // Text and Title.
        info.ToolTipType = ToolTipType.SuperTip;
        info.SuperTip = new SuperToolTip();

        SuperToolTipSetupArgs superToolTipSetupArgs = new SuperToolTipSetupArgs();
        superToolTipSetupArgs.Contents.Text = info.Text;
        superToolTipSetupArgs.Contents.Image = Resources.Controls.StructureTreeBaseControl.StopImage;
        superToolTipSetupArgs.Title.Text = info.Title;
        info.SuperTip.Setup(superToolTipSetupArgs);
        // The tip width follows the message length, up to 1000 pixels, instead of staying fixed.
        info.SuperTip.FixedTooltipWidth = false;
        info.SuperTip.MaxWidth = 1000;
      }

      return info;
    }
  }
}

/*
 * Deletes a selection of plan elements as one confirmed, undoable action by splitting it into a
 * chain of smaller commands. The PlanElements setter copies the list and sorts it into a kind key
 * and a singular flag, which PrepareExecute and Description use to choose their texts.
 * PrepareExecute asks for confirmation unless Silent. DoPrepareExecute then widens the selection
 * to whole virtual-device group trees and their dependents, and gives the command manager, for
 * each element, its unlink commands followed by a repository removal. Afterwards it takes the
 * elements out of the default selection, runs the geometry check on PlanningView and sets a
 * marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Functions;
using DaliControl.Core.Functions.Commands;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.Groups;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.HelperLines;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.LightFixtures.Commands;
using DaliControl.Core.Repository;
using DaliControl.Core.RoomDoors;
using DaliControl.Core.Rooms;
using DaliControl.Core.RoomWindows;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.VirtualDevices.Commands;
using DeletePlanElementCommand = DaliControl.Core.Resources.Commands.DeletePlanElementCommand;
using DaliDevices = DaliControl.Core.Devices;
using DaliDevicesCommands = DaliControl.Core.Devices.Commands;

namespace DaliControl.Core.PlanElements.Commands
{
    [Immediate(true)]
    public class DeletePlanElementProxyCommand : BaseCommand
    {
        /// <summary>
        /// Private copy made by the PlanElements setter; while it is null, CanExecute returns
        /// false.
        /// </summary>
        private List<IPlanElement> planElements;
        /// <summary>
        /// Kind key set by the PlanElements setter: Room, Device, Door, Window, HelperLine or
        /// LightFixture for a single element of that kind, otherwise Default. It picks the dialog
        /// and description texts.
        /// </summary>
        private string what;
        /// <summary>
        /// True only when exactly one element was given; it makes the singular texts win over the
        /// plural ones.
        /// </summary>
        private bool singular;
        private IPlanningViewControl planningView;

        /// <summary>
        /// Builds the confirmation text and asks the user unless Silent. On Yes it queues the
        /// deletion commands, and the returned flag tells the caller whether to go on.
        /// </summary>
        public override bool PrepareExecute(ICommandEnvironment env)
        {
            var names = string.Empty;
            var helperLineCount = 0;

            // Collects the quoted names of named elements, except helper lines, which are only
            // counted. Elements with a null or empty name are skipped and not counted at all. For
            // elements named A and B plus one named helper line, names becomes "A", "B" and
            // helperLineCount is 1.
            foreach (var planElement in planElements)
            {
                if ((planElement.Name ?? string.Empty).Length == 0)
                {
                    continue;
                }

                if (planElement is IHelperLine)
                {
                    helperLineCount++;
                    continue;
                }

                if (names.Length > 0)
                {
                    names += ", ";
                }

                names += string.Format("\"{0}\"", planElement.Name);
            }

            // The defaults stay when what is Default, that is, for several elements or for a
            // single element of none of the listed kinds.
            var message = DeletePlanElementCommand.Delete_Default_Singular;
            var confirmationMessage = DeletePlanElementCommand.ReallyDelete_Default_Singular;

            if (what == "Room")
            {
                message = DeletePlanElementCommand.Delete_Room_Singular;
                confirmationMessage = DeletePlanElementCommand.ReallyDelete_Room_Singular;
            }
            else if (what == "Device")
            {
                message = DeletePlanElementCommand.Delete_Device_Singular;
                confirmationMessage = DeletePlanElementCommand.ReallyDelete_Device_Singular;
            }
            else if (what == "Door")
            {
                message = DeletePlanElementCommand.Delete_Door_Singular;
                confirmationMessage = DeletePlanElementCommand.ReallyDelete_Door_Singular;
            }
            else if (what == "Window")
            {
                message = DeletePlanElementCommand.Delete_Window_Singular;
                confirmationMessage = DeletePlanElementCommand.ReallyDelete_Window_Singular;
            }
            else if (what == "HelperLine")
            {
                message = DeletePlanElementCommand.Delete_HelperLine_Singular;
                confirmationMessage = DeletePlanElementCommand.ReallyDelete_HelperLine_Singular;
            }
            else if (what == "LightFixture")
            {
                message = DeletePlanElementCommand.Delete_LightFixture_Singular;
                confirmationMessage = DeletePlanElementCommand.ReallyDelete_LightFixture_Singular;
            }

            // Used only for several elements; the plural text differs for zero, one or more
            // counted helper lines.
            var pluralString = helperLineCount > 0
                                   ? helperLineCount == 1
                                         ? DeletePlanElementCommand.ReallyDelete_Default_Plural_HelperLines_Singular
                                         : DeletePlanElementCommand.ReallyDelete_Default_Plural_HelperLines_Plural
                                   : DeletePlanElementCommand.ReallyDelete_Default_Plural;

            // Both format strings receive names as {0} and helperLineCount as {1}. The title is
            // the kind-specific text for one element and the generic plural text otherwise. Silent
            // skips the dialog and always goes ahead.
            var execute = Silent
                               ? true
                               : env.DisplayYesNoMessageBox(
                                     singular ? message : DeletePlanElementCommand.Delete_Default_Plural,
                                     string.Format(
                                         singular ? confirmationMessage : pluralString,
                                         names,
                                         helperLineCount)) ==
                                 YesNoResult.Yes;

            // When the answer is No, nothing is queued.
            if(execute)
            {
                DoPrepareExecute();
            }

            return execute;
        }

        public override bool CanExecute(ICommandEnvironment env)
        {
            return planningView != null && planElements != null && planElements.Count > 0;
        }

        /// <summary>
        /// The order of the queued commands matters: every link of an element is cut before that
        /// element is removed from the repository.
        /// </summary>
        private void DoPrepareExecute()
        {
            // Selected group children are replaced by their group roots, so the whole tree is
            // deleted.
            var planElementsToDeleteRoots = DetermineDeletionRoots(planElements);

            // delete all part from a device when we delete the group root device
            var planElementsToDelete = new List<IPlanElement>();
            // Two selected children of the same root give that root twice; the duplicate check in
            // the closure keeps each element once.
            CalcClosureOfPlanElementsToDeleteRecursive(planElementsToDeleteRoots, planElementsToDelete);

            // restore indices
            foreach (var lightFixture in planElementsToDelete.Where(pe => pe is ILightFixture).Cast<ILightFixture>())
            {
                // These are added before any removal command.
                CommandManager.Instance.Add(new RestoreLightPointIndicesCommand
                                                {
                                                    LightFixture = lightFixture
                                                });
            }

            // add a little command chain for each plan element
            foreach (var planElement in planElementsToDelete)
            {
                // if virtual device, disconnect in functions
                var virtualDevice = planElement as IVirtualDevice;
                if (virtualDevice != null)
                {
                    // Scans every function in the repository and queues one disconnect command for
                    // each stub that references this device.
                    foreach (IFunction function in RepositoryService.GetFunctionRepository())
                    {
                        // we take a copy of the stubs, because when we execute the command,
                        // the original from the function is modified (because the virtual
                        // device is disconnected), because you can't modify a collection
                        // we're iterating over.
                        var stubsOfFunction = function.Stubs.ToArray();
                        foreach (var stub in stubsOfFunction)
                        {
                            if (stub.VirtualDevices.Contains(virtualDevice))
                            {
                                CommandManager.Instance.Add(new DisconnectVirtualDeviceFromFunctionStubCommand
                                                                {
                                                                    FunctionStub = stub,
                                                                    VirtualDevice = virtualDevice
                                                                });
                            }
                        }
                    }

                    // if virtual device, disconnect from all groups
                    // we take a copy of the groups, because when we execute the command,
                    // the original from the function is modified (because the virtual
                    // device is disconnected from the group), because you can't modify a collection
                    // we're iterating over.
                    var groupsOfDevice = virtualDevice.Groups.ToArray();
                    foreach (var group in groupsOfDevice)
                    {
                        var command = new RemoveElementFromGroupCommand
                              {
                                  VirtualDevice = virtualDevice,
                                  Group = group,
                                  Silent = true
                              };
                        CommandManager.Instance.Add(command);
                    }

                    // disconnect device (decoder)
                    if (virtualDevice.Device != null)
                    {
                        // Setting VirtualDevice to null on the linked device cuts the decoder link
                        // through an undoable command.
                        CommandManager.Instance.Add(new DaliDevicesCommands.LinkVirtualDeviceToDeviceCommand
                                                        {
                                                            Device = virtualDevice.Device,
                                                            VirtualDevice = null
                                                        });
                    }

                    // disconnect light fixture
                    if (!ReferenceEquals(virtualDevice.Placement, null) && virtualDevice.Placement.LightFixture != null)
                    {
                        // The new placement keeps the building and floor and nulls the last two
                        // parts, which drops the light fixture link.
                        CommandManager.Instance.Add(new SetPlanElementPlacementCommand
                                                        {
                                                            PlanElement = virtualDevice,
                                                            NewPlacement = new Placement(
                                                                virtualDevice.Placement.Building,
                                                                virtualDevice.Placement.Floor,
                                                                null,
                                                                null)
                                                        });
                    }
                }

                // remove from repository
                var command2 = new RemovePlanElementFromRepositoryCommand();
                // Queued after all unlink commands for this element.
                command2.PlanElement = planElement;
                CommandManager.Instance.Add(command2);
            }

            var command3 = new RemoveFromSelectionCommand();
            command3.Selectables = planElementsToDelete.Cast<ISelectable>().ToList();
            command3.Selection = SelectionManager.Instance.Get("Default");
            CommandManager.Instance.Add(command3);

            // Runs only after all deletion commands have been handed to the command manager. It
            // highlights problems and then applies the placement updates.
            var checker = new GeometryChecker2(PlanningView);
            checker.Check();
            checker.HighlightGeometryErrors();
            checker.HighlightPlacementChanges();
            checker.PerformPlacementUpdates();

            // When SkipSetMarker is set, no marker is placed here.
            if (!this.SkipSetMarker)
            {
                CommandManager.Instance.SetMarker(Description);
            }
        }

        /// <summary>
        /// Depth-first walk in post-order: an element's dependent plan elements are added before
        /// the element itself. For the concrete VirtualDevice type, the children of its stubs
        /// follow after it. Elements already in closure are skipped. Example: root R with dependent
        /// D and one stub holding C1 and C2 gives D, R, C1, C2, and the removals are later queued
        /// in that order.
        /// </summary>
        private static void CalcClosureOfPlanElementsToDeleteRecursive(
             IEnumerable<IPlanElement> list,
             List<IPlanElement> closure)
        {
            foreach (var pe in list)
            {
                CalcClosureOfPlanElementsToDeleteRecursive(pe.GetDependentPlanElements(), closure);

                if (closure.Contains(pe))
                {
                    continue;
                }

                closure.Add(pe);

                var virtualDevice = pe as VirtualDevice;
                if (virtualDevice == null)
                {
                    continue;
                }

                foreach (var stub in virtualDevice.Stubs)
                {
                    CalcClosureOfPlanElementsToDeleteRecursive(stub.Children.Cast<IPlanElement>(), closure);
                }
            }
        }

        // in a virtual device group, the user may select a child to delete,
        // but we want to check against the complete group tree 
        // to see if we really want to do that.
        // So we have to determine the root of the tree and go from there.
        private List<IPlanElement> DetermineDeletionRoots(IEnumerable<IPlanElement> planElements)
        {
            var planElementsToDelete = new List<IPlanElement>();

            // Non-device elements pass through unchanged, and the input order is kept.
            foreach (var pe in planElements)
            {
                if (pe is IVirtualDevice)
                {
                    planElementsToDelete.Add(
                        FindDeletionRootOfVirtualDevice((IVirtualDevice)pe));
                    continue;
                }

                planElementsToDelete.Add(pe);
            }

            return planElementsToDelete;
        }

        /// <summary>
        /// Takes the first element of a root-only group traversal as the root; First throws if the
        /// traversal yields nothing. A null device is returned as null.
        /// </summary>
        private IPlanElement FindDeletionRootOfVirtualDevice(IVirtualDevice virtualDevice)
        {
            var pe = virtualDevice;
            if (pe != null)
            {
                pe = pe.GetVirtualDeviceGroup(TraverseGroupTreeDirection.RootOnly).First();    
            }

            return pe;
        }

        /// <summary>
        /// The setter copies the list, so later changes to the caller's list do not reach this
        /// command. A null value throws from the List constructor.
        /// </summary>
        public List<IPlanElement> PlanElements
        {
            get
            {
                return this.planElements;
            }

            set
            {
                this.planElements = new List<IPlanElement>(value);
                this.singular = this.planElements.Count == 1;
                this.what = "Default";

                if (this.planElements.Count != 1)
                {
                    return;
                }

                // The kind tests run in a fixed order and the first match wins. An element that
                // matches none of them stays Default.
                var planElement = this.planElements[0];
                
                if (planElement is IRoom)
                {
                    this.what = "Room";
                    return;
                }

                if (planElement is IVirtualDevice)
                {
                    this.what = "Device";
                    return;
                }

                if (planElement is IRoomDoor)
                {
                    this.what = "Door";
                    return;
                }

                if (planElement is IRoomWindow)
                {
                    this.what = "Window";
                    return;
                }

                if (planElement is IHelperLine)
                {
                    this.what = "HelperLine";
                    return;
                }
                
                if (planElement is ILightFixture)
                {
                    this.what = "LightFixture";
                }
            }
        }

        /// <summary>
        /// Used as the marker label in DoPrepareExecute. It uses the same what and singular values
        /// as the dialog title.
        /// </summary>
        public override string Description
        {
            get
            {
                if (this.singular)
                {
                    var unused = DeletePlanElementCommand.Delete_Default_Singular;
                    unused = DeletePlanElementCommand.ReallyDelete_Default_Singular;

                    if (this.what == "Room")
                    {
                        return DeletePlanElementCommand.Delete_Room_Singular;
                    }

                    if (this.what == "Device")
                    {
                        return DeletePlanElementCommand.Delete_Device_Singular;
                    }

                    if (this.what == "Door")
                    {
                        return DeletePlanElementCommand.Delete_Door_Singular;
                    }

                    if (this.what == "Window")
                    {
                        return DeletePlanElementCommand.Delete_Window_Singular;
                    }

                    if (this.what == "HelperLine")
                    {
                        return DeletePlanElementCommand.Delete_HelperLine_Singular;
                    }

                    if (this.what == "LightFixture")
                    {
                        return DeletePlanElementCommand.Delete_LightFixture_Singular;
                    }

                    return DeletePlanElementCommand.Delete_Default_Singular;
                }

                return DeletePlanElementCommand.Delete_Default_Plural;
            }
        }

        public IPlanningViewControl PlanningView
        {
            get { return this.planningView; }
            set { this.planningView = value; }
        }

        /// <summary>
        /// When true, PrepareExecute skips the dialog and acts as if Yes had been answered.
        /// </summary>
        public bool Silent { get; set; }

        public bool SkipSetMarker { get; set; }
    }
}

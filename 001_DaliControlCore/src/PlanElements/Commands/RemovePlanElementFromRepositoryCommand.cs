/*
 * Removes one plan element from the plan element repository as an undoable step. It first detaches
 * a virtual device from its parent stub and keeps a clone of the placement, so that undo can
 * restore the element, its placement and its parent link.
 */
using DaliControl.Core.CommandInfrastructure;
namespace DaliControl.Core.PlanElements.Commands
{
    using DaliControl.Core.Repository;
    using DaliControl.Core.VirtualDevices;

    public class RemovePlanElementFromRepositoryCommand : BaseCommand
    {
        private IPlanElement planElement;
        private Placement savedPlacement;
        /// <summary>
        /// The parent stub the device was taken from; it stays null for elements without a parent.
        /// </summary>
        private IVirtualDeviceStub savedVirtualDeviceParent;

        public IPlanElement PlanElement
        {
            get { return planElement; }
            set { planElement = value; }
        }

        public override void Execute(ICommandEnvironment env)
        {
            var virtualDevice = planElement as IVirtualDevice;
            if (virtualDevice != null)
            {
                if (virtualDevice.Parent != null)
                {
                    savedVirtualDeviceParent = virtualDevice.Parent;
                    virtualDevice.Parent.Children.Remove(virtualDevice);
                }
            }

            // Cloned so that later changes to the live placement cannot alter the saved state.
            savedPlacement = ReferenceEquals(planElement.Placement, null)
                                 ? null
                                 : (Placement)planElement.Placement.Clone();

            RepositoryService.GetPlanElementRepository().Remove(planElement);
        }

        /// <summary>
        /// Reverses Execute. It adds the element back to the repository and assigns a fresh clone,
        /// so the saved copy stays intact for further redo and undo. It then adds the device back
        /// to its saved parent's children.
        /// </summary>
        public override void Unexecute(ICommandEnvironment env)
        {
            RepositoryService.GetPlanElementRepository().Add(planElement);
            planElement.Placement = ReferenceEquals(savedPlacement, null)
                                 ? null
                                 : (Placement)savedPlacement.Clone();

            var virtualDevice = planElement as IVirtualDevice;
            if (virtualDevice != null)
            {
                if (savedVirtualDeviceParent != null)
                {
                    savedVirtualDeviceParent.Children.Add(virtualDevice);
                }
            }
        }

        public override bool PrepareExecute(ICommandEnvironment env)
        {
            return true;
        }

        public override bool CanExecute(ICommandEnvironment env)
        {
            return planElement != null;
        }
    }
}

/*
 * Checks that undo and redo restore selections together with the model: a deleted element comes
 * back selected as before, and a named selection removed after the last marked step is brought
 * back by undo.
 */
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Repository;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using Xunit;

namespace DaliControl.Tests.Core
{
    [Collection("CoreProject")]
    public class SelectionUndoTests
    {
        [Fact]
        public void UndoOfDeleteBringsBackTheElementSelectedAsItWasRedoDeletesItAgain()
        {
            var p = SampleProject.Build();
            var selection = SelectionManager.Instance.Get("Default");
            // Selects only Ballast2, clearing first, so the selection after undo can be compared
            // exactly.
            SampleProject.Commands.Add(new SetSelectionCommand { Selection = selection, Selectables = new Dictionary<ISelectable, bool> { { p.Ballast2, true } }, ClearFirst = true });
            SampleProject.Commands.Add(new SetPlanElementColorCommand { PlanElement = p.Ballast2, NewColor = new Color(255, 0, 0) });
            SampleProject.Commands.SetMarker("colour");

            // Deleting must also drop the element from the selection.
            SampleProject.Commands.Add(new DeletePlanElementProxyCommand { PlanElements = new List<IPlanElement> { p.Ballast2 }, PlanningView = new PlanningViewStandIn(p), Silent = true });
            Assert.Empty(selection);
            Assert.DoesNotContain(p.Ballast2, RepositoryService.GetVirtualDeviceRepository());

            SampleProject.Commands.Undo();
            Assert.Contains(p.Ballast2, RepositoryService.GetVirtualDeviceRepository());
            Assert.Equal(new ISelectable[] { p.Ballast2 }, selection.ToArray());

            SampleProject.Commands.Redo();
            Assert.DoesNotContain(p.Ballast2, RepositoryService.GetVirtualDeviceRepository());
            Assert.Empty(selection);
        }

        [Fact]
        public void UndoBringsBackASelectionRemovedSinceItsSnapshot()
        {
            var p = SampleProject.Build();
            // The named selection is filled outside the command history, before both marked steps.
            SelectionManager.Instance.Get("Removed").Add(p.Ballast2);
            SampleProject.Commands.Add(new SetPlanElementColorCommand { PlanElement = p.Ballast1, NewColor = new Color(0, 255, 0) });
            SampleProject.Commands.SetMarker("a");
            SampleProject.Commands.Add(new SetPlanElementColorCommand { PlanElement = p.Ballast2, NewColor = new Color(255, 0, 0) });
            SampleProject.Commands.SetMarker("b");
            // Removed outside any command; undoing step b must still bring it back.
            SelectionManager.Instance.Remove("Removed");

            SampleProject.Commands.Undo();

            Assert.Equal(new ISelectable[] { p.Ballast2 }, SelectionManager.Instance.Get("Removed").ToArray());
            // Removed again because SelectionManager is shared, so the named selection cannot
            // reach later tests.
            SelectionManager.Instance.Remove("Removed");
        }
    }
}

/*
 * Selection tool for the planning view, kept as a single lazily created instance with four
 * registered states. Setting SelectionRectangle repaints the old and new rectangle areas and
 * recomputes which plan elements on the current floor are selected. CtrlIsDown and
 * PreviousSelectedPlanElements decide whether the hits replace the selection or toggle it. Draw
 * paints the rectangle only while the MoveSelectionRectangle state is active, and deactivating the
 * tool clears the "Default" selection through the command manager. The geometry check runs a
 * checker over the whole view and highlights what it finds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

using DaliControl.Core;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Controls.PlanningView.EditElements;

using DaliControl.Resources.Controls.PlanningView.Tools;

using GeometryLib;
using DaliControl.Util;
using DaliControl.Core.GeometryCheck;
using System.Linq;
using Color = System.Drawing.Color;

namespace DaliControl.Controls.PlanningView.Tools.ArrowTool
{
    [Tool(typeof(DaliControl.Resources.Controls.PlanningView.ArrowTool), "ToolBitmap", typeof(NewToolStrings), "ArrowTool_Caption", typeof(NewToolStrings),
      "ArrowTool_Tooltip", ToolGroupEnum.StandAlone, SortKey = "00 ArrowTool", BeginGroup = true, HelpTopicName = "selection_tool.htm")]
    class ArrowTool : BaseStateTool, IGeometryCheckableTool
    {
        static ArrowTool instance;

        bool mouseIsDown;
        Point mouseStartLocation;
        bool ctrlIsDown;

        RectangleD selectionRectangle = RectangleD.Empty;
        List<IPlanElement> previousSelectedPlanElements = new List<IPlanElement>();

        /// <summary>
        /// Private, so Instance is the only way to obtain the tool; it registers the four states
        /// the tool can switch between.
        /// </summary>
        ArrowTool()
        {
            RegisterState(States.Default.Instance);
            RegisterState(States.MoveSelectionRectangle.Instance);
            RegisterState(States.PreMoveSelectedElements.Instance);
            RegisterState(States.PreMoveSelectionRectangle.Instance);
        }

        public override void Activate()
        {
            PlanningView.Cursor = Cursors.Default;
            GotoState(States.Default.Instance);
        }

        public override void Deactivate()
        {
            // Deactivating always empties the Default selection, so no selection made with this
            // tool remains after switching away.
            var clearSelectionCommand = new ClearSelectionCommand();
            clearSelectionCommand.Selection = SelectionManager.Instance.Get("Default");
            CommandManager.Instance.Add(clearSelectionCommand);

            PlanningView.Cursor = Cursors.Default;
            GotoState(States.Default.Instance);
        }

        public override void Reset()
        {
            PlanningView.Cursor = Cursors.Default;
            GotoState(States.Default.Instance);
        }

        public override void Draw(Graphics g)
        {
            // Reference comparison of the current state object with the singleton state instance.
            if ((object)State == (object)States.MoveSelectionRectangle.Instance && !selectionRectangle.IsEmpty)
            {
                RectangleF selectionRect = PlanningView.LogicalToPhysical(selectionRectangle);
                selectionRect = PlanningView.SnapToIntCoords(selectionRect);

                using (Brush b = new SolidBrush(Color.FromArgb(64, Color.FromKnownColor(KnownColor.Highlight))))
                {
                    // The fill is shifted by half a pixel and inset by one on each side so it
                    // stays inside the outline, which is drawn after shifting back to the snapped
                    // coordinates.
                    selectionRect.Offset(-0.5f, -0.5f);
                    g.FillRectangle(b, selectionRect.X + 1, selectionRect.Y + 1, selectionRect.Width - 2, selectionRect.Height - 2);
                }

                using (Pen p = new Pen(Color.FromKnownColor(KnownColor.Highlight)))
                {
                    selectionRect.Offset(0.5f, 0.5f);
                    g.DrawRectangle(p, selectionRect.X, selectionRect.Y, selectionRect.Width - 1, selectionRect.Height - 1);
                }
            }
        }

        /// <summary>
        /// Returns false for door and window edit elements, so as a filter it excludes them and
        /// accepts everything else.
        /// </summary>
        public bool HitTestFilterNoDoors(IEditElement editElement)
        {
            return !(editElement is RoomDoorEditElement) && !(editElement is RoomWindowEditElement);
        }

        /// <summary>
        /// Every plan element on the current floor starts unselected, or selected if Ctrl is down
        /// and it was selected before. Each element whose edit element the rectangle hits is then
        /// set selected, or toggled when Ctrl is down. Example with Ctrl down: an element selected
        /// before and hit now ends unselected, and one not selected before but hit ends selected.
        /// </summary>
        void UpdatePlanElementsSelection()
        {
            if (selectionRectangle.IsEmpty)
                return;

            // Covers every element on the floor, so elements outside the rectangle are deselected
            // when Ctrl is up.
            var planElementsForHit = new Dictionary<IPlanElement, bool>();
            foreach (var planElement in PlanningView.CurrentBuilding.GetPlanElementsForFloor(PlanningView.CurrentFloor, PlanElementVisibility.AllVisibleObjects))
            {
                planElementsForHit[planElement] = false;
            }

            // Keep previously selected plan elements selected
            if (ctrlIsDown)
            {
                foreach (var planElement in previousSelectedPlanElements)
                {
                    planElementsForHit[planElement] = true; 
                }
            }

            // Query narrows the candidates by area; IsHitByRect then decides the exact hit using
            // the click tolerance.
            foreach (var editElement in PlanningView.PVDomTree.Query(selectionRectangle))
            {
                if (editElement is PlanElementEditElement && editElement.IsHitByRect(selectionRectangle, ClickTolerance.Tolerance))
                {
                    var pl = (editElement as PlanElementEditElement).PlanElement;
                    planElementsForHit[pl] = ctrlIsDown ? !planElementsForHit[pl] : true;
                }
            }

            using (new UpdateLock(PlanningView))
            {
                var setSelCommand = new SetSelectionCommand();
                setSelCommand.Selection = SelectionManager.Instance.Get("Default");
                setSelCommand.Selectables = new Dictionary<ISelectable, bool>();

                // Only entries that differ from the current selection go into the command, and no
                // command is added when nothing changed.
                foreach (var pair in planElementsForHit)
                {
                    var oldHit = SelectionManager.Instance.Get("Default").Contains(pair.Key);
                    if (oldHit != pair.Value)
                        setSelCommand.Selectables[pair.Key] = pair.Value;
                }

                if(setSelCommand.Selectables.Count > 0)
                    CommandManager.Instance.Add(setSelCommand);
            }
        }

        public static ArrowTool Instance
        {
            get
            {
                // Created on first access and reused afterwards.
                if (instance == null)
                    instance = new ArrowTool();

                return instance;
            }
        }

        public RectangleD SelectionRectangle
        {
            get
            {
                return selectionRectangle;
            }
            set
            {
                // Equal values return early, so setting the same rectangle again neither repaints
                // nor reselects.
                if (selectionRectangle != value)
                {
                    using (new UpdateLock(PlanningView))
                    {
                        if (!selectionRectangle.IsEmpty)
                        {
                            // The old area is invalidated before the field changes so the previous
                            // rectangle is erased, then the new area so it gets painted.
                            PlanningView.InvalidateDrawing(PlanningView.RectangleFToRectangle(
                                PlanningView.LogicalToPhysical(selectionRectangle)));
                        }

                        selectionRectangle = value;

                        if (!selectionRectangle.IsEmpty)
                        {
                            PlanningView.InvalidateDrawing(PlanningView.RectangleFToRectangle(
                                PlanningView.LogicalToPhysical(selectionRectangle)));
                        }

                        // The selection is recomputed on every rectangle change, inside the same
                        // update lock as the repaint.
                        UpdatePlanElementsSelection();
                    }
                }
            }
        }

        public bool CtrlIsDown
        {
            get
            {
                return ctrlIsDown;
            }
            set
            {
                ctrlIsDown = value;
            }
        }

        public bool MouseIsDown
        {
            get
            {
                return mouseIsDown;
            }
            set
            {
                mouseIsDown = value;
            }
        }

        public Point MouseStartLocation
        {
            get
            {
                return mouseStartLocation;
            }
            set
            {
                mouseStartLocation = value;
            }
        }

        public ResourceManager Resources
        {
            get
            {
                return DaliControl.Resources.Controls.PlanningView.ArrowTool.ResourceManager;
            }
        }

        public List<IPlanElement> PreviousSelectedPlanElements
        {
            get
            {
                return previousSelectedPlanElements;
            }
        }

        #region IGeometryCheckableTool Members

        public bool CheckGeometry(bool ignoreNewElement)
        {
            GeometryChecker2 geometryChecker;
            // Discards the checker and returns only the pass or fail result.
            return CheckGeometry2(ignoreNewElement, out geometryChecker);
        }

        public bool CheckGeometry2(bool ignoreNewElement, out GeometryChecker2 geometryChecker)
        {
            // Errors are highlighted whether or not every check passes, and the checker is handed
            // back through the out parameter.
            geometryChecker = new GeometryChecker2(PlanningView, null, null, -1, null);
            
            bool allChecksSucceeded = geometryChecker.Check();
            geometryChecker.HighlightGeometryErrors();
            return allChecksSucceeded;
        }

        #endregion
    }
}

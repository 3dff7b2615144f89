/*
 * Sits between a press and either a frame drag or a plain click. Moving past half the system drag
 * size switches to MoveSelectionRectangle. Releasing first counts as a click: only the hovered
 * room, if any, stays highlighted and is handed to the selection. A click on a plan element also
 * refreshes the connection lines for that device. Escape returns to Default without selecting.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;

using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.VirtualDevices;
using DaliControl.Util;
#endregion

namespace DaliControl.Controls.PlanningView.Tools.RoomSelectionTool.States
{
   //=====================================================================================
   internal sealed class PreMoveSelectionRectangle : BaseToolState<RoomSelectionTool>
   {
      #region Fields (2) 

      private static PreMoveSelectionRectangle instance;

      #endregion Fields 

      #region Constructors (1) 

      //-------------------------------------------------------------------------------------
      private PreMoveSelectionRectangle()
      {
      }

      #endregion Constructors 

      #region Properties (1) 

      //-------------------------------------------------------------------------------------
      public static PreMoveSelectionRectangle Instance
      {
         get
         {
            if (instance == null)
            {
               instance = new PreMoveSelectionRectangle();
            }
            return instance;
         }
      }

      #endregion Properties 

      #region Methods (4) 

      #region Public Methods (4) 

      //-------------------------------------------------------------------------------------
      public override void MouseMove(HandledMouseEventArgs e)
      {
         Point loc = e.Location;

         // Offset from the press point, both values in physical pixels.
         Point point = new Point(loc.X - Tool.MouseStartLocation.X, loc.Y - Tool.MouseStartLocation.Y);

         // Integer division halves the drag size. With a 4 by 4 drag size, a move of 2 pixels
         // along either axis starts the frame. The second test equals checking that the absolute Y
         // offset is at least half the height.
         bool dragStarted = (Math.Abs(point.X) >= SystemInformation.DragSize.Width / 2) || !(Math.Abs(point.Y) < SystemInformation.DragSize.Height / 2);
         if (dragStarted)
         {
            Tool.GotoState(MoveSelectionRectangle.Instance);
         }
      }

      //-------------------------------------------------------------------------------------
      public override void MouseUp(HandledMouseEventArgs e)
      {
         // Maps each room edit element to its new highlight value. Keys are unique, so an element
         // reached through several plan elements is set only once.
         Dictionary<RoomEditElement, bool> roomEditElements = new Dictionary<RoomEditElement, bool>();

         foreach (IPlanElement planElement in Tool.PlanningView.CurrentBuilding.GetPlanElementsForFloor(Tool.PlanningView.CurrentFloor, PlanElementVisibility.AllVisibleObjects))
         {
            foreach (IEditElement editElement in Tool.PlanningView.PVDomTree.GetEditElementsForPlanElement(planElement))
            {
               if (editElement is RoomEditElement)
               {
                  roomEditElements[editElement as RoomEditElement] = false;
               }
            }
         }

         Tool.HighlightedRoomEditElements.Clear();


         if (Tool.HoveredRoomEditElement != null)
         {
            // Set after the loop, so the hovered room overrides the false written for it. The
            // indexer also adds the room if the floor loop did not find it.
            roomEditElements[Tool.HoveredRoomEditElement] = true;
            Tool.HighlightedRoomEditElements.Add(Tool.HoveredRoomEditElement);
         }


         // All highlight changes happen inside one UpdateLock scope.
         using (new UpdateLock(Tool.PlanningView))
         {
            foreach (KeyValuePair<RoomEditElement, bool> roomElement in roomEditElements)
            {
               roomElement.Key.Highlighted = roomElement.Value;
            }
         }

         // Runs after the highlights are final, so the transfer sees only the hovered room or
         // nothing.
         Tool.TransferHighlightedToSelection(null);

         Tool.PlanningView.Cursor = Cursors.Default;

         // A separate hit test with tolerance 1 and no room filter, so devices as well as rooms
         // can be hit here.
         HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, 1);

         if (hitTestInfo.Type == HitTestType.PlanElement && hitTestInfo.EditElement is PlanElementEditElement)
         {
            CalculateConnectionLines(hitTestInfo);  
         }
         
         Tool.GotoState(Default.Instance);
      }

      private void CalculateConnectionLines(HitTestInfo hitTestInfo)
      {
         var planElement = (hitTestInfo.EditElement as PlanElementEditElement).PlanElement;


         // Old lines are cleared for every hit plan element, so clicking an element that is not a
         // connected device still removes the previous lines.
         ConnectedDevices.ClearConnectionLines();

         if(planElement is IVirtualDevice)
         {
            var virtualDevice = planElement as IVirtualDevice;
            // A device without a parent gets no lines and leaves the FunctionConnectionElements
            // selection unchanged.
            if (virtualDevice.Parent == null)
               return;
            ConnectedDevices.FillConnectedDevices(planElement as IVirtualDevice);



            // Replaces the FunctionConnectionElements selection with this one element, flagged
            // true, through CommandManager.
            SetSelectionCommand selectionLineCommand = new SetSelectionCommand();
            selectionLineCommand.Selection = SelectionManager.Instance.Get("FunctionConnectionElements");
            selectionLineCommand.Selectables = new Dictionary<ISelectable, bool>();

            selectionLineCommand.Selectables.Add(planElement, true);

            CommandManager.Instance.Add(selectionLineCommand);
         }
      }

      //-------------------------------------------------------------------------------------
      public override void KeyUp(KeyEventArgs e)
      {
         switch (e.KeyCode)
         {
            case Keys.Escape:
               // Leaves without the highlight reset and the transfer that a click performs.
               Tool.GotoState(Default.Instance);
               break;
         }
      }

      #endregion Public Methods 
      #endregion Methods 
   }
}

/*
 * Part of a planning view control that sets up its toolbar editors, chooses the stacking order of
 * everything drawn on a floor plan, and decides which drawing tools may be used. Edit elements are
 * turned into draw elements, with plan elements that are being moved handled specially. Those draw
 * elements are then ordered by a packed integer key from CalcDrawElementSortKey. Background images
 * are read from a temporary image folder, and a red placeholder is returned when loading fails.
 * Tool buttons are enabled from the current floor, the tool and identify locks, and the user level
 * each command needs. Changing the building resets the floor and then refreshes the floor list and
 * tool buttons, in that order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DaliControl.CommandInfrastructure;
using DaliControl.Controls.PlanningView;
using DaliControl.Controls.PlanningView.DrawElements;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Controls.PlanningView.Tools;
using DaliControl.Controls.PlanningView.Tools.ArrowTool;
using DaliControl.Controls.PlanningView.Tools.BackgroundTool;
using DaliControl.Controls.PlanningView.Tools.DoorTool;
using DaliControl.Controls.PlanningView.Tools.HelperLineTool;
using DaliControl.Controls.PlanningView.Tools.RoomSelectionTool;
using DaliControl.Controls.PlanningView.Tools.WindowTool;
using DaliControl.Core;
using DaliControl.Core.Buildings;
using DaliControl.Core.Collections;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Common;
using DaliControl.Core.Floors;
using DaliControl.Core.Floors.Commands;
using DaliControl.Core.Functions;
using DaliControl.Core.Functions.Commands;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.Groups;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.HelperLines;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.LightFixtures.Commands;
using DaliControl.Core.PlanElements;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Repository;
using DaliControl.Core.RoomDoors;
using DaliControl.Core.Rooms;
using DaliControl.Core.RoomWindows;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.Shapes;
using DaliControl.Core.Shapes.Commands;
using DaliControl.Core.Util;
using DaliControl.Core.VirtualDevices;
using DaliControl.Forms;
using DaliControl.Resources.Controls;
using DaliControl.Util;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using Log;
using DoorTool = DaliControl.Controls.PlanningView.Tools.DoorTool.DoorTool;
using HelperLineTool = DaliControl.Controls.PlanningView.Tools.HelperLineTool.HelperLineTool;
using ImageCollectionBarImages = DaliControl.Resources.Controls.PlanningView.ImageCollectionBarImages;
using LightFixture = DaliControl.Core.LightFixtures.LightFixture;
using PlanningViewControlResources = DaliControl.Resources.Controls.PlanningViewControl;
using WindowTool = DaliControl.Controls.PlanningView.Tools.WindowTool.WindowTool;
using Color = System.Drawing.Color;

namespace DaliControl.Controls
{
    public partial class PlanningViewControl : XtraUserControl, IUpdateLockable, ISelectionBindable, IPlanningViewControl
    {
        /// <summary>
        ///     Raises the ParentChanged event.</summary>
        /// <remarks>
        ///     Used to control when the timer for constantly polling the screen area for the light fixtures
        ///     is stopped (when not visible) and started (when becoming visible).</remarks>
        /// <param name="e">
        ///     The event data.</param>
        protected override void OnParentChanged(EventArgs e)
        {
            // The base call comes first so the new Parent is already set when it is tested below.
            base.OnParentChanged(e);
            // A control without a parent cannot be seen, so the polling timer is stopped;
            // attaching it to any parent starts it again, and the Enabled checks keep repeated
            // changes from restarting a running timer.
            if (Parent == null)
            {
                if (timer.Enabled)
                {
                    timer.Stop();
                }
            }

            else if (!timer.Enabled)
            {
                timer.Start();
            }
        }

        /// <summary>
        /// Called when a lock of the context menu has been set.
        /// Notifies the listeners about the lock.
        /// </summary>
        private void OnContextMenuLocked()
        {
            // The null check means nothing happens when no handler is subscribed.
            if (ContextMenuLocked != null)
            {
                ContextMenuLocked(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called when all locks of the context menu has been released.
        /// Notifies the listeners about the release.
        /// </summary>
        private void OnContextMenuUnlocked()
        {
            // Same pattern as the lock notification, but with the unlock event.
            if (ContextMenuUnlocked != null)
            {
                ContextMenuUnlocked(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Initializes the mapping from bar button items to commands
        /// </summary>
        private void InitCommandBindings()
        {
            // Each binding links a toolbar button to a command type through the shared
            // CommandBindingsManager, so the command's state and execution drive the button.
            CommandBindingsManager.Instance.AddRange(new[] {
                new DevExpressCommandBinding(barButtonItemRename, typeof(RenameCommonCommand)),
                new DevExpressCommandBinding(barButtonItemDelete, typeof(DeletePlanElementProxyCommand)),
                new DevExpressCommandBinding(barButtonItemPartitionGroup, typeof(PartitionGroupCommand)),
                new DevExpressCommandBinding(barButtonItemLightFixtures, typeof(ConfigureLightFixtureLightPointsCommand)),
                new DevExpressCommandBinding(barButtonItemAddFloor, typeof(AddFloorCommand))
              });

            // First requires the building repository to hold at least one building and throws on
            // an empty one; UpdateToolButtons sets the same property with FirstOrDefault, which
            // gives null instead.
            CommandBindingsManager.Instance.GetCommandByType<AddFloorCommand>().ParentBuilding = RepositoryService.GetBuildingRepository().First();
        }

        /// <summary>
        /// Initializes the line color editor
        /// </summary>
        private void InitLineColorsEditor()
        {
            // manually init colors, since the Gold constant is not defined in the windows.forms.colors class (which the attribute suggests...)
            RepositoryItemColorEdit colorEditor = barEditItemLineColor.Edit as RepositoryItemColorEdit;
            // Slot 0 of the editor's custom color row is overwritten, so any color set there by
            // the designer is replaced.
            colorEditor.CustomColors[0] = Color.Gold;

            // The initial selection comes from the room default, so new rooms and the picker start
            // with the same color.
            barEditItemLineColor.EditValue = roomDefaultColorAndLineWidth.Color;
        }

        /// <summary>
        /// Initializes the line with editor
        /// </summary>
        private void InitLineWidthsEditor()
        {
            // Both the image list and the combo items are cleared first, so calling this again
            // rebuilds the list instead of appending a second set.
            imageCollectionLineWidthImages.Clear();
            repositoryItemImageComboBoxLineWidths.Items.Clear();

            int w = imageCollectionLineWidthImages.ImageSize.Width;
            int h = imageCollectionLineWidthImages.ImageSize.Height;

            // create images and add to collection
            int index = 0;
            // Builds nine entries for widths 1 to 9; image and item are created together so each
            // item's ImageIndex points at its own picture.
            for (int i = 1; i < 10; ++i)
            {
                Bitmap b = new Bitmap(w, h);

                using (Graphics g = Graphics.FromImage(b))
                {
                    // The pen width is the loop value, and the line runs through the vertical
                    // middle of the image; for i = 3 a 3-pixel line is drawn at y = h / 2.
                    Pen p = new Pen(Color.Black, i);
                    g.DrawLine(p, 0, h / 2, w, h / 2);
                }

                imageCollectionLineWidthImages.AddImage(b);
                // ImageIndex counts from 0 while the width counts from 1, so width 3 uses image 2;
                // Value is stored as a float, and that value is what the editor hands back as the
                // selected width.
                ImageComboBoxItem item = new ImageComboBoxItem() { ImageIndex = index, Value = (float)i };
                repositoryItemImageComboBoxLineWidths.Items.Add(item);

                ++index;
            }

            // The images are attached after the loop, once the collection holds all nine.
            repositoryItemImageComboBoxLineWidths.SmallImages = imageCollectionLineWidthImages;
            // Preselects the room default line width, so the picker matches what new rooms will
            // use.
            barEditItemLineWidth.EditValue = roomDefaultColorAndLineWidth.LineWidth;
        }

        /// <summary>
        /// Fills the zoom combo with fixed factors from 25 % up to 400 % and selects 100 %.
        /// </summary>
        private void InitZoomFactorsEditor()
        {
            repositoryItemComboBoxZoomFactors.Items.Clear();
            repositoryItemComboBoxZoomFactors.Items.AddRange(
                new[]
                {
                    new ZoomFactor(0.25F),
                    new ZoomFactor(0.50F),
                    new ZoomFactor(1.00F),
                    new ZoomFactor(1.50F),
                    new ZoomFactor(1.75F),
                    new ZoomFactor(2.00F),
                    new ZoomFactor(2.25F),
                    new ZoomFactor(2.50F),
                    new ZoomFactor(2.75F),
                    new ZoomFactor(3.00F),
                    new ZoomFactor(3.25F),
                    new ZoomFactor(3.50F),
                    new ZoomFactor(3.75F),
                    new ZoomFactor(4.00F),
                });
            
            // A new ZoomFactor instance is assigned, so whether a list entry shows as selected
            // depends on how ZoomFactor compares values.
            barEditItemZoomFactors.EditValue = new ZoomFactor(1.0F);
            // Fourteen rows equals the number of factors above, so the whole list opens without
            // scrolling; change both together.
            repositoryItemComboBoxZoomFactors.DropDownRows = 14;
        }

        /// <summary>
        /// The tool bar images were moved to the CollectionBar-Images so that it would be possible to show disabled
        /// and enabled icons for the buttons. This way we can let the user disable DoorTool or WindowTool and
        /// only show the icons in the state RoomSelectionTool.
        /// </summary>
        private void InitializeImageCollectionBarImages()
        {
            // Images are looked up by position, and each resource's number prefix equals its index
            // here, so inserting, removing or reordering a line shifts every later index.
            imageCollectionBarImages.Clear();
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._0_add2);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._1_DontUse);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._2_DontUse);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._3_DontUse);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._4_DontUse);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._5_DontUse);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._6_delete2);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._7_DontUse);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._8_tool_backgroundimage_browse);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._9_tool_backgroundimage_visibility);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._10_zoom_in);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._11_zoom_out);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._12_DontUse1);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._13_DontUse11);
            imageCollectionBarImages.AddImage(ImageCollectionBarImages._14_bug_red);
        }

        /// <summary>
        /// Compares two instances of <see cref="IDrawElement"/> and returns an integer that indicates which one precedes the other
        /// </summary>
        /// <remarks>
        /// Many objects are flickering or do not show or are not viewable. The reason seems to be that
        /// the background image is above some elements, particulary the light fixures and helper lines.
        /// Also, other elements must be drawn in a special order as well. This comparison function
        /// sorts a list of draw elements to determine which draw element to show on top of all others.
        /// </remarks>
        /// <param name="a">An instance of <see cref="IDrawElement"/> to compare</param>
        /// <param name="b">An instance of <see cref="IDrawElement"/> to compare</param>
        /// <returns>A value that indicates which one of the two specified <see cref="IDrawElement"/> precedes the other</returns>
        private int CompareDrawElements(IDrawElement a, IDrawElement b)
        {
            // Both keys are recomputed on every comparison, so a sort costs two key calculations
            // per compare.
            int keyA = CalcDrawElementSortKey(a);
            int keyB = CalcDrawElementSortKey(b);

            // Plain subtraction cannot overflow here: every key built below lies between 0 and
            // about 1.6 billion, so the difference always fits in an int.
            return keyA - keyB;
        }

        /// <summary>
        /// Calculates a sort key to sort a list of <see cref="IDrawElement"/>.
        /// </summary>
        /// <param name="drawElement">The drawElement for which to calculate the sort key</param>
        /// <returns>A draw order index that sorts the list of draw elements.</returns>
        private int CalcDrawElementSortKey(IDrawElement drawElement)
        {
            // 8191 is the largest 13-bit value, so an element without a number (DisplayId -1) is
            // placed after all numbered ones in its field.
            const int maxIndex = 8191;

            // A null element gets key 0, which sorts below the background image; the background
            // itself gets 67108864 because its not-ghosted bit is set.
            if (drawElement == null) return 0;

            int idx = 0;
            bool ghosted = false;
            int displayId = 0;
            int dragHandleId = 0;

            if (drawElement is BackgroundImageDrawElement)
            {
                idx = 0;
            }
            else if (drawElement is RoomDrawElement)
            {
                var roomDrawElement = drawElement as RoomDrawElement;
                var editElement = roomDrawElement.EditElement as RoomEditElement;
                var room = editElement.Room;
                var objectIdentifier = room.DisplayId;

                // Rooms are layer 1, directly above the background; a room's own number goes into
                // the low 13-bit field.
                idx = 1;
                ghosted = roomDrawElement.Ghosted;
                dragHandleId = (objectIdentifier == -1) ? maxIndex : objectIdentifier;
            }
            else if (drawElement is LightFixtureDrawElement)
            {
                var lightFixtureDrawElement = drawElement as LightFixtureDrawElement;
                var editElement = lightFixtureDrawElement.EditElement as LightFixtureEditElement;
                var lightFixture = editElement.LightFixture;
                var objectIdentifier = lightFixture.DisplayId;

                idx = 2;
                ghosted = lightFixtureDrawElement.Ghosted;
                // Light fixtures are layer 2, above rooms, and they are ordered among themselves
                // by their own number.
                dragHandleId = (objectIdentifier == -1) ? maxIndex : objectIdentifier;
            }
            else if (drawElement is HelperLineDrawElement)
            {
                var helperLineDrawElement = drawElement as HelperLineDrawElement;
                var editElement = helperLineDrawElement.EditElement as HelperLineEditElement;
                // If the edit element is not a HelperLineEditElement, all fields stay 0, and the
                // element sorts together with the background image.
                if (editElement != null)
                {
                    var helperLine = editElement.HelperLine;
                    var room = helperLine.Placement.Room;
                    var ownerNumber = room.DisplayId;
                    var objectNumber = helperLine.DisplayId;

                    idx = 3;
                    ghosted = helperLineDrawElement.Ghosted;
                    displayId = (ownerNumber == -1) ? maxIndex : ownerNumber;
                    dragHandleId = (objectNumber == -1) ? maxIndex : objectNumber;
                }
            }
            else if (drawElement is RoomDoorDrawElement)
            {
                var roomDoorDrawElement = drawElement as RoomDoorDrawElement;
                var roomDoorEditElement = roomDoorDrawElement.EditElement as RoomDoorEditElement;
                var roomDoor = roomDoorEditElement.PlanElement as IRoomDoor;
                var room = roomDoorEditElement.PlanElement.Placement.Room;
                var ownerNumber = room.DisplayId;
                var objectNumber = roomDoor.DisplayId;

                // A door without a number goes to layer 6, above numbered doors (4) and windows
                // (5); doors never set ghosted, so their not-ghosted bit is always 1.
                idx = objectNumber == -1 ? 6 : 4;
                displayId = (ownerNumber == -1) ? maxIndex : ownerNumber;
                dragHandleId = (objectNumber == -1) ? maxIndex : objectNumber;
            }
            else if (drawElement is RoomWindowDrawElement)
            {
                var roomWindowDrawElement = drawElement as RoomWindowDrawElement;
                var roomWindowEditElement = roomWindowDrawElement.EditElement as RoomWindowEditElement;
                var roomWindow = roomWindowEditElement.PlanElement as IRoomWindow;
                var room = roomWindowEditElement.PlanElement.Placement.Room;
                var ownerNumber = room.DisplayId;
                var objectNumber = roomWindow.DisplayId;

                // Windows follow the same rule as doors: numbered windows go to layer 5,
                // unnumbered ones to layer 6, and both are sorted by room and then by window
                // number.
                idx = objectNumber == -1 ? 6 : 5;
                displayId = (ownerNumber == -1) ? maxIndex : ownerNumber;
                dragHandleId = (objectNumber == -1) ? maxIndex : objectNumber;
            }
            else if (drawElement is LabelDrawElement)
            {
                LabelDrawElement labelDrawElement = drawElement as LabelDrawElement;
                LabelEditElement labelEditElement = labelDrawElement.EditElement as LabelEditElement;
                // As with helper lines, a label whose edit element is not a LabelEditElement keeps
                // an all-zero key apart from the not-ghosted bit.
                if (labelEditElement != null)
                {
                    var planElement = labelEditElement.PlanElement;
                    var objectNumber = planElement.DisplayId;

                    idx = 7;
                    ghosted = labelDrawElement.Ghosted;
                    dragHandleId = (objectNumber == -1) ? maxIndex : objectNumber;
                }
            }
            else if (drawElement is DeviceDrawElement)
            {
                var deviceDrawElement = drawElement as DeviceDrawElement;
                var deviceEditElement = deviceDrawElement.EditElement as DeviceEditElement;
                var virtualDevice = deviceEditElement.Device;
                var objectNumber = virtualDevice.DisplayId;

                // Selected devices move from layer 9 to layer 10, so they sort after every
                // unselected device.
                idx = deviceEditElement.Selected ? 10 : 9;
                ghosted = deviceDrawElement.Ghosted;
                // Devices put their own number in the middle field and leave the low field at 0,
                // unlike the other types, which use the low field for their own number.
                displayId = (objectNumber == -1) ? maxIndex : objectNumber;
                dragHandleId = 0;
            }
            else if (drawElement is DragHandleDrawElement)
            {
                var e = drawElement.EditElement as BaseDragHandleEditElement;
                // Drag handles have the highest layer, 11, and are ordered by their handle index;
                // a handle without a BaseDragHandleEditElement keeps index 0.
                idx = 11;
                if (e != null)
                {
                    dragHandleId = e.Index;
                }
            }
            else if (drawElement is ConnectionDrawElement)
            {
                // Connection lines are layer 8, between labels (7) and devices (9).
                idx = 8;
            }
            else
            {
                // Any new draw element type needs its own branch here; otherwise the comparison
                // used for sorting throws.
                throw new ArgumentException("drawElement is of an unhandled type", "drawElement");
            }

            // Key layout: layer in bits 27 and up, not-ghosted in bit 26, owner or display number
            // in bits 13–25, and own or handle number in bits 0–12. Ghosted elements therefore
            // sort before solid ones of the same layer. Example: room 5, not ghosted, gives
            // (1<<27) + (1<<26) + 5 = 201326597. The fields only stay apart while the numbers are
            // in 0..8191.
            var key = (idx << 27) | ((ghosted ? 0 : 1) << 26) | (displayId << 13) | dragHandleId;

            return key;
        }

        private static Image LoadBackgroundImage(String filename)
        {
            try
            {
                // The file name is resolved against Info.ImageTempPath, and the file is opened
                // read-only while allowing other readers.
                using (Stream stream = new FileStream(Path.Combine(Info.ImageTempPath, filename), FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // GDI+ reads the image from its stream later on, so a copy is returned that
                    // outlives the stream.
                    using (Image image = Image.FromStream(stream))
                    {
                        return new Bitmap(image);
                    }
                }
            }
            catch (ArgumentException ae)
            {
                // Each caught exception type is only logged and then falls through to the shared
                // fallback below; exception types not listed here propagate to the caller.
                Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\PlanningViewControl.cs", 3928, "PlanningViewControl", ae, ae.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\PlanningViewControl.cs", 3933, "PlanningViewControl", uae, uae.Message);
            }
            catch (OutOfMemoryException oom)
            {
                Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\PlanningViewControl.cs", 3938, "PlanningViewControl", oom, oom.Message);
            }
            catch (FileNotFoundException fnf)
            {
                Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\PlanningViewControl.cs", 3943, "PlanningViewControl", fnf, fnf.Message);
            }
            catch (DirectoryNotFoundException dnf)
            {
                Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Controls\\PlanningViewControl.cs", 3948, "PlanningViewControl", dnf, dnf.Message);
            }
            // The splash screen is hidden before the error box is shown.
            SplashForm.HideSplash();
            XtraMessageBox.Show(
                PlanningViewControlResources.CouldNotLoadImage,
                PlanningViewControlResources.Error,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            // On failure the caller still receives an image: a safetyMargin-sized bitmap with a
            // red border and cross, drawn at fixed coordinates 0 to 99.
            Bitmap b = new Bitmap(safetyMargin, safetyMargin);
            using (Graphics g = Graphics.FromImage(b))
            {
                Pen p = new Pen(Color.Red);
                g.DrawLine(p, 0, 0, 99, 99);
                g.DrawLine(p, 0, 99, 99, 0);
                g.DrawRectangle(p, new Rectangle(0, 0, 99, 99));
                return b;
            }
        }

        private List<IDrawElement> GenerateDrawElementsFromEditElements(List<IEditElement> editElements)
        {
            List<IDrawElement> drawElements = new List<IDrawElement>();
            // With no mover, the set is empty, so no edit element counts as being dragged.
            var planElements = new HashSet<IPlanElement>(planElementsMover != null ? planElementsMover.PlanElements : new IPlanElement[] {});
            foreach (IEditElement editElement in editElements)
            {
                bool usePlanElement = false;
                var planElement = pvDomTree.GetPlanElementForEditElement(editElement);
                // usePlanElement is true only when this edit element's plan element is one of the
                // elements currently being moved.
                if (planElement != null && planElements.Contains(planElement)) usePlanElement = true;
                
                // there are occasions where both drawElements can be non-null
                // e.g. when sticking building rooms at their vertices together
                IDrawElement nonOffsetDrawElement = editElement.GetOffsetDrawElement();
                // The element from GetOffsetDrawElement is always added for elements that are not
                // being moved, and for moved ones only while doNotDrawDraggedElements is false.
                if (nonOffsetDrawElement != null && (!doNotDrawDraggedElements || !usePlanElement))
                {
                    drawElements.Add(nonOffsetDrawElement);
                }

                // The element from GetNonOffsetDrawElement is added only for moved elements. The
                // result is: not moved → first element only; moved and hiding → second only; moved
                // and not hiding → both.
                if (planElement != null && usePlanElement )
                {
                    //Wenn man LightFixtures bewegt, dann muss man den Dragvertex ausblenden. Sonst erkennt das die Distanzberechnung bei der Collinearity check fälschlicherweise als
                    //Collinearity und erstellt einen HelperLine
                    if( ! (editElement is BaseDragHandleEditElement) || !doNotDrawDraggedElements )
                    {
                        // When dragged elements are hidden, drag handles are skipped here while
                        // other moved elements still get this draw element.
                        var offsetDrawElement = editElement.GetNonOffsetDrawElement();
                        if (offsetDrawElement != null)
                        {
                            drawElements.Add(offsetDrawElement);
                        }
                    }
                }
            }

            // One connection element is appended per entry in the FunctionConnectionElements
            // selection; an entry that is not an IVirtualDevice is passed as null, and its layer
            // comes from the sort key rather than from this list order.
            foreach (ISelectable element in SelectionManager.Instance.Get("FunctionConnectionElements"))
            {
                drawElements.Add(new ConnectionDrawElement(this, element as IVirtualDevice));
            }

            return drawElements;
        }

        private void UpdateToolButtons()
        {
            // FirstOrDefault leaves ParentBuilding null when the project has no building.
            CommandBindingsManager.Instance.GetCommandByType<AddFloorCommand>().ParentBuilding = RepositoryService.GetBuildingRepository().FirstOrDefault();

            // With a floor loaded, each button is decided by its tool type; without one, only the
            // arrow tool stays usable.
            if (currentFloor != null)
            {
                foreach (var pair in barButtonToToolMapping)
                {
                    // The first three branches test the mapped tool (pair.Value), while the door,
                    // window and helper line branch tests the button's Tag, so both must be set
                    // for a button to land in the intended branch.
                    if (pair.Value is BackgroundTool)
                    {
                        // Background tool
                        pair.Key.Enabled =
                            currentFloor != null &&
                            currentFloor.BackgroundImageVisible &&
                            floorImages.ContainsKey(currentFloor) && floorImages[currentFloor] != null &&
                            isCurrentToolUnlocked && !(MainForm.Instance.IsIdentifyLocked) &&
                                UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetBackgroundImageBoundsCommand))); ;
                    }
                    else if (pair.Value is SetBackgroundVisibilityTool)
                    {
                        // Background visibility tool
                        pair.Key.Enabled =
                            currentFloor != null &&
                            !String.IsNullOrEmpty(currentFloor.BackgroundImageFilename) &&
                            isCurrentToolUnlocked && !(MainForm.Instance.IsIdentifyLocked) &&
                                UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetBackgroundVisibilityCommand))); ;
                    }
                    else if (pair.Value is SetBackgroundFileTool)
                    {
                        // Background file tool
                        pair.Key.Enabled = currentFloor != null && CurrentTool != RoomSelectionTool.Instance && !(MainForm.Instance.IsIdentifyLocked);
                    }
                    else if (pair.Key.Tag is DoorTool || pair.Key.Tag is WindowTool || pair.Key.Tag is HelperLineTool)
                    {
                        // Door, window and helper line tools need at least one room on the floor,
                        // plus the same nine selection, placement and shape command levels that
                        // every other tool needs.
                        pair.Key.Enabled =
                            currentFloor != null &&
                            currentFloor.GetPlanElements(PlanElementVisibility.AllVisibleObjects).Count(planElement => planElement is IRoom) > 0 &&
                            isCurrentToolUnlocked && !(MainForm.Instance.IsIdentifyLocked) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddToSelectionCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(ClearSelectionCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveFromSelectionCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetSelectionCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddPlanElementCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(MovePlanElementLabelCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetPlanElementPlacementCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeVertexPositionCommand)));
                    }
                    else
                    {
                        // all other tools
                        pair.Key.Enabled =
                            isCurrentToolUnlocked && !(MainForm.Instance.IsIdentifyLocked) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddToSelectionCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(ClearSelectionCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveFromSelectionCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetSelectionCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddPlanElementCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(MovePlanElementLabelCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetPlanElementPlacementCommand))) &&
                            UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeVertexPositionCommand)));
                    }
                }
            }
            else
            {
                // Without a floor, every button is forced into a fixed state: AllowAllUp is turned
                // off, only the arrow tool is shown pressed, and only the arrow tool is enabled,
                // provided no tool or identify lock applies.
                foreach (var pair in barButtonToToolMapping)
                {
                    pair.Key.AllowAllUp = false;
                    pair.Key.Down = pair.Key.Tag is ArrowTool;
                    pair.Key.Enabled = pair.Key.Tag is ArrowTool && isCurrentToolUnlocked && !(MainForm.Instance.IsIdentifyLocked);
                }
            }
        }

        /// <summary>
        /// Called when the current building has changed.
        /// </summary>
        /// <param name="value">the building which will be the new CurrentBuilding, or null if there
        /// are no buildings in the project</param>
        private void UpdateCurrentBuilding(IBuilding value)
        {
            // The floor is cleared through the property before the building field changes, so a
            // null building leaves the view with no floor at all.
            CurrentFloor = null;

            currentBuilding = value;
            if (currentBuilding != null)
            {
                // The first floor of the new building becomes current, or null if the building has
                // no floors.
                CurrentFloor = currentBuilding.GetFloors().FirstOrDefault();
            }

            // The floor list is refreshed before the buttons, and UpdateToolButtons then reads the
            // floor just chosen; with a null floor only the arrow tool stays enabled.
            UpdateFloorsComboBox();
            UpdateToolButtons();
        }
    }
}

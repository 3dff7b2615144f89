/*
 * Implements the floor-plan drawing panel: edit elements held in a PVDomTree are turned into draw
 * elements, sorted and painted through a reusable off-screen bitmap, with the current tool drawn
 * on top. Mouse input goes to the current tool only when the user's level allows all the shape,
 * placement and selection commands, a floor is loaded and no undo or redo is running. Undo and
 * redo share one counter, toolEventsLockCount, with the mouse handlers: the undo/redo hooks raise
 * it and wrap the work in BeginUpdate/EndUpdate, so tools see no events while commands replay.
 * Adding or removing edit elements subscribes or unsubscribes their flag changes and triggers a
 * redraw.
 */
namespace DaliControl.Controls
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Drawing.Imaging;
  using System.Linq;
  using System.Windows.Forms;
  using DaliControl.Core;
  using DaliControl.Core.Buildings;
  using DaliControl.Core.CommandInfrastructure;
  using DaliControl.Core.DynamicParameterItems;
  using DaliControl.Core.Floors;
  using DaliControl.Core.GeometryCheck;
  using DaliControl.Core.LightFixtures;
  using DaliControl.Core.PlanElements;
  using DaliControl.Core.PlanElements.Commands;
  using DaliControl.Core.Rooms;
  using DaliControl.Core.Selections;
  using DaliControl.Core.Selections.Commands;
  using DaliControl.Core.Shapes.Commands;
  using DaliControl.Core.VirtualDevices;
  using DaliControl.Forms;
  using DaliControl.Util;
  using DaliControl.Util.DXExtras;
  using DevExpress.Utils;
  using DevExpress.XtraBars;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Repository;
  using DaliControl.Controls.PlanningView;
  using DaliControl.Controls.PlanningView.DrawElements;
  using DaliControl.Controls.PlanningView.EditElements;
  using DaliControl.Controls.PlanningView.Tools;
  using GeometryLib;
  using Color = System.Drawing.Color;

  public partial class PlanningViewControl
    : XtraUserControl, IUpdateLockable, ISelectionBindable, IPlanningViewControl
  {
    private const int groupIndexTools = 1;
    private const int safetyMargin = 100;
    private const float minZoomFactor = .1f;
    private const float maxZoomFactor = 4f;
    private const int selectionChangeBlinkDuration = 1000;
    private const int clipRectsGridSize = 50;

    /// <summary>
    /// Extra invalidated rectangles in panel pixels; the next paint unions them with the paint
    /// clip, copies each from the buffer and then empties the list.
    /// </summary>
    private List<Rectangle> clipRects = new List<Rectangle>();

    private int devicePlacementCounter;
    private bool devicePlacementHintVisible;
    private Point lastMouseLocation;
    private IBuilding currentBuilding;
    private IFloor currentFloor;
    private readonly PVDomTree pvDomTree;
    private bool isCurrentToolUnlocked = true;
    private BackgroundImageEditElement backgroundImageEditElement;
    private int updateLock;
    private bool needToUpdate;

    private int contextMenuLock;
    private bool inUpdateBarEditItemZoomFactors;
    private bool updatingColorAndLineWidth;

    /// <summary>
    /// Non-zero while an undo or redo is in progress; the mouse handlers forward events to the
    /// current tool only when it is zero.
    /// </summary>
    private int toolEventsLockCount;

    // True while a tool's drag of plan elements runs. Mono's DoDragDrop keeps delivering the
    // panel's mouse events during the drag; they must not reach the tool, whose state would
    // otherwise start a second drag inside the first.
    private bool dragDropRunning;

    // The effect of a drop of the view's own drag onto the drawing panel, null while none has
    // happened. Mono's DoDragDrop answers None even after such a drop was accepted.
    private DragDropEffects? dropEffectOfOwnDrag;

    private static readonly bool isMono = Type.GetType("Mono.Runtime") != null;

    /// <summary>
    /// The factory values give the initial colour and line width for rooms, light fixtures and
    /// lines; the non-factory fields below start equal to them.
    /// </summary>
    private DefaultColorAndLineWidth factoryRoomDefaultColorAndLineWidth = new DefaultColorAndLineWidth(Color.Black, 5.0f);
    private DefaultColorAndLineWidth factoryLightFixtureDefaultColorAndLineWidth = new DefaultColorAndLineWidth(Color.FromArgb(255, 204, 0), 2.0f);
    private DefaultColorAndLineWidth factoryLineDefaultColorAndLineWidth = new DefaultColorAndLineWidth(Color.Black, 5.0f);
    private DefaultColorAndLineWidth roomDefaultColorAndLineWidth = new DefaultColorAndLineWidth(Color.Black, 5.0f);
    /// <summary>
    /// Room style used when a background image is shown: a mid-grey, 1-pixel outline in place of
    /// the black, 5-pixel default.
    /// </summary>
    private readonly DefaultColorAndLineWidth roomDefaultColorAndLineWidthWithBackgroundImage = new DefaultColorAndLineWidth(Color.FromArgb(128, 128, 128), 1.0f);
    private DefaultColorAndLineWidth lightFixtureDefaultColorAndLineWidth = new DefaultColorAndLineWidth(Color.FromArgb(255, 204, 0), 2.0f);
    private DefaultColorAndLineWidth lineDefaultColorAndLineWidth = new DefaultColorAndLineWidth(Color.Black, 5.0f);

    private readonly Dictionary<BarButtonItem, ITool> barButtonToToolMapping = new Dictionary<BarButtonItem, ITool>();

    private readonly Stack<ITool> toolStack = new Stack<ITool>();

    private bool debugInvalidationModeEnabled;

    private ZoomFactor zoomFactor = new ZoomFactor(1.0f);

    /// <summary>
    /// Background image data kept per floor, keyed by the floor instance.
    /// </summary>
    private readonly Dictionary<IFloor, BackgroundImageData> floorImages = new Dictionary<IFloor, BackgroundImageData>();

    /// <summary>
    /// Off-screen bitmap reused across paints; it is replaced only when a paint needs a larger
    /// area.
    /// </summary>
    private Bitmap paintDoubleBufferBitmap;

    private bool doNotDrawDraggedElements;

    private IPlanElement contextPlanElement;
    private bool previousContextPlanElementSelected;
    private ITool currentToolWhileContextMenu;

    private PlanElementsMover planElementsMover;

    private int currentAnimationTime;

    private Selection boundSelection;
    private Selection boundFunctionHighlightSelection;
    private Selection boundFunctionSelectionConnections;

    private bool IsNewDeviceDrag;

    private Point currentDragMouseLocation = new Point(0, 0);
    private int lastAnimationUpdateTime;
    private int lastKeyPressTime;
    private IVirtualDevice _virtualDeviceWhileDraggingDeviceStructureTreeNode;
    private IVirtualDevice _virtualDeviceHitWhileDraggingDeviceStructureTreeNode;
    private HelpProvider helpProvider;

    private UpdateLock _PlaningViewUpdateLock;

    private IContainer components;
    private BarManager barManager;
    private Bar barTools;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private BarEditItem barEditItemFloors;
    private BarButtonItem barButtonItemAddFloor;
    private RepositoryItemComboBox repositoryItemComboBoxFloors;
    private XtraScrollableControl xtraScrollableControl;
    private DoubleBufferedPanel panelControlDrawing;
    private ImageCollection imageCollectionBarImages;
    private BarEditItem barEditItemLineColor;
    private RepositoryItemColorEdit repositoryItemColorEditLineColors;
    private BarEditItem barEditItemLineWidth;
    private RepositoryItemImageComboBox repositoryItemImageComboBoxLineWidths;
    private ImageCollection imageCollectionLineWidthImages;
    private RepositoryItemComboBox repositoryItemComboBox2;
    private BarEditItem barEditItemZoomFactors;
    private RepositoryItemComboBox repositoryItemComboBoxZoomFactors;
    private PopupMenu popupMenu;
    private BarButtonItem barButtonItemRename;
    private BarButtonItem barButtonItemDelete;
    private ToolTipController toolTipController;
    private BarButtonItem barButtonItemZoomIn;
    private BarButtonItem barButtonItemZoomOut;
    private BarButtonItem barButtonItemDebugEditElements;
    private System.Windows.Forms.Timer timer;
    private BarButtonItem barButtonItemPartitionGroup;
    private BarButtonItem barButtonItemLightFixtures;

    public PlanningViewControl()
    {
      this.InitializeComponent();

      // Subscribed after the designer's drop handler, so it sees the effect that handler leaves:
      // a drop of the view's own drag is remembered for DoDragDrop, which hands it back to the
      // tool where the platform reports no effect.
      this.panelControlDrawing.DragDrop += (sender, e) =>
      {
        if (this.dragDropRunning)
          this.dropEffectOfOwnDrag = e.Effect;
      };

      this.InitializeImageCollectionBarImages();

      this.pvDomTree = new PVDomTree(this);
      this.pvDomTree.Added += this.editElements_Added;
      this.pvDomTree.Removed += this.editElements_Removed;

      // Each Before hook raises the tool lock and each After hook lowers it, so the pair must stay
      // balanced; CommandManager_UnExecuted then runs after both undo and redo to refresh the
      // view.
      CommandManager.Instance.BeforeUndo += this.CommandManager_BeforeUndoOrRedo;
      CommandManager.Instance.AfterUndo += this.CommandManager_AfterUndoOrRedo;
      CommandManager.Instance.BeforeRedo += this.CommandManager_BeforeUndoOrRedo;
      CommandManager.Instance.AfterRedo += this.CommandManager_AfterUndoOrRedo;
      this.Disposed += (sender, e) =>
      {
        CommandManager.Instance.BeforeUndo -= this.CommandManager_BeforeUndoOrRedo;
        CommandManager.Instance.AfterUndo -= this.CommandManager_AfterUndoOrRedo;
        CommandManager.Instance.BeforeRedo -= this.CommandManager_BeforeUndoOrRedo;
        CommandManager.Instance.AfterRedo -= this.CommandManager_AfterUndoOrRedo;
        CommandManager.Instance.MarkerSet -= this.CommandManager_MarkerSet;
        LightFixtureVisualizationUpdater.LightFixtureVisualizationUpdateCompleted -= this.LightFixtureVisualizationUpdater_LightFixtureVisualizationUpdateCompleted;
      };
      CommandManager.Instance.MarkerSet += this.CommandManager_MarkerSet;

      MainForm.Instance.IdentifyLockedChanged += this.FormMain_IdentifyLockedChanged;
      LightFixtureVisualizationUpdater.LightFixtureVisualizationUpdateCompleted += this.LightFixtureVisualizationUpdater_LightFixtureVisualizationUpdateCompleted;

      this.InitCommandBindings();

      this.InitTools();

      this.InitLineColorsEditor();
      this.InitLineWidthsEditor();
      this.InitZoomFactorsEditor();

      // Arrow tool is the starting tool; UpdateControlsByCurrentTool below then syncs the toolbar
      // to it.
      this.CurrentTool = PlanningView.Tools.ArrowTool.ArrowTool.Instance;

      this.UpdateCurrentFloor(null);
      this.UpdateControlsByCurrentTool();
      this.toolTipController.AddClientControl(this.panelControlDrawing);
      this.barButtonItemDebugEditElements.Visibility = BarItemVisibility.Never;

      // A null name binds the default selection; the two named bindings connect the function
      // highlight and connection selections.
      this.BindSelection(null, SelectionManager.Instance.Get("Default"));
      this.BindSelection("FunctionSelectionHighlight", SelectionManager.Instance.Get("FunctionSelectedElements"));
      this.BindSelection("FunctionSelectionConnections", SelectionManager.Instance.Get("FunctionConnectionElements"));

      // Panel double buffering is off because the Paint handler already composes into its own
      // bitmap; the transparent back colour leaves only that bitmap visible.
      this.panelControlDrawing.DoubleBuffered = false;
      this.panelControlDrawing.BackColor = Color.Transparent;
    }

    private void CommandManager_BeforeUndoOrRedo(object sender, EventArgs e)
    {
      this.BeginUpdate();
      this.toolEventsLockCount++;
    }

    private void CommandManager_AfterUndoOrRedo(object sender, EventArgs e)
    {
      this.EndUpdate();
      this.toolEventsLockCount--;
      CommandManager_UnExecuted(sender, e);
    }

    private bool _IsUserScrolling;

    private void editElements_Added(object sender, EditElementEventArgs e)
    {
      // Subscribing here and unsubscribing in editElements_Removed keeps only elements that are
      // still in the tree raising redraws when their flags change.
      e.EditElement.FlagsChanged += this.editElement_FlagsChanged;

      e.EditElement.Invalidate();
      this.UpdateDrawing();
    }

    private void editElements_Removed(object sender, EditElementEventArgs e)
    {
      e.EditElement.FlagsChanged -= this.editElement_FlagsChanged;

      // The removed element invalidates its own area so its last image is painted over on the next
      // UpdateDrawing.
      e.EditElement.Invalidate();
      this.UpdateDrawing();
    }

    private void panelControlDrawing_Paint(object sender, PaintEventArgs e)
    {
      // Paint is skipped only when the paint clip is empty and no extra clip rectangles are
      // queued; with queued rectangles it still draws them.
      if (e.ClipRectangle.Width == 0 || e.ClipRectangle.Height == 0)
        if (this.clipRects.Count == 0)
          return;

      // Painting covers the union of the paint clip and all queued rectangles, so one render
      // serves every region.
      var totalClipRectangle = this.clipRects.Aggregate(e.ClipRectangle, (a, b) => Rectangle.Union(a, b));

      // The buffer grows only when too small in either dimension and never shrinks.
      if (this.paintDoubleBufferBitmap == null || this.paintDoubleBufferBitmap.Width < totalClipRectangle.Width || this.paintDoubleBufferBitmap.Height < totalClipRectangle.Height)
      {
        if (this.paintDoubleBufferBitmap != null)
        {
          this.paintDoubleBufferBitmap.Dispose();
          this.paintDoubleBufferBitmap = null;
        }
        // Starts from 1000 by 500 and adds 250 of headroom on an axis that is too small; e.g. a
        // 1200x400 union gives 1450x500.
        var newSize = this.paintDoubleBufferBitmap != null ? this.paintDoubleBufferBitmap.Size : new Size(selectionChangeBlinkDuration, 500);
        if (newSize.Width < totalClipRectangle.Width)
          newSize.Width = totalClipRectangle.Width + 250;
        if (newSize.Height < totalClipRectangle.Height)
          newSize.Height = totalClipRectangle.Height + 250;
        this.paintDoubleBufferBitmap = new Bitmap(newSize.Width, newSize.Height, PixelFormat.Format32bppPArgb); // 32ARGB is faster to draw than 24RGB
      }

      using (Graphics g = Graphics.FromImage(this.paintDoubleBufferBitmap))
      {
        // Only the top-left part of the buffer sized to the union is drawn into, which is why the
        // copies below subtract the union's origin.
        g.SetClip(new Rectangle(0, 0, totalClipRectangle.Width, totalClipRectangle.Height));
        // Shifts drawing so the union's top-left lands at buffer origin (0,0), also applying the
        // panel's AutoScrollOffset.
        g.TranslateTransform(this.panelControlDrawing.AutoScrollOffset.X - totalClipRectangle.X, this.panelControlDrawing.AutoScrollOffset.Y - totalClipRectangle.Y);
        RectangleF clipRect = new RectangleF(totalClipRectangle.X, totalClipRectangle.Y, totalClipRectangle.Width, totalClipRectangle.Height);
        this.panelControlDrawing_PaintActual(g, clipRect);
      }

      e.Graphics.CompositingQuality = CompositingQuality.HighSpeed;
      e.Graphics.InterpolationMode = InterpolationMode.Low;
      // Copies the paint clip out of the buffer; e.g. union at (100,50) and clip at (120,60) reads
      // from buffer offset (20,10).
      e.Graphics.DrawImage(this.paintDoubleBufferBitmap, e.ClipRectangle,
        new Rectangle(e.ClipRectangle.X - totalClipRectangle.X, e.ClipRectangle.Y - totalClipRectangle.Y, e.ClipRectangle.Width, e.ClipRectangle.Height), GraphicsUnit.Pixel);
      foreach (var r in this.clipRects)
      {
        e.Graphics.DrawImage(this.paintDoubleBufferBitmap, r,
          new Rectangle(r.X - totalClipRectangle.X, r.Y - totalClipRectangle.Y, r.Width, r.Height), GraphicsUnit.Pixel);
      }
      // Queued rectangles are cleared only after they have been copied to the screen.
      this.clipRects.Clear();
    }

    private void panelControlDrawing_PaintActual(Graphics g, RectangleF clipRect)
    {
      g.SmoothingMode = SmoothingMode.AntiAlias;

      // In debug invalidation mode each paint fills with a random opaque colour, so every
      // repainted region shows up as a differently coloured patch.
      if (this.debugInvalidationModeEnabled)
        g.Clear(Color.FromArgb(255, Color.FromArgb(PlanningViewControl.drawingDebugRandom.Next())));
      else
        g.Clear(Theme.BackgroundColor);

      // The pixel clip is converted with PhysicalToLogical so it can be compared with draw element
      // bounds.
      RectangleD clip = this.PhysicalToLogical(clipRect);

      // The tree is copied to a list first, and every edit element goes into draw element
      // generation regardless of the clip.
      var editElements = new List<IEditElement>();
      foreach (IEditElement e in this.pvDomTree)
        editElements.Add(e);
      {
        List<IDrawElement> drawElements = this.GenerateDrawElementsFromEditElements(editElements);
        foreach (var e in drawElements)
          e.SortKey = this.CalcDrawElementSortKey(e);
        // Ascending sort key order: elements with lower keys are drawn first and end up beneath
        // those with higher keys.
        drawElements.Sort((a, b) => a.SortKey - b.SortKey);
        foreach (var e in drawElements)
        {
          // Only draw elements whose bounds meet the clip are painted; the rest are skipped for
          // speed.
          if (e.Bounds.IntersectsWith(clip, true))
          {
            e.Draw(g);
          }
        }
      }

      // The tool draws last, so its feedback appears above all plan elements.
      if (this.CurrentTool != null)
        this.CurrentTool.Draw(g);
    }

    private void panelControlDrawing_MouseDown(object sender, MouseEventArgs e)
    {
      // Mouse down is ignored entirely unless the user level satisfies every one of these eight
      // commands; lacking any one blocks all tools.
      if (!UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeCommand)))
        || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetPlanElementPlacementCommand)))
        || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeVertexPositionCommand)))
        || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddPlanElementCommand)))
        || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddToSelectionCommand)))
        || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(ClearSelectionCommand)))
        || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveFromSelectionCommand)))
        || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetSelectionCommand))))
        return;

      if (this.currentFloor == null)
        return;

      // Focusing the panel on click lets it receive keyboard input afterwards.
      if (!this.panelControlDrawing.Focused)
        this.panelControlDrawing.Focus();

      // Events arriving while undo or redo runs are dropped rather than queued.
      if (this.CurrentTool != null && this.toolEventsLockCount == 0 && !this.dragDropRunning)
        this.CurrentTool.MouseDown(MouseEventArgs2HandledMouseEventArgs(e));
    }

    /// <summary>
    /// Runs the tools' drag of plan elements; the panel's mouse events stay away from the tool
    /// until the drag has ended. The effect is the one the drop target accepted; a drop on the
    /// drawing panel itself counts even where the platform reports None for it.
    /// </summary>
    internal new DragDropEffects DoDragDrop(object data, DragDropEffects allowedEffects)
    {
      this.dragDropRunning = true;
      this.dropEffectOfOwnDrag = null;
      try
      {
        DragDropEffects effect = base.DoDragDrop(data, allowedEffects);
        // Under Mono the drop message of a drag inside the program may still be queued when
        // DoDragDrop returns; it is waited for briefly while the drag state is still in place.
        if (effect == DragDropEffects.None && !this.dropEffectOfOwnDrag.HasValue && isMono)
        {
          var waited = System.Diagnostics.Stopwatch.StartNew();
          while (!this.dropEffectOfOwnDrag.HasValue && waited.ElapsedMilliseconds < 300)
          {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
          }
        }
        if (effect == DragDropEffects.None && this.dropEffectOfOwnDrag.HasValue)
          effect = this.dropEffectOfOwnDrag.Value & allowedEffects;
        return effect;
      }
      finally
      {
        this.dragDropRunning = false;
      }
    }

    private void panelControlDrawing_MouseMove(object sender, MouseEventArgs e)
    {
      // Same eight-command check as mouse down, so a user below the level gets no tool feedback on
      // hover.
      if (!UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeCommand)))
        || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetPlanElementPlacementCommand)))
        || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeVertexPositionCommand)))
        || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddPlanElementCommand)))
        || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddToSelectionCommand)))
        || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(ClearSelectionCommand)))
        || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveFromSelectionCommand)))
        || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetSelectionCommand))))
        return;

      if (this.currentFloor == null)
        return;

      // The tool receives the move first; the location is stored and the placement hint updated
      // afterwards, even while the tool lock is held.
      if (this.CurrentTool != null && this.toolEventsLockCount == 0 && !this.dragDropRunning)
        this.CurrentTool.MouseMove(MouseEventArgs2HandledMouseEventArgs(e));

      // Stored in panel pixel coordinates; it is not updated when the permission or floor checks
      // above return early.
      this.lastMouseLocation = e.Location;

      this.SetDevicePlacementHint();
    }
  }
}

/*
 * Draws the connection lines from one virtual device to the plan elements it is connected to. Each
 * line starts from the device itself, or from its first group on the way toward the root that is
 * visible in the plan. Links on the same floor are drawn as direct lines. Links to another floor
 * end at a labelled box in the top-left area of the visible plan, with one box for each target
 * floor, and the boxes are laid out in rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DaliControl.Core.VirtualDevices;
using GeometryLib;

namespace DaliControl.Controls.PlanningView.DrawElements
{
  /// <summary>
  /// It is built with no edit element, so it overrides Bounds and does not use the base version,
  /// which reads the edit element.
  /// </summary>
  class ConnectionDrawElement : BaseDrawElement
  {
    public IVirtualDevice device { get; private set; }
    /// <summary>
    /// These margins are half the 10-unit padding added in DrawFloorLabel, which centres the text
    /// in its box.
    /// </summary>
    const float _FloorLabelTextMarginX = 5f;
    const float _FloorLabelTextMarginY = 5f;

    public ConnectionDrawElement(PlanningViewControl planningView, IVirtualDevice device)
      : base(planningView, null, new Point(0, 0))
    {
      this.device = device;
    }

    public override RectangleD Bounds
    {
      get
      {
        // The device's group chain is searched toward the root for the first entry visible in the
        // plan. If there is none, an empty rectangle is returned, so nothing is invalidated.
        IVirtualDevice _visibleDevice = device.GetVirtualDeviceGroup(TraverseGroupTreeDirection.TowardRoot).FirstOrDefault(a => a.VisibleInPlan);
        if (_visibleDevice == null)
          return new RectangleD(0, 0, 0, 0);
        RectangleD _bounds = _visibleDevice.GetBounds();        
        foreach (var _connectedPlanElement in device.ConnectedPlanElements)
        {
          if (_visibleDevice.Placement != null)
          {
            if (_visibleDevice.Placement.Floor == _connectedPlanElement.Placement.Floor)
              _bounds = RectangleD.Union(_bounds, _connectedPlanElement.GetBounds());
            else
              _bounds = RectangleD.Union(_bounds, PlanningView.GetVisiblePlanBounds());
          }
        }
        return _bounds;
      }
    }

    public override void Draw(System.Drawing.Graphics g)
    {
      float _floorLabelPointX = 0f;
      float _floorLabelPointY = 0f;

      var _visibleDevice = device;
      // A device hidden in the plan borrows the position of its first visible group. First()
      // throws if no such group exists.
      if (!_visibleDevice.VisibleInPlan)
        _visibleDevice = device.GetVirtualDeviceGroup(TraverseGroupTreeDirection.TowardRoot).First(a => a.VisibleInPlan);

      // Connections are drawn only when the visible device is on the floor currently shown.
      if (PlanningView.CurrentFloor != _visibleDevice.Placement.Floor) return;

      // Hierein, wenn das bisher gezeichnete Label für ein bestimmtes Floor noch nicht ausgegeben wurde
      List<Core.Floors.IFloor> _floorsWithLabel = null;

      // Zeichne eine Verbindung zu allen Parents
      foreach (var _connectedPlanElement in device.ConnectedPlanElements)
      {
        // Both ends use the top-left corner of the converted bounds, not the centre.
        RectangleF _bounds = PlanningView.LogicalToPhysical(_visibleDevice.GetBounds());
          // Mit einem Gerät verbunden auf der gleichen Etage
          if (_visibleDevice.Placement.Floor == _connectedPlanElement.Placement.Floor)
          {
            RectangleF _parentBounds = PlanningView.LogicalToPhysical(_connectedPlanElement.GetBounds());
            // The thick pen is drawn first and the thin pen over it, so the line shows as an
            // outlined stroke.
            g.DrawLine(Theme.DeviceConnectionLineThickPen,
              _bounds.X, _bounds.Y, _parentBounds.X, _parentBounds.Y);
            g.DrawLine(Theme.DeviceConnectionLineThinnPen,
              _bounds.X, _bounds.Y, _parentBounds.X, _parentBounds.Y);
          }
          // Mit einem Gerät verbunden auf einer anderen Etage
          else if (!PlanningView.IsUserScrolling)
          {
            // Noch kein Floor Label für diese Etage gezeichnet?
            if (_floorsWithLabel == null)
              _floorsWithLabel = new List<Core.Floors.IFloor>();
            // Each target floor gets one label, however many of the device's connections lead to
            // it, and later connections to that floor draw no extra line.
            if (!_floorsWithLabel.Contains(_connectedPlanElement.Placement.Floor))
            {
              RectangleF _planBounds = PlanningView.LogicalToPhysical(PlanningView.GetVisiblePlanBounds());
              SizeF _labelTextRect = DrawFloorLabel(g, _connectedPlanElement.Placement.Floor.Name,
                _planBounds.X + _floorLabelPointX, _planBounds.Y + _floorLabelPointY);
              // The line ends at the bottom centre of the label just drawn, so it joins the box
              // from below.
              g.DrawLine(Theme.DeviceConnectionLineThickPen, _bounds.X, _bounds.Y, _planBounds.X + _labelTextRect.Width / 2f + _floorLabelPointX, _planBounds.Y + _labelTextRect.Height + _floorLabelPointY);
              g.DrawLine(Theme.DeviceConnectionLineThinnPen, _bounds.X, _bounds.Y, _planBounds.X + _labelTextRect.Width / 2f + _floorLabelPointX, _planBounds.Y + _labelTextRect.Height + _floorLabelPointY);
              _floorsWithLabel.Add(_connectedPlanElement.Placement.Floor);
              _floorLabelPointX += (_labelTextRect.Width + 10);
              // Labels advance to the right by their width plus 10 and wrap when the next one
              // would pass the plan width plus 10. Example: with a plan 300 wide and labels 100
              // wide, the first label sits at 0 and the second at 110. The next position would be
              // 220, and 220+100=320 is more than 310, so X goes back to 0 and Y moves down by the
              // label height plus 10.
              if (_floorLabelPointX + _labelTextRect.Width > _planBounds.Width + 10)
              {
                _floorLabelPointX = 0;
                _floorLabelPointY = _floorLabelPointY + (_labelTextRect.Height + 10);
              }
            }
          }
      }
    }

    /// <summary>
    /// The text is measured in a copy of the view's font, a box padded by 10 in each direction is
    /// filled, and the text is drawn inset by the margins. The padded size is returned so the
    /// caller can place the connecting line and the next label.
    /// </summary>
    private SizeF DrawFloorLabel(Graphics g, string Text, float X, float Y)
    {
      using (System.Drawing.Font _font = new Font(PlanningView.Font.Name, PlanningView.Font.SizeInPoints, PlanningView.Font.Style))
      {
        SizeF _itemLabelSize = g.MeasureString(Text, _font);
        float _labelWidth = _itemLabelSize.Width + 10f;
        float _labelHeight = _itemLabelSize.Height + 10f;
        g.FillRectangle(Theme.DeviceConnectionLineFloorLabelBrush, X, Y, _labelWidth, _labelHeight);
        g.DrawString(Text, _font, Theme.DeviceConnectionLineFloorLabelTextBrush, X + _FloorLabelTextMarginX, Y + _FloorLabelTextMarginY);
        return new SizeF(_labelWidth, _labelHeight);
      }
    }
  }
}

/*
 * Drawable counterpart of an edit element: it draws on a Graphics at an offset, reports whether it
 * is visible in the plan and carries a settable key for sorting.
 */
using System.Drawing.Imaging;

using GeometryLib;
using DaliControl.Controls.PlanningView.EditElements;

#pragma warning disable 1591


namespace DaliControl.Controls.PlanningView.DrawElements {
  interface IDrawElement : IBounded {

    IEditElement EditElement { get; }

    void Draw(System.Drawing.Graphics g);

    System.Drawing.Point Offset { get; }
    bool VisibleInPlan { get; }

    int SortKey { get; set; }

  }


}

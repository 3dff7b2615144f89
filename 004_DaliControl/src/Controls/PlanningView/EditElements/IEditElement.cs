/*
 * Contract for editable plan elements. It covers rectangle hit testing with a tolerance,
 * highlight, error and visibility flags, and an offset with change events. It also covers an
 * optional animation driven by a time value and draw elements built with or without that offset.
 */
using System;
using GeometryLib;
using DaliControl.Core;
using System.Drawing.Imaging;
using DaliControl.Controls.PlanningView.DrawElements;

#pragma warning disable 1591

namespace DaliControl.Controls.PlanningView.EditElements {
  interface IEditElement : IBounded, IDisposable {

    void ClearCachedBounds();
    void Invalidate();
    bool IsHitByRect(RectangleD clickRect, float tolerance);
    bool IsHitByRect(RectangleD clickRect, float tolerance, bool filledRooms);
    
    /// <summary>
    /// Selected is read-only in this contract, unlike the highlight and error flags.
    /// </summary>
    bool Selected {get; }

    bool Highlighted { get; set; }

    bool InverseHighlighted { get; set; }
    
    bool Error { get; set; }

    System.Drawing.Point Offset { get; set; }

    HitTestType HitTestType { get; }


    bool Visible { get; set; }

    event EventHandler<EditElementEventArgs> FlagsChanged;
    event EventHandler<EditElementEventArgs> OffsetChanged;


    System.Windows.Forms.Cursor Cursor { get; }

    long UniqueID { get; }

    bool IsAnimated { get; }

    void UpdateAnimation(int currentAnimationTime);

    // Returns a DrawElement that represents the appeareance of this element and all other member elements.
    IDrawElement GetOffsetDrawElement();

    // Returns a DrawElement that represents the appeareance of this element.
    IDrawElement GetNonOffsetDrawElement();

    // Returns a rectangle that represents the maximum bounds of this
    // element and all other elements.
    RectangleD GetNonOffsetBounds();
  }
}

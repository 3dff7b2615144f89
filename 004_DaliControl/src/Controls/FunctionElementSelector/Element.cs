/*
 * Defines the hit-test results and the element contract of the function element selector. Elements
 * form a parent and child tree and carry hover and focus state. They draw within a clip rectangle
 * and size themselves through Measure and Arrange, using margins, padding and size limits.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

#pragma warning disable 1591

namespace DaliControl.Controls.FunctionElementSelector {

  public enum FunctionElementSelectorHitTestType {
    Background,
    Selectable,
    SelectableChannel
  }


  interface IElement {

    // Elements tree structure
    IList<IElement> Children { get; }
    IElement Parent { get; }

    // Visual state
    bool IsHovered { get; set; }
    bool IsFocused { get; set; }


    // Drawing

    void Draw(Rectangle clipRect, Graphics g);

    Font Font { get; set; }
    Rectangle OuterBounds { get; set; }
    Rectangle Bounds { get; }
    Rectangle InnerBounds { get; }
    Layouter Layouter { get; set; }

    Padding Margin { get; set; }
    Padding Padding { get; set; }

    // Layouting

    void Measure();
    void Arrange();
    Size DesiredSize { get; }
    Size MinSize { get; }
    Size MaxSize { get; }
  }
}

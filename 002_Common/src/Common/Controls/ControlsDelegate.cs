/*
 * Declares a predicate that accepts or rejects an Element, and a callback for a changed selection.
 */
using System.Windows.Forms;
//****************************************************************************

namespace Common.Controls
{
  public delegate bool FilterAction(Element element);
  public delegate void SelectionChangeEventHandler
(
    Element element
);
}

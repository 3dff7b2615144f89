/*
 * Holds one column's title and width, raising Changed only when a setter stores a different value.
 * It asks the host through PerformMatch whether a selectable belongs in the column, and nothing
 * matches while no handler is attached.
 */
using System;

namespace DaliControl.Controls.FunctionElementSelector
{
  public class FunctionElementSelectorColumn
  {
    private string name;
    private int width = 250;

    public FunctionElementSelectorColumn()
    { 
    }

    public string Name
    {
      get { return name; }
      set
      {
        // Skipping equal values keeps reassignment from raising Changed, which the owning column
        // list forwards as ItemChanged.
        if (name != value)
        {
          name = value;
          OnChanged();
        }
      }
    }
    public int Width
    {
      get { return width; }
      set
      {
        if (width != value)
        {
          width = value;
          OnChanged();
        }
      }
    }
    public string NoItemText { get; set; }

    public event EventHandler Changed;
    public event EventHandler<PerformMatchEventArgs> PerformMatch;

    public bool Matches(Core.Selections.ISelectable selectable)
    {
      return OnPerformMatch(selectable);
    }

    protected virtual void OnChanged()
    {
      if (Changed != null)
        Changed(this, EventArgs.Empty);
    }

    protected virtual bool OnPerformMatch(DaliControl.Core.Selections.ISelectable selectable)
    {
      if (PerformMatch != null)
      {
        var connectable = selectable as DaliControl.Core.Functions.IFunctionConnectable;
        // A selectable that is not an IFunctionConnectable fails the trace assertion and then does
        // not match.
        System.Diagnostics.Trace.Assert(connectable != null);
        if (connectable == null)
          return false;

        var args = new PerformMatchEventArgs(this, connectable);

        PerformMatch(this, args);

        // All handlers share one args object, so the last handler to set Result decides the
        // answer.
        return args.Result;
      }

      return false;
    }
  }
}

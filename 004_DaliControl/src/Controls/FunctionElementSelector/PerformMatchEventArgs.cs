/*
 * Passes one match request from a column to PerformMatch handlers. The column and connectable are
 * fixed at construction, while Result starts false and is the only writable member, which the
 * column reads back after raising the event.
 */
using System;

namespace DaliControl.Controls.FunctionElementSelector
{
  public class PerformMatchEventArgs : EventArgs
  {
    private FunctionElementSelectorColumn column;
    private DaliControl.Core.Functions.IFunctionConnectable connectable;
    private bool result;

    public PerformMatchEventArgs(FunctionElementSelectorColumn column, DaliControl.Core.Functions.IFunctionConnectable connectable)
    {
      this.column = column;
      this.connectable = connectable;
    }

    public DaliControl.Core.Functions.IFunctionConnectable Connectable
    {
      get { return connectable; }
    }
    public FunctionElementSelectorColumn Column
    {
      get { return column; }
    }
    public bool Result
    {
      get { return result; }
      set { result = value; }
    }
  }
}

/*
 * Keeps the ordered list of columns and raises one event for each structural change: clearing,
 * inserting, removing and replacing. The list also subscribes to each member column's Changed, so
 * a title or width edit surfaces as ItemChanged. Subscriptions are undone before a column leaves
 * the list, so a removed column no longer raises list events.
 */
using System;
using System.Collections.ObjectModel;

namespace DaliControl.Controls.FunctionElementSelector
{
  public class FunctionElementSelectorColumns : Collection<FunctionElementSelectorColumn>
  {
    private EventHandler cleared;
    public event EventHandler Cleared
    {
      add { cleared += value; }
      remove { cleared -= value; }
    }

    private EventHandler added;
    public event EventHandler Added
    {
      add { added += value; }
      remove { added -= value; }
    }

    private EventHandler removed;
    public event EventHandler Removed
    {
      add { removed += value; }
      remove { removed -= value; }
    }

    private EventHandler itemSet;
    public event EventHandler ItemSet
    {
      add { itemSet += value; }
      remove { itemSet -= value; }
    }

    private EventHandler itemChanged;
    public event EventHandler ItemChanged
    {
      add { itemChanged += value; }
      remove { itemChanged -= value; }
    }

    private void column_Changed(object sender, EventArgs e)
    {
      OnItemChanged();
    }

    protected override void ClearItems()
    {
      // Unhook while the items are still present, because after base.ClearItems there is nothing
      // left to reach.
      foreach (FunctionElementSelectorColumn column in this)
      {
        column.Changed -= column_Changed;
      }

      base.ClearItems();
      OnCleared();
    }

    protected override void InsertItem(int index, FunctionElementSelectorColumn item)
    {
      base.InsertItem(index, item);

      // This is hooked only after the base insert succeeds, so a bad index throws without leaving
      // a subscription. Adding the same column twice hooks it twice, and one edit then raises
      // ItemChanged twice.
      item.Changed += column_Changed;

      OnAdded();
    }

    protected override void RemoveItem(int index)
    {
      this[index].Changed -= column_Changed;
      base.RemoveItem(index);
      OnRemoved();
    }

    protected override void SetItem(int index, FunctionElementSelectorColumn item)
    {
      // The outgoing column is unhooked before the replacement is hooked. Storing the same column
      // again therefore leaves it with exactly one subscription.
      this[index].Changed -= column_Changed;
      base.SetItem(index, item);
      this[index].Changed += column_Changed;
      OnItemSet();
    }

    protected virtual void OnCleared()
    {
      if (cleared != null)
        cleared(this, EventArgs.Empty);
    }

    protected virtual void OnAdded()
    {
      if (added != null)
        added(this, EventArgs.Empty);
    }

    protected virtual void OnRemoved()
    {
      if (removed != null)
        removed(this, EventArgs.Empty);
    }

    protected virtual void OnItemSet()
    {
      if (itemSet != null)
        itemSet(this, EventArgs.Empty);
    }

    protected virtual void OnItemChanged()
    {
      if (itemChanged != null)
        itemChanged(this, EventArgs.Empty);
    }
  }
}

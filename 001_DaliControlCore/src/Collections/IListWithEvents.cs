/*
 * A list that raises Added when an element goes in, Removed when one goes out and ItemChanged when
 * an element reports a change, so owners can attach and detach state as the list changes.
 */
using System;
using System.Collections.Generic;

namespace DaliControl.Core.Collections
{
    public interface IListWithEvents<T> : IList<T> where T : class
    {
        event EventHandler<ListWithEventsAddedEventArg<T>> Added;
        event EventHandler<ListWithEventsEventArg<T>> Removed;
        event EventHandler<CommonChangedEventArgs<T>> ItemChanged;
    }
}

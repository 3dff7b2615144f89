/*
 * A list whose elements enter together with a parameter that the Added event hands on.
 */
using System;
using System.Collections.Generic;

namespace DaliControl.Core.Collections
{
    public interface IListWithEventsAndParameter<T, P> : IEnumerable<T> where T : class where P : class
    {
        void Add(T element, P parameter);
        void Insert(int index, T element, P parameter);
        void Remove(T element);
        void Clear();
        bool Contains(T element);
        int IndexOf(T element);
        int Count { get; }
        T this[int index] { get; set; }
        T First { get; set; }
        event EventHandler<ListWithEventsAndParameterAddedEventArg<T, P>> Added;
        event EventHandler<ListWithEventsEventArg<T>> Removed;
        event EventHandler<CommonChangedEventArgs<T>> ItemChanged;
    }
}

/*
 * Ordered list that raises Added (with the element and its index) whenever an element goes in and
 * Removed whenever one goes out, so owners can attach or detach state such as parent links.
 * Clear and replacing an element by index raise Removed for every element that leaves.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DaliControl.Core.Collections
{
    public class ListWithEvents<T> : IListWithEvents<T> where T : class
    {
        private List<T> elements = new List<T>();

        public event EventHandler<ListWithEventsAddedEventArg<T>> Added;
        public event EventHandler<ListWithEventsEventArg<T>> Removed;
        public event EventHandler<CommonChangedEventArgs<T>> ItemChanged;

        public void Add(T element)
        {
            elements.Add(element);
            OnAdded(element, elements.Count - 1);
        }

        public void Insert(int index, T element)
        {
            elements.Insert(index, element);
            OnAdded(element, index);
        }

        public bool Remove(T element)
        {
            if (!elements.Remove(element))
            {
                return false;
            }
            OnRemoved(element);
            return true;
        }

        public void RemoveAt(int index)
        {
            T element = elements[index];
            elements.RemoveAt(index);
            OnRemoved(element);
        }

        public void Clear()
        {
            // The old list is swapped out first, so handlers already see this list empty.
            List<T> oldElements = elements;
            elements = new List<T>();
            foreach (T element in oldElements)
            {
                OnRemoved(element);
            }
        }

        public T this[int index]
        {
            get { return elements[index]; }
            set
            {
                T old = elements[index];
                elements[index] = value;
                OnRemoved(old);
                OnAdded(value, index);
            }
        }

        public int Count { get { return elements.Count; } }
        public bool IsReadOnly { get { return false; } }
        public bool Contains(T element) { return elements.Contains(element); }
        public int IndexOf(T element) { return elements.IndexOf(element); }
        public void CopyTo(T[] array, int arrayIndex) { elements.CopyTo(array, arrayIndex); }
        public IEnumerator<T> GetEnumerator() { return elements.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return elements.GetEnumerator(); }

        protected virtual void OnAdded(T element, int index)
        {
            if (Added != null)
            {
                Added(this, new ListWithEventsAddedEventArg<T>(element, index));
            }
        }

        protected virtual void OnRemoved(T element)
        {
            if (Removed != null)
            {
                Removed(this, new ListWithEventsEventArg<T>(element));
            }
        }
    }

    public class ListWithEventsAddedEventArg<T> : ListWithEventsEventArg<T>
    {
        private int index;

        public ListWithEventsAddedEventArg(T value, int index)
            : base(value)
        {
            this.index = index;
        }

        public int Index
        {
            get { return index; }
        }
    }
}

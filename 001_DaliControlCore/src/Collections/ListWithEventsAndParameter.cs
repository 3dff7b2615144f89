/*
 * Keeps an ordered list that raises Added whenever an element goes in and Removed whenever one
 * goes out, so listeners can attach or detach state. Added carries the element, its index and a
 * parameter supplied by the caller. Because every insertion needs that parameter, elements enter
 * only through Add and Insert. Two event-argument classes carry the data for these events.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using DaliControl.Core.Common;


namespace DaliControl.Core.Collections
{
    public class ListWithEventsAndParameter<T, P>
        : IListWithEventsAndParameter<T, P> where T : class where P : class
    {
        // ---------------------------------------------------------------------

        // Methods / Events ----------------------------------------------------
        public void Add(T element, P parameter)
        {
            elements.Add(element);
            // The index reported is Count - 1 after the append, so adding to a list of three
            // elements reports index 3.
            OnAdded(element, elements.Count - 1, parameter);
        }

        public void Clear()
        {
            // The old list is swapped out before any Removed is raised, so handlers that look at
            // this collection already see it empty.
            var oldElements = elements;
            this.elements = new List<T>();
            foreach (T element in oldElements)
            {
                OnRemoved(element);
            }
        }

        public bool Contains(T element)
        {
            return elements.Contains(element);
        }

        public int IndexOf(T element)
        {
            return elements.IndexOf(element);
        }

        /// <summary>
        /// List.Insert throws ArgumentOutOfRangeException for an index below zero or above Count,
        /// before Added is raised.
        /// </summary>
        public void Insert(int index, T element, P parameter)
        {
            elements.Insert(index, element);
            OnAdded(element, index, parameter);
        }

        public void Remove(T element)
        {
            // Only the first equal element is removed, and nothing is raised when the element is
            // absent; Add does not reject duplicates, so one Remove may leave a copy behind.
            int index = elements.IndexOf(element);
            if (index != -1)
            {
                elements.Remove(element);
                OnRemoved(element);
            }
        }

        public event EventHandler<ListWithEventsAndParameterAddedEventArg<T, P>> Added;

        public event EventHandler<ListWithEventsEventArg<T>> Removed;

        public event EventHandler<CommonChangedEventArgs<T>> ItemChanged;


        /// <summary>
        /// Handlers run synchronously after the list has changed, so they see the element already
        /// in place at Index.
        /// </summary>
        protected virtual void OnAdded(T element, int index, P parameter)
        {
            if (Added != null)
            {
                Added(this, new ListWithEventsAndParameterAddedEventArg<T, P>(element, index, parameter));
            }
        }

        protected virtual void OnRemoved(T element)
        {
            if (Removed != null)
            {
                // Removed carries no index, since the element is already out of the list.
                Removed(this, new ListWithEventsEventArg<T>(element));
            }
        }

        protected virtual void OnItemChanged(T element, CommonChangeReason reason)
        {
            if (ItemChanged != null)
            {
                ItemChanged(this, new CommonChangedEventArgs<T>(element, reason));
            }
        }

        private void element_Changed(object sender, CommonChangedEventArgs<ICommon> e)
        {
            OnItemChanged(sender as T, e.Reason);
        }

        private List<T> elements = new List<T>();

        // ---------------------------------------------------------------------

        // Properties / Indexers -----------------------------------------------
        public int Count
        {
            get { return elements.Count; }
        }

        public T this[int index]
        {
            get { return elements[index]; }
            // Setting by index always throws, because a replacement could not supply the parameter
            // for Added.
            set { throw new System.NotImplementedException("this function is not possible - parameter ist missing"); }
        }

        // ---------------------------------------------------------------------

        #region IEnumerable<T> Member

        public IEnumerator<T> GetEnumerator()
        {
            // Enumerates the live list, so changing the collection during a foreach makes the
            // enumerator throw InvalidOperationException.
            return elements.GetEnumerator();
        }

        #endregion

        // ---------------------------------------------------------------------

        #region IEnumerable Member

        IEnumerator IEnumerable.GetEnumerator()
        {
            return elements.GetEnumerator();
        }

        #endregion


        // ---------------------------------------------------------------------
        #region IListWithEventsAndParameter<T,P> Member


        public T First
        {
            get
            {
                // An empty list yields null rather than throwing, which the class constraint on T
                // allows.
                if (elements.Count == 0)
                {
                    return null;
                }
                return elements[0];
            }
            // Like the indexer, replacing the first element always throws, because the
            // replacement could not supply the parameter for Added.
            set { throw new System.NotImplementedException("this function is not possible - parameter ist missing"); }
        }

        #endregion
    }

    // -----------------------------------------------------------------------------

    #region EventArgs

    public class ListWithEventsEventArg<T> : EventArgs
    {
        // Methods / Constructors ----------------------------------------------

        public ListWithEventsEventArg(T value)
        {
            this.value = value;
        }

        private T value;

        // ---------------------------------------------------------------------

        // Properties / Indexers -----------------------------------------------

        public T Value
        {
            get { return value; }
        }

        // ---------------------------------------------------------------------
    }
    // -------------------------------------------------------------------------

    public class ListWithEventsAndParameterAddedEventArg<T, P>
        : ListWithEventsEventArg<T>
    {
        // Properties ----------------------------------------------------------

        public ListWithEventsAndParameterAddedEventArg(T value, int index, P parameter)
            : base(value)
        {
            // Index is the position the element took at the time of the event.
            _index = index;
            _parameter = parameter;
        }

        private int _index;
        private P _parameter;

        public int Index
        {
            get { return _index; }
        }

        public P Parameter
        {
            get { return _parameter; }
        }

        // ---------------------------------------------------------------------
    }

    #endregion
}

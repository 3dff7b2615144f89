/*
 * Keeps an in-memory store of entities and tracks, since the last ClearDirty, which were added,
 * which were removed and whether anything changed. Every stored entity's IsDirtyChanged is wired
 * to the repository, so an entity turning dirty marks the whole repository dirty. Each entity gets
 * a DisplayId on entry if it has none. Saving code reads GetAddedEntities, GetRemovedEntities and
 * GetDirtyEntities, then calls ClearDirty to start a new change set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.Common;
using DaliControl.Core.Interfaces;

namespace DaliControl.Core.Repository
{
    public class Repository<T> : IRepository<T>, IDirtable where T : class, IEntity
    {
        #region Init, needs to be overloaded in derived classes

        /// <summary>
        /// Empty hook for subclasses to fill the store; the base class does nothing here.
        /// </summary>
        public virtual void Initialize()
        {
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Bereitstellung der geänderten aber nichtgelöschten Objekte(mit mir z.B. in einer treeview darstellbar)
        /// </summary>
        /// <returns></returns>
        public IEnumerable<T> GetDirtyEntities()
        {
            // A lazy query over the live list that yields entities whose own flag is set;
            // enumerating it while the store changes throws.
            return from T entity in entities where entity != null && entity.IsDirty select entity;
        }
        /// <summary>
        /// Bereitstellung der hinzugefügten Objekte
        /// </summary>
        /// <returns></returns>
        public IEnumerable<T> GetAddedEntities()
        {
            // Hands out the live list itself, so a later ClearDirty also empties what the caller
            // holds.
            return this.addedEntities;
        }
        /// <summary>
        /// Bereitstellung der entfernten Objekte
        /// </summary>
        /// <returns></returns>
        public IEnumerable<T> GetRemovedEntities()
        {
            return this.removedEntities;
        }

        /// <summary>
        /// Sucht ein Objekt in der Liste anhand der 
        /// eindeutigen ID
        /// </summary>
        /// <param name="id">DisplayID/position im PlanFenster</param>
        /// <returns></returns>
        public T FindById(int id)
        {
            // Returns the first entity with that DisplayId, or null when none has it.
            return this.entities.Find(
                delegate(T t)
                {
                    return t.DisplayId == id;
                }
            );
        }

        public T FindBy(Predicate<T> predicate)
        {
            return this.entities.Find(predicate);
        }

        #endregion

        // -----------------------------------------------------------------------------
        #region Dirty members

        // Eigenschaft für das dirty handling
        private bool isDirty = false;
        /// <summary>
        /// Next DisplayId to hand out; Add and the indexer keep it above every id they have seen.
        /// </summary>
        private int nextId = 0;
        // Wird benachrichtigt wenn sich das Objekt verändert hat
        public event EventHandler<DirtableEventArgs> IsDirtyChanged;

        protected virtual void OnIsDirtyChanged()
        {
            if (IsDirtyChanged != null)
            {
                IsDirtyChanged(this, new DirtableEventArgs(this));
            }
        }

        #endregion
        // -----------------------------------------------------------------------------

        private List<T> entities = new List<T>();
        private List<T> addedEntities = new List<T>();
        private List<T> removedEntities = new List<T>();

        #region IList<T> Member

        // Index der Liste
        public T this[int index]
        {
            get
            {
                return entities[index];
            }
            set
            {
                if (entities[index] != value)
                {
                    if (entities[index] != null)
                    {
                        // The outgoing entity is unhooked, counted as removed and struck from the
                        // added list, so one added and then replaced since the last ClearDirty
                        // ends up only as removed.
                        entities[index].IsDirtyChanged -= new EventHandler<DirtableEventArgs>(item_IsDirtyChanged);
                        removedEntities.Add(entities[index]);
                        addedEntities.Remove(entities[index]);
                    }
                    entities[index] = value;
                    this.IsDirty = true;
                    if (entities[index] != null)
                    {
                        removedEntities.Remove(entities[index]);
                        addedEntities.Add(entities[index]);
                        // Numbers the new entity exactly as Add does.
                        if (value.DisplayId == -1) { value.DisplayId = nextId++; }
                        else { nextId = Math.Max(nextId, value.DisplayId) + 1; }
                        entities[index].IsDirtyChanged += new EventHandler<DirtableEventArgs>(item_IsDirtyChanged);
                    }
                }
            }
        }

        #endregion

        #region ICollection<T> Member

        public void Add(T item)
        {
            entities.Add(item);
            item.IsDirtyChanged += new EventHandler<DirtableEventArgs>(item_IsDirtyChanged);
            // Numbering example: with nextId 0, adding an entity with DisplayId 5 sets nextId to
            // 6, and the next unnumbered entity then gets 6. An id below nextId still raises it by
            // one, so an id of 3 with nextId 10 gives 11.
            if (item.DisplayId == -1) { item.DisplayId = nextId++; }
            else { nextId = Math.Max(nextId, item.DisplayId) + 1; }
            addedEntities.Add(item);
            // Taking the entity off the removed list means that removing it and adding it again
            // reports it as added, not removed.
            removedEntities.Remove(item);
            this.IsDirty = true;
        }

        public void Clear()
        {
            foreach (var item in entities) { if (item != null) { item.IsDirtyChanged -= new EventHandler<DirtableEventArgs>(item_IsDirtyChanged); } }
            this.removedEntities.AddRange(entities.Where(e => e != null));
            foreach (var item in entities) { addedEntities.Remove(item); }
            this.entities.Clear();
            // Resetting nextId lets DisplayIds start again at 0 for entities added afterwards.
            this.nextId = 0;
            this.IsDirty = true;
        }

        public bool Contains(T item)
        {
            return this.entities.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            this.entities.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return this.entities.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(T item)
        {
            bool retVal = this.entities.Remove(item);
            if (retVal)
            {
                item.IsDirtyChanged -= new EventHandler<DirtableEventArgs>(item_IsDirtyChanged);
                removedEntities.Add(item);
                addedEntities.Remove(item);
                this.IsDirty = true;
            }
            return retVal;
        }

        #endregion

        private void item_IsDirtyChanged(object sender, DirtableEventArgs e)
        {
            // The OR means an entity becoming clean never clears the repository flag; only an
            // entity becoming dirty sets it.
            this.IsDirty |= e.Dirtable.IsDirty;
        }

        #region IEnumerable Member

        public IEnumerator<T> GetEnumerator()
        {
            return this.entities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.entities.GetEnumerator();
        }

        #endregion

        #region IDirtable Member

        public void ClearDirty()
        {
            // Clears only the repository's own record: the flag is reset without raising
            // IsDirtyChanged, and the entities keep their own dirty flags.
            this.isDirty = false;
            addedEntities.Clear();
            removedEntities.Clear();
        }

        public bool IsDirty
        {
            get
            {
                return isDirty;
            }
            set
            {
                if (isDirty != value)
                {
                    isDirty = value;
                    OnIsDirtyChanged();
                }
            }
        }

        #endregion
    }
}

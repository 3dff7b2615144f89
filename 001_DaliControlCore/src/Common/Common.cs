/*
 * Base for the project's named model objects: each instance gets a generated Id at construction
 * and carries a name, a DisplayId used to match data and plan elements, and a dirty flag that
 * raises IsDirtyChanged when it flips. Changing Name or DisplayId sets the flag, and a repository
 * holding the object listens for that; ClearDirty resets it quietly after a save. The static
 * generation counter is copied into each new instance, so objects left over from an earlier
 * generation can be told apart.
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.Project;
using DaliControl.Core.Attributes;
using DaliControl.Core.Interfaces;
using DaliControl.Core.Collections;
using Log;

namespace DaliControl.Core.Common
{
    /// <summary>
    /// Im HauptProjekt liegt die Implementation dieser Basisklasse.
    /// Jedes andere Objekt im Haupt Projekt muß von hier abgeleitet werden.
    /// Wenn einmal etwas von einem anderem abgeleitet werden muß, dann
    /// sollte dieses Objekt ein Common Objekt als Member tragen.
    /// </summary>
    public class Common : ICommon
    {
        #region SelfId functions

        public const int MaxNameLength = 200;
        /// <summary>
        /// Read once by each new instance through the field initializer of _debugGenerationNum, so
        /// changing it affects only objects created afterwards.
        /// </summary>
        public static int CurrentDebugGenerationNum = 0;

        private string name = null;
        private string _id = null;

        #endregion

        #region ctor

        public Common()
        {
            _id = IDCreator.CreateId();
        }

        /// <summary>
        /// Copies name, Id and DisplayId, so a copy stands for the same element.
        /// </summary>
        protected Common(Common other)
        {
            name = other.name;
            _id = other._id;
            displayId = other.displayId;
        }

        #endregion

        #region Other members


        /// <summary>
        /// Name ersetzt den ToString methode durch das den Namen
        /// zurückliefert
        /// </summary>
        /// <returns>The Name or empty</returns>
        public override string ToString()
        {
            // A null or empty name falls back to object.ToString, which yields the type name.
            string toString = this.Name ?? string.Empty;
            if (toString.Length > 0)
            {
                return toString;
            }
            return base.ToString();
        }

        #endregion

        #region Dirty models

        private int displayId = -1;

        /// <summary>
        /// Starts true, so a newly created object counts as changed until ClearDirty is called.
        /// </summary>
        private bool isDirty = true;

        public event EventHandler<DirtableEventArgs> IsDirtyChanged;

        protected virtual void OnIsDirtyChanged()
        {
            if (IsDirtyChanged != null)
            {
                IsDirtyChanged(this, new DirtableEventArgs(this));
            }
        }

        #endregion

        #region ICommon Member

        public virtual bool CheckName(string name)
        {
            if (name == null) return false;

            string trimmed = name.Trim();
            // Length is counted after trimming: "  ab  " gives 2 and passes, whitespace-only text
            // gives 0 and fails, and 200 or more characters fail.
            return trimmed.Length > 0 && trimmed.Length < MaxNameLength;
        }

        public virtual string Name
        {
            get { return name; }
            set
            {
                // Assigning the same name again neither marks the object dirty nor raises an
                // event.
                if (name != value && CheckName(value))
                {
                    name = value;
                    IsDirty = true;
                }
            }
        }

        public virtual string SymbolId
        {
            get { return null; }
        }

        public virtual bool CanRename
        {
            get { return true; }
        }

        #endregion

        #region Debug Properties

        private int _debugGenerationNum = Common.CurrentDebugGenerationNum;

        /// <summary>
        /// Generation number assigned in the generator constructor
        /// Used to find out residual instances after regenerating the project
        /// </summary>
        public int DebugGenerationNum
        {
            get { return _debugGenerationNum; }
        }

        #endregion

        #region IUsedNames Member

        public virtual void GetUsedNames(IList<string> result)
        {
            result.Add(name);
        }

        #endregion

        #region IEntity Member

        public virtual string NamespaceID
        { 
            get 
            { 
                return string.Empty; 
            }
        }

        public string Id
        {
            get { return _id; }
            set
            {
                _id = value;
            }
        }

        #endregion

        #region IId Member

        /// <summary>
        /// Mit dieser eindeutigen Id kann die Korrespondenz zwischen den
        /// Daten- und Plan Elementen des jeweiligen Gebäudes hergestellt
        /// werden.
        /// </summary>
        public int DisplayId
        {
            get { return displayId; }
            set
            {
                displayId = value;
                // Marks dirty on every assignment, even when the number is unchanged; the event
                // fires only if the flag was clear before.
                IsDirty = true;
            }
        }

        #endregion

        #region IDirtable Member

        public void ClearDirty()
        {
            // Writes the field directly, so IsDirtyChanged is not raised when the flag is cleared.
            isDirty = false;
        }

        public bool IsDirty
        {
            get { return isDirty; }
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

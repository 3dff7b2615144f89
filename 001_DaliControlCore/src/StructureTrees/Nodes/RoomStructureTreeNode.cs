/*
 * Presents a room from the data as a renamable tree node. A new name is valid only if the room's
 * CheckName accepts it and, when it differs from the current name, NamingService reports it as
 * available. Re-entering the current name skips the availability lookup, so it cannot collide with
 * the room itself. Both display text and identity derive from the room object in Data.
 */
using DaliControl.Core.Names;
using DaliControl.Core.Rooms;

namespace DaliControl.Core.StructureTrees.Nodes
{
    /// <summary>
    /// Ein Knoten für einen Raum im Strukturbaum.
    /// </summary>
    public class RoomStructureTreeNode : BaseStructureTreeNode
    {
        ///// <summary>
        ///// Konstruktor.
        ///// </summary>
        ///// <param name="room">Der Raum in den Daten.</param>
        public RoomStructureTreeNode(IRoom room)
            : base(room)
        {
        }

        /// <summary>
        /// Example: for room Office, the text Office passes after CheckName, while Kitchen also
        /// needs NamingService to report it free.
        /// </summary>
        public override bool IsValidName(string s)
        {
            if (!Room.CheckName(s))
            {
                return false;
            }
            if (s != Room.Name)
            {
                return NamingService.IsNameAvailable(s, Room);
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Der Raum in den gespeicherten Daten.
        /// </summary>
        public IRoom Room
        {
            get
            {
                // This yields null for data that is not a room, and DisplayText turns that into an
                // empty string.
                return Data as IRoom;
            }
        }
        /// <summary>
        /// Der Anzeigetext.
        /// </summary>
        public override string DisplayText
        {
            get
            {
                if (Room == null)
                {
                    return string.Empty;
                }
                return Room.Name;
            }
        }

        /// <summary>
        /// Gibt zurück, ob der Name bearbeitet werden kann.
        /// </summary>
        public override bool CanEditName
        {
            get { return true; }
        }

        public override string SymbolID
        {
            get { return Room.SymbolId; }
        }

        public override object IdentifyingData
        {
            get { return Data; }
        }
    }
}

/*
 * Wraps a floor from the data as a tree node that shows its name, lets the user rename it and
 * checks a proposed name. IsValidName first applies the floor's own CheckName rule. A name that
 * passes and differs from the current one must also be reported free by NamingService. The
 * unchanged name is accepted without that lookup, so confirming an edit with the same text never
 * clashes with the floor itself.
 */
using DaliControl.Core.Floors;
using DaliControl.Core.Names;

namespace DaliControl.Core.StructureTrees.Nodes
{
    /// <summary>
    /// Knoten für eine Etage.
    /// </summary>
    public class FloorStructureTreeNode : BaseStructureTreeNode
    {
        ///// <summary>
        ///// Konstruktor.
        ///// </summary>
        ///// <param name="floor">Die Etage in den Daten.</param>
        public FloorStructureTreeNode(IFloor floor): base(floor)
        {
        }

        public override bool IsValidName(string s)
        {
            if(!Floor.CheckName(s))
            {
                return false;
            }
            if(s != Floor.Name)
            {
                return NamingService.IsNameAvailable(s, Floor);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Die Etage in den Daten.
        /// </summary>
        public IFloor Floor
        {
            get
            {
                // The as cast yields null when Data holds something other than an IFloor, and
                // DisplayText turns that case into an empty string.
                return Data as IFloor;
            }
        }

        /// <summary>
        /// Der Anzeigetext.
        /// </summary>
        public override string DisplayText
        {
            get
            {
                if (Floor == null)
                {
                    return string.Empty;
                }
                return Floor.Name;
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
            get { return Floor.SymbolId; }
        }

        public override object IdentifyingData
        {
            // The floor object itself identifies the node, so two nodes for the same floor are
            // treated as the same.
            get { return Data; }
        }
    }
}

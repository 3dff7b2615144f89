/*
 * The root node of every structure tree: the building, renamable under the naming rules.
 */
using DaliControl.Core.Buildings;
using DaliControl.Core.Names;

namespace DaliControl.Core.StructureTrees.Nodes
{
    /// <summary>
    /// Tree node for the building itself. Unlike the read-only nodes, its name can always be
    /// edited, and NamingService decides whether a new name is free.
    /// </summary>
    public class BuildingStructureTreeNode : BaseStructureTreeNode
    {
        public BuildingStructureTreeNode(IBuilding building)
            : base(building)
        {
        }

        public IBuilding Building
        {
            get { return Data as IBuilding; }
        }

        public override bool IsValidName(string s)
        {
            // A name passes only if the building's own CheckName accepts it and it is either the
            // current name or free in NamingService. Because of the second check, confirming the
            // unchanged name is not rejected as taken by the building itself.
            return Building.CheckName(s) && (s == Building.Name || NamingService.IsNameAvailable(s, Building));
        }

        public override string DisplayText
        {
            // Building is read with "as", so it is null when Data is not an IBuilding; only this
            // member guards that case, showing empty text.
            get { return Building == null ? string.Empty : Building.Name; }
        }

        public override bool CanEditName
        {
            get { return true; }
        }

        public override string SymbolID
        {
            get { return Building.SymbolId; }
        }
    }
}

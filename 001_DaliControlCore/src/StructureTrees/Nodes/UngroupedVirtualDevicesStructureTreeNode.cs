/*
 * Represents a container node for virtual devices that belong to no group. It has no data object
 * of its own, since the base receives null. Instead it keeps its display text, sort text and
 * symbol in fields set by the constructors. The sort text defaults to the display text, and a null
 * symbol falls back to DEFAULT_VIRTUAL_GROUP. The node cannot be renamed, and its identity is its
 * sort text, so two such nodes with the same sort text count as the same node.
 */
namespace DaliControl.Core.StructureTrees.Nodes
{
    /// <summary>
    /// Ein Knoten für alle ungruppierten virtuellen Geräte.
    /// </summary>
    public class UngroupedVirtualDevicesStructureTreeNode : BaseStructureTreeNode
    {
        /// <summary>
        /// This is the symbol used when no symbol, or null, is passed to a constructor.
        /// </summary>
        private const string defaultSymbolID = "DEFAULT_VIRTUAL_GROUP";

        private string displayText;
        private string sortText;
        private string symbolID;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="displayText">Der anzuzeigende Text.</param>
        public UngroupedVirtualDevicesStructureTreeNode(string displayText)
            : base(null)
        {
            this.displayText = displayText;
            // Without a separate sort text, the node sorts by its display text.
            this.sortText = displayText;
            this.symbolID = defaultSymbolID;
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="displayText">Der anzuzeigende Text.</param>
        /// <param name="symbolID">Der Namensbezeichner vom Symbol.</param>
        public UngroupedVirtualDevicesStructureTreeNode(string displayText, string symbolID)
            : base(null)
        {
            this.displayText = displayText;
            this.sortText = displayText;
            // The ?? operator keeps the default symbol when the caller passes null.
            this.symbolID = symbolID ?? defaultSymbolID;
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="displayText">Der anzuzeigende Text.</param>
        /// <param name="symbolID">Der Namensbezeichner vom Symbol.</param>
        /// <param name="sortText">Der Sortiertext.</param>
        public UngroupedVirtualDevicesStructureTreeNode(string displayText, string symbolID, string sortText)
            : base(null)
        {
            this.displayText = displayText;
            // Here the sort text may differ from the display text, which also changes
            // IdentifyingData.
            this.sortText = sortText;
            this.symbolID = symbolID ?? defaultSymbolID;
        }

        /// <summary>
        /// Prüft, ob die angegebene Bezeichnung gültig ist.
        /// </summary>
        /// <param name="s">Der neue Name.</param>
        /// <returns>true gibt an, dass der Name gültig ist. Ansonsten false.</returns>
        public override bool IsValidName(string s)
        {
            // This always returns false, matching CanEditName, so every rename attempt is
            // rejected.
            return false;
        }
        /// <summary>
        /// Gibt den anzuzeigenden Text zurück.
        /// </summary>
        public override string DisplayText
        {
            get { return displayText; }
        }

        /// <summary>
        /// Gibt den Sortiertext zurück.
        /// </summary>
        public override string SortText
        {
            get { return sortText; }
        }

        /// <summary>
        /// Gibt zurück, ob der Name bearbeitet werden kann.
        /// </summary>
        public override bool CanEditName
        {
            get { return false; }
        }

        public override string SymbolID
        {
            get { return symbolID; }
        }

        /// <summary>
        /// Die Daten.
        /// </summary>
        public new object Data
        {
            // Reads and writes pass straight through to the base Data. Because the property is
            // redeclared with new, which member is used depends on the static type of the
            // reference.
            get { return base.Data; }
            set { base.Data = value; }
        }

        public override object IdentifyingData
        {
            // The sort text, not the display text, identifies the node. Example: ("Ungrouped",
            // null, "zz") and ("Other", null, "zz") share the identity "zz".
            get { return sortText; }
        }
    }
}

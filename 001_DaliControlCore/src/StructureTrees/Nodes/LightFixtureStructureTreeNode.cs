/*
 * Presents a light fixture from the data as a renamable tree node. A proposed name must pass the
 * fixture's CheckName rule. If it differs from the current name, NamingService must also report it
 * as available for this fixture, while the current name is accepted as it is. The display text
 * falls back to an empty string when Data is not a fixture.
 */
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Names;

namespace DaliControl.Core.StructureTrees.Nodes
{
    /// <summary>
    /// Ein Knoten für eine Leuchte.
    /// </summary>
    public class LightFixtureStructureTreeNode : BaseStructureTreeNode
    {
        ///// <summary>
        ///// Konstruktor.
        ///// </summary>
        ///// <param name="fixture">Die Leuchte in der Datenbank.</param>
        public LightFixtureStructureTreeNode(ILightFixture fixture)
            : base(fixture)
        {
        }
        /// <summary>
        /// Example: with current name L1, the text L1 returns true once CheckName accepts it, while
        /// L2 is valid only if NamingService also reports it free.
        /// </summary>
        public override bool IsValidName(string s)
        {
            if (!LightFixture.CheckName(s))
            {
                return false;
            }
            if (s != LightFixture.Name)
            {
                return NamingService.IsNameAvailable(s, LightFixture);
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Gibt die Leuchte in der Datenbank zurück.
        /// </summary>
        public ILightFixture LightFixture
        {
            get
            {
                return Data as ILightFixture;
            }
        }
        /// <summary>
        /// Gibt den anzuzeigenden Text zurück.
        /// </summary>
        public override string DisplayText
        {
            get
            {
                if(LightFixture == null)
                {
                    return string.Empty;
                }
                return LightFixture.Name;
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
            get { return LightFixture.SymbolId; }
        }

        public override object IdentifyingData
        {
            // The fixture object itself serves as the identity of this node.
            get { return Data; }
        }
    }
}

/*
 * Shows a group beneath a function-template node and gives it an identity made of both the group
 * and that parent template. IdentifyingData pairs the group with the parent's FunctionStub, so the
 * same group under two different templates yields two different identities, while two nodes for
 * the same pair compare equal. The node must therefore already sit under a
 * FunctionStubStructureTreeNode before IdentifyingData is read. Renaming is allowed only where the
 * group permits it, and IsValidName performs no check.
 */
using DaliControl.Core.Functions;
using DaliControl.Core.Groups;

namespace DaliControl.Core.StructureTrees.Nodes
{
    /// <summary>
    /// Ein Knoten für eine Gruppe in einem Funktionsknoten.
    /// </summary>
    public class FunctionTreeGroupStructureTreeNode : BaseStructureTreeNode
    {
        ///// <summary>
        ///// Konstruktor.
        ///// </summary>
        ///// <param name="groupCommon">Die Gruppe in den Daten.</param>
        public FunctionTreeGroupStructureTreeNode(IGroupCommon groupCommon) : base(groupCommon)
        {
        }

        public override bool IsValidName(string s)
        {
            return true;
        }

        /// <summary>
        /// Die Gruppe in den Daten.
        /// </summary>
        public IGroupCommon GroupCommon
        {
            get
            {
                return Data as IGroupCommon;
            }
        }
        /// <summary>
        /// Der anzuzeigende Text.
        /// </summary>
        public override string DisplayText
        {
            get
            {
                return GroupCommon.Name;
            }
        }

        public override string SortText
        {
            get { return GroupCommon.SortText; }
        }

        /// <summary>
        /// Gibt zurück, ob der Name bearbeitet werden kann.
        /// </summary>
        public override bool CanEditName
        {
            get { return GroupCommon.CanRename; }
        }

        public override string SymbolID
        {
            get { return GroupCommon.GroupTemplateCommon.SymbolId; }
        }

        public override string HelpContext
        {
            get
            {
                // Only groups that are IGroup carry a help id through their template; any other
                // IGroupCommon yields null, meaning no help context.
                var group = GroupCommon as IGroup;
                if(group != null)
                {
                    return group.GroupTemplate.GroupHelpId;
                }
                else
                {
                    return null;
                }
            }
        }

        public override object IdentifyingData
        {
            get
            {
                // The cast requires the parent to be a FunctionStubStructureTreeNode. A new helper
                // is built on every read, so callers must compare identities with Equals and not
                // by reference.
                return new IdentifyingDataHelper(GroupCommon, ((FunctionStubStructureTreeNode) Parent).FunctionStub);
            }
        }

        /// <summary>
        /// This value object combines group and template for equality; both parts are compared by
        /// reference, since == on interface-typed fields is reference equality.
        /// </summary>
        private class IdentifyingDataHelper
        {
            private IGroupCommon _groupCommon;
            private IFunctionStub _functionStub;

            public IdentifyingDataHelper(IGroupCommon groupCommon, IFunctionStub functionStub)
            {
                _groupCommon = groupCommon;
                _functionStub = functionStub;
            }

            public override bool Equals(object obj)
            {
                if(!(obj is IdentifyingDataHelper))
                {
                    return false;
                }
                var o = (IdentifyingDataHelper) obj;
                return _groupCommon == o._groupCommon && _functionStub == o._functionStub;
            }

            public override int GetHashCode()
            {
                // XOR of both hash codes gives equal pairs equal hashes, and the result does not
                // depend on which part is combined first.
                return _groupCommon.GetHashCode() ^ _functionStub.GetHashCode();
            }
        }
    }
}

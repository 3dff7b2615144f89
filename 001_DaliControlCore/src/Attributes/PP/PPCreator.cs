/*
 * Turns a presentation definition into a tree of PPTabGroup, PPTabPage, PPGroup and PPItem nodes
 * for an attributed object, then keeps the Enabled and Visible flags of that tree current.
 * Building works top-down from the first tab group. It records every node by id and collects fixup
 * actions that resolve id references only once the whole tree exists. Attributes that no
 * definition item refers to then get their own page and group. UpdateVisibilityAndEnabledness
 * evaluates conditions bottom-up, ANDs each node's flags with its parent's top-down, and queues
 * undoable commands that reset newly hidden items to their defaults, repeating until no new
 * command is queued.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.ParameterConditions;
using XmlLibraryMappingFunctions.interfaces;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Attributes.PP
{
    /// <summary>
    /// Instances exist only inside the static entry points, so each build or rebuild starts with
    /// its own empty id lookup.
    /// </summary>
    public sealed class PPCreator
    {
        /// <summary>
        /// Holds every node created by this creator, keyed by id; fixups resolve references here.
        /// Registration uses the indexer, so a later node with the same id replaces the earlier
        /// entry.
        /// </summary>
        private readonly Dictionary<string, PPBase> _idToPPBase = new Dictionary<string, PPBase>();

        private PPCreator() { }

        /// <summary>
        /// Builds the whole tree and stores it in attributed.RootPP, replacing any tree that was
        /// there before.
        /// </summary>
        public static void CreatePPHierarchy(IAttributed attributed, IParameterPresentationDef ppd)
        {
            PPCreator creator = new PPCreator();

            creator.Create(attributed, ppd);
        }

        /// <summary>
        /// Replaces only the items of an existing group, one per attribute in list order; the rest
        /// of the tree is left as it is.
        /// </summary>
        public static void UpdateDynamicScenePPGroup(IAttributed attributed, List<IAttribute> attributes, PPGroup ppGroup)
        {
            PPCreator creator = new PPCreator();
            creator.UpdateDynamicScenePPItems(attributed, attributes, ppGroup);
        }

        /// <summary>
        /// Shared by all objects. It is above zero while hidden-item commands are being queued, and
        /// any call to UpdateVisibilityAndEnabledness made during that time returns at once,
        /// without updating flags or raising the event.
        /// </summary>
        private static int updatingVisibilityAndEnablednessLock = 0; // Locking counter

        /// <summary>
        /// Without command creation, one pass evaluates and finalizes the flags, then copies
        /// Visible into PrevVisible so that only later changes count as new hides. With it, passes
        /// repeat while the last one queued a command, because the queued resets may change what
        /// other conditions see. Each pass copies Visible into PrevVisible, so a pass that hides
        /// nothing new ends the loop. Example: A hides in pass 1 and gets a reset, that hides B in
        /// pass 2, and pass 3 queues nothing and stops.
        /// </summary>
        public static void UpdateVisibilityAndEnabledness(IAttributed attributed, bool createSetAttributeValueCommandsForHiddenItems)
        {
            if (updatingVisibilityAndEnablednessLock > 0)
                return;

            if (attributed?.RootPP == null)
                return;

            bool createdSetAttributeValueCommands;
            do
            {
                // Conditions must run before finalizing, since finalizing ANDs the evaluated flags
                // with those of the parents.
                UpdateConditions(attributed);
                FinalizeEnabledVisibleForPPTabGroup(attributed.RootPP);

                if (createSetAttributeValueCommandsForHiddenItems)
                {
                    updatingVisibilityAndEnablednessLock++;
                    try
                    {
                        createdSetAttributeValueCommands = CreateSetAttributeValueCommandsForHiddenItems(attributed, attributed.RootPP);
                    }
                    finally
                    {
                        updatingVisibilityAndEnablednessLock--;
                    }
                }
                else
                {
                    FixPrevVisible(attributed.RootPP);
                    break;
                }
            }
            while (createdSetAttributeValueCommands);

            // Raised once per outer call, with a null sender, after the last pass has settled the
            // flags and PrevVisible.
            if (EnabledVisibleFinalized != null)
                EnabledVisibleFinalized(null, EventArgs.Empty);
        }

        /// <summary>
        /// Static, so a subscriber hears about every object updated through this class, not one
        /// particular tree.
        /// </summary>
        public static event EventHandler EnabledVisibleFinalized;

        /// <summary>
        /// Fixups run only after every node is in _idToPPBase, including the extra page. This lets
        /// RelativeTo and DefaultPage name nodes created later in the walk, and ids that match no
        /// node resolve to null.
        /// </summary>
        private void Create(IAttributed attributed, IParameterPresentationDef parameterPresentationDef)
        {
            _idToPPBase.Clear();

            List<Action> fixups = new List<Action>();

            HashSet<IAttribute> mappedAttributes = new HashSet<IAttribute>();
            // Only the first tab group of the definition is used. When the definition is null or
            // has no tab groups, the tab group gets a generated id and no pages, and every
            // attribute ends up unmapped.
            PPTabGroup ppTabGroup = CreatePPTabGroup(attributed, parameterPresentationDef?.ParameterTabGroups.FirstOrDefault(), mappedAttributes, fixups);

            // Put unmapped parameters on an extra tab page at the end of the first tab group

            HashSet<IAttribute> unmappedAttributes = new HashSet<IAttribute>(attributed.GetAttributes());
            // All attributes of the object minus those any definition item referred to; e.g. 10
            // attributes with 7 mapped leave 3 for the extra page.
            unmappedAttributes.ExceptWith(mappedAttributes);
            if (unmappedAttributes.Count > 0)
            {
                // A null definition gives a generated id, the resource caption and a null
                // Condition, so condition evaluation leaves this page's own flags as they are.
                PPTabPage ppTabPage = CreatePPTabPage(attributed, null, mappedAttributes, fixups);
                ppTabGroup.TabPages.Add(ppTabPage);
                // A single group on the extra page holds all unmapped attributes, stacked
                // downward.
                PPGroup ppGroup = CreatePPGroup(attributed, null, mappedAttributes, fixups);
                ppTabPage.Groups.Add(ppGroup);
                foreach (IAttribute attribute in unmappedAttributes)
                {
                    // Each item gets a generated id, no conditions, no editor and no RelativeTo.
                    PPItem ppItem = CreatePPItem(attributed, attribute, mappedAttributes, fixups);
                    ppGroup.Items.Add(ppItem);
                }
            }

            foreach (Action fixup in fixups)
                fixup();

            // Assigned last, so RootPP receives the tree only after all references have been
            // resolved.
            attributed.RootPP = ppTabGroup;
        }

        /// <summary>
        /// Without a definition, the tab group gets a generated id, no condition, direction Right
        /// and zero sizes, and no fixup is queued.
        /// </summary>
        private PPTabGroup CreatePPTabGroup(IAttributed attributed, IParameterTabGroup parameterTabGroup, HashSet<IAttribute> mappedAttributes, List<Action> fixups)
        {
            PPTabGroup ppTabGroup = new PPTabGroup
            {
                Id = parameterTabGroup != null ? parameterTabGroup.Id : Guid.NewGuid().ToString("N"),
                Condition = parameterTabGroup != null ? CreateParameterDefCondition(parameterTabGroup.Condition) : null,
                DefaultPage = null,
                LayoutInfo = new PPLayoutInfo
                {
                    RelativeTo = null,
                    RelativeToDirection = parameterTabGroup != null ? ToDirection(parameterTabGroup.Direction) : RelativeToDirection.Right,
                    MinimumSize = parameterTabGroup != null ? ToSize(parameterTabGroup.MinimumSize) : new PPSize(0, 0),
                    MaximumSize = parameterTabGroup != null ? ToSize(parameterTabGroup.MaximumSize) : new PPSize(0, 0)
                },
            };
            _idToPPBase[ppTabGroup.Id] = ppTabGroup;

            if (parameterTabGroup != null)
            {
                fixups.Add(
                    delegate
                    {
                        // When no default page is named, DefaultPage falls back to the first page
                        // listed in the definition. The 'as' cast gives null when the id belongs
                        // to a node that is not a tab page.
                        ppTabGroup.LayoutInfo.RelativeTo = GetPPBaseForId(parameterTabGroup.RelativeTo);
                        ppTabGroup.DefaultPage = GetPPBaseForId(string.IsNullOrEmpty(parameterTabGroup.DefaultPage) ? parameterTabGroup.ParameterTabPage.Select(tabPage => tabPage.Id).FirstOrDefault() : parameterTabGroup.DefaultPage) as PPTabPage;
                    });

                foreach (IParameterTabPage parameterTabPage in parameterTabGroup.ParameterTabPage)
                    ppTabGroup.TabPages.Add(CreatePPTabPage(attributed, parameterTabPage, mappedAttributes, fixups));
            }

            return ppTabGroup;
        }

        /// <summary>
        /// With a null definition this yields the empty extra page for unmapped parameters, and
        /// Create adds its group afterwards.
        /// </summary>
        private PPTabPage CreatePPTabPage(IAttributed attributed, IParameterTabPage parameterTabPage, HashSet<IAttribute> mappedAttributes, List<Action> fixups)
        {
            PPTabPage ppTabPage = new PPTabPage
            {
                Id = parameterTabPage != null ? parameterTabPage.Id : Guid.NewGuid().ToString("N"),
                Text = parameterTabPage != null ? parameterTabPage.Name : Resources.Attributes.PPCreator.UnmappedParamsTabPage,
                Condition = parameterTabPage != null ? CreateParameterDefCondition(parameterTabPage.Condition) : null,
            };
            _idToPPBase[ppTabPage.Id] = ppTabPage;

            if (parameterTabPage != null)
            {
                foreach (IParameterGroup parameterGroup in parameterTabPage.ParameterGroups)
                    ppTabPage.Groups.Add(CreatePPGroup(attributed, parameterGroup, mappedAttributes, fixups));
            }

            return ppTabPage;
        }

        /// <summary>
        /// A null definition gives the group for unmapped parameters: direction Bottom, zero sizes,
        /// a resource caption and a null ParameterGroup.
        /// </summary>
        private PPGroup CreatePPGroup(IAttributed attributed, IParameterGroup parameterGroup, HashSet<IAttribute> mappedAttributes, List<Action> fixups)
        {
            PPGroup ppGroup = new PPGroup
            {
                Id = parameterGroup != null ? parameterGroup.Id : Guid.NewGuid().ToString("N"),
                Condition = parameterGroup != null ? CreateParameterDefCondition(parameterGroup.Condition) : null,
                Text = parameterGroup != null ? parameterGroup.Name : Resources.Attributes.PPCreator.UnnamedGroup,
                LayoutInfo = new PPLayoutInfo
                {
                    RelativeTo = null,
                    RelativeToDirection = parameterGroup != null ? ToDirection(parameterGroup.Direction) : RelativeToDirection.Bottom,
                    MinimumSize = parameterGroup != null ? ToSize(parameterGroup.MinimumSize) : new PPSize(0, 0),
                    MaximumSize = parameterGroup != null ? ToSize(parameterGroup.MaximumSize) : new PPSize(0, 0)
                },
                ParameterGroup = parameterGroup
            };
            _idToPPBase[ppGroup.Id] = ppGroup;

            if (parameterGroup != null)
            {
                fixups.Add(
                    delegate
                    {
                        ppGroup.LayoutInfo.RelativeTo = GetPPBaseForId(parameterGroup.RelativeTo);
                    });

                foreach (IParameterItem parameterItem in parameterGroup.ParItems)
                    ppGroup.Items.Add(CreatePPItem(attributed, parameterItem, mappedAttributes, fixups));
            }

            return ppGroup;
        }

        private PPItem CreatePPItem(IAttributed attributed, IParameterItem parameterItem, HashSet<IAttribute> mappedAttributes, List<Action> fixups)
        {
            // Finds the object's attribute whose parameter template is the item's
            // FunctionParameter.
            IAttribute attribute = attributed.GetAttributes().GetAttributeByParameterTemplate(parameterItem.FunctionParameter);

            // The item keeps the definition's id, editor and property pairs; ToDictionary throws
            // if two properties share a key. A missing condition list becomes a single
            // DefaultParameterCondition rather than null, so these items always take part in
            // condition evaluation.
            PPItem ppItem = new PPItem
            {
                Id = parameterItem.Id,
                Conditions = CreateParameterConditions(parameterItem.FunctionParameter.ParameterCondition),
                LayoutInfo = new PPLayoutInfo
                {
                    RelativeTo = null,
                    RelativeToDirection = ToDirection(parameterItem.Direction),
                    MinimumSize = new PPSize(0, 0),
                    MaximumSize = new PPSize(0, 0)
                },
                Editor = parameterItem.Editor,
                Attribute = attribute,
                AuxProperties = parameterItem.Property.ToDictionary(x => x.Key, x => x.Value),
                HelpContext = GetHelpContext(attributed)
            };
            _idToPPBase[ppItem.Id] = ppItem;

            // RelativeTo may name a node built later, so it is resolved in the fixup pass.
            fixups.Add(
                () =>
                {
                    ppItem.LayoutInfo.RelativeTo = GetPPBaseForId(parameterItem.RelativeTo);
                });

            // Marks the attribute as mapped, so Create leaves it off the extra page.
            mappedAttributes.Add(attribute);

            return ppItem;
        }

        /// <summary>
        /// Overload for unmapped attributes: no editor name is set.
        /// </summary>
        private PPItem CreatePPItem(IAttributed attributed, IAttribute attribute, HashSet<IAttribute> mappedAttributes, List<Action> fixups)
        {
            return CreatePPItem(attributed, attribute, mappedAttributes, fixups, null);
        }

        /// <summary>
        /// Builds an item straight from an attribute: a generated id, direction Bottom, empty
        /// AuxProperties, and Conditions null. Its own flags are therefore never evaluated, and
        /// only its parents' flags reach it when finalizing. No fixup is needed because there is no
        /// RelativeTo to resolve.
        /// </summary>
        private PPItem CreatePPItem(IAttributed attributed, IAttribute attribute, HashSet<IAttribute> mappedAttributes, List<Action> fixups, string editor)
        {
            PPItem ppItem = new PPItem
            {
                Id = Guid.NewGuid().ToString("N"),
                Conditions = null,
                LayoutInfo = new PPLayoutInfo
                {
                    RelativeTo = null,
                    RelativeToDirection = RelativeToDirection.Bottom,
                    MinimumSize = new PPSize(0, 0),
                    MaximumSize = new PPSize(0, 0)
                },
                Editor = editor,
                Attribute = attribute,
                AuxProperties = new Dictionary<string, string>(),
                HelpContext = GetHelpContext(attributed)
            };
            _idToPPBase[ppItem.Id] = ppItem;

            mappedAttributes.Add(attribute);

            return ppItem;
        }

        /// <summary>
        /// Appends '.htm' when it is missing, e.g. 'intro' becomes 'intro.htm'. A value that
        /// already ends in '.htm' is kept, and null or empty is returned unchanged.
        /// </summary>
        private string GetHelpContext(IAttributed attributed)
        {
            string helpContext = attributed.HelpContext;
            if (!string.IsNullOrEmpty(helpContext))
            {
                if (!helpContext.EndsWith(".htm"))
                    helpContext += ".htm";
            }
            return helpContext;
        }

        /// <summary>
        /// A missing reference becomes a DefaultParameterDefCondition. Otherwise the class named by
        /// the reference is created and cast with 'as' to the condition interface.
        /// </summary>
        private IParameterDefCondition CreateParameterDefCondition(IClassReference classReference)
        {
            if (classReference == null)
                return new DefaultParameterDefCondition();

            return Expressions.ClassReferenceCreator.CreateClass(classReference) as IParameterDefCondition;
        }

        /// <summary>
        /// A null array gives a single DefaultParameterCondition; otherwise there is one condition
        /// per reference, in the same order.
        /// </summary>
        private IParameterCondition[] CreateParameterConditions(IClassReference[] classReferences)
        {
            if (classReferences == null)
                return new IParameterCondition[] { new DefaultParameterCondition() };

            return classReferences.Select(classReference => Expressions.ClassReferenceCreator.CreateClass(classReference) as IParameterCondition).ToArray();
        }

        /// <summary>
        /// Matches only the exact lowercase words bottom, left, right and top. Anything else,
        /// including null or 'Bottom', throws, so one bad direction in the definition stops the
        /// whole build.
        /// </summary>
        private static RelativeToDirection ToDirection(string sDirection)
        {
            if (sDirection == "bottom")
                return RelativeToDirection.Bottom;
            else if (sDirection == "left")
                return RelativeToDirection.Left;
            else if (sDirection == "right")
                return RelativeToDirection.Right;
            else if (sDirection == "top")
                return RelativeToDirection.Top;

            throw new Exception("unknown direction type");
        }

        /// <summary>
        /// Expects 'width height' separated by a single space: '120 80' gives 120 x 80. '120', ''
        /// or '120  80' (two spaces, three parts) give 0 x 0. Parts that are not integers make
        /// int.Parse throw.
        /// </summary>
        private static PPSize ToSize(string sSize)
        {
            var parts = sSize.Split(' ');
            if (parts.Length == 2)
                return new PPSize(int.Parse(parts[0]), int.Parse(parts[1]));

            return new PPSize(0, 0);
        }

        /// <summary>
        /// Null or empty ids mean no reference. Unknown ids also give null instead of throwing.
        /// </summary>
        private PPBase GetPPBaseForId(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;
            PPBase ppBase;
            if (_idToPPBase.TryGetValue(id, out ppBase))
                return ppBase;
            return null;
        }

        /// <summary>
        /// Items get generated ids and the editor name 'IntegerTrackbar4'. The ids land only in
        /// this throwaway creator's lookup, so the tree built by Create cannot resolve them.
        /// </summary>
        private void UpdateDynamicScenePPItems(IAttributed attributed, List<IAttribute> attributes, PPGroup ppGroup)
        {
            ppGroup.Items.Clear();

            HashSet<IAttribute> mappedAttributes = new HashSet<IAttribute>();
            List<Action> fixups = new List<Action>();

            foreach (IAttribute attribute in attributes)
            {
                ppGroup.Items.Add(CreatePPItem(attributed, attribute, mappedAttributes, fixups, "IntegerTrackbar4"));
            }
        }

        /// <summary>
        /// Does nothing when there is no object or no tree yet.
        /// </summary>
        private static void UpdateConditions(IAttributed attributed)
        {
            if (attributed == null)
                return;

            PPTabGroup ppTabGroup = attributed.RootPP;
            if (ppTabGroup == null)
                return;

            UpdateConditionsForPPTabGroup(attributed, ppTabGroup);
        }

        /// <summary>
        /// Children are evaluated before the node's own condition, because that condition receives
        /// a view counting the children's Enabled and Visible flags. The tab group keeps its flags
        /// when it has no condition; a page, group or item without one is reset to enabled and
        /// visible, because finalizing ANDs its parent's flags into it.
        /// </summary>
        private static void UpdateConditionsForPPTabGroup(IAttributed attributed, PPTabGroup ppTabGroup)
        {
            foreach (PPTabPage ppTabPage in ppTabGroup.TabPages)
                UpdateConditionsForPPTabPage(attributed, ppTabPage, ppTabGroup);

            if (ppTabGroup.Condition == null)
                return;

            ppTabGroup.Enabled = ppTabGroup.Condition.IsEnabled(attributed, ppTabGroup.GetIParameterPresentationBaseItem());
            ppTabGroup.Visible = ppTabGroup.Condition.IsVisible(attributed, ppTabGroup.GetIParameterPresentationBaseItem());
        }

        /// <summary>
        /// Same order as for the tab group: groups first, so the page's condition counts their
        /// fresh flags.
        /// </summary>
        private static void UpdateConditionsForPPTabPage(IAttributed attributed, PPTabPage ppTabPage, PPTabGroup parentPPTabGroup)
        {
            foreach (PPGroup ppGroup in ppTabPage.Groups)
                UpdateConditionsForPPGroup(attributed, ppGroup, ppTabPage);

            if (ppTabPage.Condition == null)
            {
                ppTabPage.Enabled = true;
                ppTabPage.Visible = true;
                return;
            }

            ppTabPage.Enabled = ppTabPage.Condition.IsEnabled(attributed, ppTabPage.GetIParameterPresentationBaseItem());
            ppTabPage.Visible = ppTabPage.Condition.IsVisible(attributed, ppTabPage.GetIParameterPresentationBaseItem());
        }

        /// <summary>
        /// Items first, so the group's condition counts their fresh flags.
        /// </summary>
        private static void UpdateConditionsForPPGroup(IAttributed attributed, PPGroup ppGroup, PPTabPage parentPPTabPage)
        {
            foreach (PPItem ppItem in ppGroup.Items)
                UpdateConditionsForPPItem(attributed, ppItem, ppGroup);

            if (ppGroup.Condition == null)
            {
                ppGroup.Enabled = true;
                ppGroup.Visible = true;
                return;
            }

            ppGroup.Enabled = ppGroup.Condition.IsEnabled(attributed, ppGroup.GetIParameterPresentationBaseItem());
            ppGroup.Visible = ppGroup.Condition.IsVisible(attributed, ppGroup.GetIParameterPresentationBaseItem());
        }

        /// <summary>
        /// An item is enabled or visible only if all its conditions say so. &amp;&amp; stops
        /// calling conditions once one returns false, and an empty array yields true. Unlike
        /// container conditions, these receive the item's attribute instead of a child-count view.
        /// </summary>
        private static void UpdateConditionsForPPItem(IAttributed attributed, PPItem ppItem, PPGroup parentPPGroup)
        {
            if (ppItem.Conditions == null)
            {
                ppItem.Enabled = true;
                ppItem.Visible = true;
                return;
            }

            ppItem.Enabled = ppItem.Conditions.Aggregate(true, (accu, condition) => accu && condition.IsEnabled(attributed, ppItem.Attribute));
            ppItem.Visible = ppItem.Conditions.Aggregate(true, (accu, condition) => accu && condition.IsVisible(attributed, ppItem.Attribute));
        }

        /// <summary>
        /// Top-down pass: each node's flag becomes its own value AND its parent's, so one hidden
        /// tab page hides all its groups and items. The tab group's own flags are not changed here.
        /// </summary>
        private static void FinalizeEnabledVisibleForPPTabGroup(PPTabGroup ppTabGroup)
        {
            foreach (PPTabPage ppTabPage in ppTabGroup.TabPages)
                FinalizeEnabledVisibleForPPTabPage(ppTabPage, ppTabGroup);
        }

        private static void FinalizeEnabledVisibleForPPTabPage(PPTabPage ppTabPage, PPTabGroup parentPPTabGroup)
        {
            ppTabPage.Enabled = ppTabPage.Enabled && parentPPTabGroup.Enabled;
            ppTabPage.Visible = ppTabPage.Visible && parentPPTabGroup.Visible;

            foreach (PPGroup ppGroup in ppTabPage.Groups)
                FinalizeEnabledVisibleForPPGroup(ppGroup, ppTabPage);
        }

        private static void FinalizeEnabledVisibleForPPGroup(PPGroup ppGroup, PPTabPage parentPPTabPage)
        {
            ppGroup.Enabled = ppGroup.Enabled && parentPPTabPage.Enabled;
            ppGroup.Visible = ppGroup.Visible && parentPPTabPage.Visible;

            foreach (PPItem ppItem in ppGroup.Items)
                FinalizeEnabledVisibleForPPItem(ppItem, ppGroup);
        }

        private static void FinalizeEnabledVisibleForPPItem(PPItem ppItem, PPGroup parentPPGroup)
        {
            ppItem.Enabled = ppItem.Enabled && parentPPGroup.Enabled;
            ppItem.Visible = ppItem.Visible && parentPPGroup.Visible;
        }

        /// <summary>
        /// Uses |= rather than ||, so every item is visited and gets its PrevVisible updated even
        /// after a command has already been queued.
        /// </summary>
        private static bool CreateSetAttributeValueCommandsForHiddenItems(IAttributed attributed, PPTabGroup ppTabGroup)
        {
            bool createdSetAttributeValueCommands = false;
            foreach (PPTabPage ppTabPage in ppTabGroup.TabPages)
                createdSetAttributeValueCommands |= CreateSetAttributeValueCommandsForHiddenItemsForPPTabPage(attributed, ppTabPage);
            return createdSetAttributeValueCommands;
        }

        private static bool CreateSetAttributeValueCommandsForHiddenItemsForPPTabPage(IAttributed attributed, PPTabPage ppTabPage)
        {
            bool createdSetAttributeValueCommands = false;
            foreach (PPGroup ppGroup in ppTabPage.Groups)
                createdSetAttributeValueCommands |= CreateSetAttributeValueCommandsForHiddenItemsForPPGroup(attributed, ppGroup);
            return createdSetAttributeValueCommands;
        }

        private static bool CreateSetAttributeValueCommandsForHiddenItemsForPPGroup(IAttributed attributed, PPGroup ppGroup)
        {
            bool createdSetAttributeValueCommands = false;
            foreach (PPItem ppItem in ppGroup.Items)
                createdSetAttributeValueCommands |= CreateSetAttributeValueCommandsForHiddenItemsForPPItem(attributed, ppItem);
            return createdSetAttributeValueCommands;
        }

        /// <summary>
        /// Queues a reset to the attribute's default only on a visible-to-hidden change, that is
        /// Visible false while PrevVisible is true. Items that stay hidden or stay visible queue
        /// nothing. PrevVisible is updated in every case, so the same change never queues twice.
        /// </summary>
        private static bool CreateSetAttributeValueCommandsForHiddenItemsForPPItem(IAttributed attributed, PPItem ppItem)
        {
            bool createdSetAttributeValueCommand = false;
            if (!ppItem.Visible && ppItem.PrevVisible)
            {
                CommandManager.Instance.Add(
                    new Commands.SetAttributeValueCommand
                    {
                        Attribute = ppItem.Attribute,
                        Subject = attributed,
                        Value = ppItem.Attribute.GetDefaultValue(attributed)
                    });
                createdSetAttributeValueCommand = true;
            }
            ppItem.PrevVisible = ppItem.Visible;
            return createdSetAttributeValueCommand;
        }

        /// <summary>
        /// Copies Visible into PrevVisible for every item without queuing commands, so hides seen
        /// in this pass are not treated as new by a later call.
        /// </summary>
        private static void FixPrevVisible(PPTabGroup ppTabGroup)
        {
            foreach (PPTabPage ppTabPage in ppTabGroup.TabPages)
                FixPrevVisible(ppTabPage);
        }

        private static void FixPrevVisible(PPTabPage ppTabPage)
        {
            foreach (PPGroup ppGroup in ppTabPage.Groups)
                FixPrevVisible(ppGroup);
        }

        private static void FixPrevVisible(PPGroup ppGroup)
        {
            foreach (PPItem ppItem in ppGroup.Items)
                FixPrevVisible(ppItem);
        }

        private static void FixPrevVisible(PPItem ppItem)
        {
            ppItem.PrevVisible = ppItem.Visible;
        }
    }
}

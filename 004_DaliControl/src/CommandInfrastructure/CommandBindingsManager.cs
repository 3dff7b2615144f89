/*
 * Keeps a process-wide registry in two maps. One maps each command type to the bar items bound to
 * it and to one lazily built command instance. The other maps a group index to bar items. Add and
 * Remove keep both maps, each item's Tag and its click handler in step. A click reads the Tag,
 * hands the prepared command to CommandManager and then drops it, so the next click builds a fresh
 * one. Update must be called after anything that changes command state, user level or lock state.
 * It sets enabled state and visibility per command, then per group, then hides empty submenus of
 * the main menu bar.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Util;
using DaliControl.Forms;
using DevExpress.XtraBars;

namespace DaliControl.CommandInfrastructure
{
	/// <summary>
	///		This is a singleton.
	///		Usage: CommandBindingsManager.Instance.Xyz().
	///		
	/// </summary>
	internal class CommandBindingsManager
	{
		private static CommandBindingsManager instance;
		/// <summary>
		/// One tuple per command type, shared by every item bound to that type, so those items
		/// share one prepared command instance.
		/// </summary>
		private Dictionary<Type, CommandBindingTuple> typeToCommandBindings = new Dictionary<Type, CommandBindingTuple>();
		/// <summary>
		/// Group index to items, without duplicates; bindings with group index -1 are never stored
		/// here.
		/// </summary>
		private Dictionary<int, List<BarItem>> groupToBarItems = new Dictionary<int, List<BarItem>>();

		public CommandBindingsManager()
		{
		}

		#region Public

		public void Add(DevExpressCommandBinding commandBinding)
		{
			CommandBindingTuple commandBindingTuple = null;
			// The scan finds the same tuple a key lookup would. An existing tuple means the item
			// joins the other items of that command.
			foreach (KeyValuePair<Type, CommandBindingTuple> te in typeToCommandBindings)
			{
				if (te.Key == commandBinding.CommandType)
				{
					commandBindingTuple = te.Value;
					break;
				}
			}
			if (commandBindingTuple == null)
			{
				commandBindingTuple = new CommandBindingTuple();
				commandBindingTuple.commandType = commandBinding.CommandType;
				typeToCommandBindings[commandBinding.CommandType] = commandBindingTuple;
			}
			commandBindingTuple.barItems.Add(commandBinding.Item);
			if (commandBinding.GroupIndex != -1)
			{
				if (!groupToBarItems.ContainsKey(commandBinding.GroupIndex))
				{
					groupToBarItems[commandBinding.GroupIndex] = new List<BarItem>();
				}
				if (!groupToBarItems[commandBinding.GroupIndex].Contains(commandBinding.Item))
				{
					groupToBarItems[commandBinding.GroupIndex].Add(commandBinding.Item);
				}
			}

			// The click handler finds the tuple through the Tag, so the Tag must be set before the
			// item can be clicked; any earlier Tag on the item is overwritten.
			commandBinding.Item.Tag = commandBindingTuple;
			commandBinding.Item.ItemClick += new ItemClickEventHandler(commandBinding_ItemClick);
		}

		public void AddRange(DevExpressCommandBinding[] commandBindings)
		{
			foreach (DevExpressCommandBinding commandBinding in commandBindings)
			{
				Add(commandBinding);
			}
		}

		public void Remove(DevExpressCommandBinding commandBinding)
		{
			CommandBindingTuple ct = null;
			foreach (KeyValuePair<Type, CommandBindingTuple> te in typeToCommandBindings)
			{
				if (te.Key == commandBinding.CommandType)
				{
					ct = te.Value;
					break;
				}
			}
			// Only unbinds when the item is registered for this command. Once the last item goes,
			// the tuple and its prepared command are dropped.
			if ((ct != null) && (ct.barItems.Contains(commandBinding.Item)))
			{
				ct.barItems.Remove(commandBinding.Item);
				// Removing a newly built delegate works because delegates with the same target and
				// method compare equal, so this detaches the handler attached in Add.
				commandBinding.Item.ItemClick -= new ItemClickEventHandler(commandBinding_ItemClick);
				commandBinding.Item.Tag = null;
				if (ct.barItems.Count == 0)
				{
					typeToCommandBindings.Remove(commandBinding.CommandType);
				}
			}

			// Group cleanup runs even when the item was not found under the command type above.
			if (commandBinding.GroupIndex != -1)
			{
				if (groupToBarItems.ContainsKey(commandBinding.GroupIndex))
				{
					if (groupToBarItems[commandBinding.GroupIndex].Contains(commandBinding.Item))
					{
						groupToBarItems[commandBinding.GroupIndex].Remove(commandBinding.Item);
					}
					// Empty groups are removed, so Update never meets an empty list when it reads
					// v.Value[0].
					if (groupToBarItems[commandBinding.GroupIndex].Count == 0)
					{
						groupToBarItems.Remove(commandBinding.GroupIndex);
					}
				}
			}
		}

		public void RemoveRange(DevExpressCommandBinding[] commandBindings)
		{
			foreach (DevExpressCommandBinding commandBinding in commandBindings)
			{
				Remove(commandBinding);
			}
		}

		public void Update()
		{
			// First, determine the enabled/visible state for each command and apply it to its bar items.

			foreach (KeyValuePair<Type, CommandBindingTuple> te in typeToCommandBindings)
			{
				// A command is enabled only when all three hold: it can execute in the current
				// environment, the current user level meets its required level, and either
				// identify lock is off or the command is exempt from it. Reading PreparedCommand
				// here builds the instance if none exists yet.
				bool enabled = te.Value.PreparedCommand.CanExecute(CommandManager.Instance.Environment) &&
					UserLevelChecks.RequiredUserLevelSatisfied(Globals.CurrentUserLevel, te.Value.PreparedCommand.RequiredUserLevel) &&
                    (!MainForm.Instance.IsIdentifyLocked || CommandManager.Instance.IsCommandNeverIdentifyLocked(te.Value.PreparedCommand));

				// Visibility depends only on the user level, so a disabled command may still be
				// shown.
				bool visible = te.Value.PreparedCommand.GetIsVisible(Globals.CurrentUserLevel);

				// Finally, determine and set the enabled state for the bar items.
				foreach (BarItem barItem in te.Value.barItems)
				{
					barItem.Enabled = enabled;
					barItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
				}
			}

			// For grouped items the visibility set above is overridden: an item is shown only if
			// it is enabled, so disabled group members vanish instead of appearing grayed.
			// Example: in a group of three where only the second is enabled, only the second is
			// shown.
			foreach (KeyValuePair<int, List<BarItem>> v in groupToBarItems)
			{
				bool allInvisible = true;
				foreach (BarItem barItem in v.Value)
				{
					// Finally, determine the visible state for the bar items.
					barItem.Visibility = barItem.Enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
					if (barItem.Enabled)
					{
						allInvisible = false;
					}
				}

				if (allInvisible)
				{
					// If all items are invisible, make the first one visible again. This way, for
					// dynamic menus, e. g. the profiles menu, there is always one empty, invisble
					// menu item generated to be used later.
					v.Value[0].Visibility = BarItemVisibility.Always;
				}
			}

			// Runs last because it reads the visibility set by both loops above.
			UpdateMainFormMenuBar(MainForm.Instance.barMenu.ItemLinks);
		}

		/// <summary>
		/// Walks the link tree depth first and returns true when no link at this level is visible.
		/// A submenu is hidden when all of its own links are hidden, and that hidden submenu then
		/// counts toward its parent's result. Example: a submenu whose two entries are both Never
		/// becomes Never, and if it is its parent's only entry the parent is hidden too.
		/// </summary>
		private static bool UpdateMainFormMenuBar(BarItemLinkCollection itemLinks)
		{
			bool allInvisible = true;
			foreach (BarItemLink itemLink in itemLinks)
			{
				if (itemLink.Item is BarSubItem)
				{
					BarSubItem subItem = (BarSubItem)itemLink.Item;
					bool allSubInvisible = UpdateMainFormMenuBar(subItem.ItemLinks);
					// The submenu with this name is shown only if it has a visible entry and the
					// user level meets developer level.
					if (subItem.Name == "barSubItemDevelop")
					{
						subItem.Visibility = !allSubInvisible && UserLevelChecks.RequiredUserLevelSatisfied(Globals.CurrentUserLevel, CommandUserLevel.Developer) ? BarItemVisibility.Always : BarItemVisibility.Never;
					}
					else
					{
						subItem.Visibility = allSubInvisible ? BarItemVisibility.Never : BarItemVisibility.Always;
					}
				}

				// Checked after the recursion, so a submenu that was just hidden counts as
				// invisible.
				if (itemLink.Item.Visibility != BarItemVisibility.Never)
				{
					allInvisible = false;
				}
			}

			return allInvisible;
		}

		/// <summary>
		/// Returns null when no item is bound to the type. Otherwise it returns the shared prepared
		/// command, building it if needed, or null when that command is not a TCommandType.
		/// </summary>
		public TCommandType GetCommandByType<TCommandType>() where TCommandType : class, ICommand
		{
			Type type = typeof(TCommandType);
			if (typeToCommandBindings.ContainsKey(type))
			{
				return typeToCommandBindings[type].PreparedCommand as TCommandType;
			}
			return null;
		}

		#endregion Public

		#region Private

		/// <summary>
		/// Per-command state: the bound items and the command instance that the next click will
		/// submit.
		/// </summary>
		private class CommandBindingTuple
		{
			public Type commandType;
			public List<BarItem> barItems = new List<BarItem>();
            private ICommand preparedCommand;
            /// <summary>
            /// Reading builds an instance on demand; setting null makes the next read build a fresh
            /// one.
            /// </summary>
            public ICommand PreparedCommand
            {
                get
                {
                    if (preparedCommand == null)
                    {
                        CreatePreparedCommand();
                    }
                    return preparedCommand;
                }
                set
                {
                    preparedCommand = value;
                }
            }
			public int groupIndex = -1;

			private void CreatePreparedCommand()
			{
				// Only a public parameterless constructor is found. Without one, or when the
				// created object is not an ICommand, preparedCommand stays null and
				// PreparedCommand returns null.
				ConstructorInfo defaultConstructor = commandType.GetConstructor(Type.EmptyTypes);
				if (defaultConstructor != null)
				{
					preparedCommand = defaultConstructor.Invoke(null) as ICommand;
				}
			}
		}

		private void commandBinding_ItemClick(object sender, ItemClickEventArgs e)
		{
			CommandBindingTuple commandBindingTuple = e.Item.Tag as CommandBindingTuple;
			if (commandBindingTuple != null)
			{
				ICommand preparedCommand = commandBindingTuple.PreparedCommand;
				// The instance is dropped only when CommandManager accepts it; a rejected command
				// is kept and reused on the next click.
				if (CommandManager.Instance.Add(preparedCommand))
				{
                    // Let a newly created command be created again on next click, thus using other settings in the dialog.
                    commandBindingTuple.PreparedCommand = null;

					if (!CommandManager.Instance.IsImmediateCommand(preparedCommand))
					{
						CommandManager.Instance.SetMarker(preparedCommand.Description);
					}
				}
			}
		}

		#endregion Private

		#region Static Public

		/// <summary>
		/// Creates the instance on first access and returns that same instance afterwards.
		/// </summary>
		public static CommandBindingsManager Instance
		{
			get
			{
				if (instance == null)
					instance = new CommandBindingsManager();

				return instance;
			}
		}

		#endregion Static Public
	}
}

/*
 * Renames a building item (room, floor, device, light fixture, building or sub group) as an
 * undoable command. Assigning Common picks a type tag, and that tag later selects both the dialog
 * title and the description text. PrepareExecute settles the new name, either by asking the
 * environment through a rename dialog or by generating one from DefaultNewName. Execute then
 * writes that name, keeping the old one so that Unexecute can put it back.
 */
using System;
using DaliControl.Core.Names;
using DaliControl.Core.Common;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Resources.Commands;
using DaliControl.Core.Rooms;
using DaliControl.Core.Floors;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.Buildings;
using DaliControl.Core.LightFixtures;
using RenameCommonCommandResources = DaliControl.Core.Resources.Commands.RenameCommonCommand;


namespace DaliControl.Core.Groups.Commands
{
	public class RenameCommonCommand : BaseCommand
	{	ICommon _common;
		/// <summary>
		/// Type tag set by the Common setter. It stays "Default" when no known interface matches,
		/// and Description then returns that literal word.
		/// </summary>
		string what = "Default";
		public bool Enabled
		{	get { return _Enabled; }
			set { _Enabled = value; }
		}
		bool _Enabled = true;

		string previousName;
		string _newName;
		string _defaultNewName;

		#region public properties
		public string DefaultNewName
		{
			get { return _defaultNewName; }
			set { _defaultNewName = value; }
		}
		public ICommon Common
		{
			get { return _common; }
			set 
			{
				_common = value;
				what = "Default";
                // The checks run in this order and the first match wins. An item that implements
                // several of these interfaces, such as both IRoom and IGroup, is tagged by the
                // earliest one.
                if (_common is IRoom)
                {
                    what = "Room";
				}
                else if (_common is IFloor)
				{
					what = "Floor";
				}
                else if (_common is IVirtualDevice)
				{
					what = "Device";
				}
                else if (_common is ILightFixture)
                {
                    what = "LightFixture";
                }
                else if (_common is IBuilding)
                {
                    what = "Building";
                }
                else if (_common is IGroup)
                {
                    what = "SubGroup";
                }
			}
		}

		#endregion

		public override void Execute(ICommandEnvironment env)
		{
			// The old name is read at execution time, not when Common is assigned, so Unexecute
			// restores whatever name the item had just before this run. The new name must already
			// have been set by PrepareExecute.
			previousName = _common.Name;
			_common.Name = _newName;
		}

		public override void Unexecute(ICommandEnvironment env)
		{
			_common.Name = previousName;
		}

		public override bool PrepareExecute(ICommandEnvironment env)
		{
			string dlgTitle = null;
            if (what == "Room") dlgTitle = RenameCommonCommandResources.RenameTitle_Room;
            else if (what == "Floor") dlgTitle = RenameCommonCommandResources.RenameTitle_Floor;
            else if (what == "Device") dlgTitle = RenameCommonCommandResources.RenameTitle_Device;
            else if (what == "LightFixture") dlgTitle = RenameCommonCommandResources.RenameTitle_LightFixture;
            else if (what == "Building") dlgTitle = RenameCommonCommandResources.RenameTitle_Building;
            else if (what == "SubGroup") dlgTitle = RenameCommonCommandResources.RenameTitle_SubGroup;
            if (dlgTitle == null) dlgTitle = RenameCommonCommandResources.RenameTitle_Default;

			string newName;

			// Without a DefaultNewName the user is asked, and a cancelled dialog falls through to
			// return false. With one set, no dialog is shown and NamingService builds the name
			// from DefaultNewName and the item's NamespaceID.
			if (String.IsNullOrEmpty(DefaultNewName))
			{
                if (env.RequestRename(_common, dlgTitle, out newName))
				{
					this._newName = newName;
					return true;
				}
			}
			else
			{
                _newName = NamingService.CreateNewName(DefaultNewName, _common.NamespaceID);
				return true;
			}

			return false;
		}

		public override bool CanExecute(ICommandEnvironment env)
		{
			// Enabled lets a caller switch the command off even for an item that allows renaming.
			return _common != null && _common.CanRename && Enabled;
		}

		public override string Description
		{
			get
			{
                if (what == "Room") return RenameCommonCommandResources.RenameTitle_Room;
                else if (what == "Floor") return RenameCommonCommandResources.RenameTitle_Floor;
                else if (what == "Device") return RenameCommonCommandResources.RenameTitle_Device;
                else if (what == "LightFixture") return RenameCommonCommandResources.RenameTitle_LightFixture;
                else if (what == "Building") return RenameCommonCommandResources.RenameTitle_Building;
                else if (what == "SubGroup") return RenameCommonCommandResources.RenameTitle_SubGroup;
                
                return what;
			}
		}
	}
}

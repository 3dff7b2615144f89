/*
 * Maps each command type to two user levels and a description: the level returned as required to
 * run the command, and the lowest level for which it counts as visible. The static table is built
 * once, on first use of the class. GetRequiredCommandUserLevel and
 * GetVisibilityForCommandUserLevel both look up the exact type and fall back to defaultItem
 * (Standard for both) when the type has no row. Visibility is a >= comparison on CommandUserLevel,
 * so it follows that enum's numeric order. The table is also exposed directly, so entries can be
 * read or changed at run time.
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.Commands;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.Devices.Commands;
using DaliControl.Core.Functions.Commands;
using DaliControl.Core.VirtualDevices.Commands;
using DaliControl.Core.LightFixtures.Commands;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.Shapes.Commands;
using DaliControl.Core.Floors.Commands;
using DaliControl.Core.Attributes.Commands;

namespace DaliControl.Core.CommandInfrastructure
{
	/// <summary>
	/// RequiredCommandUserLevel - used for defining the 'to have' level of CommandUserLevel for executing a command.
	/// </summary>
	public static class RequiredCommandUserLevelService
	{
		/// <summary>
		/// One table row. Req and Vis are independent of each other. A command can be runnable at a
		/// lower level than it is shown, as with LoadConfigurationFromDPCommand (Req Standard, Vis
		/// Developer). It can also be shown below its required level, as with UserLogoutCommand
		/// (Req FacilityManager, Vis Standard).
		/// </summary>
		public class Item
		{
			/// <summary>
			/// Value returned by GetRequiredCommandUserLevel. This class only hands it out and
			/// never compares it with a user's level itself.
			/// </summary>
			public CommandUserLevel Req;
			/// <summary>
			/// Lowest level for which GetVisibilityForCommandUserLevel returns true. The comparison
			/// is inclusive, so a user exactly at this level sees the command.
			/// </summary>
			public CommandUserLevel Vis;
			/// <summary>
			/// Human-readable note for people reading the table. No method here reads it, and
			/// defaultItem leaves it null.
			/// </summary>
			public string Desc;
		}

		/// <summary>
		/// Returns the live dictionary, not a copy. Any entry a caller adds, replaces or removes
		/// changes the answers of both lookup methods for the whole program.
		/// </summary>
		public static Dictionary<Type, Item> RequiredCommandUserLevel
		{
			get
			{
				return requiredCommandUserLevel;
			}
		}

		/// <summary>
		/// Fallback row shared by both lookups for any type missing from the table. An unlisted
		/// command therefore reports Standard as its required level and is visible to Standard and
		/// every higher level. This instance is never stored in the dictionary itself.
		/// </summary>
		private static Item defaultItem = new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard };

		/// <summary>
		/// Keys are exact runtime types. A subclass of a listed command has no row of its own and
		/// gets defaultItem, because TryGetValue does not walk the inheritance chain. Listing the
		/// same type twice in this initializer throws ArgumentException while the static field is
		/// initialized. That surfaces as a TypeInitializationException on the class's first use.
		/// Three rows (LoadConfigurationFromDP, SaveConfigurationToDP, ShowResourceStatus) pair Req
		/// Standard with Vis Developer, so they are runnable at a lower level than they are shown.
		/// </summary>
		private static Dictionary<Type, Item> requiredCommandUserLevel = new Dictionary<Type, Item>()
		{


			{ typeof(SetAttributeValueCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Parameter ändern" } },

			{ typeof(AboutCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="zeigt die AboutBox an" } },
			{ typeof(CloseCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="beendet die Applikation" } },
			{ typeof(CloseSolrodorInterfacesDeveloperFormCommand), new Item() { Req = CommandUserLevel.Developer, Vis = CommandUserLevel.Developer, Desc="schließt den SYROVIO Developer Dialog" } },
			{ typeof(CloseSolrodorInterfacesServiceFormCommand), new Item() { Req = CommandUserLevel.Service, Vis = CommandUserLevel.Service, Desc="schließt den SYROVIO Service Dialog" } },
			{ typeof(ConfigureBusConnectionCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Auswahl des DP conrollers" } },
			{ typeof(ExportDeviceListToExcelCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="export der Stückliste" } },
			{ typeof(HelpCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="zeigt Hilfe an" } },
			{ typeof(LoadConfigurationFromDPCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Developer, Desc="läd projekt aus DP "} }, 
			{ typeof(NewFileCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="File New" } },
			{ typeof(NullCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="nur intern verwendet" } },
			{ typeof(OpenFileCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="File Open" } },
			{ typeof(OpenSolrodorInterfacesDeveloperFormCommand), new Item() { Req = CommandUserLevel.Developer, Vis = CommandUserLevel.Developer, Desc="zeigt den SYROVIO Developer Dialog an" } },
			{ typeof(OpenSolrodorInterfacesServiceFormCommand), new Item() { Req = CommandUserLevel.Service, Vis = CommandUserLevel.Service, Desc="zeigt den SYROVIO Service Dialog an" } },
			{ typeof(RedoCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="redo" } },
			{ typeof(SaveConfigurationToDPCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Developer, Desc="speichert Projekt im DP" } },
			{ typeof(SaveFileAsCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="File Save as" } },
			{ typeof(SaveFileCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="File Save" } },
			{ typeof(ShowResourceStatusCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Developer, Desc="nicht verwendet - zeigt Ressourcen Status an - keine Verwendung bei DP" } },
			{ typeof(UndoCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="undo" } },
			{ typeof(UploadFirmwareToDPCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="lädt Firmware Update ins DP" } },
			{ typeof(UserLoginCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Login" } },
			{ typeof(UserLogoutCommand), new Item() { Req = CommandUserLevel.FacilityManager, Vis = CommandUserLevel.Standard, Desc="Logout" } },
			{ typeof(SetLogLevelCommand), new Item() { Req = CommandUserLevel.Service, Vis = CommandUserLevel.Service, Desc="SetLogLevel" } },

			{ typeof(RenameCommonCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Name ändern" } },
			{ typeof(SetCommonNameCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Name festlegen" } },

			{ typeof(DaliControl.Core.Devices.Commands.CopyParameterFormDeviceToVirtualDeviceProxyCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="kopiert nach Identifizierung die Parameter zum Vituellen Device" } },
			{ typeof(CreateDeviceCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="erzeugt ein Device" } },
			{ typeof(CreateVirtualDeviceFromDeviceProxyCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="erzeugt ein Virtuelles Device auf Basis eines Devices" } },
			{ typeof(DaliControl.Core.Devices.Commands.DeviceFoundCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Update des Found Attributs am Devices" } },
			{ typeof(DisableDeviceCommand), new Item() { Req = CommandUserLevel.Developer, Vis = CommandUserLevel.Developer, Desc="Device disablen" } },
			{ typeof(DaliControl.Core.Devices.Commands.IdentifiedDeviceCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Update des Identify Attributs am Device" } },
			{ typeof(LinkVirtualDeviceToDeviceCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Device mit Virtual Device verbinden" } },
			{ typeof(LinkVirtualDeviceToDeviceProxyCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Device mit Virtual Device verbinden" } },
			{ typeof(ScanDevicesCommand), new Item() { Req = CommandUserLevel.Developer, Vis = CommandUserLevel.Developer, Desc="nicht verwendet" } },
			{ typeof(SetDeviceErrorCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Setzt das Flag für einen HW-Error" } },
			{ typeof(UpdateDeviceXMLDataCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Übertragen der Attribute ins Device" } },
			{ typeof(DeleteDeviceCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Löschen eines Devices" } },
			{ typeof(DeleteDeviceProxyCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Löschen eines Device-Trees" } },
			{ typeof(DaliControl.Core.Devices.Commands.SetDeviceAdressComand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Setzen der Solrodor-Adresse bei einem Device" } },

			{ typeof(AddFloorCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Floor hinzufügen" } },
			{ typeof(DeleteFloorProxyCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Floor löschen" } },

			{ typeof(SetBackgroundImageBoundsCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="resize Backgroundimage" } },
			{ typeof(SetBackgroundImageCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Backgroundimage auswählen" } },
			{ typeof(SetBackgroundVisibilityCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="visibily vom Bavkgroundimage ändern" } },

			{ typeof(AddNewFunctionCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Funktiun hinzufügen" } },
			{ typeof(ConnectElementToFunctionStubCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Virtual Device mit Funktion verbinden" } },
			{ typeof(DeleteFunctionProxyCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Funktion löschen" } },
			{ typeof(DisconnectGroupFromFunctionStubCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Gruppe aus Funktiopn löschen" } },
			{ typeof(DisconnectVirtualDeviceFromFunctionStubCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Virtual Device aus Funktion löschen" } },
			{ typeof(RemoveFunctionFromRepositoryCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Funktion löschen" } },
			{ typeof(SetFunctionStubVisibilityCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Sichtbarkeit von Funktionsstub ändern" } },


			{ typeof(AddElementsToGroupCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Virtual Device zu einer Gruppe hinzufügen" } },
			{ typeof(AddGroupCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="neue Gruppe anlegen" } },
			{ typeof(DeleteGroupCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Gruppe löschen" } },
			{ typeof(GroupUpdatedExecCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Projekt nach Gruppenänderung (ausführen) aktualisieren" } },
			{ typeof(GroupUpdatedUndoCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Projekt nach Gruppenänderung (undo) aktualisieren" } },
			{ typeof(PartitionGroupCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Gruppe aufteilen" } },
			{ typeof(RemoveElementFromGroupCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Virtual Device aus Gruppe löschen" } },

			{ typeof(ConfigureLightFixtureLightPointsCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Lichtpunkte der Leuchte konfigurieren" } },

			{ typeof(AddPlanElementCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Element zu Plan hinzufügen (Room, LightFixture, ...)" } }, 
			{ typeof(DeletePlanElementProxyCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Element vom Plan löschen" } },
			{ typeof(MovePlanElementLabelCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Element auf dem Plan verschieben" } },
			{ typeof(SetPlanElementColorCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Farbe eines Elements ändern" } },
			{ typeof(SetPlanElementLineWidthCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Linienbreite eines Elements ändern" } },
			{ typeof(SetPlanElementPlacementCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Position eines Elements im Gebäude/Etage/Raum/Leuchte ändern" } },

			{ typeof(AddToSelectionCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Selektion ändern" } },
			{ typeof(ClearSelectionCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Selektion ändern" } },
			{ typeof(RemoveFromSelectionCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Selektion ändern" } },
			{ typeof(SetSelectionCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Selektion ändern" } },

			{ typeof(SetShapeCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Aussehen eines Elements ändern" } },
			{ typeof(SetShapeVertexPositionCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Position eines Elements verändern" } },

			{ typeof(AddVirtualDeviceCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Virtual Device hinzufügen" } },
			{ typeof(AddVirtualDeviceProxyCommand), new Item() { Req = CommandUserLevel.Standard, Vis = CommandUserLevel.Standard, Desc="Virtual Device hinzufügen" } },




		};

		/// <summary>
		/// Returns the row's Req for commandType. For example, typeof(SetLogLevelCommand) yields
		/// Service, typeof(UserLogoutCommand) yields FacilityManager, and a type with no row yields
		/// Standard from defaultItem. A null commandType makes TryGetValue throw
		/// ArgumentNullException.
		/// </summary>
		public static CommandUserLevel GetRequiredCommandUserLevel(Type commandType)
		{
			Item vIt;
			// TryGetValue does a single lookup and leaves vIt null when the key is missing. That
			// is why the fallback assignment must happen before vIt.Req is read.
			if (!requiredCommandUserLevel.TryGetValue(commandType, out vIt))
			{
				// Falling back makes the lookup total: every type gets an answer, and no
				// KeyNotFoundException or null dereference can occur here.
				vIt = defaultItem;
			}
			return vIt.Req;
		}

		/// <summary>
		/// Answers whether a command should be shown to a user at commandLevel by comparing it with
		/// the row's Vis. For LoadConfigurationFromDPCommand (Vis Developer), a Standard user gets
		/// false and a Developer user gets true. For an unlisted type, any level at or above
		/// Standard gets true.
		/// </summary>
		public static bool GetVisibilityForCommandUserLevel(Type commandType, CommandUserLevel commandLevel)
		{
			Item vIt;
			if (!requiredCommandUserLevel.TryGetValue(commandType, out vIt))
			{
				vIt = defaultItem;
			}
			// The result follows the underlying numeric values of CommandUserLevel, so reordering
			// or renumbering that enum changes who sees which command.
			return commandLevel >= vIt.Vis;
		}
	}
}

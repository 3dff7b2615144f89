/*
 * Builds and refreshes the main window's side panels, command-bound menu items, workflow step
 * buttons and status display. During startup the Init methods each post their own splash-screen
 * text and then fill the dock panels, the image collections and the command binding registry.
 * UpdateEverything then pushes the current project, the undo stack, the user level and the
 * workflow step into the menu, the status bar, the title and the tree panel heading. Several
 * pieces are matched by position or by tag: status glyphs are picked by index from the image
 * collections, and workflow buttons are recognised by the WorkflowView stored in their Tag. A pair
 * of memento methods take a snapshot of the content control and its stack and put it back.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using System.Collections.Generic;
using System.Diagnostics;
using DaliControl.CommandInfrastructure;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Commands;
using DaliControl.Core.Project;
using DaliControl.Controls;
using DaliControl.Util;
using DaliControl.Forms.Main;
using Log;

namespace DaliControl.Forms
{
	public partial class MainForm : DevExpress.XtraEditors.XtraForm
	{
		#region Methoden
		#region Startup / Init
		/// <summary>
		/// Initialisiert das Parameter Fenster an der rechten Bildschirmseite.
		/// </summary>
		private void InitParametersView()
		{          
			// Each Init step writes its own progress text to the splash screen before doing its
			// work, so the text shows which step is running.
			SplashForm.Description = Resources.Forms.MainForm.Startup_InitParametersView;
			// The new control is stored in the parametersControl2 field. The next lines reach it
			// through the ParametersControl property, while the user-level subscription at the end
			// of this method uses the field directly.
			this.parametersControl2 = new ParametersControl();
			this.ParametersControl.Dock = DockStyle.Fill;
			this.ParametersControl.HelpProvider = this.helpProvider;
			// Docked with Fill, the parameter control takes up the whole parameters dock panel and
			// keeps the help provider passed to it above.
			this.dockPanelParametersContainer.Controls.Add(this.ParametersControl);

			// The element selector is given the planning view control so it can work on that view.
			// The planning view field must already be set when this runs.
			this.functionElementSelectorControl = new FunctionElementSelectorControl()
			                                      	{
			                                      		PlanningView = planningViewControl,
			                                      		Dock = DockStyle.Fill,
			                                      	};
			// The selector is bound to the shared selection named "FunctionBaseElements" from the
			// SelectionManager singleton, with null as the first argument.
			this.functionElementSelectorControl.BindSelection(null, Core.Selections.SelectionManager.Instance.Get("FunctionBaseElements"));
			this.dockPanelFunctionElementsSelector.Controls.Add(functionElementSelectorControl);

			// The identify control fills the identify dock panel. It is kept in _identyfyControl
			// so other members of the form can reach it.
			_identyfyControl = new IdentifyControl() 
			                               	{
			                               		Dock = DockStyle.Fill
			                               	};
			this.dockPanelIdentifyContainer.Controls.Add(this._identyfyControl);

			// initialise event handlers
			Globals.CurrentUserLevelChanged += parametersControl2.Globals_CurrentUserLevelChanged;
		}

		/// <summary>
		/// Initialisiert alle Steuerelemente, die auf MenÜ-/SideBarPanel/Popups verfügbar sind, die keine Commands zugewiesen haben.
		/// </summary>
		private void InitNonCommandMenuItems()
		{
			SplashForm.Description = Resources.Forms.MainForm.Startup_InitNonCommandMenuItems;
			// Both debug items are hidden here no matter what the user level is. barDebug is made
			// invisible and the develop submenu is set to Never.
			barDebug.Visible = false;
		    barSubItemDevelop.Visibility=BarItemVisibility.Never;

			// The log call passes a source path and a numeric value along with the message, at
			// Verbose trace level.
			_log.LogByLine(TraceLevel.Verbose, "DaliControl\\Forms\\MainForm.cs", 1405u, "Initializing main form non-command menu items", new object[] {});
		}

		/// <summary>
		/// Registriert die <see cref="DaliControl.CommandInfrastructure.DevExpressCommandBinding"/>, die die Zuordnung "UI-Steuerelement"->"Command" enthalten. Mit diesen Steuerlienten
		/// wird die Commandausführung UND der Zustand des UI-Steuerelements (enabled, disabled, left diown, ...) gesteuert.
		/// </summary>
		private void InitCommandBindings()
		{
			_log.LogByLine(TraceLevel.Verbose, "DaliControl\\Forms\\MainForm.cs", 1411u, "Initializing main form command bindings", new object[] {});

			// Each binding pairs a bar item with a command Type rather than a command instance.
			// The undo and redo buttons bound here also get their tooltips rebuilt on every
			// UpdateMenu call.
			DevExpressCommandBinding[] bindings = new[] {
                    #region Zuweisung der Commands an die Menübuttons
                                                        	new DevExpressCommandBinding(barButtonItemFileNewProject, typeof(NewFileCommand)),
                                                        	new DevExpressCommandBinding(barButtonItemFileOpenProject, typeof(OpenFileCommand)),
                                                        	new DevExpressCommandBinding(barButtonItemFileSaveProject, typeof(SaveFileCommand)),
                                                        	new DevExpressCommandBinding(barButtonItemFileSaveProjectAs, typeof(SaveFileAsCommand)),

                                                        	new DevExpressCommandBinding(barButtonItemLoadConfigFromDP, typeof(LoadConfigurationFromDPCommand)),
                                                        	new DevExpressCommandBinding(barButtonItemWriteConfigToDP, typeof(SaveConfigurationToDPCommand)),
															new DevExpressCommandBinding(barButtonItemDisplayFirmwareVersionOfDP, typeof(DisplayFirmwareVersionOfDPCommand)),
                                                            new DevExpressCommandBinding(barButtonItemUploadFirmware, typeof(UploadFirmwareToDPCommand)),
                                                        	new DevExpressCommandBinding(barButtonItemExportDeviceList, typeof(ExportDeviceListToExcelCommand)),
                                                        	new DevExpressCommandBinding(barButtonItemResourceStatus, typeof(ShowResourceStatusCommand)),
                                                        	new DevExpressCommandBinding(barButtonItemFileExit, typeof(CloseCommand)),

                                                        	new DevExpressCommandBinding(barButtonItemEditUndo, typeof(UndoCommand)),
                                                        	new DevExpressCommandBinding(barButtonItemEditRedo, typeof(RedoCommand)),

                                                        	new DevExpressCommandBinding(barButtonItemOptionsConfigureBusConnection, typeof(ConfigureBusConnectionCommand)),
                                                        	new DevExpressCommandBinding(barButtonItemOptionsImage, typeof(Core.Groups.Commands.SetBackgroundImageCommand)),

                                                        	new DevExpressCommandBinding(barButtonItemOptionsLogin, typeof(UserLoginCommand)),
                                                        	new DevExpressCommandBinding(barButtonItemOptionsLogout, typeof(UserLogoutCommand)),

															new DevExpressCommandBinding(barButtonItemOpenSolrodorInterfacesDebugForm1, typeof(OpenSolrodorInterfacesDeveloperFormCommand)),
															new DevExpressCommandBinding(barButtonItemOpenSolrodorInterfacesDebugForm2, typeof(OpenSolrodorInterfacesServiceFormCommand)),
															new DevExpressCommandBinding(barButtonItemCloseSolrodorInterfacesDebugForm1, typeof(CloseSolrodorInterfacesDeveloperFormCommand)),
															new DevExpressCommandBinding(barButtonItemCloseSolrodorInterfacesDebugForm2, typeof(CloseSolrodorInterfacesServiceFormCommand)),

															new DevExpressCommandBinding(_barButtonItemSetLogLevel, typeof(SetLogLevelCommand)),

															new DevExpressCommandBinding(barButtonItemHelpContents, typeof(HelpCommand)),
															new DevExpressCommandBinding(barButtonItemHelpAbout, typeof(AboutCommand))
                    #endregion
                                                        };
			// The bindings registered here are the ones refreshed by
			// CommandBindingsManager.Instance.Update() in UpdateMenu and
			// UpdateCurrentUserLevelVisualization. This method must therefore run before
			// UpdateEverything, or those items will not follow command state.
			CommandBindingsManager.Instance.AddRange(bindings);
		}

        /// <summary>
        /// Initialisiert die RMN-Schrittenfolge.
        /// </summary>
        private void InitWorkflowView()
        {
            // The panel sizes are read before any workflow step is shown, so the stored values are
            // the sizes the layout had at start.
            SplashForm.Description = Resources.Forms.MainForm.Startup_InitWorkflowView;

            // Keeps the tree panel width and the parameters panel height in fields of their own,
            // apart from the live panel sizes.
            this.initialDockPanelTreeContainerWidth = dockPanelTreeContainer_Width;
            this.initialpanelContainerBottomHeight = dockPanelParametersContainer_Height;

            // UpdateWorkflowBarItems recognises workflow buttons only by a WorkflowView value in
            // their Tag. A button on barWorkflow that is left without such a tag always ends up
            // disabled.
            this.barButtonItemWorkflowCreatePlan.Tag = WorkflowView.CreatePlan;
            this.barButtonItemWorkflowReadAndIdentify.Tag = WorkflowView.ReadInAndIdentify;
            this.barButtonItemWorkflowPlaceDevices.Tag = WorkflowView.PlaceDevices;
            this.barButtonItemWorkflowGrouping.Tag = WorkflowView.Grouping;
            this.barButtonItemWorkflowSetFunctions.Tag = WorkflowView.SetFunctions;
            this.barButtonItemWorkflowDownload.Tag = WorkflowView.Download;
            this.barButtonItemWorkflowVisualize.Tag = WorkflowView.Visualize;

            // Visibility is decided by the current user level before the first step is chosen, so
            // the read-in step is already shown or hidden when the view starts.
            SetWorkflowVisibility();

            // The start step is written to the field directly, so OnWorkflowViewChanged is called
            // right after it to act on that value.
            this.workflowView = WorkflowView.CreatePlan;
            this.OnWorkflowViewChanged();
        }

        /// <summary>
        /// Looks up the user level that each of eight device and attribute commands requires and
        /// checks it against the current user. Only the "read in and identify" step changes: it is
        /// shown only when all eight checks pass. If just one command needs a higher level than the
        /// logged-in user has, the step gets BarItemVisibility.Never. The other workflow buttons
        /// keep their visibility.
        /// </summary>
        public void SetWorkflowVisibility()
        {
            // determine lookup values
            bool copyParameterFormDeviceToVirtualDeviceProxyCommandRequirementSatisfied =
                UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(Core.Devices.Commands.CopyParameterFormDeviceToVirtualDeviceProxyCommand)));

            // Every flag below is built the same way: the command's required level comes from
            // RequiredCommandUserLevelService, and UserLevelChecks tests it against the current
            // user. Adding a command to the condition below needs a flag of this kind and one more
            // term in the chain.
            bool createDeviceCommandRequirementSatisfied =
                UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(Core.Devices.Commands.CreateDeviceCommand)));

            bool deviceFoundCommandRequirementSatisfied =
                UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(Core.Devices.Commands.DeviceFoundCommand)));

            bool linkVirtualDeviceToDeviceCommandRequirementSatisfied =
                UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(Core.Devices.Commands.LinkVirtualDeviceToDeviceCommand)));

            bool updateDeviceXMLDataCommandRequirementSatisfied =
                UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(Core.Devices.Commands.UpdateDeviceXMLDataCommand)));

            bool setAttributeValueCommandRequirementSatisfied =
                UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(Core.Attributes.Commands.SetAttributeValueCommand)));

            bool setDeviceErrorCommandRequirementSatisfied =
                UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(Core.Devices.Commands.SetDeviceErrorCommand)));

            bool linkVirtualDeviceToDeviceProxyCommandRequirementSatisfied =
                UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(Core.Devices.Commands.LinkVirtualDeviceToDeviceProxyCommand)));


            // decide visibility of workflow step "read in and identify"
            this.barButtonItemWorkflowReadAndIdentify.Visibility =
                (copyParameterFormDeviceToVirtualDeviceProxyCommandRequirementSatisfied &&
                 createDeviceCommandRequirementSatisfied &&
                 deviceFoundCommandRequirementSatisfied &&
                 linkVirtualDeviceToDeviceCommandRequirementSatisfied &&
                 updateDeviceXMLDataCommandRequirementSatisfied &&
                 setAttributeValueCommandRequirementSatisfied && setDeviceErrorCommandRequirementSatisfied &&
                 linkVirtualDeviceToDeviceProxyCommandRequirementSatisfied) ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Initialisiert alle ImageCollections.
        /// </summary>
        private void InitImageCollections()
		{
            // icons on identify-status bar item
            this.imageCollectionIdentifyLockedStatus.Clear();
            // The order is the rule here: grey goes in at index 0 and red at index 1.
            // UpdateStatusBar picks index 1 when identify is locked and 0 when it is not. These
            // images must be loaded before the first UpdateStatusBar call, or that lookup runs on
            // an empty collection.
            this.imageCollectionIdentifyLockedStatus.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionIdentifyLockedStatus.bullet_ball_glass_grey);
            this.imageCollectionIdentifyLockedStatus.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionIdentifyLockedStatus.bullet_ball_glass_red);

            // icons on current-user-level status bar item
            this.imageCollectionUserLevelImages.Clear();
            // Each status icon is found through
            // commandUserLevelToImageCollectionUserLevelImagesIndex, which maps a user level to a
            // position in this list. Reordering these four lines changes which level shows which
            // icon unless that dictionary is changed as well.
            this.imageCollectionUserLevelImages.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionUserLevelImages.user1);
            this.imageCollectionUserLevelImages.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionUserLevelImages.worker);
            this.imageCollectionUserLevelImages.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionUserLevelImages.user2);
            this.imageCollectionUserLevelImages.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionUserLevelImages.scientist);

            // icons for bar items in menubar
            this.imageCollectionBarItems.Clear();
            // The numeric prefix of each resource name, from _0 to _24, matches the position the
            // image takes in the collection: 25 images in all. Inserting or removing one line
            // shifts every later index. Clear() above keeps a repeat call from adding the images
            // twice.
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._0_document_plain);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._1_folder_out);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._2_disk_blue);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._3_gears_preferences);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._4_add2);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._5_add);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._6_delete2);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._7_exchange);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._8_undo);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._9_redo);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._10_cut);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._11_copy);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._12_paste);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._13_Workflow_Projecting);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._14_Workflow_Grouping2);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._15_gear);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._16_Identification);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._17_import1);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._18_eye);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._19_client_network);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._20_arrow_left_green);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._21_arrow_right_blue);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._22_photo_scenery);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._23_help2);
            this.imageCollectionBarItems.AddImage(DaliControl.Resources.Forms.MainForm_.ImageCollectionBarItems._24_background_browse);
        }

		/// <summary>
		/// Aktualisiert Statusleiste, Titelzeile, Menü, ... komplett beim Start.
		/// </summary>
		private void UpdateEverything()
		{
			// UpdateMenu refreshes the command bindings once, and UpdateStatusBar refreshes them
			// again through UpdateCurrentUserLevelVisualization, so a full update runs that
			// refresh twice. The planning view's tool items are updated last.
			UpdateMenu();
			UpdateStatusBar();
			UpdateCaption();
			UpdateDockPanelTreeContainerText();
			UpdateWorkflowBarItems();
			this.PlanningView.UpdateToolItems();
		}
		#endregion

		#region Eigentliche Update()-Methoden, die immer wieder aufgerufen werden
		/// <summary>
		/// Updatet das Menü der Hauptform.
		/// </summary>
		private void UpdateMenu()
		{
            // "enabled" und "disabled" Status der angebundenen CommandBindings anpassen
			CommandBindingsManager.Instance.Update();
			
            // "undo"
			SuperToolTipSetupArgs args = new SuperToolTipSetupArgs();
			// A new args object is built for each button, so nothing from the undo tooltip carries
			// over into the redo tooltip.
			args.Title.Text = DaliControl.Resources.Forms.MainForm.Undo_Tooltip_Title;
			// The && only reads UndoDescription when CanUndo is true, so the description must not
			// be null in that case. For example, if CanUndo is true and the description is "Move
			// device", that text fills the placeholder of Undo_Tooltip_Contents. If CanUndo is
			// false or the description is empty, the fixed "none" text is shown instead.
			args.Contents.Text = CommandManager.Instance.CanUndo && CommandManager.Instance.UndoDescription.Length > 0 ? string.Format(DaliControl.Resources.Forms.MainForm.Undo_Tooltip_Contents, CommandManager.Instance.UndoDescription) : DaliControl.Resources.Forms.MainForm.Undo_Tooltip_Contents_none;
			// The footer is set to empty on every call, so only the title and the contents appear
			// in the tooltip.
			args.Footer.Text = string.Empty;
			
            // the first access
			if (this.barButtonItemEditUndo.SuperTip == null)
			{
				// The SuperToolTip is created once, on the first update, and reused after that.
				// Setup replaces its title and contents each time.
				this.barButtonItemEditUndo.SuperTip = new SuperToolTip();
			}
			this.barButtonItemEditUndo.SuperTip.Setup(args);
			
            // "redo"
			args = new SuperToolTipSetupArgs();
			args.Title.Text = DaliControl.Resources.Forms.MainForm.Redo_Tooltip_Title;
			// Built the same way as the undo text, from CanRedo and RedoDescription. The
			// description must not be null while CanRedo is true.
			args.Contents.Text = CommandManager.Instance.CanRedo && CommandManager.Instance.RedoDescription.Length > 0 ? string.Format(DaliControl.Resources.Forms.MainForm.Redo_Tooltip_Contents, CommandManager.Instance.RedoDescription) : DaliControl.Resources.Forms.MainForm.Redo_Tooltip_Contents_none;
			args.Footer.Text = string.Empty;
			
            // the first access
            if (this.barButtonItemEditRedo.SuperTip == null)
			{
				// Created lazily, just like the undo tooltip. Later calls only run Setup on the
				// existing object.
				this.barButtonItemEditRedo.SuperTip = new SuperToolTip();
			}
			// Runs on every menu update, so the redo tooltip always shows the top entry of the
			// redo stack at that moment.
			this.barButtonItemEditRedo.SuperTip.Setup(args);
		}
		#endregion

		#region Statusleiste
		/// <summary>
		/// Setzt die Statusleiste auf die aktuellen Werte.
		/// </summary>
		private void UpdateStatusBar()
        {
            #region modified indicator
            // info about modification
            this.barStaticItemStatusModified.Caption = Project.Instance.Modified ? Resources.Forms.MainForm.StatusModified_1 : Resources.Forms.MainForm.StatusModified_0;
            #endregion

            #region identify locked indicator
            // info about identify lock
            this.barStaticItemIdentifyLocked.Caption = this.IsIdentifyLocked ? Resources.Forms.MainForm.StatusBarIsIdentifyLocked_1 : Resources.Forms.MainForm.StatusBarIsIdentifyLocked_0;
		    // Index 1 is the red ball and index 0 the grey one, in the order InitImageCollections
		    // added them. For example, when IsIdentifyLocked is true the caption uses the _1 text
		    // and the glyph is red.
		    this.barStaticItemIdentifyLocked.Glyph = this.imageCollectionIdentifyLockedStatus.Images[this.IsIdentifyLocked ? 1 : 0];
            #endregion

            #region allow multiple groups per evg indicator
		    // Shows which of two resource texts fits the project's AllowMultipleGroupsPerEvg flag.
		    // The flag is read again on each status update.
		    this._barStaticItemMultipleGroupsPerEvg.Caption = Project.Instance.AllowMultipleGroupsPerEvg ? Resources.Forms.MainForm.AllowMultipleGroupsPerEvgTrue : Resources.Forms.MainForm.AllowMultipleGroupsPerEvgFalse;
			#endregion

            #region project type indicator
		    // Only KNX and SolrodorDali have a case. Any other project type leaves the caption as it
		    // was set by an earlier call.
		    switch(Project.Instance.ProjectType)
		    {
                case ProjectType.Knx:
                    this._barStaticItemProjectType.Caption = Resources.Forms.MainForm.ProjectType_Knx;
                    break;

                case ProjectType.SolrodorDali:
                    this._barStaticItemProjectType.Caption = Resources.Forms.MainForm.ProjectType_SolrodorDali;
                    break;
		    }
            #endregion

            // The user-level display is refreshed together with the status bar, and that refresh
            // also updates the command bindings.
            UpdateCurrentUserLevelVisualization();
        }
        
		/// <summary>
		/// Setzt die Titelzeile auf die aktuellen Werte.
		/// </summary>
		private void UpdateCaption()
		{
			// The format gets the file name, or the "unnamed" text when Filename equals
			// string.Empty, and then " *" when the project is modified. For example, a new unsaved
			// project that has been changed shows the unnamed text followed by " *".
			this.Text = string.Format(DaliControl.Resources.Forms.MainForm.Caption,
			                          Project.Instance.Filename != string.Empty ? Project.Instance.Filename : DaliControl.Resources.Forms.MainForm.Unnamed,
			                          Project.Instance.Modified ? " *" : string.Empty);
		}

		/// <summary>
		/// Ändert den Text der DockPanel-Titelleiste
		/// </summary>
		private void UpdateDockPanelTreeContainerText()
		{
			// Starts out empty, so a tree type with no case below gives an empty panel heading.
			string panelText = string.Empty;

			switch(structureTreeControl.CurrentTreeType)
			{
				// None is named on its own to show that an empty heading is meant here, even
				// though the starting value is already empty.
				case Core.StructureTrees.TreeType.None:
					panelText = string.Empty;
					break;

				case Core.StructureTrees.TreeType.BusTopology:
					panelText = DaliControl.Resources.Forms.MainForm.StructureTree_BusTopology;
					break;

				case Core.StructureTrees.TreeType.DeviceSelection:
					panelText = DaliControl.Resources.Forms.MainForm.StructureTree_DeviceSelection;
					break;

				case Core.StructureTrees.TreeType.Functions:
					panelText = DaliControl.Resources.Forms.MainForm.StructureTree_Functions;
					break;

				case Core.StructureTrees.TreeType.Groups:
					panelText = DaliControl.Resources.Forms.MainForm.StructureTree_Groups;
					break;

				case Core.StructureTrees.TreeType.Rooms:
					panelText = DaliControl.Resources.Forms.MainForm.StructureTree_Rooms;
					break;
			}

			// The heading is set on every call, so it always follows
			// structureTreeControl.CurrentTreeType at the time UpdateEverything runs.
			this.dockPanelTreeContainer.Text = panelText;
		}

        #region nutzerabhängiges Visualisieren Nutzerlevel, Nutzername etc
        /// <summary>
        /// Visualisiert das aktuelle Benutzerlevel im Statusbar
        /// </summary>
        private void UpdateCurrentUserLevelVisualization()
        {
            #region Textlabel
            // NotLoggedIn clears the caption. A level with no case here keeps the caption from the
            // last call.
            switch (Globals.CurrentUserLevel)
            {
                case Core.CommandInfrastructure.CommandUserLevel.Developer:
                    this.barStaticItemCurrentUser.Caption = DaliControl.Resources.Forms.MainForm.LoggedInAs_Developer;
                    break;

                case Core.CommandInfrastructure.CommandUserLevel.FacilityManager:
                    this.barStaticItemCurrentUser.Caption = DaliControl.Resources.Forms.MainForm.LoggedInAs_FacilityManager;
                    break;

                case Core.CommandInfrastructure.CommandUserLevel.NotLoggedIn:
                    this.barStaticItemCurrentUser.Caption = string.Empty;
                    break;

                case Core.CommandInfrastructure.CommandUserLevel.Service:
                    this.barStaticItemCurrentUser.Caption = DaliControl.Resources.Forms.MainForm.LoggedInAs_Service;
                    break;

                case Core.CommandInfrastructure.CommandUserLevel.Standard:
                    this.barStaticItemCurrentUser.Caption = DaliControl.Resources.Forms.MainForm.LoggedInAs_Standard;
                    break;
            }
            #endregion

            #region Icon
            // try to get glyph index from dictionary
            int imageCollectionUserLevelImagesIndex;
            // The dictionary decides which levels get an icon. A level that is not in it shows no
            // glyph instead of an older icon staying in place.
            if (commandUserLevelToImageCollectionUserLevelImagesIndex.TryGetValue(Globals.CurrentUserLevel, out imageCollectionUserLevelImagesIndex))
            {
                // found; use it as glyph
                this.barStaticItemCurrentUser.Glyph = this.imageCollectionUserLevelImages.Images[imageCollectionUserLevelImagesIndex];
            }
            else
            {
                // not found, don't use glyph
                this.barStaticItemCurrentUser.Glyph = null;
            }
            #endregion

            // update command binding status
            CommandBindingsManager.Instance.Update();
        }
        #endregion

        /// <summary>
		/// Setzt die BarButtonEntries für die WorkflowView etwas anders.
		/// </summary>
		private void UpdateWorkflowBarItems()
		{
			// Every workflow button is enabled or disabled on each call. A link that is not a
			// BarButtonItem is left as it is.
			foreach(BarItemLink itemLink in this.barWorkflow.ItemLinks)
			{
				// Starts out false, so a button without a WorkflowView tag is always disabled.
				bool buttonEnabled = false;
				BarButtonItem barButtonItem = itemLink.Item as BarButtonItem;

				if (barButtonItem != null)
				{
					// Only buttons tagged in InitWorkflowView pass this test.
					if (barButtonItem.Tag is WorkflowView)
					{
						// itemLink.Item is the same object as barButtonItem, so this reads the tag
						// that the check above just tested.
						WorkflowView btnItemEnumTag = (WorkflowView)itemLink.Item.Tag;
						// Only the button whose tag equals the current workflowView is shown
						// pressed, so exactly one step looks active.
						barButtonItem.Down = (this.workflowView == btnItemEnumTag);

						// While identifyLockCount is above zero every workflow button is disabled.
						// For example, with workflowView set to Grouping and a count of 2, the
						// Grouping button is shown pressed but cannot be clicked, and neither can
						// any other step.
						buttonEnabled = (this.identifyLockCount == 0);
					}

					barButtonItem.Enabled = buttonEnabled;
				}
			}
		}
		#endregion

        /// <summary>
        /// Creates a <see cref="ContentControlMemento"/> containing a copy of mainForm's current <see cref="contentControl"/> and a copy of mainForm's current <see cref="contentControlStack"/>
        /// </summary>
        /// <returns>Memento carrying a copy of mainForm's current <see cref="contentControl"/> and a copy of mainForm's current <see cref="contentControlStack"/></returns>
        private ContentControlMemento CreateContentControlMemento()
        {
            // create memento
            ContentControlMemento memento = new ContentControlMemento();

            // backup current content control stack. Original must not be in use!
            foreach(Control control in this.contentControlStack.ToArray())
            {
                // The items are pushed in the order ToArray returns them, which builds a new stack
                // apart from the form's own. For a Stack<T>, ToArray lists the top item first, so
                // this pass reverses the order and the matching pass in
                // RestoreContentControlMemento reverses it back.
                memento.contentControlStack.Push(control);
            }

            // backup current content control
            memento.contentControl = this.ContentControl;

            // return memento
            return memento;
        }

        /// <summary>
        /// Restores a copy of a previously saved content control <see cref="ContentControlMemento"/>.
        /// </summary>
        /// <param name="memento">Memento containing a copy of mainForm's previous <see cref="contentControl"/> and <see cref="contentControlStack"/></param>
        private void RestoreContentControlMemento(MainForm.ContentControlMemento memento)
        {
            // restore content control stack; original must not be in use!
            this.contentControlStack.Clear();
            // Uses the same ToArray-then-Push pass as CreateContentControlMemento, so a create
            // followed by a restore gives the stack its original order. The form's stack is
            // cleared first so that no old entries are mixed in.
            foreach(Control control in memento.contentControlStack.ToArray())
            {
                this.contentControlStack.Push(control);
            }

            // restore content control
            this.ContentControl = memento.contentControl;
        }
		#endregion
    }
}

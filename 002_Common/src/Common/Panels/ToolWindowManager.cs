/*
 * Keeps the tool windows (DockContent panels) of a form's DockPanel: each panel is added under an
 * id with its title, start dock state and visibility; ShowPanels shows the visible ones, AddMenu
 * lists all panels in a drop-down to show them again, and SetDaliUnit hands the connected unit to
 * every panel that shows unit data.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DaliCommunication;
using WeifenLuo.WinFormsUI.Docking;

namespace Common.Panels
{
	/// <summary>
	/// A panel that shows data of the connected unit.
	/// </summary>
	public interface IDaliUnitPanel
	{
		void SetDaliUnit(DaliUnit_Base daliUnit);
	}

	public class ToolWindowManager
	{
		private class PanelEntry
		{
			public DockContent panel;
			public string id;
			public DockState dockState;
			public bool visible;
			public int group;
		}

		private DockPanel dockPanel;
		private readonly List<PanelEntry> panels = new List<PanelEntry>();

		public void SetPanel(DockPanel dockPanel)
		{
			this.dockPanel = dockPanel;
			if (dockPanel.Theme == null || dockPanel.Theme.GetType() != typeof(DockTheme))
			{
				dockPanel.Theme = new DockTheme();
			}
		}

		public void AddPanel(DockContent panel, string id, string text, DockState dockState, bool visible, int group)
		{
			panel.Text = text;
			panel.TabText = text;
			panel.Name = id;
			panel.HideOnClose = true;
			PanelEntry entry = new PanelEntry();
			entry.panel = panel;
			entry.id = id;
			entry.dockState = dockState;
			entry.visible = visible;
			entry.group = group;
			panels.Add(entry);
		}

		public void SetDaliUnit(DaliUnit_Base daliUnit)
		{
			foreach (PanelEntry entry in panels)
			{
				IDaliUnitPanel unitPanel = entry.panel as IDaliUnitPanel;
				if (unitPanel != null)
				{
					unitPanel.SetDaliUnit(daliUnit);
				}
			}
		}

		public void ShowPanels()
		{
			foreach (PanelEntry entry in panels)
			{
				if (entry.visible)
				{
					entry.panel.Show(dockPanel, entry.dockState);
				}
			}
		}

		/// <summary>
		/// One menu entry per panel; choosing it shows the panel again.
		/// </summary>
		public void AddMenu(ToolStripDropDownButton button)
		{
			button.DropDownItems.Clear();
			foreach (PanelEntry entry in panels)
			{
				PanelEntry shown = entry;
				button.DropDownItems.Add(entry.panel.Text, null, delegate { shown.panel.Show(dockPanel, shown.dockState); });
			}
		}

		public void ActivatePanelById(string id)
		{
			PanelEntry entry = panels.Find(p => p.id == id);
			if (entry != null)
			{
				entry.panel.Activate();
			}
		}
	}
}

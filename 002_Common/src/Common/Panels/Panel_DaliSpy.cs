/*
 * The bus monitor ("Spy") panel: a list of the DALI items the connected unit decodes from the
 * traffic it sees on its lines (DaliItemContainer), one row per item with its columns.
 */
using System.Windows.Forms;
using Common.Controls;
using DaliCommunication;
using WeifenLuo.WinFormsUI.Docking;

namespace Common.Panels
{
	public class Panel_DaliSpy : DockContent, IDaliUnitPanel
	{
		private readonly BaseListControl list = new BaseListControl();

		public Panel_DaliSpy()
		{
			list.Dock = DockStyle.Fill;
			list.IndexVisible = true;
			Controls.Add(list);
		}

		public void SetDaliUnit(DaliUnit_Base daliUnit)
		{
			list.SetContainer(daliUnit != null ? daliUnit.daliItemContainer : null);
		}
	}
}

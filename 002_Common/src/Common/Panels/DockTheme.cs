/*
 * The look of the service window's DockPanel. DockPanelSuite 3 needs a theme before a panel is
 * shown, and none is served with it, so the module brings its own plain one.
 */
using WeifenLuo.WinFormsUI.Docking;

namespace Common.Panels
{
	public class DockTheme : ThemeBase
	{
	}
}

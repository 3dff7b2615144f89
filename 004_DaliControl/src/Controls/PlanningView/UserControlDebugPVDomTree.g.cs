/*
 * What the XAML markup compiler would generate for UserControlDebugPVDomTree.xaml (it does not run
 * in this build): InitializeComponent reads the .xaml, embedded beside this class, without its
 * x:Class, takes the content it describes and finds the named tree in it.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DaliControl.Controls.PlanningView
{
	public partial class UserControlDebugPVDomTree
	{
		internal TreeView treeViewPVDom;

		private void InitializeComponent()
		{
			using (Stream stream = typeof(UserControlDebugPVDomTree).Assembly.GetManifestResourceStream(typeof(UserControlDebugPVDomTree).FullName + ".xaml"))
			using (StreamReader reader = new StreamReader(stream))
			{
				string xaml = Regex.Replace(reader.ReadToEnd(), "x:Class=\"[^\"]*\"", string.Empty);
				UserControl parsed = (UserControl)XamlReader.Parse(xaml);
				UIElement content = (UIElement)parsed.Content;
				parsed.Content = null;
				Content = content;
				treeViewPVDom = (TreeView)LogicalTreeHelper.FindLogicalNode(content, "treeViewPVDom");
			}
		}
	}
}

/*
 * Shows the plan's node tree in a WPF TreeView for debugging. Update wraps every node of the given
 * tree, starting at its root, in a display object and binds the resulting list as the tree's
 * items. The XAML template reads each wrapper's DisplayText, NodeType, Details and Children.
 * Details builds a small grid per node type: labelled placement, type and id values plus a symbol
 * preview for plan elements, the bounds for edit elements, and plain text for anything else.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.Common;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Rooms;
using DaliControl.Core.VirtualDevices;
using DaliControl.Symbols;
using Point=System.Windows.Point;
using Rectangle=System.Windows.Shapes.Rectangle;
using Brushes=System.Windows.Media.Brushes;

namespace DaliControl.Controls.PlanningView
{
	/// <summary>
	/// Interaction logic for UserControlDebugPVDomTree.xaml
	/// </summary>
	public partial class UserControlDebugPVDomTree : UserControl
	{
		public UserControlDebugPVDomTree()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Builds a fresh wrapper list on every call and rebinds ItemsSource to it, so the view
		/// shows the tree as it was at the time of the call; the list holds a single top entry for
		/// the root.
		/// </summary>
		internal void Update(PVDomTree pvDomTree)
		{
			List<UserControlDebugPVDomTreeNode> treeListNode = new List<UserControlDebugPVDomTreeNode>();
			CreateNode(pvDomTree.Root, treeListNode);

			treeViewPVDom.SetBinding(TreeView.ItemsSourceProperty, new Binding
				                                                       {
					                                                       Source = treeListNode
				                                                       });
		}

		/// <summary>
		/// Depth-first: each node's wrapper is added to its parent's list before its children are
		/// visited, so siblings appear in the order the node enumerates them.
		/// </summary>
		private void CreateNode(PVDomTree.IPVDomNode pvDomNode,
		                        List<UserControlDebugPVDomTreeNode>
			                        parentTreeListNodes)
		{
			UserControlDebugPVDomTreeNode treeListNode = new UserControlDebugPVDomTreeNode
				                                             {
					                                             Node = pvDomNode,
					                                             Children =
						                                             new List
							                                             <
							                                             UserControlDebugPVDomTreeNode
							                                             >()
				                                             };
			parentTreeListNodes.Add(treeListNode);

			foreach (PVDomTree.IPVDomNode childNode in pvDomNode)
			{
				CreateNode(childNode, treeListNode.Children);
			}
		}
	}

	/// <summary>
	/// View model for one tree row; the XAML template binds to its properties, which are computed
	/// from Node on each read.
	/// </summary>
	class UserControlDebugPVDomTreeNode
	{
		public PVDomTree.IPVDomNode Node { get; set; }

		/// <summary>
		/// Root shows a fixed label, plan elements their name, edit elements their unique id (for
		/// example "UniqueID #42" for id 42), and any other node its ToString text.
		/// </summary>
		public string DisplayText
		{
			get
			{
				if (this.Node is PVDomTree.RootPVDomNode)
				{
					return "Root";
				}
				if (this.Node is PVDomTree.PlanElementPVDomNode)
				{
					return ((PVDomTree.PlanElementPVDomNode) this.Node).PlanElement.Name;
				}
				if (this.Node is PVDomTree.EditElementPVDomNode)
				{
					return "UniqueID #" + ((PVDomTree.EditElementPVDomNode)this.Node).EditElement.UniqueID.ToString();
				}
				else return this.Node.ToString();
			}
		}

	  /// <summary>
	  /// Runtime type name of the wrapped node, shown in gray beside the label.
	  /// </summary>
	  public string NodeType { get { return Node.GetType().Name; } }

		public List<UserControlDebugPVDomTreeNode> Children { get; set; }

		/// <summary>
		/// Returns a new element tree each time it is read, so repeated reads never share controls;
		/// null leaves the root row without details.
		/// </summary>
		public object Details
		{
			get
			{
				if (this.Node is PVDomTree.RootPVDomNode)
				{
					return null;
				}
				if (this.Node is PVDomTree.PlanElementPVDomNode)
				{
					IPlanElement planElement = ((PVDomTree.PlanElementPVDomNode) this.Node).PlanElement;
					// Width 500 split over three default star columns gives each about 167 pixels:
					// labels in column 0, values in column 1, the symbol in column 2.
					Grid panel = new Grid
					             	{
					             		Focusable = false,
					             		Width = 500
					             	};
					panel.ColumnDefinitions.Add(new ColumnDefinition());
					panel.ColumnDefinitions.Add(new ColumnDefinition());
					panel.ColumnDefinitions.Add(new ColumnDefinition());

					// Four rows, one per label and value pair: placement, type name, display id,
					// symbol id.
					panel.RowDefinitions.Add(new RowDefinition());
					panel.RowDefinitions.Add(new RowDefinition());
					panel.RowDefinitions.Add(new RowDefinition());
					panel.RowDefinitions.Add(new RowDefinition());

					UIElement uiElement =
						new TextBlock
							{
								Text = "Placement",
								Focusable = false,
								Foreground = Brushes.Gray,
								Margin = new Thickness(0, 0, 10, 0)
							};
					panel.Children.Add(uiElement);
					uiElement.SetValue(Grid.ColumnProperty, 0);
					uiElement.SetValue(Grid.RowProperty, 0);
					uiElement =
						new ContentControl
							{
								Content = planElement.Placement,
								Focusable = false,
								Foreground = Brushes.Gray
							};
					panel.Children.Add(uiElement);
					uiElement.SetValue(Grid.ColumnProperty, 1);
					uiElement.SetValue(Grid.RowProperty, 0);

					uiElement =
						new TextBlock
							{
								Text = "IPlanElement.GetType()",
								Focusable = false,
								Foreground = Brushes.Gray,
								Margin = new Thickness(0, 0, 10, 0)
							};
					panel.Children.Add(uiElement);
					uiElement.SetValue(Grid.ColumnProperty, 0);
					uiElement.SetValue(Grid.RowProperty, 1);
					uiElement =
						new ContentControl
							{
								Content = planElement.GetType().Name,
								Focusable = false,
								Foreground = Brushes.Gray
							};
					panel.Children.Add(uiElement);
					uiElement.SetValue(Grid.ColumnProperty, 1);
					uiElement.SetValue(Grid.RowProperty, 1);

					uiElement =
						new TextBlock
							{
								Text = "DisplayId",
								Focusable = false,
								Foreground = Brushes.Gray,
								Margin = new Thickness(0, 0, 10, 0)
							};
					panel.Children.Add(uiElement);
					uiElement.SetValue(Grid.ColumnProperty, 0);
					uiElement.SetValue(Grid.RowProperty, 2);
					uiElement =
						new ContentControl
							{
								Content = planElement.DisplayId,
								Focusable = false,
								Foreground = Brushes.Gray
							};
					panel.Children.Add(uiElement);
					uiElement.SetValue(Grid.ColumnProperty, 1);
					uiElement.SetValue(Grid.RowProperty, 2);

					uiElement =
						new TextBlock
							{
								Text = "SymbolId",
								Focusable = false,
								Foreground = Brushes.Gray,
								Margin = new Thickness(0, 0, 10, 0)
							};
					panel.Children.Add(uiElement);
					uiElement.SetValue(Grid.ColumnProperty, 0);
					uiElement.SetValue(Grid.RowProperty, 3);
					uiElement =
						new ContentControl
							{
								Content = planElement.SymbolId,
								Focusable = false,
								Foreground = Brushes.Gray
							};
					panel.Children.Add(uiElement);
					uiElement.SetValue(Grid.ColumnProperty, 1);
					uiElement.SetValue(Grid.RowProperty, 3);

				  // The checks run in order, so an element implementing more than one of these
				  // interfaces takes the first match; elements matching none get no symbol.
				  UIElement symbolElement = null;
					if (planElement is IRoom)
					{
						// Rooms get an unfilled black 40 by 30 box; light fixtures get the same
						// box in gold.
						symbolElement = new Rectangle
						            		{
						            			Width = 40,
						            			Height = 30,
						            			Fill = null,
						            			Stroke = Brushes.Black,
						            			StrokeThickness = 3,
						            			Margin = new Thickness(10)
						            		};
					}
					else if (planElement is ILightFixture)
					{
						symbolElement = new Rectangle
											{
												Width = 40,
												Height = 30,
												Fill = null,
												Stroke = Brushes.Gold,
												StrokeThickness = 3,
												Margin = new Thickness(10)
											};
					}
					else if (planElement is IVirtualDevice)
					{
						IVirtualDevice virtualDevice = (IVirtualDevice) planElement;
						// Renders the element's symbol at 32 by 32 pixels for the device's current
						// state.
						Bitmap bitmap = Manager.Instance.Get(
							planElement.SymbolId, new ExtendedParameterObject(virtualDevice.GetDeviceState()),
							PageMode.SinglePage, false, new System.Drawing.Size(32, 32));
						// Copied pixel by pixel because the result is a GDI+ bitmap while WPF
						// needs an ImageSource; ToArgb yields 0xAARRGGBB, which stored as a
						// little-endian uint lays out the bytes B, G, R, A, matching Bgra32.
						uint[] pixels = new uint[32 * 32];
						for (int y = 0; y < 32; y++)
						{
							for (int x = 0; x < 32; x++)
							{
								pixels[y*32 + x] = (uint)bitmap.GetPixel(x, y).ToArgb();
							}
						}
						WriteableBitmap writeableBitmap = new WriteableBitmap(32, 32, 96, 96,
							System.Windows.Media.PixelFormats.Bgra32, null);
						// Stride is 32 pixels times 4 bytes, 128 bytes per row, which writes all
						// 1024 values in one call.
						writeableBitmap.WritePixels(new System.Windows.Int32Rect(0,0,32,32), pixels, 32 * 4, 0, 0);
						// Freezing makes the bitmap read-only, which lets WPF use it without
						// tracking changes and from other threads.
						writeableBitmap.Freeze();
						symbolElement = new System.Windows.Controls.Image
						                	{
						                		Source = writeableBitmap,
						                		Width = 32,
						                		Height = 32,
						                		Margin = new Thickness(10)
						                	};
					}
					if (symbolElement != null)
					{
						panel.Children.Add(symbolElement);
						// RowSpan 3 places the symbol beside the first three rows only, so the
						// symbol id in row 3 sits below it.
						symbolElement.SetValue(Grid.ColumnProperty, 2);
						symbolElement.SetValue(Grid.RowProperty, 0);
						symbolElement.SetValue(Grid.RowSpanProperty, 3);
					}

					return panel;
				}
				if (this.Node is PVDomTree.EditElementPVDomNode)
				{
					IEditElement editElement = ((PVDomTree.EditElementPVDomNode) this.Node).EditElement;
					// Edit elements get two 250-pixel columns and one row, showing only their
					// bounds under the Placement label.
					Grid panel = new Grid
					             	{
							Focusable = false,
							Width = 500
					             	};
					panel.ColumnDefinitions.Add(new ColumnDefinition());
					panel.ColumnDefinitions.Add(new ColumnDefinition());

					panel.RowDefinitions.Add(new RowDefinition());

					UIElement uiElement =
						new TextBlock
							{
								Text = "Placement",
								Focusable = false,
								Foreground = Brushes.Gray,
								Margin = new Thickness(0, 0, 10, 0)
							};
					panel.Children.Add(uiElement);
					uiElement.SetValue(Grid.ColumnProperty, 0);
					uiElement.SetValue(Grid.RowProperty, 0);
					uiElement =
						new ContentControl
							{
								Content = editElement.Bounds,
								Focusable = false,
								Foreground = Brushes.Gray
							};
					panel.Children.Add(uiElement);
					uiElement.SetValue(Grid.ColumnProperty, 1);
					uiElement.SetValue(Grid.RowProperty, 0);

					return panel;
				}

				// Nodes of any other kind show their ToString text as plain string content.
				return this.Node.ToString();
			}
		}
	}
}

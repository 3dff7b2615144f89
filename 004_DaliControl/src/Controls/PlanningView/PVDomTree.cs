/*
 * Keeps a two-level tree of on-screen edit elements. The root holds group nodes, one per plan
 * element, and also loose edit-element leaves; each group holds the edit elements built for its
 * plan element, which are the main shape and its drag handles. Two dictionaries map plan elements
 * and edit elements to their nodes, so lookups, removal, querying and enumeration do not walk the
 * tree, and every change updates the node lists and the dictionaries together. Fill builds the
 * elements for one floor through CreateAndAddEditElementsForPlanElement and raises Added for each
 * element. Remove and Clear raise Removed and then dispose each element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeometryLib;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.Shapes;
using DaliControl.Core.Rooms;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.RoomDoors;
using DaliControl.Core.RoomWindows;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.HelperLines;
using DaliControl.Core.Selections;
using DaliControl.Core.Buildings;
using DaliControl.Core.Floors;


namespace DaliControl.Controls.PlanningView
{
	/// <summary>
	/// Enumerating the tree yields every edit element from the edit-element dictionary, whatever
	/// node it sits under, and not in tree order.
	/// </summary>
	internal class PVDomTree : IEnumerable<IEditElement>
	{
		/// <summary>
		/// Enumerating a node yields only its direct children, in the order they were added.
		/// </summary>
		internal interface IPVDomNode : IEnumerable<IPVDomNode>
		{
			IPVDomNode Parent { get; }
			int ChildCount { get; }
			IPVDomNode this[int index] { get; } 

			void AddChild(IPVDomNode child);
			void RemoveChild(IPVDomNode child);
		}

		/// <summary>
		/// Holds the parent link and provides the indexer and enumerator on top of GetChild and
		/// ChildCount; each subclass owns its child storage and decides which child types it
		/// accepts.
		/// </summary>
		internal abstract class BasePVDomNode : IPVDomNode, IEnumerable<IPVDomNode>
		{
			/// <summary>
			/// Reads ChildCount and GetChild from the node on every step instead of taking a
			/// snapshot, so a caller that removes children while enumerating must copy them first.
			/// </summary>
			private class ChildNodesEnumerator : IEnumerator<IPVDomNode>
			{
				private BasePVDomNode node;
				/// <summary>
				/// Starts at -1, before the first child; Current is only meaningful after MoveNext
				/// has returned true.
				/// </summary>
				private int index = -1;

				public ChildNodesEnumerator(BasePVDomNode node)
				{
					this.node = node;
				}

				public IPVDomNode Current
				{
					get
					{
						return node.GetChild(index);
					}
				}

				public void Dispose()
				{
				}

				
				object System.Collections.IEnumerator.Current
				{
					get { return node.GetChild(index); }
				}

				/// <summary>
				/// Stops once index has reached the last child. With zero children, index -1 equals
				/// 0 - 1, so it returns false at once; with three children it yields indexes 0, 1
				/// and 2, then returns false at 2.
				/// </summary>
				public bool MoveNext()
				{
					if (index == node.ChildCount - 1)
					{
						return false;
					}
					index++;
					return true;
				}

				public void Reset()
				{
					index = -1;
				}
			}

			private IPVDomNode parent;

			/// <summary>
			/// Called with an index from 0 to ChildCount - 1.
			/// </summary>
			protected abstract IPVDomNode GetChild(int index);

			public BasePVDomNode(IPVDomNode parent)
			{
				this.parent = parent;
			}

			public IPVDomNode Parent
			{
				get
				{
					return parent;
				}
			}

			public IPVDomNode this[int index]
			{
				get
				{
					return GetChild(index);
				}
			}

			public abstract int ChildCount
			{
				get;
			}

			public abstract void AddChild(IPVDomNode child);

			public abstract void RemoveChild(IPVDomNode child);


			#region IEnumerable<IPVDomNode> Members

			public IEnumerator<IPVDomNode> GetEnumerator()
			{
				return new ChildNodesEnumerator(this);
			}

		    #endregion

            #region IEnumerable Members


		    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		    {
                return new ChildNodesEnumerator(this);
		    }

		    #endregion
		}

		/// <summary>
		/// Accepts group nodes and also loose leaves, which Add puts here when it gets no plan
		/// element.
		/// </summary>
		internal class RootPVDomNode : BasePVDomNode
		{
			private List<IPVDomNode> children = new List<IPVDomNode>();

			public RootPVDomNode()
				: base(null)
			{
			}

			public override void AddChild(IPVDomNode child)
			{
				if (!(child is PlanElementPVDomNode) && !(child is EditElementPVDomNode))
				{
                    throw new ArgumentException("child must be of type PlanElementPVDomNode or EditElementPVDomNode", "child");
				}
				children.Add(child);
			}

			public override void RemoveChild(IPVDomNode child)
			{
	            if (!(child is PlanElementPVDomNode) && !(child is EditElementPVDomNode))
	            {
	                throw new ArgumentException("child must be of type PlanElementPVDomNode or EditElementPVDomNode", "child");
	            }
				// Removing a node that is not a child leaves the list unchanged and does not
				// throw.
				children.Remove(child);
			}

			public override string ToString()
			{
				return "root";
			}

			protected override IPVDomNode GetChild(int index)
			{
				return children[index];
			}

			public override int ChildCount
			{
				get
				{
					return children.Count;
				}
			}
		}

		/// <summary>
		/// Groups the edit elements created for one plan element; it only accepts leaf nodes as
		/// children.
		/// </summary>
		internal class PlanElementPVDomNode : BasePVDomNode
		{
			private IPlanElement planElement;
			private List<EditElementPVDomNode> children = new List<EditElementPVDomNode>();

			public PlanElementPVDomNode(IPVDomNode parent, IPlanElement planElement)
				: base(parent)
			{
				this.planElement = planElement;
			}

			public override void AddChild(IPVDomNode child)
			{
				if (!(child is EditElementPVDomNode))
				{
                    throw new ArgumentException("child must be of type EditElementPVDomNode", "child");
				}
                children.Add(child as EditElementPVDomNode);
			}

			public override void RemoveChild(IPVDomNode child)
			{
                if (!(child is EditElementPVDomNode))
                {
                    throw new ArgumentException("child must be of type EditElementPVDomNode", "child");
                }
                children.Remove(child as EditElementPVDomNode);
			}

			public override string ToString()
			{
				return "PlanElement " + planElement.Name;
			}

			protected override IPVDomNode GetChild(int index)
			{
				return children[index];
			}

			public override int ChildCount
			{
				get
				{
					return children.Count;
				}
			}

			public IPlanElement PlanElement
			{
				get
				{
					return planElement;
				}
			}
		}

		/// <summary>
		/// Leaf node wrapping one edit element. ChildCount is always 0, so the enumerator never
		/// calls GetChild, and adding or removing children throws.
		/// </summary>
		internal class EditElementPVDomNode : BasePVDomNode
		{
			private IEditElement editElement;

			public EditElementPVDomNode(IPVDomNode parent, IEditElement editElement)
				: base(parent)
			{
				this.editElement = editElement;
			}

			public override void AddChild(IPVDomNode child)
			{
				throw new InvalidOperationException("Cannot add children to a EditElementPVDomNode");
			}

			public override void RemoveChild(IPVDomNode child)
			{
				throw new InvalidOperationException("Cannot remove children from a EditElementPVDomNode");
			}

			public override string ToString()
			{
				return "EditElement  #" + editElement.UniqueID + " " + editElement.Visible;
			}

			protected override IPVDomNode GetChild(int index)
			{
				throw new IndexOutOfRangeException();
			}

			public override int ChildCount
			{
				get
				{
					return 0;
				}
			}

			public IEditElement EditElement
			{
				get
				{
					return editElement;
				}
			}
		}

		private PlanningViewControl planningView;
        private RootPVDomNode root;
		/// <summary>
		/// One group node per plan element; Contains and GetEditElementsForPlanElement read only
		/// this dictionary.
		/// </summary>
		private Dictionary<IPlanElement, PlanElementPVDomNode> planElementsMapping = new Dictionary<IPlanElement, PlanElementPVDomNode>();
		/// <summary>
		/// Every edit element in the tree, whether it sits under a group or directly under the
		/// root; its keys are what Query, enumeration and Clear work on.
		/// </summary>
		private Dictionary<IEditElement, EditElementPVDomNode> editElementsMapping = new Dictionary<IEditElement, EditElementPVDomNode>();

		public PVDomTree(PlanningViewControl planningView)
		{
			this.planningView = planningView;
			root = new RootPVDomNode();
		}

		/// <summary>
		/// Adds on top of the nodes already present; Clear is needed first to rebuild the tree from
		/// scratch.
		/// </summary>
		public void Fill(PlanningViewControl planningView, IBuilding building, IFloor floor)
	    {
            FillInternal(planningView, building, floor);
	    }

		/// <summary>
		/// Returns the group's direct children as edit elements. The query is lazy and reads the
		/// live child list, and a plan element without a group gives an empty list.
		/// </summary>
		public IEnumerable<IEditElement> GetEditElementsForPlanElement(IPlanElement planElement)
		{
			if (planElementsMapping.ContainsKey(planElement))
			{
                return from a in planElementsMapping[planElement].Cast<EditElementPVDomNode>()
                       select a.EditElement;
			}
            return new List<IEditElement>();
		}

	    /// <summary>
	    /// Walks one level up from the element's leaf. The result is null for a null element, an
	    /// element not in the tree, or a loose leaf, because the root does not cast to a group
	    /// node.
	    /// </summary>
	    public IPlanElement GetPlanElementForEditElement(IEditElement editElement)
	    {
	        if (editElement == null)
	        {
	            return null;
	        }
	        if (editElementsMapping.ContainsKey(editElement))
	        {
                var planElementNode = editElementsMapping[editElement].Parent as PlanElementPVDomNode;
                if (planElementNode == null)
                {
                    return null;
                }
                return planElementNode.PlanElement;
	        }
	        return null;
	    }


	    /// <summary>
	    /// The value read from Bounds right after clearing the cache is thrown away; the read
	    /// happens only for its effect on the element.
	    /// </summary>
	    public void UpdateInTree(IEditElement editElement)
	    {
            editElement.ClearCachedBounds();
            var t = editElement.Bounds;
	    }

		/// <summary>
		/// Scans every edit element linearly. The scan is deferred, so it runs against the
		/// dictionary at enumeration time, and adding or removing elements while the results are
		/// being enumerated makes the dictionary enumerator throw InvalidOperationException.
		/// </summary>
		public IEnumerable<IEditElement> Query(RectangleD rect)
		{
			return 
				from editElement in editElementsMapping.Keys.Cast<IEditElement>() 
				where editElement.Bounds.IntersectsWith(rect, true)
				select editElement;
		}

		/// <summary>
		/// A null plan element puts the edit element as a leaf directly under the root. Otherwise
		/// the plan element's group is created on first use and reused after that. In both cases
		/// Added is raised only after the node and the mapping are in place, so handlers can
		/// already look the element up.
		/// </summary>
		public void Add(IPlanElement planElement, IEditElement editElement)
		{
			IPVDomNode node = null;
			if (planElement == null)
			{
				var editElementNode = new EditElementPVDomNode(root, editElement);
				root.AddChild(editElementNode);
				editElementsMapping[editElement] = editElementNode;
				OnAdded(editElement);
				return;
			}
			else if (!planElementsMapping.ContainsKey(planElement))
			{
				node = new PlanElementPVDomNode(root, planElement);
				root.AddChild(node);
				planElementsMapping[planElement] = node as PlanElementPVDomNode;
			}
			else
			{
				node = planElementsMapping[planElement];
			}
			var editElementNode2 = new EditElementPVDomNode(node, editElement);
			node.AddChild(editElementNode2);
			editElementsMapping[editElement] = editElementNode2;
			OnAdded(editElement);
		}

		/// <summary>
		/// Unknown elements are ignored. The order is detach, unmap, raise Removed and then
		/// dispose, so handlers still get an undisposed element. An element that does not implement
		/// IDisposable makes the cast throw InvalidCastException. The group node is left in place
		/// even when it becomes empty.
		/// </summary>
		public void Remove(IEditElement editElement)
		{
			if (editElementsMapping.ContainsKey(editElement))
			{
				EditElementPVDomNode node = editElementsMapping[editElement];
				if (node.Parent != null)
				{
					node.Parent.RemoveChild(node);
					editElementsMapping.Remove(editElement);
					OnRemoved(editElement);
					((IDisposable)editElement).Dispose();
				}
			}
		}

		public void Remove(IPlanElement planElement)
		{
			// remove all contained edit elements
			if (planElementsMapping.ContainsKey(planElement))
			{
				var node = planElementsMapping[planElement];

				// The children are copied first because Remove(editElement) shrinks the group's
				// child list, which the enumerator reads live.
				var elements = new List<IEditElement>();
				elements.AddRange(node.Select(pvDomNode => (pvDomNode as EditElementPVDomNode).EditElement));
				foreach (var editElement in elements)
				{
					Remove(editElement);
				}

				// The group is detached only after all its leaves are gone; loose leaves under the
				// root are not touched.
				root.RemoveChild(node);
				planElementsMapping.Remove(planElement);
			}
		}

		public void Clear()
		{
			// Takes a snapshot through this tree's own enumerator, so loose leaves are included
			// along with grouped elements.
			var list = new List<IEditElement>();
			list.AddRange(this);

			// The structures are replaced before any event is raised, so Removed handlers already
			// see an empty tree.
			root = new RootPVDomNode();
			planElementsMapping = new Dictionary<IPlanElement, PlanElementPVDomNode>();
			editElementsMapping = new Dictionary<IEditElement, EditElementPVDomNode>();

			foreach (var item in list)
			{
				OnRemoved(item);
				((IDisposable)item).Dispose();
			}
		}

		public event EventHandler<EditElementEventArgs> Added;
		public event EventHandler<EditElementEventArgs> Removed;

		/// <summary>
		/// Exposes the node structure for code that walks the tree instead of the flat edit-element
		/// set.
		/// </summary>
		internal IPVDomNode Root
		{
			get
			{
				return root;
			}
		}

		#region IEnumerable<IEditElement> Members

	    public IEnumerator<IEditElement> GetEnumerator()
	    {
	        return editElementsMapping.Keys.GetEnumerator();
	    }

	    #endregion

        #region IEnumerable Members

	    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	    {
            return editElementsMapping.Keys.GetEnumerator();
	    }

	    #endregion

		/// <summary>
		/// Counts, depth first, the group nodes in the subtree that hold pE. For example, a root
		/// with two groups for pE gives 0 + 1 + 1 = 2. The foreach cast holds because every node
		/// type derives from BasePVDomNode.
		/// </summary>
		private int RecursivePlanElementCount(BasePVDomNode node, IPlanElement pE)
		{
			int sum = 0;
			if (node is PlanElementPVDomNode)
			{
				sum += ((node as PlanElementPVDomNode).PlanElement == pE) ? 1 : 0;
			}
			foreach (BasePVDomNode childNode in node)
			{
				sum += RecursivePlanElementCount(childNode, pE);
			}
			return sum;
		}

		/// <summary>
		/// The group node is built up front but attached and mapped only inside a matching branch,
		/// and the first matching branch wins. A plan element of none of these types gets no group
		/// at all. Handle visibility is set once here from the current tool or selection and is not
		/// updated by this method.
		/// </summary>
		public void CreateAndAddEditElementsForPlanElement(IPlanElement planElement, PlanningViewControl planningView)
		{
			var node = new PlanElementPVDomNode(root, planElement);

			// A room gets its shape, a label and one handle per visible vertex. The handles are
			// shown only while the room is in the "Default" selection.
			if (planElement is IRoom)
			{
				root.AddChild(node);
				planElementsMapping[planElement] = node;
				var room = planElement as IRoom;
				var roomEditElement = new RoomEditElement(planningView, room);
				var editElementNode = new EditElementPVDomNode(node, roomEditElement);
				node.AddChild(editElementNode);
				editElementsMapping[roomEditElement] = editElementNode;
				OnAdded(roomEditElement);
				var labelEditElement = new LabelEditElement(planningView, room);
				var labelNode = new EditElementPVDomNode(node, labelEditElement);
				node.AddChild(labelNode);
				editElementsMapping[labelEditElement] = labelNode;
				OnAdded(labelEditElement);
				// Each handle keeps the vertex's own Index, so skipping invisible vertices does
				// not shift the numbering. For example, vertices 0 to 3 with vertex 2 invisible
				// give handles for 0, 1 and 3.
				foreach (ShapeVertex shapeVertex in room.Shape.GetVertices())
				{
					if (!shapeVertex.Invisible)
					{
						var roomDragHandleEditElement = new RoomDragHandleEditElement(planningView, roomEditElement, shapeVertex.Index);
						roomDragHandleEditElement.Visible = SelectionManager.Instance.Get("Default").Contains(planElement);
						var handleNode = new EditElementPVDomNode(node, roomDragHandleEditElement);
						node.AddChild(handleNode);
						editElementsMapping[roomDragHandleEditElement] = handleNode;
						OnAdded(roomDragHandleEditElement);
					}
				}
			}
			else if (planElement is IVirtualDevice && planElement.VisibleInPlan)
			{
				// A virtual device that is not VisibleInPlan does not stop here; it goes on to be
				// checked against the later types.
				root.AddChild(node);
				planElementsMapping[planElement] = node;
				var device = planElement as IVirtualDevice;
				var deviceEditElement = new DeviceEditElement(planningView, device);
				var editElementNode = new EditElementPVDomNode(node, deviceEditElement);
				node.AddChild(editElementNode);
				editElementsMapping[deviceEditElement] = editElementNode;
				OnAdded(deviceEditElement);
			}
			else if (planElement is IRoomDoor)
			{
				root.AddChild(node);
				planElementsMapping[planElement] = node;
				var roomDoor = planElement as IRoomDoor;
				var roomDoorEditElement = new RoomDoorEditElement(planningView, roomDoor);
				var editElementNode = new EditElementPVDomNode(node, roomDoorEditElement);
				node.AddChild(editElementNode);
				editElementsMapping[roomDoorEditElement] = editElementNode;
				OnAdded(roomDoorEditElement);
				// Four handles (Start, End, Flip and Move) share the door group. They are shown
				// only while the door tool is the current tool.
				var startHandle = new DoorDragHandleEditElement(planningView, roomDoorEditElement, DoorDragHandleEditElement.DoorDragHandleId.Start);
				startHandle.Visible = planningView.CurrentTool is DaliControl.Controls.PlanningView.Tools.DoorTool.DoorTool;
				var startHandleNode = new EditElementPVDomNode(node, startHandle);
				node.AddChild(startHandleNode);
				editElementsMapping[startHandle] = startHandleNode;
				OnAdded(startHandle);
				var endHandle = new DoorDragHandleEditElement(planningView, roomDoorEditElement, DoorDragHandleEditElement.DoorDragHandleId.End);
				endHandle.Visible = planningView.CurrentTool is DaliControl.Controls.PlanningView.Tools.DoorTool.DoorTool;
				var endHandleNode = new EditElementPVDomNode(node, endHandle);
				node.AddChild(endHandleNode);
				editElementsMapping[endHandle] = endHandleNode;
				OnAdded(endHandle);
				var flipHandle = new DoorDragHandleEditElement(planningView, roomDoorEditElement, DoorDragHandleEditElement.DoorDragHandleId.Flip);
				flipHandle.Visible = planningView.CurrentTool is DaliControl.Controls.PlanningView.Tools.DoorTool.DoorTool;
				var flipHandleNode = new EditElementPVDomNode(node, flipHandle);
				node.AddChild(flipHandleNode);
				editElementsMapping[flipHandle] = flipHandleNode;
				OnAdded(flipHandle);
				var moveHandle = new DoorDragHandleEditElement(planningView, roomDoorEditElement, DoorDragHandleEditElement.DoorDragHandleId.Move);
				moveHandle.Visible = planningView.CurrentTool is DaliControl.Controls.PlanningView.Tools.DoorTool.DoorTool;
				var moveHandleNode = new EditElementPVDomNode(node, moveHandle);
				node.AddChild(moveHandleNode);
				editElementsMapping[moveHandle] = moveHandleNode;
				OnAdded(moveHandle);
			}
			else if (planElement is IRoomWindow)
			{
				root.AddChild(node);
				planElementsMapping[planElement] = node;
				var roomWindow = planElement as IRoomWindow;
				var roomWindowEditElement = new RoomWindowEditElement(planningView, roomWindow);
				var editElementNode = new EditElementPVDomNode(node, roomWindowEditElement);
				node.AddChild(editElementNode);
				editElementsMapping[roomWindowEditElement] = editElementNode;
				OnAdded(roomWindowEditElement);
				// Start, End and Move handles are created for a window; there is no Flip handle.
				// They are shown only while the window tool is active.
				var startHandle = new WindowDragHandleEditElement(planningView, roomWindowEditElement, WindowDragHandleEditElement.WindowDragHandleId.Start);
				startHandle.Visible = planningView.CurrentTool is DaliControl.Controls.PlanningView.Tools.WindowTool.WindowTool;
				var startHandleNode = new EditElementPVDomNode(node, startHandle);
				node.AddChild(startHandleNode);
				editElementsMapping[startHandle] = startHandleNode;
				OnAdded(startHandle);
				var endHandle = new WindowDragHandleEditElement(planningView, roomWindowEditElement, WindowDragHandleEditElement.WindowDragHandleId.End);
				endHandle.Visible = planningView.CurrentTool is DaliControl.Controls.PlanningView.Tools.WindowTool.WindowTool;
				var endHandleNode = new EditElementPVDomNode(node, endHandle);
				node.AddChild(endHandleNode);
				editElementsMapping[endHandle] = endHandleNode;
				OnAdded(endHandle);
				var moveHandle = new WindowDragHandleEditElement(planningView, roomWindowEditElement, WindowDragHandleEditElement.WindowDragHandleId.Move);
				moveHandle.Visible = planningView.CurrentTool is DaliControl.Controls.PlanningView.Tools.WindowTool.WindowTool;
				var moveHandleNode = new EditElementPVDomNode(node, moveHandle);
				node.AddChild(moveHandleNode);
				editElementsMapping[moveHandle] = moveHandleNode;
				OnAdded(moveHandle);
			}
			else if (planElement is IHelperLine)
			{
				root.AddChild(node);
				planElementsMapping[planElement] = node;
				var helperLine = planElement as IHelperLine;
				var helperLineEditElement = new HelperLineEditElement(planningView, helperLine);
				var editElementNode = new EditElementPVDomNode(node, helperLineEditElement);
				node.AddChild(editElementNode);
				editElementsMapping[helperLineEditElement] = editElementNode;
				OnAdded(helperLineEditElement);
				// The handle id comes before the line's edit element here, unlike the order used
				// for door and window handles.
				var startHandle = new HelperLineDragHandleEditElement(planningView, HelperLineDragHandleEditElement.HelperLineDragHandleId.Start, helperLineEditElement);
				startHandle.Visible = planningView.CurrentTool is DaliControl.Controls.PlanningView.Tools.HelperLineTool.HelperLineTool;
				var startHandleNode = new EditElementPVDomNode(node, startHandle);
				node.AddChild(startHandleNode);
				editElementsMapping[startHandle] = startHandleNode;
				OnAdded(startHandle);
				var endHandle = new HelperLineDragHandleEditElement(planningView, HelperLineDragHandleEditElement.HelperLineDragHandleId.End, helperLineEditElement);
				endHandle.Visible = planningView.CurrentTool is DaliControl.Controls.PlanningView.Tools.HelperLineTool.HelperLineTool;
				var endHandleNode = new EditElementPVDomNode(node, endHandle);
				node.AddChild(endHandleNode);
				editElementsMapping[endHandle] = endHandleNode;
				OnAdded(endHandle);
			}
			else if (planElement is ILightFixture)
			{
				root.AddChild(node);
				planElementsMapping[planElement] = node;
				var lightFixture = planElement as ILightFixture;
				var lightFixtureEditElement = new LightFixtureEditElement(planningView, lightFixture);
				var editElementNode = new EditElementPVDomNode(node, lightFixtureEditElement);
				node.AddChild(editElementNode);
				editElementsMapping[lightFixtureEditElement] = editElementNode;
				OnAdded(lightFixtureEditElement);
				// Vertex handles follow the same index rule as room handles. They are shown when
				// the current tool is a BaseLightFixtureTool or derives from it.
				foreach (ShapeVertex shapeVertex2 in lightFixture.Shape.GetVertices())
				{
					if (!shapeVertex2.Invisible)
					{
						var lightFixtureDragHandleEditElement = new LightFixtureDragHandleEditElement(planningView, shapeVertex2.Index, lightFixtureEditElement);
                        lightFixtureDragHandleEditElement.Visible = planningView.CurrentTool is DaliControl.Controls.PlanningView.Tools.BaseLightFixtureTool;
						var handleNode = new EditElementPVDomNode(node, lightFixtureDragHandleEditElement);
						node.AddChild(handleNode);
						editElementsMapping[lightFixtureDragHandleEditElement] = handleNode;
						OnAdded(lightFixtureDragHandleEditElement);
					}
				}
			}
		}

		/// <summary>
		/// Only plan elements that got a group node count, so an invisible virtual device or an
		/// unlisted type gives false.
		/// </summary>
		public bool Contains(IPlanElement planElement)
		{
			return planElementsMapping.ContainsKey(planElement);
		}

		/// <summary>
		/// Raised once for each edit element, after its node and mapping exist.
		/// </summary>
		protected virtual void OnAdded(IEditElement item)
		{
			if (Added != null)
			{
				Added(this, new EditElementEventArgs(item));
			}
		}

		/// <summary>
		/// Raised before the element is disposed, both by Remove and by Clear.
		/// </summary>
		protected virtual void OnRemoved(IEditElement item)
		{
			if (Removed != null)
			{
				Removed(this, new EditElementEventArgs(item));
			}
		}

        /// <summary>
        /// Requests every plan element of the floor regardless of visibility; the only visibility
        /// filter afterwards is the VisibleInPlan check for virtual devices.
        /// </summary>
        private void FillInternal(PlanningViewControl planningView, IBuilding building, IFloor floor)
		{
            foreach (IPlanElement planElement in building.GetPlanElementsForFloor(floor,PlanElementVisibility.All))
			{
				CreateAndAddEditElementsForPlanElement(planElement, planningView);
			}
		}
	}
}

/*
 * Stores elements that have rectangular bounds in a quadtree so that an area query only visits the
 * parts of the plan that can overlap it. QuadTree owns a single root Node that covers the fixed
 * bounds given to the constructor, and it passes Add, Remove and Query calls down to that root.
 * Each Node sends an element to one of four lazily created child quarters when the element lies
 * entirely on one side of both centre lines, and otherwise keeps it in its own list. Remove prunes
 * child nodes that become empty, and QuadTreeStatistics counts every node ever built.
 */
using GeometryLib;
using System.Collections.Generic;
using System;

namespace DaliControl.Core.GeometryCheck
{
	/// <summary>
	/// Helper class for statistics about the QuadTree.
	/// Counts how often quadtree nodes are constructed (nodeAllocationCounter).
	/// This helps to optimize the quadtree for performance.
	/// </summary>
	static class QuadTreeStatistics
	{
		/// <summary>
		/// Every Node constructor increments this counter and nothing resets it, so Clear adds one
		/// more count for its new root.
		/// </summary>
		public static int nodeAllocationCounter = 0;
	}
	/// <summary>
	/// Quadtree
	/// </summary>
	// Warning. I try to keep the quadtree small in memory. This means there will be many quadtree nodes.
	// When changing the implementation you must be aware that rectangles are value types, so you have to make a copy of the rectangle when you need to return it.
	class QuadTree<T> where T : class, IBounded
	{
		/// <summary>
		/// The bounds are kept so that Clear can build a fresh root of the same size.
		/// </summary>
		public QuadTree(RectangleD bounds)
		{
			this.bounds = bounds;
			this.root = new Node(bounds);
		}
		//inserts an element into the quadtree
		public void Add(T elem)
		{
			root.Add(elem, 0);
		}
		//Removes an element from the quadtree
		public void Remove(T elem)
		{
			// A node returns false when the search path ends at a node that has no element list; a
			// list that lacks the element throws inside the node instead.
			if (!root.Remove(elem))
				throw new System.InvalidOperationException("Element was not removed!");
		}

		public void Clear()
		{
			// Dropping the root discards the whole tree at once instead of removing elements one
			// by one.
			root = new Node(bounds);
		}

		//returns an array of all the elements that overlap the specified rectangle
		public T[] Query(RectangleD rect)
		{
			var result = new List<T>();
			root.Query(rect, result);
			// Each call builds a new array, so callers can keep it while the tree changes.
			return result.ToArray();
		}

		public enum Quadrant : int
		{
			/// <summary>
			/// None means that the element stays in the current node rather than moving to a child.
			/// </summary>
			None = -1,
			PX_PY = 0, // positive x and positive y
			PX_NY = 1, // positive x and negative y
			NX_NY = 2, // negative x and negative y
			NX_PY = 3  // negative x and positive y
		}

		public class Node
		{
			/// <summary>
			/// Nodes at depth 8 keep every element in their own list, which limits how far the tree
			/// can subdivide.
			/// </summary>
			private const int MAX_DEPTH = 8;

			public Node(RectangleD bounds)
			{

				QuadTreeStatistics.nodeAllocationCounter++;

				this.bounds = bounds;
			}

			public void Add(T elem, int depth)
			{
				var q = Quadrant.None;
				var elemBounds = elem.Bounds.Normalize();
				// Empty bounds, or a node already at MAX_DEPTH, leave q as None, so the element is
				// stored in this node.
				if (!elemBounds.IsEmpty
					&& (depth < MAX_DEPTH))
				{
					var center = bounds.GetCenter();
					// Example: in a node spanning (0,0,100,100), the centre is (50,50); an element
					// with X=10 and Width=20 ends at 30, which is less than 50, and with Y=60,
					// which is greater than 50, it goes to NX_PY at index 3. An element that
					// touches or crosses a centre line stays in this node.
					if (elemBounds.X + elemBounds.Width < center.X)
					{
						if (elemBounds.Y + elemBounds.Height < center.Y)
							q = Quadrant.NX_NY;
						else if (elemBounds.Y > center.Y)
							q = Quadrant.NX_PY;
					}
					else if (elemBounds.X > center.X)
					{
						if (elemBounds.Y + elemBounds.Height < center.Y)
							q = Quadrant.PX_NY;
						else if (elemBounds.Y > center.Y)
							q = Quadrant.PX_PY;
					}
				}
				if (q != Quadrant.None)
				{
					int index = (int)q;
					// Children are created only when the first element needs them, and Remove sets
					// them back to null when they empty.
					if (children[index] == null)
						children[index] = new Node(CalcChildBounds(q));
					children[index].Add(elem, depth + 1);
				}
				else
				{
					if (elems == null)
						elems = new List<T>();
					// Adding the same element twice to one node throws, so a duplicate is never
					// stored.
					if (elems.Contains(elem))
						throw new InvalidOperationException("Cannot add an element to a quadtree node that is already added");
					elems.Add(elem);
				}
			}

			public bool Remove(T elem)
			{
				var q = Quadrant.None;
				// This repeats the quadrant test from Add without the depth limit, so an element's
				// bounds must be unchanged since it was added, or the search follows a different
				// path.
				var r = elem.Bounds.Normalize();
				if (!r.IsEmpty)
				{
					var center = bounds.GetCenter();
					if (r.X + r.Width < center.X)
					{
						if (r.Y + r.Height < center.Y)
							q = Quadrant.NX_NY;
						else if (r.Y > center.Y)
							q = Quadrant.NX_PY;
					}
					else if (r.X > center.X)
					{
						if (r.Y + r.Height < center.Y)
							q = Quadrant.PX_NY;
						else if (r.Y > center.Y)
							q = Quadrant.PX_PY;
					}
				}
				int index = (int)q;
				if ((q != Quadrant.None)
					&& (children[index] != null))
				{
					bool result = children[index].Remove(elem);
					// An emptied child is unlinked only when it also has no children, which keeps
					// the path to any deeper elements intact.
					if ((children[index].elems == null) || (children[index].elems.Count == 0))
					{
						bool hasChildren = false;
						for (int i = 0; i < 4; i++)
						{
							if (children[index].children[i] != null)
								hasChildren = true;
						}
						if (!hasChildren)
							children[index] = null;
					}
					return result;
				}
				else
				{
					if (elems != null)
					{
						if (!elems.Remove(elem))
							throw new InvalidOperationException("Could not delete an element");
                        // Resetting the list to null lets the parent's check above treat this node
                        // as empty and prune it.
                        if (elems.Count == 0) {
                            elems = null;
                        }
						return true;
					}
					else
						return false;
				}
			}

			// Adds all elements of this node and its subnodes that intersect with rect to result.
			public void Query(RectangleD rect, List<T> result)
			{
				// A node that does not meet the rectangle is skipped together with its whole
				// subtree.
				if (!bounds.IntersectsWith(rect, true))
					return;
				// When the query rectangle covers this whole node, every element below it is
				// collected without a separate intersection test.
				if (rect.Contains(bounds))
				{
					AddAllRecursive(result);
				}
				else
				{
					for (int i = 0; i < 4; i++)
					{
						if (children[i] != null)
							children[i].Query(rect, result);
					}
					if (elems != null)
					{
						foreach (T elem in elems)
						{
							var r = elem.Bounds;
							if (r.IntersectsWith(rect, true))
								result.Add(elem);
						}
					}
				}
			}

			private void AddAllRecursive(List<T> result)
			{
				for (int i = 0; i < 4; i++)
				{
					if (children[i] != null)
						children[i].AddAllRecursive(result);
				}
				if (elems != null)
				{
                    foreach (T elem in elems) 
                    {
						result.Add(elem);
                    }
				}
			}

			/// <summary>
			/// Each child is one quarter of this node with half its width and height. Example: for
			/// (0,0,100,100), PX_NY gives (50,0,50,50) and PX_PY gives (50,50,50,50).
			/// </summary>
			private RectangleD CalcChildBounds(Quadrant quadrant)
			{
                var center = bounds.GetCenter();
                switch (quadrant) 
                {
                    case Quadrant.NX_NY:
                        return new RectangleD(
                            bounds.X,
                            bounds.Y,
                            bounds.Width / 2,
                            bounds.Height / 2);
                    case Quadrant.PX_NY:
                        return new RectangleD(
                            center.X,
                            bounds.Y,
							bounds.Width / 2,
							bounds.Height / 2);
                    case Quadrant.NX_PY:
                        return new RectangleD(
                            bounds.X,
							center.Y,
							bounds.Width / 2,
                            bounds.Height / 2);
                    case Quadrant.PX_PY:
                        return new RectangleD(
                            center.X,
                            center.Y,
                            bounds.Width / 2,
                            bounds.Height / 2);
                    default:
                        throw new ArgumentException("Invalid quadrant given", "quadrant");
                }
			}

			/// <summary>
			/// Recursive: the node is empty only when neither it nor any existing descendant holds
			/// an element.
			/// </summary>
			public bool IsEmpty
			{
                get 
                {
					if (elems != null && elems.Count > 0)
						return false;
					for (int i = 0; i < 4; i++)
					{
						if (children[i] != null && !children[i].IsEmpty)
							return false;
					}
					return true;
                }
			}

			public RectangleD Bounds
			{
				get
				{
					return bounds;
				}
			}

			/// <summary>
			/// Remains null until this node stores its first element, and Remove sets it back to
			/// null when the list empties.
			/// </summary>
			public List<T> elems;
			private RectangleD bounds;
			public Node[] children = new Node[4];
		}

		public Node root;
		public RectangleD bounds;
	}
}

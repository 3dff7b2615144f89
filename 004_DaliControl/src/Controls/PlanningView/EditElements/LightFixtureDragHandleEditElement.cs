/*
 * Places a drag handle on one vertex of a light fixture's shape so the outline can be reshaped.
 * The handle's index picks the vertex. UpdatePosition moves the handle to that vertex, updates its
 * entry in the planning view's DOM tree and invalidates both the old and new positions. The owning
 * LightFixtureEditElement supplies the fixture and its shape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GeometryLib;
using DaliControl.Core;
using DaliControl.Core.HelperLines;
using DaliControl.Core.Shapes;
using DaliControl.Core.LightFixtures;

namespace DaliControl.Controls.PlanningView.EditElements
{
	/// <summary>
	/// Wraps a light fixture edit points. Used for dragging the light fixture shape.
	/// </summary>
	internal class LightFixtureDragHandleEditElement : PlanElementDragHandleEditElement
	{
		/// <summary>
		/// Pairs a light fixture with a vertex index.
		/// </summary>
		private class LightFixtureDragHandleID
		{
			#region Construction

			public LightFixtureDragHandleID(ILightFixture lightFixture, int index)
			{
				this.lightFixture = lightFixture;
				this.index = index;
			}


			#endregion

			#region Properties

			public ILightFixture LightFixture
			{
				get { return lightFixture; }
			}

			public int Index
			{
				get { return index; }
			}

			#endregion

			#region Data Members

			private ILightFixture lightFixture;
			private int index;

			#endregion
		}

		/// <summary>
		/// Creates a new LightFixtureDragHandleEditElement instance.
		/// </summary>
		/// <param name="planningView">the planning view control that owns the lightFixtureEditElement</param>
		/// <param name="index">The index into the shapes points of this drag handle</param>
		/// <param name="lightFixtureEditElement">the edit element that owns this drag handle</param>
		public LightFixtureDragHandleEditElement(PlanningViewControl planningView, int index, LightFixtureEditElement lightFixtureEditElement)
			: base(planningView, index, lightFixtureEditElement.PlanElement)
		{
			// The index is passed to the base constructor and also kept here; Index returns this
			// copy.
			this.lightFixtureEditElement = lightFixtureEditElement;
			this.index = index;
			// Positions the handle at once and repaints immediately.
			UpdatePosition(true);
		}

		public override string ToString()
		{
			return base.ToString() + " Index=" + index + " LightFixture=" + lightFixtureEditElement.LightFixture.Name;
		}

		public override Cursor Cursor
		{
			get { return Cursors.Cross; }
		}
		/// <summary>
		/// Invoked when the shape, for which the drag handle shows its points, was changed.
		/// This method then updates the position of the actual drag handle.
		/// </summary>
        /// <param name="doUpdate">Indicates whether the drawing should be updated even before the method returns.</param>
		public override void UpdatePosition(bool doUpdate)
		{
			ShapeVertex[] vertices = lightFixtureEditElement.LightFixture.Shape.GetVertices();
			// An index past the current vertex count, for example after the shape has lost
			// vertices, leaves the handle unchanged.
			if (index < vertices.Length)
			{
                // The handle is invalidated before and after moving, so both the old and new spots
                // are redrawn.
                Invalidate();
                Point offset = lightFixtureEditElement.Offset;
				offset = new Point(0,0);
				Position = (vertices[index].Position + PlanningView.PhysicalToLogical(new PointF(offset.X, offset.Y)));
				// Updates the handle's entry in the DOM tree so later lookups see the new
				// position.
				this.PlanningView.PVDomTree.UpdateInTree(this);
                Invalidate();
                // When doUpdate is false, this method only invalidates.
                if (doUpdate)
                {
                    this.PlanningView.UpdateDrawing();
                }
			}
		}

		#region Private Methods

		protected override void DisposeCore()
		{
			base.DisposeCore();
		}

		#endregion

        #region Properties

        public ILightFixture LightFixture
        {
            get { return lightFixtureEditElement.LightFixture; }
        }

        public override int Index
        {
            get
            {
                return index;
            }
        }

        #endregion
		#region Data Members
		private LightFixtureEditElement lightFixtureEditElement;
		int index = -1;
		#endregion

	}
}

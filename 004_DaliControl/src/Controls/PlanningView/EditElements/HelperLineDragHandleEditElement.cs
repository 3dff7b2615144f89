/*
 * Keeps a drag handle pinned to one end of a helper line. The Start handle follows the first
 * vertex of the line shape and the End handle follows the second. The owning HelperLineEditElement
 * supplies the line and calls UpdatePosition when its offset changes. The position is also
 * recomputed at construction and on content or geometry changes. The handle's id is stored in the
 * base Tag, and Index returns the same value.
 */
using System;
using System.Windows.Forms;
using GeometryLib;
using DaliControl.Core;
using DaliControl.Core.Common;
using DaliControl.Core.HelperLines;
using DaliControl.Core.Shapes;
using DaliControl.Core.Buildings;
using DaliControl.Core.Floors;
using DaliControl.Core.LightFixtures;
using DaliControl.Controls.PlanningView.DrawElements;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Controls.PlanningView.EditElements
{
	/// <summary>
	/// Wraps a drag handle of a helper line.
	/// </summary>
	internal class HelperLineDragHandleEditElement : BaseDragHandleEditElement
	{
        /// <summary>
        /// The values are used as vertex indices into the line shape and are returned by Index, so
        /// Start must stay 0 and End must stay 1.
        /// </summary>
        public enum HelperLineDragHandleId
		{
			Start = 0,
			End = 1,
		}

		/// <summary>
		/// Creates a new HelperLineDragHandleEditElement instance.
		/// </summary>
        /// <param name="planningView">the planning view control that owns the helperLineEditElement</param>
        /// <param name="id">the id of the drag handle. It determines what part of the helperline the drag handle controls.</param>
        /// <param name="helperLineEditElement">the edit element that owns the drag handle</param>
		public HelperLineDragHandleEditElement(PlanningViewControl planningView, HelperLineDragHandleId id, HelperLineEditElement helperLineEditElement)
			: base(planningView, id)
		{
			// This must be assigned before UpdatePositionInternal runs, because that method reads
			// the owner's line.
			this.helperLineEditElement = helperLineEditElement;
			UpdatePositionInternal();
		}

		private void helperLine_Changed(object sender, CommonChangedEventArgs<ICommon> e)
		{
			// Any other change reason leaves the handle where it is.
			switch (e.Reason)
			{
				case CommonChangeReason.Content:
				case CommonChangeReason.Geometry:
					UpdatePositionInternal();
					break;
			}
		}

		public override string ToString()
		{
			return base.ToString() + " id=" + Id;
		}

        public void UpdatePosition()
        {
            UpdatePositionInternal();
        }

		#region Private Methods

		protected override void DisposeCore()
		{
			base.DisposeCore();
		}

		private void UpdatePositionInternal()
		{
			// The cached line is refreshed from the owner on every call. The as-cast yields null
			// if the owner's plan element is not a helper line.
			IHelperLine ill = helperLineEditElement.PlanElement as IHelperLine;
            helperLine = ill;

			switch (Id)
			{
				case HelperLineDragHandleId.Start:
					Position = helperLineEditElement.HelperLine.Shape.GetVertices()[0].Position;
					break;
				case HelperLineDragHandleId.End:
					Position = helperLineEditElement.HelperLine.Shape.GetVertices()[1].Position;
					break;
			}
		}

		#endregion

		#region Properties

		public HelperLineEditElement HelperLineEditElement
		{
			get { return helperLineEditElement; }
		}

		public IHelperLine HelperLine
		{
			get { return helperLine; }
		}

		public HelperLineDragHandleId Id
		{
			// Reads back the id that was handed to the base constructor, which is kept in Tag.
			get { return (HelperLineDragHandleId)Tag; }
		}

		public override HitTestType HitTestType
		{
			get { return HitTestType.HelperLineDragHandle; }
		}

        public override int Index
        {
            get
            {
                return (int)Id;
            }
        }

		public override IPlanElement PlanElement
		{
			get { return helperLine; }
		}

		#endregion

		#region Data Members

		private HelperLineEditElement helperLineEditElement;
		private IHelperLine helperLine;

		#endregion
	}
}

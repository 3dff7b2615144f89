/*
 * Wraps a DevExpress check box as an attribute editor. It vetoes edits unless the current user
 * level meets the level required for SetAttributeValueCommand. Value-change and leave
 * notifications are forwarded to handlers attached through IAttributeEditorControl. Both
 * notifications share one guard flag, so while a handler runs, any value change it makes is
 * neither vetoed nor announced again.
 */
using System;
using System.Diagnostics.Contracts;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using DaliControl.Core.Attributes;
using DaliControl.Core.Attributes.Commands;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Util;
using DaliControl.Core;

namespace DaliControl.Controls.Parameters.Editors
{
    internal class BoolCheckEditAttributeEditorControl : CheckEdit, IAttributeEditorControl
    {
        public BoolCheckEditAttributeEditorControl(IAttribute attribute)
            : base()
        {
			Properties.NullStyle = StyleIndeterminate.Unchecked;

			this.attribute = attribute;			
        }

		protected override void OnEditValueChanging(ChangingEventArgs e)
		{
            // While one of this control's handlers is running, a change passes without the
            // user-level check, because it comes from code rather than from the user.
            if (inUpdatingEditValue) {
                e.Cancel = false;
            }
            else {
			    e.Cancel =
				    !UserLevelChecks.RequiredUserLevelSatisfied(
					    RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetAttributeValueCommand)));
            }

			// Cancel is set before the base call, so the base handling sees the decision that was
			// already made.
			base.OnEditValueChanging(e);
		}

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            
            OnEditValueChanged2();
        }

		protected override void OnEditorLeave(EventArgs e)
        {
            base.OnEditorLeave(e);
                        
            OnEditorLeave2();
        }

		protected virtual void OnEditorLeave2()
		{
			if (inUpdatingEditValue) {
				return;
			}

			// The flag is set before raising, so a handler that writes EditValue starts no second
			// notification; finally clears it even if a handler throws.
			inUpdatingEditValue = true;
			try {
				if (editorLeave != null) {
					editorLeave(this, new EditValueChangedEventArgs(true));
				}
			} finally {
				inUpdatingEditValue = false;
			}
		}

		protected virtual void OnEditValueChanged2()
		{
			if (inUpdatingEditValue) {
				return;
			}

			inUpdatingEditValue = true;
			try {
				if (editValueChanged != null) {
					editValueChanged(this, new EditValueChangedEventArgs(true));
				}
			} finally {
				inUpdatingEditValue = false;
			}
		}

		public new string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		object IAttributeEditorControl.EditValue
		{
			get { return base.EditValue; }
			set { base.EditValue = value; }
		} 

		event EventHandler<EditValueChangedEventArgs> IAttributeEditorControl.EditValueChanged {
			add { editValueChanged += value; }
			remove { editValueChanged -= value; }
		}
		
		event EventHandler<EditValueChangedEventArgs> IAttributeEditorControl.EditorLeave {
			add { editorLeave += value;	}
			remove { editorLeave -= value; }
		}

		bool IAttributeEditorControl.ReadOnly 
		{
			get { return Properties.ReadOnly; }
			set { Properties.ReadOnly = value; }
		}

		public IAttribute Attribute 
		{
			get { return attribute; }
		}
		
        public void ForcedDisable()
        {
        }

        public bool IsForcedDisabled
        {
            get { return false; }
        }

		
		private EventHandler<EditValueChangedEventArgs> editValueChanged;
		private EventHandler<EditValueChangedEventArgs> editorLeave;
		/// <summary>
		/// Shared by both notification paths and by the veto; true only while an editValueChanged
		/// or editorLeave handler is executing.
		/// </summary>
		private bool inUpdatingEditValue;
		
		private IAttribute attribute;
    }
}

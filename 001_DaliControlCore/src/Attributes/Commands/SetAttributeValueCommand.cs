/*
 * Undoable command that sets one attribute of an attributed object to a new value. The first
 * Execute records the value it replaces, and Unexecute writes that value back. A later Execute for
 * redo sets the new value again without reading the old value a second time.
 */
using System;
using System.Linq;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Devices;
using DaliControl.Core.Functions;
using DaliControl.Core.Interfaces;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.Resources.Commands;

namespace DaliControl.Core.Attributes.Commands {
    [InducesHookCall(CommandManagerHookCallWhen.AfterAdd, "UpdateStubVisibilities", 1)]
    [InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "RunFunctionCheck", 2)]
    [InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "UpdatePPItems", 0)]
    public class SetAttributeValueCommand : BaseCommand, IUpdatePPItemsCommand, IUpdateStubVisibilitiesCommand{
        //Subject -> was the attribute from
        private IAttributed subject;
        private IAttribute attribute;

        public IAttributed Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public IAttribute Attribute
        {
            get { return attribute; }
            set { attribute = value; }
        }

        private object value;

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        //speichert im ersten durchlauf den vorherigen wert
        private bool firstTime = true;
        
        private object previousValue;
        public override void Execute(ICommandEnvironment env)
        {
            // Example: the attribute holds 10 and Value is 50. The first Execute stores 10 and
            // sets 50, Unexecute sets 10, and redo sets 50 while keeping 10 as the undo value.
            if (firstTime) {
                previousValue = subject.GetAttributeValue(attribute);
                firstTime = false;
            }
            subject.SetAttributeValue(attribute, value);
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            // Depends on Execute having run at least once, because previousValue stays null until
            // then.
            subject.SetAttributeValue(attribute, previousValue);
        }

        public override string Description
        {
            get
            {
                return string.Format(CommonCommandResources.SetAttributeValueCommand_Description, attribute.ParameterTemplate.Name, value.ToString());
            }
        }

        #region IUpdatePPItemsCommand Members

        /// <summary>
        /// Exposes Subject under the name that IUpdatePPItemsCommand requires.
        /// </summary>
        public IAttributed Attributed {
            get { return Subject; }
        }

        #endregion

        public bool NeedToUpdateStubVisibilities {
            // Only attribute changes on an IFunction ask for stub visibilities to be recomputed.
            get { return Subject is IFunction; }
        }
    }
}

/*
 * Holds a bus event-type value with a validity flag and state. Each setter notifies through
 * SendChangeMessage, except the plain Wert property.
 */
using Common;


namespace DaliCommunication
{
    public class ValidDaliEventType : ValidBase
    {
        private TypeDaliEventType wert;
        public TypeDaliEventType Wert
        {
            get { return wert; }
            // Sets the value without changing validity and without sending a change message.
            set { wert = value; }
        }

        /// <summary>
        /// Marks the value valid in both valid and validState, then notifies.
        /// </summary>
        public TypeDaliEventType ValidWert
        {
            set
            {
                this.wert = value;
                valid = true;
                validState = TypeValidState.Valid;
                SendChangeMessage();
            }
        }
        /// <summary>
        /// Replaces the value but keeps the current validity, then notifies.
        /// </summary>
        public TypeDaliEventType ValidUnchangedWert
        {
            set
            {
                this.wert = value;
                SendChangeMessage();
            }
            get
            {
                return wert;
            }
        }
        /// <summary>
        /// Copies value, valid and validState from another instance, then notifies once.
        /// </summary>
        public ValidDaliEventType SetValidDaliEventType
        {
            set
            {
                this.wert = value.wert;
                this.valid = value.valid;
                this.validState = value.validState;
                SendChangeMessage();
            }
        }
        public override StringObject ToStringObject()
        {
            return new StringObject(ToString(), this.Valid);
        }
        public override string ToString()
        {
            return (wert.ToString());
        }

        public ValidDaliEventType(DataItemDiscriptor dataItem, Element element)
        {
            this.dataItem = dataItem;
            this.element = element;
        }

        public ValidDaliEventType()
        {
        }
    }
}

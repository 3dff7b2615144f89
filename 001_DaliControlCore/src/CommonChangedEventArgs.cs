/*
 * Adds a change reason to the single-object event data: the item goes to the base class, the
 * reason is kept here, and both are read-only after construction.
 */
namespace DaliControl.Core
{
    /// <summary>
    /// Eine Klasse um Events für Änderungen an Objekten zu notifizieren, die nur ein Objekt haben.
    /// </summary>
    /// <typeparam name="T">Das Objekt.</typeparam>
    public class CommonChangedEventArgs<T> : CommonEventArgs<T>
        where T : class
    {
        /// <summary>
        /// Der Grund für die Änderung.
        /// </summary>
        private CommonChangeReason reason;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="item">Das Objekt.</param>
        /// <param name="reason">Der Grund für die Änderung.</param>
        public CommonChangedEventArgs(T item, CommonChangeReason reason)
            : base(item)
        {
            // The reason is stored as given, and no check ties it to the item.
            this.reason = reason;
        }

        /// <summary>
        /// Liefert den Grund für die Änderung.
        /// </summary>
        public CommonChangeReason Reason
        {
            get
            {
                return reason;
            }
        }
    }
}

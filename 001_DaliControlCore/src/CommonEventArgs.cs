/*
 * Event data that carries a single reference-typed object, stored as passed (null included) and
 * returned unchanged by Item.
 */
namespace DaliControl.Core
{
    using System;

    /// <summary>
    /// Eine Klasse um Events zu notifizieren, die nur ein Objekt haben.
    /// </summary>
    /// <typeparam name="T">Das Objekt.</typeparam>
    public class CommonEventArgs<T> : EventArgs
        where T : class
    {
        /// <summary>
        /// Das Objekt.
        /// </summary>
        private T item;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="item">Das Objekt.</param>
        public CommonEventArgs(T item)
        {
            // No copy is made, so handlers receive the very instance that was raised with.
            this.item = item;
        }

        /// <summary>
        /// Liefert das Objekt.
        /// </summary>
        public T Item
        {
            get
            {
                return item;
            }
        }
    } // CommonEventArgs
}

/*
 * Fixed sample rows for showing the command list without a command manager: three ordinary
 * commands and a final marker that is also the next command. The list is static and shared by
 * every instance, and both enumerators return its enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DaliControl.Forms.Debug
{
    public class DebugCommandListControlTestItems : IEnumerable<DebugCommandListControlCommandItem>
    {
        /// <summary>
        /// The last row sets both flags, so its Background is opaque orange, its Background2 is the
        /// half-transparent tint and its text is bold.
        /// </summary>
        static List<DebugCommandListControlCommandItem> items = new List<DebugCommandListControlCommandItem>() {
            new DebugCommandListControlCommandItem() { Index = 0, Text = "CommandItem 1", IsModifiedBefore = false },
            new DebugCommandListControlCommandItem() { Index = 1, Text = "CommandItem 2", IsModifiedBefore = true },
            new DebugCommandListControlCommandItem() { Index = 2, Text = "CommandItem 3 with some longer text to to see how this fits into the list", IsModifiedBefore = true },
            new DebugCommandListControlCommandItem() { Index = 3, Text = "-", IsModifiedBefore = true, IsMarker = true, IsNextCommand = true },
        };

        public IEnumerator<DebugCommandListControlCommandItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}

/*
 * Keeps a list of debug variables, each a name, a start address and an element count. Name lookups
 * scan the list in order and compare names without regard to case, so with duplicate names the
 * first entry wins. MakeReady must sort the list by address before GetContentString is called,
 * because that method's scan relies on ascending addresses to stop early and to find the variable
 * whose range covers an address.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Bralatix
{
    public class BralatixDebug_VariableContainer
    {
        public List<BralatixDebug_Variable> container;

        public BralatixDebug_VariableContainer()
        {
            this.container = new List<BralatixDebug_Variable>();
        }
        public void Clear()
        {
            container.Clear();
        }
        public bool AddVariable(BralatixDebug_Variable variable)
        {
            container.Add(variable);
            return true;
        }
        public int GetCount()
        {
            return container.Count;
        }
        /// <summary>
        /// Returns null when the index is at or past the end of the list.
        /// </summary>
        public string GetName(int index)
        {
            if (container.Count > index)
            {
                return container[index].name;
            }
            else
            {
                return null;
            }
        }
        public BralatixDebug_Variable Get(string parName)
        {
            foreach (BralatixDebug_Variable o in container)
            {
                if (string.Compare(parName, o.name, true) == 0)
                {
                    return o;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns -1 when no name matches; a stored address is an UInt16, so -1 never equals a
        /// real address.
        /// </summary>
        public int GetAddressByName(string name)
        {
            foreach (BralatixDebug_Variable o in container)
            {
                if (string.Compare(name, o.name, true) == 0)
                {
                    return o.address;
                }
            }
            return -1;
        }
        public int GetArraySizeByName(string name)
        {
            foreach (BralatixDebug_Variable o in container)
            {
                if (string.Compare(name, o.name, true) == 0)
                {
                    return o.arraySize;
                }
            }
            return -1;
        }
        /// <summary>
        /// Finds the last variable starting at or below the address and checks whether the address
        /// falls inside its range. Example with A at 10 (size 1), B at 20 (size 4) and C at 30:
        /// address 22 gives "B[2] = value (0x..)", while address 25 is past 20+4 and prints as "25
        /// = value (0x..)".
        /// </summary>
        public string GetContentString(UInt16 address, Int16 wert)
        {
            Boolean found = false;
            BralatixDebug_Variable backVar = null;
            foreach (BralatixDebug_Variable o in container)
            {
                // An exact start match ends the search at once, even when arraySize is 0.
                if (o.address == address)
                {
                    backVar = o;
                    found = true;
                    break;
                }
                // Because the list is sorted, no later entry can start at or below the address.
                if (o.address > address)
                    break;
                backVar = o;
            }
            if ((backVar != null) && ((backVar.address + backVar.arraySize) > address))
                found = true;
            StringBuilder builder = new StringBuilder();
            if (found)
            {
                builder.Append(backVar.name);
                // Single values show no index; an exact match on an array prints "[0]".
                if (backVar.arraySize > 1)
                {
                    builder.Append("[");
                    builder.Append((address - backVar.address).ToString());
                    builder.Append("]");
                }
                builder.Append(" = ");
                builder.Append(wert.ToString());
                builder.Append(" (0x");
                // For a negative Int16, the hex format prints its 16-bit two's complement, for
                // example FFFF for -1.
                builder.Append(wert.ToString("X2"));
                builder.Append(")");
            }
            else
            {
                builder.Append(address.ToString());
                builder.Append(" = ");
                builder.Append(wert.ToString());
                builder.Append(" (0x");
                builder.Append(wert.ToString("X2"));
                builder.Append(")");
            }
            return builder.ToString();
        }
        /// <summary>
        /// Produces a header line, one line per variable in list order, and a closing "&lt;-" line.
        /// </summary>
        public override string ToString()
        {
            StringBuilder build = new StringBuilder();
            build.AppendLine("Variable Debug");
            foreach (BralatixDebug_Variable o in this.container)
            {
                build.Append(o.ToString());
            }
            build.AppendLine("<-");
            return build.ToString();
        }
        // erstmal liste sortieren
        public void MakeReady()
        {
            if (this.container.Count == 0)
            {
                return;
            }
            // List.Sort is not stable, so entries with the same address can end up in any order.
            this.container.Sort(CompareByIndex);
        }
        static int CompareByIndex(BralatixDebug_Variable x, BralatixDebug_Variable y)
        {
            if (x.address < y.address)
            {
                return -1;
            }
            else if (x.address > y.address)
            {
                return 1;
            }
            return 0;
        }
    }
    public class BralatixDebug_Variable
    {
        public string name;
        public UInt16 address;
        /// <summary>
        /// A plain value counts as an array of one. Because this field is a byte, the count stays
        /// between 0 and 255.
        /// </summary>
        public byte arraySize = 1;
        public BralatixDebug_Variable()
        {
        }
        public BralatixDebug_Variable(string name, UInt16 address, byte arraySize)
        {
            this.name = name;
            this.address = address;
            this.arraySize = arraySize;
        }
        public BralatixDebug_Variable(string name, UInt16 address)
        {
            this.name = name;
            this.address = address;
            this.arraySize = 1;
        }
        /// <summary>
        /// Formats the variable as "  name[size] : address", leaving out the size when it is 1 or
        /// less.
        /// </summary>
        public override string ToString()
        {
            StringBuilder back = new StringBuilder();
            back.Append("  " + name);
            if (arraySize > 1)
                back.Append("[" + arraySize.ToString() + "]");
            back.Append(" : ");
            back.AppendLine(address.ToString());
            return back.ToString();
        }
    }
   
}

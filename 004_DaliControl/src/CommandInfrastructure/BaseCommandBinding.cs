/*
 * Binds one item of type TItem to a command type, with an optional group index. All three values
 * are fixed at construction and only read afterwards. CommandBindingsManager reads CommandType,
 * Item and GroupIndex from its binding argument to register and unregister bar items.
 */
using System;
using DevExpress.XtraBars;

namespace DaliControl.CommandInfrastructure
{
    // Base ICommandBinding implementation.
    internal class BaseCommandBinding<TItem> : ICommandBinding<TItem>
    {
        TItem item;
        Type commandType;
        /// <summary>
        /// -1 means the item belongs to no group, as the two-argument constructor passes.
        /// </summary>
        int groupIndex;

        // Constructors
        //------------------------------------------------------------------

        public BaseCommandBinding(TItem item, Type commandType)
            : this(item, commandType, -1)
        { 
        }

        public BaseCommandBinding(TItem item, Type commandType, int groupIndex)
        {
            this.item = item;
            this.commandType = commandType;
            this.groupIndex = groupIndex;
        }

        // Properties
        //------------------------------------------------------------------

        public TItem Item
        {
            get { return item; }
        }

        public Type CommandType
        {
            get { return commandType; }
        }

        public int GroupIndex
        {
            get { return groupIndex; }
        }
    }
}

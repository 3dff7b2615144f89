/*
 * Binds an item to a command type and a group index. CommandBindingGroups names the group index
 * values.
 */
using System;

#pragma warning disable 1591

namespace DaliControl.CommandInfrastructure
{
    internal interface ICommandBinding<TItem>
    {
        TItem Item { get;  }
        Type CommandType { get; }
        int GroupIndex { get; }
    }

    internal static class CommandBindingGroups
    {
        public const int RoomTreeContextMenuDeleteCommands = 0;
        public const int GroupsTreeContextMenuDeleteRemoveCommands = 1;

    }
}

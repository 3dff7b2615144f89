/*
 * Hooks of the CommandManager: a command type names hooks through InducesHookCall attributes, and
 * the manager calls the procedures registered under those names after the command was added,
 * undone or redone. The interfaces hand the hooks the data of the command.
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.Attributes;
using DaliControl.Core.Functions;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.CommandInfrastructure
{
    [Flags]
    public enum CommandManagerHookCallWhen
    {
        AfterAdd = 1,
        AfterUndo = 2,
        AfterRedo = 4,
        AfterAddUndoRedo = AfterAdd | AfterUndo | AfterRedo
    }

    public delegate void CommandManagerCommandHookProc(ICommand command, CommandManagerHookCallWhen when);

    public interface IUpdatePPItemsCommand
    {
        IAttributed Attributed { get; }
    }

    public interface IUpdateStubVisibilitiesCommand
    {
        bool NeedToUpdateStubVisibilities { get; }
    }

    public interface IUpdateSceneDynamicEnumsHookCommand
    {
        IFunction Function { get; }
    }

    public interface IUpdateRefBallastDynamicEnumsCommand
    {
        IFunction Function { get; }
        IVirtualDevice[] VirtualDevices { get; }
    }

    public interface IUpdateDynamicSceneFunctionBallastAttributes
    {
        IEnumerable<IFunction> Functions { get; }
    }
}

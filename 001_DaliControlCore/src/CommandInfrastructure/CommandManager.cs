/*
 * Keeps the project's edit history as one process-wide list of recorded commands. A cursor
 * separates done commands from undone ones, and a sorted list of markers splits the history into
 * undo/redo groups. Add runs a command and appends it, Undo and Redo walk back or forward to the
 * nearest marker, and SetMarker closes the current group. Each recorded entry remembers the
 * project's Modified flag and the current floor, so undo and redo can restore them. After every
 * executed, undone or redone command, attributes on the command's type select named hook
 * procedures, which may add follow-up commands or request a function check that runs once the
 * group is finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Log;
using DaliControl.Core.Attributes;
using System.ComponentModel;
using System.Collections;
using DaliControl.Core.Attributes.PP;
using DaliControl.Core.Groups;
using DaliControl.Core.StubVisibilities;
using DaliControl.Core.Functions.Commands;
using DaliControl.Core.Expressions;
using DaliControl.Core.Functions;
using DaliControl.Core.DynamicParameterItems;
using DaliControl.Core.FunctionCheck;
using XMLSolrodorConfig;
using DaliControl.Core.Attributes.Commands;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.Repository;
using DaliControl.Core.Floors;

namespace DaliControl.Core.CommandInfrastructure
{
  /// <summary>
  /// Only one instance exists, created on first access to Instance, so the history and the hooks
  /// are shared by every caller.
  /// </summary>
  public sealed class CommandManager
  {
    #region Command handling
    // Series of commands and markers
    List<Item> commands = new List<Item>();
    /// <summary>
    /// Markers stay ordered by ascending Index because new ones are always appended at
    /// commands.Count and RemoveOldestMarkers shifts all of them by the same amount; the binary
    /// searches below depend on this order.
    /// </summary>
    List<Marker> markers = new List<Marker>();
    /// <summary>
    /// Position of the first undone command: entries below it are executed, entries from it up to
    /// commands.Count can be redone, so 0 &lt;= nextCommand &lt;= commands.Count.
    /// </summary>
    int nextCommand;

    private const int DefaultMaxMarkers = 100;
    private int maxMarkers = DefaultMaxMarkers;

    /// <summary>
    /// Maps a hook name to a multicast delegate; every procedure registered under the same name
    /// runs when that name is triggered.
    /// </summary>
    Dictionary<string, CommandManagerCommandHookProc> hooks = new Dictionary<string, CommandManagerCommandHookProc>();

    /// <summary>
    /// A second action under an existing name is combined with the earlier ones instead of
    /// replacing them.
    /// </summary>
    public void RegisterHook(string hookName, CommandManagerCommandHookProc action)
    {
      CommandManagerCommandHookProc proc;
      if (hooks.TryGetValue(hookName, out proc))
      {
        hooks[hookName] = proc + action;
        return;
      }
      hooks[hookName] = action;
    }

    /// <summary>
    /// Removing the last action leaves the name in the map with a null delegate, which ExecuteHooks
    /// then skips; unknown names are ignored.
    /// </summary>
    public void UnregisterHook(string hookName, CommandManagerCommandHookProc action)
    {
      CommandManagerCommandHookProc proc;
      if (hooks.TryGetValue(hookName, out proc))
      {
        hooks[hookName] = proc - action;
      }
    }

    /// <summary>
    /// Called once from the private constructor, so these built-in hooks are present before any
    /// command can be added.
    /// </summary>
    private void RegisterAllHooks()
    {
      RegisterHook("UpdateSceneDynamicEnums", new CommandManagerCommandHookProc(hook_UpdateSceneDynamicEnums));
      RegisterHook("UpdateRefBallastDynamicEnums", new CommandManagerCommandHookProc(hook_UpdateRefBallastDynamicEnums));
      RegisterHook("RunFunctionCheck", new CommandManagerCommandHookProc(hook_RunFunctionCheck));
      RegisterHook("UpdatePPItems", new CommandManagerCommandHookProc(hook_UpdatePPItems));
      RegisterHook("UpdateStubVisibilities", new CommandManagerCommandHookProc(hook_UpdateStubVisibilities));
      RegisterHook("UpdateDynamicSceneFunctionBallastAttributes", new CommandManagerCommandHookProc(hook_UpdateDynamicSceneFunctionBallastAttributes));
    }

    /// <summary>
    /// Resets every dynamic enum attribute that holds the command's function Id back to its
    /// default, by adding SetAttributeValue commands.
    /// </summary>
    private void hook_UpdateSceneDynamicEnums(ICommand command, CommandManagerHookCallWhen when) 
    {
      IUpdateSceneDynamicEnumsHookCommand cmd = command as IUpdateSceneDynamicEnumsHookCommand;
      if (cmd == null)
      {
        return;
      }
      IFunction function = cmd.Function;
      foreach (IFunction fx in RepositoryService.GetFunctionRepository())
      {
        // The function itself is skipped; only references held by other functions are reset.
        if (fx != function)
        {
          foreach (IAttribute a in fx.GetAttributes())
          {
            if (a is DynamicEnumAttribute)
            {
              Object o = fx.GetAttributeValue(a);
              if (o.Equals(function.Id))
              {
                // Goes through Add, so outside an execution lock the reset is recorded after the
                // triggering command and falls into the same undo group.
                Instance.Add(new SetAttributeValueCommand { Attribute = a, Subject = fx, Value = a.GetDefaultValue(fx) });
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Resets dynamic enum values that hold the Id of one of the command's virtual devices. With a
    /// null Function every function in the repository is checked, otherwise only that one.
    /// </summary>
    private void hook_UpdateRefBallastDynamicEnums(ICommand command, CommandManagerHookCallWhen when)
    {
      IUpdateRefBallastDynamicEnumsCommand cmd = command as IUpdateRefBallastDynamicEnumsCommand;
      if (cmd == null)
      {
        return;
      }
      IFunction function = cmd.Function;
      // A set of Ids gives a quick lookup per attribute value; values that are not strings never
      // match.
      HashSet<string> vdids = new HashSet<string>(cmd.VirtualDevices.Select(x => x.Id));
      foreach (IFunction fx in RepositoryService.GetFunctionRepository())
      {
        if (function == null || function == fx)
        {
          foreach (IAttribute a in fx.GetAttributes())
          {
            if (a is DynamicEnumAttribute)
            {
              Object o = fx.GetAttributeValue(a);
              string s = o as string;
              if (s != null && vdids.Contains(s))
              {
                // Inside a recorded command's Execute the value is written directly and is not
                // recorded as its own command; outside the lock it becomes a recorded command.
                if (Instance.IsInExecutionLock)
                {
                  fx.SetAttributeValue(a, a.GetDefaultValue(fx));
                }
                else
                {
                  Instance.Add(new SetAttributeValueCommand { Attribute = a, Subject = fx, Value = a.GetDefaultValue(fx) });
                }
              }
            }
          }
        }
      }
    }


    /// <summary>
    /// Only sets the flag; the check runs later in RunFunctionCheckIfNecessary, so many commands in
    /// one group cause a single check.
    /// </summary>
    private void hook_RunFunctionCheck(ICommand command, CommandManagerHookCallWhen when)
    {
      needToRunFunctionCheck = true;
    }

    /// <summary>
    /// The second argument to PPCreator is true only when the hook fires after Add, false after
    /// undo or redo.
    /// </summary>
    private void hook_UpdatePPItems(ICommand command, CommandManagerHookCallWhen when)
    {
      IUpdatePPItemsCommand cmd = command as IUpdatePPItemsCommand;
      if (cmd == null)
      {
        return;
      }
      IAttributed a = cmd.Attributed;
      if (a != null)
      {
        PPCreator.UpdateVisibilityAndEnabledness(a, when == CommandManagerHookCallWhen.AfterAdd);
      }
    }

    /// <summary>
    /// Re-evaluates each function stub whose template names a stub-visibility class, by creating
    /// that class and asking it; only stubs whose visibility changes get a
    /// SetFunctionStubVisibility command.
    /// </summary>
    private void hook_UpdateStubVisibilities(ICommand command, CommandManagerHookCallWhen when)
    {
      IUpdateStubVisibilitiesCommand cmd = command as IUpdateStubVisibilitiesCommand;
      if (cmd == null || !cmd.NeedToUpdateStubVisibilities)
      {
        return;
      }
      foreach (IFunction function in RepositoryService.GetFunctionRepository())
      {
        foreach (IFunctionStub fs in function.Stubs)
        {
          if (fs.StubTemplate.StubVisibility != null)
          {
            // A reference that does not yield an IStubVisibility is skipped.
            IStubVisibility sv = ClassReferenceCreator.CreateClass(fs.StubTemplate.StubVisibility) as IStubVisibility;
            if (sv != null)
            {
              bool visible = sv.Visible(function, null);
              if (fs.IsVisible != visible)
              {
                Instance.Add(new SetFunctionStubVisibilityCommand { FunctionStub = fs, IsVisible = visible });
                // A stub that becomes hidden is also disconnected from all its groups and virtual
                // devices, each by its own recorded command.
                if (!visible)
                {
                  // ToList copies the collection first, so the loop keeps working even if the
                  // disconnect commands change fs.Groups or fs.VirtualDevices.
                  foreach (IGroupCommon group in fs.Groups.ToList())
                  {
                    Instance.Add(new DisconnectGroupFromFunctionStubCommand { FunctionStub = fs, Group = group });
                  }
                  foreach (IVirtualDevice vd in fs.VirtualDevices.ToList())
                  {
                    Instance.Add(new DisconnectVirtualDeviceFromFunctionStubCommand { FunctionStub = fs, VirtualDevice = vd });
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Hands a copied array of the command's functions to DynamicParameterItemsUpdater; a command
    /// with no function list does nothing.
    /// </summary>
    void hook_UpdateDynamicSceneFunctionBallastAttributes(ICommand command, CommandManagerHookCallWhen when)
    {
      IUpdateDynamicSceneFunctionBallastAttributes cmd = command as IUpdateDynamicSceneFunctionBallastAttributes;
      if (cmd == null)
      {
        return;
      }
      IFunction[] functions = null;
      if (cmd.Functions != null)
      {
        functions = cmd.Functions.ToArray();
      }
      if (functions != null)
      {
        DynamicParameterItemsUpdater.UpdateFunctions(functions, false);
      }
    }
    #endregion

    #region Instance
    /// <summary>
    /// Created by the first read of Instance and kept for the rest of the process.
    /// </summary>
    static CommandManager instance = null;

    private CommandManager()
    {
      RegisterAllHooks();
    }

    public static CommandManager Instance
    {
      get
        {
          if(instance == null)
            instance = new CommandManager();
          return instance;
        }
    }
    #endregion

    #region Properties
    /// <summary>
    /// Must be set before Add, Undo or Redo is called, since they read the project, the floor and
    /// the user level through it without null checks.
    /// </summary>
    ICommandEnvironment environment = null;
    public ICommandEnvironment Environment
    {
      get
        { return environment; }
      set
      {
        environment = value;
      }
    }

    /// <summary>
    /// True when at least one executed command lies before the cursor; markers play no part.
    /// </summary>
    public bool CanUndo
    {
      get
      {
        return (nextCommand > 0);
      }
    }

    /// <summary>
    /// True while undone commands remain between the cursor and the end of the list.
    /// </summary>
    public bool CanRedo
    {
      get
      {
        return (nextCommand < commands.Count);
      }
    }

    /// <summary>
    /// Uses the marker at or before the cursor, the one that closed the group Undo would revert,
    /// and returns an empty string without one. Example: markers at 3 and 5 with nextCommand 5 give
    /// the description of the marker at 5.
    /// </summary>
    public string UndoDescription
    {
      get
      {
        if (!CanUndo)
        {
          return string.Empty;
        }
        int markerIndex = FindPreviousNearestMarker(nextCommand);
        if (markerIndex <= -1 || markerIndex >= markers.Count)
        {
          return string.Empty;
        }
        return markers[markerIndex].Description;
      }
    }

    /// <summary>
    /// Uses the first marker after the cursor, the end of the group Redo would replay. Example:
    /// markers at 3 and 5 with nextCommand 3 give the description of the marker at 5.
    /// </summary>
    public string RedoDescription
    {
      get
      {
        if (!CanRedo)
        {
          return string.Empty;
        }
        int markerIndex = FindNextNearestMarker(nextCommand);
        if (markerIndex <= -1 || markerIndex >= markers.Count)
        {
          return string.Empty;
        }
        return markers[markerIndex].Description;
      }
    }

    /// <summary>
    /// Limits how many markers, and so undo groups, are kept; lowering it below the current count
    /// at once discards the oldest groups with their commands.
    /// </summary>
    public int MaxMarkers
    {
      get
      {
        return maxMarkers;
      }
      set
      {
        if(maxMarkers != value)
        {
          // Values below 2 are rejected, but only when they differ from the current value.
          if (value < 2)
          {
            throw new ArgumentOutOfRangeException("value", "MaxMarkers must be at least 2");
          }
          maxMarkers = value;
          // This will remove old markers exceeding the max if necessary
          if (markers.Count > maxMarkers)
          {
            RemoveOldestMarkers(markers.Count - maxMarkers);
          }

        }
      }
    }

    /// <summary>
    /// Counts nested executions of recorded commands; while it is above zero, Undo, Redo, Clear,
    /// SetMarker and the public Prune throw.
    /// </summary>
    int executionLockCount = 0;
    public bool IsInExecutionLock
    {
      get
      {
        return executionLockCount > 0;
      }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Returns false without recording if CanExecute or PrepareExecute refuse. Immediate commands
    /// run at once and are never recorded, never prune the redo area and never set the Modified
    /// flag; all others discard the redo area, are appended, run under the lock and mark the
    /// project modified unless suppressed. Hooks run after the lock is released, so commands they
    /// add are recorded after this one within the same open group.
    /// </summary>
    public bool Add(ICommand command)
    {
      if (!command.CanExecute(environment))
      {
        return false;
      }
      // A user level below the command's requirement is only written to the log; the command still
      // goes ahead.
      if (Environment.CurrentUserLevel < command.RequiredUserLevel)
      {
        Logger.SLogByLine(TraceLevel.Warning, "DaliControl.Core\\CommandInfrastructure\\CommandManager.cs", 236, "CommandManager", "RequiredUserLevelNotSatisfied for Command");
      }

      if (IsImmediateCommand(command))
      {
        if (!command.PrepareExecute(environment))
        {
          return false;
        }
        command.Execute(environment);
        OnCommandExecuted(command);
        ExecuteHooks(command, CommandManagerHookCallWhen.AfterAdd);
        return true;
      }

      // Save this so it can be restored with each undo/redo.
      bool projectModifiedBefore = environment.CommandSystemProject.Modified;

      if (!command.PrepareExecute(environment))
      {
        return false;
      }

      // Remove commands from the undone area
      Prune(false);

      // Both floors start as the current floor; the after value is overwritten once Execute has
      // run, so a command that switches floors is replayed onto the right floor by Redo.
      Item item = new Item(command, projectModifiedBefore);
      item.CurrentFloorBefore = environment.CurrentFloor;
      item.CurrentFloorAfter = environment.CurrentFloor;

      commands.Add(item);
      nextCommand ++;

      // Lock execution. If command execution results in other commands being added, like when a
      // RefBallast is deleted after a VirtualDevice, then these new commands could destroy our
      // data structures like the nextCommand index and the map.
      executionLockCount++;
      // The finally releases the lock even if Execute throws, so later Undo, Redo and SetMarker
      // calls are not blocked.
      try
      {
        command.Execute(environment);
        OnCommandExecuted(command);
      }
      finally
      {
        executionLockCount--;
      }

      item.CurrentFloorAfter = environment.CurrentFloor;

      // Commands whose type carries SuppressProjectModify with Suppress true leave the flag as it
      // was.
      if (!SuppressProjectModify(command))
      {
        environment.CommandSystemProject.Modified = true;
      }

      OnAdded();
      ExecuteHooks(command, CommandManagerHookCallWhen.AfterAdd);
      return true;
    }

    /// <summary>
    /// Reverts the group between the marker at or before the cursor and the marker before that,
    /// newest command first. Example: markers at 3 and 5 with nextCommand 5 undo commands 4 and 3
    /// and leave nextCommand at 3; a second Undo finds the marker at 3, has no earlier marker, and
    /// undoes commands 2, 1 and 0.
    /// </summary>
    public void Undo()
    {
      if (executionLockCount > 0)
      {
        throw new InvalidOperationException("Method CommandManager2.Undo() must not be called while a command is executing");
      }
      // Find markers, either user or automatic per command
      int markerIndex = FindPreviousNearestMarker(nextCommand);

      // Set commands to undo from nextCommand going backwards
      int commandFirstIndex = nextCommand - 1;

      // See to which index we have to undo
      int commandIndexMarkerEnd = markerIndex > 0 ? markers[markerIndex - 1].Index : 0;

      // Because we need the modified flag of the command preceding the first command to undo
      bool lastProjectModified = environment.CommandSystemProject.Modified;
      OnBeforeUndo();
      IFloor groupicon = environment.CurrentFloor;
      // Each pass overwrites the saved flag and floor, so after the loop they hold the values from
      // before the oldest undone command; with nothing to undo the loop does not run and the
      // current values stay.
      for (int i = commandFirstIndex; i >= commandIndexMarkerEnd; i--)
      {
        commands[i].Command.Unexecute(environment);
        OnCommandUndone(commands[i].Command);
        lastProjectModified = commands[i].ProjectModifiedBefore;
        groupicon = commands[i].CurrentFloorBefore;
        ExecuteHooks(commands[i].Command, CommandManagerHookCallWhen.AfterUndo);
      }
      environment.CurrentFloor = groupicon;
      nextCommand = commandIndexMarkerEnd;
      environment.CommandSystemProject.Modified = lastProjectModified;
      OnAfterUndo();
      // Runs the function check at most once for the whole group, after every hook has had the
      // chance to request it.
      RunFunctionCheckIfNecessary();
    }

    /// <summary>
    /// Replays commands from the cursor up to the first marker after it, oldest first, and moves
    /// the cursor there. Example: markers at 3 and 5 with nextCommand 3 replay commands 3 and 4 and
    /// leave nextCommand at 5.
    /// </summary>
    public void Redo()
    {
      if (executionLockCount > 0)
      {
        throw new InvalidOperationException("Method CommandManager2.Redo() must not be called while a command is executing");
      }
      int markerIndex = FindNextNearestMarker(nextCommand);

      int commandIndexFirst = nextCommand;
      int commandIndexAfterMarker = (markerIndex == -1 || markerIndex >= markers.Count) ? commands.Count : markers[markerIndex].Index;

      // Because we don't know the state of the flags any more
      bool lastProjectModified = environment.CommandSystemProject.Modified;
      OnBeforeRedo();
      IFloor groupicon = environment.CurrentFloor;
      // The project counts as modified if any replayed command is not suppressed, otherwise the
      // flag keeps its value from before Redo; the floor ends as the one recorded after the last
      // replayed command.
      for (int i = commandIndexFirst; i < commandIndexAfterMarker; i++)
      {
        commands[i].Command.Execute(environment);
        OnCommandRedone(commands[i].Command);
        if (!SuppressProjectModify(commands[i].Command))
        {
          lastProjectModified = true;
        }
        groupicon = commands[i].CurrentFloorAfter;
        ExecuteHooks(commands[i].Command, CommandManagerHookCallWhen.AfterRedo);
      }
      environment.CurrentFloor = groupicon;
      environment.CommandSystemProject.Modified = lastProjectModified;
      nextCommand = commandIndexAfterMarker;
      OnAfterRedo();
      RunFunctionCheckIfNecessary();
    }

    /// <summary>
    /// Discards everything that could still be redone; throws while a command is executing.
    /// </summary>
    public void Prune()
    {
      Prune(true);
    }

    /// <summary>
    /// Drops the whole history and all markers; the project's Modified flag and the current floor
    /// are left as they are.
    /// </summary>
    public void Clear()
    {
      if (executionLockCount > 0)
      {
        throw new InvalidOperationException("Method CommandManager2.Clear() must not be called while a command is executing");
      }
      commands = new List<Item>();
      markers = new List<Marker>();
      nextCommand = 0;
      OnCleared();
    }

    /// <summary>
    /// Only raises DoExit.
    /// </summary>
    public void Exit()
    {
      OnDoExit();
    }

    /// <summary>
    /// Closes the current group at the cursor. Any redo area is pruned first, so commands.Count
    /// then equals nextCommand and the new marker lands at the cursor. If the last marker already
    /// sits there, no marker is added and the description is ignored, which keeps marker indices
    /// strictly increasing for the binary searches.
    /// </summary>
    public void SetMarker(string description)
    {
      if (executionLockCount > 0)
      {
        throw new InvalidOperationException("Method CommandManager2.SetMarker() must not be called while a command is executing");
      }
      // Check for already existing automatically added marker
      if (nextCommand < commands.Count || markers.Count == 0 || markers[markers.Count - 1].Index != nextCommand)
      {
        Prune();
      }

      // Create the new user marker, if not already existing
      if (markers.Count == 0 || markers[markers.Count - 1].Index != nextCommand)
      {
        markers.Add(new Marker(description, commands.Count));
        // Going over the limit discards the oldest groups together with their commands.
        if (markers.Count > maxMarkers)
        {
          RemoveOldestMarkers(markers.Count - maxMarkers);
        }
        
        OnMarkerSet();
      }
      // Runs a check requested by hooks of commands added since the last marker, undo or redo.
      RunFunctionCheckIfNecessary();
    }

    /// <summary>
    /// Returns true if for this attributed type command is to be executed immediately, i.e. not be undoable.
    /// </summary>
    public bool IsImmediateCommand(ICommand command)
    {
      // Only attributes declared on the command's own type count, because inherit is false; a type
      // without ImmediateAttribute is recorded normally.
      ImmediateAttribute a = command.GetType().GetCustomAttributes(typeof(ImmediateAttribute), false).Cast<ImmediateAttribute>().FirstOrDefault();
      if (a == null)
      {
        return false;
      }
      return a.IsImmediate;
    }

    /// <summary>
    /// Returns true if for this attributed type the project's Modified flag is not to change.
    /// </summary>
    public bool SuppressProjectModify(ICommand command)
    {
      // Same lookup as above: inherited attributes are ignored, and a missing attribute means the
      // project gets marked modified.
      SuppressProjectModifyAttribute a = command.GetType().GetCustomAttributes(typeof(SuppressProjectModifyAttribute), false).Cast<SuppressProjectModifyAttribute>().FirstOrDefault();
      if (a == null)
      {
        return false;
      }
      return a.Suppress;
    }

    /// <summary>
    /// Returns true if this command type is marked with NeverIdentifyLockedAttribute.
    /// </summary>
    public bool IsCommandNeverIdentifyLocked(ICommand command)
    {
      // Tests only whether the attribute is present, ignoring inherited ones.
      return (command.GetType().GetCustomAttributes(typeof(NeverIdentifyLockedAttribute), false).FirstOrDefault() != null);
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Removes all commands in the list that are not in scope anymore.
    /// </summary>
    void Prune(bool checkExecutionLock)
    {
      // The private overload lets Add skip the lock check, because Add may be reached from inside
      // another command's Execute while the lock is held.
      if (checkExecutionLock && executionLockCount > 0)
      {
        throw new InvalidOperationException("Method CommandManager2.Prune() must not be called while a command is executing");
      }

      // Removes from the end back to the cursor, so every command at index nextCommand or higher
      // is gone.
      if (commands.Count > 0 && nextCommand < commands.Count)
      {
        for (int i = commands.Count - 1; i >= nextCommand; i--)
        {
          commands.RemoveAt(i);
        }
      }
      if (markers.Count > 0)
      {
        // Because markers are sorted, walking back from the end stops at the first one at or
        // before the cursor; a marker exactly at the cursor is kept since it closes a group that
        // is still valid. Example: markers at 3, 5 and 8 with nextCommand 5 leave markers at 3 and
        // 5.
        for (int i = markers.Count - 1; i >= 0; i--)
        {
          if (markers[i].Index <= nextCommand)
          {
            break;
          }
          markers.RemoveAt(i);
        }
      }
    }
    #endregion

    #region Events
    public event EventHandler DoExit;
    private void OnDoExit()
    {
      if (DoExit != null)
      {
        DoExit(this, EventArgs.Empty);
      }
    }

    public event EventHandler Cleared;
    private void OnCleared()
    {
      if (Cleared != null)
      {
        Cleared(this, EventArgs.Empty);
      }
    }

    public event EventHandler MarkerSet;
    private void OnMarkerSet()
    {
      if (MarkerSet != null)
      {
        MarkerSet(this, EventArgs.Empty);
      }
    }
    
    public event EventHandler Added;
    private void OnAdded()
    {
      if (Added != null)
      {
        Added(this, EventArgs.Empty);
      }
    }

    public delegate void CommandExecutedDelegate(ICommand cmd);
    /// <summary>
    /// Raised only from Add; undo and redo only write log entries.
    /// </summary>
    public event CommandExecutedDelegate CommandExecuted;
    private void OnCommandExecuted(ICommand cmd)
    {
      Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\CommandInfrastructure\\CommandManager.cs", 595, "CommandManager", "OnCommandExecuted {0}", CommandToString(cmd));
      if (CommandExecuted != null)
      {
        CommandExecuted(cmd);
      }
    }

    private void OnCommandRedone(ICommand cmd)
    {
      Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\CommandInfrastructure\\CommandManager.cs", 602, "CommandManager", "OnCommandRedone {0}", CommandToString(cmd));
    }

    private void OnCommandUndone(ICommand cmd)
    {
      Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\CommandInfrastructure\\CommandManager.cs", 607, "CommandManager", "OnCommandUndone {0}", CommandToString(cmd));
    }

    /// <summary>
    /// Uses the full type name for the log lines.
    /// </summary>
    private string CommandToString(ICommand cmd)
    {
      return cmd.GetType().ToString();
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Returns the previous nearest marker (not negative)
    /// </summary>
    int FindPreviousNearestMarker(int commandIndex)
    {
      // MarkerComparer compares Index only, so a probe with a null description finds the marker at
      // that index. A negative result is the complement of the insertion point, and one less than
      // that is the last marker below the index. Example: with markers at 3 and 5, index 4 gives
      // insertion point 1 and result 0; index 2 gives -1.
      int index = markers.BinarySearch(new Marker(null, commandIndex), new MarkerComparer());
      if (index >= 0)
      {
        return index;
      }
      // No exact match, get index of next lower element.
      index = ~index;
      return index - 1;
    }

    /// <summary>
    /// Returns the next nearest marker
    /// </summary>
    /// <returns>
    /// Index into markers or -1 if there is no next marker, because for last item nextCommand.
    /// </returns>
    int FindNextNearestMarker(int commandIndex)
    {
      // An exact hit means the cursor sits on a marker, so the one after it is returned, which may
      // equal markers.Count; callers treat that like -1. Example: with markers at 3 and 5, index 3
      // or 4 gives 1, index 5 gives 2 and index 6 gives -1.
      int index = markers.BinarySearch(new Marker(null, commandIndex), new MarkerComparer());
      if (index >= 0)
      {
        return index + 1;
      }
      // No exact match.
      index = ~index;
      if (index == markers.Count)
      {
        return -1;
      }
      return index;
    }

    /// <summary>
    /// Remove count items from the beginning of markers and the commands preceeding these markers.
    /// </summary>
    void RemoveOldestMarkers(int count)
    {
      // Expects 1 <= count <= markers.Count. The Index of the last removed marker is the number of
      // commands before the first kept group. Example: markers at 3, 5 and 8 with count 1 remove
      // commands 0 to 2, leave markers at 2 and 5 and lower nextCommand by 3.
      int commandsCount = markers[count - 1].Index;
      for (int i = 0; i < commandsCount; i ++)
      {
        commands.RemoveAt(0);
      }
      for (int i = 0; i < count; i ++)
      {
        markers.RemoveAt(0);
      }
      // Shifting every remaining marker by the same amount keeps them sorted and in step with the
      // shortened command list.
      for (int i = 0; i < markers.Count; i ++)
      {
        markers[i].Index -= commandsCount;
      }
      nextCommand -= commandsCount;
    }

    public event EventHandler BeforeUndo;
    private void OnBeforeUndo()
    {
      if (BeforeUndo != null)
      {
        BeforeUndo(this, EventArgs.Empty);
      }
    }

    public event EventHandler AfterUndo;
    private void OnAfterUndo()
    {
      if (AfterUndo != null)
      {
        AfterUndo(this, EventArgs.Empty);
      }
    }

    public event EventHandler BeforeRedo;
    private void OnBeforeRedo()
    {
      if (BeforeRedo != null)
      {
        BeforeRedo(this, EventArgs.Empty);
      }
    }

    public event EventHandler AfterRedo;
    private void OnAfterRedo()
    {
      if (AfterRedo != null)
      {
        AfterRedo(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Reads InducesHookCall attributes, inherited ones included. Attributes with an Order sort by
    /// that value; those without get their position plus the attribute count, so they follow the
    /// ordered ones in reflection order as long as Order values are below the count. Example: three
    /// attributes where only the second has Order 0 get keys 3, 0 and 5 and run second, first,
    /// third.
    /// </summary>
    private void ExecuteHooks(ICommand command, CommandManagerHookCallWhen when)
    {
      var indexedEnumeration = command.GetType().GetCustomAttributes(typeof(InducesHookCallAttribute), true).Cast<InducesHookCallAttribute>().Select((a, i) => new { Index = i, Attr = a });
      int count = indexedEnumeration.Count();
      IEnumerable<InducesHookCallAttribute> attributes = indexedEnumeration.OrderBy(x => (x.Attr.Order == null) ? x.Index + count : x.Attr.Order.Value).Select(x => x.Attr);
      foreach (InducesHookCallAttribute attr in attributes)
      {
        // InduceHookCallWhen is tested as a bit mask, so one attribute can fire for several of
        // AfterAdd, AfterUndo and AfterRedo.
        if ((attr.InduceHookCallWhen & when) != 0)
        {
          // A name with no registered procedure, or whose procedures were all unregistered, is
          // skipped.
          CommandManagerCommandHookProc action = GetHookDelegate(attr.HookName);
          if (action != null)
          {
            action(command, when);
          }
        }
      }
    }

    CommandManagerCommandHookProc GetHookDelegate(string hookName)
    {
      CommandManagerCommandHookProc del;
      if (hooks.TryGetValue(hookName, out del))
      {
        return del;
      }
      return null;
    }

    /// <summary>
    /// Set by the RunFunctionCheck hook and cleared just before the check runs, so a check
    /// requested while the check itself runs waits for the next group.
    /// </summary>
    bool needToRunFunctionCheck = false;

    private void RunFunctionCheckIfNecessary()
    {
      if (needToRunFunctionCheck)
      {
        needToRunFunctionCheck = false;
        RunFunctionChecksHelper.Run();
      }
    }
    #endregion

    #region Private members
    /// <summary>
    /// One recorded command with the state needed to restore around it. The command and the
    /// Modified flag are fixed at creation; the floors are settable because the after value is
    /// known only once Execute returns.
    /// </summary>
    sealed class Item
    {
      private ICommand command;
      private bool projectModifiedBefore;

      public Item(ICommand command, bool projectModifiedBefore)
      {
        this.command = command;
        this.projectModifiedBefore = projectModifiedBefore;
      }

      public ICommand Command
      {
        get { return command; }
      }

      public bool ProjectModifiedBefore
      {
        get { return projectModifiedBefore; }
      }

      public IFloor CurrentFloorBefore
      {
        get;
        set;
      }

      public IFloor CurrentFloorAfter
      {
        get;
        set;
      }
    }

    /// <summary>
    /// A group boundary: a marker with Index n sits between commands n-1 and n. Index is settable
    /// so RemoveOldestMarkers can shift it.
    /// </summary>
    sealed class Marker
    {
      string description;
      int index; // Number of commands until and including point where this marker gets undone

      public Marker(string description, int index)
      {
        this.description = description;
        this.index = index;
      }

      public string Description
      {
        get
        {
          return description;
        }
      }

      public int Index
      {
        get
        {
          return index;
        }
        set
        {
          index = value;
        }
      }
    }

    /// <summary>
    /// Orders markers by Index alone; descriptions take no part.
    /// </summary>
    sealed class MarkerComparer : IComparer<Marker>
    {
      public int Compare(Marker x, Marker y)
      {
        return x.Index.CompareTo(y.Index);
      }
    }
    #endregion

    #region Debugging
    /// <summary>
    /// Builds a snapshot list with one row per recorded command, plus a trailing row for the
    /// position past the last command. That row copies IsModifiedBefore from the previous row, or
    /// false for an empty history, and is marked as next command when the cursor is at the end.
    /// </summary>
    public IEnumerable<DebugCommandInfo> DebugEnumerate2()
    {
      List<DebugCommandInfo> items = new List<DebugCommandInfo>();
      for (int i = 0; i < commands.Count; i++)
      {
        Item item = commands[i];
        // IsMarker is true when a marker has Index i + 1, meaning a group closes right after this
        // command.
        items.Add(new DebugCommandInfo
          {
            Index = i,
            Text = string.IsNullOrEmpty(item.Command.Description) ? string.Format("<{0}>", item.Command.GetType().Name) : item.Command.Description,
            IsMarker = markers.Find(marker => marker.Index == i + 1) != null,
            IsModifiedBefore = item.ProjectModifiedBefore,
            IsNextCommand = i == nextCommand,
          }
        );

      }
      // Add pseudo command for next item so that the user has the data it can set a marker in order to save the stuff
      items.Add(new DebugCommandInfo
      {
        Index = commands.Count,
        Text = "-",
        IsMarker = false,
        IsModifiedBefore = (items.Count > 0) ? items[items.Count - 1].IsModifiedBefore : false,
        IsNextCommand = (commands.Count == nextCommand),
      }
      );

      return items;
    }

    /// <summary>
    /// Setters are internal, so rows are only filled inside this assembly.
    /// </summary>
    public class DebugCommandInfo
    {
      public int Index
      {
        get;
        internal set;
      }
      public string Text
      {
        get;
        internal set;
      }
      public bool IsModifiedBefore
      {
        get;
        internal set;
      }
      public bool IsMarker
      {
        get;
        internal set;
      }
      public bool IsNextCommand
      {
        get;
        internal set;
      }
    }
    #endregion
  }
}

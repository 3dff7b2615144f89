/*
 * Collects the ballasts an action mapping drives, split by bus port, and builds the variable and
 * event names used in generated control scripts for that set. usedballasts keeps one
 * usedballastsPort per port (Const.Port_Amount entries, rebuilt by Clear). Each entry holds a unit
 * list plus a 64-bit mask with one bit per ballast address, and AddBallast routes an enabled
 * ballast to the entry of its Port. Two sets count as equal when every port mask matches. SetName
 * must be called before the name getters, since they build on its postfix. ProfessionalCommand
 * pairs a command string with a sync flag.
 */
using System;
using System.Collections.Generic;
using Common;
using DaliCommunication;

namespace Professional
  /// <summary>
  /// information about a group
  /// </summary>
{
  public class usedballastsPort
  {
    private List<unit> usedBallastsList = new List<unit>();
    /// <summary>
    /// Bit n is set for each added ballast at address n; only AddBallast and Clear change it, so it
    /// always matches the list.
    /// </summary>
    private ulong usedBallastsMask;

    public ulong UsedBallastsMask
    {
      get { return usedBallastsMask; }
    }

    public List<unit> UsedBallastsList
    {
      get { return usedBallastsList; }
    }

    /// <summary>
    /// clear information
    /// </summary>
    public void Clear()
    {
      usedBallastsMask = 0;
      usedBallastsList.Clear();
    }

    /// <summary>
    /// count of used ballasts
    /// </summary>
    /// <returns>count of used ballasts</returns>
    public int Count()
    {
      return usedBallastsList.Count;
    }

    /// <summary>
    /// add one ballast
    /// </summary>
    /// <param name="parUnit">new ballast</param>
    /// <returns>ballast added</returns>
    public bool AddBallast(unit parUnit)
    {
      bool result = false;

      // Adding the same unit again changes neither the list nor the mask. Example: a ballast at
      // address 3 sets bit 3, adding 8 to the mask.
      if (!usedBallastsList.Contains(parUnit))
      {
        usedBallastsList.Add(parUnit);
        usedBallastsMask |= 1ul << parUnit.Address;
        result = true;
      }

      return (result);
    }
  }

  public class usedballasts
  {
    public enum VarType
    {
      BallastList = 0,
      Button,
      Regulation,
      Pir,
      SetPoint
    }


    public string name = "";
    private string varName = "";
    private string evName = "";
    private string postFix = "";
    /// <summary>
    /// Reset to null by Clear; name, pir and the bus group keep their values there.
    /// </summary>
    public professionalRegulation regSettings;

    public bool pir = false;

    /// <summary>
    /// one group per port
    /// </summary>
    private List<usedballastsPort> ubp = new List<usedballastsPort>();

    public usedballasts()
    {
      // Clear builds the per-port entries, so AddBallast and GetUsedBallastsPort can index them
      // right after construction.
      this.Clear();
    }

    private usedGroup daliGroup = null;

    public List<usedballastsPort> Ubp
    {
      get { return ubp; }
    }

    public usedGroup DaliGroup
    {
      set { daliGroup = value; }
      get { return daliGroup; }
    }

    /// <summary>
    /// parPort must lie between 0 and Const.Port_Amount minus 1; other values make the list indexer
    /// throw ArgumentOutOfRangeException.
    /// </summary>
    public usedballastsPort GetUsedBallastsPort(int parPort)
    {
      return ubp[parPort];
    }

    /// <summary>
    /// add the ballast to its port, if it is enabled
    /// </summary>
    /// <param name="parUnit">ballast</param>
    /// <param name="daliUnit">bus unit</param>
    /// <returns>ballast added</returns>
    public bool AddBallast(unit parUnit, DaliUnit_Base daliUnit)
    {
      bool result = false;
      if (parUnit != null)
      {
        // Only ballasts whose state against the given bus unit is Enabled are recorded; null or
        // other states return false without change.
        if (parUnit.GetState(daliUnit) == unit.unitState.Enabled)
        {
          // The ballast's Port selects the per-port entry and so must also be in the port range.
          result = ubp[parUnit.Port].AddBallast(parUnit);
        }
      }
      return (result);
    }

    /// <summary>
    /// clear the informaton
    /// </summary>
    public void Clear()
    {
      // The old entries are discarded and a fresh, empty one is created for every port, so all
      // masks start at zero.
      ubp.Clear();
      regSettings = null;
      for (int i = 0; i < Const.Port_Amount; i++)
      {
        ubp.Add(new usedballastsPort());
      }
    }

    /// <summary>
    /// Name the ubyte
    /// </summary>
    /// <param name="parPostFix">postfix</param>
    public void SetName(string parPostFix)
    {
      // Example: postfix 3 gives name ub_3, variable base $global_group_3 and event base
      // ev_group_3.
      postFix = parPostFix;
      name = "ub_" + parPostFix;
      varName = @"$global_group_" + parPostFix;
      evName = @"ev_group_" + parPostFix;
    }

    public string GetEvName(VarType parVarType)
    {
      string result;
      // Only Pir adds a suffix; every other type gives the bare base with a trailing underscore.
      // Spaces, dots and dashes then become underscores, for example ev_group_Room 1 with Pir
      // gives ev_group_Room_1_Pir.
      result = evName + "_";
      switch (parVarType)
      {
        case VarType.BallastList: break;
        case VarType.Pir:
          result += "Pir";
          break;
      }
      result = result.Replace(" ", "_");
      result = result.Replace(".", "_");
      result = result.Replace("-", "_");
      return result;
    }

    public string GetVarName(VarType parVarType)
    {
      string result;
      result = varName + "_";
      switch (parVarType)
      {
        case VarType.SetPoint:
          // SetPoint ignores the group prefix and builds $persistent_action_ plus postfix, for
          // example $persistent_action_3_SetPoint. The names from this method are not sanitised
          // like event names.
          result = @"$persistent_action_" + postFix + "_";
          result += "SetPoint";
          break;

        case VarType.BallastList:
          result += "BalLst";
          break;
        case VarType.Button:
          result += "Button";
          break;
        case VarType.Regulation:
          result += "Regulation";
          break;
        case VarType.Pir:
          result += "Pir";
          break;
      }
      return result;
    }

    /// <summary>
    /// check, if the ballasts are equal (using the same mask)
    /// </summary>
    /// <param name="parBallastList">compare value</param>
    /// <returns>are equal?</returns>
    public bool isEqual(usedballasts parBallastList)
    {
      bool result = false;
      int i = 0;

      // Compares only the per-port masks, not the unit lists, names or settings. Example: two sets
      // whose port 0 masks are 8 and 12 differ.
      if (ubp.Count == parBallastList.ubp.Count)
      {
        result = true;
        for (i = 0; i < ubp.Count; i++)
        {
          if (ubp[i].UsedBallastsMask != parBallastList.ubp[i].UsedBallastsMask)
          {
            result = false;
            break;
          }
        }
      }
      return result;
    }
  }

  public class ProfessionalCommand
  {
    public bool sync;
    public string cmd = "";

    /// <summary>
    /// The single-argument form leaves sync false.
    /// </summary>
    public ProfessionalCommand(string parCmd)
    {
      cmd = parCmd;
      sync = false;
    }
    public ProfessionalCommand(string parCmd, bool parSync)
    {
      cmd = parCmd;
      sync = parSync;
    }
  }
}

/*
 * Compares user levels by the enum's numeric order, so any level at or above the required one
 * passes. The one-argument overload checks Globals.CurrentUserLevel.
 */
using DaliControl.Core.CommandInfrastructure;


#pragma warning disable 1591

namespace DaliControl.Util {
  public static class UserLevelChecks {

    public static bool RequiredUserLevelSatisfied(CommandUserLevel currentUserLevel, CommandUserLevel requiredUserLevel) {
      return currentUserLevel >= requiredUserLevel;
    }

    public static bool RequiredUserLevelSatisfied(CommandUserLevel requiredUserLevel) {
      return RequiredUserLevelSatisfied(Globals.CurrentUserLevel, requiredUserLevel);
    }
  }

}

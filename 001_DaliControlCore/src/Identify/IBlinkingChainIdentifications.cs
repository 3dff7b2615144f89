/*
 * Identification that steps through devices one at a time, either by hand with Previous and Next
 * or automatically. Timing intervals and an output option for each device state set how selected,
 * identified and unidentified ballasts appear while stepping.
 */
using DaliControl.Core.Devices;
using RenteLor;

namespace DaliControl.Core.Identify
{
  /// <summary>
  /// Chooses how a ballast is driven in a given state: left alone, off, a set level, its min or max
  /// level, or blinking.
  /// </summary>
  public enum BallastLevelOption
  {
    Unchanged,
    Off,
    Level,
    MinLevel,
    MaxLevel,
    Blink,
  }

  public interface IBlinkingChainIdentification : IMultiDeviceIdentification
  {
    bool IsAutomatic { get; }

    int ChangeInterval { get; set; }
    int BlinkInterval { get; set; }

    /// <summary>
    /// Used when the matching level option is Level.
    /// </summary>
    int LevelUnIdentified { get; set; }
    int LevelIdentified { get; set; }
    int LevelSelected { get; set; }

    BallastLevelOption SelectedBallastLevelOption { get; set; }
    BallastLevelOption IdentifiedBallastsLevelOption { get; set; }
    BallastLevelOption UnIdentifiedBallastsLevelOption { get; set; }

    /// <summary>
    /// Sets the stepping direction for automatic mode.
    /// </summary>
    bool AutoDirectionForward { get; set; }

    void Previous();

    void Next();
  }
}

/*
 * Defines the step kinds a unit search reports and its callbacks: Step gets each kind with an
 * untyped payload and returns Continue or Cancel, while ReadData fills a FoundUnit by reference.
 */
namespace Common.FindUnits
{
  using DaliCommunication;

  public enum DelegateType
  {
    /// <summary>
    /// Members take 0 upward by position, so NUMBER_DELEGATES equals 22, the count of real step
    /// kinds.
    /// </summary>
    PortAddressOccupied
  , PortAddressShared
  , PreControllerFound
  , PostControllerFound
  , PortError
  , PortClearOnRandomize
  , PortFinished
  , ScanPortData
  , StartScanUnitData
  , ScanUnitData
  , ScanPortAddressOccupied
  , ScanPreControllerFound
  , ScanPostControllerFound
  , FinishScanUnitData
  , PortScanFinished
  , ReadPortData
  , StartReadUnitData
  , ReadUnitData
  , FinishReadUnitData
  , PortCompleted
  , MergeData
  , SearchDone
  , NUMBER_DELEGATES
  };

  public delegate bool ReadData
  (
    ref FoundUnit         unit
  , DaliUnit_Base         connectedUnit
  );

  public delegate ResultType Step
  (
    DelegateType          type
  , object                obj
  );
}

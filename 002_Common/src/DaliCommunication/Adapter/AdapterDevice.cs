/*
 * Defines adapter kinds as flags; All is the single bit 1, not the union of Professional, Magic
 * and Simulator.
 */
using System;

namespace DaliCommunication.Adapter
{
  using Common;
  using System.Resources;




  //****************************************************************************
  [Flags]
  public enum AdapterDevice
  {
    All = 1
  ,
    Professional    = 1 << 1
  , Magic           = 1 << 2
  , Simulator       = 1 << 3
  };

}

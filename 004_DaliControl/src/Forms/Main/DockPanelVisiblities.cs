/*
 * Flag values are powers of two, so panels combine with the | operator, and All equals 15.
 */
using System;

#pragma warning disable 1591

namespace DaliControl.Forms.Main {

  [Flags]
  internal enum DockPanelVisiblities {
    None = 0,
    Trees = 1,
    Parameters = 2,
    FunctionElementsSelector = 4,
    Identify = 8,
    All = Trees|Parameters|FunctionElementsSelector|Identify
  }

}

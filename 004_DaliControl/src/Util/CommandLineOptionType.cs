/*
 * Value kinds a command line option can take: bool, int or string.
 */
using System;

using DevExpress.XtraBars;

#pragma warning disable 1591

namespace DaliControl.Util {
  internal enum CommandLineOptionType {
    Bool, Int, String
  }

}

/*
 * Where a translated value sits (the checksum enums are in FileChecksum.cs).
 */
using System.Security.Cryptography;

namespace DaliControl.Core.Util
{
  public enum ElementType
  {
    ElementValue,
    AttributeValue,
    PlugInValue
  }
}

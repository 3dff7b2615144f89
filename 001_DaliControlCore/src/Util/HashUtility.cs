/*
 * Enums for checksum handling: what to do with a checksum, where a value sits and the result of a
 * check.
 */
using System.Security.Cryptography;

namespace DaliControl.Core.Util
{
  public enum HashOptions
  {
    Nothing,
    FileWithChecksum,
    WriteChecksum
  }

  public enum ElementType
  {
    ElementValue,
    AttributeValue,
    PlugInValue
  }

  public enum ErrorCode
  {
    NoError,
    FileNotFound,
    ChecksumNotFound,
    ChecksumError
  }
}

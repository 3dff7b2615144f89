/*
 * Reports names already used within a namespace by adding them to the list passed in.
 */
using System.Collections.Generic;

namespace DaliControl.Core.Interfaces
{
  public interface IUsedNames
  {
    string NamespaceID { get; }
    void GetUsedNames(IList<string> result);
  }
}

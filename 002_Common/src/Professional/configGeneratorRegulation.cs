/*
 * Plain record pairing a group name with a regulation action id, the couplers that drive it and an
 * optional configGeneratorEntry; the constructor resets every field to empty or None.
 */
using System.Collections.Generic;

namespace Professional
{
  public class configGeneratorRegulation
  {
    public string group = "";
    public List<string> regulationCouplerLst = new List<string>();
    public action.ActionId regulation = action.ActionId.None;
    public configGeneratorEntry cfe = null;

    public configGeneratorRegulation()
    {
      group = "";
      regulation = action.ActionId.None;
      regulationCouplerLst.Clear();
      cfe = null;
    }
  }
}

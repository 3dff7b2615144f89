/*
 * Groups the one-time class initialisation calls in Init and the matching termination call in
 * Terminate.
 */
#region Using directives

using DaliCommunication;

#endregion

namespace Common
{
  public static class DaliSystemFunction
  {
    public static void Init()
    {
      DaliItemDescriptionCenter.InitClass();
      DaliItem.InitClass();
    }

    public static void Terminate()
    {
      DaliUnitCenter.Terminate();
    }
  }
}

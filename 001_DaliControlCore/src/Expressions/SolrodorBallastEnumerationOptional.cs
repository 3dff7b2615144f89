/*
 * Offers the same lamp list as SolrodorBallastEnumeration, but labels the default entry as optional
 * and accepts every value, the default included, as valid.
 */
using System;
using DaliControl.Core.Resources.Expressions_;
using DaliControl.Core.Attributes;

namespace DaliControl.Core.Expressions
{
  public class SolrodorBallastEnumerationOptional : SolrodorBallastEnumeration
  {
    protected override String GetDefaultEnumerantDisplayText()
    {
      return DaliControl.Core.Resources.Expressions_.SolrodorBallastEnumeration.DefaultEnumerantOptional;
    }

    public override Boolean IsValidValue(IAttributed attributed, IAttribute attribute, Object value)
    {
      return true;
    }
  }
}

/*
 * Base for choice lists that are computed for each attributed object: a subclass supplies the
 * id-to-name pairs and the label of the default entry, and the base appends one shared sentinel
 * entry under that label. GetDefaultValue hands out the same sentinel and IsValidValue rejects it,
 * so a value left at its default counts as not yet chosen unless a subclass overrides the check.
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.Attributes;

namespace DaliControl.Core.Expressions
{
  public abstract class BaseDynamicEnumeration : ExpressionBase, IDynamicEnum
  {
    /// <summary>
    /// Every instance equals every other and they all hash alike, so any sentinel finds the
    /// dictionary entry.
    /// </summary>
    protected class DefaultEnumerant
    {
      public override bool Equals(Object obj)
      {
        return obj is DefaultEnumerant;
      }

      public override int GetHashCode()
      {
        return 0;
      }

      public override string ToString()
      {
        return "DefaultEnumerant";
      }
    }

    private static DefaultEnumerant defaultEnumerant = new DefaultEnumerant();

    protected abstract Dictionary<Object, string> GetEnumerantsToDisplayNamesCore(IAttributed attributed, IAttribute attribute);

    protected abstract String GetDefaultEnumerantDisplayText();

    public abstract String GetDisplayNameForEnumerant(IAttributed attributed, IAttribute attribute, Object value);

    public virtual Object GetDefaultValue(IAttributed attributed, IAttribute attribute)
    {
      return defaultEnumerant;
    }

    public virtual Dictionary<Object, string> GetEnumerantsToDisplayNames(IAttributed attributed, IAttribute attribute)
    {
      Dictionary<Object, string> result = new Dictionary<Object, string>();

      result = GetEnumerantsToDisplayNamesCore(attributed, attribute);
      result.Add(defaultEnumerant, GetDefaultEnumerantDisplayText());

      return result;
    }

    public virtual bool IsValidValue(IAttributed attributed, IAttribute attribute, Object value)
    {
      return !defaultEnumerant.Equals(value);
    }
  }
}

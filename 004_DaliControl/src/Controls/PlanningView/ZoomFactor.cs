/*
 * Wraps a zoom factor where 1 means 100 percent. It prints the factor as a percentage, treats two
 * factors as equal when they are within 0.00001 of each other, and orders them by their exact
 * values.
 */
using System;

namespace DaliControl.Controls.PlanningView
{
  class ZoomFactor : IEquatable<ZoomFactor>, IComparable<ZoomFactor>
  {
    const float epsilon = 0.00001f;

    float factor;

    public ZoomFactor(float factor)
    {
      this.factor = factor;
    }

    public override string ToString()
    {
      // For example 0.25 prints as 25% and 1.5 as 150%.
      return string.Format("{0}%", factor * 100);
    }

    public override bool Equals(object obj)
    {
      if ((obj is ZoomFactor) == false)
      {
        return false;
      }
      return this == (ZoomFactor)obj;
    }

    public override int GetHashCode()
    {
      // Equality within epsilon is not transitive, so no value-based hash can stay consistent with it.
      return 0;
    }

    public float Factor
    {
      get { return this.factor; }
    }

    public static bool operator ==(ZoomFactor a, ZoomFactor b)
    {
      // Factors closer than epsilon count as equal, so 0.500001 and 0.5 match.
      if (ReferenceEquals(a, b))
      {
        return true;
      }
      if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
      {
        return false;
      }
      return (Math.Abs(a.factor - b.factor) < epsilon);
    }

    public static bool operator !=(ZoomFactor a, ZoomFactor b)
    {
      if (ReferenceEquals(a, b))
      {
        return false;
      }
      if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
      {
        return true;
      }
      return (Math.Abs(a.factor - b.factor) > epsilon);
    }

    public static bool operator <(ZoomFactor a, ZoomFactor b)
    {
      return (a.factor < b.factor);
    }

    public static bool operator >(ZoomFactor a, ZoomFactor b)
    {
      return (a.factor > b.factor);
    }

    public bool Equals(ZoomFactor other)
    {
      return (Math.Abs(this.factor - other.factor) < epsilon);
    }

    /// <summary>
    /// Ordering compares the raw floats, so two factors that are equal within epsilon may still
    /// sort apart.
    /// </summary>
    public int CompareTo(ZoomFactor other)
    {
      return this.factor.CompareTo(other.factor);
    }
  }
}

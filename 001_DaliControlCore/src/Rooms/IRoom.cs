/*
 * Room on a plan, itself a plan element, that can list the plan elements belonging to it.
 */
using System.Collections.Generic;
using DaliControl.Core.Common;
using DaliControl.Core.Interfaces;
using DaliControl.Core.Selections;
using GeometryLib;

namespace DaliControl.Core.Rooms
{
  public interface IRoom : IPlanElement
  {
    IEnumerable<IPlanElement> GetPlanElements();
  }
}

/*
 * Offers the attributed function itself plus every scene, simple scene or sequence that drives
 * exactly the same set of lamps. Candidates are the functions built from those three templates,
 * each reduced to the set of lamps in its stubs' groups and compared with the attributed
 * function's set. The function itself is placed first and skipped in the loop. Stored ids are
 * named again by looking the function up in the function repository.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DaliControl.Core.Attributes;
using DaliControl.Core.Functions;
using DaliControl.Core.Groups;
using DaliControl.Core.Repository;
using DaliControl.Core.Resources.Expressions_;
using DaliControl.Core.VirtualDevices;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Expressions
{
  public class SolrodorSceneEnumeration : BaseDynamicEnumeration
  {

    public override String GetDisplayNameForEnumerant(IAttributed attributed, IAttribute attribute, Object value)
    {
      if (value is DefaultEnumerant)
      {
        return GetDefaultEnumerantDisplayText();
      }
      else
      {
        string sceneId = Convert.ToString(value);

        // An id of a function no longer in the repository shows as an empty name.
        IFunction function = RepositoryService.GetFunctionRepository().
                                               Cast<IFunction>().
                                               Where(func => func.Id == sceneId).
                                               FirstOrDefault();

        if (function == null)
          return String.Empty;
        else
          return function.DisplayName;
      }
    }

    protected override Dictionary<Object, string> GetEnumerantsToDisplayNamesCore(IAttributed attributed, IAttribute attribute)
    {
      Dictionary<Object, string> result = new Dictionary<Object, string>();

      // Get the function which contains the function stub which contains the group where the ballasts from
      // should be listed
      IFunction functionForBallast = attributed as IFunction;

      if (functionForBallast != null)
      {
        IEnumerable<IFunction> functions = RepositoryService.GetFunctionRepository()
                                                            .Cast<IFunction>()
                                                            .Where(func =>
                                                                   func.FunctionTemplate.Id == "id-Solrodor-FunctionSyrovioScene"
                                                                   || func.FunctionTemplate.Id == "id-Solrodor-FunctionSyrovioSimpleScene"
                                                                   || func.FunctionTemplate.Id == "id-Solrodor-FunctionSyrovioSequence");

        Dictionary<IFunction, HashSet<IVirtualDevice>> functionDictionary =
          functions.ToDictionary(scene => scene,
                                 scene => new HashSet<IVirtualDevice>(GetBallastsInScene(scene)));

        var matchingFunctions = new List<IFunction>();
        // Added before any check, so the function appears even when it has no lamps or is not one
        // of the three templates; the loop skips it, which keeps its id from being added twice.
        matchingFunctions.Add(functionForBallast);

        // A function outside the three templates has no entry and gets an empty reference set, so
        // the list holds only itself.
        var referenceDevices = functionDictionary.ContainsKey(functionForBallast) ? functionDictionary[functionForBallast]
                                                                                  : new HashSet<IVirtualDevice>();

        if (referenceDevices.Count > 0)
        {
          foreach (var pair in functionDictionary)
          {
            // Equality of sets, not sequences: lamps {L1, L2} match {L2, L1} or {L1, L2, L2}, but
            // not {L1}.
            var isMatch = HashSet<IVirtualDevice>.CreateSetComparer().Equals(referenceDevices, pair.Value);

            // Don't match functions with itself or any empty function
            if (!(pair.Key == functionForBallast) && 0 < pair.Value.Count)
            {
              if (isMatch)
              {
                matchingFunctions.Add(pair.Key);
              }
            }
          }
        }

        result = matchingFunctions.ToDictionary(func => func.Id as Object, func => func.DisplayName);
      }

      return result;
    }

    protected override string GetDefaultEnumerantDisplayText()
    {
      return DaliControl.Core.Resources.Expressions_.SolrodorSceneEnumeration.DefaultEnumerant;
    }

    /// <summary>
    /// Lamps reached through several groups come out more than once here; the HashSet built from
    /// this result removes the repeats.
    /// </summary>
    private IEnumerable<IVirtualDevice> GetBallastsInScene(IFunction scene)
    {
      return scene.Stubs
                  .SelectMany(stub => stub.Groups
                                          .SelectMany(group => group.Children));
    }
  }
}

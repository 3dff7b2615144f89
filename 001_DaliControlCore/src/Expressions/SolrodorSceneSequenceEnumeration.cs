/*
 * Offers the other scenes, simple scenes and sequences that drive exactly the same set of lamps as
 * the attributed function. All functions built from those three templates are read from the
 * repository, and each is mapped to the set of lamps in its stubs' groups. Each set is compared
 * with the attributed function's set and equal ones are kept, leaving out the function itself and
 * any function without lamps. A stored id is named again through the function repository.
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
  public class SolrodorSceneSequenceEnumeration : BaseDynamicEnumeration
  {
    public override String GetDisplayNameForEnumerant(IAttributed attributed, IAttribute attribute, Object value)
    {
      if (value is DefaultEnumerant)
      {
        return GetDefaultEnumerantDisplayText();
      }
      else
      {
        string id = Convert.ToString(value);

        // Looks across every function, not only the three templates, and an unknown id yields an
        // empty name.
        IFunction function = RepositoryService.GetFunctionRepository().
                                               Cast<IFunction>().
                                               Where(func => func.Id == id).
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

        // The HashSet drops a lamp that sits in several groups of one function, so only membership
        // counts when sets are compared.
        Dictionary<IFunction, HashSet<IVirtualDevice>> functionDictionary =
          functions.ToDictionary(scene => scene,
                                 scene => new HashSet<IVirtualDevice>(GetBallastsInScene(scene)));

        var matchingFunctions = new List<IFunction>();

        // If the attributed function is not one of the three templates it has no entry, so its
        // reference set is empty and nothing matches.
        var referenceDevices = functionDictionary.ContainsKey(functionForBallast) ? functionDictionary[functionForBallast]
                                                                                  : new HashSet<IVirtualDevice>();

        if (referenceDevices.Count > 0)
        {
          foreach (var pair in functionDictionary)
          {
            // The set comparer ignores order and repeats: reference {L1, L2} matches a function
            // whose groups hold {L2} and {L1, L2}, but not one holding only {L1}.
            var isMatch = HashSet<IVirtualDevice>.CreateSetComparer().Equals(referenceDevices, pair.Value);

            // Don't match function with itself or an empty function
            if (!(pair.Key == functionForBallast) && 0 < pair.Value.Count)
            {
              if (isMatch)
              {
                matchingFunctions.Add(pair.Key);
              }
            }
          }
        }

        // Keys are function ids; two matching functions with the same id would make ToDictionary
        // throw.
        result = matchingFunctions.ToDictionary(func => func.Id as Object, func => func.DisplayName);
      }

      return result;
    }

    protected override string GetDefaultEnumerantDisplayText()
    {
      return DaliControl.Core.Resources.Expressions_.SolrodorSceneEnumeration.DefaultEnumerant;
    }

    private IEnumerable<IVirtualDevice> GetBallastsInScene(IFunction scene)
    {
      return scene.Stubs
                  .SelectMany(stub => stub.Groups
                                          .SelectMany(group => group.Children));
    }
  }
}

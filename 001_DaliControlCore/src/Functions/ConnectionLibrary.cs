/*
 * Finds a function template's roles and the role mappings from TemplateManager that fit a role and
 * a connection point set. Roles and mappings are matched by comparing their Ids through IIdRo,
 * never by reference. The three mapping queries pair every role of the stub template with every
 * available mapping, filter those pairs and return the mappings lazily, so nothing is read until
 * the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XmlLibraryMappingFunctions;
using System.Diagnostics;
using DaliControl.Core.TemplateManager;

namespace DaliControl.Core.Functions {
	/// <summary>
	/// Handles the Connections of the Functions.
	/// </summary>
  public class ConnectionLibrary {
    /// <summary>
    /// One logger is shared by all the static methods of the class.
    /// </summary>
    static Log.Logger _log = new Log.Logger("ConnectionLibrary");

		/// <summary>
		/// Returns the Template Role of the Function Template.
		/// </summary>
		/// <param name="role">Role to be searched for in the Functions Role List.</param>
		/// <param name="stubTemplate">Function Template Stub to be searched in.</param>
		/// <returns></returns>
    public static IFunctionTemplateRole GetFunctionTemplateRole(IRoleTemplate role, IFunctionTemplateStub stubTemplate) {
      // Each Role is cast to IIdRo, which throws InvalidCastException if a role does not implement
      // it.
      var roles = from ftr in stubTemplate.Roles where ((IIdRo)ftr.Role).Id == ((IIdRo)role).Id select ftr;
      // Zero matches and more than one match both throw; for example, two roles with Id A searched
      // for A fail instead of one being picked.
      if (roles.Count() != 1) {
        _log.LogByLine(TraceLevel.Error, "DaliControl.Core\\Functions\\ConnectionLibrary.cs", 21, "GetFunctionTemplateRole no FunctionTemplateRole found");
        throw new Exception("GetFunctionTemplateRole no FunctionTemplateRole found");
      }
      // The query is lazy, so First runs the filter over Roles a second time after Count.
      return roles.First();
    }


		/// <summary>
		/// Returns the <seealso cref="IRoleMappingTemplate"/> with the Predefined Role and the Attached Connections.
		/// </summary>
		/// <param name="sPredefinedRoleId">id of the used predefined Role.</param>
		/// <param name="sConnectionPointSet">PointSet the function is attached.</param>
		/// <param name="stubTemplate"><seealso cref="IFunctionTemplateStub"/> the connection is attached.</param>
		/// <returns>In this case it returns only a List of <seealso cref="IRoleMappingTemplate"/>.</returns>
    public static IEnumerable<IRoleMappingTemplate> GetMatchingRoleMappingsWithPredefinedRoleAndMultipleStubUse(string sPredefinedRoleId, string sConnectionPointSet, IFunctionTemplateStub stubTemplate) {
      // GetAvailableRoleMappings runs once for each role of the stub template, at enumeration
      // time. Example: with role A (MultipleStubUse) and role B, and mappings M1 (role A, set P1)
      // and M2 (role A, set P2), a call with A and P1 yields only M1, and it yields nothing if A
      // lacks MultipleStubUse.
      return from stub in (from functionTemplateRole in stubTemplate.Roles
                        from mapping in TemplateManager.TemplateManager.GetAvailableRoleMappings()
                        select new { functionTemplateRole = functionTemplateRole, mapping = mapping })
             where stub.functionTemplateRole.MultipleStubUse && ((IIdRo)stub.functionTemplateRole.Role).Id == sPredefinedRoleId
                    && ((IIdRo)stub.mapping.Role).Id == ((IIdRo)stub.functionTemplateRole.Role).Id
                    && ((IIdRo)stub.mapping.ConnectionPointSet).Id == sConnectionPointSet
             select stub.mapping;
    }

    ///<summary>
    /// return all that have a predefined role i.e. is not vendor role for that function
    /// second condition is put because I registered a PointSet per mapping
    /// </summary>
    public static IEnumerable<IRoleMappingTemplate> GetMatchingRoleMappingsWithPredefinedRole(string sPredefinedRoleId, string sConnectionPointSet, IFunctionTemplateStub stubTemplate) {
      // This is the same matching without the MultipleStubUse test. If two roles share the
      // predefined Id, each matching mapping is returned once for each such role.
      return from stub in (from functionTemplateRole in stubTemplate.Roles
                        from mapping in TemplateManager.TemplateManager.GetAvailableRoleMappings()
                        select new { functionTemplateRole = functionTemplateRole, mapping = mapping })
             where ((IIdRo)stub.functionTemplateRole.Role).Id == sPredefinedRoleId
                    && ((IIdRo)stub.mapping.Role).Id == ((IIdRo)stub.functionTemplateRole.Role).Id
                    && ((IIdRo)stub.mapping.ConnectionPointSet).Id == sConnectionPointSet
             select stub.mapping;
    }

    /// <summary>
		/// Returns the role mappings of the function's roles for the attached PointSet, highest priority first.
		/// </summary>
		/// <param name="sConnectionPointSet">PointSet the function is attached.</param>
		/// <param name="stubTemplate"><seealso cref="IFunctionTemplateStub"/> the connection is attached.</param>
		/// <returns></returns>
    public static IEnumerable<IRoleMappingTemplate> GetMatchingRoleMappings(string sConnectionPointSet, IFunctionTemplateStub stubTemplate) {
      // Every role of the template is matched here, not just one. The sort is stable, so mappings
      // whose roles share a Priority keep role order and then mapping order; for example,
      // priorities 2 and 5 put the mapping with 5 first.
      return from stub in (from functionTemplateRole in stubTemplate.Roles
                        from mapping in TemplateManager.TemplateManager.GetAvailableRoleMappings()
                        select new { functionTemplateRole = functionTemplateRole, mapping = mapping })
             where ((IIdRo)stub.mapping.Role).Id == ((IIdRo)stub.functionTemplateRole.Role).Id && ((IIdRo)stub.mapping.ConnectionPointSet).Id == sConnectionPointSet
             orderby stub.mapping.Role.Priority descending
             select stub.mapping;
    }

  }
}

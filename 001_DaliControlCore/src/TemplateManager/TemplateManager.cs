/*
 * Reads the template mapping XML for the chosen project type and answers lookups against it. Init
 * must run before any other member, because every lookup reads the static template tree it builds.
 * Init picks the file, checks its checksum, parses it, fills the shared id dictionary and applies
 * the best-matching UI language. The lookups either copy element lists into arrays, resolve ids
 * through that dictionary, or count devices in the virtual device repository against the template
 * and group limits. Some result arrays are built on their first call and then returned unchanged
 * from a static cache.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using DaliControl.Core.Project;
using DaliControl.Core.Repository;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.Util;
using DaliControl.Core.Util.XmlLanguages;
using DaliControl.Core.VirtualDevices;
using Log;
using XmlLib;
using XmlLibraryMappingFunctions;
using XmlLibraryMappingFunctions.interfaces;
using ErrorCode = DaliControl.Core.Util.ErrorCode;

namespace DaliControl.Core.TemplateManager
{
	/// <summary>
	/// All state is static, so one set of loaded templates is shared by every caller in the
	/// process.
	/// </summary>
	public class TemplateManager
	{
		private static IDeviceTemplate[] _devTemplates = null;
		/// <summary>
		/// Cache filled by GetAvailableDeviceTemplateMappings on its first successful call.
		/// </summary>
		private static IDeviceTemplateMapping[] _devTemplateMappings = null;
		/// <summary>
		/// Parsed template tree, replaced on every Init; its IdDictionary serves all the ...ById
		/// lookups.
		/// </summary>
		private static DaliControlTemplates _daliControlTemplates;
		public static string DefaultSolrodorMappingFileName = "Mappings.xml";
		public static string DefaultKnxMappingFileName = "KnxMappings.xml";
		/// <summary>
		/// Starts as the Solrodor file name, so DataPath resolves even before Init chooses one.
		/// </summary>
		private static string _mappingFileName = DefaultSolrodorMappingFileName;

		/// <summary>
		/// Caches for role mappings, roles and connection point sets, each built on the first call
		/// of its GetAvailable... method.
		/// </summary>
		private static IRoleMappingTemplate[] _roleMappingTemplates = null;
		private static IRoleTemplate[] _roles = null;
		private static IConnectionPointSetTemplate[] _cpsTemplates = null;

		private static DaliControlTemplates Templates
		{
			get { return _daliControlTemplates; }
		}

		private static string MappingFileName
		{
			get { return _mappingFileName; }
			// Each change is logged with both the old and the new file name.
			set
			{
				Logger.SLogByLine(TraceLevel.Info, 0, "change mapping file name old({0}) new({1})", _mappingFileName,
					value);
				_mappingFileName = value;
			}
		}

		public static string DataPath
		{
			// Combines the data directory, a Mappings folder and the selected file; for a Knx
			// project the path ends in Mappings\KnxMappings.xml.
			get { return Path.Combine(Path.Combine(SearchPath.DataDir, "Mappings"), MappingFileName); }
		}

		public static void Init(ProjectType pType)
		{
			try
			{
				switch (pType)
				{
					case ProjectType.SolrodorDali:
						MappingFileName = DefaultSolrodorMappingFileName;
						break;
					case ProjectType.Knx:
						MappingFileName = DefaultKnxMappingFileName;
						break;
					// Any other project type throws here; the general catch below logs this and
					// rethrows it unchanged.
					default:
						throw new ArgumentOutOfRangeException("pType");
				}
				_devTemplates = null;
				_devTemplateMappings = null;
				_roleMappingTemplates = null;
				_roles = null;
				_cpsTemplates = null;
				var xmlDocument = new XmlDocument();

				// The checksum is checked before the XML is parsed, so a file that fails the check
				// is never loaded; the resulting exception also passes through the general catch
				// and is rethrown.
				ErrorCode ec = DaliControl.Core.Util.Checksum.CheckFileChecksumWithoutSkip(DataPath);
				if (ec != ErrorCode.NoError)
				{
					Logger.SLogByLine(TraceLevel.Error, 0, "mapping file checksum error {0} {1}", DataPath, ec);
					throw new MappingFileChecksumErrorException("mapping file checksum error " + ec);
				}

				xmlDocument.Load(DataPath);
				_daliControlTemplates = new DaliControlTemplates();
				// A new dictionary replaces the one from any earlier Init; every ...ById lookup
				// below reads ids from it.
				_daliControlTemplates.IdDictionary = new Dictionary<string, ElementBase>();

				_daliControlTemplates.Load(xmlDocument.DocumentElement);

				// Only the first Languages block is searched, and only when at least one is
				// present.
				if (_daliControlTemplates.Languages.Count > 0)
				{
					LanguageType lang = null;
					string currentLanguageIdPattern = Thread.CurrentThread.CurrentUICulture.Name;

					// There is no break, so when several entries match, the last one wins. A
					// LanguageId matches when it begins with the full UI culture name, for example
					// "de-DE".
					for (int i = 0; i < _daliControlTemplates.Languages[0].Language.Count; i++)
					{
						if (_daliControlTemplates.Languages[0].Language[i].Attributes.LanguageId.Value.StartsWith(
							currentLanguageIdPattern))
						{
							lang = _daliControlTemplates.Languages[0].Language[i];
						}
					}

					// If no entry matched, lang is still null when it is passed here. The helper
					// is created only for what its constructor does with Templates and lang; the
					// instance is not kept.
					new HelperXmlLanguages(Templates, lang);
				}
			}
			catch (XmlException e)
			{
				Logger.SLogByLine(TraceLevel.Error, 0, e, "XmlException caught ");
				throw new MappingFileLoadErrorException("mapping file xml load error", e);
			}
			catch (XmlLibException e)
			{
				Logger.SLogByLine(TraceLevel.Error, 0, e, "XmlLibException caught ");
				throw new MappingFileLoadErrorException("mapping file xml load error", e);
			}
			catch (Exception e)
			{
				Logger.SLogByLine(TraceLevel.Error, 0, e, "Exception caught");
				// A bare throw rethrows the original exception with its stack trace intact.
				throw;
			}
		}


		public static IGroupTemplate[] GetAvailableGroupTemplates()
		{
			// The array is sized from Count and filled in ElementList order. A missing Groups
			// block or an element that is not a GroupType throws here.
			var groups = new IGroupTemplate[Templates.Groups.First.Group.Count];
			int i = 0;
			foreach (ElementBase elementBase in Templates.Groups.First.Group.ElementList)
			{
				var group = (GroupType) elementBase;
				groups[i++] = group;
			}
			return groups;
		}


		public static IGroupableTemplate[] GetAvailableGroupableTemplates()
		{
			var templates = new IGroupableTemplate[Templates.Groupables.First.Groupable.Count];
			int i = 0;
			foreach (ElementBase elementBase in Templates.Groupables.First.Groupable.ElementList)
			{
				var template = (IGroupableTemplate) elementBase;
				templates[i++] = template;
			}
			return templates;
		}

		public static IGroupGroupTemplate[] GetAvailableGroupGroupTemplates()
		{
			var groups = new IGroupGroupTemplate[Templates.GroupGroups.First.GroupGroup.Count];
			int i = 0;
			foreach (ElementBase elementBase in Templates.GroupGroups.First.GroupGroup.ElementList)
			{
				var group = (IGroupGroupTemplate) elementBase;
				groups[i++] = group;
			}
			return groups;
		}


		/// <summary>
		/// Same copy pattern as the group templates: each element is cast to IVirtualDeviceGroup.
		/// </summary>
		public static IVirtualDeviceGroup[] GetAvailableVirtualDeviceGroups()
		{
			var groups = new IVirtualDeviceGroup[Templates.VirtualDeviceGroups.First.VirtualDeviceGroup.Count];
			int i = 0;
			foreach (ElementBase elementBase in Templates.VirtualDeviceGroups.First.VirtualDeviceGroup.ElementList)
			{
				var group = (IVirtualDeviceGroup) elementBase;
				groups[i++] = group;
			}
			return groups;
		}

		public static IVirtualDeviceGroup GetVirtualDeviceGroup(string virtualDeviceGroupId)
		{
			// Deferred query; each Count() call below enumerates the element list again.
			IEnumerable<IVirtualDeviceGroup> query =
				from virtDevGroup in Templates.VirtualDeviceGroups.First.VirtualDeviceGroup.ElementList.Cast
					<IVirtualDeviceGroup>()
				where virtDevGroup.Id == virtualDeviceGroupId
				select virtDevGroup;

			// Throws unless exactly one group has the id, so both an unknown id and a duplicated
			// id fail.
			if (query.Count() != 1)
			{
				throw new Exception("unexpected result for query " + virtualDeviceGroupId + " group count " +
				                    query.Count());
			}
			return query.First();
		}


		public static IVirtualDeviceTemplate[] GetAvailableVirtualDeviceTemplates()
		{
			// A fresh array is built on every call, copied by index from the template list.
			var devices = new IVirtualDeviceTemplate[Templates.VirtualDeviceTemplates.First.VirtualDeviceTemplate.
				ElementList.Count];
			for (int i = 0; i < devices.Count(); i++)
			{
				devices[i] = Templates.VirtualDeviceTemplates.First.VirtualDeviceTemplate[i];
			}
			return devices;
		}

		public static IDeviceTemplateMapping[] GetAvailableDeviceTemplateMappings()
		{
			if (_devTemplateMappings != null)
			{
				return _devTemplateMappings;
			}
			// Returns null when the file has no DeviceTemplateMappings block; null is not cached,
			// so this check runs again on every call.
			if (Templates.DeviceTemplateMappings.Count == 0)
			{
				return null;
			}

			_devTemplateMappings =
				new IDeviceTemplateMapping[Templates.DeviceTemplateMappings.First.DeviceTemplateMapping.Count];
			for (int i = 0; i < _devTemplateMappings.Count(); i++)
			{
				_devTemplateMappings[i] = Templates.DeviceTemplateMappings.First.DeviceTemplateMapping[i];
			}
			return _devTemplateMappings;
		}

		/// <summary>
		/// Linear search that returns the device template of the first mapping whose virtual
		/// template id matches. Returns null when there are no mappings or no match.
		/// </summary>
		public static IDeviceTemplate GetDeviceTemplate4VirtualDeviceTemplate(IVirtualDeviceTemplate virtualDeviceTemplate)
		{
			IDeviceTemplateMapping[] dtms = GetAvailableDeviceTemplateMappings();
			if (dtms == null)
			{
				return null;
			}
			for (int i = 0; i < dtms.Count(); i++)
			{
				if (dtms[i].VirtualDeviceTemplate.Id == virtualDeviceTemplate.Id)
				{
					return dtms[i].DeviceTemplate;
				}
			}
			return null;
		}

		/// <summary>
		/// Reverse of the lookup above: it matches on the device template id and returns the mapped
		/// virtual template.
		/// </summary>
		public static IVirtualDeviceTemplate GetVirtualDeviceTemplate4DeviceTemplate(IDeviceTemplate deviceTemplate)
		{
			IDeviceTemplateMapping[] dtms = GetAvailableDeviceTemplateMappings();
			if (dtms == null)
			{
				return null;
			}
			for (int i = 0; i < dtms.Count(); i++)
			{
				if (dtms[i].DeviceTemplate.Id == deviceTemplate.Id)
				{
					return dtms[i].VirtualDeviceTemplate;
				}
			}
			return null;
		}

		public static IVirtualDeviceTemplate GetVirtualDeviceTemplateById(string id)
		{
			// The Dictionary indexer throws KeyNotFoundException for an unknown id, and the cast
			// throws InvalidCastException when the id belongs to another kind of element.
			return (IVirtualDeviceTemplate) Templates.IdDictionary[id];
		}

		public static IDeviceTemplate GetDeviceTemplateById(string id)
		{
			return (IDeviceTemplate) Templates.IdDictionary[id];
		}


		/// <summary>
		/// Returns an empty list when no template refers to the group.
		/// </summary>
		public static List<IVirtualDeviceTemplate> GetVirtualDeviceTemplatesInVirtualDeviceGroup(
			string virtualDeviceGroupId)
		{
			var list = new List<IVirtualDeviceTemplate>();
			foreach (ElementBase elementBase in Templates.VirtualDeviceTemplates.First.VirtualDeviceTemplate.ElementList)
			{
				var template = (IVirtualDeviceTemplate) elementBase;
				if (template.VirtualDeviceGroupIdRef == virtualDeviceGroupId)
				{
					list.Add(template);
				}
			}
			return list;
		}

		public static IVirtualDeviceTemplateStubType[] GetStubsInVirtualDeviceTemplate(String sVirtualDeviceTemplateId)
		{
			// The hard cast fails for elements that are not CustomElementBase. Elements of another
			// custom type reach the explicit "invalid id" exception below.
			var csBase = (CustomElementBase) Templates.IdDictionary[sVirtualDeviceTemplateId];

			var virtualDeviceTemplateType = csBase as VirtualDeviceTemplateType;
			if (virtualDeviceTemplateType == null)
			{
				throw new Exception("invalid id " + sVirtualDeviceTemplateId + " " + csBase);
			}

			var list = new IVirtualDeviceTemplateStubType[virtualDeviceTemplateType.StubType.Count];
			int i = 0;
			foreach (ElementBase elementBase in virtualDeviceTemplateType.StubType.ElementList)
			{
				var stubType = (IVirtualDeviceTemplateStubType) elementBase;

				list[i++] = stubType;
			}
			return list;
		}

		/// <summary>
		/// Same resolution and validation as GetStubsInVirtualDeviceTemplate, but it copies the
		/// StubClass list instead.
		/// </summary>
		public static IVirtualDeviceTemplateStubClass[] GetStubClassesInVirtualDeviceTemplate(
			String sVirtualDeviceTemplateId)
		{
			var csBase = (CustomElementBase) Templates.IdDictionary[sVirtualDeviceTemplateId];

			var virtualDeviceTemplateType = csBase as VirtualDeviceTemplateType;
			if (virtualDeviceTemplateType == null)
			{
				throw new Exception("invalid id " + sVirtualDeviceTemplateId + " " + csBase);
			}

			var list = new IVirtualDeviceTemplateStubClass[virtualDeviceTemplateType.StubClass.Count];
			int i = 0;
			foreach (ElementBase elementBase in virtualDeviceTemplateType.StubClass.ElementList)
			{
				var stubClass = (IVirtualDeviceTemplateStubClass) elementBase;

				list[i++] = stubClass;
			}
			return list;
		}

		public static IVirtualDeviceTemplate[] GetPossibleVirtualDevicesForStub(String stubId)
		{
			var csBase = (CustomElementBase) Templates.IdDictionary[stubId];

			var stubTypeType = csBase as StubTypeType;
			if (stubTypeType == null)
			{
				throw new Exception("invalid id " + stubId + " " + csBase);
			}

			// Each sub-template entry holds only an id reference, which is resolved through the
			// dictionary. A dangling reference throws KeyNotFoundException.
			var list = new IVirtualDeviceTemplate[stubTypeType.VirtualSubDeviceTemplate.Count];
			int i = 0;
			foreach (ElementBase elementBase in stubTypeType.VirtualSubDeviceTemplate.ElementList)
			{
				var virtDevTemplateIdRef = (VirtualSubDeviceTemplateType) elementBase;

				list[i++] =
					(IVirtualDeviceTemplate) Templates.IdDictionary[virtDevTemplateIdRef.Attributes.VirtualDeviceTemplateIdRef.Value];
			}
			return list;
		}


		public static IVirtualDeviceTemplateStubClass GetStubClass(string stubClassId)
		{
			// The as-cast turns a wrong element type into a "stub class not found" exception, but
			// an unknown id still throws KeyNotFoundException from the indexer.
			var stubClass = Templates.IdDictionary[stubClassId] as IVirtualDeviceTemplateStubClass;
			if (stubClass == null)
			{
				throw new Exception("stub class not found " + stubClassId);
			}
			return stubClass;
		}


		/// <summary>
		/// Counts the project's existing virtual devices whose template belongs to the group; the
		/// whole repository is scanned on each call.
		/// </summary>
		public static int GetVirtualDeviceGroupCount(string virtualDeviceGroupId)
		{
			IEnumerable<IVirtualDevice> query = from vDevice in RepositoryService.GetVirtualDeviceRepository().Cast
				<IVirtualDevice>()
			                                    where vDevice.VirtualDeviceTemplate.VirtualDeviceGroupIdRef ==
			                                          virtualDeviceGroupId
			                                    select vDevice;
			return query.Count();
		}

		/// <summary>
		/// Counts the existing virtual devices created from one template, by template id.
		/// </summary>
		public static int GetVirtualDeviceCount(string virtualDeviceTemplateId)
		{
			IEnumerable<IVirtualDevice> query = from vDevice in RepositoryService.GetVirtualDeviceRepository().Cast
				<IVirtualDevice>()
			                                    where vDevice.VirtualDeviceTemplate.Id == virtualDeviceTemplateId
			                                    select vDevice;
			return query.Count();
		}


		public static String[] GetConnectionPointIdsByGroupableId(String sGroupableId)
		{
			var groupable = Templates.IdDictionary[sGroupableId] as GroupableType;
			if (groupable == null)
			{
				throw new Exception("Groupable class not found " + sGroupableId);
			}

			// Returns the IdRef of each connection point set in document order, not the sets
			// themselves.
			var list = new string[groupable.ConnectionPointSet.Count];
			int i = 0;

			foreach (ElementBase elementBase in groupable.ConnectionPointSet.ElementList)
			{
				var connectionPointSet = (ConnectionPointSet1Type) elementBase;
				list[i++] = connectionPointSet.Attributes.IdRef.Value;
			}

			return list;
		}


		/// <summary>
		/// The template limit is checked first. For example, MaxDevices 4 with 4 devices already
		/// present returns true, even for a template without a group. Otherwise the template must
		/// have a group, or an exception is thrown. The group limit is then applied the same way:
		/// group MaxDevices 10 with 10 devices present returns true.
		/// </summary>
		public static bool IsMaxDeviceCountReached(IVirtualDeviceTemplate virtualDeviceTemplate)
		{
			int virtualDeviceTemplateDeviceCount = virtualDeviceTemplate.MaxDevices;
			int virtualDeviceCount = GetVirtualDeviceCount(virtualDeviceTemplate.Id);
			if (virtualDeviceTemplateDeviceCount <= virtualDeviceCount)
			{
				return true;
			}

			if (String.IsNullOrEmpty(virtualDeviceTemplate.VirtualDeviceGroupIdRef))
			{
				throw new Exception("only for top level devices");
			}

			int virtualDeviceGroupDeviceCount =
				GetVirtualDeviceGroup(virtualDeviceTemplate.VirtualDeviceGroupIdRef).MaxDevices;
			int virtualDeviceGroupCount = GetVirtualDeviceGroupCount(virtualDeviceTemplate.VirtualDeviceGroupIdRef);

			if (virtualDeviceGroupDeviceCount <= virtualDeviceGroupCount)
			{
				return true;
			}


			return false;
		}

		/// <summary>
		/// Returns the smaller of the template and group headroom. For example, template MaxDevices
		/// 4 with 1 device gives 3, and group MaxDevices 10 with 8 devices gives 2, so the result
		/// is 2. The result is negative when the counts already exceed a limit. Unlike
		/// IsMaxDeviceCountReached, this throws for any template without a group.
		/// </summary>
		public static int RemainingDeviceCount(IVirtualDeviceTemplate virtualDeviceTemplate)
		{
			int virtualDeviceRemainingCount = virtualDeviceTemplate.MaxDevices -
			                                  GetVirtualDeviceCount(virtualDeviceTemplate.Id);
			if (String.IsNullOrEmpty(virtualDeviceTemplate.VirtualDeviceGroupIdRef))
			{
				throw new Exception("only for top level devices");
			}

			int virtualDeviceGroupRemainingCount =
				GetVirtualDeviceGroup(virtualDeviceTemplate.VirtualDeviceGroupIdRef).MaxDevices
				- GetVirtualDeviceGroupCount(virtualDeviceTemplate.VirtualDeviceGroupIdRef);

			if (virtualDeviceRemainingCount < virtualDeviceGroupRemainingCount)
			{
				return virtualDeviceRemainingCount;
			}

			return virtualDeviceGroupRemainingCount;
		}

		#region function templates

		public static IFunctionTemplateGroup[] GetAvailableFunctionTemplateGroups()
		{
			// Same copy pattern: FunctionTemplateGroups must contain at least one block.
			var groups = new IFunctionTemplateGroup[Templates.FunctionTemplateGroups.First.FunctionTemplateGroup.Count];
			int i = 0;
			foreach (
				ElementBase elementBase in
					Templates.FunctionTemplateGroups.First.FunctionTemplateGroup.ElementList)
			{
				var group = (IFunctionTemplateGroup) elementBase;
				groups[i++] = group;
			}
			return groups;
		}


		/// <summary>
		/// The element list is read when the query is built, but filtering runs each time the
		/// result is enumerated.
		/// </summary>
		public static IEnumerable<IFunctionTemplate> GetFunctionTemplatesByTemplateFunctionGroupId(String sId)
		{
			IEnumerable<IFunctionTemplate> query = from funcTempl in Templates.FunctionTemplates.First.FunctionTemplate.
				ElementList.Cast<IFunctionTemplate>()
			                                       where funcTempl.FunctionTemplateGroupId == sId
			                                       select funcTempl;
			return query;
		}

		public static IFunctionTemplate[] GetAvailableFunctionTemplates()
		{
			// A fresh array is built on every call, copied by index.
			var devices = new IFunctionTemplate[Templates.FunctionTemplates.First.FunctionTemplate.ElementList.Count];
			for (int i = 0; i < devices.Count(); i++)
			{
				devices[i] = Templates.FunctionTemplates.First.FunctionTemplate[i];
			}
			return devices;
		}

		#endregion

		#region rolemapping templates

		public static IRoleMappingTemplate[] GetAvailableRoleMappings()
		{
			// Built once and then returned from the cache. Unlike the roles and connection point
			// sets, there is no check for an empty RoleMappings block before First is read.
			if (_roleMappingTemplates != null)
			{
				return _roleMappingTemplates;
			}
			_roleMappingTemplates = new IRoleMappingTemplate[Templates.RoleMappings.First.RoleMapping.Count];

			int i = 0;

			foreach (ElementBase elementBase in Templates.RoleMappings.First.RoleMapping.ElementList)
			{
				var item = (IRoleMappingTemplate) elementBase;
				_roleMappingTemplates[i++] = item;
			}
			return _roleMappingTemplates;
		}

		public static IGroupTemplate GetGroupTemplateById(string id)
		{
			// These ...ById lookups share the dictionary rules: an unknown id throws
			// KeyNotFoundException, and an element of the wrong type throws InvalidCastException.
			return (IGroupTemplate) Templates.IdDictionary[id];
		}

		public static ISubGroupTemplate GetSubGroupTemplateById(string id)
		{
			return (ISubGroupTemplate) Templates.IdDictionary[id];
		}

		public static IFunctionTemplate GetFunctionTemplateById(string id)
		{
			return (IFunctionTemplate) Templates.IdDictionary[id];
		}

		public static IRoleMappingTemplate GetRoleMappingTemplateRoleById(string p)
		{
			return (IRoleMappingTemplate) Templates.IdDictionary[p];
		}

		public static IRoleTemplate GetRoleTemplateById(string p)
		{
			return (IRoleTemplate) Templates.IdDictionary[p];
		}

		public static IParameterTypeDefinition GetParameterTypeDefinitionById(string p)
		{
			return (IParameterTypeDefinition) Templates.IdDictionary[p];
		}

		public static IRoleTemplate[] GetAvailableRoles()
		{
			if (_roles != null)
			{
				return _roles;
			}

			// Returns null, without caching it, when the file has no Roles block. Each element is
			// cast to RoleType, not just to the interface.
			if (Templates.Roles.Count == 0)
			{
				return null;
			}

			_roles = new IRoleTemplate[Templates.Roles.First.Role.Count];

			int i = 0;

			foreach (ElementBase elementBase in Templates.Roles.First.Role.ElementList)
			{
				var item = (RoleType) elementBase;
				_roles[i++] = item;
			}
			return _roles;
		}

		public static IConnectionPointSetTemplate[] GetAvailableConnectionPointSets()
		{
			if (_cpsTemplates != null)
			{
				return _cpsTemplates;
			}

			// Returns null, without caching it, when the file has no ConnectionPointSets block.
			if (Templates.ConnectionPointSets.Count == 0)
			{
				return null;
			}

			_cpsTemplates = new IConnectionPointSetTemplate[Templates.ConnectionPointSets.First.ConnectionPointSet.Count];

			int i = 0;

			foreach (ElementBase elementBase in Templates.ConnectionPointSets.First.ConnectionPointSet.ElementList)
			{
				var item = (IConnectionPointSetTemplate) elementBase;
				_cpsTemplates[i++] = item;
			}
			return _cpsTemplates;
		}

		#endregion

		/// <summary>
		/// Resolved through the shared dictionary, like the other id lookups.
		/// </summary>
		public static ITemplateParameter GetFunctionTemplateParameterById(string p)
		{
			return (ITemplateParameter) Templates.IdDictionary[p];
		}

		public static bool CheckSubSelectionMapping(BaseStructureTreeNode selectedNode, BaseStructureTreeNode subnode)
		{
			// Fails only when subnode is more than one level deeper than selectedNode. For
			// example, with selected level 2, a subnode at level 3 passes (2 is not > 2) and one
			// at level 4 fails (3 > 2); subnodes at the same or a shallower level always pass.
			if (subnode.NodeLevel - 1 > selectedNode.NodeLevel)
			{
				return false;
			}

			return true;
		}
	}
}

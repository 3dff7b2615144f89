/*
 * The attributes of an object, found by name, parameter type or parameter template.
 */
using System.Collections.Generic;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Attributes
{
    /// <summary>
    /// Attributes can be looked up by name, by parameter type id, or by parameter template, given
    /// either as the template object or as its id.
    /// </summary>
    public interface IAttributeList : IEnumerable<IAttribute>
    {
        IAttribute GetAttributeByName(string name);
        IAttribute GetAttributeByParameterTypeId(string id);
        IAttribute GetAttributeByParameterTemplate(ITemplateParameter paramTempl);
        IAttribute GetAttributeByParameterTemplate(string paramTemplId);
        void Add(IAttribute attribute);
        /// <summary>
        /// AddRange takes another IAttributeList, so the attributes of one list can be merged into
        /// another.
        /// </summary>
        void AddRange(IAttributeList attributeList);
        bool Contains(IAttribute attribute);
        int IndexOf(IAttribute attribute);
        IAttribute this[int index] { get; set; }
        int Count { get; }
        void Remove(IAttribute attribute);
        /// <summary>
        /// RemoveRange accepts any sequence of attributes, while AddRange needs an IAttributeList.
        /// </summary>
        void RemoveRange(IEnumerable<IAttribute> attributes);
    }
}

/*
 * Binds each attribute to one parameter template and declares the per-type operations: validation,
 * text conversion, default value, optional limits and constraining. Subclasses supply those
 * operations.
 */
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Attributes
{
    [System.Diagnostics.DebuggerStepThrough]
    public abstract class BaseAttribute : IAttribute
    {
        /// <summary>
        /// Set only in the constructor, so an attribute stays tied to one template, whose Id also
        /// drives equality and value storage.
        /// </summary>
        private ITemplateParameter _parameterTemplate;

        public BaseAttribute(ITemplateParameter parameterTemplate)
        {
            _parameterTemplate = parameterTemplate;
        }

        public ITemplateParameter ParameterTemplate
        {
            get { return _parameterTemplate; }
        }

        public abstract AttributeDataType DataType
        {
            get;
        }

        public abstract bool IsValidValue(IAttributed attributed, object value);
        public abstract string SerializeValueToString(IAttributed attributed, object value);
        public abstract object DeserializeValueFromString(IAttributed attributed, string s);
        /// <summary>
        /// Bool and Color report false here and return null from both limit methods.
        /// </summary>
        public abstract bool SupportsMinMax
        {
            get;
        }
        public abstract object GetMinValue(IAttributed attributed);
        public abstract object GetMaxValue(IAttributed attributed);
        public abstract object GetDefaultValue(IAttributed attributed);
        public abstract object Constrain(IAttributed attributed, object value);
    }
}

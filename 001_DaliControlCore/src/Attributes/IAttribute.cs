/*
 * One parameter of an attributed object, described by its parameter template: its data type,
 * whether and how a value is valid, converted to and from text, limited and defaulted.
 */
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Attributes
{
    public interface IAttribute
    {
        ITemplateParameter ParameterTemplate { get; }
        AttributeDataType DataType { get; }
        bool IsValidValue(IAttributed attributed, object value);
        string SerializeValueToString(IAttributed attributed, object value);
        object DeserializeValueFromString(IAttributed attributed, string s);
        bool SupportsMinMax { get; }
        object GetMinValue(IAttributed attributed);
        object GetMaxValue(IAttributed attributed);
        object GetDefaultValue(IAttributed attributed);
        object Constrain(IAttributed attributed, object value);
    }

    public enum AttributeDataType
    {
        Bool,
        Integer,
        Double,
        String,
        Enum,
        Color
    }
}

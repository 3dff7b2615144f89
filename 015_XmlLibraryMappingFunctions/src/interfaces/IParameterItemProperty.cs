/*
 * One key/value pair of editor settings; both sides are plain strings, so parsing any
 * separator-based format falls to the consumer.
 */
namespace XmlLibraryMappingFunctions.interfaces
{
    public interface IParameterItemProperty
    {
        /// <summary>
        /// Liefert den Bezeichner der ParameterItemProperty. z.B.; "|,|,|"
        /// </summary>
        string Key { get; }
        /// <summary>
        /// Liefert den Wert der ParameterItemProperty, z.B.; "0-ENL,1-Standby,2-PWM"
        /// </summary>
        string Value { get; }
    }
}

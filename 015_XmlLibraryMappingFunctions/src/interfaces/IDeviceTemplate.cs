/*
 * Read-only device template: name, description, tooltip, its ballasts, sensors and single
 * controller, plus parameters and their presentation definition, in the same shape as the
 * parameter members of IVirtualDeviceTemplate.
 */
namespace XmlLibraryMappingFunctions.interfaces
{
    using XmlLib;

    /// <summary>
    /// Interface for DeviceTemplate.
    /// </summary>
    public interface IDeviceTemplate : IIdRo
    {
        string Name { get; }

        string Description { get; }

        IDaliBallast[] DaliBallast { get; }

        IDaliSensor[] DaliSensors { get; }

        IDaliController DaliController { get; }

        ITemplateParameter[] DeviceTemplateParameter { get; }

        IParameterPresentationDef ParameterPresentationDefinition { get; }

        string ToolTip { get; }
    }
}

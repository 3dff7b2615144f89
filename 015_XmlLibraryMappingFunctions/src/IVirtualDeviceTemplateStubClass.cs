/*
 * Read-only stub class: an id, a name, bounds on how many stubs of the class a device may have,
 * and a bundle limit per stub; the contract itself does not enforce MinStubCount being at most
 * MaxStubCount.
 */
namespace XmlLibraryMappingFunctions
{
    public interface IVirtualDeviceTemplateStubClass
    {
        /// <summary>
        /// id of DaliVirtualDeviceTemplateStubClass
        /// </summary>
        string Id { get; }

        /// <summary>
        /// name of class
        /// </summary>
        string Name { get; }

        /// <summary>
        /// minimum number of stubs of this class
        /// </summary>
        int MinStubCount { get; }

        /// <summary>
        /// maximum number of stubs of this class
        /// </summary>
        int MaxStubCount { get; }

        /// <summary>
        /// max bundels per stub
        /// </summary>
        int MaxBundels { get; }
    }
}

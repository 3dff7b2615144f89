/*
 * Read-only stub type, usable as a tree element with an id and a tooltip. Each type belongs to one
 * stub class, which supplies its count limits. It also lists the device templates that can be
 * exchanged for it and carries a class reference saying whether the stub can be added on the BS.
 */
namespace XmlLibraryMappingFunctions
{
    using System;
    using XmlLib;

    public interface IVirtualDeviceTemplateStubType : IVirtualDeviceGenericTreeElement, IIdRo, IToolTipInfo
    {
        /// <summary>
        /// if false, this class type is hidden in tree view
        /// </summary>
        bool VisibleInTree { get; }

        /// <summary>
        /// the class of this stub 
        /// </summary>
        IVirtualDeviceTemplateStubClass StubClass { get; }

        /// <summary>
        /// all SubTemplates, that can be connected with this type.
        /// For example: Exhange buttons of this type with another, if e.g. the color of the frame changes.
        /// </summary>
        IVirtualDeviceTemplate[] SubDeviceTemplates { get; }

        /// <summary>
        /// Liefert die Information, ob auf dem BS dieser Stub-Type hinzugefügt/ erzeugt werden kann oder nicht
        /// </summary>
        IClassReference AddVirtualDevicePossible { get; }
    }
}

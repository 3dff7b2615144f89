/*
 * One connection of a function, tied to its template and owning function, with an observable list
 * of virtual device connections attached to it.
 */
using DaliControl.Core.Collections;
using DaliControl.Core.Interfaces;
using DaliControl.Core.VirtualDevices;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Functions
{
  public interface IFunctionConnection : IId
  {
    IFunctionTemplateConnection ConnectionTemplate { get; }

    IFunction Parent { get; }
    IListWithEvents<IVirtualDeviceConnection> VirtualDeviceConnections { get; }
  }
}

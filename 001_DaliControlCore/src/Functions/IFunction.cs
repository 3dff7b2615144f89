/*
 * A placed function built from a template. It exposes its stubs and connections, the check that
 * validates it and the last stored check results. It also inherits the connect tests.
 */
using DaliControl.Core.Attributes;
using DaliControl.Core.Collections;
using DaliControl.Core.Common;
using DaliControl.Core.FunctionCheck;
using DaliControl.Core.Groups;
using DaliControl.Core.VirtualDevices;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Functions
{
  public interface IFunction : ICommon, IAttributed, IDisplayName, IFunctionConnect
  {
    IFunctionTemplate FunctionTemplate {get;}
    IFunctionStub[] Stubs {get;}
    IFunctionConnection[] Connections {get;}
    IFunctionCheck FunctionCheck {get;}
    FunctionCheckResults FunctionCheckResults {get;set;}
  }
}

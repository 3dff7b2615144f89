/*
 * Links one function to the virtual device connections it is attached to, through a connection
 * template. Adding to or removing from VirtualDeviceConnections also adds this connection to, or
 * removes it from, the device connection's own FunctionConnections list, so the link is kept on
 * both sides. The function and the template are fixed at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XmlLibraryMappingFunctions;
using DaliControl.Core.VirtualDevices;
using XmlLibraryProject;
using DaliControl.Core.Attributes;
using DaliControl.Core.TemplateManager;
using Log;
using DaliControl.Core.Expressions;
using DaliControl.Core.Devices;
using DaliControl.Core.Collections;
using DaliControl.Core.Functions;

namespace DaliControl.Core.Functions {
	/// <summary>
	/// Provides FunctionConnection Methods.
	/// </summary>
  public class FunctionConnection : IFunctionConnection, Interfaces.IId {
		private IFunctionTemplateConnection _funcTemplConn;
    private IFunction _function;
    /// <summary>
    /// Starts empty, but the constructor always replaces it with a newly generated id.
    /// </summary>
    private string _id = "";
		private IListWithEvents<IVirtualDeviceConnection> _deviceConnections = new ListWithEvents<IVirtualDeviceConnection>();

		/// <summary>
		/// Initializes a new instance of the FunctionConnection Class.
		/// </summary>
		/// <param name="function">Function the connection is assigned.</param>
		/// <param name="funcTemplConn">Refenced FunctionTemplate.</param>
    public FunctionConnection(IFunction function, IFunctionTemplateConnection funcTemplConn ) {
      _funcTemplConn = funcTemplConn;
      _id = IDCreator.CreateId();
      _function = function;
      // The handlers are attached in the constructor, so every change made through the list keeps
      // the opposite list in step.
      _deviceConnections.Added += _deviceConnections_Added;
      _deviceConnections.Removed += _deviceConnections_Removed;
    }

    void _deviceConnections_Removed(object sender, ListWithEventsEventArg<IVirtualDeviceConnection> e) {
      // The Contains check makes removal do nothing when the device connection no longer lists
      // this connection.
      if (e.Value.FunctionConnections.Contains(this)) {
        e.Value.FunctionConnections.Remove(this);
      }
    }

    void _deviceConnections_Added(object sender, ListWithEventsAddedEventArg<IVirtualDeviceConnection> e) {
      // Guards against a second entry when the device connection already lists this connection.
      if (!e.Value.FunctionConnections.Contains(this)) {
        e.Value.FunctionConnections.Add(this);
      }
    }
		#region IId Member

		/// <summary>
		/// Gets or sets the Id of the connection.
		/// </summary>
    public string Id {
      get { return _id; }
      set { _id = value; }
    }
		#endregion
		#region IFunctionConnection Member

		/// <summary>
		/// Gets the IFunctionTemplateConnection.
		/// </summary>
		public IFunctionTemplateConnection ConnectionTemplate {
			get { return _funcTemplConn; }
		}
		/// <summary>
		/// Gets the attached Function.
		/// </summary>
    public IFunction Parent {
        get { return _function; }
    }

		/// <summary>
		/// Gets the attahced <seealso cref="IVirtualDeviceConnection"/>.
		/// </summary>
		public IListWithEvents<IVirtualDeviceConnection> VirtualDeviceConnections {
			get { return _deviceConnections; }
		}
		#endregion
	}
}

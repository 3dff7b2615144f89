/*
 * Represents one connection point of a virtual device, built from a connection point template. It
 * keeps its list of function connections mirrored with each function connection's own list of
 * device connections. The constructor creates an id, stores the parent and the template, and
 * subscribes to the list's Added and Removed events. Adding a function connection here therefore
 * also registers this connection on the function side, and removing it unregisters it. Callers
 * should change FunctionConnections through the list itself so this mirroring takes place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.Util;
using DaliControl.Core.Interfaces;
using DaliControl.Core.Collections;
using TemplateConnectionPoint = XmlLibraryMappingFunctions.IConnectionPointTemplate;
using DaliControl.Core.Functions;

namespace DaliControl.Core.VirtualDevices
{
    [Serializable]
    public class VirtualDeviceConnection : IVirtualDeviceConnection
    {
        #region - Fields ---------------------------------------------------------------------

        /// <summary>
        /// A fresh id is generated in the constructor. The public setter lets a stored id overwrite
        /// it.
        /// </summary>
        private String _id;
        private IVirtualDevice _parent;
        private TemplateConnectionPoint _connectionPointTemplate;
        #endregion

        #region - Properties -----------------------------------------------------------------

        public IVirtualDevice Parent
        {
            get
            {
                return _parent;
            }
        }

        public TemplateConnectionPoint Template
        {
            get
            {
                return _connectionPointTemplate;
            }
        }

        /// <summary>
        /// The list is created with the field, before the constructor body runs, so the event
        /// subscriptions in the constructor always find it present.
        /// </summary>
        private IListWithEvents<IFunctionConnection> _functionConnections = new ListWithEvents<IFunctionConnection>();
        public IListWithEvents<IFunctionConnection> FunctionConnections
        {
            get { return _functionConnections; }
        }

        #endregion

        #region Constructor
        public VirtualDeviceConnection(IVirtualDevice parent, TemplateConnectionPoint cpt)
        {
            _id = IDCreator.CreateId();
            _parent = parent;
            _connectionPointTemplate = cpt;
            // These subscriptions are what keep both sides in step. A list built any other way
            // would not update the function connections.
            _functionConnections.Added += new EventHandler<ListWithEventsAddedEventArg<IFunctionConnection>>(_functionConnections_Added);
            _functionConnections.Removed += new EventHandler<ListWithEventsEventArg<IFunctionConnection>>(_functionConnections_Removed);
        }
        #endregion

        #region EventHandling
        void _functionConnections_Removed(object sender, ListWithEventsEventArg<IFunctionConnection> e)
        {
            // The Contains check makes a removal that is already reflected on the other side a
            // no-op instead of a second removal.
            if (e.Value.VirtualDeviceConnections.Contains(this))
            {
                e.Value.VirtualDeviceConnections.Remove(this);
            }
        }
        void _functionConnections_Added(object sender, ListWithEventsAddedEventArg<IFunctionConnection> e)
        {
            // The Contains check keeps this connection from being listed twice on the function
            // side when the link has already been made from there.
            if (!e.Value.VirtualDeviceConnections.Contains(this))
            {
                e.Value.VirtualDeviceConnections.Add(this);
            }
        }
        #endregion

        #region - IVirtualDeviceConnection methods -------------------------------------------

        public String Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        #endregion
    }
}

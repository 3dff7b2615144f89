/*
 * Models a stub that sits under a parent device, holds a template and owns a list of child
 * devices. Each stub gets a fresh id when created. Its Parent setter moves the stub between the
 * parents' Stubs lists, and adding a device to Children sets that device's Parent to this stub.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XmlLibraryMappingFunctions;
using DaliControl.Core.Collections;
using DaliControl.Core.Functions;

namespace DaliControl.Core.Devices {
  public class DeviceStub : IDeviceStub, Interfaces.IId {
    private string _id;
    private IVirtualDeviceTemplateStubType _virtualDeviceStubTemplate;
    private IDevice _parent;
    private ListWithEvents<IDevice> _children = new ListWithEvents<IDevice>();

    public DeviceStub(IDevice parent, IVirtualDeviceTemplateStubType stubType) {
      _id = IDCreator.CreateId();
      _virtualDeviceStubTemplate = stubType;
      // The handlers are attached before any child exists, so every device later added to Children
      // gets its Parent pointed at this stub.
      _children.Added += _children_Added;
      _children.Removed += _children_Removed;
      // Assigns the field, not the property, so creating a stub does not add it to parent.Stubs;
      // only the Parent setter does that.
      _parent = parent;
    }

    void _children_Removed(object sender, ListWithEventsEventArg<IDevice> e) {
      e.Value.Parent = null;
    }

    void _children_Added(object sender, ListWithEventsAddedEventArg<IDevice> e) {
      e.Value.Parent = this;
    }

    public string Id {
      get { return _id ; }
      set { _id = value; }
    }
    public IVirtualDeviceTemplateStubType VirtualDeviceStubTemplate {
      get { return _virtualDeviceStubTemplate; }
    }

    public ListWithEvents<IDevice> Children {
      get { return _children; }
    }

    public IDevice Parent {
      get { return _parent; }
      set {
        // Returns early when the new parent already lists this stub, so its Stubs never gets a
        // second entry for it.
        if(value != null && value.Stubs.Contains(this)) {
          return;
        }
        // Removes the stub from the old parent's Stubs before switching; assigning null only
        // detaches it.
        if(_parent != null) {
          _parent.Stubs.Remove(this);
        }
        _parent = value;
        if(_parent != null) {
          _parent.Stubs.Add(this);
        }
      }
    }
   }
}

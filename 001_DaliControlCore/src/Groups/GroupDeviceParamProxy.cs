/*
 * Presents a group as one attributed object whose parameters are those shared by every device in
 * the group. UpdateProxy counts the devices' attributes by parameter template id and keeps the
 * ones found on all devices. It keeps a parameter presentation definition only if every device
 * uses the same one. Reading a value returns it only when all devices agree, and writing sends it
 * to every device, either directly or as a list of undoable commands framed by notification
 * commands. The shared attribute list is recomputed only by UpdateProxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.Attributes;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Attributes.PP;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Groups
{
    public class GroupDeviceParamProxy : IAttributed, IDisplayName
    {
        /// <summary>
        /// Holds only attributes found on every device, as computed by the last UpdateProxy call.
        /// </summary>
        private DaliControl.Core.Attributes.AttributeList _attributes = null;
        private DaliControl.Core.Collections.ListWithEvents<DaliControl.Core.VirtualDevices.IVirtualDevice> _childs = null;
        private IParameterPresentationDef _ParameterPresentationDefinition = null;

        private IGroupCommon _group;
        public GroupDeviceParamProxy(IGroupCommon group)
        {
            _group = group;
            UpdateProxy();
        }

        public void UpdateProxy()
        {          
            Dictionary<DaliControl.Core.Attributes.IAttribute, int> count = new Dictionary<IAttribute, int>();
            _ParameterPresentationDefinition = null;
            _childs = _group.Children;
            for (int i = 0; i < _childs.Count; i++)
            {
                Core.VirtualDevices.IVirtualDevice virtualDevice = _childs[i];
                if (virtualDevice != null)
                {
                    // The first device sets the definition. Any later device with a different one
                    // clears it, and once cleared it stays null for the rest of the loop.
                    if (i > 0)
                    {
                        if (_ParameterPresentationDefinition != null)
                        {
                            if (!_ParameterPresentationDefinition.Equals(virtualDevice.VirtualDeviceTemplate.ParameterPresentationDefinition))
                            {
                                _ParameterPresentationDefinition = null;
                            }
                        }
                    }
                    else
                    {
                        _ParameterPresentationDefinition = virtualDevice.VirtualDeviceTemplate.ParameterPresentationDefinition;
                    }
                    foreach (DaliControl.Core.Attributes.IAttribute attr in virtualDevice.GetAttributes())
                    {
                        // An attribute object seen before is counted again. Otherwise an existing
                        // key with the same parameter template id is incremented, so devices
                        // holding different attribute objects for one template still add to a
                        // single count. For example, three devices each with their own attribute
                        // for one template give one key, the first device's, with count 3.
                        if (count.ContainsKey(attr))
                        {
                            count[attr] = count[attr] + 1;
                        }
                        else
                        {
                            KeyValuePair<DaliControl.Core.Attributes.IAttribute, int> dictattr = count.Where(thedictattr => { return thedictattr.Key.ParameterTemplate.Id == attr.ParameterTemplate.Id; } ).FirstOrDefault<KeyValuePair<Core.Attributes.IAttribute, int>>();
                            if (dictattr.Key != null)
                            {
                                count[dictattr.Key] += 1;
                            }
                            else
                            {
                                count[attr] = 1;
                            }
                        }
                    }
                }
            }
            _attributes = new DaliControl.Core.Attributes.AttributeList();
            foreach (KeyValuePair<DaliControl.Core.Attributes.IAttribute, int> dictattr in count)
            {
                // A parameter is kept only when its count equals the number of children. With
                // three devices, a template counted 3 is shared and one counted 2 is dropped.
                if (dictattr.Value == _childs.Count)
                {
                    _attributes.Add(dictattr.Key);
                }
            }
            // Builds the presentation hierarchy for this proxy from the common definition, which
            // is null when the devices disagree.
            PPCreator.CreatePPHierarchy(this, _ParameterPresentationDefinition);            
        }

        public void OnAttributeValueChanged(Attributes.IAttribute attribute)
        {
            // No event is raised for a null attribute or when nobody is subscribed.
            if (AttributeValueChanged != null && attribute != null)
            {
                AttributeValueChanged(this, new AttributeValueChangedEventArgs(this, attribute));
            }
        }

        public List<ICommand> CreateSetAttributeValueCommands(DaliControl.Core.Attributes.IAttribute attribute, object value)
        {
            List<ICommand> list = new List<ICommand>();
            // Returns an empty list when the proxy has no children, the attribute is not a shared
            // one, or the value is null.
            if (_childs != null && _attributes.Contains(attribute) && value != null)
            {
                // The undo notifier goes first and the execute notifier last. If the list runs
                // forwards and is undone backwards, the change event fires only after all
                // per-device values are in place.
                ICommand command = new DaliControl.Core.Groups.Commands.GroupUpdatedUndoCommand(this, attribute);
                list.Add(command);            
                for (int i = 0; i < _childs.Count; i++)
                {
                    DaliControl.Core.Attributes.IAttribute attr = _childs[i].GetAttributes().GetAttributeByParameterTemplate(attribute.ParameterTemplate.Id);
                    if (attr != null)
                    {
                        // Each device's own attribute constrains the value, so devices can end up
                        // with different stored values. A command is made only where the
                        // constrained value differs from the current one.
                        object value2 = attr.Constrain(this, value);
                        object val = _childs[i].GetAttributeValue(attr);
                        if (val == null || !val.Equals(value2))
                        {
                            ICommand command2 = new DaliControl.Core.Attributes.Commands.SetAttributeValueCommand
                            {
                                Attribute = attr,
                                Subject = _childs[i],
                                Value = value2
                            };
                            list.Add(command2);
                        }
                    }
                }
                command = new DaliControl.Core.Groups.Commands.GroupUpdatedExecCommand(this, attribute);
                list.Add(command);    
            }
            return list;
        }

        #region IDisplayName Members

        public string DisplayName { get { return _group.Name; } }
        
        public string SymbolId { get { return _group.SymbolId; } }

        #endregion

        #region IAttributed Members

        public AttributeList GetAttributes()
        {
            return _attributes;            
        }

        public object GetAttributeValue(DaliControl.Core.Attributes.IAttribute attribute)
        {
            object value = null;
            object value2 = null;
            if (_childs != null)
            {
                if (_attributes.Contains(attribute))
                {
                    // Returns the value common to all devices, or null if any device lacks the
                    // parameter or any two values differ. Values 5, 5, 5 give 5, while 5 then 7
                    // gives null. A null read first is replaced by the next device's value, so
                    // null then 5 gives 5.
                    for (int i = 0; i < _childs.Count; i++)
                    {
                        DaliControl.Core.Attributes.IAttribute attr = _childs[i].GetAttributes().GetAttributeByParameterTemplate(attribute.ParameterTemplate.Id);
                        if (attr == null)
                        {
                            return null;
                        }
                        value2 = _childs[i].GetAttributeValue(attr);
                        if (value != null)
                        {
                            if (!value.Equals(value2))
                            {
                                return null;
                            }
                        }
                        else
                        {
                            value = value2;
                        }
                    }
                }
            }
            return value;
        }

        public void SetAttributeValue(DaliControl.Core.Attributes.IAttribute attribute, object value)
        {
            // Uses the same checks and per-device constraining as CreateSetAttributeValueCommands,
            // but writes the values at once without commands and raises the event after the loop.
            if (_childs != null && _attributes.Contains(attribute) && value != null)
            {
                for (int i = 0; i < _childs.Count; i++)
                {
                    DaliControl.Core.Attributes.IAttribute attr = _childs[i].GetAttributes().GetAttributeByParameterTemplate(attribute.ParameterTemplate.Id);
                    if (attr != null)
                    {
                        object value2 = attr.Constrain(this, value);
                        object val = _childs[i].GetAttributeValue(attr);
                        if (val == null || !val.Equals(value2))
                        {
                            _childs[i].SetAttributeValue(attr, value2);
                        }
                    }
                }
                OnAttributeValueChanged(attribute);
            }
        }
        
        public void RemoveAttributeValue(DaliControl.Core.Attributes.IAttribute attribute)
        {}

        public IParameterPresentationDef ParameterPresentationDefinition { get { return _ParameterPresentationDefinition; } }

        public event EventHandler<AttributeValueChangedEventArgs> AttributeValueChanged;

	    public PPTabGroup RootPP { get; set; }
	    public string HelpContext { 
		    get
		    {
			    // Only a group that is an IGroup has a help id; other group kinds return null.
			    IGroup group = _group as IGroup;
			    if(null == group)
				    return null;
			    return group.GroupTemplate.ParameterHelpId;
		    }	
	}

        public event EventHandler DisplayNameChanged;

        #endregion
    }
}

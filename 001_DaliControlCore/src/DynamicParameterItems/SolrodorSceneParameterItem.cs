/*
 * Builds one integer scene setting per fixture for a lighting function. Update gathers the virtual
 * devices below the function's stubs, drops per-fixture attributes whose device is gone, reuses
 * existing ones or creates new ones with default values, then refreshes the matching presentation
 * group with that list. Such attributes are recognised by their template parameter type and
 * matched by an id made of a fixed prefix and the device id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.Attributes;
using DaliControl.Core.Attributes.PP;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Expressions;
using DaliControl.Core.TemplateManager;
using XmlLibraryMappingFunctions;
using DaliControl.Core.Functions;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.Groups;


namespace DaliControl.Core.DynamicParameterItems
{
    public class SolrodorSceneParameterItem : ExpressionBase, IDynamicParameterItem
    {
        private static readonly string _dynamicSceneFunctionBallastAttributeIdPrefix = "dynamicSceneFunctionBallastAttribute_";

        public static string DynamicSceneFunctionBallastAttributeIdPrefix
        {
            get { return _dynamicSceneFunctionBallastAttributeIdPrefix; }
        }

        /// <summary>
        /// Template parameter tied to one virtual device; its name always follows the device's
        /// display name, and it has no limits, conditions or min/max calculation.
        /// </summary>
        internal class DynamicSceneFunctionBallastTemplateParameter : ITemplateParameter
        {
            public IVirtualDevice Ballast { get; set; }

            public string Name
            {
                get { return Ballast.DisplayName; }
                set { } // ignore, use Ballast.DisplayName
            }

            public IParameterTypeDefinition ParameterType { get; set; }
            public ITemplateParameter MinParameter { get { return null; } }
            public ITemplateParameter MaxParameter { get { return null; } }
            public IClassReference[] ParameterCondition { get { return new IClassReference[] { }; } }
            public IClassReference MinMaxCalculation { get { return null; } }
            public bool DeviceValueOverwrites { get { return false; } }
            public string Id { get; set; }
        }

        public static string MakeAttributeName(IVirtualDevice virtualDevice)
        {
            // For a device with Id "7" this gives "dynamicSceneFunctionBallastAttribute_7", the id
            // later used to find an existing attribute.
            return _dynamicSceneFunctionBallastAttributeIdPrefix + virtualDevice.Id;
        }

        public PPGroup Update(IFunction function, IParameterGroup parameterGroup)
        {
            // Get virtualDevices, from this we generate the controls
            string parameterTypeId = GetParameters().First();
            // The type id is the first token of this item's parameter text; its definition is
            // shared by every attribute created below.
            IParameterTypeDefinition paramterTypeDefinition = TemplateManager.TemplateManager.GetParameterTypeDefinitionById(parameterTypeId);

            // Remove obsolete virutal devices
            var virtualDevices = new HashSet<IVirtualDevice>(function.Stubs.SelectMany(stub => stub.Groups.SelectMany(group => group.Children)));

            AttributeList attributes = function.GetAttributes();
            // Iterating a snapshot allows removal from the list inside the loop; only attributes
            // created by this class are candidates, and they are dropped together with their
            // stored value when their fixture is no longer in the set.
            foreach(IAttribute attribute in attributes.ToArray())
            {
                var dynamicSceneFunctionBallastParameters = attribute.ParameterTemplate as DynamicSceneFunctionBallastTemplateParameter;
                if (dynamicSceneFunctionBallastParameters != null && !virtualDevices.Contains(dynamicSceneFunctionBallastParameters.Ballast))
                {
                    attributes.Remove(attribute);
                    function.RemoveAttributeValue(attribute);
                }
            }

            // Update controls
            var newAttributes = new List<IAttribute>();
            // The set was built from the stubs' groups' children, so a fixture in several groups
            // is visited once here.
            foreach (IVirtualDevice virtualDevice in virtualDevices)
            {
                string attributeIdPrefix = MakeAttributeName(virtualDevice);

                // Found by the prefixed id, so an attribute kept from an earlier update retains
                // its stored value.
                IAttribute attribute = attributes.GetAttributeByParameterTemplate(attributeIdPrefix);
                if (attribute != null)
                {
                    newAttributes.Add(attribute);
                }
                else
                {
                    var attributeParameterTemplate = new DynamicSceneFunctionBallastTemplateParameter()
                    {
                        Ballast = virtualDevice,
                        Id = attributeIdPrefix,
                        ParameterType = paramterTypeDefinition,
                    };
                    // A new fixture gets an integer attribute, registered in the function's list
                    // and given its default value.
                    IAttribute newAttribute = new IntegerAttribute(attributeParameterTemplate);
                    attributes.Add(newAttribute);
                    function.SetAttributeValue(newAttribute, newAttribute.GetDefaultValue(function));
                    newAttributes.Add(newAttribute);
                }
            }

            PPGroup ppGroup = null;
            // break only leaves the inner loop, so all tab pages are scanned and the last group
            // bound to this parameter group wins.
            foreach (var tabPage in function.RootPP.TabPages)
            {
                foreach (var ppGroupChild in tabPage.Groups)
                {
                    if (ppGroupChild.ParameterGroup == parameterGroup)
                    {
                        ppGroup = ppGroupChild;
                        break;
                    }
                }
            }
            // When no presentation group matches, the attributes are still updated but null is
            // returned.
            if (ppGroup != null)
            {
                PPCreator.UpdateDynamicScenePPGroup(function, newAttributes, ppGroup);
            }
            return ppGroup;
        }
    }

}

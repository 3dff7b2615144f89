/*
 * One editable parameter in the layout, linking an attribute to its editor, conditions, layout and
 * help page.
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.ParameterConditions;

namespace DaliControl.Core.Attributes.PP
{
    public class PPItem : PPBase
    {
        public IParameterCondition[] Conditions { get; set; }

        public PPLayoutInfo LayoutInfo { get; set; }

        public string Editor { get; set; }

        public IAttribute Attribute { get; set; }

        public Dictionary<string, string> AuxProperties { get; set; }
   

        /// <summary>
        /// Requires Attribute and its ParameterTemplate to be set.
        /// </summary>
        public string Name
        {
            get { return Attribute.ParameterTemplate.Name; }
        }

        public string HelpContext { get; set; }
    }
}

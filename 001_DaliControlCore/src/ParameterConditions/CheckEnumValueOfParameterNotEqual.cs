/*
 * Hides and disables a parameter when the enum parameter named first in its expression parameters
 * currently equals any of the enumerant ids listed after it. Otherwise the parameter is shown and
 * enabled.
 */
using System;

namespace DaliControl.Core.ParameterConditions
{
    using DaliControl.Core.Attributes;

    public class CheckEnumValueOfParameterNotEqual : Expressions.ExpressionBase, IParameterCondition
    {
        public bool IsVisible(IAttributed attributed, IAttribute attribute)
        {
            string[] paramList = GetParameters();

            string param = paramList[0];
            IAttribute attr = attributed.GetAttributes().GetAttributeByParameterTemplate(param);
            EnumAttribute enumAttr = attr as EnumAttribute;
            object attrValue = attributed.GetAttributeValue(enumAttr);

            // With only a name and no ids, the loop does not run and the result is true.
            for (int i = 1; i < paramList.Length; i++)
            {
                string value = paramList[i];

                // If the named parameter is not an enum, no id is compared and the result stays
                // true.
                if (enumAttr != null)
                {
                    object enumValue = enumAttr.GetEnumerantById(value);
                    bool isEqual = attrValue.Equals(enumValue);
                    if (isEqual)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public bool IsEnabled(IAttributed attributed, IAttribute attribute)
        {
            return IsVisible(attributed, attribute);
        }
    }
}

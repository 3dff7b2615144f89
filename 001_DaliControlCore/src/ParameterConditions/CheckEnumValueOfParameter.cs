/*
 * Decides whether a parameter is shown by reading its expression parameters as pairs of template
 * name and enumerant id, and returning true when any named enum parameter currently holds that
 * enumerant. The enabled state uses the same test, so a hidden parameter is also disabled.
 */
using System;

namespace DaliControl.Core.ParameterConditions
{
    using DaliControl.Core.Attributes;

    public class CheckEnumValueOfParameter : Expressions.ExpressionBase, IParameterCondition
    {
        public bool IsVisible(IAttributed attributed, IAttribute attribute)
        {
            string[] paramList = GetParameters();

            bool retVal = false;
            int i = 0;
            while (i < paramList.Length)
            {
                string param = paramList[i++];
                string value = paramList[i++];

                IAttribute attr = attributed.GetAttributes().GetAttributeByParameterTemplate(param);
                // A template that is missing or is not an enum parameter is skipped, so it can
                // never make the result true.
                if (attr is EnumAttribute)
                {
                    EnumAttribute enumAttr = (EnumAttribute)attr;
                    object attrValue = attributed.GetAttributeValue(enumAttr);
                    object enumValue = enumAttr.GetEnumerantById(value);
                    bool isEqual = attrValue.Equals(enumValue);
                    // Once true, the result stays true: with pairs (A, x) and (B, y) where only B
                    // matches, the result is true.
                    retVal = retVal ? true : isEqual;
                }
            }
            return retVal;
        }

        public bool IsEnabled(IAttributed attributed, IAttribute attribute)
        {
            return IsVisible(attributed, attribute);
        }
    }
}

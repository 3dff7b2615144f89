/*
 * Always shows the presentation item, but enables it only when the parameter named first in its
 * expression parameters holds an int greater than 100.
 */
using System;

namespace DaliControl.Core.ParameterConditions
{
    using DaliControl.Core.Attributes;
    using DaliControl.Core.Expressions;

    public class TestParameterDefCondition : Expressions.ExpressionBase, IParameterDefCondition
    {
        public bool IsVisible(IAttributed attributed, IParameterPresentationBaseItem param)
        {
            return true;
        }
        public bool IsEnabled(IAttributed attributed, IParameterPresentationBaseItem param)
        {
            string[] paramList = GetParameters();

            IAttribute attr =  attributed.GetAttributes().GetAttributeByParameterTemplate(paramList[0]);
            if (attr != null)
            {
                object attrValue = attributed.GetAttributeValue(attr);
                // A missing parameter, or a value that is not a boxed int (even a numeric long),
                // leaves the item disabled. For example, 101 enables it and 100 does not.
                if (attrValue is int)
                {
                    int iAttrValue = Convert.ToInt32(attrValue);
                    if (iAttrValue > 100)
                        return true;
                    else
                        return false;
                }
            }
            return false;
        }
    }
}

/*
 * Shows and enables a parameter only when every parameter named in its expression parameters
 * converts to a nonzero integer.
 */
using System;

namespace DaliControl.Core.ParameterConditions
{
    using DaliControl.Core.Attributes;
    using DaliControl.Core.Expressions;

    public class ParamterNotZero : Expressions.ExpressionBase, IParameterCondition
    {

        public bool IsVisible(IAttributed attributed, IAttribute attribute)
        {

            string[] paramList = GetParameters();

            int i = 0;
            // Each entry is a single template name, and the first value equal to 0 returns false
            // at once.
            while (i < paramList.Length)
            {
                string param = paramList[i++];

                IAttribute attr = attributed.GetAttributes().GetAttributeByParameterTemplate(param);
                object attrValue = attributed.GetAttributeValue(attr);
                
                // A value that Convert.ToInt32 cannot cast is logged and skipped. It therefore
                // counts as nonzero and does not hide the parameter.
                try
                {
                    int iAttrValue = Convert.ToInt32(attrValue);
                    if (iAttrValue == 0)
                        return false;
                }
                catch (System.InvalidCastException ex)
                {
                    Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, @"DaliControl.Core\ParameterConditions\ParamterNotZero.cs", 42, "ParameterNotZero", ex, "InvalidCastException caught");
                }
                catch (System.FormatException ex)
                {
                    Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, @"DaliControl.Core\ParameterConditions\ParamterNotZero.cs", 42, "ParameterNotZero", ex, "FormatException caught");
                }
            }

            // Also reached with an empty parameter list.
            return true;
        }

        public bool IsEnabled(IAttributed attributed, IAttribute attribute)
        {
            return IsVisible(attributed, attribute);
        }
    }
}

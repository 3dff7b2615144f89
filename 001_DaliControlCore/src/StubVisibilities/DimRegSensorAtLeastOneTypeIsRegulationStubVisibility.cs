/*
 * Decides whether a function template is shown for a function by checking whether at least one of
 * nine sensor-type settings of that function currently holds its regulation option. The result
 * depends only on the function's attributes and their current values.
 */
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.Attributes;
using DaliControl.Core.Expressions;
using DaliControl.Core.Functions;

namespace DaliControl.Core.StubVisibilities
{
    /// <summary>
    /// Sichtbar, wenn mindestens ein Sensortyp der Funktion auf Regelung steht.
    /// </summary>
    public class DimRegSensorAtLeastOneTypeIsRegulationStubVisibility : ExpressionBase, IStubVisibility
    {
        /// <summary>
        /// Prüft, ob die angegebene Vorlage in der Funktion sichtbar sein soll.
        /// </summary>
        /// <param name="function">Die Funktion.</param>
        /// <param name="stub">Die Vorlage.</param>
        /// <returns>true gibt an, dass die Vorlage sichtbar sein soll. Sonst false.</returns>
        public bool Visible(IFunction function, IFunctionStub stub)
        {
            // Maps each type parameter template id to the id of the enumerant that means
            // regulation for it: short press 1 to 4, double press, and movement 1 to 4.
            var atts = new Dictionary<string, string>() { { "id-Solrodor-FunctionSyrovioDimReg-ShortPressType1", "id-Solrodor-DimmingShortPressType1-Regulation" }, { "id-Solrodor-FunctionSyrovioDimReg-ShortPressType2", "id-Solrodor-DimmingShortPressType2-Regulation" }, { "id-Solrodor-FunctionSyrovioDimReg-ShortPressType3", "id-Solrodor-DimmingShortPressType3-Regulation" }, { "id-Solrodor-FunctionSyrovioDimReg-ShortPressType4", "id-Solrodor-DimmingShortPressType4-Regulation" }, { "id-Solrodor-FunctionSyrovioDimReg-DoublePressType", "id-Solrodor-DimmingDoublePressType-Regulation" }, { "id-Solrodor-FunctionSyrovioDimReg-MovementType1", "id-Solrodor-DimmingMovementType1-Regulation" }, { "id-Solrodor-FunctionSyrovioDimReg-MovementType2", "id-Solrodor-DimmingMovementType2-Regulation" }, { "id-Solrodor-FunctionSyrovioDimReg-MovementType3", "id-Solrodor-DimmingMovementType3-Regulation" }, { "id-Solrodor-FunctionSyrovioDimReg-MovementType4", "id-Solrodor-DimmingMovementType4-Regulation" } };
            // For each pair, the enum attribute is looked up by parameter template, and parameters
            // the function lacks or that are not EnumAttribute are skipped. The current value is
            // compared with the regulation enumerant via Equals, and Any stops at the first match.
            // Example: if only MovementType2 holds its regulation value, the result is true; if
            // none of the nine attributes exists, it is false.
            return atts.Select(kv => new { kv, enumAttr = function.GetAttributes().GetAttributeByParameterTemplate(kv.Key) as EnumAttribute }).Where(a => a.enumAttr != null).Select(a => new { a, enumerantValue = function.GetAttributeValue(a.enumAttr) }).Select(a => new { a, regulationEnumerantValue = a.a.enumAttr.GetEnumerantById(a.a.kv.Value) }).Select(a => a.a.enumerantValue.Equals(a.regulationEnumerantValue)).Any(x => x);
        }
    }
}

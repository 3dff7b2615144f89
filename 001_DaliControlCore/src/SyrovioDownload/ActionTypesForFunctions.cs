/*
 * Holds one configuration action type for each trigger kind: short press, long press, double press
 * and movement. Each one stays null until it is assigned.
 */
namespace DaliControl.Core.SyrovioDownload
{
    public class ActionTypesForFunctions
    {
        public XMLSolrodorConfig.ActionType AtShortPress { get; set; }
        public XMLSolrodorConfig.ActionType AtLongPress { get; set; }
        public XMLSolrodorConfig.ActionType AtDoublePress { get; set; }
        public XMLSolrodorConfig.ActionType AtMovement { get; set; }

        public ActionTypesForFunctions()
        {
            AtShortPress = null;
            AtLongPress = null;
            AtDoublePress = null;
            AtMovement = null;

        }
    }
}

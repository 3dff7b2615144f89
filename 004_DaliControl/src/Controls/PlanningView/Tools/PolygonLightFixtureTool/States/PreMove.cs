/*
 * Supplies the pre-move state of this tool, handing the Default singleton to the generic base.
 */
namespace DaliControl.Controls.PlanningView.Tools.PolygonLightFixtureTool.States
{
    internal sealed class PreMove : PlanElementTool_PreMove<PolygonLightFixtureTool, Default>
    {
        private PreMove()
            : base(Default.Instance)
        {
        }

        #region Singleton

        public static PreMove Instance
        {
            get
            {
                if (instance == null)
                    instance = new PreMove();
                return instance;
            }
        }
        #endregion

        private static PreMove instance;
    }
}

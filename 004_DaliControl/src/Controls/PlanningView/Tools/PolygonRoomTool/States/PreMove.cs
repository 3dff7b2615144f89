/*
 * Singleton PreMove state of the polygon room tool that reuses the generic plan element pre-move
 * behaviour, handing the base class the Default state as both type argument and instance.
 */
using DaliControl.Core.Rooms;
using System.Windows.Forms;

namespace DaliControl.Controls.PlanningView.Tools.PolygonRoomTool.States {
    internal sealed class PreMove : PlanElementTool_PreMove<DaliControl.Controls.PlanningView.Tools.PolygonRoomTool.PolygonRoomTool, Default> {
        private PreMove() : base(Default.Instance) {
        }

        private static PreMove instance;

        public static PreMove Instance {
            get {
                if (instance == null) {
                    instance = new PreMove();
                }
                return instance;
            }
        }

    }
}

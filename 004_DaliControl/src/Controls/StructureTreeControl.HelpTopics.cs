/*
 * Maps each structure-tree kind to the file name of its help page, in one static table shared by
 * every StructureTreeControl instance.
 */
using DaliControl.Controls.StructureTree;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraTreeList;

using DaliControl.Core;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.VirtualDevices;
using DaliControl.Symbols;
using DaliControl.Core.Selections;
using DevExpress.XtraEditors;

namespace DaliControl.Controls
{
    public partial class StructureTreeControl : XtraUserControl, ISelectionBindable
    {
        /// <summary>
        /// The table is built once per process and keyed by TreeType. Virtual maps to an empty
        /// name, and the other five kinds each name their own .htm page.
        /// </summary>
        static Dictionary<TreeType, string> treeTypeToHelpTopicMap = new Dictionary<TreeType, string>
        {
            { TreeType.Virtual, string.Empty },
            { TreeType.DaliBusTopology, "bus_topology.htm" },
            { TreeType.VirtualDevices, "virtual_devices.htm" },
            { TreeType.BuildingFloors, "building_floors.htm" },
            { TreeType.Group, "groups.htm" },
            { TreeType.Function, "functions.htm" }
        };
    }
}

/*
 * The rest of VirtualDevice: Clone, and the handler of changes inside its groups.
 */
namespace DaliControl.Core.VirtualDevices
{
    using DaliControl.Core.Groups;
    using DaliControl.Core.Shapes;

    public partial class VirtualDevice
    {
        /// <summary>
        /// A new device of the same template, with a copy of the shape and the same placement.
        /// </summary>
        public override object Clone()
        {
            VirtualDevice clone = new VirtualDevice(_virtualDeviceTemplate);
            clone.Shape = (IShape)Shape.Clone();
            clone.Placement = Placement;
            return clone;
        }

        /// <summary>
        /// A change inside one of the groups needs nothing here: what the device takes from its group
        /// (role) is read from the group when asked for.
        /// </summary>
        private void _groups_ItemChanged(object sender, CommonChangedEventArgs<IGroupCommon> e)
        {
        }
    }
}

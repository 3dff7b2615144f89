/*
 * Links each layout description object to the DevExpress layout element built for it by storing
 * that element in the description's Tag, and reads it back with an as-cast. A tab group maps to a
 * TabbedControlGroup, a tab page or a group to a LayoutControlGroup, and an item to a
 * LayoutControlItem. A getter returns null until the matching setter has stored an element.
 */
using DaliControl.Core.Attributes.PP;
using DevExpress.XtraLayout;

namespace DaliControl.Controls.Parameters.Presentation
{
    /// <summary>
    /// Helper functions for getting and setting tag data in PP items and their corresponding presentation items.
    /// </summary>
    public static class PPItemUtils
    {
        /// <summary>
        /// Gets the tabbed control group tag from the PPTabGroup class.
        /// </summary>
        /// <param name="ppTabGroup"> The class to get from.</param>
        /// <returns> The TabbedControlGroup. Null if the PPTabGroup isn't related to a TabbedControlGroup.</returns>
        public static TabbedControlGroup GetTabbedControlGroup(this PPTabGroup ppTabGroup)
        {
            // The as-cast gives null instead of throwing when Tag is empty or holds another type;
            // a null ppTabGroup still throws, because Tag is read on it.
            return ppTabGroup.Tag as TabbedControlGroup;
        }

        /// <summary>
        /// Gets the layout control group tag from the PPTabPage class.
        /// </summary>
        /// <param name="ppTabPage"> The class to get from.</param>
        /// <returns> The LayoutControlGroup. Null if the PPTabPage isn't related to a LayoutControlGroup.</returns>
        public static LayoutControlGroup GetLayoutControlGroup(this PPTabPage ppTabPage)
        {
            // Tab pages and groups share the LayoutControlGroup type, so the cast checks only the
            // element's type, not which kind of description stored it.
            return ppTabPage.Tag as LayoutControlGroup;
        }

        /// <summary>
        /// Gets the layout control group tag from the PPGroup class.
        /// </summary>
        /// <param name="ppGroup"> The class to get from.</param>
        /// <returns> The LayoutControlGroup. Null if the PPGroup isn't related to a LayoutControlGroup.</returns>
        public static LayoutControlGroup GetLayoutControlGroup(this PPGroup ppGroup)
        {
            return ppGroup.Tag as LayoutControlGroup;
        }

        /// <summary>
        /// Gets the layout control item tag from the PPItem class.
        /// </summary>
        /// <param name="ppItem"> The class to get from.</param>
        /// <returns> The LayoutControlItem. Null if the PPItem isn't related to a LayoutControlItem.</returns>
        public static LayoutControlItem GetLayoutControlItem(this PPItem ppItem)
        {
            return ppItem.Tag as LayoutControlItem;
        }

        /// <summary>
        /// Sets the tabbed control group tag to the PPTabGroup class.
        /// </summary>
        /// <param name="ppTabGroup"> The class to set at.</param>
        /// <param name="tabbedControlGroup"> The tag data.</param>
        public static void SetTabbedControlGroup(this PPTabGroup ppTabGroup, TabbedControlGroup tabbedControlGroup)
        {
            // Tag holds a single object, so this replaces whatever was stored before; passing null
            // removes the link, and the getter then returns null.
            ppTabGroup.Tag = tabbedControlGroup;
        }

        /// <summary>
        /// Sets the layout control group tag to the PPTabPage class.
        /// </summary>
        /// <param name="ppTabPage"> The class to set at.</param>
        /// <param name="layoutControlGroup"> The tag data.</param>
        public static void SetLayoutControlGroup(this PPTabPage ppTabPage, LayoutControlGroup layoutControlGroup)
        {
            ppTabPage.Tag = layoutControlGroup;
        }

        /// <summary>
        /// Sets the layout control group tag to the PPGroup class.
        /// </summary>
        /// <param name="ppGroup"> The class to set at.</param>
        /// <param name="layoutControlGroup"> The tag data.</param>
        public static void SetLayoutControlGroup(this PPGroup ppGroup, LayoutControlGroup layoutControlGroup)
        {
            // Any other object that other code kept in this Tag is overwritten here, and storing a
            // different type later makes GetLayoutControlGroup return null.
            ppGroup.Tag = layoutControlGroup;
        }

        /// <summary>
        /// Sets the layout control item tag to the PPItem class.
        /// </summary>
        /// <param name="ppItem"> The class to set at.</param>
        /// <param name="layoutControlItem"> The tag data.</param>
        public static void SetLayoutControlItem(this PPItem ppItem, LayoutControlItem layoutControlItem)
        {
            ppItem.Tag = layoutControlItem;
        }
    }
}

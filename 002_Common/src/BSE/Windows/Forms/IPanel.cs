/*
 * Defines the panel style choice and the contract every panel exposes for style, color scheme,
 * border, expand and close icons and expanded state, so callers can configure any implementing
 * panel the same way.
 */
namespace BSE.Windows.Forms
{
    /// <summary>
    /// A set of predefined style enummerations for Panel.
    /// </summary>
    public enum PanelStyle
    {
        Default,
        Office2007
    }

    /// <summary>
    /// Interface for panels.
    /// </summary>
    public interface IPanel
    {
        #region Properties

        /// <summary>
        /// Get/Set the panel style
        /// </summary>
        PanelStyle PanelStyle { get; set; }

        /// <summary>
        /// Gets / Sets the color scheme.
        /// </summary>
        ColorScheme ColorScheme { get; set; }

        /// <summary>
        /// Gets / Sets if border is to be shown.
        /// </summary>
        bool ShowBorder { get; set; }

        /// <summary>
        /// Gets/Sets the ShowExpandIcon property
        /// </summary>
        bool ShowExpandIcon { get; set; }

        /// <summary>
        /// gets/Sets the Showcloseicon property
        /// </summary>
        bool ShowCloseIcon { get; set; }

        /// <summary>
        /// Gets or sets the expanded state; the interface attaches no further behavior to changing
        /// it.
        /// </summary>
        bool Expand { get; set; }

        #endregion Properties
    }
}

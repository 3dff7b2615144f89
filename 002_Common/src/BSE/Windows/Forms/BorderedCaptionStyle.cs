/*
 * Declares the caption, color-scheme and hover choices for bordered panel captions, plus shared
 * layout constants: captions are at least 18 high and borders one unit thick.
 */
namespace BSE.Windows.Forms
{
    public enum CaptionStyle
    {
        Normal,
        Flat
    }

    public enum ColorScheme
    {
        Professional,
        Custom
    }

    public enum HoverState
    {
        None,
        Hover
    }

    /// <summary>
    /// Default constants.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Min caption height.
        /// </summary>
        public const int CaptionMinHeight = 18;

        /// <summary>
        /// Border thickness
        /// </summary>
        public const int BorderThickness = 1;
    }
}

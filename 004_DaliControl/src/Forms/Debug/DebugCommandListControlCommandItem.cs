/*
 * One row of the command list: plain values copied from the command manager plus derived colours,
 * brushes and font weight that a row template can bind to. A marker row is solid orange, the next
 * command is half-transparent orange and bold, and any other row is transparent and regular.
 */
using System.Windows;
using System.Windows.Media;

namespace DaliControl.Forms.Debug
{
    public class DebugCommandListControlCommandItem
    {
        public int Index { get; set; }
        public string Text { get; set; }
        public bool IsMarker { get; set; }
        public bool IsModifiedBefore { get; set; }
        /// <summary>
        /// The marker check comes first, so a row that is both marker and next command is opaque
        /// orange here, while BackgroundColor2 still gives it the half-transparent tint.
        /// </summary>
        public Color BackgroundColor
        {
            get
            {
                if (IsMarker)
                    return Colors.Orange;
                // Alpha 128 of 255 gives about half opacity over the orange RGB channels.
                if (IsNextCommand)
                    return Color.FromArgb(128, Colors.Orange.R, Colors.Orange.G, Colors.Orange.B);
                return Colors.Transparent;
            }
        }
        public Color BackgroundColor2
        {
            get
            {
                if (IsNextCommand)
                    return Color.FromArgb(128, Colors.Orange.R, Colors.Orange.G, Colors.Orange.B);
                return Colors.Transparent;
            }
        }

        /// <summary>
        /// Builds a new brush on every read, so each binding evaluation gets its own brush object.
        /// </summary>
        public Brush Background
        {
            get
            {
                return new SolidColorBrush(BackgroundColor);
            }
        }

        public Brush Background2
        {
            get
            {
                return new SolidColorBrush(BackgroundColor2);
            }
        }

        public bool IsNextCommand { get; set; }

        public FontWeight FontWeight
        {
            get
            {
                if (IsNextCommand)
                    return FontWeights.Bold;
                return FontWeights.Regular;
            }
        }
    }
}

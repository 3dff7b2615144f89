/*
 * Shows a placeholder text in italics, wrapped to at most 300 pixels wide, with a 4-pixel left
 * margin.
 */
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal class NoItemsTextElement : BaseElement
    {
        string text;

        public NoItemsTextElement(string text)
        {
            this.text = text;
            Margin = new Padding(4, 0, 0, 0);
        }

        protected override void DrawCore(Graphics g)
        {
            // An italic copy of the inherited font is made and disposed on every draw and every
            // measure.
            using (Font font = new Font(Font, FontStyle.Italic))
            {
                TextRenderer.DrawText(
                    g,
                    text,
                    font,
                    Bounds,
                    Theme.FunctionElementSelectorTextColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak
                    );
            }
        }

        protected override Size MeasureCore()
        {
            using (Font font = new Font(Font, FontStyle.Italic))
            {
                Size tempSize = TextRenderer.MeasureText(text, font);
                // The width is limited to MaxSize and the height is left open. WordBreak then
                // wraps a long text onto more lines, so the height grows instead of the width.
                tempSize = new Size(MaxSize.Width, int.MaxValue);
                Size measureSize = TextRenderer.MeasureText(
                    text,
                    font,
                    tempSize,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak
                    );
                return measureSize;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
        }

        /// <summary>
        /// Also caps the combined desired width in the layouter, so the content is never measured
        /// wider than 300.
        /// </summary>
        public override Size MaxSize
        {
            get
            {
                return new Size(300, int.MaxValue);
            }
        }
    }
}

/*
 * Immutable pairing of a condition expression with the font style and color to use when that
 * condition is true, built by DefinitionParser from textdrawstyle elements.
 */
using System.Drawing;
using ExprLib;
using DaliControl.Core.Devices;
using DaliControl.Core.FunctionCheck;

namespace DaliControl.Symbols
{
    class TextDrawParam
    {
        string _expression;
        FontStyle _fontstyle;
        Color _color;

        /// <summary>
        /// The expression stays a string and is parsed again each time TextDrawParamsList evaluates
        /// it.
        /// </summary>
        public TextDrawParam(string expression, FontStyle style, Color color)
        {
            this._expression = expression;
            this._fontstyle = style;
            this._color = color;
        }

        public TextDrawParam()
        {
            this._expression = "";
            this._fontstyle = FontStyle.Regular;
            this._color = Color.Black;
        }

        public string Expression
        {
            get { return this._expression; }
        }

        public FontStyle Style
        {
            get { return this._fontstyle; }
        }

        public Color Color
        {
            get { return this._color; }
        }
    }
}

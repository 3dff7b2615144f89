/*
 * Carries one lexed token as an immutable value: its kind, its zero-based start position and its
 * source text. GetTokenText reads the display text for a token kind from a TokenTextAttribute on
 * its enum member, which the parser uses in expected-token messages.
 */
using System;
using System.Reflection;

namespace ExprLib
{
    internal struct Token
    {
        public Token(TokenType tokenType, int line, int column, String text)
        {
            this.tokenType = tokenType;
            this.line = line;
            this.column = column;
            this.text = text;
        }

        /// <summary>
        /// Enum ToString gives the member name, which GetField looks up. A kind without the
        /// attribute yields an empty string.
        /// </summary>
        public static string GetTokenText(TokenType tokenType)
        {
            FieldInfo fieldInfo = typeof(TokenType).GetField(tokenType.ToString());
            if (fieldInfo != null)
            {
                var attributes = fieldInfo.GetCustomAttributes(typeof(TokenTextAttribute), false);
                if (attributes.Length > 0)
                    return ((TokenTextAttribute)attributes[0]).Text;
            }
            return String.Empty;
        }
        
        public TokenType TokenType { get { return tokenType; } }
        public int Line { get { return line; } }
        public int Column { get { return column; } }
        public String Text { get { return text; } }

        private TokenType tokenType;
        private int line;
        private int column;
        private String text;
    }

    /// <summary>
    /// Applied at most once per enum field, and read by Token.GetTokenText.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    sealed class TokenTextAttribute : Attribute
    {
        public TokenTextAttribute(string text)
        {
            this.text = text;
        }

        public string Text { get { return text; } }

        private string text;
    }
}

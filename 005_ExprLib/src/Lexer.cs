using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ExprLib
{
    internal sealed class Lexer
    {
        private string input;
        /// <summary>
        /// Index of the next unread character. Only AdvancePos moves it, and it moves line and
        /// column along with it.
        /// </summary>
        private int pos;
        /// <summary>
        /// Zero-based, and column restarts at 0 after each newline.
        /// </summary>
        private int line;
        private int column;

        public Lexer(string input)
        {
            this.input = input;
        }

        public Token Next()
        {
            // Skips trivia until a token starts. A lone '/' breaks out of the loop so that it is
            // read below as division.
            while (pos < input.Length)
            {
                if (Char.IsWhiteSpace(input[pos]))
                    AdvancePos(input[pos], null);
                else if (input[pos] == '/')
                {
                    if (pos < input.Length - 1 && input[pos + 1] == '/') // single line comment
                    {
                        AdvancePos(input[pos], null);
                        AdvancePos(input[pos], null);
                        // The comment runs to the newline, which is consumed too. A comment at the
                        // end of input simply stops there.
                        while (pos < input.Length && input[pos] != '\n')
                            AdvancePos(input[pos], null);
                        if (pos < input.Length)
                            AdvancePos(input[pos], null);
                    }
                    else if (pos < input.Length - 1 && input[pos + 1] == '*') // block comment
                    {
                        AdvancePos(input[pos], null);
                        AdvancePos(input[pos], null);
                        do
                        {
                            while (pos < input.Length && input[pos] != '*')
                                AdvancePos(input[pos], null);
                            // A '*' that is the final character cannot be followed by '/', so it
                            // also counts as unclosed. The error carries the position reached, not
                            // the place where the comment began.
                            if (pos >= input.Length - 1)
                                throw new ParseError("Unclosed comment encountered", line, column);
                            AdvancePos(input[pos], null);
                        } while (input[pos] != '/');
                        AdvancePos(input[pos], null);
                    }
                    else
                        break;
                }
                else
                    break;
            }
            // The loop exits early only with a character waiting, so pos equals the length only
            // when the input is used up.
            if (pos == input.Length)
                return new Token(TokenType.EOF, line, column, String.Empty);
            else
            {
                StringBuilder buf = new StringBuilder();
                // The token's start is saved before consuming, since errors below use the current
                // line and column while tokens report their start.
                int curLine = line;
                int curColumn = column;
                // first check for keywords or symbols
                switch (input[pos])
                {
                    // A '.' reaches here only outside a number, as the separator in a component
                    // selection such as c.R. Text such as .5 therefore lexes as Dot followed by
                    // IntLiteral 5.
                    case '.':
                        AdvancePos(input[pos], buf);
                        return new Token(TokenType.Dot, curLine, curColumn, buf.ToString());
                    // A single '|', '&' or '=' is not an operator. Each must be doubled, otherwise
                    // lexing fails at the following character.
                    case '|':
                        AdvancePos(input[pos], buf);
                        if (pos == input.Length)
                            throw new ParseError("'|' expected", line, column);
                        switch (input[pos])
                        {
                            case '|':
                                AdvancePos(input[pos], buf);
                                return new Token(TokenType.Or, curLine, curColumn, buf.ToString());
                            default:
                                throw new ParseError("'|' expected", line, column);
                        }
                    case '&':
                        AdvancePos(input[pos], buf);
                        if (pos == input.Length)
                            throw new ParseError("'&' expected", line, column);
                        switch (input[pos])
                        {
                            case '&':
                                AdvancePos(input[pos], buf);
                                return new Token(TokenType.And, curLine, curColumn, buf.ToString());
                            default:
                                throw new ParseError("'&' expected", line, column);
                        }
                    case '=':
                        AdvancePos(input[pos], buf);
                        if (pos == input.Length)
                            throw new ParseError("'=' expected", line, column);
                        switch (input[pos])
                        {
                            case '=':
                                AdvancePos(input[pos], buf);
                                return new Token(TokenType.Eq, curLine, curColumn, buf.ToString());
                            default:
                                throw new ParseError("'=' expected", line, column);
                        }
                    // '>' and '<' stand alone when no '=' follows, including at the end of input,
                    // where the single-character token is returned.
                    case '>':
                        AdvancePos(input[pos], buf);
                        if (pos == input.Length)
                            return new Token(TokenType.Gt, curLine, curColumn, buf.ToString());
                        switch (input[pos])
                        {
                            case '=':
                                AdvancePos(input[pos], buf);
                                return new Token(TokenType.Geq, curLine, curColumn, buf.ToString());
                            default:
                                return new Token(TokenType.Gt, curLine, curColumn, buf.ToString());
                        }
                    // '<>' is an alternative spelling of '!=', and both give Neq.
                    case '<':
                        AdvancePos(input[pos], buf);
                        if (pos == input.Length)
                            return new Token(TokenType.Lt, curLine, curColumn, buf.ToString());
                        switch (input[pos])
                        {
                            case '=':
                                AdvancePos(input[pos], buf);
                                return new Token(TokenType.Leq, curLine, curColumn, buf.ToString());
                            case '>':
                                AdvancePos(input[pos], buf);
                                return new Token(TokenType.Neq, curLine, curColumn, buf.ToString());
                            default:
                                return new Token(TokenType.Lt, curLine, curColumn, buf.ToString());
                        }
                    case '!':
                        AdvancePos(input[pos], buf);
                        if (pos == input.Length)
                            return new Token(TokenType.Not, curLine, curColumn, buf.ToString());
                        switch (input[pos])
                        {
                            case '=':
                                AdvancePos(input[pos], buf);
                                return new Token(TokenType.Neq, curLine, curColumn, buf.ToString());
                            default:
                                return new Token(TokenType.Not, curLine, curColumn, buf.ToString());
                        }
                    case '+':
                        AdvancePos(input[pos], buf);
                        return new Token(TokenType.Plus, curLine, curColumn, buf.ToString());
                    case '-':
                        AdvancePos(input[pos], buf);
                        return new Token(TokenType.Minus, curLine, curColumn, buf.ToString());
                    case '*':
                        AdvancePos(input[pos], buf);
                        return new Token(TokenType.Times, curLine, curColumn, buf.ToString());
                    case '/':
                        AdvancePos(input[pos], buf);
                        return new Token(TokenType.DivBy, curLine, curColumn, buf.ToString());
                    case '%':
                        AdvancePos(input[pos], buf);
                        return new Token(TokenType.Modulo, curLine, curColumn, buf.ToString());
                    case '(':
                        AdvancePos(input[pos], buf);
                        return new Token(TokenType.LParen, curLine, curColumn, buf.ToString());
                    case ')':
                        AdvancePos(input[pos], buf);
                        return new Token(TokenType.RParen, curLine, curColumn, buf.ToString());
                    // Bracketed identifier: everything up to the next ']' is taken literally,
                    // including spaces, newlines and operators, and the brackets are stripped. So
                    // [my var] yields an Id with text my var, and [] yields an empty name.
                    // Brackets do not nest.
                    case '[':
                        AdvancePos(input[pos], buf);
                        while (pos < input.Length && input[pos] != ']')
                            AdvancePos(input[pos], buf);
                        if (pos == input.Length)
                            throw new ParseError("Unclosed bracketed identifier encountered", line, column);
                        AdvancePos(input[pos], buf);
                        {
                            string strLit = buf.ToString();
                            return new Token(TokenType.Id, curLine, curColumn, strLit.Substring(1,
                                strLit.Length - 2));
                        }
                    case '?':
                        AdvancePos(input[pos], buf);
                        return new Token(TokenType.QuestionMark, curLine, curColumn, buf.ToString());
                    case ':':
                        AdvancePos(input[pos], buf);
                        return new Token(TokenType.Colon, curLine, curColumn, buf.ToString());
                    default:
                        // Identifiers use ASCII letters, digits and underscores and cannot start
                        // with a digit. A match in idTokens becomes that keyword, compared
                        // case-sensitively, so True stays an Id.
                        if (IsIdentifierStart(input[pos])) // identifier
                        {
                            TokenType tokenType;

                            AdvancePos(input[pos], buf);
                            while (pos < input.Length && IsIdentifierNext(input[pos]))
                                AdvancePos(input[pos], buf);
                            string idString = buf.ToString();
                            if (idTokens.TryGetValue(idString, out tokenType))
                                return new Token(tokenType, curLine, curColumn, idString);
                            else
                                return new Token(TokenType.Id, curLine, curColumn, idString);
                        }
                        else if (IsNumericLiteralStart(input[pos])) // numeric literal
                        {
                            // Numbers are unsigned digit runs, and a leading '-' is a separate
                            // Minus token. A '.' must be followed by at least one digit: 3.25 is a
                            // DblLiteral, while 3. and 3.x throw. There is no exponent form, so
                            // 1e5 lexes as the IntLiteral 1 followed by the identifier e5.
                            AdvancePos(input[pos], buf);
                            while (pos < input.Length && IsNumericLiteralNext(input[pos]))
                                AdvancePos(input[pos], buf);
                            if (pos == input.Length || input[pos] != '.')
                                return new Token(TokenType.IntLiteral, curLine, curColumn, buf.ToString());
                            AdvancePos(input[pos], buf);
                            if (pos == input.Length || !IsNumericLiteralStart(input[pos]))
                                throw new ParseError("Unexpected character in input", line, column);
                            while (pos < input.Length && IsNumericLiteralNext(input[pos]))
                                AdvancePos(input[pos], buf);
                            return new Token(TokenType.DblLiteral, curLine, curColumn, buf.ToString());
                        }
                        else // invalid
                            throw new ParseError("Invalid character in input", line, column);
                }
            }
        }

        /// <summary>
        /// Peeks without consuming: the state is saved, Next runs, and the finally block restores
        /// the state whether or not Next threw. A lexical error becomes an Error token whose line
        /// and column are read in the catch before restoring, so they mark where the error arose.
        /// The real ParseError is raised again once the parser consumes with Next.
        /// </summary>
        public Token LookAhead()
        {
            int oldPos = pos;
            int oldLine = line;
            int oldColumn = column;
            Token token;
            try
            {
                token = Next();
            }
            catch (ExprLib.ParseError)
            {
                token = new Token(TokenType.Error, line, column, String.Empty);
            }
            finally
            {
                pos = oldPos;
                line = oldLine;
                column = oldColumn;
            }
            return token;
        }

        /// <summary>
        /// Column is incremented before a newline resets it, so the character after '\n' sits at
        /// column 0. Passing null for text skips characters without keeping them.
        /// </summary>
        private void AdvancePos(char c, StringBuilder text)
        {
            ++column;
            if (c == '\n')
            {
                ++line;
                column = 0;
            }
            if (text != null)
                text.Append(c);
            ++pos;
        }

        /// <summary>
        /// Word spellings map to the same token types as the symbols, so a and b equals a
        /// &amp;&amp; b, and x neq y equals x != y. There is no word form of '!'.
        /// </summary>
        static Lexer()
        {
            idTokens = new Dictionary<string, TokenType>();
            idTokens["false"] = TokenType.False;
            idTokens["true"] = TokenType.True;
            idTokens["bool"] = TokenType.Bool;
            idTokens["int"] = TokenType.Int;
            idTokens["double"] = TokenType.Double;
            idTokens["color"] = TokenType.Color;
            idTokens["string"] = TokenType.String;
            idTokens["or"] = TokenType.Or;
            idTokens["and"] = TokenType.And;
            idTokens["eq"] = TokenType.Eq;
            idTokens["neq"] = TokenType.Neq;
            idTokens["gt"] = TokenType.Gt;
            idTokens["geq"] = TokenType.Geq;
            idTokens["lt"] = TokenType.Lt;
            idTokens["leq"] = TokenType.Leq;
        }

        private static Dictionary<string, TokenType> idTokens;

        private static bool IsIdentifierStart(char c)
        {
            return c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z' || c == '_';
        }

        private static bool IsIdentifierNext(char c)
        {
            return c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z' || c >= '0' && c <= '9' || c == '_';
        }

        /// <summary>
        /// Accepts only ASCII 0 to 9, so other Unicode digits do not start a number.
        /// </summary>
        private bool IsNumericLiteralStart(char c)
        {
            return c >= '0' && c <= '9';
        }
        private bool IsNumericLiteralNext(char c)
        {
            return c >= '0' && c <= '9';
        }

    }

    public class ParseError : Exception
    {
        private int line;
        private int column;

        public ParseError(string msg, int line, int column)
            : base("Parse error in l." + (line + 1) + " c." + (column + 1) + ": " + msg)
        {
            this.line = line;
            this.column = column;
        }
    }
}

/*
 * The kinds of token the lexer produces. The TokenText of a member is the text that the parser's
 * "... expected" messages show for it (Token.GetTokenText).
 */
namespace ExprLib
{
    /// <summary>
    /// Lists every kind of token together with its message text: members whose text is quoted stand
    /// for one fixed spelling, while EOF, Error, Id and the two literal kinds name a class of
    /// input.
    /// </summary>
    internal enum TokenType
    {
        [TokenText("end of input")] EOF,
        /// <summary>
        /// Error is shown as "valid input" wherever an "... expected" message names this kind.
        /// </summary>
        [TokenText("valid input")] Error,
        [TokenText("'.'")] Dot,
        [TokenText("'||'")] Or,
        [TokenText("'&&'")] And,
        [TokenText("'=='")] Eq,
        [TokenText("'!='")] Neq,
        [TokenText("'>'")] Gt,
        [TokenText("'>='")] Geq,
        [TokenText("'<'")] Lt,
        [TokenText("'<='")] Leq,
        [TokenText("'!'")] Not,
        [TokenText("'+'")] Plus,
        [TokenText("'-'")] Minus,
        [TokenText("'*'")] Times,
        [TokenText("'/'")] DivBy,
        [TokenText("'%'")] Modulo,
        [TokenText("'('")] LParen,
        [TokenText("')'")] RParen,
        [TokenText("identifier")] Id,
        [TokenText("'?'")] QuestionMark,
        [TokenText("':'")] Colon,
        [TokenText("int literal")] IntLiteral,
        [TokenText("double literal")] DblLiteral,
        /// <summary>
        /// The words true and false and the five type names each have their own kind, quoted like
        /// the operators.
        /// </summary>
        [TokenText("'true'")] True,
        [TokenText("'false'")] False,
        [TokenText("'bool'")] Bool,
        [TokenText("'int'")] Int,
        [TokenText("'double'")] Double,
        [TokenText("'color'")] Color,
        [TokenText("'string'")] String,
    }
}

/*
 * Builds an expression tree from the lexer's tokens by recursive descent, with one method per
 * precedence level from lowest to highest: conditional, or, and, equality, relation, sum, product,
 * unary and primary. Each level parses its higher-precedence operand, peeks with LookAhead to
 * decide whether an operator follows, and consumes it with Match, which throws ParseError when the
 * token differs. Sums and products loop, so they associate to the left, while equality and
 * relation take at most one operator. Parse requires the whole input to be consumed.
 */
using System;

namespace ExprLib
{
    internal sealed class Parser
    {
        private Lexer lexer;

        public Parser(Lexer lexer)
        {
            this.lexer = lexer;
        }

        /// <summary>
        /// Input holding only whitespace or comments parses as the constant false. Otherwise the
        /// expression must be followed by the end of input, so trailing tokens such as the second )
        /// in (a)) are a parse error.
        /// </summary>
        public ASTNode Parse()
        {
            if (lexer.LookAhead().TokenType == TokenType.EOF)
                return new ConstantNode(new Token(TokenType.EOF, 0, 0, String.Empty), false);
            else
            {
                ASTNode res = ParseIfExpr();
                Match(TokenType.EOF);
                return res;
            }
        }

        /// <summary>
        /// Consumes one token unconditionally. The error names the expected token through its
        /// TokenText attribute and points at the token actually found. Lexical errors surface here
        /// as the lexer's own ParseError.
        /// </summary>
        private Token Match(TokenType tokenType)
        {
            Token token = lexer.Next();
            if (token.TokenType != tokenType)
                throw new ParseError(Token.GetTokenText(tokenType) + " expected", token.Line, token.Column);
            return token;
        }

        /// <summary>
        /// The condition, then and else parts are each parsed by ParseDisj, and parentheses also
        /// re-enter at ParseDisj. A conditional can therefore appear only as the whole expression,
        /// and its parts hold no further conditional.
        /// </summary>
        private ASTNode ParseIfExpr()
        {
            ASTNode node = ParseDisj();
            // Only one '?' is checked, after the full condition, so the conditional binds looser
            // than every other operator.
            if (lexer.LookAhead().TokenType == TokenType.QuestionMark)
            {
                Token qmToken = Match(TokenType.QuestionMark);
                ASTNode thenPart = ParseDisj();
                Match(TokenType.Colon);
                ASTNode elsePart = ParseDisj();
                node = new TernaryOpNode(qmToken, node, thenPart, elsePart);
            }
            return node;
        }

        private ASTNode ParseDisj()
        {
            ASTNode node = ParseConj();
            // Or and And loop and so associate to the left, so a || b || c is (a || b) || c.
            while (lexer.LookAhead().TokenType == TokenType.Or)
            {
                Token tokenOr = Match(TokenType.Or);
                ASTNode right = ParseConj();
                node = new BinOpNode(tokenOr, node, right, BinOpNode.Op.LogOr);
            }
            return node;
        }

        private ASTNode ParseConj()
        {
            ASTNode node = ParseEqExp();
            while (lexer.LookAhead().TokenType == TokenType.And)
            {
                Token tokenAnd = Match(TokenType.And);
                ASTNode right = ParseEqExp();
                node = new BinOpNode(tokenAnd, node, right, BinOpNode.Op.LogAnd);
            }
            return node;
        }

        /// <summary>
        /// At most one equality is taken: a == b == c stops after a == b, and the remaining ==
        /// fails the final EOF match. Because equality sits below relation, a &lt; b == c &lt; d
        /// groups as (a &lt; b) == (c &lt; d).
        /// </summary>
        private ASTNode ParseEqExp()
        {
            ASTNode node = ParseRelExp();
            switch (lexer.LookAhead().TokenType)
            {
                case TokenType.Eq:
                    {
                        Token tokenEquals = Match(TokenType.Eq);
                        ASTNode right = ParseRelExp();
                        node = new BinOpNode(tokenEquals, node, right, BinOpNode.Op.Eq);
                    }
                    break;
                case TokenType.Neq:
                    {
                        Token tokenNeq = Match(TokenType.Neq);
                        ASTNode right = ParseRelExp();
                        node = new BinOpNode(tokenNeq, node, right, BinOpNode.Op.Neq);
                    }
                    break;
            }
            return node;
        }

        /// <summary>
        /// Also non-chaining, so 1 &lt; x &lt; 3 is rejected.
        /// </summary>
        private ASTNode ParseRelExp()
        {
            ASTNode node = ParseSum();
            switch (lexer.LookAhead().TokenType)
            {
                case TokenType.Lt:
                    {
                        Token tokenLt = Match(TokenType.Lt);
                        ASTNode right = ParseSum();
                        node = new BinOpNode(tokenLt, node, right, BinOpNode.Op.Lt);
                    }
                    break;
                case TokenType.Leq:
                    {
                        Token tokenLeq = Match(TokenType.Leq);
                        ASTNode right = ParseSum();
                        node = new BinOpNode(tokenLeq, node, right, BinOpNode.Op.Leq);
                    }
                    break;
                case TokenType.Gt:
                    {
                        Token tokenGt = Match(TokenType.Gt);
                        ASTNode right = ParseSum();
                        node = new BinOpNode(tokenGt, node, right, BinOpNode.Op.Gt);
                    }
                    break;
                case TokenType.Geq:
                    {
                        Token tokenGeq = Match(TokenType.Geq);
                        ASTNode right = ParseSum();
                        node = new BinOpNode(tokenGeq, node, right, BinOpNode.Op.Geq);
                    }
                    break;
            }
            return node;
        }

        /// <summary>
        /// Left associative: 8 - 3 - 2 builds Minus(Minus(8, 3), 2), giving 3. The peeked token is
        /// refreshed after each right operand.
        /// </summary>
        private ASTNode ParseSum()
        {
            ASTNode node = ParseProduct();
            Token tok = lexer.LookAhead();
            while (tok.TokenType == TokenType.Plus || tok.TokenType == TokenType.Minus)
            {
                Token binOpToken = Match(tok.TokenType);
                ASTNode right = ParseProduct();
                BinOpNode.Op op;
                switch (binOpToken.TokenType)
                {
                    case TokenType.Plus:
                        op = BinOpNode.Op.Plus;
                        break;
                    case TokenType.Minus:
                        op = BinOpNode.Op.Minus;
                        break;
                    default:
                        throw new InvalidOperationException();
                }
                node = new BinOpNode(binOpToken, node, right, op);
                tok = lexer.LookAhead();
            }
            return node;
        }

        /// <summary>
        /// The same loop one level tighter, so 2 + 3 * 4 groups as 2 + (3 * 4).
        /// </summary>
        private ASTNode ParseProduct()
        {
            ASTNode node = ParseUnaryExp();
            Token tok = lexer.LookAhead();
            while (tok.TokenType == TokenType.Times || tok.TokenType == TokenType.DivBy
                    || tok.TokenType == TokenType.Modulo)
            {
                Token binOpToken = Match(tok.TokenType);
                ASTNode right = ParseUnaryExp();
                BinOpNode.Op op;
                switch (binOpToken.TokenType)
                {
                    case TokenType.Times:
                        op = BinOpNode.Op.Times;
                        break;
                    case TokenType.DivBy:
                        op = BinOpNode.Op.DivBy;
                        break;
                    case TokenType.Modulo:
                        op = BinOpNode.Op.Modulo;
                        break;
                    default:
                        throw new InvalidOperationException();
                }
                node = new BinOpNode(binOpToken, node, right, op);
                tok = lexer.LookAhead();
            }
            return node;
        }

        /// <summary>
        /// Unary operators nest by recursion and bind tighter than products, so -2 * 3 is (-2) * 3
        /// and !!b is two LogNot nodes. Unary plus is discarded and leaves no node, so +x is just
        /// x.
        /// </summary>
        private ASTNode ParseUnaryExp()
        {
            Token minusToken;
            Token notToken;

            switch(lexer.LookAhead().TokenType)
            {
                case TokenType.Plus:
                    Match(TokenType.Plus);
                    return ParseUnaryExp();
                case TokenType.Minus:
                    minusToken = Match(TokenType.Minus);
                    ASTNode operand = ParseUnaryExp();
                    return new UnOpNode(minusToken, operand, UnOpNode.Op.Negation);
                case TokenType.Not:
                    notToken = Match(TokenType.Not);
                    operand = ParseUnaryExp();
                    return new UnOpNode(notToken, operand, UnOpNode.Op.LogNot);
            }
            return ParsePrimExp();
        }

        private ASTNode ParsePrimExp()
        {
            ASTNode node;
            Token tok = lexer.LookAhead();
            switch (tok.TokenType)
            {
                case TokenType.LParen:
                    Match(TokenType.LParen);
                    node = ParseDisj();
                    Match(TokenType.RParen);
                    break;
                // A name may carry one component selection, and the ComponentSelectNode takes the
                // component's token and wraps a VarNode. So x.R.G fails at the second '.'.
                case TokenType.Id:
                    tok = Match(TokenType.Id);
                    if (lexer.LookAhead().TokenType == TokenType.Dot)
                    {
                        Match(TokenType.Dot);
                        Token compToken = Match(TokenType.Id);
                        node = new ComponentSelectNode(compToken, new VarNode(tok, tok.Text), compToken.Text);
                    }
                    else
                        node = new VarNode(tok, tok.Text);
                    break;
                // A type keyword must be followed by a parenthesised operand and produces a cast.
                // targetType starts as Invalid and is set from the keyword.
                case TokenType.Int:
                case TokenType.Double:
                case TokenType.Bool:
                case TokenType.Color:
                case TokenType.String:
                    tok = Match(tok.TokenType);
                    Match(TokenType.LParen);
                    ASTNode operand = ParseDisj();
                    Match(TokenType.RParen);
                    Expression.Type targetType = Expression.Type.Invalid;
                    switch (tok.TokenType)
                    {
                        case TokenType.Int:
                            targetType = Expression.Type.Int;
                            break;
                        case TokenType.Double:
                            targetType = Expression.Type.Double;
                            break;
                        case TokenType.Bool:
                            targetType = Expression.Type.Bool;
                            break;
                        case TokenType.Color:
                            targetType = Expression.Type.Color;
                            break;
                        case TokenType.String:
                            targetType = Expression.Type.String;
                            break;
                    }
                    node = new CastNode(tok, operand, targetType);
                    break;
                case TokenType.True:
                    tok = Match(TokenType.True);
                    node = new ConstantNode(tok, true);
                    break;
                case TokenType.False:
                    tok = Match(TokenType.False);
                    node = new ConstantNode(tok, false);
                    break;
                case TokenType.DblLiteral:
                    tok = Match(TokenType.DblLiteral);
                    // InvariantInfo fixes '.' as the decimal separator whatever the current
                    // culture, matching the lexer.
                    double dblVal = Double.Parse(tok.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
                    node = new ConstantNode(tok, dblVal);
                    break;
                case TokenType.IntLiteral:
                    tok = Match(TokenType.IntLiteral);
                    // A digit run beyond the Int32 range makes Int32.Parse throw
                    // OverflowException, not ParseError.
                    int intVal = Int32.Parse(tok.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
                    node = new ConstantNode(tok, intVal);
                    break;
                // The error points at the offending token, which may be an Error token peeked from
                // a lexical failure.
                default:
                    throw new ParseError("'(', identifier, 'true', 'false', type identifier, or double or int literal expected",
                        tok.Line, tok.Column);
            }
            return node;
        }
    }
}

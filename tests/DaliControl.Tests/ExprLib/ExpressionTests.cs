/*
 * Checks the ExprLib Expression evaluator in two modes. The first evaluates text against the
 * properties of a Params instance, through Eval. The second evaluates against a dictionary of
 * variable names to types plus a matching value dictionary, both interpreted and with
 * ExpressionOptions.Precompiled. The tests pin down operator precedence, the word forms "or" and
 * "<>", casts and member access. They also pin down which failures give a null result and which
 * throw.
 */
using System.Collections.Generic;
using ExprLib;
using Xunit;

namespace DaliControl.Tests.ExprLib
{
    // L2: conditions as the symbol layers prepare and evaluate them (an object's properties), and
    // over a variable dictionary, interpreted and compiled.
    public class ExpressionTests
    {
        /// <summary>
        /// The property names are the identifiers the expression texts use, so their spelling and
        /// case must match the texts exactly.
        /// </summary>
        public class Params
        {
            public bool small { get; set; }
            public double scale { get; set; }
            public int ErrorCode { get; set; }
            public string Name { get; set; }
            public string Other { get; set; }
        }

        /// <summary>
        /// A new Expression is built and type-checked against Params on every call, so ParseError
        /// and TypeCheckError come out of this helper as well as evaluation results.
        /// </summary>
        private static object Eval(string text, Params p)
        {
            return new Expression(text, ExpressionOptions.None, typeof(Params)).EvaluateWithObject(p);
        }

        [Fact]
        public void ConditionOnAnObject()
        {
            var p = new Params { small = true, scale = 0.5, ErrorCode = 3, Name = "a", Other = "a" };
            // Traced: small is true and ErrorCode 3 >= 2 * 1 + 1 = 3 is true, so the && part is
            // true and || gives true although scale > 1.0 is false.
            Assert.Equal(true, Eval("small && ErrorCode >= 2 * 1 + 1 || scale > 1.0", p));
            Assert.Equal(false, Eval("!small or ErrorCode % 2 == 0", p));
            Assert.Equal(0.25, Eval("small ? scale / 2.0 : scale", p));
            // Subtraction groups to the left: 8 - 3 - 2 = 3, giving -3 + 1 = -2; grouping to the
            // right would give -6.
            Assert.Equal(-2, Eval("-(8 - 3 - 2) + 1", p));
        }

        [Fact]
        public void StringComparisonsAndCasts()
        {
            var p = new Params { scale = 2.9, ErrorCode = 0, Name = "lamp", Other = "lamp" };
            Assert.Equal(true, Eval("Name == Other", p));
            Assert.Equal(false, Eval("string(Name) != Other", p));
            Assert.Equal(4, Eval("Name.Length", p));
            // int(2.9) gives 2, so the cast truncates rather than rounds.
            Assert.Equal(2, Eval("int(scale)", p));
            Assert.Equal(false, Eval("bool(ErrorCode)", p));
            p.Other = "sensor";
            Assert.Equal(true, Eval("Name <> Other", p));
        }

        [Fact]
        public void TypeErrorsGiveNullAndBadTextThrows()
        {
            var p = new Params { scale = 1.0, ErrorCode = 1, Name = "x", Other = "x" };
            // Adding an int to a double, and an unknown name, give a null result rather than an
            // exception.
            Assert.Null(Eval("ErrorCode + scale > 1.0", p));
            Assert.Null(Eval("Unknown == 1", p));
            Assert.Throws<ParseError>(() => Eval("small &&", p));
            // Comparisons cannot be chained, so "1 < 2 < 3" is a parse error.
            Assert.Throws<ParseError>(() => Eval("1 < 2 < 3", p));
            Assert.Throws<TypeCheckError>(() => Eval("!ErrorCode", p));
        }

        [Fact]
        public void CompiledGivesTheInterpretedResults()
        {
            // The types dictionary declares every name the texts use; the value for the Color
            // variable c is given as an int.
            var types = new Dictionary<string, Expression.Type>
            {
                { "c", Expression.Type.Color }, { "s", Expression.Type.String }, { "t", Expression.Type.String }, { "n", Expression.Type.Int }
            };
            var values = new Dictionary<string, object> { { "c", 0x00336699 }, { "s", "ab" }, { "t", "ab" }, { "n", 7 } };
            foreach (var text in new[] { "s == t ? c.G : n / 2", "c.B + s.Length", "color(c) == c && n - 7 < 1" })
            {
                object interpreted = new Expression(text, types).Evaluate(values);
                object compiled = new Expression(text, types, ExpressionOptions.Precompiled).Evaluate(values);
                // Checking for null first keeps the equality below from passing on two nulls.
                Assert.NotNull(interpreted);
                Assert.Equal(interpreted, compiled);
            }
        }
    }
}

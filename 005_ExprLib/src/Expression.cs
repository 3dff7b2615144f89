/*
 * Wraps one expression text together with its variable types. Initialize lexes, parses and
 * type-checks the text. Only when the check succeeds does it simplify the tree and, if Precompiled
 * is set, compile a runner. Evaluate uses that runner when one exists and otherwise the
 * interpreter, turning any exception into null. The constructor that takes a System.Type builds
 * name maps from the type's readable int, bool, double and string properties. EvaluateWithObject
 * uses those maps to read an instance's values into a dictionary before calling Evaluate.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
    

namespace ExprLib
{
    /// <summary>
    /// This class is used to represent and evaluate expressions. Some examples:
    /// 
    /// "Target.HitPoints + 5"
    /// "Target.HitPoints &lt; 0 ? &quot;Enemy is dead!&quot; : &quot;Enemy is still alive&quot;"
    /// "Rand &lt; 100 * Invocations / (Invocations + PreviousHits)"
    /// </summary>
    public sealed class Expression
    {
        #region Private variables

        private string input;
        /// <summary>
        /// Replaced by the optimized tree after a successful check; it stays the parsed tree when
        /// the check returns Invalid.
        /// </summary>
        private ASTNode ast;
        private ExpressionOptions options;
        /// <summary>
        /// Stays null unless Precompiled was set and the type check succeeded.
        /// </summary>
        private Compiler.RunnerDelegate compiledRunner;
        private System.Type varObjectType;                                      // class type we're operating on
        private Dictionary<string, Type> varObjectTypes;                        // map of name -> Expression.Type (converted)
        private Dictionary<string, PropertyInfo> varObjectPropertyInfos;        // map of name -> property info on object

        #endregion

        #region Type enum
        /// <summary>
        /// Represents the data types which can be used in an expression.
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// Returned by a failed type check; the object constructor also uses it to mark
            /// property types it leaves out.
            /// </summary>
            Invalid,
            /// <summary>
            /// Logical value that can be &quot;True&quot; or &quot;False&quot;
            /// </summary>
            Bool,                                                           // true and false
            /// <summary>
            /// Floating point # of precision double.MinValue - double.MaxValue
            /// </summary>
            Double,                                                         // double float
            /// <summary>
            /// Signed 32 bit integer
            /// </summary>
            Int,                                                            // signed 32 bit integer
            /// <summary>
            /// 32 bit RGB color value, i.e., 0xBBGGRR
            /// </summary>
            Color,                                                          // RGB color as 32 bit integer (0x00BBGGRR)
            /// <summary>
            /// Arbitrary length sequence of characters
            /// </summary>
            String                                                          // string of arbitrary length
        }
        #endregion

        /// <summary>
        /// Initializes a new Expression with the given string as an expression.
        /// </summary>
        /// <param name="input">The expression to wrap.</param>
        /// <param name="variableTypes">A Dictionary of str -> Type mappings to specify the types of variables
        /// that are used in the expression (i.e. "HitPoints" to Expression.Type.Double)</param>
        public Expression(string input, Dictionary<string, Type> variableTypes)
            : this(input, variableTypes, ExpressionOptions.Default)
        {
        }

        /// <summary>
        /// Initializes a new Expression with the given string as an expression.
        /// </summary>
        /// <param name="input">The expression to wrap.</param>
        /// <param name="variableTypes">A Dictionary of str -> Type mappings to specify the types of variables
        /// that are used in the expression (i.e. "HitPoints" to Expression.Type.Double)</param>
        /// <param name="options">Any special options to specify with how the expression will work. Can be 0 or an
        /// ORed value of ExpressionOptions constants (i.e. ExpressionOptions.Precompiled).</param>
        public Expression(string input, Dictionary<string, Type> variableTypes, ExpressionOptions options)
        {
            Initialize(input, options, variableTypes);
        }

        /// <summary>
        /// Builds the variable table from varObjectType's public readable properties: int maps to
        /// Int, bool to Bool, double to Double and string to String, and any other type is skipped.
        /// Color is never produced here, so an int color property is treated as a plain Int. If two
        /// properties share a name, the later one overwrites the earlier.
        /// </summary>
        public Expression(string input, ExpressionOptions options, System.Type varObjectType)
        {
            this.varObjectType = varObjectType;

            varObjectTypes = new Dictionary<string, Type>();
            varObjectPropertyInfos = new Dictionary<string, PropertyInfo>();

            foreach (PropertyInfo pi in varObjectType.GetProperties())
            {
                if (pi.CanRead && pi.GetIndexParameters().Length == 0)
                {
                    Type exprType;
                    System.Type fieldType = pi.PropertyType;

                    exprType = Type.Invalid;

                    if (fieldType == typeof(int))
                    {
                        exprType = Type.Int;
                    }
                    else if (fieldType == typeof(Boolean))
                    {
                        exprType = Type.Bool;
                    }
                    else if (fieldType == typeof(double))
                    {
                        exprType = Type.Double;
                    }
                    else if (fieldType == typeof(string))
                    {
                        exprType = Type.String;
                    }

                    // Both maps always get the same keys, which EvaluateWithObject relies on when
                    // it looks up each property by name.
                    if (exprType != Type.Invalid)
                    {
                        varObjectTypes[pi.Name] = exprType;
                        varObjectPropertyInfos[pi.Name] = pi;
                    }

                }
            }

            Initialize(input, options, varObjectTypes);
        }

        /// <summary>
        /// Evaluates an expression, substituting the values stored in 'variables' for
        /// the values of the variables used in the expression.
        /// </summary>
        /// <param name="variables">A Dictionary of variable names to values that is used
        /// to replace the variables in the expression with their values.</param>
        /// <returns>The value of the expression. Null if the
        /// expression evaluation failed for any reason.</returns>
        public object Evaluate(Dictionary<string, object> variables)
        {
            try
            {
                // Precompiled alone is not enough, because compiledRunner stays null when the
                // check failed, and then the interpreter is used.
                if ((options & ExpressionOptions.Precompiled) != 0 &&
                         compiledRunner != null)
                {
                    return compiledRunner(variables);
                }
                else
                {
                    return Interpreter.Evaluate(ast, variables);
                }
            }
            catch (Exception)
            {
                // Any exception from the runner or the interpreter, such as a missing key or an
                // int division by zero, is swallowed and reported as null.
                return null;
            }
        }

        /// <summary>
        /// Useful only if this object was constructed with the other constructor that takes
        /// a Type. Only one evaluation method exists that takes an object so far.
        /// </summary>
        public object EvaluateWithObject(object varObject)
        {
            // Requires the constructor that takes a System.Type; with the other constructors
            // varObjectTypes is null and the loop throws NullReferenceException. That happens
            // outside Evaluate's try block, so it reaches the caller, as do exceptions from
            // GetValue.
            Dictionary<string, object> vars = new Dictionary<string, object>();

            foreach (KeyValuePair<string, Type> kvp in varObjectTypes)
            {
                // Every mapped property is read, whether the expression uses it or not, and
                // GetValue boxes each value as its property type, which matches what the compiled
                // prologue unboxes.
                vars[kvp.Key] = varObjectPropertyInfos[kvp.Key].GetValue(varObject, null);
            }

            return Evaluate(vars);
        }


        /// <summary>
        /// Returns the string that the user originally constructed this
        /// expression with.
        /// </summary>
        public override string ToString()
        {
            return input;
        }

        #region Internal methods

        /// <summary>
        /// Lexing, parsing and checking run in this order with no exceptions caught, so text that
        /// fails to parse makes the constructor throw. Optimizing comes before compiling, so the
        /// runner is generated from the simplified tree.
        /// </summary>
        private void Initialize(string input, ExpressionOptions options, Dictionary<string, Type> variableTypes)
        {
            this.input = input;

            this.options = options;

            Lexer lexer = new Lexer(input);
            Parser parser = new Parser(lexer);
            ast = parser.Parse();

            Expression.Type resultType = ast.Check(variableTypes);

            if (resultType != Expression.Type.Invalid)
            {
                ast = OptimizeAST(ast);

                if ((options & ExpressionOptions.Precompiled) != 0)
                {
                    compiledRunner = Compiler.Compile(ast, variableTypes);
                }

            }
        }
        #endregion

        /// <summary>
        /// Returns whatever root the tree's own Optimize produces; Initialize stores that root in
        /// place of the parsed one.
        /// </summary>
        private ASTNode OptimizeAST(ASTNode ast)
        {
            return ast.Optimize();
        }
    }
}

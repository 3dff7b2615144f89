/*
 * Evaluates a parsed expression tree against a dictionary of variable values by recursive descent
 * over the nodes. Evaluate switches on the node kind, evaluates child nodes first and hands the
 * boxed results to one helper per operator, which inspects their runtime types and computes a new
 * boxed bool, int or double. No state is kept between calls, and the variables dictionary is only
 * read. Operands must already share a type: an int and a double are never promoted, so 1 + 2.0
 * reaches the type-error branch and throws RuntimeError, as does any node or operator kind not
 * listed here.
 */
using System;
using System.Collections.Generic;
using ExprLib;

namespace ExprLib
{
    internal sealed class Interpreter
    {
        /// <summary>
        /// Returns a boxed bool, int or double, or whatever object a variable holds. Each case
        /// casts astNode to the class that matches its NodeType before reading its children.
        /// </summary>
        public static object Evaluate(ASTNode astNode, Dictionary<string, object> variables)
        {
            switch (astNode.NodeType)
            {
                case ASTNodeType.UnOp:
                    UnOpNode unOp = (UnOpNode)astNode;
                    switch (unOp.Operator)
                    {
                        case UnOpNode.Op.LogNot:
                            return EvaluateLogNot(Evaluate(unOp.Operand, variables));
                        case UnOpNode.Op.Negation:
                            return EvaluateNegation(Evaluate(unOp.Operand, variables));
                        default:
                            throw new RuntimeError("Unhandled unary operator");
                    }
                case ASTNodeType.BinOp:
                    BinOpNode binOp = (BinOpNode)astNode;
                    switch (binOp.Operator)
                    {
                        // Short-circuit: the right operand is evaluated only when the left is
                        // true, so for false && x an undefined x raises no error. Both sides must
                        // be bool, as checked by IsTrue.
                        case BinOpNode.Op.LogAnd:
                            if (!IsTrue(Evaluate(binOp.LeftOperand, variables)))
                                return false;
                            return IsTrue(Evaluate(binOp.RightOperand, variables));
                        // Mirror of the And case: a true left side returns true without touching
                        // the right operand.
                        case BinOpNode.Op.LogOr:
                            if (IsTrue(Evaluate(binOp.LeftOperand, variables)))
                                return true;
                            return IsTrue(Evaluate(binOp.RightOperand, variables));
                        // Comparison and arithmetic operators always evaluate both operands, left
                        // first, before the helper checks their types.
                        case BinOpNode.Op.Eq:
                            return EvaluateEq(Evaluate(binOp.LeftOperand, variables),
                                Evaluate(binOp.RightOperand, variables));
                        case BinOpNode.Op.Neq:
                            return EvaluateNeq(Evaluate(binOp.LeftOperand, variables),
                                Evaluate(binOp.RightOperand, variables));
                        case BinOpNode.Op.Lt:
                            return EvaluateLt(Evaluate(binOp.LeftOperand, variables),
                                Evaluate(binOp.RightOperand, variables));
                        case BinOpNode.Op.Leq:
                            return EvaluateLeq(Evaluate(binOp.LeftOperand, variables),
                                Evaluate(binOp.RightOperand, variables));
                        case BinOpNode.Op.Gt:
                            return EvaluateGt(Evaluate(binOp.LeftOperand, variables),
                                Evaluate(binOp.RightOperand, variables));
                        case BinOpNode.Op.Geq:
                            return EvaluateGeq(Evaluate(binOp.LeftOperand, variables),
                                Evaluate(binOp.RightOperand, variables));
                        case BinOpNode.Op.Plus:
                            return EvaluatePlus(Evaluate(binOp.LeftOperand, variables),
                                Evaluate(binOp.RightOperand, variables));
                        case BinOpNode.Op.Minus:
                            return EvaluateMinus(Evaluate(binOp.LeftOperand, variables),
                                Evaluate(binOp.RightOperand, variables));
                        case BinOpNode.Op.Times:
                            return EvaluateTimes(Evaluate(binOp.LeftOperand, variables),
                                Evaluate(binOp.RightOperand, variables));
                        case BinOpNode.Op.DivBy:
                            return EvaluateDivBy(Evaluate(binOp.LeftOperand, variables),
                                Evaluate(binOp.RightOperand, variables));
                        case BinOpNode.Op.Modulo:
                            return EvaluateModulo(Evaluate(binOp.LeftOperand, variables),
                                Evaluate(binOp.RightOperand, variables));
                        default:
                            throw new RuntimeError("Unhandled binary operator");
                    }
                case ASTNodeType.TernaryOp:
                    TernaryOpNode ternaryOp = (TernaryOpNode)astNode;
                    // Only the chosen branch is evaluated, so the other branch may hold a type
                    // error or an undefined variable without failing. The condition must be bool.
                    object cond = Evaluate(ternaryOp.Condition, variables);
                    if (IsTrue(cond))
                        return Evaluate(ternaryOp.ThenPart, variables);
                    else
                        return Evaluate(ternaryOp.ElsePart, variables);
                case ASTNodeType.Var:
                    VarNode varNode = (VarNode)astNode;
                    object value;
                    // Lookup is by exact key with the dictionary's own comparer, and the stored
                    // value is returned as is.
                    if (variables.TryGetValue(varNode.VarName, out value))
                        return value;
                    else
                        throw new RuntimeError("Undefined variable " + varNode.VarName);
                case ASTNodeType.Constant:
                    ConstantNode constNode = (ConstantNode)astNode;
                    return constNode.Constant;
                case ASTNodeType.Cast:
                    CastNode castNode = (CastNode)astNode;
                    return EvaluateCast(Evaluate(castNode.Operand, variables), castNode.TargetType);
                case ASTNodeType.ComponentSelection:
                    ComponentSelectNode compSelNode = (ComponentSelectNode)astNode;
                    return EvaluateComponentSelection(Evaluate(compSelNode.Operand, variables),
                        compSelNode.ComponentName);
                default:
                    throw new RuntimeError("Unhandled AST node");
            }
        }

        /// <summary>
        /// Gatekeeper for conditions: anything but a boxed bool, including null or an int such as
        /// 1, is a type error and is never read as truthy.
        /// </summary>
        private static bool IsTrue(object value)
        {
            if (!(value is bool))
                throw new RuntimeError("Type error");
            return (bool)value;
        }

        private static object EvaluateLogNot(object value)
        {
            if (!(value is bool))
                throw new RuntimeError("Type error");
            return !(bool)value;
        }

        /// <summary>
        /// Keeps the operand's type: negating 2.5 gives -2.5 as a double, and negating 3 gives -3
        /// as an int.
        /// </summary>
        private static object EvaluateNegation(object value)
        {
            if (value is double)
                return -(double)value;
            else if (value is int)
                return -(int)value;
            else
                throw new RuntimeError("Type error");
        }

        /// <summary>
        /// Defined for bool, double, int or string pairs of the same type, so 1 == 1.0 throws. Doubles
        /// compare with C# ==, so NaN never equals itself.
        /// </summary>
        private static object EvaluateEq(object left, object right)
        {
            if (left is bool && right is bool)
                return (bool)left == (bool)right;
            else if (left is double && right is double)
                return (double)left == (double)right;
            else if (left is int && right is int)
                return (int)left == (int)right;
            else if (left is string && right is string)
                return (string)left == (string)right;
            else
                throw new RuntimeError("Type error");
        }

        private static object EvaluateNeq(object left, object right)
        {
            if (left is bool && right is bool)
                return (bool)left != (bool)right;
            else if (left is double && right is double)
                return (double)left != (double)right;
            else if (left is int && right is int)
                return (int)left != (int)right;
            else if (left is string && right is string)
                return (string)left != (string)right;
            else
                throw new RuntimeError("Type error");
        }

        /// <summary>
        /// Ordering is defined only for two doubles or two ints. Bools have no order here and
        /// throw.
        /// </summary>
        private static object EvaluateLt(object left, object right)
        {
            if (left is double && right is double)
                return (double)left < (double)right;
            else if (left is int && right is int)
                return (int)left < (int)right;
            else
                throw new RuntimeError("Type error");
        }

        private static object EvaluateLeq(object left, object right)
        {
            if (left is double && right is double)
                return (double)left <= (double)right;
            else if (left is int && right is int)
                return (int)left <= (int)right;
            else
                throw new RuntimeError("Type error");
        }

        private static object EvaluateGt(object left, object right)
        {
            if (left is double && right is double)
                return (double)left > (double)right;
            else if (left is int && right is int)
                return (int)left > (int)right;
            else
                throw new RuntimeError("Type error");
        }

        private static object EvaluateGeq(object left, object right)
        {
            if (left is double && right is double)
                return (double)left >= (double)right;
            else if (left is int && right is int)
                return (int)left >= (int)right;
            else
                throw new RuntimeError("Type error");
        }

        private static object EvaluatePlus(object left, object right)
        {
            if (left is double && right is double)
                return (double)left + (double)right;
            else if (left is int && right is int)
                return (int)left + (int)right;
            else
                throw new RuntimeError("Type error");
        }

        private static object EvaluateMinus(object left, object right)
        {
            if (left is double && right is double)
                return (double)left - (double)right;
            else if (left is int && right is int)
                return (int)left - (int)right;
            else
                throw new RuntimeError("Type error");
        }

        private static object EvaluateTimes(object left, object right)
        {
            if (left is double && right is double)
                return (double)left * (double)right;
            else if (left is int && right is int)
                return (int)left * (int)right;
            else
                throw new RuntimeError("Type error");
        }

        /// <summary>
        /// Int division truncates toward zero, so 7 / 2 gives 3 and -7 / 2 gives -3. An int divisor
        /// of zero makes .NET throw DivideByZeroException rather than RuntimeError, while double
        /// division by zero yields infinity or NaN.
        /// </summary>
        private static object EvaluateDivBy(object left, object right)
        {
            if (left is double && right is double)
                return (double)left / (double)right;
            else if (left is int && right is int)
                return (int)left / (int)right;
            else
                throw new RuntimeError("Type error");
        }

        /// <summary>
        /// The remainder takes the sign of the left operand, as in C#: -7 % 3 gives -1 and 7 % -3
        /// gives 1. It works for doubles too, so 5.5 % 2.0 gives 1.5.
        /// </summary>
        private static object EvaluateModulo(object left, object right)
        {
            if (left is double && right is double)
                return (double)left % (double)right;
            else if (left is int && right is int)
                return (int)left % (int)right;
            else
                throw new RuntimeError("Type error");
        }

        /// <summary>
        /// Converts according to the runtime type of value and the requested target. Any pairing
        /// without a case below, such as bool to int, falls out of the switch to the single throw
        /// at the end.
        /// </summary>
        private static object EvaluateCast(object value, Expression.Type type)
        {
            if (value is bool)
            {
                switch (type)
                {
                    case Expression.Type.Bool:
                        return value;
                }
            }
            else if (value is int)
            {
                switch (type)
                {
                    case Expression.Type.Bool:
                        // Any nonzero int is true: 5 and -1 both give true, and 0 gives false.
                        return (int)value != 0;
                    case Expression.Type.Int:
                    case Expression.Type.Color:
                        return value;
                    case Expression.Type.Double:
                        return (double)(int)value;
                }
            }
            else if (value is string)
            {
                switch (type)
                {
                    case Expression.Type.String:
                        return value;
                }
            }
            else if (value is double)
            {
                switch (type)
                {
                    case Expression.Type.Bool:
                        // 0.0 and -0.0 both give false, and NaN gives true because it is not equal
                        // to 0.0.
                        return (double)value != 0.0;
                    case Expression.Type.Int:
                        // Truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
                        return (int)(double)value;
                    case Expression.Type.Double:
                        return (double)value;
                }
            }
            throw new RuntimeError("Type error");
        }

        /// <summary>
        /// An int is treated as a packed colour with red in the lowest byte. For 0x00332211, R is
        /// 0x11 (17), G shifts right by 8 to give 0x22 (34), and B shifts right by 16 to give 0x33
        /// (51). Names are matched case-sensitively, so r throws.
        /// </summary>
        private static object EvaluateComponentSelection(object value, string componentName)
        {
            if (value is int)
            {
                switch (componentName)
                {
                    case "R":
                        return ((int)value) & 0xff;
                    case "G":
                        return (((int)value) >> 8) & 0xff;
                    case "B":
                        return (((int)value) >> 16) & 0xff;
                }
            }
            else if (value is string)
            {
                switch (componentName)
                {
                    // A string offers only Length, which counts UTF-16 code units.
                    case "Length":
                        return ((string)value).Length;
                }
            }
            // Reached for unknown component names and for any other value type, including double
            // and bool.
            throw new RuntimeError("Type error");
        }
    }
}

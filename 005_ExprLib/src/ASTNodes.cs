/*
 * The node kinds of the expression tree besides UnOpNode (ASTNode.cs). A check that finds operand
 * types that the operator cannot take, or a variable without a type, gives Invalid, so such an
 * expression is neither optimized nor compiled, and its evaluation fails at run time.
 */
using System.Collections.Generic;

namespace ExprLib
{
    /// <summary>
    /// Each node kind implements three recursive passes. GetUsedVarNames collects variable names in
    /// left-to-right order. CheckCore infers the node's type from its children's Check results,
    /// with no implicit conversion between int and double. OptimizeInternal replaces each child
    /// with what its Optimize returns. ASTNodeType names each node kind so that code walking the
    /// tree can switch on it, and the read-only properties expose the children to that code.
    /// </summary>
    internal enum ASTNodeType
    {
        UnOp,
        BinOp,
        TernaryOp,
        Var,
        Constant,
        Cast,
        ComponentSelection,
    }

    /// <summary>
    /// Holds one operator and two operands, and each pass visits the left operand first.
    /// </summary>
    internal class BinOpNode : ASTNode
    {
        /// <summary>
        /// LogOr through Geq yield bool. Plus through Modulo are arithmetic and fall to the default
        /// case in CheckCore.
        /// </summary>
        public enum Op
        {
            LogOr,
            LogAnd,
            Eq,
            Neq,
            Lt,
            Leq,
            Gt,
            Geq,
            Plus,
            Minus,
            Times,
            DivBy,
            Modulo,
        }

        public BinOpNode(Token token, ASTNode left, ASTNode right, Op op)
            : base(token)
        {
            this.left = left;
            this.right = right;
            this.op = op;
        }

        public override void GetUsedVarNames(List<string> result)
        {
            left.GetUsedVarNames(result);
            right.GetUsedVarNames(result);
        }

        /// <summary>
        /// '&&' and '||' take bools; '==' and '!=' take two operands of one type; the comparisons
        /// take two ints or two doubles and give a bool; arithmetic keeps the type of two ints or
        /// two doubles.
        /// </summary>
        protected override Expression.Type CheckCore(Dictionary<string, Expression.Type> variableTypes)
        {
            Expression.Type leftType = left.Check(variableTypes);
            Expression.Type rightType = right.Check(variableTypes);
            // Operands must have exactly the same type: 1 + 2.0 is Int against Double, so it is
            // Invalid and needs a cast on one side. Both sides are checked before this test, even
            // when the left one has already failed.
            if (leftType == Expression.Type.Invalid || leftType != rightType)
                return Expression.Type.Invalid;
            bool numeric = leftType == Expression.Type.Int || leftType == Expression.Type.Double;
            switch (op)
            {
                case Op.LogOr:
                case Op.LogAnd:
                    // The operands already share one type, so testing the left one is enough.
                    return leftType == Expression.Type.Bool ? Expression.Type.Bool : Expression.Type.Invalid;
                case Op.Eq:
                case Op.Neq:
                    // Any single valid type can be compared for equality, including color and
                    // string.
                    return Expression.Type.Bool;
                case Op.Lt:
                case Op.Leq:
                case Op.Gt:
                case Op.Geq:
                    // Ordering needs numbers, so two bools, colors or strings are Invalid.
                    return numeric ? Expression.Type.Bool : Expression.Type.Invalid;
                default:
                    // Plus through Modulo keep the operand type, so 7 / 2 checks as Int. String +
                    // string is Invalid.
                    return numeric ? leftType : Expression.Type.Invalid;
            }
        }

        protected override ASTNode OptimizeInternal()
        {
            // A child may come back as a different node, so each field is reassigned.
            left = left.Optimize();
            right = right.Optimize();
            return null;
        }

        public ASTNode LeftOperand { get { return left; } }
        public ASTNode RightOperand { get { return right; } }
        public Op Operator { get { return op; } }
        public override ASTNodeType NodeType { get { return ASTNodeType.BinOp; } }

        private ASTNode left;
        private ASTNode right;
        private Op op;
    }

    internal class TernaryOpNode : ASTNode
    {
        public TernaryOpNode(Token token, ASTNode condition, ASTNode thenPart, ASTNode elsePart)
            : base(token)
        {
            this.condition = condition;
            this.thenPart = thenPart;
            this.elsePart = elsePart;
        }

        public override void GetUsedVarNames(List<string> result)
        {
            // Names are collected from the condition first, then the then part, then the else
            // part.
            condition.GetUsedVarNames(result);
            thenPart.GetUsedVarNames(result);
            elsePart.GetUsedVarNames(result);
        }

        /// <summary>
        /// The condition is a bool, and both parts have one type, which is the result.
        /// </summary>
        protected override Expression.Type CheckCore(Dictionary<string, Expression.Type> variableTypes)
        {
            Expression.Type conditionType = condition.Check(variableTypes);
            Expression.Type thenType = thenPart.Check(variableTypes);
            Expression.Type elseType = elsePart.Check(variableTypes);
            // The branches get no widening, so c ? 1 : 2.0 is Invalid. Two Invalid branches count
            // as equal, but thenType is then Invalid, so the failure still passes up.
            if (conditionType != Expression.Type.Bool || thenType != elseType)
                return Expression.Type.Invalid;
            return thenType;
        }

        protected override ASTNode OptimizeInternal()
        {
            condition = condition.Optimize();
            thenPart = thenPart.Optimize();
            elsePart = elsePart.Optimize();
            return null;
        }

        public ASTNode Condition { get { return condition; } }
        public ASTNode ThenPart { get { return thenPart; } }
        public ASTNode ElsePart { get { return elsePart; } }
        public override ASTNodeType NodeType { get { return ASTNodeType.TernaryOp; } }

        private ASTNode condition;
        private ASTNode thenPart;
        private ASTNode elsePart;
    }

    internal class VarNode : ASTNode
    {
        public VarNode(Token token, string varName)
            : base(token)
        {
            this.varName = varName;
        }

        public override void GetUsedVarNames(List<string> result)
        {
            // Each name is added once and keeps the place of its first use: a + b * a gives a, b.
            // The list is shared across the whole tree walk, so names found by earlier nodes are
            // kept.
            if (!result.Contains(varName))
                result.Add(varName);
        }

        protected override Expression.Type CheckCore(Dictionary<string, Expression.Type> variableTypes)
        {
            Expression.Type type;
            // The type comes from the caller's map, so one tree can check as valid with one map
            // and Invalid with another. A name missing from the map is Invalid.
            if (variableTypes.TryGetValue(varName, out type))
                return type;
            return Expression.Type.Invalid;
        }

        protected override ASTNode OptimizeInternal()
        {
            return null;
        }

        public string VarName { get { return varName; } }
        public override ASTNodeType NodeType { get { return ASTNodeType.Var; } }

        private string varName;
    }

    internal class ConstantNode : ASTNode
    {
        public ConstantNode(Token token, object constant)
            : base(token)
        {
            this.constant = constant;
        }

        public override void GetUsedVarNames(List<string> result)
        {
        }

        protected override Expression.Type CheckCore(Dictionary<string, Expression.Type> variableTypes)
        {
            // Only boxed bool, int and double are typed. Null or any other runtime type, such as a
            // long or a string, gives Invalid.
            if (constant is bool)
                return Expression.Type.Bool;
            if (constant is int)
                return Expression.Type.Int;
            if (constant is double)
                return Expression.Type.Double;
            return Expression.Type.Invalid;
        }

        protected override ASTNode OptimizeInternal()
        {
            return null;
        }

        public object Constant { get { return constant; } }
        public override ASTNodeType NodeType { get { return ASTNodeType.Constant; } }

        private object constant;
    }

    internal class CastNode : ASTNode
    {
        public CastNode(Token token, ASTNode operand, Expression.Type targetType)
            : base(token)
        {
            this.operand = operand;
            this.targetType = targetType;
        }

        public override void GetUsedVarNames(List<string> result)
        {
            operand.GetUsedVarNames(result);
        }

        /// <summary>
        /// Int, double and bool convert among themselves except bool to a number; color and
        /// string cast only to themselves.
        /// </summary>
        protected override Expression.Type CheckCore(Dictionary<string, Expression.Type> variableTypes)
        {
            Expression.Type operandType = operand.Check(variableTypes);
            // Example: (bool)3 gives Bool and (double)7 gives Double, while (int)true and (int)"x"
            // give Invalid. An Invalid operand matches no case and stays Invalid.
            switch (operandType)
            {
                case Expression.Type.Int:
                case Expression.Type.Double:
                    if (targetType == Expression.Type.Bool || targetType == Expression.Type.Int || targetType == Expression.Type.Double)
                        return targetType;
                    break;
                case Expression.Type.Bool:
                case Expression.Type.Color:
                case Expression.Type.String:
                    if (targetType == operandType)
                        return targetType;
                    break;
            }
            return Expression.Type.Invalid;
        }

        protected override ASTNode OptimizeInternal()
        {
            operand = operand.Optimize();
            return null;
        }

        public ASTNode Operand { get { return operand; } }
        public Expression.Type TargetType { get { return targetType; } }
        public override ASTNodeType NodeType { get { return ASTNodeType.Cast; } }

        private ASTNode operand;
        private Expression.Type targetType;
    }

    internal class ComponentSelectNode : ASTNode
    {
        public ComponentSelectNode(Token token, ASTNode operand, string componentName)
            : base(token)
        {
            this.operand = operand;
            this.componentName = componentName;
        }

        public override void GetUsedVarNames(List<string> result)
        {
            operand.GetUsedVarNames(result);
        }

        /// <summary>
        /// R, G and B of a color (or of an int holding one) and the Length of a string are ints.
        /// </summary>
        protected override Expression.Type CheckCore(Dictionary<string, Expression.Type> variableTypes)
        {
            Expression.Type operandType = operand.Check(variableTypes);
            switch (operandType)
            {
                case Expression.Type.Color:
                case Expression.Type.Int:
                    // Component names are case sensitive, so c.r is Invalid. An int takes R, G and
                    // B like a color does, but a color has no Length.
                    if (componentName == "R" || componentName == "G" || componentName == "B")
                        return Expression.Type.Int;
                    break;
                case Expression.Type.String:
                    if (componentName == "Length")
                        return Expression.Type.Int;
                    break;
            }
            return Expression.Type.Invalid;
        }

        protected override ASTNode OptimizeInternal()
        {
            // The operand is replaced by its optimized form; the component name is left as it is.
            operand = operand.Optimize();
            return null;
        }

        public ASTNode Operand { get { return operand; } }
        public string ComponentName { get { return componentName; } }
        public override ASTNodeType NodeType { get { return ASTNodeType.ComponentSelection; } }

        private ASTNode operand;
        private string componentName;
    }
}

/*
 * Defines the base of the expression tree and the unary operator node. Check walks the tree
 * through each node's CheckCore and records every node's result type on the way, and Optimize lets
 * a node rewrite itself through OptimizeInternal. Check should run before Optimize, since a
 * replacement node inherits the result type recorded by Check.
 */
using System;
using System.Collections.Generic;
using ExprLib;

namespace ExprLib
{
    internal abstract class ASTNode
    {
        public ASTNode(Token token)
        {
            this.token = token;
        }

        /// <summary>
        /// Stores the type as well as returning it, so ResultType reads the default value until
        /// Check has run.
        /// </summary>
        public Expression.Type Check(Dictionary<string, Expression.Type> variableTypes)
        {
            resultType = CheckCore(variableTypes);
            return resultType;
        }

        public abstract void GetUsedVarNames(List<string> result);

        /// <summary>
        /// OptimizeInternal returns null to keep this node, or a replacement node, which takes over
        /// this node's token and checked type.
        /// </summary>
        public ASTNode Optimize()
        {
            ASTNode optimized = OptimizeInternal();
            if (optimized != null)
            {
                optimized.token = token;
                optimized.resultType = resultType;
                return optimized;
            }
            return this;
        }

        public Token Token { get { return token; } }
        public Expression.Type ResultType { get { return resultType; } }
        public abstract ASTNodeType NodeType { get; }

        protected abstract Expression.Type CheckCore(Dictionary<string, Expression.Type> variableTypes);
        protected abstract ASTNode OptimizeInternal();

        private Token token;
        private Expression.Type resultType;
    }

    internal class UnOpNode : ASTNode
    {
        public enum Op
        {
            LogNot,
            Negation,
        }

        public UnOpNode(Token token, ASTNode operand, Op op)
            : base(token)
        {
            this.operand = operand;
            this.op = op;
        }

        public override void GetUsedVarNames(List<string> result)
        {
            operand.GetUsedVarNames(result);
        }

        /// <summary>
        /// Checks the operand first, so a type error deep inside is reported before this operator's
        /// own. '!' needs a bool, and '-' keeps an int or double type.
        /// </summary>
        protected override Expression.Type CheckCore(Dictionary<string, Expression.Type> variableTypes)
        {
            Expression.Type operandType = operand.Check(variableTypes);
            switch (op)
            {
                case Op.LogNot:
                    if (operandType == Expression.Type.Bool)
                        return Expression.Type.Bool;
                    else
                        throw new TypeCheckError("The '!' operator can only be applied to booleans");
                case Op.Negation:
                    if (operandType == Expression.Type.Double)
                        return Expression.Type.Double;
                    else if (operandType == Expression.Type.Int)
                        return Expression.Type.Int;
                    else
                        throw new TypeCheckError("The '-' operator can only be applied to doubles or ints");
            }
            return Expression.Type.Invalid;
        }

        /// <summary>
        /// Optimizes the operand in place and keeps this node.
        /// </summary>
        protected override ASTNode OptimizeInternal()
        {
            operand = operand.Optimize();
            return null;
        }

        public ASTNode Operand { get { return operand; } }
        public Op Operator { get { return op; } }
        public override ASTNodeType NodeType { get { return ASTNodeType.UnOp; } }

        private ASTNode operand;
        private Op op;
    }
}

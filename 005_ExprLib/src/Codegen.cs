/*
 * Turns a type-checked expression tree into a DynamicMethod that takes a dictionary of named
 * values and returns the boxed result. Compile first emits a prologue that copies each used
 * variable out of the dictionary into a typed local. It then hands the tree to GenerateILForNode,
 * which walks it recursively and writes each node's value into a local chosen by its parent.
 * Finally it boxes and returns the root's local. ExprTypeToType supplies the CLR type for every
 * local, unbox and box. The runner type is created once and owns every generated method.
 */
using System;
using System.Collections.Generic;

using System.Reflection;
using System.Reflection.Emit;

namespace ExprLib
{

    /// <summary>
    /// Raised for trees or types the code generator cannot handle; the message passed in is
    /// prefixed with "Compilation error: ".
    /// </summary>
    public class CompilationError : Exception
    {
        public CompilationError(string msg)
            : base("Compilation error: " + msg)
        {
        }
    }


    /// <summary>
    /// Has only static members; its only state is the lazily created runner type, which all
    /// compiled expressions share.
    /// </summary>
    sealed class Compiler
    {
        /// <summary>
        /// Signature of every generated method: the one argument maps variable names to boxed
        /// values, and the return is the expression's value boxed as its CLR type, so an Int result
        /// comes back as a boxed int.
        /// </summary>
        public delegate object RunnerDelegate(Dictionary<string, object> values);

        /// <summary>
        /// Set on the first Compile call and reused afterwards as the owner of each DynamicMethod;
        /// the null check on it keeps the dynamic assembly from being defined more than once.
        /// </summary>
        private static Type runnerType;
        /// <summary>
        /// Assigned during the one-time setup and not read again by Compile.
        /// </summary>
        private static AssemblyBuilder assemblyBuilder;
        private static TypeBuilder typeBuilder;

        /// <summary>
        /// Returns a delegate that evaluates astNode against a value map. varTypes must give a type
        /// for every variable the tree uses, because the Var case looks names up in locals built
        /// from it, and a missing name throws KeyNotFoundException while compiling.
        /// CompilationError escapes for String or Color constants and for an Invalid type.
        /// </summary>
        public static RunnerDelegate Compile(ASTNode astNode, Dictionary<string, Expression.Type> varTypes)
        {
            if (runnerType == null)
            {
                // only do this once
                AssemblyName an = new AssemblyName("ExprLib.Compiled");
                // AssemblyBuilderAccess.Run gives a run-only assembly that lives in memory and is
                // not saved.
                assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(an, AssemblyBuilderAccess.Run);
                ModuleBuilder mb = assemblyBuilder.DefineDynamicModule("ExprLib.Compiled");
                typeBuilder = mb.DefineType("ExprLib.Compiled.Runner", TypeAttributes.Public);
                // Baking the empty public type makes runnerType non-null, so every later call
                // skips this whole block.
                runnerType = typeBuilder.CreateType();
            }

            // The "N" format gives 32 hex digits without dashes, so each method is named Run_
            // followed by its own digits.
            string uniqueMethodName = Guid.NewGuid().ToString("N");

            string methodName = "Run_" + uniqueMethodName;
            Dictionary<string, LocalBuilder> paramLocals = new Dictionary<string, LocalBuilder>();
            // Throws CompilationError here, before any IL is emitted, when the tree's result type
            // is Invalid.
            Type resultType = ExprTypeToType(astNode.ResultType);

            // The return type and single Dictionary parameter match RunnerDelegate exactly, which
            // the CreateDelegate call at the end requires.
            DynamicMethod method = new DynamicMethod(
                    methodName,
                    typeof(object),
                    new Type[] { typeof(Dictionary<string, object>) },
                    runnerType);
            method.DefineParameter(1, ParameterAttributes.In, "values");

            ILGenerator il = method.GetILGenerator();

            // Only variables the expression mentions get locals and loads. For example, with
            // varTypes {HP, Mana} and the text "HP > 0", only HP is read, so Mana may be absent
            // from the values passed at run time.
            List<string> usedVarNames = new List<string>();
            astNode.GetUsedVarNames(usedVarNames);

            // This first pass declares one typed local per used variable, and it must come before
            // the load loop, which stores into these locals.
            foreach (KeyValuePair<string, Expression.Type> kvp in varTypes)
            {
                if (usedVarNames.Contains(kvp.Key))
                {
                    paramLocals[kvp.Key] = il.DeclareLocal(ExprTypeToType(kvp.Value));
                }
            }

            // Used as the indexer's getter: called with the dictionary and a key, it pushes the
            // boxed value, and at run time it throws KeyNotFoundException when a used variable is
            // missing from the map.
            MethodInfo miGetItem = typeof(Dictionary<string, object>).GetProperty("Item").GetGetMethod();

            foreach (KeyValuePair<string, Expression.Type> kvp in varTypes)
            {
                if (usedVarNames.Contains(kvp.Key))
                {
                    // Pushes the dictionary and the name, calls the indexer, unboxes to the
                    // declared CLR type and stores into the variable's local. Unbox_Any throws
                    // InvalidCastException when the boxed type differs, so a Double variable must
                    // arrive as a boxed double rather than an int, and a Color as a boxed int.
                    il.Emit(OpCodes.Ldarg_0);
                    il.Emit(OpCodes.Ldstr, kvp.Key);
                    il.Emit(OpCodes.Callvirt, miGetItem);
                    il.Emit(OpCodes.Unbox_Any, ExprTypeToType(kvp.Value));
                    il.Emit(OpCodes.Stloc, paramLocals[kvp.Key]);
                }
            }

            // Receives the root's value; its CLR type is the mapped result type, so a Bool
            // expression uses a bool local.
            LocalBuilder resultLocal = il.DeclareLocal(resultType);
            GenerateILForNode(il, astNode, resultLocal, paramLocals);

            // Boxes with the same mapped type, so a Double expression returns a boxed double.
            il.Emit(OpCodes.Ldloc, resultLocal);
            il.Emit(OpCodes.Box, ExprTypeToType(astNode.ResultType));
            il.Emit(OpCodes.Ret);
            // CreateDelegate completes the method; no IL can be added to it after this call.
            return (RunnerDelegate)method.CreateDelegate(typeof(RunnerDelegate));
        }

        /// <summary>
        /// Emits code that computes astNode and stores the value into resultLocal, leaving the
        /// evaluation stack as it found it. Each child gets a fresh local of its own result type,
        /// so the method gets one local per operator node. paramLocals supplies the locals that the
        /// prologue filled.
        /// </summary>
        static void GenerateILForNode(ILGenerator il,
                ASTNode astNode,
                LocalBuilder resultLocal,
                Dictionary<string, LocalBuilder> paramLocals)
        {
            switch (astNode.NodeType)
            {
                case ASTNodeType.UnOp:
                    {
                        UnOpNode unOpNode = astNode as UnOpNode;
                        LocalBuilder operandLocal = il.DeclareLocal(ExprTypeToType(unOpNode.ResultType));

                        // The operand is computed first into its own local, and the operator below
                        // reads it back.
                        GenerateILForNode(il, unOpNode.Operand, operandLocal, paramLocals);

                        switch (unOpNode.Operator)
                        {
                            case UnOpNode.Op.LogNot:
                                if (unOpNode.Operand.ResultType != Expression.Type.Bool)
                                {
                                    break;
                                }
                                il.Emit(OpCodes.Ldloc, operandLocal);
                                // Comparing with 0 inverts a bool: true (1) gives 0 and false (0)
                                // gives 1.
                                il.Emit(OpCodes.Ldc_I4_0);
                                il.Emit(OpCodes.Ceq);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;

                            case UnOpNode.Op.Negation:
                                il.Emit(OpCodes.Ldloc, operandLocal);
                                // Neg handles int and double alike; on ints it wraps, so negating
                                // int.MinValue gives int.MinValue.
                                il.Emit(OpCodes.Neg);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;
                        }
                    }
                    break;

                case ASTNodeType.BinOp:
                    {
                        BinOpNode binOpNode = astNode as BinOpNode;
                        // Both operand locals are declared up front, but the right operand's code
                        // is emitted inside each operator case, so LogAnd and LogOr can place it
                        // after their short-circuit branch.
                        LocalBuilder leftLocal = il.DeclareLocal(ExprTypeToType(binOpNode.LeftOperand.ResultType));
                        LocalBuilder rightLocal = il.DeclareLocal(ExprTypeToType(binOpNode.RightOperand.ResultType));

                        // The left operand's code always comes first, so it runs before the right
                        // operand's in every case.
                        GenerateILForNode(il, binOpNode.LeftOperand, leftLocal, paramLocals);

                        switch (binOpNode.Operator)
                        {
                            case BinOpNode.Op.Eq:
                                GenerateILForNode(il, binOpNode.RightOperand, rightLocal, paramLocals);

                                switch (binOpNode.LeftOperand.ResultType)
                                {
                                    case Expression.Type.Bool:
                                        {
                                            // we'll write an integer version of the left and right, then do ceq on the results

                                            Label leftTrueLabel = il.DefineLabel();
                                            Label leftDoneLabel = il.DefineLabel();

                                            // Each side becomes 0 on the fall-through path or 1 at
                                            // its true label, and both paths leave one int on the
                                            // stack. Ceq then compares the two normalized values:
                                            // for left true and right false it sees 1 and 0 and
                                            // stores false.
                                            il.Emit(OpCodes.Ldloc, leftLocal);
                                            il.Emit(OpCodes.Brtrue, leftTrueLabel);
                                            il.Emit(OpCodes.Ldc_I4_0);
                                            il.Emit(OpCodes.Br, leftDoneLabel);

                                            il.MarkLabel(leftTrueLabel);
                                            il.Emit(OpCodes.Ldc_I4_1);

                                            il.MarkLabel(leftDoneLabel);

                                            Label rightTrueLabel = il.DefineLabel();
                                            Label rightDoneLabel = il.DefineLabel();

                                            il.Emit(OpCodes.Ldloc, rightLocal);
                                            il.Emit(OpCodes.Brtrue, rightTrueLabel);
                                            il.Emit(OpCodes.Ldc_I4_0);
                                            il.Emit(OpCodes.Br, rightDoneLabel);

                                            il.MarkLabel(rightTrueLabel);
                                            il.Emit(OpCodes.Ldc_I4_1);
                                            il.MarkLabel(rightDoneLabel);

                                            il.Emit(OpCodes.Ceq);
                                            il.Emit(OpCodes.Stloc, resultLocal);
                                            break;
                                        }

                                    case Expression.Type.Double:
                                    case Expression.Type.Int:
                                    case Expression.Type.Color:
                                        {
                                            // Ceq compares the raw values; a Color is an int, so
                                            // two colors are equal only when all their packed
                                            // components match.
                                            il.Emit(OpCodes.Ldloc, leftLocal);
                                            il.Emit(OpCodes.Ldloc, rightLocal);
                                            il.Emit(OpCodes.Ceq);
                                            il.Emit(OpCodes.Stloc, resultLocal);
                                            break;
                                        }

                                    case Expression.Type.String:
                                        {
                                            il.Emit(OpCodes.Ldloc, leftLocal);
                                            il.Emit(OpCodes.Ldloc, rightLocal);

                                            // string.op_Equality compares contents, not
                                            // references, so two separately built strings with the
                                            // same characters are equal.
                                            MethodInfo eqMethod = typeof(string).GetMethod("op_Equality", new Type[] { typeof(string), typeof(string) });
                                            il.Emit(OpCodes.Call, eqMethod);
                                            il.Emit(OpCodes.Stloc, resultLocal);
                                            break;
                                        }
                                }
                                break;

                            case BinOpNode.Op.Neq:
                                GenerateILForNode(il, binOpNode.RightOperand, rightLocal, paramLocals);

                                switch (binOpNode.LeftOperand.ResultType)
                                {
                                    case Expression.Type.Bool:
                                        {
                                            // we'll write an integer version of the left and right, then do ceq on the results

                                            Label leftTrueLabel = il.DefineLabel();
                                            Label leftDoneLabel = il.DefineLabel();

                                            il.Emit(OpCodes.Ldloc, leftLocal);
                                            il.Emit(OpCodes.Brtrue, leftTrueLabel);
                                            il.Emit(OpCodes.Ldc_I4_0);
                                            il.Emit(OpCodes.Br, leftDoneLabel);

                                            il.MarkLabel(leftTrueLabel);
                                            il.Emit(OpCodes.Ldc_I4_1);
                                            il.MarkLabel(leftDoneLabel);

                                            Label rightTrueLabel = il.DefineLabel();
                                            Label rightDoneLabel = il.DefineLabel();

                                            il.Emit(OpCodes.Ldloc, rightLocal);
                                            il.Emit(OpCodes.Brtrue, rightTrueLabel);
                                            il.Emit(OpCodes.Ldc_I4_0);
                                            il.Emit(OpCodes.Br, rightDoneLabel);

                                            il.MarkLabel(rightTrueLabel);
                                            il.Emit(OpCodes.Ldc_I4_1);
                                            il.MarkLabel(rightDoneLabel);

                                            // Ceq yields 0 or 1, and xor with 1 flips it: for true
                                            // against false, ceq gives 0, and the stored result is
                                            // 1 (true).
                                            il.Emit(OpCodes.Ceq);
                                            il.Emit(OpCodes.Ldc_I4_1);
                                            il.Emit(OpCodes.Xor);
                                            il.Emit(OpCodes.Stloc, resultLocal);
                                            break;
                                        }

                                    case Expression.Type.Double:
                                    case Expression.Type.Int:
                                    case Expression.Type.Color:
                                        {
                                            il.Emit(OpCodes.Ldloc, leftLocal);
                                            il.Emit(OpCodes.Ldloc, rightLocal);
                                            il.Emit(OpCodes.Ceq);
                                            // For 3 against 5, ceq gives 0 and xor with 1 turns it
                                            // into 1, so the values count as not equal.
                                            il.Emit(OpCodes.Ldc_I4_1);
                                            il.Emit(OpCodes.Xor);
                                            il.Emit(OpCodes.Stloc, resultLocal);
                                            break;
                                        }

                                    case Expression.Type.String:
                                        {
                                            il.Emit(OpCodes.Ldloc, leftLocal);
                                            il.Emit(OpCodes.Ldloc, rightLocal);

                                            // op_Inequality already returns the negated
                                            // comparison, so no xor step follows.
                                            MethodInfo neqMethod = typeof(string).GetMethod("op_Inequality", new Type[] { typeof(string), typeof(string) });
                                            il.Emit(OpCodes.Call, neqMethod);
                                            il.Emit(OpCodes.Stloc, resultLocal);
                                            break;
                                        }
                                }
                                break;

                            case BinOpNode.Op.Lt:
                                GenerateILForNode(il, binOpNode.RightOperand, rightLocal, paramLocals);
                                il.Emit(OpCodes.Ldloc, leftLocal);
                                il.Emit(OpCodes.Ldloc, rightLocal);
                                il.Emit(OpCodes.Clt);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;

                            case BinOpNode.Op.Leq:
                                GenerateILForNode(il, binOpNode.RightOperand, rightLocal, paramLocals);
                                il.Emit(OpCodes.Ldloc, leftLocal);
                                il.Emit(OpCodes.Ldloc, rightLocal);
                                // Leq is computed as not greater than: for 2 and 2, cgt gives 0
                                // and xor with 1 stores 1 (true).
                                il.Emit(OpCodes.Cgt);
                                il.Emit(OpCodes.Ldc_I4_1);
                                il.Emit(OpCodes.Xor);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;

                            case BinOpNode.Op.Gt:
                                GenerateILForNode(il, binOpNode.RightOperand, rightLocal, paramLocals);
                                il.Emit(OpCodes.Ldloc, leftLocal);
                                il.Emit(OpCodes.Ldloc, rightLocal);
                                il.Emit(OpCodes.Cgt);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;

                            case BinOpNode.Op.Geq:
                                GenerateILForNode(il, binOpNode.RightOperand, rightLocal, paramLocals);
                                il.Emit(OpCodes.Ldloc, leftLocal);
                                il.Emit(OpCodes.Ldloc, rightLocal);
                                // Geq is computed as not less than: for 5 and 3, clt gives 0 and
                                // xor with 1 stores 1 (true).
                                il.Emit(OpCodes.Clt);
                                il.Emit(OpCodes.Ldc_I4_1);
                                il.Emit(OpCodes.Xor);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;

                            case BinOpNode.Op.LogAnd:
                                {
                                    Label andFalse = il.DefineLabel();
                                    Label andDone = il.DefineLabel();

                                    il.Emit(OpCodes.Ldloc, leftLocal);
                                    // A false left side jumps straight to andFalse, so the right
                                    // operand's code is skipped entirely; for "false && X", X
                                    // never runs.
                                    il.Emit(OpCodes.Brfalse, andFalse);

                                    GenerateILForNode(il, binOpNode.RightOperand, rightLocal, paramLocals);
                                    il.Emit(OpCodes.Ldloc, rightLocal);
                                    il.Emit(OpCodes.Brfalse, andFalse);

                                    // The true path and andFalse each push exactly one int, so the
                                    // single Stloc after andDone sees the same stack depth from
                                    // either path.
                                    il.Emit(OpCodes.Ldc_I4_1);
                                    il.Emit(OpCodes.Br, andDone);

                                    il.MarkLabel(andFalse);
                                    il.Emit(OpCodes.Ldc_I4_0);
                                    il.MarkLabel(andDone);

                                    il.Emit(OpCodes.Stloc, resultLocal);
                                }
                                break;

                            case BinOpNode.Op.LogOr:
                                {
                                    Label orTrue = il.DefineLabel();
                                    Label orDone = il.DefineLabel();

                                    il.Emit(OpCodes.Ldloc, leftLocal);
                                    // A true left side jumps to orTrue and skips the right
                                    // operand's code; the 0 path runs only when both sides are
                                    // false.
                                    il.Emit(OpCodes.Brtrue, orTrue);

                                    GenerateILForNode(il, binOpNode.RightOperand, rightLocal, paramLocals);
                                    il.Emit(OpCodes.Ldloc, rightLocal);
                                    il.Emit(OpCodes.Brtrue, orTrue);

                                    il.Emit(OpCodes.Ldc_I4_0);
                                    il.Emit(OpCodes.Br, orDone);

                                    il.MarkLabel(orTrue);
                                    il.Emit(OpCodes.Ldc_I4_1);
                                    il.MarkLabel(orDone);

                                    il.Emit(OpCodes.Stloc, resultLocal);
                                }
                                break;

                            case BinOpNode.Op.Plus:
                                GenerateILForNode(il, binOpNode.RightOperand, rightLocal, paramLocals);
                                il.Emit(OpCodes.Ldloc, leftLocal);
                                il.Emit(OpCodes.Ldloc, rightLocal);
                                // Add, Sub, Mul and Div act on whatever CLR type the operands
                                // have, and both locals must share that type. Int arithmetic wraps
                                // on overflow without throwing, so int.MaxValue + 1 gives
                                // int.MinValue.
                                il.Emit(OpCodes.Add);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;

                            case BinOpNode.Op.Minus:
                                GenerateILForNode(il, binOpNode.RightOperand, rightLocal, paramLocals);
                                il.Emit(OpCodes.Ldloc, leftLocal);
                                il.Emit(OpCodes.Ldloc, rightLocal);
                                il.Emit(OpCodes.Sub);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;

                            case BinOpNode.Op.Times:
                                GenerateILForNode(il, binOpNode.RightOperand, rightLocal, paramLocals);
                                il.Emit(OpCodes.Ldloc, leftLocal);
                                il.Emit(OpCodes.Ldloc, rightLocal);
                                il.Emit(OpCodes.Mul);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;

                            case BinOpNode.Op.DivBy:
                                GenerateILForNode(il, binOpNode.RightOperand, rightLocal, paramLocals);
                                il.Emit(OpCodes.Ldloc, leftLocal);
                                il.Emit(OpCodes.Ldloc, rightLocal);
                                // Int division truncates toward zero, so 7 / 2 gives 3, and a zero
                                // divisor throws DivideByZeroException at run time. Doubles follow
                                // IEEE rules, so 1.0 / 0.0 gives infinity.
                                il.Emit(OpCodes.Div);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;

                            case BinOpNode.Op.Modulo:
                                GenerateILForNode(il, binOpNode.RightOperand, rightLocal, paramLocals);
                                il.Emit(OpCodes.Ldloc, leftLocal);
                                il.Emit(OpCodes.Ldloc, rightLocal);
                                // Rem keeps the sign of the left operand: -7 % 3 gives -1 and 7 %
                                // -3 gives 1.
                                il.Emit(OpCodes.Rem);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;
                        }
                    }
                    break;

                case ASTNodeType.TernaryOp:
                    {
                        TernaryOpNode ternaryOpNode = (TernaryOpNode)astNode;
                        // The condition gets its own local, while both branches write straight
                        // into this node's resultLocal, so nothing needs copying after the join.
                        LocalBuilder conditionLocal = il.DeclareLocal(ExprTypeToType(ternaryOpNode.Condition.ResultType));

                        Label thenLabel = il.DefineLabel();
                        Label doneLabel = il.DefineLabel();

                        GenerateILForNode(il, ternaryOpNode.Condition, conditionLocal, paramLocals);

                        il.Emit(OpCodes.Ldloc, conditionLocal);
                        // The else part is emitted as the fall-through after this branch and the
                        // then part after thenLabel, so exactly one of the two runs.
                        il.Emit(OpCodes.Brtrue, thenLabel);

                        GenerateILForNode(il, ternaryOpNode.ElsePart, resultLocal, paramLocals);
                        il.Emit(OpCodes.Br, doneLabel);

                        il.MarkLabel(thenLabel);

                        GenerateILForNode(il, ternaryOpNode.ThenPart, resultLocal, paramLocals);

                        il.MarkLabel(doneLabel);
                        il.Emit(OpCodes.Nop);
                    }
                    break;

                case ASTNodeType.Var:
                    {
                        VarNode varNode = astNode as VarNode;
                        switch (varNode.ResultType)
                        {
                            case Expression.Type.Bool:
                            case Expression.Type.Double:
                            case Expression.Type.Int:
                            case Expression.Type.Color:
                            case Expression.Type.String:
                                // Copies the local the prologue filled for this name; a name with
                                // no entry in paramLocals throws KeyNotFoundException while
                                // compiling.
                                il.Emit(OpCodes.Ldloc, paramLocals[varNode.VarName]);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;
                        }
                    }
                    break;

                case ASTNodeType.Constant:
                    {
                        ConstantNode constNode = astNode as ConstantNode;
                        switch (constNode.ResultType)
                        {
                            case Expression.Type.Bool:
                                // The boxed constant is read at compile time, and only a literal 1
                                // or 0 goes into the IL.
                                if ((bool)constNode.Constant)
                                {
                                    il.Emit(OpCodes.Ldc_I4_1);
                                }
                                else
                                {
                                    il.Emit(OpCodes.Ldc_I4_0);
                                }
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;

                            case Expression.Type.Double:
                                {
                                    double d = (double)constNode.Constant;
                                    // Ldc_R8 embeds the double's 64-bit value directly in the
                                    // instruction stream.
                                    il.Emit(OpCodes.Ldc_R8, d);
                                    il.Emit(OpCodes.Stloc, resultLocal);
                                }
                                break;

                            case Expression.Type.Int:
                                {
                                    int i = (int)constNode.Constant;
                                    // Ldc_I4 accepts any int32 operand, so values such as 1000 or
                                    // -5 are emitted as-is.
                                    il.Emit(OpCodes.Ldc_I4, i);
                                    il.Emit(OpCodes.Stloc, resultLocal);
                                }
                                break;

                            case Expression.Type.Color:
                                // Color and String constants are rejected; the exception leaves
                                // Compile and, through Initialize, the Expression constructor.
                                throw new CompilationError("Cannot have a ConstantNode of type Color");

                            case Expression.Type.String:
                                throw new CompilationError("Cannot have a ConstantNode of type String");
                        }
                    }
                    break;

                case ASTNodeType.Cast:
                    {
                        CastNode castNode = astNode as CastNode;
                        LocalBuilder operandLocal = il.DeclareLocal(ExprTypeToType(castNode.Operand.ResultType));
                        // The operand is computed into a local of its own type, then converted
                        // according to its source and target types below.
                        GenerateILForNode(il, castNode.Operand, operandLocal, paramLocals);

                        switch (castNode.Operand.ResultType)
                        {
                            case Expression.Type.Bool:
                                if (castNode.TargetType == Expression.Type.Bool)
                                {
                                    il.Emit(OpCodes.Ldloc, operandLocal);
                                    il.Emit(OpCodes.Stloc, resultLocal);
                                }
                                break;

                            case Expression.Type.Double:
                                switch (castNode.TargetType)
                                {
                                    case Expression.Type.Bool:
                                        // Double to Bool means "not equal to 0.0": 0.0 and -0.0
                                        // give false, and 2.5 gives true.
                                        il.Emit(OpCodes.Ldloc, operandLocal);
                                        il.Emit(OpCodes.Ldc_R8, 0.0);
                                        il.Emit(OpCodes.Ceq);
                                        il.Emit(OpCodes.Ldc_I4_1);
                                        il.Emit(OpCodes.Xor);
                                        il.Emit(OpCodes.Stloc, resultLocal);
                                        break;
                                    case Expression.Type.Double:
                                        il.Emit(OpCodes.Ldloc, operandLocal);
                                        il.Emit(OpCodes.Stloc, resultLocal);
                                        break;
                                    case Expression.Type.Int:
                                        il.Emit(OpCodes.Ldloc, operandLocal);
                                        // Conv_I4 truncates toward zero: 3.9 becomes 3 and -3.9
                                        // becomes -3.
                                        il.Emit(OpCodes.Conv_I4);
                                        il.Emit(OpCodes.Stloc, resultLocal);
                                        break;
                                }
                                break;

                            case Expression.Type.Int:
                                switch (castNode.TargetType)
                                {
                                    case Expression.Type.Bool:
                                        // Int to Bool tests for nonzero: 0 gives false and -4
                                        // gives true.
                                        il.Emit(OpCodes.Ldloc, operandLocal);
                                        il.Emit(OpCodes.Ldc_I4_0);
                                        il.Emit(OpCodes.Ceq);
                                        il.Emit(OpCodes.Ldc_I4_1);
                                        il.Emit(OpCodes.Xor);
                                        il.Emit(OpCodes.Stloc, resultLocal);
                                        break;
                                    case Expression.Type.Double:
                                        il.Emit(OpCodes.Ldloc, operandLocal);
                                        // Conv_R8 is exact here, because every int32 value fits in
                                        // a double.
                                        il.Emit(OpCodes.Conv_R8);
                                        il.Emit(OpCodes.Stloc, resultLocal);
                                        break;
                                    case Expression.Type.Int:
                                        il.Emit(OpCodes.Ldloc, operandLocal);
                                        il.Emit(OpCodes.Stloc, resultLocal);
                                        break;
                                }
                                break;

                            case Expression.Type.Color:
                                if (castNode.TargetType == Expression.Type.Color)
                                {
                                    il.Emit(OpCodes.Ldloc, operandLocal);
                                    il.Emit(OpCodes.Stloc, resultLocal);
                                }
                                break;

                            case Expression.Type.String:
                                if (castNode.TargetType == Expression.Type.String)
                                {
                                    il.Emit(OpCodes.Ldloc, operandLocal);
                                    il.Emit(OpCodes.Stloc, resultLocal);
                                }
                                break;
                        }
                    }
                    break;

                case ASTNodeType.ComponentSelection:
                    {
                        ComponentSelectNode compSelNode = astNode as ComponentSelectNode;
                        LocalBuilder compSelLocal = il.DeclareLocal(ExprTypeToType(compSelNode.Operand.ResultType));
                        GenerateILForNode(il, compSelNode.Operand, compSelLocal, paramLocals);

                        // Color is packed as 0x00BBGGRR, so each component is a shift followed by
                        // a mask with 255. For 0x00336699, R is 0x99, G is 0x66 and B is 0x33.
                        switch (compSelNode.ComponentName)
                        {
                            case "R":
                                il.Emit(OpCodes.Ldloc, compSelLocal);
                                il.Emit(OpCodes.Ldc_I4, 255);
                                il.Emit(OpCodes.And);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;

                            case "G":
                                il.Emit(OpCodes.Ldloc, compSelLocal);
                                il.Emit(OpCodes.Ldc_I4_8);
                                il.Emit(OpCodes.Shr_Un);
                                il.Emit(OpCodes.Ldc_I4, 255);
                                il.Emit(OpCodes.And);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;

                            case "B":
                                il.Emit(OpCodes.Ldloc, compSelLocal);
                                il.Emit(OpCodes.Ldc_I4, 16);
                                il.Emit(OpCodes.Shr_Un);
                                il.Emit(OpCodes.Ldc_I4, 255);
                                il.Emit(OpCodes.And);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;

                            case "Length":
                                il.Emit(OpCodes.Ldloc, compSelLocal);
                                // Calls string's Length getter with callvirt; a null string throws
                                // NullReferenceException, which Evaluate turns into a null result.
                                MethodInfo miStringLength = typeof(string).GetProperty("Length").GetGetMethod();
                                il.Emit(OpCodes.Callvirt, miStringLength);
                                il.Emit(OpCodes.Stloc, resultLocal);
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps each expression type to the CLR type used for locals, unboxing and boxing. Color
        /// shares int with Int, and Invalid or any other value throws CompilationError.
        /// </summary>
        static Type ExprTypeToType(Expression.Type type)
        {
            switch (type)
            {
                case Expression.Type.Bool:
                    return typeof(Boolean);
                case Expression.Type.Double:
                    return typeof(double);
                case Expression.Type.Int:
                    return typeof(int);
                case Expression.Type.Color:
                    return typeof(int);
                case Expression.Type.String:
                    return typeof(string);
                default:
                    throw new CompilationError("Unhandled type");
            }
        }

    }
}

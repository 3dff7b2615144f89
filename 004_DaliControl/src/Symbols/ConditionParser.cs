/*
 * Turns condition strings into ExprLib expressions and evaluates them to a bool or a double
 * against a parameter object. The render overloads copy the caller's ExtendedParameterObject and
 * fill its size fields from the target width before evaluating, so expressions can test small,
 * large, scale and ZoomFactor. The DeviceState overload fills no size fields, and the generic
 * overload evaluates against whatever object the caller supplies. Syntax and evaluation errors are
 * logged at verbose level and turned into false or 0.0, so a bad expression never stops rendering.
 */
using System;
using ExprLib;
using System.Diagnostics;
using DaliControl.Core.Devices;

namespace DaliControl.Symbols
{
    internal class ConditionParser
    {
        /// <summary>
        /// All members are static; the private constructor keeps the class from being instantiated.
        /// </summary>
        private ConditionParser()
        {
        }

        public static Expression Prepare(string condition)
        {
            return Prepare(condition, ExpressionOptions.None);
        }

        /// <summary>
        /// Builds the expression for the ExtendedParameterObject type, the same type every Evaluate
        /// overload taking a prepared Expression passes in, so a caller can reuse one parsed
        /// expression across many evaluations.
        /// </summary>
        public static Expression Prepare(string condition, ExpressionOptions options)
        {
            return new Expression(condition, options, typeof(ExtendedParameterObject));
        }

        public static bool Evaluate(Expression expression, RenderParams renderParams)
        {
            try
            {
                // this copying is a bit ineffective but it could work and it stays modular.
                ExtendedParameterObject po = new ExtendedParameterObject(renderParams.ParameterObject);
                // Width decides the size values: 16 gives small true, large false, scale 0.5 and
                // ZoomFactor 1, while 32 gives small false, large true, scale 1 and ZoomFactor 2.
                // Working on a copy leaves the caller's parameter object, which Manager also hands
                // to its cache, unchanged.
                po.small = renderParams.TargetSize.Width <= 16;
                po.large = renderParams.TargetSize.Width > 16;
                po.scale = renderParams.TargetSize.Width / 32d;
                po.ZoomFactor = renderParams.TargetSize.Width / 16d;
                return (bool)expression.EvaluateWithObject(po);
            }
            catch (ParseError e)
            {
                Log.Logger.SLog(TraceLevel.Verbose, e, "Symbol hideIf=\"\" expression syntax error");
                return false;
            }
            catch (RuntimeError e)
            {
                Log.Logger.SLog(TraceLevel.Verbose, e, "Symbol hideIf=\"\" expression evaluation error");
                return false;
            }
            catch (NullReferenceException e)
            {
                // A null RenderParams or a null parameter object ends up here and is logged at
                // error level, unlike expression errors.
                Log.Logger.SLog(TraceLevel.Error, e, e.Message);
                return false;
            }
        }


        public static bool Evaluate(string condition, RenderParams renderParams)
        {
            try
            {
                // Parses the string on every call; the overloads taking a prepared Expression
                // avoid that cost when the same condition is evaluated repeatedly.
                Expression expression = new Expression(condition, ExpressionOptions.None, typeof(ExtendedParameterObject));
                // this copying is a bit ineffective but it could work and it stays modular.
                ExtendedParameterObject po = new ExtendedParameterObject(renderParams.ParameterObject);
                po.small = renderParams.TargetSize.Width <= 16;
                po.large = renderParams.TargetSize.Width > 16;
                po.scale = renderParams.TargetSize.Width / 32d;
                po.ZoomFactor = renderParams.TargetSize.Width / 16d;

                return (bool)expression.EvaluateWithObject(po);
            }
            catch (ParseError e)
            {
                Log.Logger.SLog(TraceLevel.Verbose, e, "Symbol hideIf=\"\" expression syntax error");
                return false;
            }
            catch (RuntimeError e)
            {
                Log.Logger.SLog(TraceLevel.Verbose, e, "Symbol hideIf=\"\" expression evaluation error");
                return false;
            }
        }

        /// <summary>
        /// Same size setup as the bool overload, for expressions that yield a number; a parse or
        /// evaluation error gives 0.0.
        /// </summary>
        public static double EvaluateDouble(Expression expression, RenderParams renderParams)
        {
            try
            {
                // this copying is a bit ineffective but it could work and it stays modular.
                ExtendedParameterObject po = new ExtendedParameterObject(renderParams.ParameterObject);
                po.small = renderParams.TargetSize.Width <= 16;
                po.large = renderParams.TargetSize.Width > 16;
                po.scale = renderParams.TargetSize.Width / 32d;
                po.ZoomFactor = renderParams.TargetSize.Width / 16d;
                return (double)expression.EvaluateWithObject(po);
            }
            catch (ParseError e)
            {
                Log.Logger.SLog(TraceLevel.Verbose, e, "Symbol hideIf=\"\" expression syntax error");
                return 0.0;
            }
            catch (RuntimeError e)
            {
                Log.Logger.SLog(TraceLevel.Verbose, e, "Symbol hideIf=\"\" expression evaluation error");
                return 0.0;
            }
        }

        /// <summary>
        /// Evaluates against device state alone: no size fields are set, so small and large are
        /// false, scale is 0 and ZoomFactor keeps its default of 1.
        /// </summary>
        public static bool Evaluate(string condition, DeviceState devstate)
        {
            try
            {
                Expression expression = new Expression(condition, ExpressionOptions.None, typeof(ExtendedParameterObject));
                ExtendedParameterObject parameterObject = new ExtendedParameterObject(devstate);
                return (bool)expression.EvaluateWithObject(parameterObject);
            }
            catch (ParseError e)
            {
                Log.Logger.SLog(TraceLevel.Verbose, e, "Symbol hideIf=\"\" expression syntax error");
                return false;
            }
            catch (RuntimeError e)
            {
                Log.Logger.SLog(TraceLevel.Verbose, e, "Symbol hideIf=\"\" expression evaluation error");
                return false;
            }
        }

        // added for SOLRODOR shiporder generic symbol
        public static bool Evaluate<T>(string condition, T @params)
        {
            try
            {
                // The expression is compiled for typeof(T) and evaluated on @params, so both must
                // be the same type; TextDrawParamsList passes a plain bool and an anonymous type
                // with an ErrorCode property.
                Expression expression = new Expression(condition, ExpressionOptions.None, typeof(T));
                return (bool)expression.EvaluateWithObject(@params);
            }
            catch (ParseError e)
            {
                Log.Logger.SLog(TraceLevel.Verbose, e, "Symbol hideIf=\"\" expression syntax error");
                return false;
            }
            catch (RuntimeError e)
            {
                Log.Logger.SLog(TraceLevel.Verbose, e, "Symbol hideIf=\"\" expression evaluation error");
                return false;
            }
        }
    }
}

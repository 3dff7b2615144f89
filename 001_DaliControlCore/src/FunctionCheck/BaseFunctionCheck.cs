/*
 * Checks a function for problems and reports them as combined FunctionCheckError flags plus a
 * concatenated message. Connection counts and empty groups are checked on every visible stub. Then
 * every attribute shown on a visible property-page item is validated. Subclasses reuse the
 * protected steps to build their own check order.
 */
#region

using System.Linq;
using System.Text;
using DaliControl.Core.Attributes;
using DaliControl.Core.Attributes.PP;
using DaliControl.Core.Functions;
using DaliControl.Core.Groups;
using DaliControl.Core.VirtualDevices;
using XmlLibraryMappingFunctions;

#endregion

namespace DaliControl.Core.FunctionCheck
{
    /// <summary>
    ///     Base class for function checks
    /// </summary>
    public class BaseFunctionCheck : Expressions.ExpressionBase, IFunctionCheck
    {
        /// <summary>
        ///     Checks the specified function.
        /// </summary>
        /// <param name="function">The function.</param>
        /// <param name="errorMsg">The error MSG.</param>
        /// <returns></returns>
        public virtual FunctionCheckError Check(IFunction function, out string errorMsg)
        {
            var errorMsgBuilder = new StringBuilder();
            // Each step ORs its flags into result, so one function can report several errors at
            // once. NoError remains only when no step adds a flag.
            var result = FunctionCheckError.NoError;
            CheckAllStubs(function, errorMsgBuilder, ref result);
            CheckAttributes(function, errorMsgBuilder, ref result);
            errorMsg = errorMsgBuilder.ToString();
            return result;
        }

        /// <summary>
        /// Checks all function stubs.
        /// </summary>
        /// <param name="sb">The sb.</param>
        /// <param name="result">The result.</param>
        /// <param name="function">The function.</param>
        protected void CheckAllStubs(IFunction function, StringBuilder sb, ref FunctionCheckError result)
        {
            string msg;
            foreach (var stub in function.Stubs)
            {
                // Messages are appended without a separator, so any spacing has to come from the
                // resource strings.
                CheckFunctionStub(stub, out msg, ref result);
                sb.Append(msg);
            }
        }

        /// <summary>
        /// Checks the function stub.
        /// </summary>
        /// <param name="functionStub">The function stub.</param>
        /// <param name="msg">The MSG.</param>
        /// <param name="result">The result.</param>
        protected void CheckFunctionStub(IFunctionStub functionStub, out string msg, ref FunctionCheckError result)
        {
            // Reset so that invisible stubs contribute an empty message and no flag.
            msg = "";
            if (functionStub.IsVisible)
            {
                // Groups and devices both count as connections: with a minimum of 1 and a maximum of 2,
                // one group plus two devices gives 3 and fails.
                var minConnection = functionStub.StubTemplate.MinConnections;
                var maxConnection = functionStub.StubTemplate.MaxConnections;
                var groups = functionStub.Groups.Count;
                var devices = functionStub.VirtualDevices.Count;
                var conns = groups + devices;
                if (conns < minConnection || conns > maxConnection)
                {
                    msg = string.Format(Resources.FunctionCheck.BaseFunctionCheck.InvalidNumConnectionsOnFunctionStub, functionStub.Name, conns, minConnection, maxConnection);
                    result |= FunctionCheckError.ErrorIncorrectNumberOfStubConnections;
                }
                foreach (var group in functionStub.Groups)
                {
                    // Each connected group without children appends its own message, after any
                    // connection-count message already in msg.
                    if (group.Children.Count() == 0)
                    {
                        msg += string.Format(Resources.FunctionCheck.BaseFunctionCheck.EmptyGroupsConnected, group.Name);
                        result |= FunctionCheckError.ErrorEmptyGroupsConnected;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the attributes.
        /// </summary>
        /// <param name="function">The function.</param>
        /// <param name="sb">The sb.</param>
        /// <param name="result">The result.</param>
        protected void CheckAttributes(IFunction function, StringBuilder sb, ref FunctionCheckError result)
        {
            foreach (var attribute in function.GetAttributes())
            {
                var item = GetPPItemForAttribute(function, attribute);
                // Attributes with no property-page item, or whose item is hidden, are not
                // validated.
                if (item != null && item.Visible)
                {
                    var value = function.GetAttributeValue(attribute);
                    if (!attribute.IsValidValue(function, value))
                    {
                        sb.AppendFormat(Resources.FunctionCheck.BaseFunctionCheck.InvalidFunctionParameterValue, attribute.ParameterTemplate.Name);
                        result |= FunctionCheckError.ErrorInvalidParamValues;
                    }
                }
            }
        }

        /// <summary>
        /// Searches tab pages, then groups, then items, and returns the first item bound to the
        /// attribute, or null when there is none.
        /// </summary>
        private PPItem GetPPItemForAttribute(IFunction function, IAttribute attribute)
        {
            foreach (var page in function.RootPP.TabPages)
            {
                foreach (var group in page.Groups)
                {
                    foreach (var item in group.Items)
                    {
                        if (item.Attribute == attribute)
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }
    }
}

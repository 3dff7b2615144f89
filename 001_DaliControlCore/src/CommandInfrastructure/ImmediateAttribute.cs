/*
 * Class-level marker carrying one flag, IsImmediate, for the command infrastructure to read.
 * Subclasses don't inherit it, and a class may carry it only once.
 */
using System;

namespace DaliControl.Core.CommandInfrastructure
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class ImmediateAttribute:Attribute
    {
        public ImmediateAttribute(bool isImmediate)
        {
            this.isImmediate = isImmediate;
        }        

        bool isImmediate;
        public bool IsImmediate
        {
            get { return isImmediate; }
        }        
    }
}

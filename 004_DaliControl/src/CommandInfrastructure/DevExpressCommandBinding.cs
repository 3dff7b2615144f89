/*
 * Binds a DevExpress bar item to a command type through the shared base binding, with an optional
 * group index.
 */
using System;

using DevExpress.XtraBars;

namespace DaliControl.CommandInfrastructure
{
    class DevExpressCommandBinding : BaseCommandBinding<BarItem>
    {
        public DevExpressCommandBinding(BarItem barItem, Type commandType) :
            base(barItem, commandType) { }

        public DevExpressCommandBinding(BarItem barItem, Type commandType, Int32 groupIndex) :
            base(barItem, commandType, groupIndex) { }

        public override string ToString()
        {
            // Gives a readable label in the form "item name -> command type name".
            return Item.Name + " -> " + CommandType.Name;
        }

    }
}

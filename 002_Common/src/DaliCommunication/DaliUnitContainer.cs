/*
 * Element subclass that holds the connected units and makes sure their adapters are shut down.
 * Terminate closes each unit and its adapter and drops the adapter reference. Delete closes a
 * unit's adapter before the base class removes the unit.
 */
using Common;

namespace DaliCommunication
{
    public class DaliUnitContainer : Element
    {
        public DaliUnitContainer()
        {
            xmlName = "DaliUnitContainer";
            name = "DaliUnitContainer";

            generateToStringMessageWithCountChange = true;
        }

        public override string ToString()
        {
            if (container != null)
            {
                return "Number of Units: " + container.Count;
            }
            else
            {
                return "No Units existing";
            }
        }

        /// <summary>
        /// The unit itself is closed first, then its adapter; setting the adapter to null keeps a
        /// second Terminate from closing it again.
        /// </summary>
        public void Terminate()
        {
            if (container != null)
            {
                foreach (DaliUnit_Base daliUnit in container)
                {
                    daliUnit.Close();

                    if (daliUnit.adapter != null)
                    {
                        daliUnit.adapter.Close();
                        daliUnit.adapter.AdapterTerminate();
                        daliUnit.adapter = null;
                    }
                }
            }
        }

        /// <summary>
        /// Items that are not DaliUnit_Base, or that have no adapter, go straight to the base
        /// removal.
        /// </summary>
        public override int Delete(Element item)
        {
            DaliUnit_Base daliUnit = null;
            daliUnit = item as DaliUnit_Base;
            if (daliUnit != null && daliUnit.adapter != null)
            {
                daliUnit.adapter.Close();
                daliUnit.adapter.AdapterTerminate();

            }

            return base.Delete(item);
        }
    }
}

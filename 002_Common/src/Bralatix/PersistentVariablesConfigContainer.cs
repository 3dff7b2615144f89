/*
 * Holds the list of persistent variables and renders it as text: a count summary, or a block with
 * a heading, one line per variable indented by two spaces, and a closing "<-" line.
 */
using Common;
using System;
using System.Text;

namespace Bralatix
{
    public class PersistentVariablesConfigContainer : Element
    {
        public PersistentVariablesConfigContainer()
        {

            xmlName = "PersistentVariablesConfigContainer";
            name = "Persistent Variables Confiuration";
            isOnlyContainer = true;
        }

        public override string ToString()
        {
            if(container != null)
            {
                return "Number of variables: " + container.Count.ToString();
            }
            else
            {
                return "No variables existing";
            }
        }
        public String ToStringLines()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("Persisten Variables");

            if (container != null)
            {
                // Every element must be a PersistentVariablesConfig, otherwise the cast in the
                // foreach throws.
                foreach(PersistentVariablesConfig persistentVariablesConfig in container)
                {
                    text.Append("  ");
                    text.AppendLine(persistentVariablesConfig.ToString());
                }

            }

            text.AppendLine("<-");
            return text.ToString();
        }
    }
}

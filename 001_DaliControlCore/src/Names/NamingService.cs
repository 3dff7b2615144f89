/*
 * Names within a namespace (NamespaceID: "Floor", "Group", "Device", ...) are unique. CreateNewName
 * keeps a free base name as it is and otherwise appends the first free number from 2 upwards, so
 * "Floor" becomes "Floor 2", "Floor 3", ...; IsNameAvailable tells whether a name is still free
 * for an element, its own current name not counted.
 */
using System.Collections.Generic;
using DaliControl.Core.Common;

namespace DaliControl.Core.Names
{
    public static class NamingService
    {
        public static string CreateNewName(string baseName, string namespaceId)
        {
            List<string> used = new List<string>();
            Project.Project.Instance.GetUsedNames(namespaceId, used);
            string name = baseName;
            for (int i = 2; used.Contains(name); i++)
            {
                name = baseName + " " + i;
            }
            return name;
        }

        public static bool IsNameAvailable(string name, ICommon element)
        {
            List<string> used = new List<string>();
            foreach (ICommon other in Project.Project.Instance.GetICommonList(element.NamespaceID))
            {
                if (!ReferenceEquals(other, element))
                {
                    other.GetUsedNames(used);
                }
            }
            return !used.Contains(name);
        }
    }
}

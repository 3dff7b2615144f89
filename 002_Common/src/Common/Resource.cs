/*
 * Keeps a registry of ResourceManager instances for resources embedded in the executing assembly,
 * each stored under a caller-chosen id, and looks up strings and bitmaps through them. The first
 * manager registered becomes the default for the overloads without an id. When no manager or no
 * entry is found, object lookups return null and string lookups return a visible "E: (name)"
 * marker, so missing texts show up in the interface instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Reflection;
using System.Drawing;

namespace Common
{
    public static class Resource
    {
        

        /// <summary>
        /// Maps the ids passed to Connect to their managers.
        /// </summary>
        static private Dictionary<String, ResourceManager> resManList = new Dictionary<string, ResourceManager>();
        static private String defaultName = "";

        /// <summary>
        /// Verweis auf Resource (beim 1. auftreten automatisch Standard Resourece)
        /// </summary>
        /// <param name="parRootNameSpace">Namespace in dem die Resource eingebettet ist
        /// Wenn leer Namspace des Projektes</param>
        /// <param name="parResourceName">Name der Resource</param>
        public static void Connect(String parRootNameSpace, String parResourceName, String parId)
        {
            try
            {
                ResourceManager resMan = null;
                String resName = "";
                // An empty namespace is replaced by the simple name of the executing assembly. For
                // example, root App and resource Texts give the base name App.Texts.
                if (parRootNameSpace.Length == 0)
                {
                    Assembly a = Assembly.GetExecutingAssembly();   // ist äquivalent zu: System.Reflection.Assembly.GetAssembly(UtilityResource.GetType());
                    parRootNameSpace = a.GetName().Name;
                }
                resName = parRootNameSpace + "." + parResourceName;

                // A second Connect with an id already in use is ignored, even if it names a
                // different resource.
                if (!resManList.ContainsKey(parId))
                {
                    // The manager is always bound to the executing assembly. Its constructor does
                    // not check that the named resource exists; a wrong base name only shows at
                    // the first lookup.
                    resMan = new ResourceManager(resName, Assembly.GetExecutingAssembly());
                    if (resMan != null)
                    {
                        resManList.Add(parId, resMan);
                        if (resManList.Count == 1)  // Erstes Resourcemanager =  Standard
                        {
                            Resource.defaultName = parId;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Interne Methode um Objekt aus einem ResMan zu holen
        /// </summary>
        /// <param name="parName">Name des Objektes</param>
        /// <returns></returns>
        private static ResourceManager GetResourceManager(String parName)
        {
            ResourceManager resMan = null;
            try
            {
                if (resManList.ContainsKey(parName))
                {
                    resMan = resManList[parName];
                }
            }
            catch (Exception)
            {
            }
            return resMan;
        }

        /// <summary>
        /// Holen eines Strings aus Ressourcen Datei
        /// </summary>
        /// <param name="parName">Name des Strings in der Ressourcen Datei</param>
        /// <returns></returns>
        public static String GetString(String parName)
        {
            return GetString(parName, defaultName);
        }

        /// <summary>
        /// zum Holen eines Strings aus den Resourcedateien
        /// </summary>
        /// <param name="parName">Name des Strings</param>
        /// <param name="parId">Id für Resourcemanager</param>
        public static String GetString(String parName, String parId)
        {
            String str = "";
            Object obj = null;

            obj = Resource.GetObject(parName, parId);
            if (obj == null)
            {
                // A missing id or key gives the marker text, for example "E: (title)" for the key
                // title. A resource that is not a string makes the cast below throw.
                str = String.Format("E: ({0})", parName);
            }
            else
            {
                str = (String)obj;
            }
            return str;
        }

        public static String GetStringFromText(String parName)
        {
            return GetStringFromText(parName, defaultName);
        }

        public static String GetStringFromText(String parName, String parId)
        {
            String str = "";
            Object obj = null;
            obj = Resource.GetObjectFromText(parName, parId);
            if (obj == null)
            {
                str = String.Format("E: ({0})", parName);
            }
            else
            {
                str = (String)obj;
            }
            return str;
        }

        private static Object GetObject(String parName, String parId)
        {
            Object obj = null;
            ResourceManager resMan = null;

            resMan = GetResourceManager(parId);
            if (resMan != null)
            {
                obj = resMan.GetObject(parName);
            }
            return obj;
        }

        private static Object GetObjectFromText(String parName, String parId)
        {
            Object obj = null;
            ResourceManager resMan = null;

            resMan = GetResourceManager(parId);
            if (resMan != null)
            {
                // Uses the same id lookup as GetObject and returns null when the id is unknown.
                obj = resMan.GetObjectFromText(parName);
            }
            return obj;
        }

        public static Bitmap GetBitmap(String parName)
        {
            // Returns null when the id or key is unknown, and an entry of another type makes the
            // cast throw.
            return (Bitmap)GetObject(parName, defaultName);
        }

        public static Bitmap GetBitmap(String parName, String parId)
        {
            return (Bitmap)GetObject(parName, parId);
        }
    }
}

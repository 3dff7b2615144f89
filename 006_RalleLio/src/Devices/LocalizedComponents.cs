/*
 * Three attribute types for property grids that take a resource name instead of literal text. Each
 * looks the name up and passes the resulting string to the framework's Category, DisplayName or
 * Description attribute. The lookup runs when the attribute is constructed, that is when
 * reflection reads it, using the current UI culture at that moment. GetString returns null for an
 * unknown name.
 */
using System;
using System.ComponentModel;
using System.Resources;
using RalleLio.Properties;

namespace RalleLio.Devices
{
    /// <summary>
    /// Selber implementierte Custom Category Instanz.
    /// </summary>
    sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(String resourceName) : base(Resources.ResourceManager.GetString(resourceName))
        {
        }
    }

    /// <summary>
    /// Selber implementierte Custom DisplayName Instanz.
    /// </summary>
    sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizedDisplayNameAttribute(String resourceName) : base(Resources.ResourceManager.GetString(resourceName))
        {
        }
    }

    /// <summary>
    /// Selber implementierte Custom Description Instanz.
    /// </summary>
    sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedDescriptionAttribute(String resourceName) : base(Resources.ResourceManager.GetString(resourceName))
        {
        }
    }
}

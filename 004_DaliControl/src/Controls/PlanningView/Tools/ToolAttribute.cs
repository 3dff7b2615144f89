/*
 * Tool classes carry this attribute with a type and a name for each of their bitmap, caption and
 * tooltip resources, plus a required group key. Each getter builds a new ResourceManager from the
 * stored type on every read and looks up the stored name, so nothing is cached. The other flags,
 * the sort key and the help topic are plain properties that are set as named arguments on the
 * attribute and read back by the tool factories.
 */
namespace DaliControl.Controls.PlanningView.Tools
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Resources;

    /// <summary>
    /// This is used by the tool factories in order to retrieve information about tools.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    internal class ToolAttribute : Attribute
    {
            //Bitmap resource for the user interface viewList button
        private Type toolBitmapResourceSource = null;
        /// <summary>
        /// Used only together with the type field above: the bitmap is looked up only when both are
        /// non-null.
        /// </summary>
        private string toolBitmapResourceName = null;

        /// <summary>
        /// Like the bitmap pair, the caption is resolved only when both the type and the name are
        /// set.
        /// </summary>
        private Type captionTextResourceSource = null;         //Caption resource for the user interface viewList button
        private string captionTextResourceName = null;         //Caption resource for the user interface viewList button

        private Type tooltipTextResourceSource = null;         //Tooltip resource for the user interface viewList button
        private string tooltipTextResourceName = null;         //Tooltip resource for the user interface viewList button

        /// <summary>
        /// These defaults hold unless overridden through named arguments, because the constructor
        /// does not take these values.
        /// </summary>
        private bool debugOnly = false;
        private bool beginGroup = false;
        /// <summary>
        /// Stays null when no sort key is given, so readers must allow for a missing key.
        /// </summary>
        private string sortKey = null;
        private bool invisible = false;
        /// <summary>
        /// The only non-resource value the constructor requires.
        /// </summary>
        private ToolGroupEnum grpKey;

        /// <summary>
        /// Null unless set through a named argument.
        /// </summary>
        private string helpTopicName;

        /// <summary>
        /// A tool with no button of its own (only named arguments), in the stand-alone group.
        /// </summary>
        public ToolAttribute()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolAttribute"/> class.
        /// </summary>
        /// <param name="toolBitmapResourceSource">The tool bitmap resource source.</param>
        /// <param name="toolBitmapResourceName">Name of the tool bitmap resource.</param>
        /// <param name="captionTextResourceSource">The caption text resource source.</param>
        /// <param name="captionTextResourceName">Name of the caption text resource.</param>
        /// <param name="tooltipTextResourceSource">The tooltip text resource source.</param>
        /// <param name="tooltipTextResourceName">Name of the tooltip text resource.</param>
        /// <param name="toolGroupKey">The group of the tool.</param>
        public ToolAttribute(
            System.Type toolBitmapResourceSource,
            string toolBitmapResourceName,
            System.Type captionTextResourceSource,
            string captionTextResourceName,
            System.Type tooltipTextResourceSource,
            string tooltipTextResourceName,
            ToolGroupEnum toolGroupKey)
        {
            this.toolBitmapResourceSource = toolBitmapResourceSource;
            this.toolBitmapResourceName = toolBitmapResourceName;
            this.captionTextResourceSource = captionTextResourceSource;
            this.captionTextResourceName = captionTextResourceName;
            this.tooltipTextResourceSource = tooltipTextResourceSource;
            this.tooltipTextResourceName = tooltipTextResourceName;
            this.grpKey = toolGroupKey;
        }

        /// <summary>
        /// Gets the toolbitmap.
        /// </summary>
        /// <value>The toolbitmap.</value>
        public Bitmap ToolBitmap
        {
            get
            {
                // If either part is missing, the result is null rather than an empty image, so
                // callers must check for null before drawing.
                if (this.toolBitmapResourceSource != null && this.toolBitmapResourceName != null)
                {
                    // The ResourceManager takes its base name from the type's full name and finds
                    // the resources in that type's assembly.
                    ResourceManager resourceManager = new ResourceManager(this.toolBitmapResourceSource);
                    // The "as" cast yields null instead of throwing when the named resource exists
                    // but is not a Bitmap.
                    return resourceManager.GetObject(this.toolBitmapResourceName) as Bitmap;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Gets the caption text.
        /// </summary>
        /// <value>The caption text.</value>
        public string CaptionText
        {
            get
            {
                // Unlike ToolBitmap, an unconfigured caption gives an empty string, not null.
                if (this.captionTextResourceSource != null && this.captionTextResourceName != null)
                {
                    ResourceManager resourceManager = new ResourceManager(this.captionTextResourceSource);
                    // GetString can still return null when the name is absent from the resources,
                    // because the empty-string fallback covers only the unconfigured case.
                    return resourceManager.GetString(this.captionTextResourceName);
                }
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the tooltip text.
        /// </summary>
        /// <value>The tooltip text.</value>
        public string TooltipText
        {
            get
            {
                // This follows the same rule as CaptionText: an empty string is returned only when
                // the type or the name was not supplied.
                if (this.tooltipTextResourceSource != null && this.tooltipTextResourceName != null)
                {
                    ResourceManager resourceManager = new ResourceManager(this.tooltipTextResourceSource);
                    return resourceManager.GetString(this.tooltipTextResourceName);
                }
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [debug only].
        /// </summary>
        /// <value><c>true</c> if [debug only]; otherwise, <c>false</c>.</value>
        public bool DebugOnly
        {
            get { return this.debugOnly; }
            set { this.debugOnly = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [begin group].
        /// </summary>
        /// <value><c>true</c> if [begin group]; otherwise, <c>false</c>.</value>
        public bool BeginGroup
        {
            get { return this.beginGroup; }
            set { this.beginGroup = value; }
        }

        /// <summary>
        /// Gets or sets the sort key.
        /// </summary>
        /// <value>The sort key.</value>
        public string SortKey
        {
            get { return this.sortKey; }
            set { this.sortKey = value; }
        }

        /// <summary>
        /// In attribute usage, named arguments are applied after the constructor, so a GroupKey
        /// named argument replaces the toolGroupKey passed positionally.
        /// </summary>
        public ToolGroupEnum GroupKey
        {
            get { return this.grpKey; }
            set { this.grpKey = value; }
        }

        /// <summary>
        /// This value is only stored here, and any hiding of the tool is left to the code that
        /// reads it.
        /// </summary>
        public bool Invisible
        {
            get { return this.invisible; }
            set { this.invisible = value; }
        }

        /// <summary>
        /// Attribute property that contains reference to the help topic for the tool
        /// </summary>
        public virtual string HelpTopicName
        {
            // Declared virtual so that a derived attribute can override how the topic is stored or
            // returned.
            set { this.helpTopicName = value; }
            get { return this.helpTopicName; }
        }
    }
}

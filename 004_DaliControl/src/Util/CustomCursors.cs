/*
 * Provides the floor-plan editor's custom mouse cursors, each loaded on first use from a .cur file
 * and cached for the rest of the process. Every cursor kind is an enum member whose FileAttribute
 * names its file. GetCursor reads that attribute by reflection, builds the path below
 * Data\Cursors, loads the file through the Win32 LoadCursorFromFile call and stores the result.
 * The static properties are shortcuts that call GetCursor with the matching member.
 */
namespace DaliControl.Util
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Windows.Forms;

    internal static class CustomCursors
    {
        /// <summary>
        /// Each member names its cursor file through FileAttribute. Adding a cursor takes a new
        /// member with its attribute, the .cur file in the cursors folder and, if wanted, a
        /// shortcut property. A member left without the attribute gets Cursors.Default.
        /// </summary>
        public enum CustomCursorType
        {
            [FileAttribute("NewRectangleRoom.cur")]
            NewRectangleRoom_Default,
            [FileAttribute("NewPolygonRoom.cur")]
            NewPolygonRoom_Default,
            [FileAttribute("Zoom_Default.cur")]
            Zoom_Default,
            [FileAttribute("MoveLabel_Default.cur")]
            MoveLabel_Default,
            [FileAttribute("BackgroundImage_Default.cur")]
            BackgroundImage_Default,
            [FileAttribute("NewDoor_Default.cur")]
            NewDoor_Default,
            [FileAttribute("ArrowTool_Doors.cur")]
            ArrowTool_Doors,
            [FileAttribute("NewWindow_Default.cur")]
            NewWindow_Default,
            [FileAttribute("NewDoor_FlipX.cur")]
            NewDoor_FlipX,
            [FileAttribute("NewDoor_FlipY.cur")]
            NewDoor_FlipY,
            [FileAttribute("NewDoor_Move.cur")]
            NewDoor_Move,
            [FileAttribute("NewWindow_Move.cur")]
            NewWindow_Move,
            [FileAttribute("NewDeviceTool_Default.cur")]
            NewDeviceTool_Default,
            [FileAttribute("NewDeviceTool_Default_Invalid.cur")]
            NewDeviceTool_Default_Invalid,
            [FileAttribute("NewRectangleRoom_Cross.cur")]
            NewRectangleRoom_Cross,
            [FileAttribute("NewRectangleRoom_Arrow.cur")]
            NewRectangleRoom_Arrow,
            [FileAttribute("NewPolygonRoom_Cross.cur")]
            NewPolygonRoom_Cross,
            [FileAttribute("NewPolygonRoom_Arrow.cur")]
            NewPolygonRoom_Arrow,
            [FileAttribute("DiagramEditorConstrainedMoveX.cur")]
            DiagramEditorConstrainedMoveX,
            [FileAttribute("DiagramEditorConstrainedMoveY.cur")]
            DiagramEditorConstrainedMoveY,
            [FileAttribute("NewRectangleRoom_Cross_Invalid.cur")]
            NewRectangleRoom_Cross_Invalid,
            [FileAttribute("NewPolygonRoom_Cross_Invalid.cur")]
            NewPolygonRoom_Cross_Invalid,
            [FileAttribute("NewHelperLine_Cross.cur")]
            NewHelperLine_Cross,
            [FileAttribute("NewHelperLine_Cross_Invalid.cur")]
            NewHelperLine_Cross_Invalid,
            [FileAttribute("NewHelperLine_Arrow.cur")]
            NewHelperLine_Arrow,
            [FileAttribute("PolygonLightFixture_Arrow.cur")]
            PolygonLightFixture_Arrow,
            [FileAttribute("PolygonLightFixture_Cross.cur")]
            PolygonLightFixture_Cross,
            [FileAttribute("PolygonLightFixture_Cross_Invalid.cur")]
            PolygonLightFixture_Cross_Invalid,
            [FileAttribute("RectangleLightFixture_Arrow.cur")]
            RectangleLightFixture_Arrow,
            [FileAttribute("RectangleLightFixture_Cross.cur")]
            RectangleLightFixture_Cross,
            [FileAttribute("RectangleLightFixture_Cross_Invalid.cur")]
            RectangleLightFixture_Cross_Invalid,
            [FileAttribute("BackgroundImage_MovingImage.cur")]
            BackgroundImage_MovingImage,
            [FileAttribute("EllipseLightFixture_Arrow.cur")]
            EllipseLightFixture_Arrow,
            [FileAttribute("EllipseLightFixture_Cross.cur")]
            EllipseLightFixture_Cross,
            [FileAttribute("EllipseLightFixture_Cross_Invalid.cur")]
            EllipseLightFixture_Cross_Invalid,
            [FileAttribute("CircleLightFixture_Arrow.cur")]
            CircleLightFixture_Arrow,
            [FileAttribute("CircleLightFixture_Cross.cur")]
            CircleLightFixture_Cross,
            [FileAttribute("CircleLightFixture_Cross_Invalid.cur")]
            CircleLightFixture_Cross_Invalid
        }

        /// <summary>
        /// Marks an enum member with its cursor file name, relative to the cursors folder.
        /// AllowMultiple = false allows at most one per member, so GetCursor only needs the first.
        /// </summary>
        [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
        private sealed class FileAttribute : Attribute
        {
            /// <summary>
            /// Stored as given; GetCursor prefixes it with the cursors folder.
            /// </summary>
            private string filename;

            public FileAttribute(string filename)
            {
                this.filename = filename;
            }

            public string Filename
            {
                get
                {
                    return this.filename;
                }
            }
        }

        /// <summary>
        /// Cache of cursors already looked up, keyed by kind. Entries are never removed and the
        /// Cursor objects are never disposed, so each file is loaded at most once per process. A
        /// failed load is cached too, as null.
        /// </summary>
        private static Dictionary<CustomCursorType, Cursor> cursors = new Dictionary<CustomCursorType, Cursor>();


        /// <summary>
        /// Win32 call that creates a cursor from a cursor file and returns its handle, or a zero
        /// handle on failure. With the default DllImport character set the path is marshalled as
        /// ANSI. A relative path is resolved against the current working directory, not the folder
        /// of the executable.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr LoadCursorFromFile(string lpFileName);


        /// <summary>
        /// Each shortcut forwards to GetCursor, so the first read of a property loads its file and
        /// later reads return the cached object. A property returns null when its file failed to
        /// load.
        /// </summary>
        public static Cursor NewRectangleRoom_Default { get { return GetCursor(CustomCursorType.NewRectangleRoom_Default); } }
        public static Cursor NewPolygonRoom_Default { get { return GetCursor(CustomCursorType.NewPolygonRoom_Default); } }
        public static Cursor Zoom_Default { get { return GetCursor(CustomCursorType.Zoom_Default); } }
        public static Cursor MoveLabel_Default { get { return GetCursor(CustomCursorType.MoveLabel_Default); } }
        public static Cursor BackgroundImage_Default { get { return GetCursor(CustomCursorType.BackgroundImage_Default); } }
        public static Cursor NewDoor_Default { get { return GetCursor(CustomCursorType.NewDoor_Default); } }
        public static Cursor ArrowTool_Doors { get { return GetCursor(CustomCursorType.ArrowTool_Doors); } }
        public static Cursor NewWindow_Default { get { return GetCursor(CustomCursorType.NewWindow_Default); } }
        public static Cursor NewDoor_FlipX { get { return GetCursor(CustomCursorType.NewDoor_FlipX); } }
        public static Cursor NewDoor_FlipY { get { return GetCursor(CustomCursorType.NewDoor_FlipY); } }
        public static Cursor NewDoor_Move { get { return GetCursor(CustomCursorType.NewDoor_Move); } }
        public static Cursor NewWindow_Move { get { return GetCursor(CustomCursorType.NewWindow_Move); } }
        public static Cursor NewDeviceTool_Default { get { return GetCursor(CustomCursorType.NewDeviceTool_Default); } }
        public static Cursor NewDeviceTool_Default_Invalid { get { return GetCursor(CustomCursorType.NewDeviceTool_Default_Invalid); } }
        public static Cursor NewRectangleRoom_Cross { get { return GetCursor(CustomCursorType.NewRectangleRoom_Cross); } }
        public static Cursor NewRectangleRoom_Arrow { get { return GetCursor(CustomCursorType.NewRectangleRoom_Arrow); } }
        public static Cursor NewPolygonRoom_Cross { get { return GetCursor(CustomCursorType.NewPolygonRoom_Cross); } }
        public static Cursor NewPolygonRoom_Arrow { get { return GetCursor(CustomCursorType.NewPolygonRoom_Arrow); } }
        public static Cursor DiagramEditorConstrainedMoveX { get { return GetCursor(CustomCursorType.DiagramEditorConstrainedMoveX); } }
        public static Cursor DiagramEditorConstrainedMoveY { get { return GetCursor(CustomCursorType.DiagramEditorConstrainedMoveY); } }
        public static Cursor NewRectangleRoom_Cross_Invalid { get { return GetCursor(CustomCursorType.NewRectangleRoom_Cross_Invalid); } }
        public static Cursor NewPolygonRoom_Cross_Invalid { get { return GetCursor(CustomCursorType.NewPolygonRoom_Cross_Invalid); } }
        public static Cursor NewHelperLine_Cross { get { return GetCursor(CustomCursorType.NewHelperLine_Cross); } }
        public static Cursor NewHelperLine_Cross_Invalid { get { return GetCursor(CustomCursorType.NewHelperLine_Cross_Invalid); } }
        public static Cursor NewHelperLine_Arrow { get { return GetCursor(CustomCursorType.NewHelperLine_Arrow); } }
        public static Cursor PolygonLightFixture_Arrow { get { return GetCursor(CustomCursorType.PolygonLightFixture_Arrow); } }
        public static Cursor PolygonLightFixture_Cross { get { return GetCursor(CustomCursorType.PolygonLightFixture_Cross); } }
        public static Cursor PolygonLightFixture_Cross_Invalid { get { return GetCursor(CustomCursorType.PolygonLightFixture_Cross_Invalid); } }
        public static Cursor RectangleLightFixture_Arrow { get { return GetCursor(CustomCursorType.RectangleLightFixture_Arrow); } }
        public static Cursor RectangleLightFixture_Cross { get { return GetCursor(CustomCursorType.RectangleLightFixture_Cross); } }
        public static Cursor RectangleLightFixture_Cross_Invalid { get { return GetCursor(CustomCursorType.RectangleLightFixture_Cross_Invalid); } }
        public static Cursor BackgroundImage_MovingImage { get { return GetCursor(CustomCursorType.BackgroundImage_MovingImage); } }
        public static Cursor EllipseLightFixture_Arrow { get { return GetCursor(CustomCursorType.EllipseLightFixture_Arrow); } }
        public static Cursor EllipseLightFixture_Cross { get { return GetCursor(CustomCursorType.EllipseLightFixture_Cross); } }
        public static Cursor EllipseLightFixture_Cross_Invalid { get { return GetCursor(CustomCursorType.EllipseLightFixture_Cross_Invalid); } }
        public static Cursor CircleLightFixture_Arrow { get { return GetCursor(CustomCursorType.CircleLightFixture_Arrow); } }
        public static Cursor CircleLightFixture_Cross { get { return GetCursor(CustomCursorType.CircleLightFixture_Cross); } }
        public static Cursor CircleLightFixture_Cross_Invalid { get { return GetCursor(CustomCursorType.CircleLightFixture_Cross_Invalid); } }

        /// <summary>
        /// Returns the cached cursor for the kind, loading it on a miss. For NewDoor_FlipX the path
        /// becomes Data\Cursors\NewDoor_FlipX.cur.
        /// </summary>
        public static Cursor GetCursor(CustomCursorType customCursorType)
        {
            if (!cursors.ContainsKey(customCursorType))
            {
                string filename = null;
                // GetType on an enum value gives the enum type, and ToString gives the member
                // name, so GetField finds the field that carries the attribute.
                Type type = customCursorType.GetType();
                FieldInfo fieldInfo = type.GetField(customCursorType.ToString());
                object[] attributes = fieldInfo.GetCustomAttributes(typeof(FileAttribute), false);
                for (int i = 0; i < attributes.Length; ++i)
                {
                    FileAttribute fileAttribute = (FileAttribute)attributes[i];
                    filename = @"Data\Cursors\" + fileAttribute.Filename;
                    break;
                }

                // A member without an attribute caches Cursors.Default. A member whose file fails
                // to load caches null, and because ContainsKey is then true, the load is not
                // retried on later calls.
                cursors[customCursorType] = filename != null ? LoadCursor(filename) : Cursors.Default;
            }

            return cursors[customCursorType];
        }

        /// <summary>
        /// Wraps a non-zero handle in a WinForms Cursor; a zero handle, for example from a missing
        /// or unreadable file, gives null instead of an exception.
        /// </summary>
        private static Cursor LoadCursor(string filename)
        {
            IntPtr ptr;
            try
            {
                ptr = LoadCursorFromFile(filename);
            }
            catch (EntryPointNotFoundException)
            {
                // No Win32 cursor loader on this platform (Mono): WinForms reads the file itself.
                return System.IO.File.Exists(filename) ? new Cursor(filename) : null;
            }
            if (ptr != IntPtr.Zero)
            {
                return new Cursor(ptr);
            }
            return null;
        }
    }
}

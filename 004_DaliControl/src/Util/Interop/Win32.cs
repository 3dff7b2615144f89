/*
 * The user32 calls the planning view makes to paint by itself: the pending update rectangle of a
 * window, and BeginPaint/EndPaint around WM_PAINT. On Windows they go to user32. Mono has no user32
 * and runs its own windowing layer (XplatUI); there the same three calls go to that layer's paint
 * start and end and to the window's invalid area, reached by reflection since they are internal.
 * Paint start hands out a graphics for the pending area and clears it, as BeginPaint does.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DaliControl.Util.Interop
{
    /// <summary>
    /// Each public method chooses its path from isMono, which is set once when the class loads; off
    /// Mono, the arguments go straight to user32. On Mono, BeginPaint stores the PaintEventArgs it
    /// gets for each window handle, and EndPaint takes it back. So the two calls must be paired on
    /// the same handle, and the hdc handed out by BeginPaint must be the one passed to EndPaint.
    /// The reflection lookups run on every call.
    /// </summary>
    public static class Win32
    {
        public const int WM_PAINT = 0x000F;
        public const int WM_ERASEBKGND = 0x0014;

        /// <summary>
        /// Same field order as the Win32 RECT, so it can be passed to user32. Right and Bottom are
        /// exclusive edges, as in Rectangle, so both conversions are exact.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public static implicit operator Rectangle(RECT rect)
            {
                return Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
            }

            public static implicit operator RECT(Rectangle rect)
            {
                return new RECT { Left = rect.Left, Top = rect.Top, Right = rect.Right, Bottom = rect.Bottom };
            }
        }

        /// <summary>
        /// Follows the Win32 PAINTSTRUCT layout, with the bools marshalled as 4-byte BOOL and 32
        /// reserved bytes. On Mono only hdc and rcPaint are filled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PAINTSTRUCT
        {
            public IntPtr hdc;
            public bool fErase;
            public RECT rcPaint;
            public bool fRestore;
            public bool fIncUpdate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] rgbReserved;
        }

        [DllImport("user32.dll", EntryPoint = "GetUpdateRect")]
        private static extern bool NativeGetUpdateRect(IntPtr hWnd, out RECT rect, bool erase);

        [DllImport("user32.dll", EntryPoint = "BeginPaint")]
        private static extern IntPtr NativeBeginPaint(IntPtr hWnd, out PAINTSTRUCT paintStruct);

        [DllImport("user32.dll", EntryPoint = "EndPaint")]
        private static extern bool NativeEndPaint(IntPtr hWnd, ref PAINTSTRUCT paintStruct);

        /// <summary>
        /// Only the Mono runtime defines a type named Mono.Runtime; elsewhere the lookup gives
        /// null.
        /// </summary>
        private static readonly bool isMono = Type.GetType("Mono.Runtime") != null;
        private static readonly Assembly windowsForms = typeof(Control).Assembly;
        /// <summary>
        /// These internal types exist only in Mono's Windows Forms. Elsewhere they are null and are
        /// never touched, because each Mono path is guarded by isMono.
        /// </summary>
        private static readonly Type xplatUI = windowsForms.GetType("System.Windows.Forms.XplatUI");
        private static readonly Type hwndType = windowsForms.GetType("System.Windows.Forms.Hwnd");
        /// <summary>
        /// Holds one pending paint per window handle. A second BeginPaint on the same handle before
        /// EndPaint replaces the stored one.
        /// </summary>
        private static readonly Dictionary<IntPtr, PaintEventArgs> paints = new Dictionary<IntPtr, PaintEventArgs>();

        public static bool GetUpdateRect(IntPtr hWnd, out RECT rect, bool erase)
        {
            if (!isMono)
            {
                return NativeGetUpdateRect(hWnd, out rect, erase);
            }
            object hwnd = hwndType.GetMethod("ObjectFromHandle", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(null, new object[] { hWnd });
            // An unknown handle gives an empty rectangle. The erase argument is not used on this
            // path.
            Rectangle invalid = hwnd == null ? Rectangle.Empty
                : (Rectangle)hwndType.GetProperty("Invalid", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(hwnd, null);
            rect = invalid;
            // As with GetUpdateRect, true means there is an area to paint.
            return !invalid.IsEmpty;
        }

        public static IntPtr BeginPaint(IntPtr hWnd, out PAINTSTRUCT paintStruct)
        {
            if (!isMono)
            {
                return NativeBeginPaint(hWnd, out paintStruct);
            }
            object[] args = { Message.Create(hWnd, WM_PAINT, IntPtr.Zero, IntPtr.Zero), hWnd, true };
            PaintEventArgs paint = (PaintEventArgs)xplatUI.GetMethod("PaintEventStart", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(null, args);
            paints[hWnd] = paint;
            paintStruct = new PAINTSTRUCT();
            paintStruct.rcPaint = paint.ClipRectangle;
            // GetHdc locks the Graphics until ReleaseHdc is called in EndPaint. fErase and the
            // other fields stay at their defaults.
            paintStruct.hdc = paint.Graphics.GetHdc();
            return paintStruct.hdc;
        }

        public static bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT paintStruct)
        {
            if (!isMono)
            {
                return NativeEndPaint(hWnd, ref paintStruct);
            }
            PaintEventArgs paint;
            // Calling EndPaint without a matching BeginPaint on this handle does nothing and
            // returns false.
            if (!paints.TryGetValue(hWnd, out paint))
            {
                return false;
            }
            paints.Remove(hWnd);
            // The device context is released before PaintEventEnd, because the Graphics cannot be
            // used while its hdc is held.
            paint.Graphics.ReleaseHdc(paintStruct.hdc);
            xplatUI.GetMethod("PaintEventEnd", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(null, new object[] { Message.Create(hWnd, WM_PAINT, IntPtr.Zero, IntPtr.Zero), hWnd, true, paint });
            return true;
        }
    }
}

/*
 * The user32 calls the list controls need. Where user32 is missing (Mono), the scroll range of a
 * ListView is worked out from its items instead.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Common
{
	public static class Windows
	{
		[StructLayout(LayoutKind.Sequential)]
		public struct ScrollInfo
		{
			public uint cbSize;
			public uint fMask;
			public int nMin;
			public int nMax;
			public uint nPage;
			public int nPos;
			public int nTrackPos;
		}

		private const int SB_HORZ = 0;
		private const int SB_VERT = 1;
		private const uint SIF_ALL = 0x17;

		[DllImport("user32.dll")]
		private static extern bool GetScrollInfo(IntPtr hwnd, int bar, ref ScrollInfo info);

		/// <summary>
		/// Scroll state of the vertical bar, or of the horizontal one when horizontal is true.
		/// </summary>
		public static ScrollInfo GetScrollInfo(Control control, bool horizontal)
		{
			ScrollInfo si = new ScrollInfo();
			si.cbSize = (uint)Marshal.SizeOf(si);
			si.fMask = SIF_ALL;
			try
			{
				GetScrollInfo(control.Handle, horizontal ? SB_HORZ : SB_VERT, ref si);
			}
			catch (Exception)
			{
				ListView listView = control as ListView;
				if (listView != null && !horizontal && listView.Items.Count > 0)
				{
					int rowHeight = Math.Max(1, listView.GetItemRect(0).Height);
					si.nMax = listView.Items.Count - 1;
					si.nPage = (uint)Math.Max(1, listView.ClientSize.Height / rowHeight);
					si.nPos = listView.TopItem != null ? listView.TopItem.Index : 0;
				}
			}
			return si;
		}
	}
}

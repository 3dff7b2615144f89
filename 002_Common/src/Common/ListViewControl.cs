/*
 * Double-buffered ListView that reports whether its scroll position has reached the end of the
 * range.
 */
using System.Windows.Forms;
using Common;

namespace Common
{
	public class ListViewControl : System.Windows.Forms.ListView
	{
		
		public ListViewControl()
		{
			this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer
				| System.Windows.Forms.ControlStyles.ResizeRedraw
				| System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
		}


		public bool IsEndShown()
		{
			bool endShown = false;
			bool res = false;

			Common.Windows.ScrollInfo si = Common.Windows.GetScrollInfo(this, endShown);
			
			// At the end nPos + nPage is about nMax, so a result above -3 counts as shown.
			int value = (int)(si.nPos + si.nPage - si.nMax);

			res = (value > -3);

			return res;
		}


		
	}
}

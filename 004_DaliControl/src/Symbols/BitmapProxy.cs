/*
 * Loads a layer's bitmap file on first access and keeps it. A missing file is logged once and
 * remembered, so later reads return null without checking the disk again.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Log;

namespace DaliControl.Symbols
{
    internal class BitmapProxy
    {
        private Bitmap bitmap;

        private string filename;

        private bool notFound;

        public BitmapProxy(string filename)
        {
            this.filename = filename;
        }

        public Bitmap Bitmap
        {
            get
            {
                if (bitmap == null && !notFound)
                {
                    if (!File.Exists(filename))
                    {
                        Logger.SLogByLine(TraceLevel.Verbose, "BitmapProxy: File not found: " + filename);
                        notFound = true;
                        return null;
                    }
                    bitmap = new Bitmap(filename);
                }
                return bitmap;
            }
        }

        public string Filename
        {
            get { return filename; }
        }
    }
}

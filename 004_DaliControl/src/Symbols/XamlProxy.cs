/*
 * Loads a XAML file into a FrameworkElement on first access and keeps it for later reads. A
 * missing file is logged once and remembered, so later reads return null without checking the disk
 * again.
 */
namespace DaliControl.Symbols
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    using System;
    using System.Diagnostics;
    using System.IO;

    using Log;

    using DaliControl.Core;

    internal class XamlProxy
    {
        private FrameworkElement xaml;

        private string filename;

        private bool notFound;

        public XamlProxy(string filename)
        {
            this.filename = filename;
        }

        public FrameworkElement Xaml
        {
            get
            {
                // A load that failed with one of the caught exceptions, or whose root is not a
                // FrameworkElement, leaves xaml null without setting notFound, so the next read
                // tries again. Other exceptions from XamlReader propagate to the caller.
                if (xaml == null && !notFound)
                {
                    if (!File.Exists(filename))
                    {
                        Logger.SLogByLine(TraceLevel.Verbose, @"DaliControl\Symbols\XamlProxy.cs", 41, "", "XamlProxy: File not found: " + filename);
                        notFound = true;
                        return null;
                    }
                    try
                    {
                        // FileShare.Read lets other readers open the file while it is being
                        // parsed.
                        using (var fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            xaml = XamlReader.Load(fileStream) as FrameworkElement;
                        }
                    }
                    catch (UnauthorizedAccessException uae)
                    {
                        Logger.SLogByLine(TraceLevel.Error, @"DaliControl\Symbols\XamlProxy.cs", 58, this.GetType().Name, uae, uae.Message);
                    }
                    catch (OutOfMemoryException ome)
                    {
                        Logger.SLogByLine(TraceLevel.Error, @"DaliControl\Symbols\XamlProxy.cs", 62, this.GetType().Name, ome, ome.Message);
                    }
                    catch (FileNotFoundException fnfe)
                    {
                        Logger.SLogByLine(TraceLevel.Error, @"DaliControl\Symbols\XamlProxy.cs", 66, this.GetType().Name, fnfe, fnfe.Message);
                    }
                }
                return xaml;
            }
        }

        public string Filename
        {
            get
            {
                return filename;
            }
        }

    }
}

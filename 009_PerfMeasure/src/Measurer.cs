/*
 * Records timed checkpoints into a tree and writes that tree as an indented text report. One
 * shared instance keeps a stopwatch running from creation. Measure adds a leaf under the current
 * section, Begin adds a node and makes it the current section, and End moves back to that
 * section's parent, so Begin and End calls nest like brackets. Each node stores the stopwatch
 * ticks elapsed since the previous checkpoint, and the report sums each node's ticks with those of
 * all its descendants. Every recording and output call does nothing while Enabled is false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Globalization;

namespace PerfMeasure
{
    /// <summary>
    /// class that makes it very easy to make performance measurements within C# code
    /// can write everything to a file, which makes it possible to capture all
    /// the debugging information in a text file
    /// it's a singleton, so you can put a call to its 'instance' and measure points
    /// any place you like, and ordering and nesting is saved
    /// </summary>
    public sealed class Measurer
    {
        #region class PerformanceNode

        private sealed class PerformanceNode
        {
            private DateTime timeStamp;
            /// <summary>
            /// Holds stopwatch ticks elapsed since the previous checkpoint; conversion to
            /// milliseconds happens only when the report is written.
            /// </summary>
            private long ticks;
            private string label;
            private PerformanceNode parent;
            private List<PerformanceNode> children = new List<PerformanceNode>();

            public PerformanceNode(PerformanceNode parent, long ticks, string label)
            {
                this.timeStamp = DateTime.Now;
                this.ticks = ticks;
                this.label = label;
                this.parent = parent;
            }

            public void AddChild(PerformanceNode child)
            {
                children.Add(child);
            }

            /// <summary>
            /// Adds the node's own ticks to the totals of all its descendants, found by recursion.
            /// For example, if a section's own value is 50 and it has children of 250 and 30, its
            /// total is 330.
            /// </summary>
            public long GetTotalTicks()
            {
                long totalCount = 0;

                foreach (var child in children)
                    totalCount += child.GetTotalTicks();

                return ticks + totalCount;
            }

            public DateTime TimeStamp
            {
                get
                {
                    return timeStamp;
                }
            }

            public long LocalTicks
            {
                get
                {
                    return ticks;
                }
            }

            public string Label
            {
                get
                {
                    return label;
                }
            }

            public PerformanceNode Parent
            {
                get
                {
                    return parent;
                }
            }

            public int Count
            {
                get
                {
                    return children.Count;
                }
            }

            public PerformanceNode this[int index]
            {
                get
                {
                    return children[index];
                }
            }
        };

        #endregion class PerformanceNode

        private PerformanceNode root;
        private PerformanceNode currentParent;
        private static Measurer instance;
        /// <summary>
        /// Holds the stopwatch tick count of the last checkpoint. It is shared across all sections,
        /// so each new node's interval starts at the previous checkpoint wherever that checkpoint
        /// sits in the tree.
        /// </summary>
        private long lastMeasuredTicks;
        private Stopwatch stopwatch;
        private bool enabled;

        private Measurer()
        {
            stopwatch = new Stopwatch();

            // Starting from a cleared state means the stopwatch is already running and the root is
            // the current section when the first call arrives.
            Clear();
        }

        /// <summary>
        /// Clear rebuilds the tree, restarts timing from zero and returns to the root, but leaves
        /// Enabled unchanged.
        /// </summary>
        public void Clear()
        {
            root = new PerformanceNode(null, 0, "Root");
            currentParent = root;

            lastMeasuredTicks = 0;

            stopwatch.Reset();
            stopwatch.Start();
        }

        public void Measure(string label)
        {
            if (!enabled)
                return;

            long currentTicks = stopwatch.ElapsedTicks;

            currentParent.AddChild(new PerformanceNode(
                currentParent,
                currentTicks - lastMeasuredTicks,
                label));

            lastMeasuredTicks = currentTicks;
        }

        public void Begin(string label)
        {
            if (!enabled)
                return;

            long currentTicks = stopwatch.ElapsedTicks;

            var nextNode = new PerformanceNode(
                currentParent,
                currentTicks - lastMeasuredTicks,
                label);

            currentParent.AddChild(nextNode);

            lastMeasuredTicks = currentTicks;

            // Later Measure and Begin calls become children of this node until End is called.
            currentParent = nextNode;
        }

        public void End()
        {
            if (!enabled)
                return;

            // Each End must match an earlier Begin; an End at the root leaves the current parent
            // null, and the next Measure or Begin then fails.
            currentParent = currentParent.Parent;
        }

        public void OutputToFile(string filename)
        {
            OutputToFile(filename, false);
        }

        public void OutputToFile(string filename, bool append)
        {
            if (!enabled)
                return;

            using (FileStream file = new FileStream(filename, FileMode.OpenOrCreate))
            {
                // OpenOrCreate keeps any existing content, so without append the file is cut to
                // zero length to avoid leaving old bytes after the new report.
                if (append)
                    file.Seek(0, SeekOrigin.End);
                else
                    file.SetLength(0);

                OutputToStream(file);
            }
        }

        public void OutputToStream(Stream stream)
        {
            if (!enabled)
                return;

            // Disposing the writer flushes the text and also closes the stream it was given, so
            // that stream cannot be written to afterwards.
            using (StreamWriter streamWriter = new StreamWriter(stream))
            {
                OutputNodeToStreamWriter(root, streamWriter, "");
            }
        }

        private void OutputNodeToStreamWriter(PerformanceNode node, StreamWriter streamWriter, string indent)
        {
            // Converts ticks to milliseconds using the stopwatch frequency. For example, with a
            // frequency of 10,000,000 ticks per second, a total of 25,000 ticks prints as 2.5.
            streamWriter.WriteLine(string.Format(
                "{3}   {0}{1} {2}",
                indent,
                (node.GetTotalTicks() * 1000.0 / Stopwatch.Frequency).ToString(NumberFormatInfo.InvariantInfo),
                node.Label,
                node.TimeStamp.ToString("yyyy:MM:dd HH:mm:ss.fffff", CultureInfo.InvariantCulture)));

            // Each level of depth adds one tab, so children appear under their section.
            for (int i = 0; i < node.Count; ++i)
                OutputNodeToStreamWriter(node[i], streamWriter, indent + "\t");
        }

        /// <summary>
        /// singleton
        /// </summary>
        public static Measurer Instance
        {
            get
            {
                // Created on first access. The constructor is private, so this is the only way to
                // get an instance.
                if (instance == null)
                    instance = new Measurer();
                return instance;
            }
        }

        /// <summary>
        /// be sure to enable this in order to catch all the performance tags
        /// </summary>
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }
    };
};

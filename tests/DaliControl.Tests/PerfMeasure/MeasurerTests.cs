/*
 * Drives the shared Measurer.Instance. It times a "load" section with a "parse" measurement nested
 * inside it and a "draw" measurement after it. It turns Enabled off around one Measure to show
 * that call leaves no line. The report is then written to a file and each line is parsed for
 * timestamp, tab indent, milliseconds and name. The checks are: depth from the tab count, a
 * parent's time at least its child's, and Root equal to the sum of its two children.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using PerfMeasure;
using Xunit;

namespace DaliControl.Tests.PerfMeasure
{
    // L6: nested Begin/Measure/End give an indented report whose section totals hold their
    // children; calls while disabled leave no entry.
    public class MeasurerTests
    {
        [Fact]
        public void NestedReport()
        {
            string path = Path.Combine(Path.GetTempPath(), "DaliControlTests", "perf-" + Guid.NewGuid() + ".txt");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Measurer m = Measurer.Instance;
            m.Enabled = true;
            // The instance is shared, so Clear drops entries left by any earlier use before this
            // report is built.
            m.Clear();
            m.Begin("load");
            // Sleeping 20 ms while only 15 ms is required leaves room for timer granularity.
            System.Threading.Thread.Sleep(20);
            m.Measure("parse");
            m.Enabled = false;
            m.Measure("hidden");
            m.Enabled = true;
            m.End();
            m.Measure("draw");
            m.OutputToFile(path);
            // Disabled again so the singleton stops measuring after this test.
            m.Enabled = false;

            string[] lines = File.ReadAllLines(path);
            Assert.Equal(4, lines.Length);
            // Group 1 is the tab indent that gives the depth; group 2 allows exponent notation
            // such as 1.5E-05; group 3 is the name.
            var line = new Regex(@"^\d{4}:\d\d:\d\d \d\d:\d\d:\d\d\.\d{5}   (\t*)([\d.E-]+) (\w+)$");
            var parsed = Array.ConvertAll(lines, l => line.Match(l));
            Assert.All(parsed, p => Assert.True(p.Success));
            Assert.Equal(new[] { "Root", "load", "parse", "draw" }, Array.ConvertAll(parsed, p => p.Groups[3].Value));
            Assert.Equal(new[] { 0, 1, 2, 1 }, Array.ConvertAll(parsed, p => p.Groups[1].Value.Length));
            Func<int, double> ms = i => double.Parse(parsed[i].Groups[2].Value, CultureInfo.InvariantCulture);
            Assert.True(ms(2) >= 15);
            Assert.True(ms(1) >= ms(2));
            // Compared to 6 decimal places: Root's total is the sum of load and draw.
            Assert.Equal(ms(0), ms(1) + ms(3), 6);
        }
    }
}

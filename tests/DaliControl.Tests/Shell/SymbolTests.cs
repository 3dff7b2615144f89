using System;
using System.Drawing;
using System.IO;
using DaliControl.Symbols;
using Xunit;

namespace DaliControl.Tests.Shell
{
    /// <summary>
    /// Symbols as the plan and the trees get them (Manager.Get): layers drawn in order, the page a layer
    /// sits on, the hide condition over the target size, the grey effect, and the cache that must not
    /// answer for another parameter state or page mode.
    /// </summary>
    [Collection("CoreProject")]
    public class SymbolTests
    {
        static Manager Load()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ShellSymbols");
            Directory.CreateDirectory(dir);
            foreach (var c in new[] { Color.Red, Color.Blue, Color.Lime })
            {
                using (var b = new Bitmap(4, 4))
                using (var g = Graphics.FromImage(b))
                {
                    g.Clear(c);
                    b.Save(Path.Combine(dir, c.Name + ".png"));
                }
            }
            // Layer files are found from Data/Symbols, so they are named from there.
            string file = Path.Combine(dir, "Symbols.xml");
            File.WriteAllText(file, @"<symbols xmlns='urn:obvilin:symbols:2.1'>
  <symbol id='S'>
    <bitmap file='../../ShellSymbols/Red.png'/>
    <bitmap file='../../ShellSymbols/Lime.png' hideIf='large || Error_General'/>
    <bitmap file='../../ShellSymbols/Blue.png' page='1'/>
  </symbol>
  <symbol id='G'><bitmap file='../../ShellSymbols/Red.png' effect='Desaturate'/></symbol>
  <symbol id='U'><use ref='S'/></symbol>
</symbols>");
            return new Manager(file);
        }

        [Fact]
        public void LayersFollowPageHideConditionAndEffect()
        {
            Manager manager = Load();
            Manager.Instance = manager;
            var state = new ExtendedParameterObject();

            Bitmap small = manager.Get("S", state, PageMode.SinglePage, false, new Size(16, 16));
            Assert.Equal(new Size(16, 16), small.Size);
            Assert.Equal(Color.Lime.ToArgb(), small.GetPixel(8, 8).ToArgb());

            Bitmap large = manager.Get("S", state, PageMode.TwoPages, false, new Size(32, 32));
            Assert.Equal(new Size(64, 32), large.Size);
            Assert.Equal(Color.Red.ToArgb(), large.GetPixel(8, 8).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), large.GetPixel(40, 8).ToArgb());

            Bitmap rows = manager.Get("S", state, PageMode.SinglePage, true, new Size(16, 16));
            Assert.Equal(new Size(16, 48), rows.Size);

            Color grey = manager.Get("G", state, PageMode.SinglePage, false, new Size(16, 16)).GetPixel(8, 8);
            Assert.True(grey.R == grey.G && grey.G == grey.B && grey.R > 0);

            Assert.Equal(Color.Lime.ToArgb(), manager.Get("U", state, PageMode.SinglePage, false, new Size(16, 16)).GetPixel(8, 8).ToArgb());
            Assert.Equal(new Size(16, 16), manager.Get("unknown", state, PageMode.SinglePage, false, new Size(16, 16)).Size);
        }

        [Fact]
        public void CacheKeepsTheStateItWasAskedFor()
        {
            Manager manager = Load();
            var state = new ExtendedParameterObject();
            Bitmap before = manager.Get("S", state, PageMode.SinglePage, false, new Size(16, 16));
            Assert.Same(before, manager.Get("S", state, PageMode.SinglePage, false, new Size(16, 16)));

            // The caller's object changes after the bitmap was stored: the next call must render anew.
            state.Error_General = true;
            Bitmap after = manager.Get("S", state, PageMode.SinglePage, false, new Size(16, 16));
            Assert.Equal(Color.Red.ToArgb(), after.GetPixel(8, 8).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), manager.Get("S", new ExtendedParameterObject(), PageMode.SinglePage, false, new Size(16, 16)).GetPixel(8, 8).ToArgb());
        }
    }
}

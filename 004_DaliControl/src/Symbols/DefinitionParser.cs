/*
 * Reads a symbol definition XML file, validated against three schema versions, and turns each
 * symbol element into a Definition registered with a Manager. Child elements become bitmap, use or
 * xaml layers, each given page, effect and hideIf from shared attributes, or they become text-draw
 * styles. Relative file names resolve against the Symbols directory. The use-layer check runs only
 * once every symbol is added, so a reference may point to a symbol defined later in the file.
 */
namespace DaliControl.Symbols {
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Runtime.CompilerServices;
	using System.Xml;
	using DaliControl.Core.Util.Xml;
	using DaliControl.Core.Util;
	using System.IO;
	using System.Globalization;
	using System.Drawing;

	static class DefinitionParser {
		static EnumConverter layerEffectConverter = new EnumConverter(typeof(LayerEffect));
		static BooleanConverter boolConverter = new BooleanConverter();

		public static void Parse(string filename, Manager manager) {
            XmlDocument doc = XmlDocumentReaderAndValidator.ReadAndValidate(filename,
                SearchPath.Resolve(@"Schemas\SymbolDefinition.xsd"),
                SearchPath.Resolve(@"Schemas\SymbolDefinition-2.0.xsd"),
                SearchPath.Resolve(@"Schemas\SymbolDefinition-2.1.xsd"));

            // Bitmap and XAML file attributes are taken relative to this directory, not to the
            // definition file's own location.
            string baseDirectory = SearchPath.Resolve("Symbols");
			ParseCore(baseDirectory, doc, manager);
		}

		static void ParseCore(string baseDirectory, XmlDocument doc, Manager manager) {
			// GetElementsByTagName finds symbol elements at any depth; an id that repeats replaces
			// the earlier definition because Manager.Add stores by id.
			foreach (XmlElement symbolElem in doc.DocumentElement.GetElementsByTagName("symbol")) {
				string id = symbolElem.GetAttribute("id");
				bool preRender = symbolElem.HasAttribute("prerender") ? ParseBool(symbolElem.GetAttribute("prerender")) : false;
				Definition def = new Definition(id);
				def.PreRender = preRender;
               
				// Only direct children count as layers; text and comment nodes fail the element
				// test and are skipped.
				foreach (XmlNode node in symbolElem.ChildNodes) {
					if (node is XmlElement) {
						XmlElement layerElem = node as XmlElement;
						BaseLayer layer = null;
                        TextDrawParam tdparam = null;

						// Each element yields at most one layer or one text style; any other
						// element name leaves both null and is ignored.
						switch (layerElem.Name) {
							case "bitmap":
								// A bitmap element without a file attribute gives a null proxy,
								// which is passed to the layer as is.
								BitmapProxy bmp = ParseBitmap(baseDirectory, layerElem);
								bool highQuality = layerElem.HasAttribute("highQuality") ? ParseBool(layerElem.GetAttribute("highQuality")) : false;
								layer = new BitmapLayer(bmp, highQuality);
								break;

							case "use":
								layer = new UseLayer(layerElem.GetAttribute("ref"));
								break;

							case "xaml":
								// Without WPF (Mono) the layer is left out and the symbol keeps its
								// other layers.
								try {
									layer = ParseXamlLayer(baseDirectory, layerElem);
								}
								catch (TypeLoadException ex) {
									Log.Logger.SLogByLine(TraceLevel.Error, ex, "xaml layer {0} left out", layerElem.GetAttribute("file"));
								}
								break;
                            
                            case "textdrawstyle":
                                tdparam = new TextDrawParam(layerElem.GetAttribute("expression"), ParseFontStyle(layerElem.GetAttribute("style")), ParseColor(layerElem.GetAttribute("color")));
								break;
						}

						if (layer != null) {
							// Absent attributes read as empty strings, so page defaults to 0,
							// effect to None and hideIf to an empty condition; a non-numeric page
							// throws FormatException.
							layer.Page = layerElem.GetAttribute("page").Length > 0 ? int.Parse(layerElem.GetAttribute("page"), NumberFormatInfo.InvariantInfo) : 0;
							layer.Effect = ParseEffect(layerElem.GetAttribute("effect"));
                            layer.HideCondition = layerElem.GetAttribute("hideIf").Length > 0 ? layerElem.GetAttribute("hideIf") : string.Empty;
							def.Add(layer);
						}
                        if (tdparam != null)
                        {
                            def.Add(tdparam);
                        }
					}
				}
				manager.Add(def);
			}
			// Runs after the loop so every reference can be looked up; when it throws
			// DefinitionError, the symbols already added stay in the manager.
			manager.CheckIfUseLayersAreCycleFree();
		}

        /// <summary>
        /// Kept out of ParseCore: XamlLayer holds WPF types, which Mono does not have, and a method
        /// that names such a type fails as a whole. Only a file with a xaml layer comes here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static BaseLayer ParseXamlLayer(string baseDirectory, XmlElement layerElem)
        {
            string filename = baseDirectory + Path.DirectorySeparatorChar + layerElem.GetAttribute("file");
            XamlLayer xamlLayer = new XamlLayer(filename);
            ParseXamlLayerDetails(layerElem, xamlLayer);
            return xamlLayer;
        }

        /// <summary>
        /// Reads the optional fix attribute as four space-separated invariant-culture numbers in
        /// the order sx sy dx dy, e.g. 2 2 0.5 -1 gives Sx 2, Sy 2, Cx 0.5, Cy -1. Any other count,
        /// including one produced by doubled spaces, is logged and leaves the identity values.
        /// </summary>
        static void ParseXamlLayerDetails(XmlElement layerElem, XamlLayer xamlLayer)
        {
            // prepare fix values
            double dx = 0;
            double dy = 0;
            double sx = 1;
            double sy = 1;
            if (layerElem.HasAttribute("fix"))
            {
                // read dx,dy,sx,sy
                var fixString = layerElem.GetAttribute("fix");
                var debugString = fixString.Split(' ');
                if (fixString.Length > 0)
                {
                    if (debugString.Length == 4)
                    {
                        sx = double.Parse(debugString[0], System.Globalization.NumberFormatInfo.InvariantInfo);
                        sy = double.Parse(debugString[1], System.Globalization.NumberFormatInfo.InvariantInfo);
                        dx = double.Parse(debugString[2], System.Globalization.NumberFormatInfo.InvariantInfo);
                        dy = double.Parse(debugString[3], System.Globalization.NumberFormatInfo.InvariantInfo);
                    }
                    else
                    {
                        Log.Logger.SLog(TraceLevel.Verbose, "Malformed value of <xaml fix=\"\"/> attribute");
                    }

                }
                
            }
     

            // visibility conditions
            xamlLayer.Fix = new XamlLayer.FixTransform { Cx = dx, Cy = dy, Sx = sx, Sy = sy };
            // GetElementsByTagName also finds visibility and blend elements nested deeper below
            // this layer, not only its direct children.
            foreach (XmlElement visibilityElem in layerElem.GetElementsByTagName("visibility"))
            {
                string elementName = visibilityElem.GetAttribute("elementName");
                string expr = visibilityElem.GetAttribute("expression");
                xamlLayer.AddXamlElementVisibilityCondition(elementName, expr);
            }

            // blend expressions
            foreach (XmlElement blendElem in layerElem.GetElementsByTagName("blend"))
            {
                string elementName = blendElem.GetAttribute("elementName");
                string expr = blendElem.GetAttribute("expression");
                xamlLayer.AddXamlElementBlendExpression(elementName, expr);
            }
        }

		/// <summary>
		/// An empty attribute means no effect; any other text must name a LayerEffect member or the
		/// converter throws.
		/// </summary>
		static LayerEffect ParseEffect(string s) {
			if (s == string.Empty) return LayerEffect.None;
			return (LayerEffect)layerEffectConverter.ConvertFromString(s);
		}

		static BitmapProxy ParseBitmap(string baseDirectory, XmlElement bitmapElem) {
			string file = bitmapElem.GetAttribute("file");
			if (file.Length == 0) return null;
			return new BitmapProxy(baseDirectory + Path.DirectorySeparatorChar + file);
		}

		static bool ParseBool(string s) {
			if (s == string.Empty) return false;
			return (bool)boolConverter.ConvertFromString(s);
		}

		/// <summary>
		/// Splits on any whitespace and needs at least three parts; fewer give black and extra
		/// parts are ignored, e.g. 255 128 0 yields red 255, green 128, blue 0 at full alpha.
		/// </summary>
		static Color ParseColor(string s) {
			string[] components = s.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (components.Length < 3) return Color.Black;
			int r = ParseColorComponent(components[0]);
			int g = ParseColorComponent(components[1]);
			int b = ParseColorComponent(components[2]);
			return Color.FromArgb(r, g, b);
		}

		/// <summary>
		/// Unparseable text is logged and counts as 0, and values are clamped into 0 to 255, so 300
		/// gives 255 and -5 gives 0.
		/// </summary>
		static int ParseColorComponent(string s) {
			int ret = 0;
			try {
				ret = int.Parse(s);
			}
			catch (Exception ex) {
				Log.Logger.SLog(TraceLevel.Verbose, ex, ex.Message);
			}
			ret = Math.Max(0, Math.Min(255, ret));
			return ret;
		}

		/// <summary>
		/// Adds each style whose lower-case name appears in the text, e.g. bold underline gives
		/// Bold and Underline; matching is case-sensitive, so Bold with a capital adds nothing.
		/// </summary>
		static FontStyle ParseFontStyle(string s) {
			FontStyle ret = FontStyle.Regular;
				AddFontStyle(ref ret, s, FontStyle.Bold);
				AddFontStyle(ref ret, s, FontStyle.Italic);
				AddFontStyle(ref ret, s, FontStyle.Strikeout);
				AddFontStyle(ref ret, s, FontStyle.Underline);
				return ret;
		}

		static void AddFontStyle(ref FontStyle fs, string s, FontStyle simpleStyle) {
			if (s.IndexOf(simpleStyle.ToString().ToLower()) != -1) {
				fs = fs | simpleStyle;
			}
		}
	}
}

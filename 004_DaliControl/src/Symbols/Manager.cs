/*
 * Owns the symbol definitions loaded from one file and serves rendered bitmaps for them. Get
 * checks the cache first; otherwise it builds RenderParams, renders through Compositor and stores
 * the result. Loading runs the use-layer check, which lets a use layer point only at a symbol that
 * has no use layer itself. The static Instance gives UseLayer access to the definitions, so it
 * must be set before symbols with use layers render.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DaliControl.Core.Util;
using System.Text;

namespace DaliControl.Symbols
{
    class Manager : IEnumerable<Definition>
    {
        static Manager instance;

        /// <summary>
        /// Keyed by symbol id; adding an existing id replaces the earlier definition.
        /// </summary>
        Dictionary<string, Definition> definitions = new Dictionary<string, Definition>();

        Cache cache = new Cache(PageMode.SinglePage);

        /// <summary>
        /// Parsing happens here, so parse errors and a DefinitionError from the use-layer check
        /// surface from the constructor.
        /// </summary>
        public Manager(string filename)
        {
            DefinitionParser.Parse(SearchPath.Resolve(filename), this);
        }

        public void Add(Definition definition)
        {
            definitions[definition.Id] = definition;
        }

        public Bitmap Get(string symbolId, ExtendedParameterObject parameterObject, PageMode pageMode, bool showIndividualLayers, Size targetSize)
        {
            // The cache is consulted with symbol id, parameter object and target size; a hit
            // returns the stored bitmap without rendering. It holds single-page renderings
            // only, so another page mode or the layer rows are rendered every time.
            bool cacheable = pageMode == cache.PageMode && !showIndividualLayers;
            Cache.SymbolBitmapValue cached = cacheable ? cache.Get(symbolId, parameterObject, targetSize) : null;
            if (cached != null)
                return cached.Bitmap;
            // An unknown id gives a null definition here, because the indexer returns null instead
            // of throwing.
            RenderParams renderParams = new RenderParams(parameterObject, this[symbolId], pageMode, targetSize);
            renderParams.ShowIndividualLayers = showIndividualLayers;
            Bitmap bitmap = Compositor.Render(renderParams);
            if (cacheable)
                cache.Set(symbolId, parameterObject, targetSize, bitmap);
            return bitmap;
        }

        /// <summary>
        /// We have a problem with use layers referencing other symbols with use layers. This usually ends up in a 
        /// cascading call hierarchy that breaks the program with an endless recursion. So we must check the symbol
        /// hierarchy and exclude some symbols from being startet from design time.
        /// Use layers have to be cycle free where use layers can only reference symbols with non-use-layers.
        /// When a cycle is found (check in method CheckIfUseLayersAreCycleFree()) an exception is thrown, that
        /// must be catched (it could be a DefinitionException exception) somewhere in the program.
        /// </summary>

        public void CheckIfUseLayersAreCycleFree()
        {
            // 1. collect symbols that reference other symbols via use layer (a poor mans inverse tree)
            var dictForwardTree = new Dictionary<string, List<string>>();
            // Maps each referenced id to the symbols that use it, e.g. A and C both using B gives
            // B: [A, C]; if B is missing, the error reads Symbol(s) 'A, C' reference(s) the
            // non-existing symbol 'B'.
            foreach (var symbol in this.definitions)
                foreach (BaseLayer layer in symbol.Value)
                    if (layer is UseLayer)
                    {
                        UseLayer useLayer = layer as UseLayer;
                        if (dictForwardTree.ContainsKey(useLayer.SymbolId) == false)
                            dictForwardTree[useLayer.SymbolId] = new List<string>();
                        dictForwardTree[useLayer.SymbolId].Add(symbol.Key);
                    }

            // 2. check if there are referenced symbols not mentioned in all definition
            foreach (KeyValuePair<string, List<string>> kvslist in dictForwardTree)
            {
                if (this.definitions.ContainsKey(kvslist.Key) == false)
                {
                    // throw exception, because of missing symbol definition
                    StringBuilder strBuild = new StringBuilder();
                    foreach (string invRefSymbol in kvslist.Value)
                    {
                        if (strBuild.Length > 0)
                            strBuild.Append(", ");
                        strBuild.Append(invRefSymbol);
                    }

                    throw new DefinitionError(string.Format("Symbol(s) '{0}' reference(s) the non-existing symbol '{1}'", strBuild.ToString(), kvslist.Key));
                }
                else
                {
                    // 3. check, that refernced symbols do not go for another symbol-layer
                    Definition symDef = this.definitions[kvslist.Key];
                    // Any use layer in a referenced symbol fails, so nesting deeper than one level
                    // is rejected and every cycle is caught, even A using A: A maps to [A], and A
                    // has a use layer.
                    foreach (BaseLayer layer in symDef)
                        if (layer is UseLayer)
                        {
                            throw new DefinitionError(string.Format("Symbol '{0}' has a <use> layer which references a symbol that has also a <use> layer, which is not allowed.", kvslist.Key));
                        }
                }
            }
        }

        /// <summary>
        /// Renders all symbols whe marked as 'prerender' at thier definition.
        /// </summary>
        public void DoPreRender()
        {
            // One default device state is shared by all prerendered symbols; at 16 by 16 pixels
            // their conditions see small true, scale 0.5 and ZoomFactor 1.
            ExtendedParameterObject epo = new ExtendedParameterObject(new Core.Devices.DeviceState());
            foreach (KeyValuePair<string, Definition> kvp in this.definitions)
            {
                Definition def = kvp.Value;
                if (def.PreRender)
                {
                    this.Get(kvp.Key, epo, PageMode.SinglePage, false, new Size(16, 16));
                }
            }
        }

        /// <summary>
        /// This class never assigns it; the caller sets it after construction.
        /// </summary>
        public static Manager Instance
        {
            get { return Manager.instance; }
            set { instance = value; }
        }

        /// <summary>
        /// Returns null for a null or unknown id instead of throwing.
        /// </summary>
        public Definition this[string id]
        {
            get
            {
                if (id == null || !definitions.ContainsKey(id)) return null;
                return definitions[id];
            }
        }

        #region IEnumerable<Definition> Members

        public IEnumerator<Definition> GetEnumerator()
        {
            return definitions.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return definitions.Values.GetEnumerator();
        }

        #endregion
    }
}

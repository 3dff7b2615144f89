/*
 * One drawing layer of a symbol. The parser sets the page the layer is drawn on, its effect and
 * the condition that hides it; the Compositor asks each layer for its bitmap at the target size.
 */
using System.Drawing;

namespace DaliControl.Symbols
{
    abstract class BaseLayer
    {
        int page;
        LayerEffect effect = LayerEffect.None;
        string hideCondition = string.Empty;

        public abstract Bitmap GetBitmap(RenderParams renderParams);

        public int Page
        {
            get { return page; }
            set { page = value; }
        }

        public LayerEffect Effect
        {
            get { return effect; }
            set { effect = value; }
        }

        /// <summary>
        /// Expression over the render parameters; an empty string never hides the layer.
        /// </summary>
        public string HideCondition
        {
            get { return hideCondition; }
            set { hideCondition = value; }
        }
    }
}

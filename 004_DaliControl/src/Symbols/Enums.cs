/*
 * Symbol layer effect, none or desaturate, and single or two-page layout.
 */
#pragma warning disable 1591

namespace DaliControl.Symbols {
  internal enum LayerEffect {
    None, Desaturate
  }

  internal enum PageMode {
    SinglePage, TwoPages
  }
}

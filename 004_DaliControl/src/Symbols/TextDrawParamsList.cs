/*
 * Picks a text style by testing each stored style's expression in list order; the first true one
 * sets the font style and color, and the method returns true. When none match, the ref arguments
 * stay as the caller passed them and the result is false.
 */
using System.Collections.Generic;
using System.Drawing;
using DaliControl.Core.Devices;
using DaliControl.Core.FunctionCheck;

namespace DaliControl.Symbols
{
  class TextDrawParamsList : List<TextDrawParam>  
  {
      /// <summary>
      /// Uses the DeviceState evaluation, so the size flags are false and scale is 0 here.
      /// </summary>
      public bool GetFontStyleAndColor(DeviceState devstate, ref FontStyle fontstyle, ref Color color)
      {
          foreach (TextDrawParam paramter in this)
          {
              if (ConditionParser.Evaluate(paramter.Expression, devstate))
              {
                  fontstyle = paramter.Style;
                  color = paramter.Color;
                  return true;
              }
          }

          return false;
      }

      /// <summary>
      /// Each expression is evaluated with the plain value true as its context, with no device
      /// data.
      /// </summary>
      public bool GetFontStyleAndColor(ref FontStyle fontstyle, ref Color color)
      {
          foreach (TextDrawParam paramter in this)
          {
              // evaluation of expression with the class @true
              // in order to migrate the SOLRODOR layout expression
              if (ConditionParser.Evaluate<bool>(paramter.Expression, true))
              {
                  fontstyle = paramter.Style;
                  color = paramter.Color;
                  return true;
              }
          }

          return false;
      }

      // comparation of system status color with output monitor color
      // in order to draw the text of a leave with max system status
      // with the same color such as the maximal status element.
      internal bool GetFontStyleAndColor(FunctionCheckResults functionCheckResults, ref FontStyle fontstyle, ref Color color)
      {
          // The anonymous object exposes only ErrorCode, the integer value of the check result.
          foreach (TextDrawParam paramter in this)
          {
              // comparation of colortype as int
              if (ConditionParser.Evaluate(paramter.Expression, new { ErrorCode = (int)functionCheckResults.Result }))
              {
                  fontstyle = paramter.Style;
                  color = paramter.Color;
                  return true;
              }
          }

          return false;
      }
  }
}

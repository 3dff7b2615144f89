/*
 * Polygon whose vertices can be read and added to.
 */
using System.Collections.Generic;
using GeometryLib;

namespace DaliControl.Core.Shapes
{
  public interface IPolygonalShape : IShape
  {
    IEnumerable<Vec2> GetPoints();
    int AddVertex(Vec2 position);
    /// <summary>
    /// The given line index is left out of the self-intersection test.
    /// </summary>
    bool IsSelfIntersecting(int ignoredLineIndex);
  }
}

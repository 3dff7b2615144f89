/*
 * Anything with an axis-aligned bounding rectangle; QuadTree and the plan elements rely on it.
 */
namespace GeometryLib
{
    public interface IBounded
    {
        RectangleD Bounds { get; }
    }
}

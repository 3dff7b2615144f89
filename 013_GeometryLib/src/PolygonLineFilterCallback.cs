/*
 * Decides whether the collision tests look at a pair of edges: edge lineIndexA of the first shape
 * against edge lineIndexB of the second, where -1 stands for a circle or rectangle as a whole.
 */
namespace GeometryLib
{
    public delegate bool PolygonLineFilterCallback(int lineIndexA, int lineIndexB);
}

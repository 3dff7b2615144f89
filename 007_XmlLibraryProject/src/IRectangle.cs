/*
 * Contract for types that expose a rectangle as read-write X, Y, Width and Height doubles.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public interface IRectangle
    {
        double X { get; set; }
        double Y { get; set; }
        double Width { get; set; }
        double Height { get; set; }
    }
}

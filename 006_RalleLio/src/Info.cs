/*
 * Holds MergeXmlFile, a single static switch that any code in the process can read or set.
 */
namespace RalleLio
{
    public class Info
    {
        public static bool MergeXmlFile { get; set; }
    }
}

using System.Xml;

namespace RalleLio.Devices
{
    /// <summary>
    /// Contract for an object that holds a settable XML project document.
    /// </summary>
    public interface IOramControllerProject
    {
        XmlDocument RealProject { get; set; }
    }
}

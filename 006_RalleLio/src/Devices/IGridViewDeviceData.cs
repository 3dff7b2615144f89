/*
 * Declares two device kinds and a read-only contract of identity, status, device text and error
 * values.
 */
using System.Windows.Forms;

namespace RalleLio.Devices
{
	enum eDeviceType
	{
		dtBallast, 
		dtCouplerDevice

	};
 

	interface IGridViewDeviceData
    {
        string Id { get; }
        string Name { get; }
        int Status { get; }
        string Device { get; }
        bool Error { get; }
    }
}

/*
 * Holds what a scan learns about one found adapter: port count, unit type, names, serial and
 * untyped connection data.
 */

namespace DaliCommunication.Adapter
{
	public class Adapter_BaseScan
	{
		public int ports = 0;
		public DaliUnit_Base.Unit_Type unitType;
		public string name = "";
		public string adapter = "";
		public string connectionType = "";
		public string serial = "";
		public object connectData;
		public Adapter_BaseScan()
		{
		}
	}
}

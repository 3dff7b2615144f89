/*
 * Declares an empty class with only a parameterless constructor and no state.
 */
namespace Common
{

	/// <summary>
	/// Summary-Beschreibung für ValidOperatingTime.
	/// </summary>
	public class ValidOperatingTime
	{
		public ValidOperatingTime()
		{
		}
	}
}

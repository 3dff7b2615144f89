/*
 * Exposes one static Element shared by the whole program; the constructor does nothing.
 */
using Common;

namespace DaliCommunication
{
	public partial class DaliItemDescriptionCenter
	{
		public DaliItemDescriptionCenter()
		{
		}

		public static Element daliItemDescriptionContainer = new Element();
	}
}

/*
 * Functions shared by the whole module: the ids of the elements, and the end of the module when
 * the last controller is released.
 */
using System.Threading;

namespace Common
{
	public static class CommonFunction
	{
		private static int lastId;

		public static int GenerateId()
		{
			return Interlocked.Increment(ref lastId);
		}

		/// <summary>
		/// Stops the worker of the change messages.
		/// </summary>
		public static void Terminate()
		{
			ChangeMessageCenter.StopWorker();
		}
	}
}

/*
 * Declares the value types the controller contracts pass around: hardware and product kinds,
 * progress-bar styles, and sensor events. It also defines the progress and sensor callbacks, plus
 * mutable status holders for sensors, ballasts and ports. Progress flows outward through
 * ProgressInfoDelegate, and the handler's return value carries a cancel request back.
 */
namespace RenteLor
{
	public enum Hardware
	{
		None = 0,
		/// <summary>
		/// The values are explicit and not contiguous, so there is no Hardware member for 1 or 2.
		/// </summary>
		Magic = 3,
		Professional_4_Ports = 4
	}

	public enum Product
	{
		None = 0,
		Magic = 1,
		Professional = 2
	}

	public enum SyrovioProgressBarStyle
	{
		Blocks = 0,
		Continuous = 1,
		Marquee = 2,
		Hidden = 3
	}

	public enum ProgressInfoResult
	{
		Continue = 0,
		Cancel = 1
	}

	/// <summary>
	/// Raisers pass the progress position as currentValue out of maxSteps. A handler answering
	/// Cancel is the only way a cancel request flows back to the code doing the work.
	/// </summary>
	public delegate ProgressInfoResult ProgressInfoDelegate(SyrovioProgressBarStyle style, int currentValue, int maxSteps, string currentMessage, bool bCancelPossible);

	public enum SensorEvent
	{
		ShortPress = 0,
		LongPress = 1,
		DoublePress = 2,
		Movement = 3,
		SelectButtonIsPressed = 4,
		Area = 5
	}

	public delegate void SensorEventDelegate(ISensorEventInfo info);

	/// <summary>
	/// This is the concrete payload handed to SensorEventDelegate handlers, exposed only through
	/// ISensorEventInfo.
	/// </summary>
	public class SensorInfo : ISensorEventInfo
	{
		public SensorInfo(string id, int port, int address, SensorEvent theevent)
		{
			Id = id;
			Port = port;
			Address = address;
			Event = theevent;
		}

		public string Id { get; set; }
		public int Port { get; set; }
		public int Address { get; set; }
		public SensorEvent Event { get; set; }
	}

	public enum SolrodorPortStatus
	{
		Off = 0,
		On = 1,
		ShortCircuit = 2,
		OverVoltage = 3
	}

	public class SyrovioBallastStatus : ISyrovioBallastStatus
	{
		public SyrovioBallastStatus(string id, int level, SolrodorBallastError error)
		{
			Id = id;
			Level = level;
			Error = error;
		}

		/// <summary>
		/// Error is set explicitly because the enum's zero value is Undefined, not NoError.
		/// </summary>
		public SyrovioBallastStatus()
		{
			Id = "";
			Level = 0;
			Error = SolrodorBallastError.NoError;
		}

		public string Id { get; set; }
		public int Level { get; set; }
		public SolrodorBallastError Error { get; set; }

		public override string ToString()
		{
			// For example, Id "B1", Level 50 and NoError produce "Id(B1) Level(50)
			// Error(NoError)".
			return string.Format("Id({0}) Level({1}) Error({2})", Id, Level, Error);
		}
	}

	/// <summary>
	/// Unlike the ballast status, this class has no parameterless constructor, so every instance
	/// starts with a caller-supplied id, LED state and error.
	/// </summary>
	public class SyrovioSensorStatus : ISyrovioSensorStatus
	{
		public SyrovioSensorStatus(string id, bool led, SolrodorSensorError error)
		{
			Id = id;
			LED = led;
			Error = error;
		}
		public string Id { get; set; }
		public bool LED { get; set; }
		public SolrodorSensorError Error { get; set; }
	}
}

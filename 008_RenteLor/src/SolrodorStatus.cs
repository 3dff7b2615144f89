/*
 * Declares the status and error codes used by device, project, ballast and sensor results.
 */
namespace RenteLor
{
	public enum SolrodorControllerDeviceStatus
	{
		NotConnected = 0,
		Connected = 1
	}

	public enum SolrodorProjectError
	{
		/// <summary>
		/// Zero, and so the default value, is ActionNotSelected rather than NoError.
		/// </summary>
		ActionNotSelected=0,
		CompilationError=1,
		ConfigurationError=2,
		LightSensorNotSelected=3,
		NoError=4,
		PirActionTimeMin=5,
		ReferenceBallastNotSelected=6,
		RelayNrNotSelected=7,
		SceneNotSelected=8,
		Undefined=9,
		UnspecifiedError=10,
		UploadError=11,
	}

	public enum SolrodorBallastError
	{
		/// <summary>
		/// Zero here means Undefined, so an unset ballast error is not NoError.
		/// </summary>
		Undefined = 0,
		NoError = 1,
		UnspecifiedError = 2,
		DeviceCommunication = 3,
		Missing = 4
	}

	public enum SolrodorSensorError
	{
		/// <summary>
		/// For sensors, zero is NoError.
		/// </summary>
		NoError = 0,
		UnspecifiedError = 1,
		SelectButtonIsPressed = 2,
		DeviceCommunication = 3
	}
}

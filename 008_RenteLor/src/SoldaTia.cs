/*
 * Lays out the contracts a device layer implements. A connected-devices root lists controller
 * devices. After Open, each device exposes sub-interfaces for firmware update, initialization,
 * configuration compile/load, identify and support. Long operations report through
 * ProgressInfoDelegate events, and the device's XmlDocument Project holds the configuration.
 */
using System;
using System.Xml;

namespace RenteLor
{
	public interface ISyrovioConfiguration
	{
		event ProgressInfoDelegate CompileAndLoadToDeviceProgressInfo;

		/// <summary>
		/// Problems are returned through the out array of project errors rather than thrown.
		/// </summary>
		void CompileAndLoadToDevice(out ISyrovioProjectError[] errors);
	}

	public interface ISyrovioConfigurationInitialize
	{
		void InitializeNewDevices();
		void InitializeAllDevices();

		event ProgressInfoDelegate SearchDevicesAndReadConfigurationFromDevicesProgressInfo;

		void SearchDevicesAndReadConfigurationFromDevices(XmlDocument config);
	}

	public interface ISyrovioConnectedControllerDevices : IDisposable
	{
		/// <summary>
		/// The result arrives through the out parameter; the method itself returns nothing.
		/// </summary>
		void GetConnectedControllerDevices(out ISyrovioControllerDevice[] devices);
		string LogFileDirectory {get; set;}
	}

	/// <summary>
	/// Marks the class of a device DLL whose static Instance is the entry point; the program binds it first.
	/// </summary>
	public interface ISyrovioEntryPoint : ISyrovioConnectedControllerDevices
	{
	}

	public interface ISyrovioControllerDevice : IDisposable
	{
		void Open();

		string Id { get; }

		string Name { get; }

		XmlDocument Project { get; set; }

		SolrodorControllerDeviceStatus Status { get; }

		int PortCount { get; }

		/// <summary>
		/// The line argument selects one of the device's PortCount ports.
		/// </summary>
		SolrodorPortStatus PortStatus(int line);

		ISyrovioFirmwareUpdate FirmwareUpdate { get; }
		ISyrovioConfigurationInitialize ConfigurationInitialize { get; }
		ISyrovioConfiguration Configuration { get; }
		ISyrovioIdentify Identify { get; }
		ISyrovioSupport Support { get; }
	}

	public interface ISyrovioFirmwareInfo
	{
		string FirmwareUpdateVersion { get; }
		string FirmwareUpdateName { get; }
		DateTime FirmwareUpdateDate { get; }
		Hardware Hardware { get; }
		Product Product { get; }
		int FirmwareUpdateSize { get; }
	}

	public interface ISyrovioFirmwareUpdate : IDisposable
	{
		event ProgressInfoDelegate FirmwareProgressInfo;

		void DownloadFirmware();
		/// <summary>
		/// FirmwareFileInfo describes the file loaded by ReadFirmwareFile. ReadDeviceFirmwareInfo
		/// describes what is on the device, so the two can be compared.
		/// </summary>
		void FirmwareFileInfo(out ISyrovioFirmwareInfo firmwareInfo);
		void ReadFirmwareFile(string sFilePath);
		void ReadDeviceFirmwareInfo(out ISyrovioFirmwareInfo firmwareInfo);
	}

	public interface ISyrovioIdentify
	{
		/// <summary>
		/// These return void, so results and errors can only come back through the argument's
		/// settable Level and Error.
		/// </summary>
		void ReadCurrentLevel(ISyrovioBallastStatus device);
		void SetLevel(ISyrovioBallastStatus device);

		/// <summary>
		/// Handlers receive ISensorEventInfo between StartEventReceiving and StopEventReceiving.
		/// </summary>
		event SensorEventDelegate SensorEvent;
		void StartEventReceiving();
		void StopEventReceiving();
		
		void ReadSensorLed(ISyrovioSensorStatus device);
		void SetSensorLed(ISyrovioSensorStatus device);
		void StartIdentify();
		void StopIdentify();
	}

	/// <summary>
	/// ObjectId ties each compile or load error to a project object, and HelpId links it to user
	/// help.
	/// </summary>
	public interface ISyrovioProjectError
	{
		SolrodorProjectError Error { get; }
		string ObjectId { get; }
		string HelpId { get; }
	}

	public interface ISyrovioSensorStatus
	{
		string Id { get; set; }
		bool LED { get; set; }
		SolrodorSensorError Error { get; set; }
	}

	public interface IRalleLio
	{
		void CloseForm();
		void ShowForm();
		void Cleanup();
	}

	public interface ISyrovioSupport
	{
		void OpenServiceForm();
		void CloseServiceForm();
		void OpenDeveloperForm();
		void CloseDeveloperForm();
	}

	public interface ISyrovioBallastStatus
	{
		string Id { get; set; }
		int Level { get; set; }
		SolrodorBallastError Error { get; set; }
	}

	public interface ISensorEventInfo
	{
		string Id { get; set; }
		int Port { get; set; }
		int Address { get; set; }
		SensorEvent Event { get; set; }
	}

}

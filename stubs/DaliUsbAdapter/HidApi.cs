/*
 * Stand-in for the Windows HID calls (hid.dll, setupapi.dll, kernel32.dll, user32.dll) that
 * UsbHid makes to reach the DALI Professional controller's USB adapter. The device is not rebuilt:
 * instead of the system's HID interfaces these calls list and open the simulated controllers of
 * SimulatedDevices (DaliController4.cs), and move the reports between UsbHid and them. Handles are
 * numbers of this stand-in; a SafeFileHandle made here does not own a system handle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace DaliCommunication.Adapter.USB
{
	/// <summary>
	/// The simulated HID devices that the calls below find, and the handles opened on them.
	/// </summary>
	public static class SimulatedDevices
	{
		private static readonly List<DaliController4> devices = new List<DaliController4>();
		private static readonly Dictionary<long, DaliController4> handles = new Dictionary<long, DaliController4>();
		private static long nextHandle = 0x1000;

		/// <summary>
		/// The controllers plugged in; one with the default bus unless a caller sets others.
		/// </summary>
		public static List<DaliController4> Devices
		{
			get
			{
				lock (devices)
				{
					if (devices.Count == 0)
						devices.Add(new DaliController4("DP4-000001", DaliBus.CreateDefault()));
					return devices;
				}
			}
		}

		internal static DaliController4 Find(string path)
		{
			return Devices.Find(d => d.DevicePath == path);
		}

		internal static SafeFileHandle Open(string path)
		{
			DaliController4 device = path == null ? null : Find(path);
			if (device == null)
				return new SafeFileHandle(new IntPtr(-1), false);
			lock (handles)
			{
				long id = nextHandle++;
				handles[id] = device;
				return new SafeFileHandle(new IntPtr(id), false);
			}
		}

		internal static DaliController4 Get(SafeFileHandle handle)
		{
			DaliController4 device;
			if (handle == null || handle.IsClosed || handle.IsInvalid)
				return null;
			lock (handles)
				return handles.TryGetValue(handle.DangerousGetHandle().ToInt64(), out device) ? device : null;
		}

		internal static void WriteString(IntPtr buffer, int size, string text)
		{
			byte[] bytes = Marshal.SystemDefaultCharSize == 2 ? Encoding.Unicode.GetBytes(text + "\0") : Encoding.UTF8.GetBytes(text + "\0");
			Marshal.Copy(bytes, 0, buffer, Math.Min(size, bytes.Length));
		}
	}

	public static class Hid
	{
		public static readonly Guid HidGuid = new Guid("4d1e55b2-f16f-11cf-88cb-001111000030");

		[StructLayout(LayoutKind.Sequential)]
		public struct HIDD_ATTRIBUTES
		{
			public Int32 Size;
			public Int16 VendorID;
			public Int16 ProductID;
			public Int16 VersionNumber;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct HIDP_CAPS
		{
			public Int16 Usage;
			public Int16 UsagePage;
			public Int16 InputReportByteLength;
			public Int16 OutputReportByteLength;
			public Int16 FeatureReportByteLength;
		}

		public static void HidD_GetHidGuid(ref Guid hidGuid)
		{
			hidGuid = HidGuid;
		}

		public static bool HidD_GetAttributes(SafeFileHandle handle, ref HIDD_ATTRIBUTES attributes)
		{
			DaliController4 device = SimulatedDevices.Get(handle);
			if (device == null)
				return false;
			attributes.VendorID = device.VendorId;
			attributes.ProductID = device.ProductId;
			attributes.VersionNumber = 0x0100;
			return true;
		}

		public static bool HidD_GetProductString(SafeFileHandle handle, IntPtr buffer, int size)
		{
			return GetString(handle, buffer, size, d => d.Product);
		}

		public static bool HidD_GetManufacturerString(SafeFileHandle handle, IntPtr buffer, int size)
		{
			return GetString(handle, buffer, size, d => d.Manufacturer);
		}

		public static bool HidD_GetSerialNumberString(SafeFileHandle handle, IntPtr buffer, int size)
		{
			return GetString(handle, buffer, size, d => d.Serial);
		}

		private static bool GetString(SafeFileHandle handle, IntPtr buffer, int size, Func<DaliController4, string> text)
		{
			DaliController4 device = SimulatedDevices.Get(handle);
			if (device == null)
				return false;
			SimulatedDevices.WriteString(buffer, size, text(device));
			return true;
		}

		public static bool HidD_SetNumInputBuffers(SafeFileHandle handle, int numberBuffers)
		{
			return SimulatedDevices.Get(handle) != null;
		}

		/// <summary>
		/// The "preparsed data" is the device's handle number; HidP_GetCaps reads the report
		/// lengths from it.
		/// </summary>
		public static bool HidD_GetPreparsedData(SafeFileHandle handle, ref IntPtr preparsedData)
		{
			if (SimulatedDevices.Get(handle) == null)
				return false;
			preparsedData = handle.DangerousGetHandle();
			return true;
		}

		public static int HidP_GetCaps(IntPtr preparsedData, ref HIDP_CAPS capabilities)
		{
			capabilities.InputReportByteLength = DaliController4.ReportLength;
			capabilities.OutputReportByteLength = DaliController4.ReportLength;
			return 0x00110000;
		}

		public static bool HidD_FreePreparsedData(IntPtr preparsedData)
		{
			return true;
		}
	}

	public static class FileIO
	{
		public const int FILE_SHARE_READ = 1;
		public const int FILE_SHARE_WRITE = 2;
		public const int GENERIC_READ = unchecked((int)0x80000000);
		public const int GENERIC_WRITE = 0x40000000;
		public const int OPEN_EXISTING = 3;

		public static SafeFileHandle CreateFile(string fileName, int desiredAccess, int shareMode, IntPtr securityAttributes,
			int creationDisposition, int flagsAndAttributes, int templateFile)
		{
			return SimulatedDevices.Open(fileName);
		}

		public static IntPtr CreateEvent(IntPtr securityAttributes, bool manualReset, bool initialState, string name)
		{
			return new IntPtr(1);
		}

		public static bool CloseHandle(IntPtr handle)
		{
			return true;
		}

		/// <summary>
		/// Waits for the next input report of the device and copies it into the buffer; false when
		/// the device is gone or the read was cancelled.
		/// </summary>
		public static bool ReadFile(SafeFileHandle handle, IntPtr buffer, int numberOfBytesToRead, ref int numberOfBytesRead, IntPtr overlapped)
		{
			DaliController4 device = SimulatedDevices.Get(handle);
			byte[] report = device != null ? device.ReadReport() : null;
			if (report == null)
				return false;
			numberOfBytesRead = Math.Min(numberOfBytesToRead, report.Length);
			Marshal.Copy(report, 0, buffer, numberOfBytesRead);
			return true;
		}

		public static bool WriteFile(SafeFileHandle handle, byte[] buffer, int numberOfBytesToWrite, ref int numberOfBytesWritten, IntPtr overlapped)
		{
			DaliController4 device = SimulatedDevices.Get(handle);
			if (device == null)
				return false;
			byte[] report = new byte[numberOfBytesToWrite];
			Array.Copy(buffer, report, numberOfBytesToWrite);
			device.WriteReport(report);
			numberOfBytesWritten = numberOfBytesToWrite;
			return true;
		}

		public static bool CancelIo(SafeFileHandle handle)
		{
			DaliController4 device = SimulatedDevices.Get(handle);
			if (device != null)
				device.CancelRead();
			return device != null;
		}
	}

	public static class DeviceManagementApi
	{
		public const int DBT_DEVICEARRIVAL = 0x8000;
		public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
		public const int DBT_DEVTYP_DEVICEINTERFACE = 5;
		public const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;
		public const int DIGCF_PRESENT = 2;
		public const int DIGCF_DEVICEINTERFACE = 0x10;

		[StructLayout(LayoutKind.Sequential)]
		public struct SP_DEVICE_INTERFACE_DATA
		{
			public Int32 cbSize;
			public Guid InterfaceClassGuid;
			public Int32 Flags;
			public IntPtr Reserved;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct SP_DEVICE_INTERFACE_DETAIL_DATA
		{
			public Int32 cbSize;
			public String DevicePath;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct DEV_BROADCAST_DEVICEINTERFACE
		{
			public Int32 dbcc_size;
			public Int32 dbcc_devicetype;
			public Int32 dbcc_reserved;
			public Guid dbcc_classguid;
			public Int16 dbcc_name;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public class DEV_BROADCAST_DEVICEINTERFACE_1
		{
			public Int32 dbcc_size;
			public Int32 dbcc_devicetype;
			public Int32 dbcc_reserved;
			public Guid dbcc_classguid;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
			public Char[] dbcc_name;
		}

		[StructLayout(LayoutKind.Sequential)]
		public class DEV_BROADCAST_HDR
		{
			public Int32 dbch_size;
			public Int32 dbch_devicetype;
			public Int32 dbch_reserved;
		}

		public static IntPtr SetupDiGetClassDevs(ref Guid classGuid, string enumerator, int hwndParent, int flags)
		{
			return classGuid == Hid.HidGuid ? new IntPtr(1) : IntPtr.Zero;
		}

		/// <summary>
		/// Nonzero while memberIndex names a simulated device.
		/// </summary>
		public static int SetupDiEnumDeviceInterfaces(IntPtr deviceInfoSet, int deviceInfoData, ref Guid interfaceClassGuid,
			int memberIndex, ref SP_DEVICE_INTERFACE_DATA deviceInterfaceData)
		{
			if (deviceInfoSet == IntPtr.Zero || memberIndex >= SimulatedDevices.Devices.Count)
				return 0;
			deviceInterfaceData.InterfaceClassGuid = interfaceClassGuid;
			deviceInterfaceData.Reserved = new IntPtr(memberIndex);
			return 1;
		}

		/// <summary>
		/// Without a buffer only the size is given; with one, cbSize stays and the path follows it.
		/// </summary>
		public static bool SetupDiGetDeviceInterfaceDetail(IntPtr deviceInfoSet, ref SP_DEVICE_INTERFACE_DATA deviceInterfaceData,
			IntPtr deviceInterfaceDetailData, int deviceInterfaceDetailDataSize, ref int requiredSize, IntPtr deviceInfoData)
		{
			string path = SimulatedDevices.Devices[deviceInterfaceData.Reserved.ToInt32()].DevicePath;
			requiredSize = 4 + (path.Length + 1) * 4;
			if (deviceInterfaceDetailData == IntPtr.Zero)
				return false;
			SimulatedDevices.WriteString(new IntPtr(deviceInterfaceDetailData.ToInt64() + 4), deviceInterfaceDetailDataSize - 4, path);
			return true;
		}

		public static IntPtr RegisterDeviceNotification(IntPtr recipient, IntPtr notificationFilter, int flags)
		{
			return new IntPtr(1);
		}

		public static bool UnregisterDeviceNotification(IntPtr handle)
		{
			return true;
		}
	}
}

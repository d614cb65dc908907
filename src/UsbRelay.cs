/*
 * Wraps a native USB relay library in static state shared across the app, with a command-line
 * probe used when native enumeration finds nothing. IsDevicePresent is the central check: it
 * compares a fresh enumeration with the cached DevicePresent flag, releases and rebuilds Devices
 * when they differ, and otherwise tries the external command. RefreshDeviceList walks the native
 * linked list of device records, opening each by serial and keeping the returned handle in a
 * RelayDevice. The first-device helpers act on Devices[0], and ReleaseAllDevices closes every
 * device, empties the list and calls the library's exit routine.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Runtime.Versioning;

public sealed partial class UsbRelay
{
	/// <summary>
	/// Returns the head of a native linked list of device records, or IntPtr.Zero when none are
	/// found; RefreshDeviceList follows it through NextPtr.
	/// </summary>
	[DllImport("usb_relay_device.dll", EntryPoint = "usb_relay_device_enumerate", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr Enumerate();

	/// <summary>
	/// The returned value is stored as the device handle in RelayDevice.OpenStatus; the length
	/// passed is the managed string's length.
	/// </summary>
	[DllImport("usb_relay_device.dll", EntryPoint = "usb_relay_device_open_with_serial_number", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
	public static extern int OpenWithSerialNumber([MarshalAs(UnmanagedType.LPStr)] string Serial_number, int Serial_number_length);

	[DllImport("usb_relay_device.dll", EntryPoint = "usb_relay_device_close_all_relay_channel", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
	public static extern int CloseAllChannels(int Device_handle);

	[DllImport("usb_relay_device.dll", EntryPoint = "usb_relay_device_close_one_relay_channel", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
	public static extern int CloseOneChannel(int Device_handle, int Relay_channel);

	[DllImport("usb_relay_device.dll", EntryPoint = "usb_relay_device_open_one_relay_channel", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
	public static extern int OpenOneChannel(int Device_handle, int Relay_channel);

	[DllImport("usb_relay_device.dll", EntryPoint = "usb_relay_exit", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
	public static extern int Exit();

	[DllImport("usb_relay_device.dll", EntryPoint = "usb_relay_device_get_status", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
	public static extern int GetStatus(int Device_handle, ref int Status_buf);

	public UsbRelay()
	{
	}

	static UsbRelay()
	{
		Devices = new List<UsbRelay.RelayDevice>();
		NeedsRefresh = true;
		DevicePresent = false;
		FallbackDetected = false;
	}
	public static List<UsbRelay.RelayDevice> Devices;
	/// <summary>
	/// Set on every presence change and on fallback detection; nothing in this class clears it.
	/// </summary>
	public static bool NeedsRefresh;
	public static bool DevicePresent;
	/// <summary>
	/// True when presence came from the command probe rather than native enumeration; Devices then
	/// holds one placeholder with handle 0.
	/// </summary>
	public static bool FallbackDetected;

	/// <summary>
	/// Blocks until the command exits; its output is not read.
	/// </summary>
	public static void RunCommand(string arguments)
	{
		Process process = new Process();
		process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
		process.StartInfo.FileName = AppSettings.RelayCommandFile;
		process.StartInfo.Arguments = arguments;
		process.StartInfo.UseShellExecute = false;
		process.StartInfo.CreateNoWindow = true;
		process.Start();
		process.WaitForExit();
		process.Dispose();
	}

	/// <summary>
	/// Runs the command with a fixed argument, collects standard output, and returns true if any
	/// lowercased line contains a fixed marker.
	/// </summary>
	public static bool DetectDeviceViaCommand()
	{
		Process process = new Process();
		process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
		process.StartInfo.FileName = AppSettings.RelayCommandFile;
		process.StartInfo.Arguments = StringLookup.Get(-573516600);
		process.StartInfo.UseShellExecute = false;
		process.StartInfo.CreateNoWindow = true;
		process.StartInfo.RedirectStandardOutput = true;
		process.StartInfo.RedirectStandardInput = true;
		process.Start();
		string output = string.Empty;
		while (!process.HasExited)
		{
			output += process.StandardOutput.ReadToEnd();
		}
		output += process.StandardOutput.ReadToEnd();
		process.StandardOutput.Close();
		process.Dispose();
		string[] lines = output.Split(new char[] { '\r', '\n' });
		foreach (string line in lines)
		{
            if (line.ToLower().Contains(StringLookup.Get(-573516605)))
			{
				return true;
			}
		}
		return false;
	}

	public static bool IsDevicePresent()
	{
        // After a fallback detection, native enumeration is skipped until something resets either
        // flag.
        if (FallbackDetected && DevicePresent)
        {
            return true;
        }
		bool present = UsbRelay.Enumerate() != IntPtr.Zero;
		// Example: cached false and a device now enumerates, so old handles are released and the
		// list rebuilt; cached true and the device is gone, so the list is released and left
		// empty.
		if (present != DevicePresent)
		{
			// ReleaseAllDevices calls Exit, so it runs before RefreshDeviceList enumerates again.
			UsbRelay.ReleaseAllDevices();
			if (present)
			{
				UsbRelay.RefreshDeviceList();
			}
			DevicePresent = present;
			NeedsRefresh = true;
			FallbackDetected = false;
		}
        // Reached only when native enumeration found nothing; the placeholder gives Devices[0]
        // something to point at.
        if (!DevicePresent && UsbRelay.DetectDeviceViaCommand())
        {
            Devices.Clear();
            Devices.Add(new UsbRelay.RelayDevice());
            FallbackDetected = true;
            NeedsRefresh = true;
            DevicePresent = true;
            return true;
        }
		DevicePresent = present;
		return present;
	}

	/// <summary>
	/// Returns an empty string when nothing is present; the presence check may rebuild Devices as a
	/// side effect.
	/// </summary>
	public static string GetFirstDeviceSerial()
	{
		if (UsbRelay.IsDevicePresent())
		{
			return Devices[0].GetSerialNumber();
		}
		return string.Empty;
	}

	public static int GetFirstDeviceChannelCount()
	{
		if (UsbRelay.IsDevicePresent())
		{
			return Devices[0].GetChannelCount();
		}
		return 0;
	}
	/// <summary>
	/// Releases everything including the library exit, waits 100 ms, then re-enumerates;
	/// DevicePresent and NeedsRefresh are left unchanged.
	/// </summary>
	public static void Reconnect()
	{
		UsbRelay.ReleaseAllDevices();
		Thread.Sleep(100);
		UsbRelay.RefreshDeviceList();
	}

	public static void RefreshDeviceList()
	{
		IntPtr node = UsbRelay.Enumerate();
		// When nothing enumerates, the existing list is kept as it is.
		if (node != IntPtr.Zero)
		{
			UsbRelay.Devices.Clear();
			for (;;)
			{
				UsbRelay.Usb_relay_device_info info = (UsbRelay.Usb_relay_device_info)Marshal.PtrToStructure(node, typeof(UsbRelay.Usb_relay_device_info));
				// Each node is opened as it is read, and the handle is stored whatever its value.
				UsbRelay.Devices.Add(new UsbRelay.RelayDevice(info, UsbRelay.OpenWithSerialNumber(info.serial_number, info.serial_number.Length)));
				// A null NextPtr marks the last record.
				if (info.NextPtr == IntPtr.Zero)
				{
					break;
				}
				node = info.NextPtr;
			}
		}
	}

	/// <summary>
	/// These helpers index Devices[0] with no presence check, so the list must already be
	/// non-empty.
	/// </summary>
	public static void SetFirstDeviceChannelCount(int count)
	{
		UsbRelay.Devices[0].SetChannelCount(count);
	}
	public static void OpenFirstDeviceChannel(int channel)
	{
		UsbRelay.Devices[0].OpenChannel(channel);
	}

    public static void CloseFirstDeviceChannel(int channel)
	{
		UsbRelay.Devices[0].CloseChannel(channel);
	}

    public static void ShutdownDevices()
    {
        for (int i = 0; i < UsbRelay.Devices.Count; i++)
        {
            UsbRelay.Devices[i].Close();
        }
    }

    /// <summary>
    /// Devices are closed through their handles before the list is cleared, and the library exit
    /// comes last.
    /// </summary>
    public static void ReleaseAllDevices()
	{
		UsbRelay.ShutdownDevices();
		UsbRelay.Devices.Clear();
		UsbRelay.Exit();
	}

	/// <summary>
	/// Each value equals its channel count; TWO_CHANNEL gets 2 by following 1.
	/// </summary>
	public enum Usb_relay_device_type
	{
		USB_RELAY_DEVICE_ONE_CHANNEL = 1,
		USB_RELAY_DEVICE_TWO_CHANNEL,
		USB_RELAY_DEVICE_FOUR_CHANNEL = 4,
        USB_RELAY_DEVICE_EIGHT_CHANNEL = 8
    }

	/// <summary>
	/// PtrToStructure reads the native record straight into this layout, so field order must match
	/// it; the serial is marshaled from a char pointer.
	/// </summary>
	public struct Usb_relay_device_info
	{
        [MarshalAs(UnmanagedType.LPStr)]
        public string serial_number;
        private IntPtr devicePath;
		private UsbRelay.Usb_relay_device_type deviceType;
		private IntPtr nextPtr;

		public IntPtr Device_path
		{
			get
			{
				return this.devicePath;
			}
			set
			{
				this.devicePath = value;
			}
		}
		public Usb_relay_device_type DeviceType
		{
			get
			{
				return this.deviceType;
			}
			set
			{
				this.deviceType = value;
			}
		}
		public IntPtr NextPtr
		{
			get
			{
				return this.nextPtr;
			}
			set
			{
				this.nextPtr = value;
			}
		}
	}

	public sealed partial class RelayDevice
	{

        public RelayDevice(UsbRelay.Usb_relay_device_info Device, int Device_handle)
		{
            this.info = Device;
            this.OpenStatus = Device_handle;
		}
        /// <summary>
        /// Placeholder used by fallback detection: default info, a null serial and handle 0.
        /// </summary>
        public RelayDevice()
		{
			this.info = default(UsbRelay.Usb_relay_device_info);
			this.OpenStatus = 0;
		}
		public int OpenStatus;
        private UsbRelay.Usb_relay_device_info info;
		/// <summary>
		/// Holds 16 entries, one per channel index.
		/// </summary>
		private bool[] _channels = new bool[16];
	}
}

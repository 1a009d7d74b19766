/*
 * Declares P/Invoke entry points into a native USB library. OpenUSBDevice takes a vendor and
 * product ID and returns a handle. ReadUSB, WriteUSB and the length queries use that handle, and
 * CloseUSBDevice releases it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UsbNative
{
	internal class UsbDeviceApi
	{
		[DllImport("RDingUSB.dll")]
		public static extern IntPtr OpenUSBDevice(int vid, int pid);

		[DllImport("RDingUSB.dll")]
		public static extern IntPtr CloseUSBDevice(IntPtr handle);

		[DllImport("RDingUSB.dll")]
		public static extern bool ReadUSB(IntPtr handle, byte[] buffer, uint length, ref ulong read);

		[DllImport("RDingUSB.dll")]
		public static extern bool WriteUSB(IntPtr handle, byte[] buffer, uint length, ref ulong written);

		[DllImport("RDingUSB.dll")]
		public static extern ushort GetInputLength(IntPtr handle);

		[DllImport("RDingUSB.dll")]
		public static extern uint GetErrorMsg(ref string[] p0, uint p1);

		[DllImport("RDingUSB.dll")]
		public static extern ushort GetOutputLength(IntPtr handle);
	}
}

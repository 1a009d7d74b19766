using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UsbNative
{
	internal class UsbDeviceApi
	{
		[DllImport("RDingUSB.dll", CharSet=CharSet.None, ExactSpelling=false, PreserveSig=true)]
		public static extern IntPtr OpenUSBDevice(int p0, int p1);

		[DllImport("RDingUSB.dll", CharSet=CharSet.None, ExactSpelling=false, PreserveSig=true)]
		public static extern IntPtr CloseUSBDevice(IntPtr p0);

		[DllImport("RDingUSB.dll", CharSet=CharSet.None, ExactSpelling=false, PreserveSig=true)]
		public static extern bool ReadUSB(IntPtr p0, byte[] p1, uint p2, ref ulong p3);

		[DllImport("RDingUSB.dll", CharSet=CharSet.None, ExactSpelling=false, PreserveSig=true)]
		public static extern bool WriteUSB(IntPtr p0, byte[] p1, uint p2, ref ulong p3);

		[DllImport("RDingUSB.dll", CharSet=CharSet.None, ExactSpelling=false, PreserveSig=true)]
		public static extern ushort GetInputLength(IntPtr p0);

		[DllImport("RDingUSB.dll", CharSet=CharSet.None, ExactSpelling=false, PreserveSig=true)]
		public static extern uint GetErrorMsg(ref string[] p0, uint p1);

		[DllImport("RDingUSB.dll", CharSet=CharSet.None, ExactSpelling=false, PreserveSig=true)]
		public static extern ushort GetOutputLength(IntPtr p0);
	}
}

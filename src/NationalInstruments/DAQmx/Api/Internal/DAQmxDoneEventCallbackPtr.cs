/*
 * Cdecl native callback signature taking a task handle, an int status and a data pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.DAQmx.Api.Internal
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate int DAQmxDoneEventCallbackPtr(UIntPtr taskHandle, int status, IntPtr callbackData);
}

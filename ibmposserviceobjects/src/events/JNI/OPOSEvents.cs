/*
 * Callback signatures for device events that carry only ints and a string, so they can cross a
 * native interop boundary.
 */
using System.Runtime.InteropServices;
using ibm.pos.serviceobjects.events;


namespace ibm.pos.serviceobjects.events.JNI
{
    public delegate void DataEventJNIDelegate(int data);
    public delegate void DirectIOEventJNIDelegate(int eventNumber, int data, string blob);
    /// <summary>
    /// errorResponse is passed by ref so that a value the handler writes flows back to the caller.
    /// </summary>
    public delegate void ErrorEventJNIDelegate(int errorCode, int errorCodeExtended, int errorLocus, ref int errorResponse);
    public delegate void OutputCompleteEventJNIDelegate(int outputID);
    public delegate void StatusUpdateEventJNIDelegate([MarshalAs(UnmanagedType.I4)]int status);
}

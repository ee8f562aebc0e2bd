/*
 * Wraps a Java ElectronicJournal device object, reached through the native JNIBridge library, as a
 * .NET object whose properties and methods each forward to the Java object by name and JNI
 * signature. A background holder thread creates the Java device and a single listener object,
 * attaches five native callbacks to that listener, releases the waiting constructor, and then
 * parks until exitThreadEvent is set, when it unregisters the listeners and deletes both
 * references. Every forwarded call checks for a pending Java exception afterwards and hands it to
 * handleException, which turns it into a PointOfServiceException. Java callbacks are re-raised as
 * .NET events, and error events block until the client posts a response through ErrorResponse and
 * ErrorResponseSetSignal. A successful open also starts a watcher thread that closes the device
 * once the client process with the recorded id can no longer be found.
 */
using Logger = ibm.pos.serviceobjects.SOTraceLogger;
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using ibm.pos.serviceobjects.events;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.events.JNI;
using ibm.pos.serviceobjects.JNI;

namespace ibm.pos.serviceobjects
{
	/// <summary>
	/// Derives from MarshalByRefObject, so callers in another application domain or over remoting
	/// work with a proxy to this single instance rather than a copy. That keeps the Java handles,
	/// the holder thread and the wait handles in one place.
	/// </summary>
	public class ElectronicJournalBase : MarshalByRefObject
	{
		#region class members
		/// <summary>
		/// Both handles are filled in by ThreadMethod on the holder thread. The first is the Java
		/// device that every property and method targets. The second is the one listener object
		/// registered for all five event types. ThreadMethod releases both with
		/// DeleteLocalReference as its last JNI step.
		/// </summary>
		protected UIntPtr JNIObjectInstance, JNIEventInterface;			// deptr to Java object
		/// <summary>
		/// Created in the constructor. Every trace write below is guarded by isActive, so message
		/// strings are only built while tracing is on.
		/// </summary>
		protected SOTraceLogger traceLogger;							// SO's TraceLogger
		/// <summary>
		/// Starts true. It becomes false only after a successful open, and close sets it back to
		/// true. The finalizer and the automatic-close watcher read it to decide whether close
		/// still has to run.
		/// </summary>
		protected bool deviceIsClosed = true;							// flag to indicate the state of the device []
		/// <summary>
		/// Process id watched by ProxyProcessAutomaticClose. open overwrites it with its
		/// OPOSAppProcessId argument just before starting the watcher, so an earlier value set
		/// through ProxyProcessId does not survive a successful open.
		/// </summary>
		protected int _proxyprocessid = 0;								// proxy process id to automatic call close method.
		/// <summary>
		/// Shared by the ErrorResponse property and ErrorEventJNIDelegate. The client writes the
		/// response here and then signals ErrorResponseWaitHandler. The waiting callback copies the
		/// value back to Java only after that signal.
		/// </summary>
		protected int SOErrorResponse;									// ErrorResponse to be passed to the evento.
		/// <summary>
		/// Runs ThreadMethod for as long as the device connection lasts. open and close both
		/// replace it with the thread that HolderThread.Restart returns.
		/// </summary>
		protected Thread jniHolderThread;								// Thread of execution to be stated to host the event wire

		/// <summary>
		/// ThreadMethod sets this once all five listeners are registered, and the constructor
		/// blocks on it. That way no property or method can run before JNIObjectInstance exists.
		/// Being a ManualResetEvent, it stays set after that.
		/// </summary>
		protected ManualResetEvent threadReadyEvent = new ManualResetEvent(false);
		/// <summary>
		/// close or the finalizer sets this to let ThreadMethod leave its wait and unregister the
		/// listeners. As a ManualResetEvent it stays signalled, so setting it a second time, as the
		/// finalizer can after close, changes nothing.
		/// </summary>
		protected ManualResetEvent exitThreadEvent = new ManualResetEvent(false);

		/// <summary>
		/// These five fields hold the callbacks that are handed to native code as function
		/// pointers. Keeping them in fields roots them for the garbage collector. A delegate
		/// referenced only from native code could be collected while Java still calls it.
		/// </summary>
		protected StatusUpdateEventJNIDelegate statusUpdateEventJNIDelegate;
		protected DataEventJNIDelegate dataEventJNIDelegate;
		protected DirectIOEventJNIDelegate directIOEventJNIDelegate;
		protected ErrorEventJNIDelegate errorEventJNIDelegate;
		protected OutputCompleteEventJNIDelegate outputCompleteEventJNIDelegate;

		/// <summary>
		/// An AutoResetEvent: each ErrorResponseSetSignal releases exactly one waiting
		/// ErrorEventJNIDelegate and then resets. A signal sent while no callback is waiting stays
		/// pending, so the next error callback returns at once with whatever SOErrorResponse holds
		/// at that moment.
		/// </summary>
		protected AutoResetEvent ErrorResponseWaitHandler = new AutoResetEvent(false);
		#endregion

		#region JNI Libraries
		/// <summary>
		/// Every JNIBridge entry point uses DllImport's default ANSI string marshalling, so .NET
		/// strings reach native code as 8-bit character strings. Java objects travel as UIntPtr
		/// handles. Throughout this class a zero handle is treated as a Java null, which is how
		/// ExceptionOccurred results and the directIO object argument are tested.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern bool InitializeJVM([System.Runtime.InteropServices.In]string ClassPath, [System.Runtime.InteropServices.In]string LibraryPath);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern bool DestroyJavaVM();
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void ClearException();
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern bool ExceptionCheck();
		/// <summary>
		/// Used by the array-building methods to get the java/lang/String class that NewObjectArray
		/// needs as its element type.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern UIntPtr FindClass([System.Runtime.InteropServices.In]string szClassName);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern UIntPtr GetObjectClass([System.Runtime.InteropServices.In]UIntPtr pObject);
		/// <summary>
		/// The property accessors take the Java object and the property name as text, so a
		/// misspelled name shows up only at run time, never at compile time.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern bool GetPropertyBool([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]string szProperty);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void SetPropertyBool([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]string szProperty, [System.Runtime.InteropServices.In]bool bValue);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern byte GetPropertyByte([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]string szProperty);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern int GetPropertyInt([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]string szProperty);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern long GetPropertyLong([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]string szProperty);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void SetPropertyInt([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]string szProperty, [System.Runtime.InteropServices.In]int nValue);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void SetPropertyLong([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]string szProperty, [System.Runtime.InteropServices.In]long nValue);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern UIntPtr NewDeviceClass([System.Runtime.InteropServices.In]string szClassName);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern UIntPtr NewClassInstance([System.Runtime.InteropServices.In]string szClassName, [System.Runtime.InteropServices.In]string szConstructorSignature, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)]jvalue []args);
		/// <summary>
		/// Writes the property's text into the caller's StringBuilder. Callers pass the builder's
		/// Capacity as nSize, so the native side is told how large the buffer is.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void GetPropertyString([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]string szProperty, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]StringBuilder szValue, [System.Runtime.InteropServices.In]int nSize);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void SetPropertyString([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]string szProperty, [System.Runtime.InteropServices.In]string szValue);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void CallVoidMethod([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]UIntPtr mid, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)]jvalue []jValues);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern UIntPtr CallToStringMethod([System.Runtime.InteropServices.In]UIntPtr pObject);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern UIntPtr NewStringUTF([System.Runtime.InteropServices.In]string szText);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void DeleteLocalReference([System.Runtime.InteropServices.In]UIntPtr pObject);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern UIntPtr NewIntArray([System.Runtime.InteropServices.In]int nSize);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern UIntPtr NewByteArray([System.Runtime.InteropServices.In]int nSize);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern int GetArrayLength([System.Runtime.InteropServices.In]UIntPtr pObject);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern UIntPtr GetMethodID([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]string szMethod, [System.Runtime.InteropServices.In]string szDescriptor);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern UIntPtr ExceptionOccurred();
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void SetIntArrayRegion([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]int nStart, [System.Runtime.InteropServices.In]int nLength, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)]int []pBuffer);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void SetByteArrayRegion([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]int nStart, [System.Runtime.InteropServices.In]int nLength, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)]byte []pBuffer);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern UIntPtr NewObjectArray([System.Runtime.InteropServices.In]int nSize, [System.Runtime.InteropServices.In]UIntPtr pElementType, [System.Runtime.InteropServices.In]UIntPtr pInitializedClass);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void SetObjectArrayElement([System.Runtime.InteropServices.In]UIntPtr pObjectArray, [System.Runtime.InteropServices.In]int nIndex, [System.Runtime.InteropServices.In]UIntPtr pObject);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern UIntPtr GetObjectArrayElement([System.Runtime.InteropServices.In]UIntPtr pObjectArray, [System.Runtime.InteropServices.In]int nIndex);
		/// <summary>
		/// Returns a pointer to the string's characters and writes a flag into mustRelease. Callers
		/// call ReleaseStringUTFChars only when that flag comes back as 1, and they do so before
		/// deleting the string reference.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern IntPtr GetStringUTFChars([System.Runtime.InteropServices.In]UIntPtr pString, ref int mustRelease);
		/// <summary>
		/// The int-array counterpart. Callers copy the elements out with Marshal.Copy and then
		/// return the pointer through ReleaseIntArrayElements with mode 0, which in JNI copies any
		/// changes back to the Java array and frees the buffer.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern IntPtr GetIntArrayElements([System.Runtime.InteropServices.In]UIntPtr pIntArry, ref int mustRelease);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern IntPtr GetByteArrayElements([System.Runtime.InteropServices.In]UIntPtr pIntArry, ref int mustRelease);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void ReleaseIntArrayElements([System.Runtime.InteropServices.In]UIntPtr pArray, IntPtr pElements, [System.Runtime.InteropServices.In]int nMode);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void ReleaseByteArrayElements([System.Runtime.InteropServices.In]UIntPtr pArray, IntPtr pElements, [System.Runtime.InteropServices.In]int nMode);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void ReleaseStringUTFChars([System.Runtime.InteropServices.In]UIntPtr pString, [System.Runtime.InteropServices.In]IntPtr utf);
		/// <summary>
		/// The five Set...EventJNIDelegate calls attach a .NET callback to the listener object, so
		/// events reaching that listener are forwarded into this class. The delegate is marshalled
		/// as a bare function pointer, which is why the delegate fields must keep it alive.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void SetDataEventJNIDelegate([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)]DataEventJNIDelegate lpDelegate);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void SetStatusUpdateEventJNIDelegate([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)]StatusUpdateEventJNIDelegate lpDelegate);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void SetErrorEventJNIDelegate([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)]ErrorEventJNIDelegate lpDelegate);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void SetOutputCompleteEventJNIDelegate([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)]OutputCompleteEventJNIDelegate lpDelegate);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void SetDirectIOEventJNIDelegate([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)]DirectIOEventJNIDelegate lpDelegate);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern Int32 GetPropertyByteArrayLen([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]string szProperty);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void GetPropertyByteArray([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]string szProperty, [System.Runtime.InteropServices.Out]byte[] pByte, [System.Runtime.InteropServices.In]int Size);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern Int32 GetPropertyIntArrayLen([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]string szProperty);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void GetPropertyIntArray([System.Runtime.InteropServices.In]UIntPtr pObject, [System.Runtime.InteropServices.In]string szProperty, [System.Runtime.InteropServices.Out]Int32[] pByte, [System.Runtime.InteropServices.In]int Size);
		/// <summary>
		/// Writes the Java throwable's stack trace as text into the buffer. close and
		/// handleException pass a 2048-character builder and only use the result for logging.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		static private extern void GetStackTrace([System.Runtime.InteropServices.In]UIntPtr pThrowable, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr) ]StringBuilder szValue, [System.Runtime.InteropServices.In]int nSize);
		#endregion

		#region class constructor
		/// <summary>
		/// Blocks until the holder thread has created the Java device and registered the listeners.
		/// Every other member depends on JNIObjectInstance, so returning earlier would let a caller
		/// reach the bridge with an unset handle.
		/// </summary>
		public ElectronicJournalBase()
		{
            traceLogger = new SOTraceLogger();
			// Creates a thread, and send this thread to execute the methods that registess the implemented delegates on the JavaPOS Serviceobject
			jniHolderThread = new Thread(new ThreadStart(ThreadMethod));
			// Marked as a background thread, so on its own it never keeps the process from
			// exiting.
			jniHolderThread.IsBackground = true;
			jniHolderThread.Start();
			threadReadyEvent.WaitOne();
		}
		#endregion

		#region Finalizer
		/// <summary>
		/// Runs only for an instance that was opened and never closed. It calls close itself,
		/// silencing the PointOfServiceException that close throws on a Java failure and logging
		/// any other exception. It then sets exitThreadEvent again, in case close threw before it
		/// could signal the holder thread.
		/// </summary>
		~ElectronicJournalBase()
		{
			if (!deviceIsClosed) 
			{
				try
				{
					close();
				}
				catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException) {}
				catch (Exception EX) {
					if(traceLogger.isActive())
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Error, "~ElectronicJournal", " - Exception Occurred - " + EX.Message + "\n" + EX.StackTrace);
					}
				}
				try
				{
					exitThreadEvent.Set();
				}
				catch (Exception EX)
				{
					if (traceLogger.isActive())
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Error, "~ElectronicJournal", " - Exception Occurred - " + EX.Message + "\n" + EX.StackTrace);
					}
				}
			}
		}
		#endregion

		#region class events
		/// <summary>
		/// Public .NET events raised from the JNI callbacks. They start out null. If no client has
		/// subscribed, raising one in a callback throws NullReferenceException, which that callback
		/// catches and logs.
		/// </summary>
		public event StatusUpdateEvent statusUpdateEvents = null;
		public event DataEvent dataEvents = null;
		public event DirectIOEvent directIOEvents = null;
		public event ErrorEvent errorEvents = null;
		public event OutputCompleteEvent outputCompleteEvents = null;
		#endregion

		#region class event delegates
		/// <summary>
		/// Called from native code when Java reports a status update. It wraps the status code in
		/// StatusUpdateEventArgs and raises statusUpdateEvents synchronously, so Java's call
		/// returns only after every subscriber has run. Any exception, whether from a subscriber or
		/// from raising with no subscriber, is logged and swallowed, so nothing propagates back
		/// through the native callback.
		/// </summary>
		protected virtual void StatusUpdateEventJNIDelegate(int status)
		{
			try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", "(" + status.ToString() + ")");
				}
				StatusUpdateEventArgs myEvent = new StatusUpdateEventArgs(status);
				statusUpdateEvents(this, myEvent);
			}
			catch (Exception e)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", String.Format("Exception occured on StatusUpdateEvent {0}\nException Type: {1}\nException Message:{2}", status.ToString(),e.GetType().ToString(),e.Message));
				// Returning here skips the success trace below, so the log shows either the
				// failure line or the success line, never both.
				return;
			}
			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose,"StatusUpdateEventJNIDelegate", String.Format("StatusUpdateEvent {0} was succesfully sent.", status.ToString()));
			}				
		}

		/// <summary>
		/// Same pattern for data events. The integer from Java becomes DataEventArgs and dataEvents
		/// is raised on the calling thread, with any failure logged and swallowed.
		/// </summary>
		protected virtual void DataEventJNIDelegate(int status)
		{
			try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DataEventJNIDelegate", "(" + status.ToString() + ")");
				}
				DataEventArgs myEvent = new DataEventArgs(status);
				dataEvents(this, myEvent);
			}
			catch (Exception e)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "DataEventJNIDelegate", String.Format("Exception occured on DataEvent {0}\nException Type: {1}\nException Message:{2}", status.ToString(),e.GetType().ToString(),e.Message));
				return;
			}
			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose,"DataEventJNIDelegate", String.Format("DataEvent {0} was succesfully sent.", status.ToString()));
			}
		}

		/// <summary>
		/// Forwards a direct-IO event's number, integer data and string in DirectIOEventArgs. Both
		/// traces write the literal word string in place of the blob, so the blob's contents never
		/// appear in the log.
		/// </summary>
		protected virtual void DirectIOEventJNIDelegate(int eventNumber, int data, string blob)
		{
			try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", "(" + eventNumber.ToString() 
					                  + ", " + data.ToString() + ", " + "string)");
				}
				DirectIOEventArgs myEvent = new DirectIOEventArgs(eventNumber, data, blob);
				directIOEvents(this, myEvent);
			}
			catch (Exception e)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", String.Format("Exception occured on DirectIOEvent {0}\nException Type: {1}\nException Message:{2}", eventNumber.ToString()+","+data.ToString()+",string",e.GetType().ToString(),e.Message));
				return;
			}
			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose,"DirectIOEventJNIDelegate", String.Format("DirectIOEvent {0} was succesfully sent.", eventNumber.ToString()+","+data.ToString()+",string"));
			}
		}

		/// <summary>
		/// Handles a Java error event and sends the listener's answer back through the ref
		/// parameter. It raises errorEvents, blocks this callback thread on
		/// ErrorResponseWaitHandler until client code calls ErrorResponseSetSignal, and then copies
		/// SOErrorResponse into errorResponse. The client must set ErrorResponse before signalling,
		/// because the value is read only after the wait ends.
		/// </summary>
		protected virtual void ErrorEventJNIDelegate(int errorCode, int errorCodeExtended, int errorLocus, ref int errorResponse)
		{
			try
			{
				ErrorEventArgs myEvent;

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "ErrorEventJNIDelegate", "(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", " + errorLocus.ToString() + ", " + errorResponse.ToString() + ") - Entry");
				}
				// The args carry the response value Java proposed, so a handler can see it before
				// choosing what to put in ErrorResponse.
				myEvent = new ErrorEventArgs(errorCode, errorCodeExtended, errorLocus, errorResponse);

				// If no handler is attached, this throws before the wait. The catch then returns
				// with errorResponse unchanged, so Java keeps the value it passed in.
				errorEvents(this, myEvent);

				// There is no timeout, so the thread that delivered the event stays blocked until
				// ErrorResponseSetSignal is called. Example: Java passes 5, the handler sets
				// ErrorResponse to 7 and signals, and errorResponse is 7 when this method returns.
				ErrorResponseWaitHandler.WaitOne();

				errorResponse = SOErrorResponse;

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "ErrorEventJNIDelegate", "(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", " + errorLocus.ToString() + ", " + errorResponse.ToString() + ") - Exit");
				}
			}
			catch (Exception e)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "ErrorEventJNIDelegate", String.Format("Exception occured on ErrorEvent {0},{1},{2},{3}\nException Type: {4}\nException Message:{5}", errorCode.ToString(), errorCodeExtended.ToString(), errorLocus.ToString(), errorResponse.ToString(), e.GetType().ToString(), e.Message));
				return;
			}

			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose,"ErrorEventJNIDelegate", String.Format("ErrorEvent {0},{1},{2},{3} was succesfully sent.", errorCode.ToString(), errorCodeExtended.ToString(), errorLocus.ToString(), errorResponse.ToString()));
			}
		}

		/// <summary>
		/// Raises outputCompleteEvents with the output id Java reports, following the same
		/// log-and-swallow pattern as the other callbacks.
		/// </summary>
		protected virtual void OutputCompleteEventJNIDelegate(int outputID)
		{
			try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "OutputCompleteEventJNIDelegate", "(" + outputID.ToString() + ")");
				}
				OutputCompleteEventArgs myEvent = new OutputCompleteEventArgs(outputID);
				outputCompleteEvents(this, myEvent);
				
			}
			catch (Exception e)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "OutputCompleteEventJNIDelegate", String.Format("Exception occured on OutputCompleteEvent {0}\nException Type: {1}\nException Message:{2}", outputID.ToString(),e.GetType().ToString(),e.Message));
				return;
			}
			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose,"OutputCompleteEventJNIDelegate", String.Format("OutputCompleteEvent {0} was succesfully sent.", outputID.ToString()));
			}
		}  
		#endregion

		#region thread method
		/// <summary>
		/// Body of the holder thread, in two halves around exitThreadEvent. First it creates the
		/// Java device and listener objects and initialises tracing. For each of the five event
		/// types it attaches the .NET callback to the listener and calls the matching
		/// add...Listener on the device, then releases the constructor. After exitThreadEvent is
		/// set, it waits two seconds, calls the five remove...Listener methods in the same order
		/// and deletes both references.
		/// </summary>
		protected virtual void ThreadMethod()
		{					
			// create the Device Class
			JNIObjectInstance = NewDeviceClass("jpos/ElectronicJournal");
			// A single Java object serves as every listener type. The same handle is passed to all
			// five add calls and all five remove calls.
			JNIEventInterface  = NewDeviceClass("GeneralEventListener");
			
			// create a variable to hold the java method
			UIntPtr javaMethodID;

			// This one-element argument array is reused for every add and remove call, since each
			// of them takes only the listener object.
			jvalue[] jargs = new jvalue[1];
			jargs[0].l = JNIEventInterface;

			// Initialize SO's Trace file
            ((Logger)traceLogger).InitializeTrace("ElectronicJournal", string.Empty);
			
			// Install the Event Handlers	

			// Install the StatusUpdate Event Handler	
			statusUpdateEventJNIDelegate = new StatusUpdateEventJNIDelegate(StatusUpdateEventJNIDelegate);
			// Attaching the callback before calling addStatusUpdateListener means the listener is
			// fully wired by the time Java can deliver an event to it.
			SetStatusUpdateEventJNIDelegate(JNIEventInterface, statusUpdateEventJNIDelegate);
			// Adds the listener to the java serviceobject
			javaMethodID = GetMethodID(JNIObjectInstance, "addStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addStatusUpdateListener");
			}
			// Each registration logs and clears a pending Java exception and carries on. A failed
			// registration does not stop the constructor, so that event type simply never arrives.
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			// ExceptionOccurred returns a zero handle when nothing is pending, so a nonzero value
			// means the preceding Java call threw.
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if (0 != JNIExceptionPtr.ToUInt64())
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addStatusUpdateListener");
				}
				// Clearing is needed before the next JNI call, because JNI forbids most functions
				// while an exception is pending.
				ClearException();
			}
			
			// Install the Data Event Handler
			dataEventJNIDelegate = new DataEventJNIDelegate(DataEventJNIDelegate);
			SetDataEventJNIDelegate(JNIEventInterface,dataEventJNIDelegate);
			// Adds the listener to the java serviceobject
			javaMethodID = GetMethodID(JNIObjectInstance, "addDataListener", "(Ljpos/events/DataListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addDataListener");
			}
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			JNIExceptionPtr = ExceptionOccurred();
			if (0 != JNIExceptionPtr.ToUInt64())
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDataListener");
				}
				ClearException();
			}
			
			// Install the DirectIO Event Handler
			directIOEventJNIDelegate = new DirectIOEventJNIDelegate(DirectIOEventJNIDelegate);
			SetDirectIOEventJNIDelegate(JNIEventInterface,directIOEventJNIDelegate);
			// Adds the listener to the java serviceobject
			javaMethodID = GetMethodID(JNIObjectInstance, "addDirectIOListener", "(Ljpos/events/DirectIOListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addDirectIOListener");
			}
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			JNIExceptionPtr = ExceptionOccurred();
			if (0 != JNIExceptionPtr.ToUInt64())
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDirectIOListener");
				}
				ClearException();
			}
			
			// Install the Error Event Handler	
			errorEventJNIDelegate = new ErrorEventJNIDelegate(ErrorEventJNIDelegate);
			SetErrorEventJNIDelegate(JNIEventInterface,errorEventJNIDelegate);
			// Adds the listener to the java serviceobject
			javaMethodID = GetMethodID(JNIObjectInstance, "addErrorListener", "(Ljpos/events/ErrorListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addErrorListener");
			}
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			JNIExceptionPtr = ExceptionOccurred();
			if (0 != JNIExceptionPtr.ToUInt64())
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addErrorListener");
				}
				ClearException();
			}
			
			// Install the OutputComplete Event Handler	
			outputCompleteEventJNIDelegate = new OutputCompleteEventJNIDelegate(OutputCompleteEventJNIDelegate);
			SetOutputCompleteEventJNIDelegate(JNIEventInterface,outputCompleteEventJNIDelegate);
			// Adds the listener to the java serviceobject
			javaMethodID = GetMethodID(JNIObjectInstance, "addOutputCompleteListener", "(Ljpos/events/OutputCompleteListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling addOutputCompleteListener");
			}
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			JNIExceptionPtr = ExceptionOccurred();
			if (0 != JNIExceptionPtr.ToUInt64())
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addOutputCompleteListener");
				}
				ClearException();
			}
			((Logger)traceLogger).ReleaseListener();
			// release the constructor wait handle
			threadReadyEvent.Set();
			// wait until the device is asked to close
			exitThreadEvent.WaitOne();
			// Everything from here on runs only after close or the finalizer has set
			// exitThreadEvent.
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Entering...");
			}

			// RFE 0053100: Close "hangs" when used in multi-threaded application 20100824
			Thread.Sleep(2000);
			// This trace is written after the two-second pause, so its timestamp marks the end of
			// the wait, not its start.
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "Waiting 2 Seconds ...");
			}

			// Removal of the Events Handlers

			// Removal of the StatusUpdate Event Handler	
			javaMethodID = GetMethodID(JNIObjectInstance, "removeStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeStatusUpdateListener");
			}
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			JNIExceptionPtr = ExceptionOccurred();
			if (0 != JNIExceptionPtr.ToUInt64())
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeStatusUpdateListener");
				}
				ClearException();
			}
			
			// Removal of the Data Event Handler
			javaMethodID = GetMethodID(JNIObjectInstance, "removeDataListener", "(Ljpos/events/DataListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDataListener");
			}
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			JNIExceptionPtr = ExceptionOccurred();
			if (0 != JNIExceptionPtr.ToUInt64())
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDataListener");
				}
				ClearException();
			}
			
			// Removal of the DirectIO Event Handler
			javaMethodID = GetMethodID(JNIObjectInstance, "removeDirectIOListener", "(Ljpos/events/DirectIOListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDirectIOListener");
			}
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			JNIExceptionPtr = ExceptionOccurred();
			if (0 != JNIExceptionPtr.ToUInt64())
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDirectIOListener");
				}
				ClearException();
			}
			
			// Removal of the Error Event Handler	
			javaMethodID = GetMethodID(JNIObjectInstance, "removeErrorListener", "(Ljpos/events/ErrorListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeErrorListener");
			}
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			JNIExceptionPtr = ExceptionOccurred();
			if (0 != JNIExceptionPtr.ToUInt64())
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeErrorListener");
				}
				ClearException();
			}
			
			// Removal of the OutputComplete Event Handler	
			javaMethodID = GetMethodID(JNIObjectInstance, "removeOutputCompleteListener", "(Ljpos/events/OutputCompleteListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Calling removeOutputCompleteListener");
			}
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			JNIExceptionPtr = ExceptionOccurred();
			if (0 != JNIExceptionPtr.ToUInt64())
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeOutputCompleteListener");
				}
				ClearException();
			}
			// Both handles are released only after all five removals, because the remove calls
			// still need them. After this the fields hold stale values until ThreadMethod runs
			// again and recreates them.
			DeleteLocalReference(JNIEventInterface);
			DeleteLocalReference(JNIObjectInstance);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "ThreadMethod", "() - Exit ");
			}
		}
		#endregion

		#region Methods

		#region propertyset methods
		#region JPOS 1.12

		/// <summary>
		/// Releases the one ErrorEventJNIDelegate call that is waiting for a response. Set
		/// ErrorResponse first, because the callback reads SOErrorResponse right after this signal
		/// wakes it.
		/// </summary>
		public void ErrorResponseSetSignal()
		{
			ErrorResponseWaitHandler.Set();
		}

		/// <summary>
		/// Listener Response
		/// </summary>
		public virtual int ErrorResponse
		{
			set
			{
				SOErrorResponse = value;
			}

			get
			{
				return SOErrorResponse;
			}
		}

		/// <summary>
		/// Write-only; stores the id that ProxyProcessAutomaticClose watches. The watcher re-reads
		/// the field on every poll, so changing it while the watcher runs switches which process is
		/// followed.
		/// </summary>
		public virtual int ProxyProcessId
		{
			set
			{
				_proxyprocessid = value;
			}
		}

		/// <summary>
		/// Every getter below follows one pattern. It reads the named property from the Java
		/// device, then checks for a pending Java exception and passes it to handleException.
		/// Because handleException always throws, the trace line and the return run only on
		/// success.
		/// </summary>
		public virtual int OutputID
		{
			get
			{
				int val = GetPropertyInt(JNIObjectInstance, "OutputID");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("OutputID", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "OutputID", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		/// <summary>
		/// A boolean read through GetPropertyBool with the property name Suspended. It is read-only
		/// here, since no setter is exposed.
		/// </summary>
		public virtual bool Suspended
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "Suspended");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("Suspended", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "Suspended", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		/// <summary>
		/// The getter follows the shared read pattern. The setter below forwards the flag to the
		/// Java device.
		/// </summary>
		public virtual bool AutoDisable
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "AutoDisable");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("AutoDisable", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "AutoDisable", "Getting value of " + val.ToString());
				}
				return val;
			}
			// Setters clear any pending Java exception first, so an exception seen after
			// SetPropertyBool belongs to this call. The name passed to handleException is the
			// property name prefixed with set, and it appears as the method name in the error
			// trace.
			set
			{
				ClearException();
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "AutoDisable", "Set to " + value.ToString());
				}
				SetPropertyBool(JNIObjectInstance, "AutoDisable", value);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("setAutoDisable", JNIExceptionPtr);
				}
			}
		}

		/// <summary>
		/// Read and written as a plain boolean on the Java device. Event delivery itself still goes
		/// through the listener registered in ThreadMethod.
		/// </summary>
		public virtual bool FreezeEvents
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "FreezeEvents");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("FreezeEvents", JNIExceptionPtr);
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "FreezeEvents", "Getting value of " + val.ToString());
				}
				return val;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "FreezeEvents", "Set to " + value.ToString());
				}
				SetPropertyBool(JNIObjectInstance, "FreezeEvents", value);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("setFreezeEvents", JNIExceptionPtr);
				}
			}
		}

		/// <summary>
		/// An integer property with both a getter and a setter. The setter uses SetPropertyInt, so
		/// the value crosses to Java as a 32-bit int.
		/// </summary>
		public virtual int Station
		{
			get
			{
				int val = GetPropertyInt(JNIObjectInstance, "Station");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("Station", JNIExceptionPtr);
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "Station", "Getting value of " + val.ToString());
				}
				return val;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "Station", "Set to " + value.ToString());
				}
				SetPropertyInt(JNIObjectInstance, "Station", value);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("setStation", JNIExceptionPtr);
				}
			}
		}

		/// <summary>
		/// Read-only boolean following the shared getter pattern.
		/// </summary>
		public virtual bool MediumIsAvailable
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "MediumIsAvailable");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("MediumIsAvailable", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "MediumIsAvailable", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		/// <summary>
		/// String getters allocate a new 65536-character builder on each call and pass its capacity
		/// to the bridge as the buffer size. Because the builder is local, concurrent reads never
		/// share a buffer.
		/// </summary>
		public virtual string MediumID
		{
			get
			{
				StringBuilder val = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "MediumID", val, val.Capacity);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("MediumID", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "MediumID", "Getting value of " + val.ToString());
				}
				return val.ToString();
			}
		}

		/// <summary>
		/// Capability flags such as this one are read-only booleans fetched by name on every
		/// access. Nothing is cached on the .NET side.
		/// </summary>
		public virtual bool CapAddMarker
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapAddMarker");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapAddMarker", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapAddMarker", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		/// <summary>
		/// Read-only. Its value changes only through claim and release on the Java device.
		/// </summary>
		public virtual bool Claimed
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "Claimed");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("Claimed", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "Claimed", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		/// <summary>
		/// An integer capability read with GetPropertyInt. The value is returned as Java reports
		/// it, without translation.
		/// </summary>
		public virtual int CapStation
		{
			get
			{
				int val = GetPropertyInt(JNIObjectInstance, "CapStation");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapStation", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapStation", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		public virtual bool CapInitializeMedium
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapInitializeMedium");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapInitializeMedium", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapInitializeMedium", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		/// <summary>
		/// Read through GetPropertyLong because the size is a 64-bit value. Unlike most getters, it
		/// writes no trace line.
		/// </summary>
		public virtual Int64 MediumSize
		{
			get
			{
				Int64 val = GetPropertyLong(JNIObjectInstance, "MediumSize");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("MediumSize", JNIExceptionPtr);
				}
				return val;
			}
		}

		/// <summary>
		/// Boolean with both accessors. The setter uses the clear-then-set-then-check pattern
		/// shared by all setters here.
		/// </summary>
		public virtual bool WaterMark
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "WaterMark");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("WaterMark", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "WaterMark", "Getting value of " + val.ToString());
				}
				return val;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "WaterMark", "Set to " + value.ToString());
				}
				SetPropertyBool(JNIObjectInstance, "WaterMark", value);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("setWaterMark", JNIExceptionPtr);
				}
			}
		}

		/// <summary>
		/// Another 65536-character string read. The full text is written to the trace when tracing
		/// is active.
		/// </summary>
		public virtual string DeviceServiceDescription
		{
			get
			{
				StringBuilder val = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "DeviceServiceDescription", val, val.Capacity);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("DeviceServiceDescription", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DeviceServiceDescription", "Getting value of " + val.ToString());
				}
				return val.ToString();
			}
		}

		/// <summary>
		/// Integer version value passed through unchanged from the Java device.
		/// </summary>
		public virtual int DeviceControlVersion
		{
			get
			{
				int val = GetPropertyInt(JNIObjectInstance, "DeviceControlVersion");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("DeviceControlVersion", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DeviceControlVersion", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		public virtual string DeviceControlDescription
		{
			get
			{
				StringBuilder val = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "DeviceControlDescription", val, val.Capacity);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("DeviceControlDescription", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DeviceControlDescription", "Getting value of " + val.ToString());
				}
				return val.ToString();
			}
		}

		/// <summary>
		/// Integer count read fresh from Java on every access.
		/// </summary>
		public virtual int DataCount
		{
			get
			{
				int val = GetPropertyInt(JNIObjectInstance, "DataCount");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("DataCount", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DataCount", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		public virtual bool CapMediumIsAvailable
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapMediumIsAvailable");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapMediumIsAvailable", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapMediumIsAvailable", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		public virtual bool CapRetrieveMarker
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapRetrieveMarker");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapRetrieveMarker", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapRetrieveMarker", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		/// <summary>
		/// The setter only forwards the flag. If the Java device rejects the change, the rejection
		/// surfaces as a PointOfServiceException thrown through handleException.
		/// </summary>
		public virtual bool DeviceEnabled
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "DeviceEnabled");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("DeviceEnabled", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DeviceEnabled", "Getting value of " + val.ToString());
				}
				return val;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DeviceEnabled", "Set to " + value.ToString());
				}
				SetPropertyBool(JNIObjectInstance, "DeviceEnabled", value);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("setDeviceEnabled", JNIExceptionPtr);
				}
			}
		}

		public virtual bool CapErasableMedium
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapErasableMedium");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapErasableMedium", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapErasableMedium", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		public virtual bool CapCompareFirmwareVersion
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapCompareFirmwareVersion");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapCompareFirmwareVersion", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapCompareFirmwareVersion", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		public virtual bool CapUpdateStatistics
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapUpdateStatistics");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapUpdateStatistics", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapUpdateStatistics", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		/// <summary>
		/// This setter only forwards the flag. Whether data events then arrive through dataEvents
		/// depends on the Java device.
		/// </summary>
		public virtual bool DataEventEnabled
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "DataEventEnabled");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("DataEventEnabled", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DataEventEnabled", "Getting value of " + val.ToString());
				}
				return val;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DataEventEnabled", "Set to " + value.ToString());
				}
				SetPropertyBool(JNIObjectInstance, "DataEventEnabled", value);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("setDataEventEnabled", JNIExceptionPtr);
				}
			}
		}

		/// <summary>
		/// Returns the Java device's state code as a raw int.
		/// </summary>
		public virtual int State
		{
			get
			{
				int val = GetPropertyInt(JNIObjectInstance, "State");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("State", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "State", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		/// <summary>
		/// Read with the same 65536-character buffer as the other strings. checkHealth below
		/// returns nothing itself, so this property is where a caller reads text back from the
		/// device.
		/// </summary>
		public virtual string CheckHealthText
		{
			get
			{
				StringBuilder val = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "CheckHealthText", val, val.Capacity);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CheckHealthText", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CheckHealthText", "Getting value of " + val.ToString());
				}
				return val.ToString();
			}
		}

		public virtual int DeviceServiceVersion
		{
			get
			{
				int val = GetPropertyInt(JNIObjectInstance, "DeviceServiceVersion");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("DeviceServiceVersion", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "DeviceServiceVersion", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		/// <summary>
		/// Integer with both accessors. The setter passes the value to Java through SetPropertyInt.
		/// </summary>
		public virtual int PowerNotify
		{
			get
			{
				int val = GetPropertyInt(JNIObjectInstance, "PowerNotify");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("PowerNotify", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "PowerNotify", "Getting value of " + val.ToString());
				}
				return val;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "PowerNotify", "Set to " + value.ToString());
				}
				SetPropertyInt(JNIObjectInstance, "PowerNotify", value);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("setPowerNotify", JNIExceptionPtr);
				}
			}
		}

		public virtual bool CapSuspendPrintContent
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapSuspendPrintContent");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapSuspendPrintContent", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapSuspendPrintContent", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		/// <summary>
		/// Boolean with both accessors, following the shared getter and setter patterns.
		/// </summary>
		public virtual bool AsyncMode
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "AsyncMode");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("AsyncMode", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "AsyncMode", "Getting value of " + val.ToString());
				}
				return val;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "AsyncMode", "Set to " + value.ToString());
				}
				SetPropertyBool(JNIObjectInstance, "AsyncMode", value);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("setAsyncMode", JNIExceptionPtr);
				}
			}
		}

		public virtual bool CapUpdateFirmware
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapUpdateFirmware");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapUpdateFirmware", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapUpdateFirmware", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		/// <summary>
		/// Also a 64-bit value, and also untraced, like MediumSize.
		/// </summary>
		public virtual Int64 MediumFreeSpace
		{
			get
			{
				Int64 val = GetPropertyLong(JNIObjectInstance, "MediumFreeSpace");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("MediumFreeSpace", JNIExceptionPtr);
				}
				return val;
			}
		}

		public virtual bool CapPrintContent
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapPrintContent");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapPrintContent", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapPrintContent", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		public virtual bool CapWaterMark
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapWaterMark");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapWaterMark", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapWaterMark", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		public virtual bool CapRetrieveMarkerByDateTime
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapRetrieveMarkerByDateTime");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapRetrieveMarkerByDateTime", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapRetrieveMarkerByDateTime", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		public virtual bool CapStorageEnabled
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapStorageEnabled");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapStorageEnabled", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapStorageEnabled", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		public virtual bool CapPrintContentFile
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapPrintContentFile");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapPrintContentFile", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapPrintContentFile", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		/// <summary>
		/// String read through the shared 65536-character buffer pattern.
		/// </summary>
		public virtual string PhysicalDeviceName
		{
			get
			{
				StringBuilder val = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "PhysicalDeviceName", val, val.Capacity);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("PhysicalDeviceName", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "PhysicalDeviceName", "Getting value of " + val.ToString());
				}
				return val.ToString();
			}
		}

		public virtual string PhysicalDeviceDescription
		{
			get
			{
				StringBuilder val = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "PhysicalDeviceDescription", val, val.Capacity);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("PhysicalDeviceDescription", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "PhysicalDeviceDescription", "Getting value of " + val.ToString());
				}
				return val.ToString();
			}
		}

		/// <summary>
		/// Integer capability returned as Java reports it.
		/// </summary>
		public virtual int CapPowerReporting
		{
			get
			{
				int val = GetPropertyInt(JNIObjectInstance, "CapPowerReporting");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapPowerReporting", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapPowerReporting", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		public virtual int PowerState
		{
			get
			{
				int val = GetPropertyInt(JNIObjectInstance, "PowerState");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("PowerState", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "PowerState", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		public virtual bool CapRetrieveMarkersDateTime
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapRetrieveMarkersDateTime");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapRetrieveMarkersDateTime", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapRetrieveMarkersDateTime", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		/// <summary>
		/// Boolean with both accessors. The setter reports a Java failure under the name
		/// setFlagWhenIdle.
		/// </summary>
		public virtual bool FlagWhenIdle
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "FlagWhenIdle");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("FlagWhenIdle", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "FlagWhenIdle", "Getting value of " + val.ToString());
				}
				return val;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "FlagWhenIdle", "Set to " + value.ToString());
				}
				SetPropertyBool(JNIObjectInstance, "FlagWhenIdle", value);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("setFlagWhenIdle", JNIExceptionPtr);
				}
			}
		}


		#endregion /* JPOS 1.12 */

		#region UPOS 1.13

		/// <summary>
		/// Read-only boolean following the same pattern as the capability flags above.
		/// </summary>
		public virtual bool CapRetrieveCurrentMarker
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapRetrieveCurrentMarker");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapRetrieveCurrentMarker", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapRetrieveCurrentMarker", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		public virtual bool CapSuspendQueryContent
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapSuspendQueryContent");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapSuspendQueryContent", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapSuspendQueryContent", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		/// <summary>
		/// Boolean with both accessors. The setter clears pending exceptions before writing, like
		/// the other setters.
		/// </summary>
		public virtual bool StorageEnabled
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "StorageEnabled");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("StorageEnabled", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "StorageEnabled", "Getting value of " + val.ToString());
				}
				return val;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "StorageEnabled", "Set to " + value.ToString());
				}
				SetPropertyBool(JNIObjectInstance, "StorageEnabled", value);
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("setStorageEnabled", JNIExceptionPtr);
				}
			}
		}

		public virtual bool CapStatisticsReporting
		{
			get
			{
				bool val = GetPropertyBool(JNIObjectInstance, "CapStatisticsReporting");
				UIntPtr JNIExceptionPtr = ExceptionOccurred();
				if (0 != JNIExceptionPtr.ToUInt64())
				{
					handleException("CapStatisticsReporting", JNIExceptionPtr);
				}
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "CapStatisticsReporting", "Getting value of " + val.ToString());
				}
				return val;
			}
		}

		#endregion /* UPOS 1.13 */

		#endregion /* Property Set Methods */

		#region methods

		/// <summary>
		/// Unlike the other methods, this one reports a Java failure through resultCode,
		/// extResultCode and a false return instead of throwing. It wraps arg1 in a one-element
		/// Java String array, calls retrieveStatistics, and copies element 0 back into arg1, so the
		/// Java side can replace the text in place. The pending exception is captured and cleared
		/// before the read-back, because the array calls that follow need a clear exception state.
		/// </summary>
		public virtual bool retrieveStatistics(ref string arg1, ref int resultCode, ref int extResultCode)
		{
			ClearException();
			jvalue[] jargs = new jvalue[1];

			UIntPtr stringClass = FindClass("java/lang/String");
			// The empty string only serves as the initial element for NewObjectArray. Its
			// reference is deleted once the array exists, and element 0 is then replaced by arg1.
			UIntPtr str = NewStringUTF("");
			int mustRelease = 0;
			jargs[0].l=NewObjectArray(1, stringClass, str);
			DeleteLocalReference(str);
			UIntPtr strarg1 = NewStringUTF(arg1);
			SetObjectArrayElement(jargs[0].l, 0, strarg1);

			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "retrieveStatistics", "([Ljava/lang/String;)V");
			
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			// Cleared here, ahead of the read-back, but JNIExceptionPtr is kept and acted on after
			// all references are released.
			ClearException();

			IntPtr chars = new IntPtr();
			String str1 = "";
			
			UIntPtr jStr1 = GetObjectArrayElement(jargs[0].l, 0);
			// If Java stored "abc" in element 0, arg1 becomes "abc". If it left the element alone,
			// arg1 comes back with the text it went in with.
			chars = GetStringUTFChars(jStr1, ref mustRelease);
			str1 = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(chars);
			arg1 = str1;
			if (1 == mustRelease) 
			{
				ReleaseStringUTFChars(jStr1, chars);
			}
			DeleteLocalReference(jStr1);
			DeleteLocalReference(strarg1);
			DeleteLocalReference(jargs[0].l);

			// handleException always throws, and catching its PointOfServiceException here turns
			// it into the two result codes. On success those ref arguments keep the values the
			// caller passed.
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				try
				{
					handleException("retrieveStatistics", JNIExceptionPtr);
				}
				catch (PointOfServiceException posExc)
				{
					resultCode = posExc.ErrorCode;
					extResultCode = posExc.ErrorCodeExtended;
					return false;
				}
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "retrieveStatistics", "(" + arg1 + ") - Exit ");
			}
			return true;
		}

		/// <summary>
		/// The no-argument methods share this shape: an empty jvalue array, ClearException, a
		/// method lookup by name with a ()V descriptor, the call, and handleException if a Java
		/// exception is pending.
		/// </summary>
		public virtual void clearInput()
		{
			jvalue[] jargs = new jvalue[0];
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "clearInput", "() - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "clearInput", "()V");
			
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				handleException("clearInput", JNIExceptionPtr);
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "clearInput", "() - Exit ");
			}
		}

		/// <summary>
		/// Closes the Java device and signals the holder thread to unregister the listeners. On a
		/// Java failure it converts the exception the same way handleException does, but it also
		/// marks the device closed and sets exitThreadEvent before throwing. On success it sets
		/// exitThreadEvent and then deviceIsClosed.
		/// </summary>
		public virtual void close()
		{
			// The holder thread, both events and ThreadMethod are handed to HolderThread.Restart.
			// The thread it returns becomes jniHolderThread before any JNI call is made here.
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			jvalue[] jargs = new jvalue[0];
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "close", "() - Entry");
			}
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "close", "()V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "close", "() - Exception Occurred !!! ");
				}
				// The exception must be cleared before GetStackTrace and GetObjectClass, because
				// both are further JNI calls.
				ClearException();
				StringBuilder szStackTrace = new StringBuilder(2048);
				GetStackTrace(JNIExceptionPtr, szStackTrace, szStackTrace.Capacity);

				UIntPtr exceptionClass = GetObjectClass(JNIExceptionPtr);
				StringBuilder exceptionName = new StringBuilder(255);
				GetPropertyString(exceptionClass,"Name",exceptionName,exceptionName.Capacity);
				// Only the exact class name jpos.JposException takes this branch. A subclass has a
				// different name and falls through to the generic failure branch. The two error
				// codes are read from the throwable by property name.
				if(exceptionName.ToString().CompareTo("jpos.JposException") == 0)
				{
					int errorCode = GetPropertyInt(JNIExceptionPtr,"ErrorCode");
					int errorCodeExtended = GetPropertyInt(JNIExceptionPtr,"ErrorCodeExtended");
					if(traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Verbose, "close", " - POSException(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ") fired\nStack Trace:\n" + szStackTrace.ToString());
					}
					ibm.pos.serviceobjects.exceptions.PointOfServiceException exc1 = new ibm.pos.serviceobjects.exceptions.PointOfServiceException(errorCode, errorCodeExtended);
					DeleteLocalReference(exceptionClass);
					deviceIsClosed = true;
					// Signalled before the throw, so the holder thread still tears down the
					// listeners after a failed close.
					exitThreadEvent.Set();
					throw exc1;
				}
				else
				{
					if(traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Error, "close", " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + szStackTrace.ToString());
					}
					// Any other Java exception becomes OPOS_E_FAILURE with an extended code of 0.
					ibm.pos.serviceobjects.exceptions.PointOfServiceException exc1 = new ibm.pos.serviceobjects.exceptions.PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);
					DeleteLocalReference(exceptionClass);
					deviceIsClosed = true;
					exitThreadEvent.Set();
					throw exc1;
				}
			}
			else
			{
				try
				{
					if (traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Verbose, "close", "() - Before exitThreadEvent.Set()");
					}
					// On the success path only this Set can fail, and that failure is logged
					// rather than thrown, so deviceIsClosed below is still set.
					exitThreadEvent.Set();
				}
				catch (Exception e)
				{
					if (traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Error, "close", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
					}
				}
			}
			// A failed close sets deviceIsClosed above, so the finalizer and the
			// automatic-close thread do not try again.
			if (0 == JNIExceptionPtr.ToUInt64())
			{
				deviceIsClosed = true;
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "close", "() - Exit");
			}
		}

		/// <summary>
		/// The single-string methods create a Java string from arg1 for the call and delete it on
		/// both paths: before handleException, which never returns, and after a successful call.
		/// The Entry and Exit traces print jargs[0].l, which is the numeric handle rather than the
		/// string text.
		/// </summary>
		public virtual void resetStatistics(string arg1)
		{
			jvalue[] jargs = new jvalue[1];
			jargs[0].l=NewStringUTF(arg1);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "resetStatistics", "(" + jargs[0].l + ") - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "resetStatistics", "(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				DeleteLocalReference(jargs[0].l);
				handleException("resetStatistics", JNIExceptionPtr);
			}
			DeleteLocalReference(jargs[0].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "resetStatistics", "(" + jargs[0].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Same single-string shape as resetStatistics, calling the Java initializeMedium(String)
		/// method.
		/// </summary>
		public virtual void initializeMedium(string arg1)
		{
			jvalue[] jargs = new jvalue[1];
			jargs[0].l=NewStringUTF(arg1);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "initializeMedium", "(" + jargs[0].l + ") - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "initializeMedium", "(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				DeleteLocalReference(jargs[0].l);
				handleException("initializeMedium", JNIExceptionPtr);
			}
			DeleteLocalReference(jargs[0].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "initializeMedium", "(" + jargs[0].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Same single-string shape, calling the Java updateFirmware(String) method.
		/// </summary>
		public virtual void updateFirmware(string arg1)
		{
			jvalue[] jargs = new jvalue[1];
			jargs[0].l=NewStringUTF(arg1);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "updateFirmware", "(" + jargs[0].l + ") - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "updateFirmware", "(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				DeleteLocalReference(jargs[0].l);
				handleException("updateFirmware", JNIExceptionPtr);
			}
			DeleteLocalReference(jargs[0].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "updateFirmware", "(" + jargs[0].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Same no-argument shape as clearInput.
		/// </summary>
		public virtual void resumeQueryContent()
		{
			jvalue[] jargs = new jvalue[0];
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "resumeQueryContent", "() - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "resumeQueryContent", "()V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				handleException("resumeQueryContent", JNIExceptionPtr);
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "resumeQueryContent", "() - Exit ");
			}
		}

		/// <summary>
		/// Restarts the holder thread, reinitialises tracing under the device name, matches the
		/// name against the registry, reloads the JposEntries registry and calls Java open. Only a
		/// successful open marks the device as open, records the client process id and starts a
		/// watcher thread. A Java failure throws from handleException before any of that state
		/// changes.
		/// </summary>
		public virtual void open(string arg1, int OPOSAppProcessId)
		{
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			// Initialize SO's Trace file
            ((Logger)traceLogger).InitializeTrace("ElectronicJournal", arg1);
			// Verify the device name in the registry
			string sAlias = String.Empty;
			Microsoft.Win32.RegistryKey subKey;
			try
			{
				// Reads DeviceName under the OLEForRetail ElectronicJournal key for arg1. If the
				// key is missing, subKey is null and the GetValue call throws; the empty catch
				// then leaves sAlias as String.Empty. A non-string value makes the cast throw,
				// with the same result.
				subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\OLEForRetail\ServiceOPOS\ElectronicJournal\" + arg1);
				sAlias = (string)subKey.GetValue("DeviceName");

			} catch (Exception) { }
			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "open", "DeviceName=" + sAlias);
			}
			// This is a case-insensitive match only. With arg1 "ej1" and a registry DeviceName of
			// "EJ1", arg1 becomes "EJ1". Any other name leaves arg1 as given, so this step can
			// only change letter case.
			if (String.Compare(arg1, sAlias, true) == 0)
			{
				arg1 = sAlias;
			}
			// Runs before the Java open call, with the trace logger passed in for its own tracing.
			JposEntries.ReloadEntryRegistry(traceLogger);
			jvalue[] jargs = new jvalue[1];
			jargs[0].l=NewStringUTF(arg1);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "open", "(" + jargs[0].l + ") - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "open", "(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				DeleteLocalReference(jargs[0].l);
				handleException("open", JNIExceptionPtr);
			}
			DeleteLocalReference(jargs[0].l);
			if (0 == JNIExceptionPtr.ToUInt64())
			{
				deviceIsClosed = false;

				_proxyprocessid = OPOSAppProcessId;
				
				// Each successful open starts its own background watcher. The watcher reads
				// _proxyprocessid, which is set just above, on every poll.
				Thread automaticClose = new Thread(new ThreadStart(ProxyProcessAutomaticClose));
				automaticClose.IsBackground = true;
				automaticClose.Start();

				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "open", "Automatic Close Thread is now active for this device");
				}
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "open", "(" + jargs[0].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Passes arg1 as a Java string and arg2 as a Java String array of the same length, filled
		/// from arg2, then copies each element back into arg2 after the call. The caller must size
		/// arg2 beforehand: a one-element array receives one result, and an empty array gets
		/// nothing back. A null arg2 throws at arg2.Length before any JNI call.
		/// </summary>
		public virtual void retrieveMarkersDateTime(string arg1, ref string[] arg2)
		{
			jvalue[] jargs = new jvalue[2];
			jargs[0].l=NewStringUTF(arg1);
			UIntPtr stringClass = FindClass("java/lang/String");
			// The zero UIntPtr passed as the initial element means the array starts with null
			// entries until the loop fills them.
			jargs[1].l=NewObjectArray(arg2.Length, stringClass, new UIntPtr());
			for(int j = 0; j < arg2.Length; j++)
			{
				UIntPtr str = NewStringUTF(arg2[j]);
				SetObjectArrayElement(jargs[1].l, j, str);
			}
			int mustRelease = 0;
			IntPtr chars = new IntPtr();
			String str1 = "";
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "retrieveMarkersDateTime", "(" + jargs[0].l + ", " + jargs[1].l + ") - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "retrieveMarkersDateTime", "(Ljava/lang/String;[Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				DeleteLocalReference(jargs[0].l);
				DeleteLocalReference(jargs[1].l);
				handleException("retrieveMarkersDateTime", JNIExceptionPtr);
			}
			for(int j = 0; j < arg2.Length; j++)
			{
				// For each index the element handle is fetched, its characters are decoded with
				// PtrToStringAnsi and released if the bridge set mustRelease to 1, and the handle
				// is deleted before arg2[j] is overwritten.
				UIntPtr jStr1 = GetObjectArrayElement(jargs[1].l, j);
				chars = GetStringUTFChars(jStr1, ref mustRelease);
				str1 = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(chars);
				if (1 == mustRelease) 
				{
					ReleaseStringUTFChars(jStr1, chars);
				}
				DeleteLocalReference(jStr1);
				arg2[j] = str1;
			}
			DeleteLocalReference(jargs[0].l);
			DeleteLocalReference(jargs[1].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "retrieveMarkersDateTime", "(" + jargs[0].l + ", " + jargs[1].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Three strings are forwarded as Java strings, and all three references are deleted on
		/// both the failure and the success path.
		/// </summary>
		public virtual void queryContent(string arg1, string arg2, string arg3)
		{
			jvalue[] jargs = new jvalue[3];
			jargs[0].l=NewStringUTF(arg1);
			jargs[1].l=NewStringUTF(arg2);
			jargs[2].l=NewStringUTF(arg3);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "queryContent", "(" + jargs[0].l + ", " + jargs[1].l + ", " + jargs[2].l + ") - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "queryContent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				DeleteLocalReference(jargs[0].l);
				DeleteLocalReference(jargs[1].l);
				DeleteLocalReference(jargs[2].l);
				handleException("queryContent", JNIExceptionPtr);
			}
			DeleteLocalReference(jargs[0].l);
			DeleteLocalReference(jargs[1].l);
			DeleteLocalReference(jargs[2].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "queryContent", "(" + jargs[0].l + ", " + jargs[1].l + ", " + jargs[2].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Same no-argument shape as clearInput.
		/// </summary>
		public virtual void suspendPrintContent()
		{
			jvalue[] jargs = new jvalue[0];
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "suspendPrintContent", "() - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "suspendPrintContent", "()V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				handleException("suspendPrintContent", JNIExceptionPtr);
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "suspendPrintContent", "() - Exit ");
			}
		}

		/// <summary>
		/// Two-string form of the single-string pattern. Both references are deleted whether the
		/// call fails or succeeds.
		/// </summary>
		public virtual void printContent(string arg1, string arg2)
		{
			jvalue[] jargs = new jvalue[2];
			jargs[0].l=NewStringUTF(arg1);
			jargs[1].l=NewStringUTF(arg2);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "printContent", "(" + jargs[0].l + ", " + jargs[1].l + ") - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "printContent", "(Ljava/lang/String;Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				DeleteLocalReference(jargs[0].l);
				DeleteLocalReference(jargs[1].l);
				handleException("printContent", JNIExceptionPtr);
			}
			DeleteLocalReference(jargs[0].l);
			DeleteLocalReference(jargs[1].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "printContent", "(" + jargs[0].l + ", " + jargs[1].l + ") - Exit ");
			}
		}

		/// <summary>
		/// The level is passed as a Java int through the jvalue i field, matching the (I)V
		/// descriptor. No string reference is created, so nothing needs deleting.
		/// </summary>
		public virtual void checkHealth(int arg1)
		{
			jvalue[] jargs = new jvalue[1];
			jargs[0].i=arg1;
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "checkHealth", "(" + jargs[0].i + ") - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "checkHealth", "(I)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				handleException("checkHealth", JNIExceptionPtr);
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "checkHealth", "(" + jargs[0].i + ") - Exit ");
			}
		}

		/// <summary>
		/// Sends three ints and a Java String array built from arg4, and after the call reads each
		/// element back into arg4. Example: with arg4 = { "" }, the array has one entry and arg4[0]
		/// receives whatever Java stored there.
		/// </summary>
		public virtual void retrieveMarker(int arg1, int arg2, int arg3, ref string[] arg4)
		{
			jvalue[] jargs = new jvalue[4];
			jargs[0].i=arg1;
			jargs[1].i=arg2;
			jargs[2].i=arg3;
			UIntPtr stringClass = FindClass("java/lang/String");
			jargs[3].l=NewObjectArray(arg4.Length, stringClass, new UIntPtr());
			for(int j = 0; j < arg4.Length; j++)
			{
				UIntPtr str = NewStringUTF(arg4[j]);
				SetObjectArrayElement(jargs[3].l, j, str);
			}
			int mustRelease = 0;
			IntPtr chars = new IntPtr();
			String str1 = "";
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "retrieveMarker", "(" + jargs[0].i + ", " + jargs[1].i + ", " + jargs[2].i + ", " + jargs[3].l + ") - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "retrieveMarker", "(III[Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				DeleteLocalReference(jargs[3].l);
				handleException("retrieveMarker", JNIExceptionPtr);
			}
			for(int j = 0; j < arg4.Length; j++)
			{
				UIntPtr jStr1 = GetObjectArrayElement(jargs[3].l, j);
				chars = GetStringUTFChars(jStr1, ref mustRelease);
				str1 = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(chars);
				if (1 == mustRelease) 
				{
					ReleaseStringUTFChars(jStr1, chars);
				}
				DeleteLocalReference(jStr1);
				arg4[j] = str1;
			}
			DeleteLocalReference(jargs[3].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "retrieveMarker", "(" + jargs[0].i + ", " + jargs[1].i + ", " + jargs[2].i + ", " + jargs[3].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Single-string pattern, calling the Java addMarker(String) method.
		/// </summary>
		public virtual void addMarker(string arg1)
		{
			jvalue[] jargs = new jvalue[1];
			jargs[0].l=NewStringUTF(arg1);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "addMarker", "(" + jargs[0].l + ") - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "addMarker", "(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				DeleteLocalReference(jargs[0].l);
				handleException("addMarker", JNIExceptionPtr);
			}
			DeleteLocalReference(jargs[0].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "addMarker", "(" + jargs[0].l + ") - Exit ");
			}
		}

		/// <summary>
		/// arg1 goes over as a Java string and arg2 as a Java int array of the same length, seeded
		/// with arg2's values. The array is copied back after the call, so with a one-element arg2,
		/// the value Java writes at index 0 ends up in arg2[0].
		/// </summary>
		public virtual void compareFirmwareVersion(string arg1, ref int[] arg2)
		{
			jvalue[] jargs = new jvalue[2];
			jargs[0].l=NewStringUTF(arg1);
			jargs[1].l=NewIntArray(arg2.Length);
			SetIntArrayRegion(jargs[1].l, 0, arg2.Length, arg2);
			int mustRelease = 0;
			IntPtr chars = new IntPtr();
			UIntPtr javaMethodID;
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "compareFirmwareVersion", "(" + jargs[0].l + ", " + jargs[1].l + ") - Entry ");
			}
			ClearException();
			javaMethodID = GetMethodID(JNIObjectInstance, "compareFirmwareVersion", "(Ljava/lang/String;[I)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				DeleteLocalReference(jargs[0].l);
				DeleteLocalReference(jargs[1].l);
				handleException("compareFirmwareVersion", JNIExceptionPtr);
			}
			// mustRelease is preset to 1 and passed by ref. The release below runs only if it is
			// still 1 after GetIntArrayElements returns.
			mustRelease = 1;
			chars = GetIntArrayElements(jargs[1].l, ref mustRelease);
			System.Runtime.InteropServices.Marshal.Copy(chars, arg2, 0, arg2.Length);
			if (1 == mustRelease)
			{
				// Mode 0 copies the buffer back to the Java array and frees it. By this point the
				// values have already been copied into arg2.
				ReleaseIntArrayElements(jargs[1].l, chars, 0);
			}

			DeleteLocalReference(jargs[0].l);
			DeleteLocalReference(jargs[1].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "compareFirmwareVersion", "(" + jargs[0].l + ", " + jargs[1].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Same no-argument shape as clearInput.
		/// </summary>
		public virtual void clearOutput()
		{
			jvalue[] jargs = new jvalue[0];
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "clearOutput", "() - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "clearOutput", "()V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				handleException("clearOutput", JNIExceptionPtr);
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "clearOutput", "() - Exit ");
			}
		}

		/// <summary>
		/// Like retrieveMarker, but with an int and two strings ahead of the String array. The int
		/// needs no JNI reference, so only the three object handles are deleted.
		/// </summary>
		public virtual void retrieveMarkerByDateTime(int arg1, string arg2, string arg3, ref string[] arg4)
		{
			jvalue[] jargs = new jvalue[4];
			jargs[0].i=arg1;
			jargs[1].l=NewStringUTF(arg2);
			jargs[2].l=NewStringUTF(arg3);
			UIntPtr stringClass = FindClass("java/lang/String");
			jargs[3].l=NewObjectArray(arg4.Length, stringClass, new UIntPtr());
			for(int j = 0; j < arg4.Length; j++)
			{
				UIntPtr str = NewStringUTF(arg4[j]);
				SetObjectArrayElement(jargs[3].l, j, str);
			}
			int mustRelease = 0;
			IntPtr chars = new IntPtr();
			String str1 = "";
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "retrieveMarkerByDateTime", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].l + ", " + jargs[3].l + ") - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "retrieveMarkerByDateTime", "(ILjava/lang/String;Ljava/lang/String;[Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				DeleteLocalReference(jargs[1].l);
				DeleteLocalReference(jargs[2].l);
				DeleteLocalReference(jargs[3].l);
				handleException("retrieveMarkerByDateTime", JNIExceptionPtr);
			}
			for(int j = 0; j < arg4.Length; j++)
			{
				UIntPtr jStr1 = GetObjectArrayElement(jargs[3].l, j);
				chars = GetStringUTFChars(jStr1, ref mustRelease);
				str1 = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(chars);
				if (1 == mustRelease) 
				{
					ReleaseStringUTFChars(jStr1, chars);
				}
				DeleteLocalReference(jStr1);
				arg4[j] = str1;
			}
			DeleteLocalReference(jargs[1].l);
			DeleteLocalReference(jargs[2].l);
			DeleteLocalReference(jargs[3].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "retrieveMarkerByDateTime", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].l + ", " + jargs[3].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Same no-argument shape, forwarding to the Java release method.
		/// </summary>
		public virtual void release()
		{
			jvalue[] jargs = new jvalue[0];
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "release", "() - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "release", "()V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				handleException("release", JNIExceptionPtr);
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "release", "() - Exit ");
			}
		}

		/// <summary>
		/// Same no-argument shape as clearInput.
		/// </summary>
		public virtual void cancelQueryContent()
		{
			jvalue[] jargs = new jvalue[0];
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "cancelQueryContent", "() - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "cancelQueryContent", "()V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				handleException("cancelQueryContent", JNIExceptionPtr);
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "cancelQueryContent", "() - Exit ");
			}
		}

		public virtual void resumePrintContent()
		{
			jvalue[] jargs = new jvalue[0];
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "resumePrintContent", "() - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "resumePrintContent", "()V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				handleException("resumePrintContent", JNIExceptionPtr);
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "resumePrintContent", "() - Exit ");
			}
		}

		/// <summary>
		/// Same no-argument shape, forwarding to the Java eraseMedium method.
		/// </summary>
		public virtual void eraseMedium()
		{
			jvalue[] jargs = new jvalue[0];
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "eraseMedium", "() - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "eraseMedium", "()V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				handleException("eraseMedium", JNIExceptionPtr);
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "eraseMedium", "() - Exit ");
			}
		}

		public virtual void suspendQueryContent()
		{
			jvalue[] jargs = new jvalue[0];
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "suspendQueryContent", "() - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "suspendQueryContent", "()V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				handleException("suspendQueryContent", JNIExceptionPtr);
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "suspendQueryContent", "() - Exit ");
			}
		}

		/// <summary>
		/// Single-string pattern, calling the Java updateStatistics(String) method.
		/// </summary>
		public virtual void updateStatistics(string arg1)
		{
			jvalue[] jargs = new jvalue[1];
			jargs[0].l=NewStringUTF(arg1);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "updateStatistics", "(" + jargs[0].l + ") - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "updateStatistics", "(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				DeleteLocalReference(jargs[0].l);
				handleException("updateStatistics", JNIExceptionPtr);
			}
			DeleteLocalReference(jargs[0].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "updateStatistics", "(" + jargs[0].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Same no-argument shape as clearInput.
		/// </summary>
		public virtual void cancelPrintContent()
		{
			jvalue[] jargs = new jvalue[0];
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "cancelPrintContent", "() - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "cancelPrintContent", "()V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				handleException("cancelPrintContent", JNIExceptionPtr);
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "cancelPrintContent", "() - Exit ");
			}
		}

		/// <summary>
		/// Forwards a direct-IO command with an int, an int array passed both ways, and an optional
		/// string. arg3 must be null or a string; any other type makes the cast below throw
		/// InvalidCastException before the Java call.
		/// </summary>
		public virtual void directIO(int arg1, ref int[] arg2, ref object arg3)
		{
			ClearException();
			jvalue[] jargs = new jvalue[0x3];
			jargs[0].i=arg1;
			// The Java int array holds arg2.Length elements, as the copy-in and copy-back use.
			jargs[1].l=NewIntArray(arg2.Length);
			SetIntArrayRegion(jargs[1].l, 0, arg2.Length, arg2);
			// A null arg3 is passed as a null Java reference. It comes back as null; arg2 is
			// copied back either way.
			if (arg3 == null)
			{
				jargs[2].l = new UIntPtr();
			}
			else
			{
				jargs[2].l=NewStringUTF((string)arg3);
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "directIO", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].l 
				                  + ") - Entry ");
			}
			// The descriptor declares Object as the third parameter, so either a Java String or a
			// null handle satisfies it.
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				DeleteLocalReference(jargs[1].l);
				DeleteLocalReference(jargs[2].l);
				handleException("directIO", JNIExceptionPtr);
			}
			int mustRelease = 1;
			// The array is copied back the same way as in compareFirmwareVersion, with mustRelease
			// starting from its preset value of 1.
			IntPtr chars = GetIntArrayElements(jargs[1].l, ref mustRelease);
			System.Runtime.InteropServices.Marshal.Copy(chars, arg2, 0, arg2.Length);
			if (1 == mustRelease)
			{
				ReleaseIntArrayElements(jargs[1].l, chars, 0);
			}
			DeleteLocalReference(jargs[1].l);
			// The third argument is read back from the same handle that was passed in.
			// GetStringUTFChars writes mustRelease again before it decides whether
			// ReleaseStringUTFChars runs.
			if (jargs[2].l == new UIntPtr())
			{
				arg3=null;
			}
			else
			{
				String str1 = "";
				chars = GetStringUTFChars(jargs[2].l, ref mustRelease);
				str1 = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(chars);
				if (1 == mustRelease) 
				{
					ReleaseStringUTFChars(jargs[2].l, chars);
				}
				arg3=str1;
			}
			DeleteLocalReference(jargs[2].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "directIO", "(" + arg1 + ", " + arg2[0] + ", " + (string)arg3 + ") - Exit");
			}
		}

		/// <summary>
		/// Sends an int and a Java String array sized and filled from arg2, then reads each element
		/// back into arg2 after the call, as retrieveMarker does.
		/// </summary>
		public virtual void retrieveCurrentMarker(int arg1, ref string[] arg2)
		{
			jvalue[] jargs = new jvalue[2];
			jargs[0].i=arg1;
			UIntPtr stringClass = FindClass("java/lang/String");
			jargs[1].l=NewObjectArray(arg2.Length, stringClass, new UIntPtr());
			for(int j = 0; j < arg2.Length; j++)
			{
				UIntPtr str = NewStringUTF(arg2[j]);
				SetObjectArrayElement(jargs[1].l, j, str);
			}
			int mustRelease = 0;
			IntPtr chars = new IntPtr();
			String str1 = "";
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "retrieveCurrentMarker", "(" + jargs[0].i + ", " + jargs[1].l + ") - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "retrieveCurrentMarker", "(I[Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				DeleteLocalReference(jargs[1].l);
				handleException("retrieveCurrentMarker", JNIExceptionPtr);
			}
			for(int j = 0; j < arg2.Length; j++)
			{
				UIntPtr jStr1 = GetObjectArrayElement(jargs[1].l, j);
				chars = GetStringUTFChars(jStr1, ref mustRelease);
				str1 = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(chars);
				if (1 == mustRelease) 
				{
					ReleaseStringUTFChars(jStr1, chars);
				}
				DeleteLocalReference(jStr1);
				arg2[j] = str1;
			}
			DeleteLocalReference(jargs[1].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "retrieveCurrentMarker", "(" + jargs[0].i + ", " + jargs[1].l + ") - Exit ");
			}
		}

		/// <summary>
		/// arg1 passes straight through as the Java int argument, and this call returns only when
		/// the Java claim returns.
		/// </summary>
		public virtual void claim(int arg1)
		{
			jvalue[] jargs = new jvalue[1];
			jargs[0].i=arg1;
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "claim", "(" + jargs[0].i + ") - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "claim", "(I)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				handleException("claim", JNIExceptionPtr);
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "claim", "(" + jargs[0].i + ") - Exit ");
			}
		}

		/// <summary>
		/// Single-string pattern, calling the Java printContentFile(String) method.
		/// </summary>
		public virtual void printContentFile(string arg1)
		{
			jvalue[] jargs = new jvalue[1];
			jargs[0].l=NewStringUTF(arg1);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "printContentFile", "(" + jargs[0].l + ") - Entry ");
			}
			ClearException();
			UIntPtr javaMethodID = GetMethodID(JNIObjectInstance, "printContentFile", "(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance,javaMethodID,jargs);
			UIntPtr JNIExceptionPtr = ExceptionOccurred();
			if(0 != JNIExceptionPtr.ToUInt64())
			{
				DeleteLocalReference(jargs[0].l);
				handleException("printContentFile", JNIExceptionPtr);
			}
			DeleteLocalReference(jargs[0].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "printContentFile", "(" + jargs[0].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Converts a pending Java throwable into a PointOfServiceException and always throws, on
		/// both branches. It logs, clears the pending exception so the following JNI calls are
		/// allowed, fetches the stack trace into a 2048-character buffer and reads the class name.
		/// A jpos.JposException passes on its ErrorCode and ErrorCodeExtended; every other class
		/// maps to OPOS_E_FAILURE with an extended code of 0. Callers rely on the throw to skip
		/// their success path.
		/// </summary>
		protected virtual void handleException(string methodName, UIntPtr throwable)
		{
			if(traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Error, methodName, " - Exception Occurred"); 
			}  
			ClearException();
			UIntPtr pCls = GetObjectClass(throwable);
			StringBuilder szStackTrace = new StringBuilder(2048);
			szStackTrace.EnsureCapacity(2048);
			GetStackTrace(throwable, szStackTrace, szStackTrace.Capacity);

			StringBuilder exceptionName = new StringBuilder(255);
			exceptionName.EnsureCapacity(255);
			GetPropertyString(pCls,"Name",exceptionName,exceptionName.Capacity);
			// The comparison is against the exact class name, so a subclass of jpos.JposException
			// takes the generic branch.
			if(exceptionName.ToString().CompareTo("jpos.JposException") == 0)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, methodName, " - JPOS Exception Occurred");
				}
				int errorCode = GetPropertyInt(throwable,"ErrorCode");
				int errorCodeExtended = GetPropertyInt(throwable,"ErrorCodeExtended");
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, methodName, " - POSException(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ") fired.\nStack Trace:\n" + szStackTrace.ToString());
				}
				ibm.pos.serviceobjects.exceptions.PointOfServiceException exc1 = new ibm.pos.serviceobjects.exceptions.PointOfServiceException(errorCode, errorCodeExtended);
				// The class reference is deleted just before the throw, because no code after the
				// throw runs.
				DeleteLocalReference(pCls);
				throw exc1;

			}
			else
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Error, methodName, " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + szStackTrace.ToString());
				}
				ibm.pos.serviceobjects.exceptions.PointOfServiceException exc1 = new ibm.pos.serviceobjects.exceptions.PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);
				DeleteLocalReference(pCls);
				throw exc1;
			}
		}

		/// <summary>
		/// Runs on the watcher thread started by open. It looks up the client process by id and
		/// polls once a second while that process is alive. When the lookup throws, which
		/// Process.GetProcessById does once no process has that id, it logs and falls into finally.
		/// There, if the device is still open, it calls close and swallows any failure, so this
		/// thread always ends without an unhandled exception.
		/// </summary>
		public virtual void ProxyProcessAutomaticClose()
		{
			try
			{
				try
				{
					if (traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Try get proxy process by id " + _proxyprocessid.ToString());
					}
					Process proxyProcess = System.Diagnostics.Process.GetProcessById(_proxyprocessid);
					while (proxyProcess != null)
					{
						proxyProcess = System.Diagnostics.Process.GetProcessById(_proxyprocessid);
						// When HasExited is true the next lookup happens immediately, so after the
						// process exits the loop turns at once until GetProcessById throws.
						Thread.Sleep(proxyProcess.HasExited ? 0 : 1000);
					}
					if (traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid.ToString() + " is valid.");
					}
				}
				catch (Exception ex)
				{
					if (traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid.ToString() + " is not valid. ");
						traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", ex.Message);
					}
				}
			}
			finally
			{
				// deviceIsClosed is read here, after polling ends, so a close the client made
				// while this thread was polling skips the automatic close.
				if (!deviceIsClosed)//RFE0053099
				{
					if (traceLogger.isActive())
					{
						traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Calling Automatic Close Feature");
					}
					try
					{
						close();
					}
					catch
					{ //RFE0053099
						//Any exception here, is because device is already closed, not necessary to inform the user
						//The point here is if the device were closed, we avoid any dead thread.
						if (traceLogger.isActive())
						{
							traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Automatic Close couldn't be performed");
						}
					}
				}
			}
		}
		#endregion

		#endregion /* methods */
	}
}

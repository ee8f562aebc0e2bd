/*
 * Wraps a Java check-scanner device object in a .NET class, sending each method call and property
 * access through native bridge entry points and turning any pending Java exception into a thrown
 * PointOfServiceException. A background holder thread, started by the constructor and replaced by
 * open and close through HolderThread.Restart, creates the Java device and listener objects and
 * registers four listeners. It then sets threadReadyEvent and waits on exitThreadEvent before it
 * unregisters the listeners and deletes its references. Java callbacks arrive through four stored
 * delegates that raise the matching .NET events; the error callback blocks until
 * ErrorResponseSetSignal so a handler can choose the response. After a successful open, a second
 * background thread polls the owning process and calls close if that process disappears while the
 * device is still open.
 */
using System;
using System.Threading;
using System.Text;
using Microsoft.Win32;
using ibm.pos.serviceobjects.JNI;
using ibm.pos.serviceobjects.events.JNI;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.events;

namespace ibm.pos.serviceobjects
{
	/// <summary>
	/// Summary description for CheckScannerBase.
	/// </summary>
	public class CheckScannerBase : MarshalByRefObject
	{
		/// <summary>
		/// Handle to the Java device object that ThreadMethod creates. Every method and property
		/// proxy passes it as the call target, so it can be used only after the constructor's wait
		/// on threadReadyEvent has returned.
		/// </summary>
		protected UIntPtr JNIObjectInstance;
		/// <summary>
		/// Handle to the single listener object that ThreadMethod passes to every add and remove
		/// call. All four native delegates are attached to it, so callbacks of every listener type
		/// arrive through this one object.
		/// </summary>
		protected UIntPtr JNIEventInterface;
		/// <summary>
		/// Starts true. open sets it false only when the Java open raised no exception. close sets
		/// it true on success and on both of its exception branches. The finalizer and
		/// ProxyProcessAutomaticClose call close only while it is false.
		/// </summary>
		protected bool deviceIsClosed = true;
		protected SOTraceLogger traceLogger;
		/// <summary>
		/// open and close overwrite this with the value HolderThread.Restart returns, so it need
		/// not be the thread the constructor started.
		/// </summary>
		protected Thread jniHolderThread;
		/// <summary>
		/// Manual-reset: once ThreadMethod sets it, WaitOne returns at once for every later waiter
		/// until the event is reset.
		/// </summary>
		protected ManualResetEvent threadReadyEvent = new ManualResetEvent(false);
		/// <summary>
		/// Set by a successful close, by both close failure branches and by the finalizer.
		/// ThreadMethod waits on it before it removes the listeners and deletes its two references.
		/// </summary>
		protected ManualResetEvent exitThreadEvent = new ManualResetEvent(false);
		/// <summary>
		/// Auto-reset: each ErrorResponseSetSignal call releases exactly one ErrorEventJNIDelegate
		/// blocked in WaitOne, and the event then returns to unsignaled. A Set made while nothing
		/// waits stays signaled and lets the next error callback pass without waiting.
		/// </summary>
		protected AutoResetEvent ErrorResponseWaitHandler = new AutoResetEvent(false);
		/// <summary>
		/// Process id that open records from OPOSAppProcessId; ProxyProcessAutomaticClose reads
		/// this field on every poll. Zero until open or the ProxyProcessId setter assigns it.
		/// </summary>
		protected int _proxyprocessid = 0;

		#region DllImports
		/// <summary>
		/// Bridge entry points. Handles come back as UIntPtr and are tested against zero to mean
		/// none, as the ExceptionOccurred results are throughout the class.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern bool InitializeJVM([System.Runtime.InteropServices.In] System.String ClassPath, [System.Runtime.InteropServices.In] System.String LibraryPath);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern bool DestroyJavaVM();

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void ClearException();

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern bool ExceptionCheck();

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern UIntPtr FindClass([System.Runtime.InteropServices.In] System.String szClassName);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern UIntPtr GetObjectClass([System.Runtime.InteropServices.In] UIntPtr pObject);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern bool GetPropertyBool([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] System.String szProperty);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void SetPropertyBool([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] System.String szProperty, [System.Runtime.InteropServices.In] bool bValue);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern byte GetPropertyByte([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] System.String szProperty);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern int GetPropertyInt([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] System.String szProperty);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern long GetPropertyLong([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] System.String szProperty);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void SetPropertyInt([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] System.String szProperty, [System.Runtime.InteropServices.In] int nValue);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void SetPropertyLong([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] System.String szProperty, [System.Runtime.InteropServices.In] long nValue);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewDeviceClass([System.Runtime.InteropServices.In] System.String szClassName);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewClassInstance([System.Runtime.InteropServices.In] System.String szClassName, [System.Runtime.InteropServices.In] System.String szConstructorSignature, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] JNI.jvalue[] args);

		/// <summary>
		/// Fills szValue as an ANSI string. Callers pass the builder's Capacity as nSize: 65536 for
		/// the string properties and 255 for a class name.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void GetPropertyString([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] System.String szProperty, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] System.Text.StringBuilder szValue, [System.Runtime.InteropServices.In] int nSize);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void SetPropertyString([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] System.String szProperty, [System.Runtime.InteropServices.In] System.String szValue);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void CallVoidMethod([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] UIntPtr mid, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] JNI.jvalue[] jValues);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern UIntPtr CallToStringMethod([System.Runtime.InteropServices.In] UIntPtr pObject);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewStringUTF([System.Runtime.InteropServices.In] System.String szText);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void DeleteLocalReference([System.Runtime.InteropServices.In] UIntPtr pObject);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewIntArray([System.Runtime.InteropServices.In] int nSize);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewByteArray([System.Runtime.InteropServices.In] int nSize);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern int GetArrayLength([System.Runtime.InteropServices.In] UIntPtr pObject);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern UIntPtr GetMethodID([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] System.String szMethod, [System.Runtime.InteropServices.In] System.String szDescriptor);

		/// <summary>
		/// Returns the pending Java exception as a handle, or zero when there is none. The proxies
		/// call it right after their Java call.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern UIntPtr ExceptionOccurred();

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void SetIntArrayRegion([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] int nStart, [System.Runtime.InteropServices.In] int nLength, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] int[] pBuffer);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void SetByteArrayRegion([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] int nStart, [System.Runtime.InteropServices.In] int nLength, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] byte[] pBuffer);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern UIntPtr NewObjectArray([System.Runtime.InteropServices.In] int nSize, [System.Runtime.InteropServices.In] UIntPtr pElementType, [System.Runtime.InteropServices.In] UIntPtr pInitializedClass);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void SetObjectArrayElement([System.Runtime.InteropServices.In] UIntPtr pObjectArray, [System.Runtime.InteropServices.In] int nIndex, [System.Runtime.InteropServices.In] UIntPtr pObject);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern UIntPtr GetObjectArrayElement([System.Runtime.InteropServices.In] UIntPtr pObjectArray, [System.Runtime.InteropServices.In] int nIndex);

		/// <summary>
		/// mustRelease is a ref flag that the bridge may update. Callers release the characters
		/// only when it comes back as 1.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern IntPtr GetStringUTFChars([System.Runtime.InteropServices.In] UIntPtr pString, ref int mustRelease);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern IntPtr GetIntArrayElements([System.Runtime.InteropServices.In] UIntPtr pIntArry, ref int mustRelease);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern IntPtr GetByteArrayElements([System.Runtime.InteropServices.In] UIntPtr pIntArry, ref int mustRelease);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void ReleaseIntArrayElements([System.Runtime.InteropServices.In] UIntPtr pArray, IntPtr pElements, [System.Runtime.InteropServices.In] int nMode);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void ReleaseByteArrayElements([System.Runtime.InteropServices.In] UIntPtr pArray, IntPtr pElements, [System.Runtime.InteropServices.In] int nMode);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void ReleaseStringUTFChars([System.Runtime.InteropServices.In] UIntPtr pString, [System.Runtime.InteropServices.In] IntPtr utf);

		/// <summary>
		/// Passes the delegate as a native function pointer. The managed delegate must stay
		/// reachable for as long as native code can call it, which is why ThreadMethod stores each
		/// delegate in a field before handing it over.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void SetDataEventJNIDelegate([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] ibm.pos.serviceobjects.events.JNI.DataEventJNIDelegate lpDelegate);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void SetStatusUpdateEventJNIDelegate([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] ibm.pos.serviceobjects.events.JNI.StatusUpdateEventJNIDelegate lpDelegate);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void SetErrorEventJNIDelegate([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] ibm.pos.serviceobjects.events.JNI.ErrorEventJNIDelegate lpDelegate);
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void SetOutputCompleteEventJNIDelegate([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] ibm.pos.serviceobjects.events.JNI.OutputCompleteEventJNIDelegate lpDelegate);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void SetDirectIOEventJNIDelegate([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] ibm.pos.serviceobjects.events.JNI.DirectIOEventJNIDelegate lpDelegate);

		/// <summary>
		/// ImageData uses this call and GetPropertyByteArray as a pair: first it gets the size,
		/// then it hands over a caller-allocated buffer of exactly that size.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern int GetPropertyByteArrayLen([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] System.String szProperty);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void GetPropertyByteArray([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] System.String szProperty, [System.Runtime.InteropServices.Out] System.Byte[] pByte, [System.Runtime.InteropServices.In] int Size);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern int GetPropertyIntArrayLen([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] System.String szProperty);

		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void GetPropertyIntArray([System.Runtime.InteropServices.In] UIntPtr pObject, [System.Runtime.InteropServices.In] System.String szProperty, [System.Runtime.InteropServices.Out] System.Int32[] pByte, [System.Runtime.InteropServices.In] int Size);

		/// <summary>
		/// Writes the throwable's stack trace as an ANSI string into szValue, limited by nSize.
		/// handleException and close pass 2048.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("JNIBridge.dll")]
		private static extern void GetStackTrace([System.Runtime.InteropServices.In] UIntPtr pThrowable, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] System.Text.StringBuilder szValue, [System.Runtime.InteropServices.In] int nSize);

		#endregion

		#region ThreadMethod

		/// <summary>
		/// Runs on jniHolderThread from construction or open until a close. It creates the Java objects,
		/// registers the four listeners, signals readiness, then parks until close. Teardown runs
		/// in reverse after exitThreadEvent is set. Listener registration failures are only traced;
		/// the constructor is released either way.
		/// </summary>
		protected virtual void ThreadMethod()
		{
			// Both objects are created on the holder thread before any listener work. Other
			// threads use these handles only after threadReadyEvent is set further down.
			JNIObjectInstance = NewDeviceClass(@"jpos/CheckScanner");
			JNIEventInterface = NewDeviceClass(@"GeneralEventListener");

			// One argument array serves all eight add and remove calls, so the exact listener
			// handle that is registered is the one later unregistered.
			JNI.jvalue[] args1 = new JNI.jvalue[1];
			args1[0].l = JNIEventInterface;
			UIntPtr method;
			UIntPtr ex;

			// Starts the trace with no instance name. open calls InitializeTrace again with the
			// device name once that name is known.
			traceLogger.InitializeTrace("CheckScanner", String.Empty);

			// Each delegate is stored in its field before it is attached, so it stays referenced
			// for as long as the native side may invoke it.
			statusUpdateEventJNIDelegate = new StatusUpdateEventJNIDelegate(StatusUpdateEventJNIDelegate);
			SetStatusUpdateEventJNIDelegate(JNIEventInterface, statusUpdateEventJNIDelegate);
			// The method is looked up by name and JNI descriptor: one StatusUpdateListener
			// argument and a void result. The same lookup form is used for each add and remove
			// call.
			method = GetMethodID(JNIObjectInstance, "addStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addStatusUpdateListener");
			}
			// Each add call is followed by ExceptionOccurred so that a pending Java exception is
			// seen before the next JNI call. The pending exception is traced and cleared.
			CallVoidMethod(JNIObjectInstance, method, args1);

			ex = ExceptionOccurred();
			if (ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addStatusUpdateListener");
				}
				ClearException();
			}

			// The data listener follows the same order as the status listener: create and store
			// the delegate, attach it, look up the method, call it, then check and clear any
			// exception.
			dataEventJNIDelegate = new DataEventJNIDelegate(DataEventJNIDelegate);
			SetDataEventJNIDelegate(JNIEventInterface, dataEventJNIDelegate);

			method = GetMethodID(JNIObjectInstance, "addDataListener", "(Ljpos/events/DataListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addDataListener");
			}
			CallVoidMethod(JNIObjectInstance, method, args1);

			ex = ExceptionOccurred();
			if (ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDataListener");
				}
				ClearException();
			}

			// A failure to register one listener is cleared here, so the remaining registrations
			// and the readiness signal still run.
			directIOEventJNIDelegate = new DirectIOEventJNIDelegate(DirectIOEventJNIDelegate);
			SetDirectIOEventJNIDelegate(JNIEventInterface, directIOEventJNIDelegate);
			method = GetMethodID(JNIObjectInstance, "addDirectIOListener", "(Ljpos/events/DirectIOListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addDirectIOListener");
			}
			CallVoidMethod(JNIObjectInstance, method, args1);

			ex = ExceptionOccurred();
			if (ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addDirectIOListener");
				}
				ClearException();
			}

			errorEventJNIDelegate = new ErrorEventJNIDelegate(ErrorEventJNIDelegate);
			SetErrorEventJNIDelegate(JNIEventInterface, errorEventJNIDelegate);

			method = GetMethodID(JNIObjectInstance, "addErrorListener", "(Ljpos/events/ErrorListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling addErrorListener");
			}
			CallVoidMethod(JNIObjectInstance, method, args1);

			ex = ExceptionOccurred();
			if (ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling addErrorListener");
				}
				ClearException();
			}

			traceLogger.ReleaseListener();

			// Releases the constructor's WaitOne. Because every registration failure above was
			// cleared rather than thrown, this line is reached even when Java rejected a listener.
			threadReadyEvent.Set();

			// wait until Close() is called to release jpos objects and breakdown JVM...
			exitThreadEvent.WaitOne();

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Entering...");
			}

			// Pauses 2000 ms after the exit signal before anything is detached. The "Waiting 2
			// Seconds" trace below is written after the pause, not before it.
			Thread.Sleep(2000);
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", @"Waiting 2 Seconds ...");
			}

			// Listeners are removed in the same order they were added, each call passing the args1
			// array built before registration.
			method = GetMethodID(JNIObjectInstance, "removeStatusUpdateListener", "(Ljpos/events/StatusUpdateListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeStatusUpdateListener");
			}
			CallVoidMethod(JNIObjectInstance, method, args1);

			ex = ExceptionOccurred();
			if (ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeStatusUpdateListener");
				}
				ClearException();
			}

			method = GetMethodID(JNIObjectInstance, "removeDataListener", "(Ljpos/events/DataListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDataListener");
			}
			CallVoidMethod(JNIObjectInstance, method, args1);

			ex = ExceptionOccurred();
			if (ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDataListener");
				}
				ClearException();
			}

			method = GetMethodID(JNIObjectInstance, "removeDirectIOListener", "(Ljpos/events/DirectIOListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeDirectIOListener");
			}
			CallVoidMethod(JNIObjectInstance, method, args1);

			ex = ExceptionOccurred();
			if (ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeDirectIOListener");
				}
				ClearException();
			}

			method = GetMethodID(JNIObjectInstance, "removeErrorListener", "(Ljpos/events/ErrorListener;)V");
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Calling removeErrorListener");
			}
			CallVoidMethod(JNIObjectInstance, method, args1);

			ex = ExceptionOccurred();
			if (ex.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ThreadMethod", " - Exception Occurred calling removeErrorListener");
				}
				ClearException();
			}

			// The references are deleted only after all four remove calls, because each of those
			// calls still passes JNIEventInterface as its argument.
			DeleteLocalReference(JNIEventInterface);
			DeleteLocalReference(JNIObjectInstance);

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ThreadMethod", "() - Exit ");
			}
		}
		#endregion

		// The ThreadMethod performs the operation...
		// The 'jniHolderThread' is the thread...which is run and synchronized with 'threadReadyEvent' using WaitOne and Set.

		public CheckScannerBase()
		{
			// The logger must exist before the thread starts, since ThreadMethod calls
			// InitializeTrace on it straight away.
			traceLogger = new SOTraceLogger();

			// Setup and execute the thread to launch JVM, etc...
			jniHolderThread = new Thread(new ThreadStart(ThreadMethod));
			// Marked background so that this thread, parked on exitThreadEvent, does not by itself
			// keep the process alive.
			jniHolderThread.IsBackground = true;
			jniHolderThread.Start();

			// Wait for thread initialization to complete. Set in ThreadMethod() once the listeners are added
			threadReadyEvent.WaitOne();
		}

		#region Unmanaged Delegates
		/// <summary>
		/// Field copies of the callbacks that ThreadMethod hands to the bridge. Holding them here
		/// keeps them from being garbage-collected while native code still holds their function
		/// pointers.
		/// </summary>
		protected StatusUpdateEventJNIDelegate statusUpdateEventJNIDelegate;
		protected DataEventJNIDelegate dataEventJNIDelegate;
		protected DirectIOEventJNIDelegate directIOEventJNIDelegate;
		protected ErrorEventJNIDelegate errorEventJNIDelegate;

		#endregion Unmanaged Delegates

		#region Events
		/// <summary>
		/// Manages instances of <see cref="ibm.pos.serviceobjects.events.StatusUpdateListener"/>.
		/// </summary>
		/// <remarks>
		/// when using events in COPOS we need to remove the reference 
		/// added with the AddListener method, how ever the Framework
		/// doesn't provide any way to check if an event is handled or
		/// its handle is null, so we need to use the code we have below,
		/// but we still want to give the developer the feature of 
		/// interactively add and remove listeners, so we expose the event
		/// handle for interacting with User, and after removing all
		/// the user listeners we target only on the listener added to get 
		/// the events from jpos, in this way we completly adhere to OO 
		/// principle, if you adhere to this scheme, please allways modify 
		/// the add and remove methods to respond to your own preferences.
		/// </remarks>
		public event StatusUpdateEvent statusUpdateEvents { add{ statusUpdateHandler += value; } remove{ statusUpdateHandler -= value; } }
		/// <summary>
		/// Backing multicast delegate that StatusUpdateEventJNIDelegate invokes directly. It is
		/// null until a subscriber is added through the statusUpdateEvents accessors.
		/// </summary>
		StatusUpdateEvent statusUpdateHandler;
		/// <summary>
		/// Manages instances of <see cref="ibm.pos.serviceobjects.events.DataListener"/>.
		/// </summary>
		/// <remarks>
		/// when using events in COPOS we need to remove the reference 
		/// added with the AddListener method, how ever the Framework
		/// doesn't provide any way to check if an event is handled or
		/// its handle is null, so we need to use the code we have below,
		/// but we still want to give the developer the feature of 
		/// interactively add and remove listeners, so we expose the event
		/// handle for interacting with User, and after removing all
		/// the user listeners we target only on the listener added to get 
		/// the events from jpos, in this way we completly adhere to OO 
		/// principle, if you adhere to this scheme, please allways modify 
		/// the add and remove methods to respond to your own preferences.
		/// </remarks>
		public event DataEvent dataEvents { add{ dataHandler += value; } remove{ dataHandler -= value; } }
		/// <summary>
		/// Backing delegate for dataEvents, invoked by DataEventJNIDelegate. It is null while
		/// nothing is subscribed.
		/// </summary>
		DataEvent dataHandler;
		/// <summary>
		/// Manages instances of <see cref="ibm.pos.serviceobjects.events.DirectIOListener"/>.
		/// </summary>
		/// <remarks>
		/// when using events in COPOS we need to remove the reference 
		/// added with the AddListener method, how ever the Framework
		/// doesn't provide any way to check if an event is handled or
		/// its handle is null, so we need to use the code we have below,
		/// but we still want to give the developer the feature of 
		/// interactively add and remove listeners, so we expose the event
		/// handle for interacting with User, and after removing all
		/// the user listeners we target only on the listener added to get 
		/// the events from jpos, in this way we completly adhere to OO 
		/// principle, if you adhere to this scheme, please allways modify 
		/// the add and remove methods to respond to your own preferences.
		/// </remarks>
		public event DirectIOEvent directIOEvents { add{ directIOHandler += value; } remove{ directIOHandler -= value; } }
		/// <summary>
		/// Backing delegate for directIOEvents, invoked by DirectIOEventJNIDelegate.
		/// </summary>
		DirectIOEvent directIOHandler;
		/// <summary>
		/// Manages instances of <see cref="ibm.pos.serviceobjects.events.ErrorListener"/>.
		/// </summary>
		/// <remarks>
		/// when using events in COPOS we need to remove the reference 
		/// added with the AddListener method, how ever the Framework
		/// doesn't provide any way to check if an event is handled or
		/// its handle is null, so we need to use the code we have below,
		/// but we still want to give the developer the feature of 
		/// interactively add and remove listeners, so we expose the event
		/// handle for interacting with User, and after removing all
		/// the user listeners we target only on the listener added to get 
		/// the events from jpos, in this way we completly adhere to OO 
		/// principle, if you adhere to this scheme, please allways modify 
		/// the add and remove methods to respond to your own preferences.
		/// </remarks>
		public event ErrorEvent errorEvents { add{ errorHandler += value; } remove{ errorHandler -= value; } }
		/// <summary>
		/// Backing delegate for errorEvents. ErrorEventJNIDelegate invokes it and then waits for
		/// ErrorResponseSetSignal.
		/// </summary>
		ErrorEvent errorHandler;

		#endregion Events

		#region EventsDelegates

		/// <summary>
		/// Called from native code with the Java status value. It wraps the value in
		/// StatusUpdateEventArgs and runs the subscribers synchronously on the calling thread. Any
		/// exception, including the NullReferenceException raised when nothing is subscribed, is
		/// traced and swallowed, so it never propagates back to the native caller.
		/// </summary>
		protected virtual void StatusUpdateEventJNIDelegate(int status)
		{
			try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", "(" + status + ")");
				}

				// If we got a message from java, lets do something.
				StatusUpdateEventArgs arg1 = new StatusUpdateEventArgs(status);
				// Runs each subscriber in list order. If one throws, the subscribers after it are
				// skipped and the catch below takes over.
				statusUpdateHandler(this, arg1);
			}
			catch (Exception ex)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", String.Format("Exception occured on StatusUpdateEvent {0}\nException Type: {1}\nException Message:{2}", status, ex.GetType().ToString(), ex.Message));
				}
				// Returning here skips the success trace, so only events that reached every
				// handler are logged as sent.
				return;
			}

			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "StatusUpdateEventJNIDelegate", String.Format("StatusUpdateEvent {0} was succesfully sent.", status));
			}
		}

		/// <summary>
		/// Same pattern as the status callback: the int from Java becomes DataEventArgs for the
		/// dataEvents subscribers, and a missing subscriber or a throwing handler is only traced.
		/// </summary>
		protected virtual void DataEventJNIDelegate(int status)
		{
			try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEventJNIDelegate", "(" + status + ")");
				}

				// If we got a message from java, lets do something.
				DataEventArgs arg1 = new DataEventArgs(status);
				dataHandler(this, arg1);
			}
			catch (Exception ex)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEventJNIDelegate", String.Format("Exception occured on DataEvent {0}\nException Type: {1}\nException Message:{2}", status, ex.GetType().ToString(), ex.Message));
				}
				return;
			}

			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEventJNIDelegate", String.Format("DataEvent {0} was succesfully sent.", status));
			}
		}

		/// <summary>
		/// Receives an event number, an int and a string from native code and raises directIOEvents
		/// with all three. The traces write the literal word "string" in place of the blob's
		/// contents.
		/// </summary>
		protected virtual void DirectIOEventJNIDelegate(int eventNumber, int data, string blob)
		{
			try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", "(" + eventNumber + ", " + data + ", string)");
				}

				// If we got a message from java, lets do something.
				DirectIOEventArgs arg1 = new DirectIOEventArgs(eventNumber, data, blob);
				directIOHandler(this, arg1);
			}
			catch (Exception ex)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", String.Format("Exception occured on DirectIOEvent {0},{1},{2}\nException Type: {3}\nException Message:{4}", eventNumber, data, "string", ex.GetType().ToString(), ex.Message));
				}
				return;
			}

			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", String.Format("DirectIOEvent {0},{1},{2} was succesfully sent.", eventNumber, data, "string"));
			}
		}

		/// <summary>
		/// The value that the error callback copies back to Java. A handler sets it and then calls
		/// ErrorResponseSetSignal. It is never reset between events, so a handler that signals
		/// without setting it sends back the previous event's value.
		/// </summary>
		public virtual int ErrorResponse
		{
			get { return SOErrorResponse; }
			set { SOErrorResponse = value; }
		}
		protected int SOErrorResponse;

		/// <summary>
		/// Called from native code with the error codes and a ref response. It raises errorEvents
		/// with the incoming response in the args, blocks this thread until ErrorResponseSetSignal
		/// is called, then writes SOErrorResponse back through the ref parameter. A handler must
		/// set ErrorResponse first and signal second; if it signals first, the callback may read
		/// the old value.
		/// </summary>
		protected virtual void ErrorEventJNIDelegate(int errorCode, int errorCodeExtended, int errorLocus, ref int errorResponse)
		{
			try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate", "(" + errorCode + ", " + errorCodeExtended + ", " + errorLocus + ", " + errorResponse + ") - Entry");
				}

				// If we got a message from java, lets do something.
				ErrorEventArgs arg1 = new ErrorEventArgs(errorCode, errorCodeExtended, errorLocus, errorResponse);
				// With no subscriber this throws before WaitOne, so the catch returns and
				// errorResponse keeps the value Java passed in.
				errorHandler(this, arg1);
				// WaitOne is called with no timeout, so the native callback stays blocked until
				// some thread calls ErrorResponseSetSignal, or proceeds at once if a Set is
				// already pending.
				ErrorResponseWaitHandler.WaitOne();

				errorResponse = SOErrorResponse;

				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate", "(" + errorCode + ", " + errorCodeExtended + ", " + errorLocus + ", " + errorResponse + ") - Exit");
				}
			}
			catch (Exception ex)
			{
				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate", String.Format("Exception occured on ErrorEvent {0},{1},{2},{3}\nException Type: {4}\nException Message:{5}", errorCode, errorCodeExtended, errorLocus, errorResponse, ex.GetType().ToString(), ex.Message));
				}
				return;
			}

			if(traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate", String.Format("ErrorEvent {0},{1},{2},{3} was succesfully sent.", errorCode, errorCodeExtended, errorLocus, errorResponse));
			}
		}

		/// <summary>
		/// Releases one blocked ErrorEventJNIDelegate. Call it only after setting ErrorResponse.
		/// </summary>
		public void ErrorResponseSetSignal()
		{
			ErrorResponseWaitHandler.Set();
		}

		#endregion EventsDelegates

		#region Destructor
		/// <summary>
		/// Does work only while the device is still open. It tries close, ignoring
		/// PointOfServiceException and tracing any other exception, then sets exitThreadEvent so
		/// ThreadMethod can finish its teardown even if close failed before reaching that step.
		/// </summary>
		~CheckScannerBase()
		{
			if (!deviceIsClosed)
			{
				try
				{
					this.close();
				}
				catch (PointOfServiceException) {}
				catch (System.Exception e)
				{
					if (traceLogger.isActive())
						{traceLogger.Write(System.Diagnostics.TraceLevel.Error, "~CheckScanner", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);}
				}

				try 
				{
					exitThreadEvent.Set();
				}
				catch (System.Exception e)
				{
					if (traceLogger.isActive())
						{traceLogger.Write(System.Diagnostics.TraceLevel.Error, "~CheckScanner", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);}
				}
			}
		}
		#endregion Destructor

		#region JavaJNIMethodProxies
		/// <summary>
		/// Sends arg1 to Java inside a one-element String array and returns, through arg1, the text
		/// Java leaves in that slot. Unlike the void proxies, it reports a Java failure by
		/// returning false with resultCode and extResultCode filled from the
		/// PointOfServiceException. On success it returns true and leaves both codes untouched.
		/// </summary>
		public virtual bool retrieveStatistics(ref string arg1, ref int resultCode, ref int extResultCode)
		{
			// Clears any stale pending exception, so the check after the call sees only an
			// exception raised by retrieveStatistics.
			ClearException();
			JNI.jvalue[] invokeArgs1 = new JNI.jvalue[1];

			UIntPtr newStrClass = FindClass("java/lang/String");
			UIntPtr initialString = NewStringUTF("");
			int mustRelease = 0;
			
			// The array is created with the empty string in its slot, and slot 0 is then
			// overwritten with the string made from arg1.
			invokeArgs1[0].l = NewObjectArray(1, newStrClass, initialString);
			// The initial string is no longer needed once the array has been built with it, so its
			// local reference is deleted right away.
			DeleteLocalReference ( initialString );
			UIntPtr tempObject = NewStringUTF(arg1);
			SetObjectArrayElement(invokeArgs1[0].l, 0, tempObject);

			UIntPtr method = GetMethodID(JNIObjectInstance, "retrieveStatistics", "([Ljava/lang/String;)V");

			CallVoidMethod(JNIObjectInstance, method, invokeArgs1);

			// The exception is captured and then cleared before the array is read back, so the JNI
			// calls that follow run with no exception pending. It is acted on only after cleanup.
			UIntPtr exceptionObject = ExceptionOccurred();
			ClearException();

			IntPtr raw = new System.IntPtr();
			string builder = "";
			// Reads slot 0 back. If Java stored a new string there, this picks it up; otherwise it
			// is the string built from arg1.
			UIntPtr UIStr = GetObjectArrayElement(invokeArgs1[0].l, 0);
			
			raw = GetStringUTFChars(UIStr, ref mustRelease);
			// PtrToStringAnsi reads the returned bytes using the system ANSI code page; plain
			// ASCII text comes through unchanged.
			builder = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(raw);

			//write back to the input string the result, 
			//for simulation of a byref string
			arg1 = builder;

			if (1 == mustRelease)
			{
				ReleaseStringUTFChars(UIStr, raw);
			}
			// All three local references are deleted before the exception is examined, so the
			// return false below leaves none of them behind.
			DeleteLocalReference(UIStr);
			DeleteLocalReference(tempObject);
			DeleteLocalReference(invokeArgs1[0].l);

			if (exceptionObject.ToUInt64() != 0)
			{
				try
				{
					// As written here, handleException throws on both of its branches, so this
					// path always ends in the catch and returns false. An exception of any other
					// type would still propagate to the caller.
					this.handleException("retrieveStatistics", exceptionObject);
				}
				catch (PointOfServiceException p)
				{
					resultCode = p.ErrorCode;
					extResultCode = p.ErrorCodeExtended;
					return false;
				}
			}

            if (traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "retrieveStatistics", "(" + arg1 + ") - Exit ");
            }
			return true;
		}

		/// <summary>
		/// Forwards five ints in argument order to the Java method with descriptor (IIIII)V. A Java
		/// exception becomes a thrown PointOfServiceException through handleException, so the exit
		/// trace is written only on success.
		/// </summary>
		public virtual void defineCropArea(int arg1, int arg2, int arg3, int arg4, int arg5)
		{
			JNI.jvalue[] args1 = new JNI.jvalue[5];

			args1[0].i = arg1;
			args1[1].i = arg2;
			args1[2].i = arg3;
			args1[3].i = arg4;
			args1[4].i = arg5;

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "defineCropArea", "(" + args1[0].i + ", " + args1[1].i + ", " + args1[2].i + ", " + args1[3].i + ", " + args1[4].i + ") - Entry ");
			}

			// Cleared before the call so that an exception left over from an earlier bridge call
			// is not blamed on this one.
			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "defineCropArea", "(IIIII)V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				this.handleException("defineCropArea", exceptionObject);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "defineCropArea", "(" + args1[0].i + ", " + args1[1].i + ", " + args1[2].i + ", " + args1[3].i + ", " + args1[4].i + ") - Exit ");
			}
		}

		/// <summary>
		/// Zero-argument proxy: an empty jvalue array is passed for the ()V descriptor, using the
		/// same clear, look up, call and check sequence.
		/// </summary>
		public virtual void clearInput()
		{
			JNI.jvalue[] args1 = new JNI.jvalue[0];

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearInput", "() - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "clearInput", "()V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				this.handleException("clearInput", exceptionObject);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearInput", "() - Exit ");
			}
		}

		/// <summary>
		/// Passes arg1 unchanged as the single int. The Java method is looked up again on every
		/// call rather than cached.
		/// </summary>
		public virtual void retrieveImage(int arg1)
		{
			JNI.jvalue[] args1 = new JNI.jvalue[1];

			args1[0].i = arg1;

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "retrieveImage", "(" + args1[0].i + ") - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "retrieveImage", "(I)V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				this.handleException("retrieveImage", exceptionObject);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "retrieveImage", "(" + args1[0].i + ") - Exit ");
			}
		}

		/// <summary>
		/// Same single-int sequence as retrieveImage, aimed at clearImage(I)V. Nothing here
		/// validates arg1; anything Java rejects comes back as a PointOfServiceException.
		/// </summary>
		public virtual void clearImage(int arg1)
		{
			JNI.jvalue[] args1 = new JNI.jvalue[1];

			args1[0].i = arg1;

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearImage", "(" + args1[0].i + ") - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "clearImage", "(I)V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				this.handleException("clearImage", exceptionObject);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearImage", "(" + args1[0].i + ") - Exit ");
			}
		}

		/// <summary>
		/// Closes the Java device and, whatever the outcome, sets exitThreadEvent so the holder
		/// thread detaches the listeners and deletes its references. jniHolderThread is first
		/// replaced by what HolderThread.Restart returns for the two events and ThreadMethod.
		/// Instead of calling handleException, close repeats the exception mapping inline so it can
		/// mark the device closed and set the exit event before throwing.
		/// </summary>
		public virtual void close()
		{
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			JNI.jvalue[] args1 = new JNI.jvalue[0];

			if (traceLogger.isActive())
				{traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Entry");}

			UIntPtr method = GetMethodID(JNIObjectInstance, "close", "()V");

			CallVoidMethod(JNIObjectInstance, method, args1);
			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				if (traceLogger.isActive())
					{traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Exception Occurred !!! ");}
				ClearException();

				StringBuilder stackTrace = new StringBuilder(2048);
				GetStackTrace(exceptionObject, stackTrace, stackTrace.Capacity);

				UIntPtr obj1 = GetObjectClass(exceptionObject);
				StringBuilder name = new StringBuilder(255);
				GetPropertyString(obj1, "Name", name, name.Capacity);

				// Only a class named exactly jpos.JposException passes its ErrorCode and
				// ErrorCodeExtended through. Any other class, including a subclass with a
				// different name, becomes OPOS_E_FAILURE with an extended code of 0.
				if (name.ToString().CompareTo("jpos.JposException") == 0)
				{
					int errorCode = GetPropertyInt(exceptionObject, "ErrorCode");
					int errorCodeExtended = GetPropertyInt(exceptionObject, "ErrorCodeExtended");

					if (traceLogger.isActive())
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", " - POSException(" + errorCode + ", " + errorCodeExtended + ") fired\nStack Trace:\n" + stackTrace);
					}

					PointOfServiceException p = new PointOfServiceException(errorCode, errorCodeExtended);
					DeleteLocalReference(obj1);
					// exitThreadEvent is set before throwing, so a failed close still releases
					// jniHolderThread. deviceIsClosed is set too, so the auto-close thread and the
					// finalizer do not try close again.
					deviceIsClosed = true;
					exitThreadEvent.Set();

					throw p;
				}
				else
				{
					if (traceLogger.isActive())
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Error, "close", " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + stackTrace);
					}

					PointOfServiceException p = new PointOfServiceException((int)constants.OPOS_Results.OPOS_E_FAILURE, 0);
					DeleteLocalReference(obj1);
					deviceIsClosed = true;
					exitThreadEvent.Set();

					throw p;
				}
			}
			// Success path, reached only when the Java close raised nothing, since both exception
			// branches above throw.
			try 
			{
				if (traceLogger.isActive())
					{traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Before exitThreadEvent.Set()");}
				exitThreadEvent.Set();
			}
			catch (System.Exception e)
			{
				if (traceLogger.isActive())
					{traceLogger.Write(System.Diagnostics.TraceLevel.Error, "close", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);}
			}
			// exceptionObject is always zero by this point, so a close that returns normally
			// always leaves deviceIsClosed true.
			if (exceptionObject.ToUInt64() == 0)
				deviceIsClosed = true;
			if (traceLogger.isActive())
				{traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "close", "() - Exit");}
			
		}

		/// <summary>
		/// Passes arg1 as a Java string and the current contents of arg2 as a new Java int array,
		/// then copies that array back into the same arg2 instance, so callers read the result from
		/// arg2's elements. arg2 must not be null, and its length sets both the Java array size and
		/// how many elements come back.
		/// </summary>
		public virtual void compareFirmwareVersion(string arg1, ref int[] arg2)
		{
			int mustRelease = 0;
			JNI.jvalue[] args1 = new JNI.jvalue[2];

			args1[0].l = NewStringUTF(arg1);
			args1[1].l = NewIntArray(arg2.Length);
			SetIntArrayRegion(args1[1].l, 0, arg2.Length, arg2);

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "compareFirmwareVersion", "(" + args1[0].l + ", " + args1[1].l + ") - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "compareFirmwareVersion", "(Ljava/lang/String;[I)V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				// Both argument references are deleted before handleException throws, because no
				// code after that call runs on the failure path.
				DeleteLocalReference(args1[0].l);
				DeleteLocalReference(args1[1].l);
				this.handleException("compareFirmwareVersion", exceptionObject);
			}

			// Preset to 1 before the call. The bridge may change it, and the elements are released
			// only if it is still 1 afterwards.
			mustRelease = 1;
			IntPtr raw = GetIntArrayElements(args1[1].l, ref mustRelease);
			System.Runtime.InteropServices.Marshal.Copy(raw, arg2, 0, arg2.Length);
			if (1 == mustRelease)
			{
				// Mode 0 tells JNI to copy the buffer back into the Java array and free it.
				ReleaseIntArrayElements(args1[1].l, raw, 0);
			}

			DeleteLocalReference(args1[0].l);
			DeleteLocalReference(args1[1].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "compareFirmwareVersion", "(" + args1[0].l + ", " + args1[1].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Same clear, look up, call and check sequence as clearInput, for the Java release()V
		/// method.
		/// </summary>
		public virtual void release()
		{
			JNI.jvalue[] args1 = new JNI.jvalue[0];

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "release", "() - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "release", "()V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				this.handleException("release", exceptionObject);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "release", "() - Exit ");
			}
		}

		/// <summary>
		/// arg1 reaches Java unchanged as the int parameter; any value Java rejects comes back
		/// through handleException as a PointOfServiceException.
		/// </summary>
		public virtual void beginRemoval(int arg1)
		{
			JNI.jvalue[] args1 = new JNI.jvalue[1];

			args1[0].i = arg1;

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "beginRemoval", "(" + args1[0].i + ") - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "beginRemoval", "(I)V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				this.handleException("beginRemoval", exceptionObject);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "beginRemoval", "(" + args1[0].i + ") - Exit ");
			}
		}

		/// <summary>
		/// Single-int proxy for beginInsertion(I)V; on failure it throws before the exit trace,
		/// exactly as beginRemoval does.
		/// </summary>
		public virtual void beginInsertion(int arg1)
		{
			JNI.jvalue[] args1 = new JNI.jvalue[1];

			args1[0].i = arg1;

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "beginInsertion", "(" + args1[0].i + ") - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "beginInsertion", "(I)V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				this.handleException("beginInsertion", exceptionObject);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "beginInsertion", "(" + args1[0].i + ") - Exit ");
			}
		}

		/// <summary>
		/// Zero-argument proxy for endInsertion()V.
		/// </summary>
		public virtual void endInsertion()
		{
			JNI.jvalue[] args1 = new JNI.jvalue[0];

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "endInsertion", "() - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "endInsertion", "()V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				this.handleException("endInsertion", exceptionObject);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "endInsertion", "() - Exit ");
			}
		}

		/// <summary>
		/// The Java string made from arg1 is deleted on both paths: before handleException throws,
		/// or after a successful call.
		/// </summary>
		public virtual void resetStatistics(string arg1)
		{
			JNI.jvalue[] args1 = new JNI.jvalue[1];

			args1[0].l = NewStringUTF(arg1);

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "resetStatistics", "(" + args1[0].l + ") - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "resetStatistics", "(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				DeleteLocalReference(args1[0].l);
				this.handleException("resetStatistics", exceptionObject);
			}

			DeleteLocalReference(args1[0].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "resetStatistics", "(" + args1[0].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Same string-argument pattern as resetStatistics. The entry and exit traces print the
		/// string's handle value, not its text.
		/// </summary>
		public virtual void updateFirmware(string arg1)
		{
			JNI.jvalue[] args1 = new JNI.jvalue[1];

			args1[0].l = NewStringUTF(arg1);

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateFirmware", "(" + args1[0].l + ") - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "updateFirmware", "(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				DeleteLocalReference(args1[0].l);
				this.handleException("updateFirmware", exceptionObject);
			}

			DeleteLocalReference(args1[0].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateFirmware", "(" + args1[0].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Opens the Java device under the logical name in arg1, after restarting the holder thread
		/// and reloading JposEntries. On success it marks the device open, records OPOSAppProcessId
		/// and starts the background watcher that closes the device once that process is gone. On a
		/// Java exception, handleException throws and none of that state changes.
		/// </summary>
		public virtual void open(string arg1, int OPOSAppProcessId)
		{
			// Must come before any call on JNIObjectInstance. The value HolderThread.Restart
			// returns replaces the stored thread.
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			// re initialize the tracelogger adding this instance id in the trace filename
			traceLogger.InitializeTrace("CheckScanner", arg1);

			String logicalDeviceName = String.Empty;
			try
			{
				// Looks up the DeviceName value under the ServiceOPOS CheckScanner key for arg1. A
				// missing key makes reg null and the following GetValue throw; the empty catch
				// then leaves logicalDeviceName empty.
				RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"Software\OLEForRetail\ServiceOPOS\" + "CheckScanner" + "\\" + (string)arg1);
				logicalDeviceName = (string)reg.GetValue("DeviceName");
			}
			catch (Exception){}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "DeviceName=" + logicalDeviceName);
			}

			// Only the letter case of arg1 can change here. If arg1 is "checkscanner1" and
			// DeviceName is "CheckScanner1", Java receives "CheckScanner1"; if DeviceName is a
			// different name or empty, arg1 is passed as given.
			if (String.Compare(arg1, logicalDeviceName, true) == 0)
				arg1 = logicalDeviceName;
			
			// Called on every open, after the name is settled and before the Java open.
			JposEntries.ReloadEntryRegistry(traceLogger);
			
			JNI.jvalue[] args1 = new JNI.jvalue[1];

			args1[0].l = NewStringUTF(arg1);


			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "(" + args1[0].l + ") - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "open", "(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				DeleteLocalReference(args1[0].l);
				this.handleException("open", exceptionObject);
			}

			DeleteLocalReference(args1[0].l);
			if(exceptionObject.ToUInt64() == 0)
			{
				deviceIsClosed = false;
				_proxyprocessid = OPOSAppProcessId;
				// Each successful open starts its own watcher thread, which runs
				// ProxyProcessAutomaticClose against the id stored just above.
				Thread procThread = new Thread(new ThreadStart(this.ProxyProcessAutomaticClose));
				procThread.IsBackground = true;
				procThread.Start();
				if(traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "Automatic Close Thread is now active for this device");
				}
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "(" + args1[0].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Single-int proxy for storeImage(I)V, with the same failure handling as the other int
		/// proxies.
		/// </summary>
		public virtual void storeImage(int arg1)
		{
			JNI.jvalue[] args1 = new JNI.jvalue[1];

			args1[0].i = arg1;

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "storeImage", "(" + args1[0].i + ") - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "storeImage", "(I)V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				this.handleException("storeImage", exceptionObject);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "storeImage", "(" + args1[0].i + ") - Exit ");
			}
		}

		/// <summary>
		/// String-argument proxy: the Java string is created before the entry trace and deleted on
		/// both the failure and success paths.
		/// </summary>
		public virtual void updateStatistics(string arg1)
		{
			JNI.jvalue[] args1 = new JNI.jvalue[1];

			args1[0].l = NewStringUTF(arg1);

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateStatistics", "(" + args1[0].l + ") - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "updateStatistics", "(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				DeleteLocalReference(args1[0].l);
				this.handleException("updateStatistics", exceptionObject);
			}

			DeleteLocalReference(args1[0].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateStatistics", "(" + args1[0].l + ") - Exit ");
			}
		}

		/// <summary>
		/// Single-int proxy for retrieveMemory(I)V.
		/// </summary>
		public virtual void retrieveMemory(int arg1)
		{
			JNI.jvalue[] args1 = new JNI.jvalue[1];

			args1[0].i = arg1;

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "retrieveMemory", "(" + args1[0].i + ") - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "retrieveMemory", "(I)V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				this.handleException("retrieveMemory", exceptionObject);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "retrieveMemory", "(" + args1[0].i + ") - Exit ");
			}
		}

		/// <summary>
		/// Passes an int command, a copy of arg2 and an optional string to Java. It then copies the
		/// int array back into arg2 and replaces arg3 with the string read from the same Java
		/// reference. A null arg3 is sent as a null object and comes back null; any other arg3 must
		/// be a string, because the cast below throws InvalidCastException otherwise.
		/// </summary>
		public virtual void directIO(int arg1, ref int[] arg2, ref Object arg3)
		{
			int mustRelease = 0;
			ClearException();

			JNI.jvalue[] args1 = new JNI.jvalue[3];

			args1[0].i = arg1;
			// At least one element is allocated, so an empty arg2 still gives Java a one-element
			// array. Only arg2.Length elements are copied in and back, so for a length of 0
			// nothing is copied either way.
			args1[1].l = NewIntArray(Math.Max(1, arg2.Length));

			SetIntArrayRegion(args1[1].l, 0, arg2.Length, arg2);

			if (arg3 == null)
			{
				// Zero is passed as the Java null object, and the same zero test further down maps
				// it back to a null arg3.
				args1[2].l = UIntPtr.Zero;
			}
			else
			{
				args1[2].l = NewStringUTF((String)arg3);
			}


			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "directIO", "(" + args1[0].i + ", " + args1[1].l + ", " + args1[2].l + ") - Entry ");
			}

			UIntPtr method = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				// Both created references are deleted before handleException throws, because
				// nothing after it runs on the failure path.
				DeleteLocalReference(args1[1].l);
				DeleteLocalReference(args1[2].l);
				this.handleException("directIO", exceptionObject);
			}

			// The Java int[] contents are always copied back into arg2, and the int array
			// reference is deleted, before arg3 is handled.
			mustRelease = 1;
			IntPtr raw = new System.IntPtr();
			raw = GetIntArrayElements(args1[1].l, ref mustRelease);
			System.Runtime.InteropServices.Marshal.Copy(raw, arg2, 0, arg2.Length);
			if (1 == mustRelease)
			{
				ReleaseIntArrayElements(args1[1].l, raw, 0);
			}
			DeleteLocalReference(args1[1].l);

			// The text is read back from the reference that was passed in, so arg3 returns holding
			// that Java string's contents as a .NET string.
			if (args1[2].l == UIntPtr.Zero)
			{
				arg3 = null;
			}
			else
			{
				String builder = "";

				raw = GetStringUTFChars(args1[2].l, ref mustRelease);
				builder = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(raw);
				if (1 == mustRelease)
				{
					ReleaseStringUTFChars(args1[2].l, raw);
				}

				arg3 = builder;
			}
			DeleteLocalReference(args1[2].l);
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "directIO", "(" + arg1 + ", " + arg2[0] + ", " + (String)arg3 + ") - Exit");
			}
		}

		/// <summary>
		/// Single-int proxy for checkHealth(I)V; the CheckHealthText property reads the Java side's
		/// text.
		/// </summary>
		public virtual void checkHealth(int arg1)
		{
			JNI.jvalue[] args1 = new JNI.jvalue[1];

			args1[0].i = arg1;

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "checkHealth", "(" + args1[0].i + ") - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "checkHealth", "(I)V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				this.handleException("checkHealth", exceptionObject);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "checkHealth", "(" + args1[0].i + ") - Exit ");
			}
		}

		/// <summary>
		/// Single-int proxy for claim(I)V; the Claimed property reads the Java side's claim state.
		/// </summary>
		public virtual void claim(int arg1)
		{
			JNI.jvalue[] args1 = new JNI.jvalue[1];

			args1[0].i = arg1;

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "claim", "(" + args1[0].i + ") - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "claim", "(I)V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				this.handleException("claim", exceptionObject);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "claim", "(" + args1[0].i + ") - Exit ");
			}
		}

		/// <summary>
		/// Zero-argument proxy for clearInputProperties()V.
		/// </summary>
		public virtual void clearInputProperties()
		{
			JNI.jvalue[] args1 = new JNI.jvalue[0];

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearInputProperties", "() - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "clearInputProperties", "()V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				this.handleException("clearInputProperties", exceptionObject);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "clearInputProperties", "() - Exit ");
			}
		}

		/// <summary>
		/// Zero-argument proxy for endRemoval()V, with the same failure handling as endInsertion.
		/// </summary>
		public virtual void endRemoval()
		{
			JNI.jvalue[] args1 = new JNI.jvalue[0];

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "endRemoval", "() - Entry ");
			}

			ClearException();
			UIntPtr method = GetMethodID(JNIObjectInstance, "endRemoval", "()V");
			CallVoidMethod(JNIObjectInstance, method, args1);

			UIntPtr exceptionObject = ExceptionOccurred();

			if (exceptionObject.ToUInt64() != 0)
			{
				this.handleException("endRemoval", exceptionObject);
			}

			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "endRemoval", "() - Exit ");
			}
		}


		#endregion JavaJNIMethodProxies

		#region Exceptions
		/// <summary>
		/// Converts a pending Java throwable into a thrown PointOfServiceException and never
		/// returns normally. A class named jpos.JposException supplies its ErrorCode and
		/// ErrorCodeExtended; any other class becomes OPOS_E_FAILURE with 0. Callers depend on it
		/// throwing and delete their own references before they call it.
		/// </summary>
		protected virtual void handleException(string methodName, UIntPtr throwable)
		{
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName, " - Exception Occurred");
			}
			// Must run before GetObjectClass and GetStackTrace, since those are bridge calls
			// themselves and would otherwise be made with the exception still pending.
			ClearException();

			UIntPtr obj1 = GetObjectClass(throwable);

			// 2048 characters bounds the stack trace text that reaches the trace log.
			StringBuilder stackTrace = new StringBuilder(2048);
			stackTrace.EnsureCapacity(2048);
			GetStackTrace(throwable, stackTrace, stackTrace.Capacity);

			StringBuilder name = new StringBuilder(255);
			name.EnsureCapacity(255);
			// Reads the Name property of the throwable's class object, for example
			// "jpos.JposException", into a 255-character buffer.
			GetPropertyString(obj1, "Name", name, name.Capacity);

			if (name.ToString().CompareTo("jpos.JposException") == 0)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName, " - JPOS Exception Occurred");
				}
				int errorCode = GetPropertyInt(throwable, "ErrorCode");
				int errorCodeExtended = GetPropertyInt(throwable, "ErrorCodeExtended");

				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName, " - POSException(" + errorCode + ", " + errorCodeExtended + ") fired.\nStack Trace:\n" + stackTrace);
				}

				PointOfServiceException p = new PointOfServiceException(errorCode, errorCodeExtended);
				// The class reference is deleted before throwing, since nothing runs after the
				// throw.
				DeleteLocalReference(obj1);

				throw p;
			}
			else
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Error, methodName, " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + stackTrace);
				}

				PointOfServiceException p = new PointOfServiceException((int)constants.OPOS_Results.OPOS_E_FAILURE, 0);
				DeleteLocalReference(obj1);

				throw p;
			}
		}
		#endregion

		#region AutomaticClose
		/// <summary>
		/// Watches the process whose id was recorded and closes the device once no process with
		/// that id can be found. Process.GetProcessById throws when no process has the id and never
		/// returns null, so the loop ends only through that exception. The catch traces it, and the
		/// finally block calls close if the device is still open.
		/// </summary>
		public virtual void ProxyProcessAutomaticClose()
		{
			try
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Try get proxy process by id " + _proxyprocessid);
				}

				// GetProcessById throws once the owning process has gone away
				System.Diagnostics.Process proxyProcess = System.Diagnostics.Process.GetProcessById(_proxyprocessid);
				while (proxyProcess != null)
				{
					proxyProcess = System.Diagnostics.Process.GetProcessById(_proxyprocessid);
					// Sleeps one second between checks while the process runs. Once HasExited is
					// true it loops without sleeping until GetProcessById throws.
					Thread.Sleep(proxyProcess.HasExited ? 0 : 1000);
				}

				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid + " is valid.");
				}
			}
			catch (Exception ex)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid + " is not valid. ");
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", ex.Message);
				}
			}
			finally
			{
				// If the application already closed the device, the watcher ends here without
				// calling close.
				if (!deviceIsClosed)
				{
					if (traceLogger.isActive())
					{
						traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Calling Automatic Close Feature");
					}
					try
					{
						// Errors from close are caught and only traced. close sets deviceIsClosed
						// on its failure branches as well, so the finalizer will not retry it.
						this.close();
					}
					catch
					{
						if (traceLogger.isActive())
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Automatic Close couldn't be performed");
						}
					}
				}
			}
		}

		/// <summary>
		/// Write-only. open overwrites the field with its OPOSAppProcessId argument, and a running
		/// watcher rereads the field on every poll, so a new value changes which process it
		/// watches.
		/// </summary>
		public virtual int ProxyProcessId
		{
			set { _proxyprocessid = value; }
		}
		#endregion AutomaticClose

		/// <summary>
		/// Getters read the Java property by name through the bridge and then check for an
		/// exception. Unlike setters they do not clear first, so any exception still pending when a
		/// getter starts is reported by that getter. A Java exception surfaces as
		/// PointOfServiceException from handleException, and the value trace runs only on success.
		/// </summary>
		public virtual bool CapAutoGenerateImageTagData 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "CapAutoGenerateImageTagData");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapAutoGenerateImageTagData", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapAutoGenerateImageTagData", "Getting value of " + Value);
                }
				return Value;
			}
		}

		/// <summary>
		/// String getters allocate a 65536-character builder and pass its capacity as the size
		/// argument, then return the builder's text.
		/// </summary>
		public virtual string FileID 
		{
			get 
			{
				StringBuilder Value = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "FileID", Value, Value.Capacity);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("FileID", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FileID", "Getting value of " + Value);
                }
				return Value.ToString();
			}
			// Setters clear first, trace the requested value, write it, then check for an
			// exception. A failure is reported under the property name prefixed with "set", here
			// "setFileID", which tells a failed write apart from a failed read in the trace.
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FileID", "Set to " + value);
                }
				SetPropertyString(JNIObjectInstance, "FileID", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setFileID", exceptionObject);
				}
			}
		}

		/// <summary>
		/// Read-write bool backed by GetPropertyBool and SetPropertyBool on the Java property of
		/// the same name.
		/// </summary>
		public virtual bool FreezeEvents 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "FreezeEvents");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("FreezeEvents", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FreezeEvents", "Getting value of " + Value);
                }
				return Value;
			}
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FreezeEvents", "Set to " + value);
                }
				SetPropertyBool(JNIObjectInstance, "FreezeEvents", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setFreezeEvents", exceptionObject);
				}
			}
		}

		/// <summary>
		/// Read-write int passed to and from Java without any range check here.
		/// </summary>
		public virtual int Contrast 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "Contrast");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("Contrast", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Contrast", "Getting value of " + Value);
                }
				return Value;
			}
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Contrast", "Set to " + value);
                }
				SetPropertyInt(JNIObjectInstance, "Contrast", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setContrast", exceptionObject);
				}
			}
		}

		/// <summary>
		/// Read-only: there is no setter, so this capability is never written from the .NET side.
		/// </summary>
		public virtual bool CapAutoGenerateFileID 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "CapAutoGenerateFileID");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapAutoGenerateFileID", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapAutoGenerateFileID", "Getting value of " + Value);
                }
				return Value;
			}
		}

		/// <summary>
		/// Read-only bool from Java; claim changes it on the Java side.
		/// </summary>
		public virtual bool Claimed 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "Claimed");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("Claimed", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Claimed", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual bool ConcurrentMICR 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "ConcurrentMICR");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("ConcurrentMICR", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ConcurrentMICR", "Getting value of " + Value);
                }
				return Value;
			}
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ConcurrentMICR", "Set to " + value);
                }
				SetPropertyBool(JNIObjectInstance, "ConcurrentMICR", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setConcurrentMICR", exceptionObject);
				}
			}
		}

		/// <summary>
		/// Read-only string property read into a 65536-character buffer.
		/// </summary>
		public virtual string DeviceServiceDescription 
		{
			get 
			{
				StringBuilder Value = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "DeviceServiceDescription", Value, Value.Capacity);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("DeviceServiceDescription", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceServiceDescription", "Getting value of " + Value);
                }
				return Value.ToString();
			}
		}

		public virtual string ImageTagData 
		{
			get 
			{
				StringBuilder Value = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "ImageTagData", Value, Value.Capacity);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("ImageTagData", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ImageTagData", "Getting value of " + Value);
                }
				return Value.ToString();
			}
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ImageTagData", "Set to " + value);
                }
				SetPropertyString(JNIObjectInstance, "ImageTagData", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setImageTagData", exceptionObject);
				}
			}
		}

		/// <summary>
		/// Read-only int count taken straight from Java, with no caching between reads.
		/// </summary>
		public virtual int DataCount 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "DataCount");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("DataCount", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataCount", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual int DocumentHeight 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "DocumentHeight");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("DocumentHeight", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DocumentHeight", "Getting value of " + Value);
                }
				return Value;
			}
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DocumentHeight", "Set to " + value);
                }
				SetPropertyInt(JNIObjectInstance, "DocumentHeight", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setDocumentHeight", exceptionObject);
				}
			}
		}

		/// <summary>
		/// Read-write bool; a failed write is reported as "setDeviceEnabled" and a failed read as
		/// "DeviceEnabled".
		/// </summary>
		public virtual bool DeviceEnabled 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "DeviceEnabled");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("DeviceEnabled", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceEnabled", "Getting value of " + Value);
                }
				return Value;
			}
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceEnabled", "Set to " + value);
                }
				SetPropertyBool(JNIObjectInstance, "DeviceEnabled", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setDeviceEnabled", exceptionObject);
				}
			}
		}

		public virtual int CapImageFormat 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "CapImageFormat");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapImageFormat", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapImageFormat", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual bool CapCompareFirmwareVersion 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "CapCompareFirmwareVersion");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapCompareFirmwareVersion", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapCompareFirmwareVersion", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual bool CapMICRDevice 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "CapMICRDevice");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapMICRDevice", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapMICRDevice", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual bool CapImageTagData 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "CapImageTagData");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapImageTagData", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapImageTagData", "Getting value of " + Value);
                }
				return Value;
			}
		}

		/// <summary>
		/// Raw int state from Java; no mapping to a .NET type happens here.
		/// </summary>
		public virtual int State 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "State");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("State", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "State", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual bool CapConcurrentMICR 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "CapConcurrentMICR");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapConcurrentMICR", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapConcurrentMICR", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual int DocumentWidth 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "DocumentWidth");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("DocumentWidth", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DocumentWidth", "Getting value of " + Value);
                }
				return Value;
			}
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DocumentWidth", "Set to " + value);
                }
				SetPropertyInt(JNIObjectInstance, "DocumentWidth", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setDocumentWidth", exceptionObject);
				}
			}
		}

		/// <summary>
		/// Read-write int; the setter clears first, so an exception still pending from an earlier
		/// call does not fail this write.
		/// </summary>
		public virtual int PowerNotify 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "PowerNotify");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("PowerNotify", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PowerNotify", "Getting value of " + Value);
                }
				return Value;
			}
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PowerNotify", "Set to " + value);
                }
				SetPropertyInt(JNIObjectInstance, "PowerNotify", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setPowerNotify", exceptionObject);
				}
			}
		}

		public virtual int FileIndex 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "FileIndex");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("FileIndex", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FileIndex", "Getting value of " + Value);
                }
				return Value;
			}
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FileIndex", "Set to " + value);
                }
				SetPropertyInt(JNIObjectInstance, "FileIndex", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setFileIndex", exceptionObject);
				}
			}
		}

		public virtual int MapMode 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "MapMode");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("MapMode", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "MapMode", "Getting value of " + Value);
                }
				return Value;
			}
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "MapMode", "Set to " + value);
                }
				SetPropertyInt(JNIObjectInstance, "MapMode", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setMapMode", exceptionObject);
				}
			}
		}

		/// <summary>
		/// Read-only count, read on every access with no cached copy kept here.
		/// </summary>
		public virtual int CropAreaCount 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "CropAreaCount");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CropAreaCount", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CropAreaCount", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual int CapPowerReporting 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "CapPowerReporting");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapPowerReporting", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapPowerReporting", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual int PowerState 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "PowerState");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("PowerState", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PowerState", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual bool CapStatisticsReporting 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "CapStatisticsReporting");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapStatisticsReporting", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapStatisticsReporting", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual int ImageMemoryStatus 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "ImageMemoryStatus");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("ImageMemoryStatus", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ImageMemoryStatus", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual int RemainingImagesEstimate 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "RemainingImagesEstimate");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("RemainingImagesEstimate", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "RemainingImagesEstimate", "Getting value of " + Value);
                }
				return Value;
			}
		}

		/// <summary>
		/// Read-write bool following the same clear, write and check order as the other setters.
		/// </summary>
		public virtual bool AutoDisable 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "AutoDisable");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("AutoDisable", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "AutoDisable", "Getting value of " + Value);
                }
				return Value;
			}
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "AutoDisable", "Set to " + value);
                }
				SetPropertyBool(JNIObjectInstance, "AutoDisable", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setAutoDisable", exceptionObject);
				}
			}
		}

		public virtual int Color 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "Color");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("Color", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Color", "Getting value of " + Value);
                }
				return Value;
			}
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Color", "Set to " + value);
                }
				SetPropertyInt(JNIObjectInstance, "Color", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setColor", exceptionObject);
				}
			}
		}

		/// <summary>
		/// Read-only string, returned as whatever text the bridge wrote into the buffer.
		/// </summary>
		public virtual string QualityList 
		{
			get 
			{
				StringBuilder Value = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "QualityList", Value, Value.Capacity);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("QualityList", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "QualityList", "Getting value of " + Value);
                }
				return Value.ToString();
			}
		}

		/// <summary>
		/// Two bridge calls, each followed by its own exception check: first the length, then a
		/// byte array of exactly that length filled by GetPropertyByteArray. A length of 0 gives an
		/// empty array. The trace prints the array's type name, not its bytes.
		/// </summary>
		public virtual byte[] ImageData 
		{
			get 
			{
				int len = GetPropertyByteArrayLen(JNIObjectInstance, "ImageData");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("ImageData", exceptionObject);
				}
				// Allocated after the first check has passed; a negative length would make this
				// allocation throw OverflowException.
				byte[] Value = new Byte[len];
				GetPropertyByteArray(JNIObjectInstance, "ImageData", Value, len);
				exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("ImageData", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ImageData", "Getting value of " + Value);
                }
				return Value;
			}
		}


		/// <summary>
		/// Read-write int property; a failed write is reported as "setQuality".
		/// </summary>
		public virtual int Quality 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "Quality");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("Quality", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Quality", "Getting value of " + Value);
                }
				return Value;
			}
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Quality", "Set to " + value);
                }
				SetPropertyInt(JNIObjectInstance, "Quality", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setQuality", exceptionObject);
				}
			}
		}

		public virtual bool CapValidationDevice 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "CapValidationDevice");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapValidationDevice", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapValidationDevice", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual bool CapAutoSize 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "CapAutoSize");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
                    this.handleException("CapAutoSize", exceptionObject);
                }
                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapAutoSize", "Getting value of " + Value);
                }
                return Value;
			}
		}

		public virtual string DeviceControlDescription 
		{
			get 
			{
				StringBuilder Value = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "DeviceControlDescription", Value, Value.Capacity);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("DeviceControlDescription", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceControlDescription", "Getting value of " + Value);
                }
				return Value.ToString();
			}
		}

		/// <summary>
		/// Raw int version from Java, returned with no decoding here.
		/// </summary>
		public virtual int DeviceControlVersion 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "DeviceControlVersion");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("DeviceControlVersion", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceControlVersion", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual int CapColor 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "CapColor");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapColor", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapColor", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual bool CapStoreImageFiles 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "CapStoreImageFiles");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapStoreImageFiles", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapStoreImageFiles", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual bool CapUpdateStatistics 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "CapUpdateStatistics");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapUpdateStatistics", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapUpdateStatistics", "Getting value of " + Value);
                }
				return Value;
			}
		}

		/// <summary>
		/// Read-write bool; like every setter here, it returns normally only when Java raised
		/// nothing.
		/// </summary>
		public virtual bool DataEventEnabled 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "DataEventEnabled");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("DataEventEnabled", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEventEnabled", "Getting value of " + Value);
                }
				return Value;
			}
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DataEventEnabled", "Set to " + value);
                }
				SetPropertyBool(JNIObjectInstance, "DataEventEnabled", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setDataEventEnabled", exceptionObject);
				}
			}
		}

		public virtual bool CapAutoContrast 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "CapAutoContrast");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapAutoContrast", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapAutoContrast", "Getting value of " + Value);
                }
				return Value;
			}
		}

		/// <summary>
		/// Read-only string returned in full as the bridge wrote it.
		/// </summary>
		public virtual string CheckHealthText 
		{
			get 
			{
				StringBuilder Value = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "CheckHealthText", Value, Value.Capacity);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CheckHealthText", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CheckHealthText", "Getting value of " + Value);
                }
				return Value.ToString();
			}
		}

		public virtual bool CapContrast 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "CapContrast");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapContrast", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapContrast", "Getting value of " + Value);
                }
				return Value;
			}
		}

		/// <summary>
		/// Raw int version from Java, returned unchanged.
		/// </summary>
		public virtual int DeviceServiceVersion 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "DeviceServiceVersion");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("DeviceServiceVersion", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DeviceServiceVersion", "Getting value of " + Value);
                }
				return Value;
			}
		}

		/// <summary>
		/// Read-write int; a failed write is reported as "setImageFormat".
		/// </summary>
		public virtual int ImageFormat 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "ImageFormat");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("ImageFormat", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ImageFormat", "Getting value of " + Value);
                }
				return Value;
			}
			set 
			{
				ClearException();
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ImageFormat", "Set to " + value);
                }
				SetPropertyInt(JNIObjectInstance, "ImageFormat", value);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("setImageFormat", exceptionObject);
				}
			}
		}

		public virtual bool CapUpdateFirmware 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "CapUpdateFirmware");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapUpdateFirmware", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapUpdateFirmware", "Getting value of " + Value);
                }
				return Value;
			}
		}

		public virtual string PhysicalDeviceName 
		{
			get 
			{
				StringBuilder Value = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "PhysicalDeviceName", Value, Value.Capacity);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("PhysicalDeviceName", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PhysicalDeviceName", "Getting value of " + Value);
                }
				return Value.ToString();
			}
		}

		public virtual string PhysicalDeviceDescription 
		{
			get 
			{
				StringBuilder Value = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "PhysicalDeviceDescription", Value, Value.Capacity);
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("PhysicalDeviceDescription", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "PhysicalDeviceDescription", "Getting value of " + Value);
                }
				return Value.ToString();
			}
		}

		public virtual int MaxCropAreas 
		{
			get 
			{
				int Value = GetPropertyInt(JNIObjectInstance, "MaxCropAreas");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("MaxCropAreas", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "MaxCropAreas", "Getting value of " + Value);
                }
				return Value;
			}
		}

		/// <summary>
		/// Read-only bool, following the same read and check pattern as the other capability
		/// getters.
		/// </summary>
		public virtual bool CapDefineCropArea 
		{
			get 
			{
				bool Value = GetPropertyBool(JNIObjectInstance, "CapDefineCropArea");
				UIntPtr exceptionObject = ExceptionOccurred();
				if (exceptionObject.ToUInt64() != 0)
				{
					this.handleException("CapDefineCropArea", exceptionObject);
				}
				if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CapDefineCropArea", "Getting value of " + Value);
                }
				return Value;
			}
		}
		}
	}

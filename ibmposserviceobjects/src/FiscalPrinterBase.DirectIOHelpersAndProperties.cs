using System;
using System.Diagnostics;
using System.Threading;
using ibm.pos.serviceobjects.JNI;
using ibm.pos.serviceobjects.exceptions;
using ibm.opos.gateway;

namespace ibm.pos.serviceobjects
{
	//	Public Class FiscalPrinterBase
	//	==============================
	/// <summary>
	/// <p>Base class for fiscal printer devices.</p>
	/// </summary>
	public partial class FiscalPrinterBase : MarshalByRefObject 
	{
		//---------------------------------------
		// Virtual Method : directIOReadBytes
		//---------------------------------------
		//
		/// <summary>
		/// <P>The directIOReadBytes method allows the a device category that
		/// returns a byte array pointer as the second variable to
		/// be read.</p>
		///
		/// <p>This method is to be used in place of the normal
		/// directIO method calls for all device categories who have method's
		/// which return byte arrays.</p>
		/// </p>
		/// </summary>
		/// <param name="command">An integer specifying the command to execute.</param>
		/// <param name="data">An array with two integer values.
		/// The first value is the number of bytes in the second array.
		/// The second is the buffer containing the data.</param>
		/// <param name="obj">An Object for input and output.</param>
		//-----
		protected virtual bool directIOReadBytes(int command, int[] data, ref object obj) 
		{
			// Clears any Java exception left pending so ExceptionOccurred after the call reflects
			// only this call.
			ClearException();

			// convert the xml string to a byte array
			var byteString = new byte[1];
			var xmlConverter = new CDirectIOXMLConverter();
			// The converter reports its outcome as a string; any text other than "Success" means
			// obj could not be turned into bytes and the call stops before touching the JVM.
			var returnVal = xmlConverter.GetByteArray((string) obj, ref byteString);

			if (returnVal != "Success")
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error,
									  "directIOReadBytes", " - Problem converting xml to byte[]: " + returnVal);
				return false;
			}

			// dataAvailableLength is set elsewhere before this call; when it is zero nothing is
			// sent to the device and the call counts as successful, leaving obj as passed in.
			if (dataAvailableLength == 0)
				return true;

			// Fill the paramaters array
			var jniCallParameters = new jvalue[3];
			jniCallParameters [0].i = command;
			jniCallParameters [1].l = NewIntArray(data.Length);
			// The Java int array is created with data.Length elements and all of data is copied
			// into it.
			SetIntArrayRegion(jniCallParameters [1].l, 0, data.Length, data);
			// The Java byte array is sized from dataAvailableLength, not from the converted input,
			// so the device fills a buffer of the length announced earlier.
			var byteParams = NewByteArray(dataAvailableLength);  
			
			jniCallParameters [2].l = byteParams;

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "directIOReadBytes", "(" +
				                                                           jniCallParameters [0].i + ", " +
				                                                           jniCallParameters [1].l + ", " +
				                                                           jniCallParameters [2].l +
				                                                           ") - Entry ");

			// Get the Java method object
			var javaMethod = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
			CallVoidMethod(JNIObjectInstance,javaMethod, jniCallParameters);

			var throwable = ExceptionOccurred();

			// A non-zero throwable means the Java directIO call threw. Both local references are
			// released here because handleException always throws and the cleanup at the end of
			// the method would never run.
			if (throwable.ToUInt64() != 0)
			{
				DeleteLocalReference(jniCallParameters [1].l);
				DeleteLocalReference(jniCallParameters [2].l);
                // handleException never returns normally, so the return false below is reached
                // only if an override of handleException chooses not to throw.
                handleException("directIOReadBytes", throwable);
				return false;
			}

			// Get data back and copy to output string
			var lBytes = new byte[dataAvailableLength];

			int isCopy = 1;
			// isCopy is passed by reference and updated by the JVM to say whether the returned
			// pointer is a copy of the Java array.
			IntPtr buffer = GetByteArrayElements(jniCallParameters [2].l, ref isCopy);

			// Exactly dataAvailableLength bytes are copied, matching the size the Java array was
			// created with.
			System.Runtime.InteropServices.Marshal.Copy(buffer, lBytes, 0, dataAvailableLength);

			// Release is only called when the JVM reported a copy; mode 0 copies the contents back
			// and frees the buffer.
			if (isCopy == 1)
				ReleaseByteArrayElements(
					jniCallParameters [2].l, buffer, 0);

			var xmlString = xmlConverter.GetByteArrayXML(lBytes);

			// When the XML form of the result is longer than the converted input, this is only
			// traced; obj is still updated and the cleanup below still runs.
			if (xmlString.Length > byteString.Length) {
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "directIOReadBytes", " - Returned data is longer than the input");
			}

			obj = xmlString;

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "directIOReadBytes", "(" +
				                                                           jniCallParameters [0].i + ", " +
				                                                           jniCallParameters [1].l + ", " +
				                                                           jniCallParameters [2].l +
				                                                           ") - Exit ");

			DeleteLocalReference(jniCallParameters [1].l);
			DeleteLocalReference(jniCallParameters [2].l);

			// Resetting to zero makes the next call return early unless new data length is
			// announced first.
			dataAvailableLength = 0;
			return true;
		}
		
		//-----------------------------------------
		// Virtual Method : directIOWriteStringBuffer
		//-----------------------------------------
		//
		/// <summary>
		/// <p>The directIOWriteStringBuffer method allows a device category to
		/// assign a string buffer as the second variable to the JavaPOS device.
		/// The JavaPOS device may extract a numeric representation</p>
		///
		/// <p>This method is to be used in place of the normal
		/// directIO method calls for all device categories who have method's
		/// which accept StringBuilders as the second parameter.</p>
		/// </p>
		/// </summary>
		/// <param name="command">An integer specifying the command to execute.</param>
		/// <param name="data">An array with two integer values.
		/// The first value is the number of bytes in the second array.
		/// The second is the buffer containing the data.</param>
		/// <param name="obj">An Object for input and output.</param>
		//-----
		protected virtual bool directIOWriteStringBuffer(int command, int[] data, Object obj)
		{
			ClearException();
			UIntPtr throwable = UIntPtr.Zero;
			var jniCallParameters = new jvalue[3];
			
			jniCallParameters [0].i = command;
			jniCallParameters [1].l = NewIntArray(data.Length);
			// Same data.Length-element Java int array as in directIOReadBytes.
			SetIntArrayRegion(jniCallParameters [1].l, 0, data.Length, data);

			// Create a String buffer
			jvalue [] jniMethodParameters = new jvalue[1];
			// The Java String is only needed to construct the StringBuffer, so its local reference
			// is released right after construction.
			jniMethodParameters[0].l = NewStringUTF((string) obj);			
			throwable = NewClassInstance("java/lang/StringBuffer", "(Ljava/lang/String;)V", jniMethodParameters);
			DeleteLocalReference(jniMethodParameters[0].l);
			// The variable named throwable here holds the new StringBuffer reference, not an
			// exception; it is reassigned to the exception check result after the call.
			jniCallParameters [2].l = throwable;

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "directIOWriteStringBuffer", "(" +
				                                                                   jniCallParameters [0].i + ", " +
				                                                                   jniCallParameters [1].l + ", " +
				                                                                   jniCallParameters [2].l +
				                                                                   " obj=" + (string) obj +
				                                                                   ") - Entry ");

			// Get the Java method object
			var javaMethod = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");

			// Call the method
			CallVoidMethod(JNIObjectInstance,javaMethod, jniCallParameters);
			// Checked once after directIO; the input is write-only, so nothing is read back from
			// the StringBuffer.
			throwable = ExceptionOccurred();

			if (throwable.ToUInt64() != 0)
			{
				// Local references are released before handleException because that method throws.
				DeleteLocalReference(jniCallParameters [1].l);
				DeleteLocalReference(jniCallParameters [2].l);
				handleException("directIOWriteStringBuffer", throwable);
				return false;
			}

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "directIOWriteStringBuffer", "(" +
				                                                                   jniCallParameters [0].i + ", " +
				                                                                   jniCallParameters [1].l +
				                                                                   ", obj=" + (string) obj +  
				                                                                   ") - Exit ");

			DeleteLocalReference(jniCallParameters [1].l);
			DeleteLocalReference(jniCallParameters [2].l);

			return true;
		}

		//---------------------------------------
		// Virtual Method : directIOReadStringBuffer
		//---------------------------------------
		//
		/// <summary>
		/// <p>The directIOReadStringBuffer method allows the a device category that
		/// returns a string buffer as the second variable to
		/// be read.</p>
		///
		/// <p>This method is to be used in place of the normal
		/// directIO method calls for all device categories who have method's
		/// which return StringBuffers as the second parameter.</p>
		/// </p>
		/// </summary>
		/// <param name="command">An integer specifying the command to execute.</param>
		/// <param name="data">An array with two integer values.
		/// The first value is the number of bytes in the second array.
		/// The second is the buffer containing the data.</param>
		/// <param name="obj">An Object for input and output.</param>
		//-----
		protected virtual bool directIOReadStringBuffer(int command, int[] data, ref Object obj)
		{
			ClearException();
			UIntPtr throwable = UIntPtr.Zero;
			var jniCallParameters = new jvalue[3];

			jniCallParameters [0].i = command;
			jniCallParameters [1].l = NewIntArray(data.Length);
			SetIntArrayRegion(jniCallParameters [1].l, 0, data.Length, data);

			// Create a String buffer
			throwable = NewDeviceClass("java/lang/StringBuffer");
			jniCallParameters [2].l = throwable;

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "directIOReadStringBuffer", "(" +
				                                                                  jniCallParameters [0].i + ", " +
				                                                                  jniCallParameters [1].l + ", " +
				                                                                  jniCallParameters [2].l +
				                                                                  " obj=" + (string) obj +
				                                                                  ") - Entry ");

			// Get the Java method object
			var javaMethod = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");

			// Call the method
			CallVoidMethod(JNIObjectInstance,javaMethod, jniCallParameters);
			throwable = ExceptionOccurred();

			if (throwable.ToUInt64() != 0)
			{
				DeleteLocalReference(jniCallParameters [1].l);
				DeleteLocalReference(jniCallParameters [2].l);
				handleException("directIOReadStringBuffer", throwable);
				return false;
			}

			// Get data back and copy to output string
			// Cast the StringBuffer object to String
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "directIOReadStringBuffer", "(" +
				                                                                  jniCallParameters [0].i + ", " +
				                                                                  jniCallParameters [1].l + ", " +
				                                                                  jniCallParameters [2].l +
				                                                                  ") - Calling StringBuffer.toString() ");

			// Convert the StringBuffer to a String
			var toStringResult = CallToStringMethod(jniCallParameters [2].l);

			// toString on the StringBuffer can itself raise a Java exception, so the
			// pending-exception check is repeated before the result is used.
			throwable = ExceptionOccurred();

			if (throwable.ToUInt64() != 0)
			{
				DeleteLocalReference(jniCallParameters [1].l);
				DeleteLocalReference(jniCallParameters [2].l);
				handleException("directIOReadStringBuffer", throwable);
				return false;
			}

			var toStringReturn = "";
			var isCopy = 1;   // Controls how the C# CLR handles the Java allocated memory buffer
			// This tells CLR to make a copy, so it can read, but not modify
			var byteValue = GetStringUTFChars(toStringResult, ref isCopy);
			// The modified UTF-8 bytes from the JVM are read as ANSI text, so characters outside
			// ASCII may not come back unchanged.
			toStringReturn = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(byteValue);

			// Check to see if the CLR copied the memory, if yes, we need to cleanup
			if (isCopy == 1)
				ReleaseStringUTFChars(toStringResult,
				                      byteValue);

			// The Java String from toString is a separate local reference and is released here;
			// the StringBuffer and int array are released at the end.
			DeleteLocalReference(toStringResult);

			// Get our string out of the StringBuffer object
			obj = (object) toStringReturn;

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "directIOReadStringBuffer", "(" +
				                                                                  jniCallParameters [0].i + ", " +
				                                                                  jniCallParameters [1].l + ", " +
				                                                                  toStringReturn +
				                                                                  ") - Exit ");

			DeleteLocalReference(jniCallParameters [1].l);
			DeleteLocalReference(jniCallParameters [2].l);

			return true;
		}

		//---------------------------------------
		// Virtual Method : directIOReadWriteStringBuffer
		//---------------------------------------
		//
		/// <summary>
		/// <p>The directIOReadWriteStringBuffer method allows the a device category that
		/// uses a string buffer as the second parameter as both input and output.</p>
		/// <p>The JavaPOS device may change the string buffer completely.</p>
		///
		/// <p>This method is to be used in place of the normal
		/// directIO method calls for all device categories who have method's
		/// The assumption being the data will be input and output in the same buffer.</p>
		/// </p>
		/// </summary>
		/// <param name="command">An integer specifying the command to execute.</param>
		/// <param name="data">An array with two integer values.
		/// The first value is the number of bytes in the second array.
		/// The second is the buffer containing the data.</param>
		/// <param name="obj">An Object for input and output.</param>
		//-----
		protected virtual bool directIOReadWriteStringBuffer(int command, int[] data, ref Object obj)
		{
			ClearException();
			UIntPtr throwable = UIntPtr.Zero;
			var jniCallParameters = new jvalue[3];
			
			jniCallParameters [0].i = command;
			jniCallParameters [1].l = NewIntArray(data.Length);
			SetIntArrayRegion(jniCallParameters [1].l, 0, data.Length, data);

			// Create a String buffer
			jvalue [] jniMethodParameters = new jvalue[1];
			jniMethodParameters[0].l = NewStringUTF((string) obj);			
			// The StringBuffer starts with the caller's string, so the device can read the input
			// and overwrite it in the same buffer.
			throwable = NewClassInstance("java/lang/StringBuffer", "(Ljava/lang/String;)V", jniMethodParameters);
			DeleteLocalReference(jniMethodParameters[0].l);
			jniCallParameters [2].l = throwable;

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "directIOReadWriteStringBuffer", "(" +
				                                                                       jniCallParameters [0].i + ", " +
				                                                                       jniCallParameters [1].l + ", " +
				                                                                       jniCallParameters [2].l +
				                                                                       " obj=" + (string) obj +
				                                                                       ") - Entry ");

			// Get the Java method object
			var javaMethod = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");

			// Call the method
			CallVoidMethod(JNIObjectInstance,javaMethod, jniCallParameters);
			throwable = ExceptionOccurred();

			if (throwable.ToUInt64() != 0)
			{
				DeleteLocalReference(jniCallParameters [1].l);
				DeleteLocalReference(jniCallParameters [2].l);
				handleException("directIOReadWriteStringBuffer", throwable);
				return false;
			}

			// Get data back and copy to output string
			// Cast the StringBuffer object to String

			// Convert the StringBuffer to a String
			var toStringResult = CallToStringMethod(jniCallParameters [2].l);

			// A second exception check covers the toString call on the returned StringBuffer.
			throwable = ExceptionOccurred();

			if (throwable.ToUInt64() != 0)
			{
				DeleteLocalReference(jniCallParameters [1].l);
				DeleteLocalReference(jniCallParameters [2].l);
				handleException("directIOReadWriteStringBuffer", throwable);
				return false;
			}

			var toStringReturn = "";
			// Unlike directIOReadStringBuffer this starts isCopy at 0; the JVM overwrites it
			// either way, so the release check below decides cleanup.
			var isCopy = 0;   // Controls how the C# CLR handles the Java allocated memory buffer
			var byteValue = GetStringUTFChars(toStringResult, ref isCopy);
			toStringReturn = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(byteValue);

			// Check to see if the CLR copied the memory, if yes, we need to cleanup
			if (isCopy == 1)
				ReleaseStringUTFChars(toStringResult,
				                      byteValue);

			DeleteLocalReference(toStringResult);

			// Get our string out of the StringBuffer object
			obj = (object) toStringReturn;

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "directIOReadWriteStringBuffer", "(" +
				                                                                       jniCallParameters [0].i + ", " +
				                                                                       jniCallParameters [1].l + ", " +
				                                                                       jniCallParameters [2].l +
				                                                                       " obj=" + (string) obj +
				                                                                       ") - Exit ");

			DeleteLocalReference(jniCallParameters [1].l);
			DeleteLocalReference(jniCallParameters [2].l);

			return true;
		}

		/// <summary>
		/// Turns a pending Java exception into a PointOfServiceException. It always throws:
		/// jpos.JposException keeps its ErrorCode and ErrorCodeExtended, any other Java class maps
		/// to JPOS_E_FAILURE with extended code 0.
		/// </summary>
		protected virtual void handleException(string methodName, UIntPtr throwable)
		{

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Error, methodName, " - Exception Occurred");

            // The pending exception must be cleared before further JNI calls such as
            // GetObjectClass, which are not allowed while an exception is pending.
            ClearException(); //jdk1.7 fix
			// Get the actual class that threw the exception
			UIntPtr actualClass = GetObjectClass(throwable);

			// Get the stack trace from the JNI exception
			var st = new System.Text.StringBuilder(2048);
			st.EnsureCapacity(2048);
			// The stack trace is truncated to the builder's 2048-character capacity.
			GetStackTrace(throwable, st, st.Capacity);

			// Handle ClassName
			var propertyName = new System.Text.StringBuilder(255);
			propertyName.EnsureCapacity(255);
			// The class name is read into a 255-character buffer; longer names are cut and would
			// not match the comparison below.
			GetPropertyString(actualClass, "Name", propertyName, propertyName.Capacity);   // Get the properties name

			// Exact, case-sensitive match on the class name; subclasses of jpos.JposException have
			// other names and fall into the generic failure branch.
			if (propertyName.ToString().CompareTo("jpos.JposException") == 0)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, methodName, " - JPOS Exception Occurred");

				int errorCode = GetPropertyInt(throwable, "ErrorCode");
				int errorCodeExtended = GetPropertyInt(throwable, "ErrorCodeExtended");

                if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error,
					                  methodName,
					                  " - POSException(" + errorCode + ", " + errorCodeExtended + ") fired.\n" +
					                  "Stack Trace:\n" + st);

				var posEx = new PointOfServiceException(errorCode, errorCodeExtended);

				// Clean up
				DeleteLocalReference(actualClass);
				throw (posEx);
			}
			else
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, methodName, " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\n" +
					                                                "Stack Trace:\n" + st);

				// Clean up
				var posEx = new PointOfServiceException((int)constants.OPOS_Results.OPOS_E_FAILURE, 0);

				DeleteLocalReference(actualClass);
				throw (posEx);
			}
		}

		/// <summary>
		/// Blocks until the helper process with _proxyprocessid ends, then closes the device if it
		/// is still open. Meant to run on its own thread since it polls once a second with no time
		/// limit.
		/// </summary>
		public virtual void ProxyProcessAutomaticClose()
		{
			try
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Try get proxy process by id " + _proxyprocessid);
				
				var proxyProcess = Process.GetProcessById(_proxyprocessid);
				
				// GetProcessById throws ArgumentException once the process is gone rather than
				// returning null, so the loop is left through the catch block, not through this
				// condition.
				while (proxyProcess != null)
				{
					proxyProcess = Process.GetProcessById(_proxyprocessid);
					Thread.Sleep(proxyProcess.HasExited ? 0 : 1000);
				}

				// Reached only if the loop ends without an exception.
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid + " is valid.");
			}
			catch (Exception ex)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid + " is not valid. ");
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", ex.Message);
			}
			finally
			{
				// The finally block runs after the process has ended or could not be found,
				// including when _proxyprocessid was never set.
				if (!deviceIsClosed)
				{
					if (traceLogger.isActive())
						traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Calling Automatic Close Feature");

					// Errors from close are swallowed so a failed automatic close does not escape
					// this monitoring method.
					try
					{
						close();	
					}
					catch
					{
						if (traceLogger.isActive())
							traceLogger.Write(TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Automatic Close couldn't be performed");		
					}
				}
			}
		}
		
		#region Public Methods
		/// <summary>
		/// <p>Signal from .NET client.</p>
		/// </summary>
		public void ErrorResponseSetSignal()
		{
			// Releases whoever is waiting on ErrorResponseWaitHandler after the client has
			// supplied its error response.
			ErrorResponseWaitHandler.Set();
		}
		#endregion //Public Methods

		#region Python purposely Methods

		public virtual int ErrorResponse
		{
			get { return SOErrorResponse; }
			set { SOErrorResponse = value; }
		}


		/// <summary>
		/// Write-only; must be set before ProxyProcessAutomaticClose starts, otherwise it watches
		/// whatever value _proxyprocessid already holds.
		/// </summary>
		public virtual int ProxyProcessId { set { _proxyprocessid = value; } }

		#endregion //Python purposely methods

		#region Property Setters/Getters
		public virtual int FiscalReceiptStation
		{
			get
			{
				// Unlike the setters, getters do not clear a pending exception first, so an
				// exception left over from an earlier JNI call is reported here.
				int value = GetPropertyInt(JNIObjectInstance, "FiscalReceiptStation");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("FiscalReceiptStation", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "FiscalReceiptStation", "Getting value of " + value);

				return value;
			}
			set
			{
				ClearException();

                if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "FiscalReceiptStation", "Set to " + value);

				SetPropertyInt(JNIObjectInstance, "FiscalReceiptStation", (int) value);
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("setFiscalReceiptStation", throwable);
				}
			}
		}

		public virtual bool FreezeEvents
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "FreezeEvents");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("FreezeEvents", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "FreezeEvents", "Getting value of " + value);

				return value;
			}
			set
			{
				ClearException();

                if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "FreezeEvents", "Set to " + value);

				SetPropertyBool(JNIObjectInstance, "FreezeEvents", (bool) value);
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("setFreezeEvents", throwable);
				}
			}
		}

		public virtual bool CapItemList
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "CapItemList");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("CapItemList", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapItemList", "Getting value of " + value);

				return value;
			}
		}

		public virtual bool CapPostPreLine
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "CapPostPreLine");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("CapPostPreLine", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapPostPreLine", "Getting value of " + value);

				return value;
			}
		}

		public virtual bool SlpEmpty
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "SlpEmpty");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("SlpEmpty", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "SlpEmpty", "Getting value of " + value);

				return value;
			}
		}

		public virtual string PostLine
		{
			get
			{
				// The string is read into a 64 KiB buffer; a longer PostLine value is cut to the
				// buffer's capacity.
				var value = new System.Text.StringBuilder(1024 * 64);
				GetPropertyString(JNIObjectInstance, "PostLine", value, value.Capacity);
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("PostLine", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "PostLine", "Getting value of " + value);

				return value.ToString();
			}
			set
			{
				ClearException();

                if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "PostLine", "Set to " + value);

				SetPropertyString(JNIObjectInstance, "PostLine", value);
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("setPostLine", throwable);
				}
			}
		}

		public virtual bool CapRecPresent
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "CapRecPresent");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("CapRecPresent", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapRecPresent", "Getting value of " + value);

				return value;
			}
		}

		public virtual int TotalizerType
		{
			get
			{
				int value = GetPropertyInt(JNIObjectInstance, "TotalizerType");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("TotalizerType", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "TotalizerType", "Getting value of " + value);

				return value;
			}
			set
			{
				ClearException();

                if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "TotalizerType", "Set to " + value);

				SetPropertyInt(JNIObjectInstance, "TotalizerType", (int) value);
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("setTotalizerType", throwable);
				}
			}
		}

		public virtual bool CapEmptyReceiptIsVoidable
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "CapEmptyReceiptIsVoidable");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("CapEmptyReceiptIsVoidable", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapEmptyReceiptIsVoidable", "Getting value of " + value);

				return value;
			}
		}

		public virtual bool CapSubAmountAdjustment
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "CapSubAmountAdjustment");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("CapSubAmountAdjustment", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapSubAmountAdjustment", "Getting value of " + value);

				return value;
			}
		}

		public virtual int MessageType
		{
			get
			{
				int value = GetPropertyInt(JNIObjectInstance, "MessageType");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("MessageType", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "MessageType", "Getting value of " + value);

				return value;
			}
			set
			{
				ClearException();

                if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "MessageType", "Set to " + value);

				SetPropertyInt(JNIObjectInstance, "MessageType", (int) value);
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("setMessageType", throwable);
				}
			}
		}

		public virtual bool CapFiscalReceiptStation
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "CapFiscalReceiptStation");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("CapFiscalReceiptStation", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapFiscalReceiptStation", "Getting value of " + value);

				return value;
			}
		}

		public virtual string DeviceServiceDescription
		{
			get
			{
				// Same 64 KiB limit as PostLine applies to the service description.
				var value = new System.Text.StringBuilder(1024 * 64);
				GetPropertyString(JNIObjectInstance, "DeviceServiceDescription", value, value.Capacity);
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("DeviceServiceDescription", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "DeviceServiceDescription", "Getting value of " + value);

				return value.ToString();
			}
		}

		public virtual bool CapIndependentHeader
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "CapIndependentHeader");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("CapIndependentHeader", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapIndependentHeader", "Getting value of " + value);

				return value;
			}
		}

		public virtual bool CapDuplicateReceipt
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "CapDuplicateReceipt");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("CapDuplicateReceipt", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapDuplicateReceipt", "Getting value of " + value);

				return value;
			}
		}

		public virtual bool DuplicateReceipt
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "DuplicateReceipt");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("DuplicateReceipt", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "DuplicateReceipt", "Getting value of " + value);

				return value;
			}
			set
			{
				ClearException();

                if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "DuplicateReceipt", "Set to " + value);

				SetPropertyBool(JNIObjectInstance, "DuplicateReceipt", (bool) value);
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("setDuplicateReceipt", throwable);
				}
			}
		}

		public virtual bool CapPackageAdjustment
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "CapPackageAdjustment");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("CapPackageAdjustment", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapPackageAdjustment", "Getting value of " + value);

				return value;
			}
		}

		public virtual int NumVatRates
		{
			get
			{
				int value = GetPropertyInt(JNIObjectInstance, "NumVatRates");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("NumVatRates", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "NumVatRates", "Getting value of " + value);

				return value;
			}
		}

		public virtual bool CapDoubleWidth
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "CapDoubleWidth");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("CapDoubleWidth", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapDoubleWidth", "Getting value of " + value);

				return value;
			}
		}

        public virtual bool CapCompareFirmwareVersion
        {
            get
            {
                Boolean value = GetPropertyBool(JNIObjectInstance, "CapCompareFirmwareVersion");
                UIntPtr throwable = ExceptionOccurred();

                if (throwable.ToUInt64() != 0)
                {
                    handleException("CapCompareFirmwareVersion", throwable);
                }

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapCompareFirmwareVersion", "Getting value of " + value);

                return value;
            }
        }

		public virtual bool CapJrnPresent
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "CapJrnPresent");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("CapJrnPresent", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapJrnPresent", "Getting value of " + value);

				return value;
			}
		}

		public virtual bool CapSlpEmptySensor
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "CapSlpEmptySensor");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("CapSlpEmptySensor", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "CapSlpEmptySensor", "Getting value of " + value);

				return value;
			}
		}

		public virtual bool DayOpened
		{
			get
			{
				Boolean value = GetPropertyBool(JNIObjectInstance, "DayOpened");
				UIntPtr throwable = ExceptionOccurred();

				if (throwable.ToUInt64() != 0)
				{
					handleException("DayOpened", throwable);
				}

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "DayOpened", "Getting value of " + value);

				return value;
			}
		}

		#endregion //Property Setters/Getters

	}
}

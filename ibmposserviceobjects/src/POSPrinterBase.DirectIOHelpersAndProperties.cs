/*
 * Bridges a .NET POS printer service object to a Java device object through JNI calls on
 * JNIObjectInstance. The four directIO helpers pack a command, an int array and an object into a
 * call to the Java directIO(int, int[], Object). The object goes in as either a byte array or a
 * StringBuffer. Each helper then checks for a pending Java exception, copies any result back into
 * the ref argument and frees its local references. handleException turns a pending Java throwable
 * into a thrown PointOfServiceException, and every property accessor relies on it after reading or
 * writing a named Java property. ProxyProcessAutomaticClose waits on the process id given through
 * ProxyProcessId and closes the device once that process is gone.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.JNI;
using ibm.pos.serviceobjects.exceptions;

namespace ibm.pos.serviceobjects
{
	public partial class POSPrinterBase : System.MarshalByRefObject
	{
		#region serviceobject ex

		/// <summary>
		/// Sends obj's characters, one byte each, as a Java byte array to directIO and puts the
		/// array's contents after the call back into obj as a string. Returns true on success. On a
		/// Java exception it frees its references and calls handleException, which throws in both
		/// of its branches here, so false comes back only from an override that returns instead.
		/// </summary>
		protected virtual bool directIOReadBytes(int command, int[] data, ref object obj)
		{
			// Clears any pending Java exception so the ExceptionOccurred check after the call
			// reflects only this call.
			ClearException();

			byte[] dir_lpBuf;
			string objStr = (string) obj;
			int[] resultNum = new int[1];
			// Four '0' characters passed as the object argument of a preliminary directIO call
			// with command 29, whose integer result lands in resultNum[0] and sizes the buffer
			// below.
			object numObj = new string('0', 4);

			directIO(29, ref resultNum, ref numObj);

			// The buffer is the larger of obj's length and resultNum[0] + 6, leaving room for the
			// Java side to write past the input text; e.g. a 10-character obj with resultNum[0] =
			// 20 gives 26 bytes, the last 16 starting as zero.
			if(objStr.Length >= (resultNum[0] + 6))
				dir_lpBuf = new byte [objStr.Length];
			else
				dir_lpBuf = new byte [resultNum[0] + 6];

			char [] tmpCharArr = objStr.ToCharArray();


			// Each char is cast to byte, keeping only its low 8 bits; bytes beyond objStr.Length
			// stay zero from array creation.
			for(int i = 0; i < objStr.Length; i++)
				dir_lpBuf[i] = (byte)tmpCharArr[i];

			UIntPtr pinByteArray = (UIntPtr)0;

			jvalue[] parms = new jvalue[3];

			parms[0].i = command;
			// Java int array holding a copy of data; data must not be null, since its Length is
			// read here.
			parms[1].l = NewIntArray(data.Length);
			SetIntArrayRegion(parms[1].l, 0, data.Length, data);

			pinByteArray = NewByteArray((int)dir_lpBuf.Length);
			SetByteArrayRegion(pinByteArray, 0, dir_lpBuf.Length, dir_lpBuf);
			parms[2].l = pinByteArray;

			if ((traceLogger).isActive())
				(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "directIOReadBytes", "(" + parms[0].i.ToString() + ", " + parms[1].l.ToString() + ", " + parms[2].l.ToString() +  ") - Entry ");

			// The JNI signature selects directIO taking int, int[] and Object and returning void;
			// every directIO helper here uses this same lookup.
			UIntPtr cid = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");

			CallVoidMethod(JNIObjectInstance, cid, parms);

			UIntPtr throwable = ExceptionOccurred();

			// A nonzero handle means the Java call threw; both local references are freed before
			// handleException because that call does not come back in the shown code.
			if (throwable.ToUInt64() != 0)
			{
				DeleteLocalReference(parms[1].l);
				DeleteLocalReference(parms[2].l);

				handleException("directIOReadBytes", throwable);

				return false;
			}

			int flag = 1;
			// Reads the Java array after the call, since the Java side may have written into it;
			// GetByteArrayElements sets flag, and the elements are released only when it is 1.
			IntPtr pinJabyteArray = GetByteArrayElements(parms[2].l, ref flag);

			// Copies the whole buffer length back, so the result keeps any bytes the Java side
			// left as zero.
			System.Runtime.InteropServices.Marshal.Copy(pinJabyteArray, dir_lpBuf, 0, dir_lpBuf.Length);

			if (1 == flag)
				ReleaseByteArrayElements(parms[2].l, pinJabyteArray, 0);

			// Decoded with Encoding.Default, so trailing zero bytes become characters in the
			// returned string.
			obj = Encoding.Default.GetString(dir_lpBuf);

			// The int array and byte array references are freed on the success path as well,
			// matching the exception path.
			DeleteLocalReference(parms[1].l);
			DeleteLocalReference(parms[2].l);
			return true;
		}


		/// <summary>
		/// Handles calling directIO where the second parameter is an Object that is converted to a JStringBuffer. 
		/// This method also handles message events if any are registered.  
		/// </summary>
		/// <param name="command">The Command to be executed.</param>
		/// <param name="data">The data field passed to jpos.</param>
		/// <param name="obj">The object field passed to jpos.</param>
		/// <returns>True when the method successfully executes, false other wise.</returns>
		protected virtual bool directIOWriteStringBuffer(int command, int[] data, object obj)
		{		
			// Clears any pending Java exception first, as in the other directIO helpers, so the
			// later check sees only this call.
			ClearException();

			UIntPtr strBuf = (UIntPtr)0;

			jvalue [] args = new jvalue[3];
			args[0].i = command;
			args[1].l = NewIntArray(data.Length);
			SetIntArrayRegion(args[1].l, 0, data.Length, data);

			jvalue[] cargs = new jvalue[1];
			// obj must be a string or the cast throws InvalidCastException; its Java string seeds
			// a new StringBuffer and is then deleted, since the StringBuffer keeps its own copy of
			// the characters.
			cargs[0].l = NewStringUTF((string)obj);
			strBuf = NewClassInstance("java/lang/StringBuffer","(Ljava/lang/String;)V", cargs);
			
			DeleteLocalReference(cargs[0].l);

			args[2].l = strBuf;

			if ((traceLogger).isActive())
				(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "directIOWriteStringBuffer", "(" + args[0].i.ToString() + ", " + args[1].l.ToString() + ", " + args[2].l.ToString() + " obj=" + (string) obj + ") - Entry ");

			
			UIntPtr cid = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
			
			CallVoidMethod(JNIObjectInstance, cid, args);
			
			UIntPtr throwable = ExceptionOccurred();
			
			// On a Java exception the int array and StringBuffer references are freed before
			// handleException throws.
			if (throwable.ToUInt64() != 0)
			{
				DeleteLocalReference(args[1].l);
				DeleteLocalReference(args[2].l);

				handleException("directIOWriteStringBuffer", throwable);
				return false;
			}

			// The StringBuffer's contents after the call are not read back; this variant only
			// sends obj.
			if ((traceLogger).isActive())
				(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "directIOWriteStringBuffer", "(" + args[0].i.ToString() + ", " + args[1].l.ToString() + ", obj=" + (string) obj + ") - Exit ");

			DeleteLocalReference(args[1].l);
			DeleteLocalReference(args[2].l);
			return true;
		}
		
		/// <summary>
		/// Handles calling directIO where the second parameter is an Object that is converted to a JStringBuffer. 
		/// This method also handles message events if any are registered.  
		/// </summary>
		/// <param name="command">The Command to be executed.</param>
		/// <param name="data">The data field passed to jpos.</param>
		/// <param name="obj">The object field passed to jpos.</param>
		/// <returns>True when the method successfully executes, false other wise.</returns>
		protected virtual bool directIOReadStringBuffer(int command, int[] data, ref object obj)
		{		
			// Read-only variant: obj's incoming value is only traced, never sent to Java.
			ClearException();

			UIntPtr strBuf = (UIntPtr)0;

			jvalue [] args = new jvalue[3];
			args[0].i = command;
			args[1].l = NewIntArray(data.Length);
			SetIntArrayRegion(args[1].l, 0, data.Length, data);

			// NewDeviceClass builds the StringBuffer that is handed to Java for filling.
			strBuf = NewDeviceClass("java/lang/StringBuffer");

			args[2].l = strBuf;

			// The entry trace casts obj to string, so obj must be a string or null even though its
			// value is not sent.
			if ((traceLogger).isActive())
				(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "directIOReadStringBuffer", "(" + args[0].i.ToString() + ", " + args[1].l.ToString() + ", " + args[2].l.ToString() + " obj=" + (string) obj + ") - Entry ");
			
			UIntPtr cid = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
			
			CallVoidMethod(JNIObjectInstance, cid, args);
			
			UIntPtr throwable = ExceptionOccurred();
			
			if (throwable.ToUInt64() != 0)
			{
				DeleteLocalReference(args[1].l);
				DeleteLocalReference(args[2].l);

				handleException("directIOReadStringBuffer", throwable);

				return false;
			}

			if ((traceLogger).isActive())
				(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "directIOReadStringBuffer", "(" + args[0].i.ToString() + ", " + args[1].l.ToString() + ", " + args[2].l.ToString() + ") - Calling StringBuffer.toString() ");
			

			// toString turns the filled StringBuffer into a Java string; it can throw too, hence a
			// second exception check with the same cleanup.
			UIntPtr jStrBufJavaString = CallToStringMethod(args[2].l);

			throwable = ExceptionOccurred();

			if (throwable.ToUInt64() != 0)
			{
				DeleteLocalReference(args[1].l);
				DeleteLocalReference(args[2].l);

				handleException("directIOReadStringBuffer", throwable);

				return false;
			}

			string strBufJavaString = "";
			
			int flag = 1;
			// GetStringUTFChars gives the string's UTF-8 bytes; PtrToStringAnsi reads them up to
			// the first zero byte.
			IntPtr pStrBufJavaString = GetStringUTFChars(jStrBufJavaString, ref flag);
			strBufJavaString = Marshal.PtrToStringAnsi(pStrBufJavaString);

			// The character buffer is released only when flag is 1; the Java string's local
			// reference is deleted either way.
			if (1 == flag)
				ReleaseStringUTFChars(jStrBufJavaString, pStrBufJavaString);
							
			DeleteLocalReference(jStrBufJavaString);
			
			// obj is replaced by the StringBuffer's final text, which is what the caller reads
			// back.
			obj = strBufJavaString;

			if ((traceLogger).isActive())
				(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "directIOReadStringBuffer", "(" + args[0].i.ToString() + ", " + args[1].l.ToString() + ", " + strBufJavaString + ") - Exit ");
			
			DeleteLocalReference(args[1].l);
			DeleteLocalReference(args[2].l);
			return true;
		}
	
		/// <summary>
		/// Handles calling directIO where the second parameter is an Object that is converted to a JStringBuffer. 
		/// This method also handles message events if any are registered.  
		/// </summary>
		/// <param name="command">The Command to be executed.</param>
		/// <param name="data">The data field passed to jpos.</param>
		/// <param name="obj">The object field passed to jpos.</param>
		/// <returns>True when the method successfully executes, false other wise.</returns>
		protected virtual bool directIOReadWriteStringBuffer(int command, int[] data, ref object obj)
		{		
			// Round-trip variant: obj seeds the StringBuffer as in directIOWriteStringBuffer, and
			// the buffer's text after the Java call is returned through obj as in
			// directIOReadStringBuffer.
			ClearException();

			UIntPtr strBuf = (UIntPtr)0;
			UIntPtr jStrBufJavaString = (UIntPtr)0;

			jvalue [] args = new jvalue[3];
			args[0].i = command;
			args[1].l = NewIntArray(data.Length);
			SetIntArrayRegion(args[1].l, 0, data.Length, data);

			jvalue[] cargs = new jvalue[1];
			cargs[0].l = NewStringUTF((string)obj);
			strBuf = NewClassInstance("java/lang/StringBuffer", "(Ljava/lang/String;)V", cargs);			
			// The temporary Java string is deleted as soon as the StringBuffer holds its copy.
			DeleteLocalReference(cargs[0].l);

			args[2].l = strBuf;

			if ((traceLogger).isActive())
				(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "directIOReadWriteStringBuffer", "(" + args[0].i.ToString() + ", " + args[1].l.ToString() + ", " + args[2].l.ToString() + " obj=" + (string) obj + ") - Entry ");
			
			UIntPtr cid = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
			
			CallVoidMethod(JNIObjectInstance, cid, args);
			
			UIntPtr throwable = ExceptionOccurred();
			
			if (throwable.ToUInt64() != 0)
			{
				DeleteLocalReference(args[1].l);
				DeleteLocalReference(args[2].l);

				handleException("directIOReadWriteStringBuffer", throwable);

				return false;
			}
			
			// A second Java call, so the exception check that follows is needed before the
			// returned string handle is used.
			jStrBufJavaString = CallToStringMethod(args[2].l);

			throwable = ExceptionOccurred();

			if (throwable.ToUInt64() != 0)
			{
				DeleteLocalReference(args[1].l);
				DeleteLocalReference(args[2].l);

				handleException("directIOReadWriteStringBuffer", throwable);

				return false;

			}

			string strBufJavaString = "";
			// flag starts at 0 here rather than 1; the release below depends only on the value
			// GetStringUTFChars leaves in it.
			int flag = 0;
			IntPtr pStrBufJavaString = GetStringUTFChars(jStrBufJavaString, ref flag);
			strBufJavaString = Marshal.PtrToStringAnsi(pStrBufJavaString);
			if (1 == flag)
				ReleaseStringUTFChars(jStrBufJavaString, pStrBufJavaString);
							
			DeleteLocalReference(jStrBufJavaString);
			
			obj = strBufJavaString;

			if ((traceLogger).isActive())
				(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "directIOReadWriteStringBuffer", "(" + args[0].i.ToString() + ", " + args[1].l.ToString() + ", " + args[2].l.ToString() + " obj=" + (string) obj + ") - Exit ");

			DeleteLocalReference(args[1].l);
			DeleteLocalReference(args[2].l);
			return true;
		}


		/// <summary>
		/// Converts a pending Java throwable into a PointOfServiceException and throws it; neither
		/// branch returns normally, so callers free their own references beforehand.
		/// </summary>
		protected virtual void handleException(string methodName, UIntPtr throwable)
		{
			if ((traceLogger).isActive())
				(traceLogger).Write(System.Diagnostics.TraceLevel.Error, methodName, " - Exception Occurred");

			// clear the JVM exception state so we can use virtual machine stuff
			ClearException();

			// The throwable's class supplies the name that picks the branch below.
			UIntPtr jExClass = GetObjectClass(throwable);

			// A 2048-character buffer whose capacity is passed as the limit for the stack trace
			// text, which is only written to the trace log.
			StringBuilder tmpStack = new StringBuilder(2048);
			tmpStack.EnsureCapacity(2048);

			GetStackTrace(throwable, tmpStack, tmpStack.Capacity);

			StringBuilder tmpName = new StringBuilder(255);

			tmpName.EnsureCapacity(255);

			// The class name is read into a 255-character buffer through the "Name" property.
			GetPropertyString(jExClass, "Name", tmpName, tmpName.Capacity);
			
			// Only a throwable whose class name is exactly jpos.JposException carries codes; a
			// subclass reports its own class name and takes the generic branch.
			if (tmpName.ToString().CompareTo("jpos.JposException") == 0)
			{
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Error, methodName," - JPOS Exception Occurred");
				
				// Both codes are read from the throwable object itself and passed unchanged to the
				// .NET exception.
				int errorCode = GetPropertyInt(throwable, "ErrorCode");
				int errorCodeExtended = GetPropertyInt(throwable, "ErrorCodeExtended");
				
				if ((traceLogger).isActive())
					(traceLogger).Write(TraceLevel.Error, methodName ," - POSException(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ") fired.\nStack Trace:\n" + tmpStack);
				
				PointOfServiceException newEx =  new PointOfServiceException(errorCode, errorCodeExtended );  
				
				
				// clean up references.
				DeleteLocalReference(jExClass);

				throw newEx;
			}
			else
			{
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Error, methodName ," - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n"+ tmpStack);
				
					// Any other Java throwable becomes OPOS_E_FAILURE with extended code 0; its
					// details survive only in the trace log.
					PointOfServiceException newEx =  new PointOfServiceException(constants.OPOS_Constants.OPOS_E_FAILURE, 0);  
				
				// clean up references.
				DeleteLocalReference(jExClass);

				throw newEx;
			}
		}
	
		/// <summary>
		/// Blocks the calling thread, polling about once a second while the process with id
		/// _proxyprocessid still runs. Once the process is gone, the exception from the lookup ends
		/// the wait. The finally block then closes the device unless deviceIsClosed is already set,
		/// so the method returns normally whether or not the close succeeds.
		/// </summary>
		public virtual void ProxyProcessAutomaticClose() 
		{           
			try
			{
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Try get proxy process by id " + _proxyprocessid.ToString() );
				Process p = Process.GetProcessById(_proxyprocessid);
				// GetProcessById returns a Process or throws, so this loop ends only through the
				// catch below.
				while (p != null)
				{
					p = Process.GetProcessById(_proxyprocessid);
				
					// Sleeps one second while the process runs; once HasExited is true there is no
					// sleep, and the next lookup, which then throws, comes at once.
					Thread.Sleep(p.HasExited ? 0 : 1000);
				}
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid.ToString() + " is valid.");
		
			
			}
			catch(Exception e)
			{
				// Reached when no process has the id, either at the first lookup or after it
				// exits; the message is only logged.
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "The process " + _proxyprocessid.ToString() + " is not valid. ");
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", e.Message);
			}
			finally
			{
				// The finally block runs on every exit path, so the automatic close is tried
				// whichever way the wait ended.
				if (!this.deviceIsClosed)
				{
					if ((traceLogger).isActive())
						(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Calling Automatic Close Feature");
					try
					{
						// A failure in close is caught and logged, not rethrown, so this thread
						// does not end with an exception from it.
						this.close();
					}
					catch
					{
						if ((traceLogger).isActive())
							(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "ProxyProcessAutomaticClose", "Automatic Close couldn't be performed");
					}
				}
			}
		}


		#region properties

		/// <summary>
		/// Plain field access to SOErrorResponse with no JNI call.
		/// </summary>
		public virtual System.Int32 ErrorResponse
		{
			get
			{
				return this.SOErrorResponse;
			}
			set
			{
				this.SOErrorResponse = value;
			}
		}
		/// <summary>
		/// Signals ErrorResponseWaitHandler so any code waiting on it can continue.
		/// </summary>
		public void ErrorResponseSetSignal() 
		{
			ErrorResponseWaitHandler.Set();
		}

		/// <summary>
		/// Write-only; the id set here is the process that ProxyProcessAutomaticClose watches, so
		/// it must be set before that method is called.
		/// </summary>
		public virtual int ProxyProcessId
		{
			set
			{
				this._proxyprocessid = value;
			}
		}

		/// <summary>
		/// Reads a Java string property into a 65536-character buffer whose capacity is passed as
		/// the limit; on a pending Java exception handleException throws, so the value is neither
		/// traced nor returned.
		/// </summary>
		public virtual string SlpBarCodeRotationList
		{
			get
			{
				StringBuilder result = new StringBuilder(65536);
				
				GetPropertyString(JNIObjectInstance, "SlpBarCodeRotationList", result, result.Capacity);

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("SlpBarCodeRotationList", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "SlpBarCodeRotationList", "Getting value of " + result);
				

				return result.ToString();
			}
		}

		public virtual int SlpCartridgeState
		{
			get
			{
				// Integer getter following the same pattern through GetPropertyInt; the boolean
				// getters use GetPropertyBool the same way.
				int result = GetPropertyInt(JNIObjectInstance, "SlpCartridgeState");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("SlpCartridgeState", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "SlpCartridgeState", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual bool FreezeEvents
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "FreezeEvents");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("FreezeEvents", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "FreezeEvents", "Getting value of " + result.ToString());
				

				return result;
			}
			// The setter clears pending exceptions before writing, so the check afterwards
			// reflects only this write; failures are logged under the name setFreezeEvents.
			set
			{
				ClearException();
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "FreezeEvents", "Set to " + value.ToString());
				
				SetPropertyBool(JNIObjectInstance, "FreezeEvents", value);

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("setFreezeEvents", exception);
				}
			}
		}

		public virtual bool CapSlpBothSidesPrint
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "CapSlpBothSidesPrint");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapSlpBothSidesPrint", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapSlpBothSidesPrint", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual bool CapSlpDwideDhigh
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "CapSlpDwideDhigh");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapSlpDwideDhigh", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapSlpDwideDhigh", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual bool SlpEmpty
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "SlpEmpty");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("SlpEmpty", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "SlpEmpty", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual bool CapSlpDwide
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "CapSlpDwide");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapSlpDwide", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapSlpDwide", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		/// <summary>
		/// Read-only integer property; like the other getters it does not clear pending exceptions
		/// before the read.
		/// </summary>
		public virtual int RecLinesToPaperCut
		{
			get
			{
				int result = GetPropertyInt(JNIObjectInstance, "RecLinesToPaperCut");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("RecLinesToPaperCut", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "RecLinesToPaperCut", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual bool CapRecPresent
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "CapRecPresent");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapRecPresent", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapRecPresent", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual bool CapJrnItalic
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "CapJrnItalic");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapJrnItalic", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapJrnItalic", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual bool CapRecPageMode
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "CapRecPageMode");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapRecPageMode", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapRecPageMode", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		/// <summary>
		/// String getter with the same 65536-character buffer as SlpBarCodeRotationList.
		/// </summary>
		public virtual string DeviceServiceDescription
		{
			get
			{
				StringBuilder result = new StringBuilder(65536);
				
				GetPropertyString(JNIObjectInstance, "DeviceServiceDescription", result, result.Capacity);

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("DeviceServiceDescription", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "DeviceServiceDescription", "Getting value of " + result);
				

				return result.ToString();
			}
		}

		public virtual string PageModePrintArea
		{
			get
			{
				StringBuilder result = new StringBuilder(65536);
				
				GetPropertyString(JNIObjectInstance, "PageModePrintArea", result, result.Capacity);

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("PageModePrintArea", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "PageModePrintArea", "Getting value of " + result);
				

				return result.ToString();
			}
			// Writes the string through SetPropertyString after clearing exceptions; failures are
			// logged as setPageModePrintArea.
			set
			{
				ClearException();
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "PageModePrintArea", "Set to " + value.ToString());
				
				SetPropertyString(JNIObjectInstance, "PageModePrintArea", value);

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("setPageModePrintArea", exception);
				}
			}
		}


		/// <summary>
		/// Unlike most Cap properties here, this capability is read as an int, not a bool.
		/// </summary>
		public virtual int CapRecRuledLine
		{
			get
			{
				int result = GetPropertyInt(JNIObjectInstance, "CapRecRuledLine");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapRecRuledLine", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapRecRuledLine", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual bool CapJrnDhigh
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "CapJrnDhigh");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapJrnDhigh", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapJrnDhigh", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual bool CapCompareFirmwareVersion
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "CapCompareFirmwareVersion");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapCompareFirmwareVersion", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapCompareFirmwareVersion", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual bool CapJrnPresent
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "CapJrnPresent");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapJrnPresent", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapJrnPresent", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual bool CapSlpEmptySensor
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "CapSlpEmptySensor");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapSlpEmptySensor", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapSlpEmptySensor", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual int SlpMaxLines
		{
			get
			{
				int result = GetPropertyInt(JNIObjectInstance, "SlpMaxLines");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("SlpMaxLines", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "SlpMaxLines", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual bool CapRecDwideDhigh
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "CapRecDwideDhigh");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapRecDwideDhigh", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapRecDwideDhigh", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual int SlpLineHeight
		{
			get
			{
				int result = GetPropertyInt(JNIObjectInstance, "SlpLineHeight");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("SlpLineHeight", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "SlpLineHeight", "Getting value of " + result.ToString());
				

				return result;
			}
			// Integer setter: clears exceptions, writes through SetPropertyInt, and reports
			// failures as setSlpLineHeight.
			set
			{
				ClearException();
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "SlpLineHeight", "Set to " + value.ToString());
				
				SetPropertyInt(JNIObjectInstance, "SlpLineHeight", value);

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("setSlpLineHeight", exception);
				}
			}
		}


		public virtual int CapCharacterSet
		{
			get
			{
				int result = GetPropertyInt(JNIObjectInstance, "CapCharacterSet");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapCharacterSet", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapCharacterSet", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual bool CapJrnDwide
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "CapJrnDwide");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapJrnDwide", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapJrnDwide", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		public virtual bool CapRecRight90
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "CapRecRight90");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapRecRight90", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapRecRight90", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		/// <summary>
		/// The device state is read from the Java object on every access, with nothing cached on
		/// the .NET side.
		/// </summary>
		public virtual int State
		{
			get
			{
				int result = GetPropertyInt(JNIObjectInstance, "State");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("State", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "State", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		/// <summary>
		/// Read-only integer from the Java object, with the same exception check as the other
		/// getters.
		/// </summary>
		public virtual int SlpLineWidth
		{
			get
			{
				int result = GetPropertyInt(JNIObjectInstance, "SlpLineWidth");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("SlpLineWidth", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "SlpLineWidth", "Getting value of " + result.ToString());
				

				return result;
			}
		}

		/// <summary>
		/// Last capability getter, with the same read, exception check and trace order as the
		/// others.
		/// </summary>
		public virtual bool CapSlpPresent
		{
			get
			{
				bool result = GetPropertyBool(JNIObjectInstance, "CapSlpPresent");

				UIntPtr exception = ExceptionOccurred();
				
				if (exception.ToUInt64() != 0) 
				{
					handleException("CapSlpPresent", exception);
				}
				
				if ((traceLogger).isActive())
					(traceLogger).Write(System.Diagnostics.TraceLevel.Verbose, "CapSlpPresent", "Getting value of " + result.ToString());
				

				return result;
			}
		}
		#endregion

		#endregion
	}
}

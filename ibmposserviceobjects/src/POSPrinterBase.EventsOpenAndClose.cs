/*
 * Connects a .NET printer service object to a Java JavaPOS printer object through JNI, in both
 * directions. Callbacks from the native object arrive in the three event delegates, which wrap the
 * values in .NET event args and raise directIOEvents, errorEvents or outputCompleteEvents. The
 * error path then blocks until another thread supplies a response through ErrorResponseWaitHandler
 * and SOErrorResponse. Each public method packs its arguments into a jvalue array, looks up the
 * Java method on JNIObjectInstance by name and JNI signature, calls it, then checks for a pending
 * Java exception and hands it to handleException. open and close also restart jniHolderThread and
 * set deviceIsClosed, and open starts a background thread tied to the caller's process id.
 */
using System;
using System.Collections;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;
using ibm.pos.serviceobjects.JNI;
using ibm.pos.serviceobjects.exceptions;
using System.Text;
namespace ibm.pos.serviceobjects
{
	public partial class POSPrinterBase:MarshalByRefObject
	{
        #region Event Delegates
        /// <summary>
        /// Eventhandler delegate invoked when a DirectIOEvent
        /// is sent by the native jpos object
        /// </summary>
        protected virtual void DirectIOEventJNIDelegate(int eventNumber,int data,String blob)
        {
            // Every failure inside, including one thrown by a subscriber, is caught and logged.
            // Nothing propagates back into the native caller; the event is simply not delivered.
            try
            {
                if(traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", "(" + eventNumber +
                ", " +  data +
                ", string)");
                String objectString = blob;
                
                if(traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose,"DirectIOEventJNIDelegate","blob = " + blob);

                // For event number 253 the blob is a run of three-digit decimal groups, one per
                // byte, rather than text. Every other event number passes the blob through
                // unchanged.
                if(eventNumber == 253)
                {
                    char[] unicodesArray = objectString.ToCharArray();

                    // The byte count is the length divided by three, rounded down. If the length
                    // is not a multiple of three, the loop still reaches the last partial group
                    // and indexes past the end of an array; that exception lands in the catch
                    // below and the event is dropped.
                    byte[] bytes = new byte[objectString.Length / 3];
                    for (int i = 0; i < unicodesArray.GetLength(0); i+= 3)
                    {
                        // Each group is read as hundreds, tens and units by subtracting '0' from
                        // each char. For example, the groups "072" and "105" give the bytes 72 and
                        // 105.
                        bytes[i/3] = (byte)((unicodesArray[i] - '0') * 100 +
                            (unicodesArray[i+1] - '0') * 10 +
                            (unicodesArray[i+2] - '0'));
                    }
                    // The bytes are turned back into a string with Encoding.Default, so the
                    // resulting text depends on the machine's default encoding.
                    objectString = System.Text.Encoding.Default.GetString(bytes);
                }

                ibm.pos.serviceobjects.events.DirectIOEventArgs e = 
                    new ibm.pos.serviceobjects.events.DirectIOEventArgs(eventNumber,data,objectString);
                // Subscribers run synchronously on the calling thread, before the native callback
                // returns.
                directIOEvents(this, e);
            }
            catch(Exception e)
            {
                if(traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", String.Format("Exception occured on DirectIOEvent {0},{1},{2}" +
                "\nException Type: {3}" + 
                "\nException Message:{4}",eventNumber.ToString(),data.ToString(),"string",e.GetType().ToString(),e.Message));
                return;
            }
            // Reached only when the try completed; the catch returns early, so the success trace
            // and the exception trace never both appear for one event.
            if(traceLogger.isActive())
            traceLogger.Write(TraceLevel.Verbose, "DirectIOEventJNIDelegate", String.Format("DirectIOEvent {0},{1},{2} was succesfully sent.",
                        eventNumber.ToString(),
                        data.ToString(),
                        "string"));
        }
        /// <summary>
        /// Eventhandler delegate invoked when a ErrorEvent
        /// is sent by the native jpos object
        /// </summary>
        protected virtual void ErrorEventJNIDelegate(int errorCode,int errorCodeExtended,int errorLocus,ref int errorResponse)
        {
            try
            {
                if(traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose,  "ErrorEventJNIDelegate", "(" +
                        errorCode.ToString() + ", " +
                        errorCodeExtended.ToString() + ", " +
                        errorLocus.ToString() + ", " +
                        errorResponse.ToString() + ") - Entry");
        
                // The errorResponse that came in from the native side becomes the initial response
                // carried in the event args.
                ibm.pos.serviceobjects.events.ErrorEventArgs e = 
                    new ibm.pos.serviceobjects.events.ErrorEventArgs(errorCode,errorCodeExtended,errorLocus,errorResponse);
                errorEvents(this, e);
                // After the handlers run, this thread blocks on ErrorResponseWaitHandler with no
                // timeout. The native error callback does not return until other code signals that
                // handle, and never returns if it is never signalled.
                ErrorResponseWaitHandler.WaitOne();
                // The ref parameter is how the chosen response travels back to the native caller.
                // It is read from SOErrorResponse after the wait, so that field has to hold the
                // answer by the time the handle is signalled.
                errorResponse = SOErrorResponse;
                if(traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose,  "ErrorEventJNIDelegate", "(" +
                        errorCode.ToString() + ", " +
                        errorCodeExtended.ToString() + ", " +
                        errorLocus.ToString() + ", " +
                        errorResponse.ToString() + ") - Exit");
        
            }
            catch(Exception e)
            {
                if(traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "ErrorEventJNIDelegate", String.Format("Exception occured on ErrorEvent {0},{1},{2},{3}" +
                    "\nException Type: {4}" + 
                    "\nException Message:{5}",errorCode.ToString(),errorCodeExtended.ToString(),errorLocus.ToString(),errorResponse.ToString(),e.GetType().ToString(),e.Message));
                // If raising the event throws, the wait is skipped and errorResponse keeps the
                // value it came in with.
                return;
            }
            if(traceLogger.isActive())
            traceLogger.Write(TraceLevel.Verbose, "ErrorEventJNIDelegate", String.Format("ErrorEvent {0},{1},{2},{3} was succesfully sent.",
                errorCode.ToString(),
                errorCodeExtended.ToString(),
                errorLocus.ToString(),
                errorResponse.ToString()));

        }
        /// <summary>
        /// Eventhandler delegate invoked when an OutputCompleteEvent
        /// is sent by the native jpos object
        /// </summary>
        protected virtual void OutputCompleteEventJNIDelegate(int outputID)
        {
            try
            {
                if(traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose,
                    "OutputCompleteEventJNIDelegate", "(" + outputID.ToString() + ")");
                ibm.pos.serviceobjects.events.OutputCompleteEventArgs e = 
                    new ibm.pos.serviceobjects.events.OutputCompleteEventArgs(outputID);
                // Same pattern as the DirectIO handler: the output id is wrapped and raised
                // synchronously, and a throwing handler is only logged.
                outputCompleteEvents(this, e);
            }
            catch(Exception e)
            {
            if(traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose,
                    "OutputCompleteEventJNIDelegate", String.Format("Exception occured on OutputCompleteEvent {0}" +
                    "\nException Type: {1}" + 
                    "\nException Message:{2}",outputID.ToString(),e.GetType().ToString(),e.Message));
                return;
            }
            if(traceLogger.isActive())
            traceLogger.Write(TraceLevel.Verbose,
                "OutputCompleteEventJNIDelegate", String.Format("OutputCompleteEvent {0} was succesfully sent.",
                                                    outputID.ToString()));

        }
        #endregion

        #region Native Method Definitions
		/// <summary>
		/// Passes arg1 to the Java retrieveStatistics method as a one-element String array, so the
		/// Java side can replace the element, then copies the element back into arg1. A
		/// PointOfServiceException from handleException becomes a false return with resultCode and
		/// extResultCode filled in; any other exception propagates. On success the two codes are
		/// left untouched.
		/// </summary>
		public virtual bool retrieveStatistics(
			ref String arg1,
			ref Int32 resultCode,
			ref Int32 extResultCode
			)
		{			
			// A leftover pending Java exception is cleared first. JNI calls are not permitted
			// while one is pending, and a stale one would be misread as this call's failure.
			ClearException();
			jvalue[] jArgsList = new jvalue[1];		
			#region String Array translation
            UIntPtr cStringClass = FindClass("java/lang/String");
            // The array is created with an empty-string filler. The filler's local reference can
            // be dropped at once because the array now refers to the string itself.
            UIntPtr cString_Default_0 = NewStringUTF("");
            int copy_ret_0 = 0;
            jArgsList[0].l = NewObjectArray(1,cStringClass,cString_Default_0);
            DeleteLocalReference(cString_Default_0);
			UIntPtr cString_0_CallProp = NewStringUTF(arg1);
            SetObjectArrayElement(jArgsList[0].l,0,cString_0_CallProp); 
			#endregion
			// The signature ([Ljava/lang/String;)V means one String[] argument and no return
			// value.
			UIntPtr targetMethodID = GetMethodID(JNIObjectInstance, "retrieveStatistics", "([Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, targetMethodID, jArgsList);
			// The exception reference is captured and then cleared so the array-reading JNI calls
			// below are allowed to run. It is only acted on after all cleanup is done.
			UIntPtr exceptionPtr = ExceptionOccurred();
			ClearException();
			#region CstrOutParam String Array
            IntPtr cstr_jni_0;
            cstr_jni_0 = new IntPtr();
            String str_obj_0 = "";                        
            // Element 0 is re-read because the Java method may have stored a new String in that
            // slot. The reference obtained here is a new local reference and is deleted after use.
            UIntPtr ref_0 = GetObjectArrayElement(jArgsList[0].l,0);
            cstr_jni_0 = GetStringUTFChars(ref_0,ref copy_ret_0);
            // PtrToStringAnsi reads the returned modified-UTF-8 bytes up to the terminating zero
            // as ANSI text, so characters outside ASCII may not come back unchanged.
            str_obj_0 = Marshal.PtrToStringAnsi(cstr_jni_0);
            arg1 = str_obj_0;
            // The chars are released only when copy_ret_0 comes back as 1, the isCopy flag JNI
            // sets when it handed out a copy.
            if(1 == copy_ret_0)
                ReleaseStringUTFChars(ref_0, cstr_jni_0);
            DeleteLocalReference(ref_0);
			#endregion	
			// The input string and the array itself are released only after the result has been
			// read out of the array.
			DeleteLocalReference(cString_0_CallProp);
			#region String Array
            DeleteLocalReference(jArgsList[0].l);
			#endregion
			#region Exception handling
			// Cleanup above runs before this check, so no references are left behind when the
			// method returns false.
			if(exceptionPtr.ToUInt64() != 0)
			{
				try
				{
					handleException("retrieveStatistics", exceptionPtr);
				}
				catch (PointOfServiceException e)
				{
					// Only the error codes are reported here; arg1 has already been overwritten
					// from the array before this point.
					resultCode = e.ErrorCode;
					extResultCode = e.ErrorCodeExtended;
					return false;
				}
			}
			#endregion			
			#region Logging
			if(traceLogger.isActive())
			traceLogger.Write(TraceLevel.Verbose, 
				"retrieveStatistics", "(" +
				arg1 + ") - Exit ");			
			#endregion
			return true;
		}
		/// <summary>
		/// Takes one int, logs entry, calls the Java method of the same name and passes any pending
		/// Java exception to handleException. The exit trace follows only when handleException
		/// returns.
		/// </summary>
		public virtual void cutPaper(
			Int32 arg1
			)
		{
			jvalue[] jArgsList = new jvalue[1];		
			jArgsList[0].i = arg1;
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"cutPaper", "(" +
					jArgsList[0].i.ToString() + ") - Entry ");			
			#endregion
			ClearException();
			// The method ID is looked up on every call. The signature string must match the Java
			// method exactly: here one int and a void return.
			UIntPtr targeMethodtID = GetMethodID(JNIObjectInstance, "cutPaper", "(I)V");
			CallVoidMethod(JNIObjectInstance, targeMethodtID, jArgsList);
			UIntPtr exceptionPtr = ExceptionOccurred();
			#region Exception handling
			if(exceptionPtr.ToUInt64() != 0)
			{
				handleException("cutPaper", exceptionPtr);
			}
			#endregion
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"cutPaper", "(" +
					jArgsList[0].i.ToString() + ") - Exit ");			
			#endregion
		}
		/// <summary>
		/// Passes five ints and one string. The string becomes a JNI local reference that this
		/// method owns and deletes on both the exception and normal paths.
		/// </summary>
		public virtual void drawRuledLine(
			Int32 arg1,
			String arg2,
			Int32 arg3,
			Int32 arg4,
			Int32 arg5,
			Int32 arg6
			)
		{
			jvalue[] jArgsList = new jvalue[6];		
			jArgsList[0].i = arg1;
			jArgsList[1].l = NewStringUTF(arg2);
			jArgsList[2].i = arg3;
			jArgsList[3].i = arg4;
			jArgsList[4].i = arg5;
			jArgsList[5].i = arg6;
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"drawRuledLine", "(" +
					jArgsList[0].i.ToString() + ", " +
					jArgsList[1].l.ToString() + ", " +
					jArgsList[2].i.ToString() + ", " +
					jArgsList[3].i.ToString() + ", " +
					jArgsList[4].i.ToString() + ", " +
					jArgsList[5].i.ToString() + ") - Entry ");			
			#endregion
			ClearException();
			UIntPtr targeMethodtID = GetMethodID(JNIObjectInstance, "drawRuledLine", "(ILjava/lang/String;IIII)V");
			CallVoidMethod(JNIObjectInstance, targeMethodtID, jArgsList);
			UIntPtr exceptionPtr = ExceptionOccurred();
			#region CstrInParam - String
			#endregion
			#region Exception handling
			if(exceptionPtr.ToUInt64() != 0)
			{
				// The reference is released before handleException so it is not leaked if that
				// call throws and the later delete is never reached.
				DeleteLocalReference(jArgsList[1].l);
				handleException("drawRuledLine", exceptionPtr);
			}
			#endregion
			#region CstrInParam - String
			DeleteLocalReference(jArgsList[1].l);
			#endregion
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"drawRuledLine", "(" +
					jArgsList[0].i.ToString() + ", " +
					jArgsList[1].l.ToString() + ", " +
					jArgsList[2].i.ToString() + ", " +
					jArgsList[3].i.ToString() + ", " +
					jArgsList[4].i.ToString() + ", " +
					jArgsList[5].i.ToString() + ") - Exit ");			
			#endregion
		}
		/// <summary>
		/// Closes the Java device and winds down the holder thread through exitThreadEvent. Whether
		/// the Java close succeeds or fails, deviceIsClosed ends up true.
		/// </summary>
		public virtual void close()
		{
			// The holder thread is restarted first, passing the current thread and both events and
			// keeping the thread that Restart returns, the same as open does.
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			jvalue[] jArgsList = new jvalue[0];		
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"close", "() - Entry");			
			#endregion
			UIntPtr targeMethodtID = GetMethodID(JNIObjectInstance, "close", "()V");
			CallVoidMethod(JNIObjectInstance, targeMethodtID, jArgsList);
			UIntPtr exceptionPtr = ExceptionOccurred();
			#region Exception handling
			if(exceptionPtr.ToUInt64() != 0)
			{
				#region Logging
				if(traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, 
						"close", "() - Exception Occurred !!! ");			
				#endregion
				// The pending exception is cleared before the JNI lookups below, which are not
				// allowed while it is still pending.
				ClearException();
		
				StringBuilder stackTrace = new System.Text.StringBuilder(2048);
				// The buffers are sized 2048 for the stack trace and 255 for the class name, and
				// each capacity is passed along as the limit.
				GetStackTrace(exceptionPtr, stackTrace, stackTrace.Capacity);
				
				UIntPtr exceptionClass = GetObjectClass(exceptionPtr);
				StringBuilder className = new System.Text.StringBuilder(255);
				GetPropertyString(exceptionClass, "Name", className, className.Capacity);

				// Only an exact, case-sensitive match on jpos.JposException keeps the Java error
				// codes. Any other exception class is reported as OPOS_E_FAILURE with an extended
				// code of 0.
				if ( String.Compare(className.ToString(),"jpos.JposException")==0)
				{
					int errorCode = GetPropertyInt(exceptionPtr, "ErrorCode");
					int errorCodeExtended =GetPropertyInt(exceptionPtr, "ErrorCodeExtended");

					#region Logging
					if(traceLogger.isActive())
						traceLogger.Write(TraceLevel.Verbose,
							"close", " - POSException(" +
							errorCode.ToString() + ", " +
							errorCodeExtended.ToString() + ") fired\n" +
							"Stack Trace:\n" +
							stackTrace.ToString());     					
					#endregion
                                        PointOfServiceException pe  = new PointOfServiceException(errorCode,errorCodeExtended);
					DeleteLocalReference(exceptionClass); 
					// The device is still marked closed and the holder thread told to exit before
					// the exception is thrown, so a failed close does not leave the object looking
					// open.
					deviceIsClosed = true;
					exitThreadEvent.Set();
					throw pe;
				}
				else
				{
					#region Logging
					if(traceLogger.isActive())
						traceLogger.Write(TraceLevel.Error,
							"close", " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\n" +
							"Stack Trace:\n" +
 							stackTrace.ToString());     										
					#endregion
					PointOfServiceException pe  = new PointOfServiceException((int)constants.OPOS_Results.OPOS_E_FAILURE,0);
					DeleteLocalReference(exceptionClass); 
					deviceIsClosed = true;
					exitThreadEvent.Set();
					throw pe;
				}			
			}
			#endregion
			// On the success path a failure of Set itself is only logged, so close still completes
			// and marks the device closed.
			try
			{
				#region Logging
				if(traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, 
						"close", "() - Before exitThreadEvent.Set()");			
				#endregion
				exitThreadEvent.Set();
			}
			catch(Exception e)
			{
				#region Logging
				if(traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error,
						"close", " - Exception Occurred - " +
						e.Message + "\n" +
						e.StackTrace );     										
				#endregion
			}											

			// A clean close marks the device closed here; a failed close did so above.
			if (exceptionPtr.ToUInt64() == 0)
			{
				deviceIsClosed = true;
			}
	 
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"close", "() - Exit");			
			#endregion
		}
		/// <summary>
		/// validateData, printNormal and printTwoNormal build their strings with NewString, while
		/// drawRuledLine, resetStatistics, updateFirmware, setBitmap and open use NewStringUTF.
		/// Keep each method's helper when editing it.
		/// </summary>
		public virtual void validateData(
			Int32 arg1,
			String arg2
			)
		{
			jvalue[] jArgsList = new jvalue[2];		
			jArgsList[0].i = arg1;
			jArgsList[1].l = NewString(arg2);
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"validateData", "(" +
					jArgsList[0].i.ToString() + ", " +
					jArgsList[1].l.ToString() + ") - Entry ");			
			#endregion
			ClearException();
			UIntPtr targeMethodtID = GetMethodID(JNIObjectInstance, "validateData", "(ILjava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, targeMethodtID, jArgsList);
			UIntPtr exceptionPtr = ExceptionOccurred();
			#region CstrInParam - String
			#endregion
			#region Exception handling
			if(exceptionPtr.ToUInt64() != 0)
			{
				// Released ahead of handleException for the same reason as in drawRuledLine.
				DeleteLocalReference(jArgsList[1].l);
				handleException("validateData", exceptionPtr);
			}
			#endregion
			#region CstrInParam - String
			DeleteLocalReference(jArgsList[1].l);
			#endregion
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"validateData", "(" +
					jArgsList[0].i.ToString() + ", " +
					jArgsList[1].l.ToString() + ") - Exit ");			
			#endregion
		}
		/// <summary>
		/// Same int-only shape as cutPaper. No local references are created, so there is nothing to
		/// release on either path.
		/// </summary>
		public virtual void beginRemoval(
			Int32 arg1
			)
		{
			jvalue[] jArgsList = new jvalue[1];		
			jArgsList[0].i = arg1;
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"beginRemoval", "(" +
					jArgsList[0].i.ToString() + ") - Entry ");			
			#endregion
			ClearException();
			UIntPtr targeMethodtID = GetMethodID(JNIObjectInstance, "beginRemoval", "(I)V");
			CallVoidMethod(JNIObjectInstance, targeMethodtID, jArgsList);
			UIntPtr exceptionPtr = ExceptionOccurred();
			#region Exception handling
			if(exceptionPtr.ToUInt64() != 0)
			{
				handleException("beginRemoval", exceptionPtr);
			}
			#endregion
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"beginRemoval", "(" +
					jArgsList[0].i.ToString() + ") - Exit ");			
			#endregion
		}
		/// <summary>
		/// One int and one string built with NewString; the string reference is released on both
		/// paths.
		/// </summary>
		public virtual void printNormal(
			Int32 arg1,
			String arg2
			)
		{
			jvalue[] jArgsList = new jvalue[2];		
			jArgsList[0].i = arg1;
			jArgsList[1].l = NewString(arg2);
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"printNormal", "(" +
					jArgsList[0].i.ToString() + ", " +
					jArgsList[1].l.ToString() + ") - Entry ");			
			#endregion
			ClearException();
			UIntPtr targeMethodtID = GetMethodID(JNIObjectInstance, "printNormal", "(ILjava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, targeMethodtID, jArgsList);
			UIntPtr exceptionPtr = ExceptionOccurred();
			#region CstrInParam - String
			#endregion
			#region Exception handling
			if(exceptionPtr.ToUInt64() != 0)
			{
				DeleteLocalReference(jArgsList[1].l);
				handleException("printNormal", exceptionPtr);
			}
			#endregion
			#region CstrInParam - String
			DeleteLocalReference(jArgsList[1].l);
			#endregion
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"printNormal", "(" +
					jArgsList[0].i.ToString() + ", " +
					jArgsList[1].l.ToString() + ") - Exit ");			
			#endregion
		}
		/// <summary>
		/// Int-only wrapper like cutPaper.
		/// </summary>
		public virtual void beginInsertion(
			Int32 arg1
			)
		{
			jvalue[] jArgsList = new jvalue[1];		
			jArgsList[0].i = arg1;
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"beginInsertion", "(" +
					jArgsList[0].i.ToString() + ") - Entry ");			
			#endregion
			ClearException();
			UIntPtr targeMethodtID = GetMethodID(JNIObjectInstance, "beginInsertion", "(I)V");
			CallVoidMethod(JNIObjectInstance, targeMethodtID, jArgsList);
			UIntPtr exceptionPtr = ExceptionOccurred();
			#region Exception handling
			if(exceptionPtr.ToUInt64() != 0)
			{
				handleException("beginInsertion", exceptionPtr);
			}
			#endregion
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"beginInsertion", "(" +
					jArgsList[0].i.ToString() + ") - Exit ");			
			#endregion
		}
		/// <summary>
		/// Int-only wrapper like cutPaper.
		/// </summary>
		public virtual void changePrintSide(
			Int32 arg1
			)
		{
			jvalue[] jArgsList = new jvalue[1];		
			jArgsList[0].i = arg1;
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"changePrintSide", "(" +
					jArgsList[0].i.ToString() + ") - Entry ");			
			#endregion
			ClearException();
			UIntPtr targeMethodtID = GetMethodID(JNIObjectInstance, "changePrintSide", "(I)V");
			CallVoidMethod(JNIObjectInstance, targeMethodtID, jArgsList);
			UIntPtr exceptionPtr = ExceptionOccurred();
			#region Exception handling
			if(exceptionPtr.ToUInt64() != 0)
			{
				handleException("changePrintSide", exceptionPtr);
			}
			#endregion
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"changePrintSide", "(" +
					jArgsList[0].i.ToString() + ") - Exit ");			
			#endregion
		}
		/// <summary>
		/// Takes no arguments, so the jvalue array is empty and the signature is ()V.
		/// </summary>
		public virtual void endInsertion()
		{
			jvalue[] jArgsList = new jvalue[0];		
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"endInsertion", "() - Entry ");			
			#endregion
			ClearException();
			UIntPtr targeMethodtID = GetMethodID(JNIObjectInstance, "endInsertion", "()V");
			CallVoidMethod(JNIObjectInstance, targeMethodtID, jArgsList);
			UIntPtr exceptionPtr = ExceptionOccurred();
			#region Exception handling
			if(exceptionPtr.ToUInt64() != 0)
			{
				handleException("endInsertion", exceptionPtr);
			}
			#endregion
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"endInsertion", "() - Exit ");			
			#endregion
		}
		/// <summary>
		/// The single string argument goes in as a NewStringUTF local reference and is released on
		/// both paths, as in drawRuledLine.
		/// </summary>
		public virtual void resetStatistics(
			String arg1
			)
		{
			jvalue[] jArgsList = new jvalue[1];		
			jArgsList[0].l = NewStringUTF(arg1);
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"resetStatistics", "(" +
					jArgsList[0].l.ToString() + ") - Entry ");			
			#endregion
			ClearException();
			UIntPtr targeMethodtID = GetMethodID(JNIObjectInstance, "resetStatistics", "(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, targeMethodtID, jArgsList);
			UIntPtr exceptionPtr = ExceptionOccurred();
			#region CstrInParam - String
			#endregion
			#region Exception handling
			if(exceptionPtr.ToUInt64() != 0)
			{
				DeleteLocalReference(jArgsList[0].l);
				handleException("resetStatistics", exceptionPtr);
			}
			#endregion
			#region CstrInParam - String
			DeleteLocalReference(jArgsList[0].l);
			#endregion
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"resetStatistics", "(" +
					jArgsList[0].l.ToString() + ") - Exit ");			
			#endregion
		}
		/// <summary>
		/// Same single-string shape as resetStatistics.
		/// </summary>
		public virtual void updateFirmware(
			String arg1
			)
		{
			jvalue[] jArgsList = new jvalue[1];		
			jArgsList[0].l = NewStringUTF(arg1);
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"updateFirmware", "(" +
					jArgsList[0].l.ToString() + ") - Entry ");			
			#endregion
			ClearException();
			UIntPtr targeMethodtID = GetMethodID(JNIObjectInstance, "updateFirmware", "(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, targeMethodtID, jArgsList);
			UIntPtr exceptionPtr = ExceptionOccurred();
			#region CstrInParam - String
			#endregion
			#region Exception handling
			if(exceptionPtr.ToUInt64() != 0)
			{
				DeleteLocalReference(jArgsList[0].l);
				handleException("updateFirmware", exceptionPtr);
			}
			#endregion
			#region CstrInParam - String
			DeleteLocalReference(jArgsList[0].l);
			#endregion
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"updateFirmware", "(" +
					jArgsList[0].l.ToString() + ") - Exit ");			
			#endregion
		}
		/// <summary>
		/// Two string references are created. Both are released before handleException and again on
		/// the normal path.
		/// </summary>
		public virtual void printTwoNormal(
			Int32 arg1,
			String arg2,
			String arg3
			)
		{
			jvalue[] jArgsList = new jvalue[3];		
			jArgsList[0].i = arg1;
			jArgsList[1].l = NewString(arg2);
			jArgsList[2].l = NewString(arg3);
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"printTwoNormal", "(" +
					jArgsList[0].i.ToString() + ", " +
					jArgsList[1].l.ToString() + ", " +
					jArgsList[2].l.ToString() + ") - Entry ");			
			#endregion
			ClearException();
			UIntPtr targeMethodtID = GetMethodID(JNIObjectInstance, "printTwoNormal", "(ILjava/lang/String;Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, targeMethodtID, jArgsList);
			UIntPtr exceptionPtr = ExceptionOccurred();
			#region CstrInParam - String
			#endregion
			#region CstrInParam - String
			#endregion
			#region Exception handling
			if(exceptionPtr.ToUInt64() != 0)
			{
				DeleteLocalReference(jArgsList[1].l);
				DeleteLocalReference(jArgsList[2].l);
				handleException("printTwoNormal", exceptionPtr);
			}
			#endregion
			#region CstrInParam - String
			DeleteLocalReference(jArgsList[1].l);
			#endregion
			#region CstrInParam - String
			DeleteLocalReference(jArgsList[2].l);
			#endregion
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"printTwoNormal", "(" +
					jArgsList[0].i.ToString() + ", " +
					jArgsList[1].l.ToString() + ", " +
					jArgsList[2].l.ToString() + ") - Exit ");			
			#endregion
		}
		/// <summary>
		/// Opens the Java device under a logical name that may be re-cased from the OPOS registry,
		/// and copies registry entries for that name first. On success it starts a background
		/// thread given the caller's process id.
		/// </summary>
		public virtual void open(
			String arg1,
			Int32 OPOSAppProcessId
			)
		{
			// The holder thread is restarted and tracing set up before anything else, so the
			// registry work below is already traced.
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			traceLogger.InitializeTrace("POSPrinter",arg1);
			string logicalDeviceName = String.Empty;
			try
			{
				// If the key is missing, OpenSubKey returns null and the GetValue call throws.
				// That failure and any other here is swallowed, leaving logicalDeviceName empty.
				Microsoft.Win32.RegistryKey rk =
				    Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\OLEForRetail\ServiceOPOS\POSPrinter\" + arg1);
				logicalDeviceName = (string)rk.GetValue("DeviceName");
			}
			catch(Exception)
			{

			}
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose,
							"open", "DeviceName=" + logicalDeviceName);
			// The comparison ignores case and only adopts the registry's spelling. For example,
			// arg1 "printer1" with DeviceName "Printer1" becomes "Printer1", while a different or
			// empty DeviceName leaves arg1 unchanged.
			if( String.Compare(arg1,logicalDeviceName,true)==0)
			{
				arg1 = logicalDeviceName;
			}
			// Both registry steps use the possibly re-cased name and run before the Java open
			// call.
			JposEntries.ReloadEntryRegistry(traceLogger);
			OPOSRegistryEntries.WindowsRegistryToJCLRegistry("POSPrinter",arg1,traceLogger);		
			jvalue[] jArgsList = new jvalue[1];		
			jArgsList[0].l = NewStringUTF(arg1);
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"open", "(" +
					jArgsList[0].l.ToString() + ") - Entry ");
			
			#endregion
			ClearException();
			UIntPtr targeMethodtID = GetMethodID(JNIObjectInstance, "open", "(Ljava/lang/String;)V");
			CallVoidMethod(JNIObjectInstance, targeMethodtID, jArgsList);
			UIntPtr exceptionPtr = ExceptionOccurred();
			#region CstrInParam - String
			#endregion
			#region Exception handling
			if(exceptionPtr.ToUInt64() != 0)
			{
				DeleteLocalReference(jArgsList[0].l);
				handleException("open", exceptionPtr);
			}
			#endregion
			#region CstrInParam - String
			DeleteLocalReference(jArgsList[0].l);
			#endregion

			// This block is keyed on exceptionPtr, not merely on reaching it. A failed open never
			// clears deviceIsClosed or starts the close thread, even if handleException returns.
			if (exceptionPtr.ToUInt64() == 0)
			{
				deviceIsClosed = false;
				_proxyprocessid = OPOSAppProcessId;

				// A new ProxyProcessAutomaticClose thread is started on every successful open; as
				// a background thread it does not keep the process alive.
				Thread _closeThread = new Thread(new ThreadStart(this.ProxyProcessAutomaticClose));
				_closeThread.IsBackground = true;
				_closeThread.Start();
				if(traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, 
							"open", "Automatic Close Thread is now active for this device");			
			}

			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"open", "(" +
					jArgsList[0].l.ToString() + ") - Exit ");			
			#endregion
		}
		/// <summary>
		/// Passes four ints and one string; only the string at index 2 needs releasing.
		/// </summary>
		public virtual void setBitmap(
			Int32 arg1,
			Int32 arg2,
			String arg3,
			Int32 arg4,
			Int32 arg5
			)
		{
			jvalue[] jArgsList = new jvalue[5];		
			jArgsList[0].i = arg1;
			jArgsList[1].i = arg2;
			jArgsList[2].l = NewStringUTF(arg3);
			jArgsList[3].i = arg4;
			jArgsList[4].i = arg5;
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"setBitmap", "(" +
					jArgsList[0].i.ToString() + ", " +
					jArgsList[1].i.ToString() + ", " +
					jArgsList[2].l.ToString() + ", " +
					jArgsList[3].i.ToString() + ", " +
					jArgsList[4].i.ToString() + ") - Entry ");			
			#endregion
			ClearException();
			UIntPtr targeMethodtID = GetMethodID(JNIObjectInstance, "setBitmap", "(IILjava/lang/String;II)V");
			CallVoidMethod(JNIObjectInstance, targeMethodtID, jArgsList);
			UIntPtr exceptionPtr = ExceptionOccurred();
			#region CstrInParam - String
			#endregion
			#region Exception handling
			if(exceptionPtr.ToUInt64() != 0)
			{
				DeleteLocalReference(jArgsList[2].l);
				handleException("setBitmap", exceptionPtr);
			}
			#endregion
			#region CstrInParam - String
			DeleteLocalReference(jArgsList[2].l);
			#endregion
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"setBitmap", "(" +
					jArgsList[0].i.ToString() + ", " +
					jArgsList[1].i.ToString() + ", " +
					jArgsList[2].l.ToString() + ", " +
					jArgsList[3].i.ToString() + ", " +
					jArgsList[4].i.ToString() + ") - Exit ");			
			#endregion
		}
		/// <summary>
		/// Int-only wrapper like cutPaper.
		/// </summary>
		public virtual void checkHealth(
			Int32 arg1
			)
		{
			jvalue[] jArgsList = new jvalue[1];		
			jArgsList[0].i = arg1;
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"checkHealth", "(" +
					jArgsList[0].i.ToString() + ") - Entry ");			
			#endregion
			ClearException();
			UIntPtr targeMethodtID = GetMethodID(JNIObjectInstance, "checkHealth", "(I)V");
			CallVoidMethod(JNIObjectInstance, targeMethodtID, jArgsList);
			UIntPtr exceptionPtr = ExceptionOccurred();
			#region Exception handling
			if(exceptionPtr.ToUInt64() != 0)
			{
				handleException("checkHealth", exceptionPtr);
			}
			#endregion
			#region Logging
			if(traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, 
					"checkHealth", "(" +
					jArgsList[0].i.ToString() + ") - Exit ");			
			#endregion
		}
        #endregion
    }
}

/*
 * Connects .NET callers to a Java fiscal printer object through JNI. Java-side callbacks for
 * direct IO, error and output-complete are turned into .NET event argument objects and raised,
 * with any exception logged and swallowed so it never returns into the JNI caller. The outbound
 * methods share one sequence: fill a jvalue array, clear any pending Java exception, look up the
 * method on JNIObjectInstance by name and signature, call it, then check ExceptionOccurred and
 * pass a thrown Java exception to handleException. Java local references made for strings and
 * arrays are deleted on both the error path and the normal path. Output values come back through a
 * one-element Java String array or an int array that the Java method fills and this code reads
 * back. open also restarts the holder thread, resolves the device name from the registry and,
 * after a successful Java open, starts a background automatic-close thread.
 */
using System;
using System.Runtime.InteropServices;

using ibm.pos.serviceobjects.JNI;
using ibm.pos.serviceobjects.exceptions;

using Logger = ibm.pos.serviceobjects.SOTraceLogger;

using ibm.pos.serviceobjects.events;
using ibm.opos.gateway;

namespace ibm.pos.serviceobjects
{
    public partial class FiscalPrinterBase : System.MarshalByRefObject
    {
        /// <summary>
        /// Raises directIOEvent for a Java direct IO notification. The blob is passed through
        /// unchanged except for event 11, where it is decoded into XML, and event 10, where it also
        /// sets dataAvailableLength.
        /// </summary>
        protected virtual void DirectIOEventJNIDelegate(
            int  eventNumber,
            int  data,
            string blob )
        {
			try
			{
				if( traceLogger.isActive() )
				{
					traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", "DirectIOEventJNIDelegate(" + eventNumber.ToString() + " - Starting ..." );
				}

				// str starts as the raw blob and is replaced only in the event 11 branch, so the
				// event args carry either the converted or the original text.
				string str = blob;

                if (traceLogger.isActive())
                {
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", "(" + eventNumber.ToString() + ", " + data.ToString() + "," + blob + ")" );
                }

				if (eventNumber == 11)
				{
                    // For event 11 the blob is a run of three-digit decimal groups, one group per
                    // byte, which is packed into bytes before XML conversion.
                    CDirectIOXMLConverter converter = new CDirectIOXMLConverter(); 
                    char[] charArray = str.ToCharArray(); 
                    byte[] byteArray = new byte[str.Length/3]; 
                    // Each group i..i+2 becomes byte i/3. For example, "072105" gives a two-byte
                    // array holding 72 and 105.
                    for (int i = 0; i < charArray.GetLength(0); i += 3) 
                    { 
                        byteArray[i/3] = (byte)((charArray[i] - '0') * 100 + 
                                                (charArray[i+1] - '0') * 10 + 
                                                (charArray[i+2] - '0')); 
                    } 
                    str = converter.GetByteArrayXML(byteArray); 
				}
                else if (eventNumber == 10)
                {
                    // The blob must be a plain base-10 integer here. Text such as "12a" throws a
                    // FormatException, which lands in the catch below, so no event is raised.
                    this.dataAvailableLength = Convert.ToInt32(str, 10);
                }

				DirectIOEventArgs dioea = new DirectIOEventArgs( eventNumber, data, str );
				// Any exception thrown by the subscribed handlers is caught below and only traced,
				// so the Java caller never sees it.
				directIOEvent( this, dioea ); 
            }
			catch( System.Exception ex )
			{
				if( traceLogger.isActive() )
				{
					traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", string.Format( "Exception occured on DirectIOEvent {0},{1},{2}\nException Type: {3}\nException Message:{4}",
						eventNumber.ToString(),
						data.ToString(),
						"string",
						ex.GetType().ToString(),
						ex.Message ));
				}
				// Exceptions should not propagate across 
				// the user/jni boundary: handle and eat here.
				return;
			}

            if (traceLogger.isActive())
            {
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIOEventJNIDelegate", String.Format("DirectIOEvent {0},{1},{2} was succesfully sent.", eventNumber.ToString(), data.ToString(), "string"));
            }
        }

        /// <summary>
        /// Raises errorEvent and then blocks until the application has chosen a response, which is
        /// written back through errorResponse to the Java caller.
        /// </summary>
        protected virtual void ErrorEventJNIDelegate(
            int errorCode,
            int errorCodeExtended,
            int errorLocus,
            ref int errorResponse)
        {
			try
			{
				if( traceLogger.isActive() )
				{
					traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate", "(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", " + errorLocus.ToString() + ", " + errorResponse.ToString() + ") - Entry" );
				}

				// The incoming errorResponse is passed to the handlers as the default they may
				// change.
				ErrorEventArgs eea = new ErrorEventArgs( errorCode, errorCodeExtended, errorLocus, errorResponse );
				errorEvent( this, eea );
				// There is no timeout, so the JNI callback thread stays blocked until
				// ErrorResponseWaitHandler is signalled. Whatever signals it must already have
				// stored the chosen value in SOErrorResponse, because that field is read on the
				// very next line.
				ErrorResponseWaitHandler.WaitOne();
				// This overwrites the ref argument, so the Java side receives the application's
				// choice rather than the value it passed in.
				errorResponse = SOErrorResponse;

				
                if (traceLogger.isActive())
				{
					traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate", "(" + errorCode.ToString() + ", " + errorCodeExtended.ToString() + ", " + errorLocus.ToString() + ", " + errorResponse.ToString() + ") - Exit" );
				}
			}
			catch( System.Exception ex )
			{
				if( traceLogger.isActive() )
				{
					traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate", string.Format( "Exception occured on ErrorEvent {0},{1},{2},{3}\nException Type: {4}\nException Message:{5}",
						errorCode.ToString(),
						errorCodeExtended.ToString(),
						errorLocus.ToString(),
						errorResponse.ToString(),
						ex.GetType().ToString(),
						ex.Message ));
				}
				// Exceptions should not propagate across 
				// the user/jni boundary: handle and eat here.
				return;
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "ErrorEventJNIDelegate",  string.Format( "ErrorEvent {0},{1},{2},{3} was succesfully sent.", errorCode.ToString(), errorCodeExtended.ToString(), errorLocus.ToString(), errorResponse.ToString() ));
			}
        }

        /// <summary>
        /// Forwards a Java output-complete notification, carrying its output ID, to
        /// outputCompleteEvent subscribers.
        /// </summary>
        protected virtual void OutputCompleteEventJNIDelegate(int outputID)
        {
			try
			{
				if( traceLogger.isActive() )
				{
					traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "OutputCompleteEventJNIDelegate", "(" + outputID.ToString() + ")" );
				}

				OutputCompleteEventArgs cea = new OutputCompleteEventArgs( outputID );
				outputCompleteEvent( this, cea );
			}
			catch( System.Exception ex )
			{
				if( traceLogger.isActive() )
				{
					traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "OutputCompleteEventJNIDelegate", string.Format( "Exception occured on OutputCompleteEvent {0}\nException Type: {1}\nException Message:{2}",
						outputID.ToString(),
						ex.GetType().ToString(),
						ex.Message ));
				}
				// Exceptions should not propagate across 
				// the user/jni boundary: handle and eat here.
				return;
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "OutputCompleteEventJNIDelegate",  string.Format( "OutputCompleteEvent {0} was succesfully sent.", outputID.ToString() ));
			}
		}

		/// <summary>
		/// Calls the Java retrieveStatistics with arg1 as an in/out string. Unlike the other
		/// wrappers, it reports a PointOfServiceException as error codes through the ref parameters
		/// and returns false. On success it returns true.
		/// </summary>
		public virtual bool retrieveStatistics(
            ref string arg1,
			ref int resultCode,
            ref int extResultCode )
		{
           	jvalue[] _jargs = new jvalue[1];

            ClearException();
            
			UIntPtr _jcls_String = FindClass( "java/lang/String" );
			UIntPtr _jobj_Empty = NewStringUTF( "" );
			int isCopy = (int)0;

			// Java has no by-reference strings, so arg1 travels in a one-element String array. The
			// array is created with an empty-string fill, then slot 0 is set to arg1 so the Java
			// method can replace it.
			_jargs[0].l = NewObjectArray( 1, _jcls_String, _jobj_Empty );
            UIntPtr _jref_arg1 = NewStringUTF( arg1 );
            SetObjectArrayElement( _jargs[0].l, 0, _jref_arg1 );

			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "retrieveStatistics", "([Ljava/lang/String;)V");
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);
			// The pending exception is recorded and then cleared, because JNI forbids most further
			// calls, such as the array reads below, while an exception is pending.
			UIntPtr _exception = ExceptionOccurred();
			ClearException();
			
			IntPtr _Outptr;
		    _Outptr = new IntPtr(0);
		    string _OutValue = "";
			// The output is read back even when Java threw, so arg1 becomes whatever slot 0 holds
			// at that point.
			UIntPtr _jref_Out = GetObjectArrayElement( _jargs[0].l, 0 );
			_Outptr = GetStringUTFChars( _jref_Out, ref isCopy );
			_OutValue = Marshal.PtrToStringAnsi( _Outptr );
			arg1 = _OutValue;
			if ((int)1 == isCopy)
			{
				ReleaseStringUTFChars( _jref_Out, _Outptr );
			}
			// The three local references made by this call are released here, before the exception
			// is handled, so the early return below does not skip them.
			DeleteLocalReference( _jref_Out );
			DeleteLocalReference( _jref_arg1 );
			DeleteLocalReference( _jargs[0].l );

			
            if( _exception.ToUInt64() != 0 )
			{
				try
				{
					// handleException turns the Java exception into a .NET one. Only a
					// PointOfServiceException is converted into result codes here, and any other
					// exception type propagates to the caller.
					this.handleException( "retrieveStatistics", _exception );
				}
				catch( PointOfServiceException pose )
				{
					resultCode		= pose.ErrorCode; 
					extResultCode	= pose.ErrorCodeExtended;
					return false;
				}
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "retrieveStatistics", "(" + arg1 + ") - Exit " );
			}
			return true;
		} 

		/// <summary>
		/// Forwards an int argument to the Java beginFiscalDocument. The "(I)V" signature must
		/// match the .i field filled in the jvalue.
		/// </summary>
		public virtual void beginFiscalDocument(
            int		arg1)
		{
           	jvalue[] _jargs = new jvalue[1];

            _jargs[0].i = arg1;

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "beginFiscalDocument", "(" + _jargs[0].i.ToString() + ") - Entry " );
			}

            ClearException();
            
			// Because there are no reference arguments, nothing needs to be freed before
			// handleException throws.
			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "beginFiscalDocument", "(I)V");
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);


			UIntPtr _exception = ExceptionOccurred();
            if( _exception.ToUInt64() != 0 )
			{
				this.handleException( "beginFiscalDocument", _exception );
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "beginFiscalDocument", "(" + _jargs[0].i.ToString() + ") - Exit " );
			}
		} 

		/// <summary>
		/// The signature letters (String, J, I, J) must line up slot by slot with the jvalue fields
		/// l, j, i, j. A mismatch would give Java the wrong bits.
		/// </summary>
		public virtual void printRecItemFuelVoid(
            string	arg1,
            long	arg2,
            int		arg3,
            long	arg4)
		{
           	jvalue[] _jargs = new jvalue[4];

            _jargs[0].l = NewStringUTF( arg1 );
            _jargs[1].j = arg2;
            _jargs[2].i = arg3;
            _jargs[3].j = arg4;

			if( traceLogger.isActive() )
			{
				// Only the JNI reference value of the string is traced, not its text.
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printRecItemFuelVoid", "(" + _jargs[0].l.ToString() + ", " + _jargs[1].j.ToString() + ", " + _jargs[2].i.ToString() + ", " + _jargs[3].j.ToString() + ") - Entry " );
			}

            ClearException();
            
			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "printRecItemFuelVoid", "(Ljava/lang/String;JIJ)V");
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);


			UIntPtr _exception = ExceptionOccurred();
            if( _exception.ToUInt64() != 0 )
			{
				// The string reference is freed before handleException, because handleException
				// may throw and then the delete after this block would not run.
				DeleteLocalReference( _jargs[0].l );
				this.handleException( "printRecItemFuelVoid", _exception );
			}

			DeleteLocalReference( _jargs[0].l );

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printRecItemFuelVoid", "(" + _jargs[0].l.ToString() + ", " + _jargs[1].j.ToString() + ", " + _jargs[2].i.ToString() + ", " + _jargs[3].j.ToString() + ") - Exit " );
			}
		} 

		/// <summary>
		/// The long amount is passed in the .j field to match the "J" in the signature.
		/// </summary>
		public virtual void printRecCash(
            long	arg1)
		{
           	jvalue[] _jargs = new jvalue[1];

            _jargs[0].j = arg1;

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printRecCash", "(" + _jargs[0].j.ToString() + ") - Entry " );
			}

            ClearException();
            
			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "printRecCash", "(J)V");
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);


			UIntPtr _exception = ExceptionOccurred();
            if( _exception.ToUInt64() != 0 )
			{
				this.handleException( "printRecCash", _exception );
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printRecCash", "(" + _jargs[0].j.ToString() + ") - Exit " );
			}
		} 

		/// <summary>
		/// Follows the same pattern with a string, a long and an int. The single string reference
		/// is freed on both the exception path and the normal path.
		/// </summary>
		public virtual void printRecRefundVoid(
            string arg1,
            long arg2,
            int arg3)
		{
           	jvalue[] _jargs = new jvalue[3];

            _jargs[0].l = NewStringUTF(arg1);
            _jargs[1].j = arg2;
            _jargs[2].i = arg3;

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printRecRefundVoid", "(" + _jargs[0].l.ToString() + ", " + _jargs[1].j.ToString() + ", " + _jargs[2].i.ToString() + ") - Entry " );
			}

            ClearException();
            
			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "printRecRefundVoid", "(Ljava/lang/String;JI)V");
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);


			UIntPtr _exception = ExceptionOccurred();
            if( _exception.ToUInt64() != 0 )
			{
				DeleteLocalReference( _jargs[0].l );
				this.handleException( "printRecRefundVoid", _exception );
			}

			DeleteLocalReference( _jargs[0].l );

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printRecRefundVoid", "(" + _jargs[0].l.ToString() + ", " + _jargs[1].j.ToString() + ", " + _jargs[2].i.ToString() + ") - Exit " );
			}
		} 

		/// <summary>
		/// Both string arguments, slots 0 and 5, get their own Java string, and both must be
		/// deleted on each exit path.
		/// </summary>
		public virtual void printRecItem(
            string		arg1,//description
            long		arg2,//price
            int			arg3,//quantity
            int			arg4,//vatInfo
            long		arg5,//unitPrice
			string		arg6)//unitName
		{
           	jvalue[] _jargs = new jvalue[6];

            _jargs[0].l = NewStringUTF(arg1);
            _jargs[1].j = arg2;
            _jargs[2].i = arg3;
            _jargs[3].i = arg4;
            _jargs[4].j = arg5;
			_jargs[5].l = NewStringUTF(arg6);

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printRecItem", "(" + _jargs[0].l.ToString() + ", " + _jargs[1].j.ToString() + ", " + _jargs[2].i.ToString() + ", " + _jargs[3].i.ToString() + ", " + _jargs[4].j.ToString() + ", " + _jargs[5].l.ToString() + ") - Entry " );
			}

            ClearException();
            
			// In the signature, slot 3 is I (an int in .i) and slot 4 is J (a long in .j).
			// Reordering either the parameters or the letters would misalign every later argument.
			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "printRecItem", "(Ljava/lang/String;JIIJLjava/lang/String;)V"); 
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);


			UIntPtr _exception = ExceptionOccurred();
            if( _exception.ToUInt64() != 0 )
			{
				DeleteLocalReference( _jargs[0].l );
				DeleteLocalReference( _jargs[5].l );
				this.handleException( "printRecItem", _exception );
			}

			DeleteLocalReference( _jargs[0].l );
			DeleteLocalReference( _jargs[5].l );

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printRecItem", "(" + _jargs[0].l.ToString() + ", " + _jargs[1].j.ToString() + ", " + _jargs[2].i.ToString() + ", " + _jargs[3].i.ToString() + ", " + _jargs[4].j.ToString() + ", " + _jargs[5].l.ToString() + ") - Exit " );
			}
		} 

		/// <summary>
		/// In this method the string sits at slot 1, so the reference freed below is _jargs[1].l
		/// rather than slot 0.
		/// </summary>
		public virtual void printRecItemAdjustmentVoid(
            int		arg1,
            string arg2,
            long arg3,
            int arg4)
		{
           	jvalue[] _jargs = new jvalue[4];

            _jargs[0].i = arg1;
            _jargs[1].l = NewStringUTF(arg2);
            _jargs[2].j = arg3;
            _jargs[3].i = arg4;

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printRecItemAdjustmentVoid", "(" + _jargs[0].i.ToString() + ", " + _jargs[1].l.ToString() + ", " + _jargs[2].j.ToString() + ", " + _jargs[3].i.ToString() + ") - Entry " );
			}

            ClearException();
            
			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "printRecItemAdjustmentVoid", "(ILjava/lang/String;JI)V");
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);


			UIntPtr _exception = ExceptionOccurred();
            if( _exception.ToUInt64() != 0 )
			{
				DeleteLocalReference( _jargs[1].l );
				this.handleException( "printRecItemAdjustmentVoid", _exception );
			}

			DeleteLocalReference( _jargs[1].l );

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printRecItemAdjustmentVoid", "(" + _jargs[0].i.ToString() + ", " + _jargs[1].l.ToString() + ", " + _jargs[2].j.ToString() + ", " + _jargs[3].i.ToString() + ") - Exit " );
			}
		} 

		/// <summary>
		/// A no-argument Java method still gets a jvalue array, just a zero-length one, to match
		/// "()V".
		/// </summary>
		public virtual void beginTraining()
		{
           	jvalue[] _jargs = new jvalue[0];

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "beginTraining", "() - Entry " );
			}

            ClearException();
            
			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "beginTraining", "()V");
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);


			UIntPtr _exception = ExceptionOccurred();
            if( _exception.ToUInt64() != 0 )
			{
				this.handleException( "beginTraining", _exception );
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "beginTraining", "() - Exit " );
			}
		} 

		/// <summary>
		/// Opens the device under logical name arg1 and records OPOSAppProcessId for the
		/// automatic-close thread. The order matters: the holder thread and tracing are set up
		/// before any JNI call or trace output.
		/// </summary>
		public virtual void open(
            string		arg1, 
            int			OPOSAppProcessId)
		{
			// Restart takes the existing holder thread and returns the one to use from now on, so
			// the field is reassigned.
			jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
			((ibm.pos.serviceobjects.SOTraceLogger)traceLogger).InitializeTrace("FiscalPrinter", arg1);


			//All registry mapping of devices are overridden by Windows configuration of logical device to physical device name.
			string deviceName=string.Empty ;
			try
			{
				// If the key or value is missing, rk is null or the cast fails. The catch then
				// leaves deviceName empty, and arg1 stays the logical name.
				Microsoft.Win32.RegistryKey rk=Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\OLEForRetail\\ServiceOPOS\\FiscalPrinter\\"+arg1);
				deviceName=(string)rk.GetValue("DeviceName");
			}
			catch(Exception)
			{
			}
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "open", "DeviceName=" + deviceName);
			}

			//Specialized device service objects will find the device using the logical name if the device
			//is not specified in the windows configuration. In the previous versions, the 
			//device name read from the windows configuration will be overridden with the logical name by this source.
			//As a result the specialized device opens fail while trying to find a device with logical name. 
			if (String.Compare(arg1, deviceName, true) == 0)
			{
				// The comparison ignores case, so this only adopts the registry spelling. For
				// example, arg1 "fp1" with DeviceName "FP1" becomes "FP1", while DeviceName
				// "COM-FP" leaves arg1 as "fp1".
				arg1 = deviceName;
			}
				
			//ReloadEntryRegistry at application open, to make sure all modifications in the device
			// entries since last open are added. DevMgr and Ctrl modifications are safe while
			// SO is opened, object specific settings may need a close and reopen.
			JposEntries.ReloadEntryRegistry(this.traceLogger);

			jvalue[] _jargs = new jvalue[1];

			_jargs[0].l = NewStringUTF(arg1);
		
			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "open", "(" + _jargs[0].l.ToString() + ") - Entry " );
			}
			
			ClearException();
				
			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "open", "(Ljava/lang/String;)V");
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);

			UIntPtr _exception = ExceptionOccurred();
			if( _exception.ToUInt64() != 0 )
			{
				DeleteLocalReference( _jargs[0].l );
				// If handleException throws, open ends here: deviceIsClosed is not cleared and no
				// automatic-close thread is started.
				this.handleException( "open", _exception );
			}
			DeleteLocalReference( _jargs[0].l );

			// This runs only when Java raised no exception. Even if handleException returned
			// normally, a failed open would still skip this block.
			if(_exception.ToUInt64() == 0)
			{
				this.deviceIsClosed=false;
				// This process ID is stored for ProxyProcessAutomaticClose, which runs on the
				// thread started next.
				this._proxyprocessid=OPOSAppProcessId;

				// A new automatic-close thread is started on every successful open.
				System.Threading.Thread ac = new System.Threading.Thread(new System.Threading.ThreadStart(this.ProxyProcessAutomaticClose));
				ac.IsBackground=true;  //so the thread will not prevent application exit
				ac.Start();
				if(traceLogger.isActive())
				{
					traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "open", "Automatic Close Thread is now active for this device");
				}
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "open", "(" + _jargs[0].l.ToString() + ") - Exit " );
			}
		} 

		/// <summary>
		/// Reads the printer date from Java into arg1. The one-element String array starts with an
		/// empty string that the Java getDate replaces.
		/// </summary>
		public virtual void getDate(
			out string arg1)
		{
			ClearException();

			jvalue[] _jargs = new jvalue[1];

			UIntPtr _jcls_String = FindClass( "java/lang/String" );
			UIntPtr _jobj_Empty = NewStringUTF( "" );
			int isCopy = (int)0;

			_jargs[0].l = NewObjectArray( 1, _jcls_String, _jobj_Empty );
			UIntPtr _jref_arg1 = NewStringUTF( "" );
			SetObjectArrayElement( _jargs[0].l, 0, _jref_arg1 );

			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "getDate", "([Ljava/lang/String;)V");
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);

			UIntPtr _exception = ExceptionOccurred();
			// The array reference is freed before handleException may throw. When that happens,
			// arg1 is left unassigned because the exception leaves the method.
			if( _exception.ToUInt64() != 0 )
			{
				DeleteLocalReference( _jargs[0].l );
				this.handleException( "getDate", _exception );
			}

			IntPtr _Outptr;
            _Outptr = new IntPtr(0);
            string _OutValue = "";
			UIntPtr _jref_Out = GetObjectArrayElement( _jargs[0].l, 0 );
			_Outptr = GetStringUTFChars( _jref_Out, ref isCopy );
			_OutValue = Marshal.PtrToStringAnsi( _Outptr );
			arg1 = _OutValue;
			// The UTF buffer is released only when the JVM reports that it handed back a copy.
			if ((int)1 == isCopy)
			{
				ReleaseStringUTFChars( _jref_Out, _Outptr );
			}
			DeleteLocalReference( _jref_Out );
			DeleteLocalReference( _jref_arg1 );
			DeleteLocalReference( _jargs[0].l );

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "getDate", "(" + _jargs[0].l.ToString() + ") - Exit " );
			}
		} 

		/// <summary>
		/// Passes the tax ID string and frees its Java string on both exit paths.
		/// </summary>
		public virtual void printRecTaxID(
            string		arg1)
		{
           	jvalue[] _jargs = new jvalue[1];

            _jargs[0].l = NewStringUTF(arg1);

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printRecTaxID", "(" + _jargs[0].l.ToString() + ") - Entry " );
			}

            ClearException();
            
			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "printRecTaxID", "(Ljava/lang/String;)V");
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);


			UIntPtr _exception = ExceptionOccurred();
            if( _exception.ToUInt64() != 0 )
			{
				DeleteLocalReference( _jargs[0].l );
				this.handleException( "printRecTaxID", _exception );
			}

			DeleteLocalReference( _jargs[0].l );

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printRecTaxID", "(" + _jargs[0].l.ToString() + ") - Exit " );
			}
		} 

		/// <summary>
		/// The int health level is passed straight through to the Java checkHealth.
		/// </summary>
		public virtual void checkHealth(
            int		arg1)
		{
           	jvalue[] _jargs = new jvalue[1];

            _jargs[0].i = arg1;

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "checkHealth", "(" + _jargs[0].i.ToString() + ") - Entry " );
			}

            ClearException();
            
			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "checkHealth", "(I)V");
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);

			UIntPtr _exception = ExceptionOccurred();
            if( _exception.ToUInt64() != 0 )
			{
				this.handleException( "checkHealth", _exception );
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "checkHealth", "(" + _jargs[0].i.ToString() + ") - Exit " );
			}
		} 

		/// <summary>
		/// Sends arg3 into the Java getVatEntry as an int array and copies the filled values back
		/// into the same .NET array. arg3 must be non-null, and its length fixes how many values
		/// round-trip; a length-2 array, for example, returns two elements.
		/// </summary>
		public virtual void getVatEntry(
            int		arg1,
            int		arg2,
            ref int[]	arg3)
		{
           	jvalue[] _jargs = new jvalue[3];

            _jargs[0].i = arg1;
            _jargs[1].i = arg2;
            // A Java int array of the same length is created, then seeded with the caller's
            // current contents.
            _jargs[2].l = NewIntArray(arg3.Length);
			SetIntArrayRegion(_jargs[2].l, 0, arg3.Length, arg3);
			int isCopy = (int)0;
			IntPtr intArray_native_arg3;
			intArray_native_arg3 = new IntPtr(0);


			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "getVatEntry", "(" + _jargs[0].i.ToString() + ", " + _jargs[1].i.ToString() + ", " + _jargs[2].l.ToString() + ") - Entry " );
			}

            ClearException();
            
			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "getVatEntry", "(II[I)V");
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);
			UIntPtr _exception = ExceptionOccurred();
			if( _exception.ToUInt64() != 0 )
			{
				DeleteLocalReference( _jargs[2].l );
				this.handleException( "getVatEntry", _exception );
			}
			// GetIntArrayElements overwrites isCopy, so the value set here is only an initial
			// value.
			isCopy = (int)1;
			intArray_native_arg3 = GetIntArrayElements( _jargs[2].l, ref isCopy );
			// Exactly arg3.Length ints are copied from the Java buffer into the caller's array.
			Marshal.Copy(intArray_native_arg3, arg3, 0, arg3.Length);
			if ((int)1 == isCopy)
			{
				// Mode 0 of ReleaseIntArrayElements copies back and frees the native buffer.
				ReleaseIntArrayElements( _jargs[2].l, intArray_native_arg3, 0 );
			}
			DeleteLocalReference( _jargs[2].l );

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "getVatEntry", "(" + _jargs[0].i.ToString() + ", " + _jargs[1].i.ToString() + ", " + _jargs[2].l.ToString() + ") - Exit " );
			}
		}


		/// <summary>
		/// A no-argument call with the same exception check as beginTraining.
		/// </summary>
		public virtual void beginNonFiscal()
		{
           	jvalue[] _jargs = new jvalue[0];

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "beginNonFiscal", "() - Entry " );
			}

            ClearException();
            
			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "beginNonFiscal", "()V");
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);


			UIntPtr _exception = ExceptionOccurred();
            if( _exception.ToUInt64() != 0 )
			{
				this.handleException( "beginNonFiscal", _exception );
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "beginNonFiscal", "() - Exit " );
			}
		} 

		/// <summary>
		/// The string and long are passed as l and j. The string reference is freed on both exit
		/// paths.
		/// </summary>
		public virtual void printRecNotPaid(
            string		arg1,
            long		arg2)
		{
           	jvalue[] _jargs = new jvalue[2];

            _jargs[0].l = NewStringUTF(arg1);
            _jargs[1].j = arg2;

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printRecNotPaid", "(" + _jargs[0].l.ToString() + ", " + _jargs[1].j.ToString() + ") - Entry " );
			}

            ClearException();
            
			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "printRecNotPaid", "(Ljava/lang/String;J)V");
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);


			UIntPtr _exception = ExceptionOccurred();
            if( _exception.ToUInt64() != 0 )
			{
				DeleteLocalReference( _jargs[0].l );
				this.handleException( "printRecNotPaid", _exception );
			}

			DeleteLocalReference( _jargs[0].l );

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printRecNotPaid", "(" + _jargs[0].l.ToString() + ", " + _jargs[1].j.ToString() + ") - Exit " );
			}
		} 

		/// <summary>
		/// Calls the Java printXReport with no arguments. A Java exception reaches the caller only
		/// through handleException.
		/// </summary>
		public virtual void printXReport()
		{
           	jvalue[] _jargs = new jvalue[0];

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printXReport", "() - Entry " );
			}

            ClearException();
            
			UIntPtr _jmeth= GetMethodID(this.JNIObjectInstance, "printXReport", "()V");
			CallVoidMethod(this.JNIObjectInstance, _jmeth, _jargs);


			UIntPtr _exception = ExceptionOccurred();
            if( _exception.ToUInt64() != 0 )
			{
				this.handleException( "printXReport", _exception );
			}

			if( traceLogger.isActive() )
			{
				traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "printXReport", "() - Exit " );
			}
		} 
	}
}

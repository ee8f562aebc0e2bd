/*
 * Exposes a fiscal printer to .NET by forwarding calls to a Java device object through the native
 * JNIBridge library, using the Java instance held in JNIObjectInstance from the base class.
 * directIO sends command 19 to a handler chosen by the first element of the int array, and passes
 * every other command to the base implementation. getFiscalInformation calls the Java directIO
 * with a FiscalInformation object, reads three of its properties and returns them in the object
 * argument as an XML string. printBarcode splits a delimited string into at most six fields,
 * passes them to the Java getData method as a String array under command 600, then releases the
 * Java arrays and strings it built.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using ibm.opos.gateway;
using ibm.pos.serviceobjects.events.JNI;
using ibm.pos.serviceobjects.JNI;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects;


namespace ibm.pos.serviceobjects
{
	/// <summary> This is a CLI class that provides an interface for the CLI code to be able to create a FiscalPrinter </summary>
	public class FiscalPrinter : FiscalPrinterBase 
	{

        #region JNI Method Imports
        /// <summary>
        /// Entry points exported by JNIBridge.dll. Object, class, method and array handles are JNI
        /// references carried as UIntPtr, and calls that take a jvalue array pass arguments in the
        /// order the Java method signature gives.
        /// </summary>
        [DllImport(@"JNIBridge.dll")]
        private static extern bool InitializeJVM([In]string ClassPath, [In]string LibraryPath);

        [DllImport(@"JNIBridge.dll")]
        private static extern bool DestroyJavaVM();

        [DllImport(@"JNIBridge.dll")]
        private static extern void ClearException();

        [DllImport(@"JNIBridge.dll")]
        private static extern bool ExceptionCheck();

        [DllImport(@"JNIBridge.dll")]
        private static extern UIntPtr FindClass([In]string szClassName);

        [DllImport(@"JNIBridge.dll")]
        private static extern UIntPtr GetObjectClass([In]UIntPtr pObject);

        [DllImport(@"JNIBridge.dll")]
        private static extern bool GetPropertyBool([In] UIntPtr pObject, [In]string szProperty);

        [DllImport(@"JNIBridge.dll")]
        private static extern void SetPropertyBool([In] UIntPtr pObject, [In]string szProperty, [In]bool bValue);

        [DllImport(@"JNIBridge.dll")]
        private static extern byte GetPropertyByte([In] UIntPtr pObject, [In]string szProperty);

        [DllImport(@"JNIBridge.dll")]
        private static extern int GetPropertyInt([In] UIntPtr pObject, [In]string szProperty);

        [DllImport(@"JNIBridge.dll")]
        private static extern long GetPropertyLong([In] UIntPtr pObject, [In]string szProperty);

        [DllImport(@"JNIBridge.dll")]
        private static extern void SetPropertyInt([In] UIntPtr pObject, [In]string szProperty, int nValue);

        [DllImport(@"JNIBridge.dll")]
        private static extern void SetPropertyLong([In] UIntPtr pObject, [In]string szProperty, long nValue);

        [DllImport(@"JNIBridge.dll")]
        private static extern UIntPtr NewDeviceClass([In]string szClassName);

        [DllImport(@"JNIBridge.dll")]
        private static extern UIntPtr NewClassInstance([In]string szClassName, [In]string szConstructorSignature, [In, MarshalAs(UnmanagedType.LPArray)] JNI.jvalue[] args);

        [DllImport(@"JNIBridge.dll")]
        private static extern void GetPropertyString([In] UIntPtr pObject, [In]string szProperty, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In]int nSize);

        [DllImport(@"JNIBridge.dll")]
        private static extern void SetPropertyString([In] UIntPtr pObject, [In]string szProperty, [In]string szValue);

        [DllImport(@"JNIBridge.dll")]
        private static extern void CallVoidMethod([In] UIntPtr pObject, [In] UIntPtr mid, [In, MarshalAs(UnmanagedType.LPArray)] JNI.jvalue[] jValues);

        [DllImport(@"JNIBridge.dll")]
        private static extern UIntPtr CallToStringMethod([In] UIntPtr pObject);

        [DllImport(@"JNIBridge.dll")]
        private static extern UIntPtr NewStringUTF([In]string szText);

        [DllImport(@"JNIBridge.dll")]
        private static extern void DeleteLocalReference([In]UIntPtr pObject);

        [DllImport(@"JNIBridge.dll")]
        private static extern UIntPtr NewIntArray([In]int nSize);

        [DllImport(@"JNIBridge.dll")]
        private static extern UIntPtr NewByteArray([In]int nSize);

        [DllImport(@"JNIBridge.dll")]
        private static extern int GetArrayLength([In]UIntPtr pObject);

        [DllImport(@"JNIBridge.dll")]
        private static extern UIntPtr GetMethodID([In] UIntPtr pObject, [In]string szMethod, [In]string szDescriptor);

        [DllImport(@"JNIBridge.dll")]
        private static extern UIntPtr ExceptionOccurred();

        [DllImport(@"JNIBridge.dll")]
        private static extern void SetIntArrayRegion([In] UIntPtr pObject, [In]int nStart, [In]int nLength, [In, MarshalAs(UnmanagedType.LPArray)]int[] pBuffer);

        [DllImport(@"JNIBridge.dll")]
        private static extern void SetByteArrayRegion([In] UIntPtr pObject, [In]int nStart, [In]int nLength, [In, MarshalAs(UnmanagedType.LPArray)]byte[] pBuffer);

        
        [DllImport(@"JNIBridge.dll")]
        private static extern UIntPtr NewObjectArray([In]int nSize, [In] UIntPtr pElementType, [In] UIntPtr pInitializedClass);
        
        [DllImport(@"JNIBridge.dll")]
        private static extern void SetObjectArrayElement([In] UIntPtr pObjectArray, [In]int nIndex, [In] UIntPtr pObject);
        
        [DllImport(@"JNIBridge.dll")]
        private static extern UIntPtr GetObjectArrayElement([In] UIntPtr pObjectArray, [In]int nIndex);

        /// <summary>
        /// The ref int is an output flag from the bridge. The callers here release the returned
        /// characters only when the bridge sets it to 1.
        /// </summary>
        [DllImport(@"JNIBridge.dll")]
        private static extern IntPtr GetStringUTFChars([In] UIntPtr pString, ref int mustRelease);

        /// <summary>
        /// Uses the same output-flag convention as GetStringUTFChars; printBarcode releases the
        /// elements only when the flag comes back as 1.
        /// </summary>
        [DllImport(@"JNIBridge.dll")]
        private static extern IntPtr GetIntArrayElements([In] UIntPtr pIntArry, ref int mustRelease);

        [DllImport(@"JNIBridge.dll")]
        private static extern IntPtr GetByteArrayElements([In] UIntPtr pIntArry, ref int mustRelease);

        [DllImport(@"JNIBridge.dll")]
        private static extern void ReleaseIntArrayElements([In] UIntPtr pArray, IntPtr pElements, [In]int nMode);

        [DllImport(@"JNIBridge.dll")]
        private static extern void ReleaseByteArrayElements([In] UIntPtr pArray, IntPtr pElements, [In]int nMode);

        [DllImport(@"JNIBridge.dll")]
        private static extern void ReleaseStringUTFChars([In] UIntPtr pString, [In] IntPtr utf);

        [DllImport(@"JNIBridge.dll")]
        private static extern void SetDataEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)]DataEventJNIDelegate lpDelegate);

        [DllImport(@"JNIBridge.dll")]
        private static extern void SetStatusUpdateEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)]StatusUpdateEventJNIDelegate lpDelegate);

        [DllImport(@"JNIBridge.dll")]
        private static extern void SetErrorEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)]ErrorEventJNIDelegate lpDelegate);

        [DllImport(@"JNIBridge.dll")]
        private static extern void SetOutputCompleteEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)]OutputCompleteEventJNIDelegate lpDelegate);

        [DllImport(@"JNIBridge.dll")]
        private static extern void SetDirectIOEventJNIDelegate([In] UIntPtr pObject, [In, MarshalAs(UnmanagedType.FunctionPtr)]DirectIOEventJNIDelegate lpDelegate);

        [DllImport(@"JNIBridge.dll")]
        private static extern int GetPropertyByteArrayLen([In] UIntPtr pObject, [In]string szProperty);

        [DllImport(@"JNIBridge.dll")]
        private static extern void GetPropertyByteArray([In] UIntPtr pObject, [In] string szProperty, [Out]Byte[] pByte, [In]int Size);

        [DllImport(@"JNIBridge.dll")]
        private static extern int GetPropertyIntArrayLen([In] UIntPtr pObject, [In]string szProperty);

        [DllImport(@"JNIBridge.dll")]
        private static extern void GetPropertyIntArray([In] UIntPtr pObject, [In] string szProperty, [Out]int[] pByte, [In]int Size);
 
        /// <summary>
        /// Copies the throwable's stack trace into the caller's buffer, limited to nSize
        /// characters.
        /// </summary>
        [DllImport(@"JNIBridge.dll")]
        private static extern void GetStackTrace([In] UIntPtr pThrowable, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder szValue, [In]int nSize);
        
		#endregion JNI Method Imports
		
		/// <summary> Public constructor </summary>
		public FiscalPrinter()
		{
		}

		/// <summary> Destructor </summary>
		~FiscalPrinter()  
		{
		}

        /// <summary>
        /// Handles command 19 here and chooses a handler from arg2[0]. For example, arg1 = 19 with
        /// arg2 = {4} returns fiscal information XML in arg3, while arg1 = 7 goes straight to the
        /// base class. Any other subcode under 19 falls to the default branch and does nothing.
        /// </summary>
        public override void directIO(int arg1, ref int[] arg2, ref object arg3)
        {
           
            if (arg1 == 19)
            {
                // arg2 must hold at least one element when arg1 is 19, because the subcode is read
                // from its first slot.
                switch (arg2[0])
                {
                    case 4:
                       getFiscalInformation(arg1, arg2, ref arg3);
                       break;  
                    case 5:
                       directIOWriteIntegerObj(arg1, arg2, arg3);
                       break;
                    case 2:
                       directIOWriteBytes(arg1, arg2, arg3);
                       break;
                    case 3:
                       directIOReadBytes(arg1, arg2, ref arg3);
                       break;
                    case 13:
                       printBarcode(arg1, ref arg2, ref arg3);
                       break;
                   default:
                       break;
                }
           
            }
            else
            {
                // Any command other than 19 keeps the base class behaviour, with the array and
                // object passed by reference.
                base.directIO(arg1, ref arg2, ref arg3);
            }
        }

        /// <summary>
        /// Returns false when the Java call raised an exception, after passing it to
        /// handleException. Returns true when the XML was built and stored in obj.
        /// </summary>
        private bool getFiscalInformation(int command, int[] data, ref object obj)
        {
            UIntPtr jObject = System.UIntPtr.Zero;
            // A jvalue is filled per argument: slot 0 uses its int member, and slots 1 and 2 use
            // its reference member, to match the Java signature int, int[], Object.
            JNI.jvalue[] jValues = new jvalue[3];
            jValues[0].i = command;
            jValues[1].l = NewIntArray(data.Length);
            // Copies the whole managed array into the new Java int array before the call, so the
            // Java side sees the caller's values.
            SetIntArrayRegion(jValues[1].l, 0, data.Length, data);

            // Creates the Java FiscalInformation instance that the Java directIO fills with its
            // results. The instance is read back after the call.
            jObject = NewDeviceClass("com/ibm/jpos/services/FiscalInformation");
            jValues[2].l = jObject;
            bool IsLogging = traceLogger.isActive();

            if (IsLogging)
            {
                this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "getFiscalInformation", "(" + jValues[0].i + ", " + jValues[1].l + ", " + jValues[2].l + ")" + "- Entry ");
            }

            // The descriptor (I[ILjava/lang/Object;)V selects a void directIO overload taking int,
            // int[] and Object.
            UIntPtr methodID = GetMethodID(this.JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
            CallVoidMethod(this.JNIObjectInstance, methodID, jValues);

            // A nonzero handle means the Java call threw, and the handle refers to the throwable.
            UIntPtr exception = ExceptionOccurred();
            if (exception != UIntPtr.Zero) //An exception has occurred - so clean up
            {
                // Both local references are deleted before handleException and the early return,
                // so this path does not keep them held.
                DeleteLocalReference(jValues[1].l);
                DeleteLocalReference(jValues[2].l);
                handleException("getFiscalInformation", exception);
                return false;
            }

            // Get output data
            int country = GetPropertyInt(jValues[2].l, "Country");
            // The value comes from the Java PowerInterrupted property and is passed to the XML
            // converter in its power argument position.
            bool PowerAvailable = GetPropertyBool(jValues[2].l, "PowerInterrupted");
            int Version = GetPropertyInt(jValues[2].l, "Version");

            //Call C# serializer wrapper
            CDirectIOXMLConverter CLI_DircectIOXML = new CDirectIOXMLConverter();

            // Country, the power flag and Version are the only fields of the FiscalInformation
            // object that reach the caller.
            string xml = CLI_DircectIOXML.GetFiscalInformationXML(country, PowerAvailable, Version); 

            //Outputdata
            obj = xml; 

            // The trace line after this prints the deleted handles only as numbers and does not
            // dereference them.
            DeleteLocalReference(jValues[1].l);
            DeleteLocalReference(jValues[2].l);
            if (IsLogging)
                this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "getFiscalInformation", "(" + jValues[0].i + ", " + jValues[1].l + ", " + jValues[2].l + ")" + "- Exit ");
            return true;
        }

        /// <summary>
        /// Expects obj to be a string whose first non-blank character is the field delimiter,
        /// followed by up to six fields. A null or non-string obj, or more than six fields, raises
        /// PointOfServiceException 106.
        /// </summary>
        public virtual void printBarcode(int command, ref int[] data, ref object obj)
        {
            // Clears any pending Java exception, so the ExceptionOccurred check after the call
            // reflects only this getData call.
            ClearException();
            string arg = obj as string;
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printBarcode", "Barcode " + arg);
            string[] strTemp;
            string[] args;
            if (arg != null)
            {
                string temp;

                temp = arg.Trim();
                // The delimiter is the first character of the trimmed text. For example,
                // "#12345#EAN13#2" trims to itself, the delimiter becomes '#', and splitting
                // "12345#EAN13#2" gives three fields.
                char[] delimeters = temp.ToCharArray(0, 1);
                temp.ToCharArray();
                args = temp.Substring(1, temp.Length - 1).Trim().Split(delimeters);
                // The limit of six matches the six slots of localString, which holds one Java
                // string per field.
                if (args.Length > 6)
                {
                    if (traceLogger.isActive())
                        traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printBarcode", "Wrong number of parameters");
                    throw new PointOfServiceException(106, 0);
                    
                }
                                 
            }
            else
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printBarcode", "third parameter is empty ");
                throw new PointOfServiceException(106, 0);
            }
            ibm.pos.serviceobjects.JNI.jvalue[] jValues = new ibm.pos.serviceobjects.JNI.jvalue[3];
            // Java getData receives command 600 whatever command value reached this method,
            // together with the caller's int array.
            jValues[0].i = 600;
            jValues[1].l = NewIntArray(data.Length);
            SetIntArrayRegion(jValues[1].l, 0, data.Length, data);

            // NewObjectArray needs the element class and an initial element. Every slot starts as
            // an empty Java string and is then overwritten with a field.
            UIntPtr cls = FindClass("java/lang/String");
            UIntPtr initialElement = NewStringUTF("");

            UIntPtr[] localString = new UIntPtr[6];
            strTemp = new string[args.Length];
            for (int i = 0; i < args.Length; i++)
                strTemp[i] = args[i].Trim();


            // The Java array length equals the field count after trimming. Empty fields, such as
            // those from two delimiters in a row, stay in as empty strings.
            jValues[2].l = NewObjectArray(strTemp.Length, cls, initialElement);
            for (int i = 0; i < strTemp.Length; i++)
            {
                localString[i] = NewStringUTF(strTemp[i]);
                SetObjectArrayElement(jValues[2].l, i, localString[i]);
            }

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "getData", " - Entry V6.0");
            // The descriptor (I[I[Ljava/lang/String;)V selects getData taking int, int[] and
            // String[].
            UIntPtr methodID = GetMethodID(this.JNIObjectInstance, "getData", "(I[I[Ljava/lang/String;)V");
            CallVoidMethod(this.JNIObjectInstance, methodID, jValues);

            UIntPtr exception = ExceptionOccurred();
            // Applies the same nonzero-throwable test as getFiscalInformation, written as a 64-bit
            // comparison.
            if (exception.ToUInt64() != 0) //An exception has occurred - so clean up
            {
                DeleteLocalReference(jValues[1].l);
                DeleteLocalReference(jValues[2].l);
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "getData", " - Exit Exception ");
                handleException("getData", exception); 

            }

            // Get output data
            int outputCount = 1;
            
            // Get the InputData outputData_IArr array
            IntPtr outputData_IArr = GetIntArrayElements(jValues[1].l, ref outputCount);
            if (1 == outputCount)
                ReleaseIntArrayElements(jValues[1].l, outputData_IArr,0);

           
            // The int array reference is no longer needed once its elements are released.
            DeleteLocalReference(jValues[1].l);

            // For every field, this loop reads the Java array element back as UTF characters and
            // releases them when flagged. It then deletes both the element reference and the Java
            // string created for that slot before the call.
            for (int i = 0; i < strTemp.Length; i++)
            {
                UIntPtr outputData_AARR = GetObjectArrayElement(jValues[2].l, i);
                int mustRlease = 0;
                IntPtr utf = GetStringUTFChars(outputData_AARR, ref mustRlease);
                if (1 == mustRlease)
                    ReleaseStringUTFChars(outputData_AARR, utf);
                DeleteLocalReference(outputData_AARR);
                DeleteLocalReference(localString[i]);

            }

            // The String array is deleted last, because the loop above still reads from it.
            DeleteLocalReference(jValues[2].l);

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "getData", " - Exit ");
         

        }
    }
}

/*
 * Forwards fiscal printer calls from .NET to a Java device object through JNI. Each method packs
 * its arguments into a jvalue array, turning strings into Java strings with NewStringUTF and out
 * or ref values into one-element Java arrays. It clears any pending Java exception, looks up the
 * Java method by name and signature on JNIObjectInstance, and calls it. After the call it checks
 * ExceptionOccurred, hands any exception to handleException and deletes the local references it
 * created, with verbose entry and exit trace lines around the work when traceLogger is active. The
 * two protected directIO writers send a command, an int array and either a java.lang.Integer or a
 * byte array, and report success as a bool.
 */
using System;

namespace ibm.pos.serviceobjects
{
    using global::System;
    using global::ibm.opos.gateway;
    using global::ibm.pos.serviceobjects.JNI;
    
    public partial class FiscalPrinterBase : MarshalByRefObject
    {
        /// <summary>
        /// Passes an int and two strings to the Java printRecPackageAdjustment; the signature
        /// "(ILjava/lang/String;Ljava/lang/String;)V" must match the slot order in jargs: slot 0 an
        /// int, slots 1 and 2 Java strings.
        /// </summary>
        public virtual void  printRecPackageAdjustment(int arg1, string arg2, string arg3)
        {
            jvalue[] jargs = new jvalue[3];
            jargs[0].i = arg1;
            // NewStringUTF creates a JNI local reference that this method owns; both string slots
            // are deleted on the exception path and again on the normal path.
            jargs[1].l = NewStringUTF(arg2);
            jargs[2].l = NewStringUTF(arg3);
            
            // The trace shows string arguments as their JNI reference values held in jargs[n].l,
            // not as the text itself.
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecPackageAdjustment", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].l + ") - Entry ");
            
            // Clear out Exception
            
            ClearException();

            UIntPtr mid = GetMethodID(JNIObjectInstance, "printRecPackageAdjustment", "(ILjava/lang/String;Ljava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);

            //  get Exception returned by Device Instance
            // 
            UIntPtr jexception = ExceptionOccurred();
            // A nonzero handle from ExceptionOccurred means the Java call threw; the string
            // references are deleted before handleException gets the method name and the exception
            // handle.
            if (jexception.ToUInt64() != 0)
            {
                DeleteLocalReference(jargs[1].l);
                DeleteLocalReference(jargs[2].l);
                handleException("printRecPackageAdjustment", jexception);
            }
            
            DeleteLocalReference(jargs[1].l);
            DeleteLocalReference(jargs[2].l);
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecPackageAdjustment", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].l + ") - Exit ");
            return;
        }
        /// <summary>
        /// Same pattern with an int and one string, signature "(ILjava/lang/String;)V"; only slot 1
        /// holds a reference that must be deleted.
        /// </summary>
        public virtual void  printRecPackageAdjustVoid(int arg1, string arg2)
        {
            jvalue[] jargs = new jvalue[2];
            jargs[0].i = arg1;
            jargs[1].l = NewStringUTF(arg2);
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecPackageAdjustVoid", "(" + jargs[0].i + ", " + jargs[1].l + ") - Entry ");
            
            // Clear out Exception
            
            ClearException();

            UIntPtr mid = GetMethodID(JNIObjectInstance, "printRecPackageAdjustVoid", "(ILjava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);

            //  get Exception returned by Device Instance
            // 
            UIntPtr jexception = ExceptionOccurred();
            if (jexception.ToUInt64() != 0)
            {
                DeleteLocalReference(jargs[1].l);
                handleException("printRecPackageAdjustVoid", jexception);
            }
            
            DeleteLocalReference(jargs[1].l);
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecPackageAdjustVoid", "(" + jargs[0].i + ", " + jargs[1].l + ") - Exit ");
            return;
        }
        /// <summary>
        /// Slot 0 holds a string, slot 1 a 64-bit long in the jvalue field j (JNI type J), and slot
        /// 2 an int.
        /// </summary>
        public virtual void  printRecRefund(string arg1, long arg2, int arg3)
        {
            jvalue[] jargs = new jvalue[3];
            jargs[0].l = NewStringUTF(arg1);
            jargs[1].j = arg2;
            jargs[2].i = arg3;
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecRefund", "(" + jargs[0].l + ", " + jargs[1].j + ", " + jargs[2].i + ") - Entry ");
            
            // Clear out Exception
            
            ClearException();

            UIntPtr mid = GetMethodID(JNIObjectInstance, "printRecRefund", "(Ljava/lang/String;JI)V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);

            //  get Exception returned by Device Instance
            // 
            UIntPtr jexception = ExceptionOccurred();
            if (jexception.ToUInt64() != 0)
            {
                DeleteLocalReference(jargs[0].l);
                handleException("printRecRefund", jexception);
            }
            
            // Only slot 0 is a reference; the long and int slots are primitives and need no
            // cleanup.
            DeleteLocalReference(jargs[0].l);
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecRefund", "(" + jargs[0].l + ", " + jargs[1].j + ", " + jargs[2].i + ") - Exit ");
            return;
        }
        /// <summary>
        /// The int result comes back through a one-element Java int array passed as the second
        /// argument, since JNI has no out parameters: Java writes element 0 and this method reads
        /// it back after the call.
        /// </summary>
        public virtual void  compareFirmwareVersion(string arg1, out int arg2)
        {
            // Clear out Exception
            
            ClearException();

            int[] jIntArrayRetVal;
            // The array starts as {0}, so arg2 comes back as 0 if Java leaves the element
            // untouched.
            int[] _local_jIntArrayRetVal = new int[1] {0};
            jIntArrayRetVal = _local_jIntArrayRetVal;
            jvalue[] jargs = new jvalue[2];
            jargs[0].l = NewStringUTF(arg1);
            jargs[1].l = NewIntArray(jIntArrayRetVal.Length);
            // Copies the local {0} into the new Java array so its starting contents are defined.
            SetIntArrayRegion(jargs[1].l, 0, jIntArrayRetVal.Length, jIntArrayRetVal);
            int isCopy_jIntArrayRetVal = 0;
            IntPtr pp_jIntArrayRetVal = (IntPtr) 0;
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "compareFirmwareVersion", "(" + jargs[0].l + ", " + jargs[1].l + ") - Entry ");
            // Signature "(Ljava/lang/String;[I)V": a string followed by an int array.
            UIntPtr mid = GetMethodID(JNIObjectInstance, "compareFirmwareVersion", "(Ljava/lang/String;[I)V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);

            //  get Exception returned by Device Instance
            // 
            UIntPtr jexception = ExceptionOccurred();
            if (jexception.ToUInt64() != 0)
            {
                DeleteLocalReference(jargs[0].l);
                DeleteLocalReference(jargs[1].l);
                handleException("compareFirmwareVersion", jexception);
            }
            

        
            // GetIntArrayElements returns a pointer to the elements, either Java's own storage or
            // a copy, and isCopy then reports which; the buffer is released only when it reads 1.
            isCopy_jIntArrayRetVal = 1;
            pp_jIntArrayRetVal = GetIntArrayElements(jargs[1].l, ref isCopy_jIntArrayRetVal);
            // working w/ .net compiler need this int translation.
            System.Runtime.InteropServices.Marshal.Copy(pp_jIntArrayRetVal, jIntArrayRetVal, 0, 1);
            // Marshal.Copy read one int from that pointer into jIntArrayRetVal[0], which becomes
            // the out value; for example, if Java stored 1, arg2 is 1.
            arg2 = jIntArrayRetVal[0];
            if (1 == isCopy_jIntArrayRetVal)
            {
                // Mode 0 in ReleaseIntArrayElements writes any copy back to the Java array and
                // frees the buffer.
                ReleaseIntArrayElements(jargs[1].l, pp_jIntArrayRetVal,0);
            }
            // The string and array references are deleted only after the result has been read out
            // of the array.
            DeleteLocalReference(jargs[0].l);
            DeleteLocalReference(jargs[1].l);
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "compareFirmwareVersion", "(" + jargs[0].l + ", " + jargs[1].l + ") - Exit ");
            return ;
        }
        /// <summary>
        /// No-argument call with signature "()V"; jargs is empty, so there are no references to
        /// delete.
        /// </summary>
        public virtual void  release()
        {
            jvalue[] jargs = new jvalue[0];
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "release", "() - Entry ");
            
            // Clear out Exception
            
            ClearException();

            UIntPtr mid = GetMethodID(JNIObjectInstance, "release", "()V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);

            //  get Exception returned by Device Instance
            // 
            UIntPtr jexception = ExceptionOccurred();
            if (jexception.ToUInt64() != 0)
            {
                handleException("release", jexception);
            }

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "release", "() - Exit ");
            return ;
        }
        /// <summary>
        /// Takes an int and a long, both primitives, so no local references are created or deleted.
        /// </summary>
        public virtual void  printRecSubtotalAdjustVoid(int arg1, long arg2)
        {
            jvalue[] jargs = new jvalue[2];
            jargs[0].i = arg1;
            jargs[1].j = arg2;
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecSubtotalAdjustVoid", "(" + jargs[0].i + ", " + jargs[1].j + ") - Entry ");
            
            // Clear out Exception
            
            ClearException();

            UIntPtr mid = GetMethodID(JNIObjectInstance, "printRecSubtotalAdjustVoid", "(IJ)V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);
        
            //  get Exception returned by Device Instance
            // 
            UIntPtr jexception = ExceptionOccurred();
            if (jexception.ToUInt64() != 0)
            {
                handleException("printRecSubtotalAdjustVoid", jexception);
            }
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecSubtotalAdjustVoid", "(" + jargs[0].i + ", " + jargs[1].j + ") - Exit ");
            return;
        }
        /// <summary>
        /// A single string argument, whose slot 0 reference is deleted on both paths.
        /// </summary>
        public virtual void  printFiscalDocumentLine(string arg1)
        {
            jvalue[] jargs = new jvalue[1];
            jargs[0].l = NewStringUTF(arg1);
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printFiscalDocumentLine", "(" + jargs[0].l + ") - Entry ");
            
            // Clear out Exception
            
            ClearException();

            UIntPtr mid = GetMethodID(JNIObjectInstance, "printFiscalDocumentLine", "(Ljava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);

            //  get Exception returned by Device Instance
            // 
            UIntPtr jexception = ExceptionOccurred();
            if (jexception.ToUInt64() != 0)
            {
                DeleteLocalReference(jargs[0].l);
                handleException("printFiscalDocumentLine", jexception);
            }
            
            DeleteLocalReference(jargs[0].l);
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printFiscalDocumentLine", "(" + jargs[0].l + ") - Exit ");
            return;
        }
        /// <summary>
        /// arg2 travels in and out through a one-element int array seeded with the caller's value,
        /// and arg3 comes out through a one-element String array; Java fills element 0 of each and
        /// both are read back after the call.
        /// </summary>
        public virtual void  getData(int arg1, ref int arg2, out string arg3)
        {
            // Clear out Exception
            
            ClearException();

            jvalue[] jargs = new jvalue[3];
            jargs[0].i = arg1;
            jargs[1].l = NewIntArray(1);
            // Seeds the Java array with the caller's arg2; for example arg2 = 5 gives Java the
            // array {5}.
            int[] data = new int[1] {arg2};
            SetIntArrayRegion(jargs[1].l, 0, 1, data);
            // FindClass supplies the element class used to create the String array.
            UIntPtr jclass_arg = FindClass("java/lang/String");
            // The String array needs a template element at creation, so an empty string is made
            // here; this reference is deleted once the array has been created.
            UIntPtr jstr_arrData = NewStringUTF("");
            jargs[2].l = NewObjectArray(1, jclass_arg, jstr_arrData);
            DeleteLocalReference(jstr_arrData);
            // Element 0 is set to a second empty string, so arg3 comes back as an empty string if
            // Java does not set the element; jstr_arrSet is kept until the end and deleted with
            // the arrays.
            UIntPtr jstr_arrSet = NewStringUTF("");
            SetObjectArrayElement(jargs[2].l, 0, jstr_arrSet);
            // isCopy_arrData and pp_arrData are reused for both the int array read and the string
            // read.
            int isCopy_arrData = 0;

            IntPtr pp_arrData = (IntPtr) 0;
            System.String arrData = "";

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "getData", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].l + ") - Entry ");
            // Signature "(I[I[Ljava/lang/String;)V": an int, an int array and a String array.
            UIntPtr mid = GetMethodID(JNIObjectInstance, "getData", "(I[I[Ljava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);

            //  get Exception returned by Device Instance
            // 
            UIntPtr jexception = ExceptionOccurred();
            if (jexception.ToUInt64() != 0)
            {
                DeleteLocalReference(jargs[1].l);
                DeleteLocalReference(jargs[2].l);
                handleException("getData", jexception);
            }
            
            // Same read-back as in compareFirmwareVersion: data[0] receives Java's value of
            // element 0 and becomes the new arg2.
            isCopy_arrData = 1;
            pp_arrData = GetIntArrayElements(jargs[1].l, ref isCopy_arrData);
            System.Runtime.InteropServices.Marshal.Copy(pp_arrData, data, 0, 1);
            arg2 = data[0];
            if (1 == isCopy_arrData)
            {
                ReleaseIntArrayElements(jargs[1].l, pp_arrData, 0);
            }
            // GetObjectArrayElement returns a new local reference to whatever string Java left in
            // element 0; it is deleted once its text has been copied out.
            UIntPtr jstrRetVal = GetObjectArrayElement(jargs[2].l, 0);
            // GetStringUTFChars gives a zero-terminated byte buffer, and PtrToStringAnsi builds
            // the .NET string from the bytes up to that zero.
            pp_arrData = GetStringUTFChars(jstrRetVal, ref isCopy_arrData);
            arrData = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(pp_arrData);
            if (1 == isCopy_arrData)
            {
                ReleaseStringUTFChars(jstrRetVal, pp_arrData);
            }
            DeleteLocalReference(jstrRetVal);
            arg3 = arrData;
            // The placeholder string and both arrays are deleted last, after every read from them
            // is done.
            DeleteLocalReference(jstr_arrSet);
            DeleteLocalReference(jargs[1].l);
            DeleteLocalReference(jargs[2].l);
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "getData", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].l + ") - Exit ");
            return ;
        }
        /// <summary>
        /// No-argument call, "()V", with no references to clean up.
        /// </summary>
        public virtual void  endFiscalDocument()
        {
            jvalue[] jargs = new jvalue[0];
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "endFiscalDocument", "() - Entry ");
            
            // Clear out Exception
            
            ClearException();

            UIntPtr mid = GetMethodID(JNIObjectInstance, "endFiscalDocument", "()V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);
            
            //  get Exception returned by Device Instance
            // 
            UIntPtr jexception = ExceptionOccurred();
            if (jexception.ToUInt64() != 0)
            {
                handleException("endFiscalDocument", jexception);
            }

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "endFiscalDocument", "() - Exit ");
            return;
        }
        /// <summary>
        /// No-argument call, "()V", built the same way as endFiscalDocument.
        /// </summary>
        public virtual void  setVatTable()
        {
            jvalue[] jargs = new jvalue[0];

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setVatTable", "() - Entry ");
            
            // Clear out Exception
            
            ClearException();

            UIntPtr mid = GetMethodID(JNIObjectInstance, "setVatTable", "()V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);

            //  get Exception returned by Device Instance
            // 
            UIntPtr jexception = ExceptionOccurred();
            if (jexception.ToUInt64() != 0)
            {
                handleException("setVatTable", jexception);
            }
        
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setVatTable", "() - Exit ");
            return ;
        }
        /// <summary>
        /// Two ints go in and the result string comes out through a one-element String array built
        /// as in getData; with no int array, only slot 2 and the placeholder string need deleting.
        /// </summary>
        public virtual void  getTotalizer(int arg1, int arg2, out string arg3)
        {
            // Clear out Exception
            
            ClearException();

            jvalue[] jargs = new jvalue[3];
            jargs[0].i = arg1;
            jargs[1].i = arg2;
            UIntPtr jclass_arg = FindClass("java/lang/String");
            UIntPtr jstr_arrData = NewStringUTF("");
            jargs[2].l = NewObjectArray(1, jclass_arg, jstr_arrData);
            DeleteLocalReference(jstr_arrData);
            UIntPtr jstr_arrSet = NewStringUTF("");
            SetObjectArrayElement(jargs[2].l, 0, jstr_arrSet);
            int isCopy_arrData = 0;

            IntPtr pp_arrData = (IntPtr) 0;
            System.String arrData = "";

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "getTotalizer", "(" + jargs[0].i + ", " + jargs[1].i + ", " + jargs[2].l + ") - Entry ");
            UIntPtr mid = GetMethodID(JNIObjectInstance, "getTotalizer", "(II[Ljava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);
            
            //  get Exception returned by Device Instance
            // 
            UIntPtr jexception = ExceptionOccurred();
            if (jexception.ToUInt64() != 0)
            {
                DeleteLocalReference(jargs[2].l);
                handleException("getTotalizer", jexception);
            }

            // Element 0 is read, its bytes are decoded into arg3, and its reference is then
            // deleted, in the same order as in getData.
            UIntPtr jstrRetVal = GetObjectArrayElement(jargs[2].l, 0);
            pp_arrData = GetStringUTFChars(jstrRetVal, ref isCopy_arrData);
            arrData = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(pp_arrData);
            if (1 == isCopy_arrData)
            {
                ReleaseStringUTFChars(jstrRetVal, pp_arrData);
            }
            DeleteLocalReference(jstrRetVal);
            
            arg3 = arrData;
            DeleteLocalReference(jstr_arrSet);
            DeleteLocalReference(jargs[2].l);
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "getTotalizer", "(" + jargs[0].i + ", " + jargs[1].i + ", " + jargs[2].l + ") - Exit ");
        }
        /// <summary>
        /// Two longs and a string; only slot 2 is a reference that needs deleting.
        /// </summary>
        public virtual void  printRecTotal(long arg1, long arg2, string arg3)
        {
            jvalue[] jargs = new jvalue[3];
            jargs[0].j = arg1;
            jargs[1].j = arg2;
            jargs[2].l = NewStringUTF(arg3);
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecTotal", "(" + jargs[0].j + ", " + jargs[1].j + ", " + jargs[2].l + ") - Entry ");
            
            // Clear out Exception
            
            ClearException();

            UIntPtr mid = GetMethodID(JNIObjectInstance, "printRecTotal", "(JJLjava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);

            //  get Exception returned by Device Instance
            // 
            UIntPtr jexception = ExceptionOccurred();
            if (jexception.ToUInt64() != 0)
            {
                DeleteLocalReference(jargs[2].l);
                handleException("printRecTotal", jexception);
            }
            
            DeleteLocalReference(jargs[2].l);
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "printRecTotal", "(" + jargs[0].j + ", " + jargs[1].j + ", " + jargs[2].l + ") - Exit ");
            return;
        }
        /// <summary>
        /// An int and a string, with the string reference in slot 1 deleted on both paths.
        /// </summary>
        public virtual void  setVatValue(int arg1, string arg2)
        {
            jvalue[] jargs = new jvalue[2];
            jargs[0].i = arg1;
            jargs[1].l = NewStringUTF(arg2);
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setVatValue", "(" + jargs[0].i + ", " + jargs[1].l + ") - Entry ");
            
            // Clear out Exception
            
            ClearException();

            UIntPtr mid = GetMethodID(JNIObjectInstance, "setVatValue", "(ILjava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);

            //  get Exception returned by Device Instance
            // 
            UIntPtr jexception = ExceptionOccurred();
            if (jexception.ToUInt64() != 0)
            {
                DeleteLocalReference(jargs[1].l);
                handleException("setVatValue", jexception);
            }
            
            DeleteLocalReference(jargs[1].l);
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setVatValue", "(" + jargs[0].i + ", " + jargs[1].l + ") - Exit ");
            return;
        }
        /// <summary>
        /// A single int argument with signature "(I)V" and no references to clean up.
        /// </summary>
        public virtual void  claim(int arg1)
        {
            jvalue[] jargs = new jvalue[1];
            jargs[0].i = arg1;
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "claim", "(" + jargs[0].i + ") - Entry ");
            
            // Clear out Exception
            
            ClearException();

            UIntPtr mid = GetMethodID(JNIObjectInstance, "claim", "(I)V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);

            //  get Exception returned by Device Instance
            // 
            UIntPtr jexception = ExceptionOccurred();
            if (jexception.ToUInt64() != 0)
            {
                handleException("claim", jexception);
            }
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "claim", "(" + jargs[0].i + ") - Exit ");
            return;
        }
        
        /// <summary>
        /// Two int arguments with signature "(II)V" and no references to clean up.
        /// </summary>
        public virtual void beginFixedOutput(int arg1, int arg2)
        {
            jvalue[] jargs = new jvalue[2];
            jargs[0].i = arg1;
            jargs[1].i = arg2;
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "beginFixedOutput", "(" + jargs[0].i + ", " + jargs[1].i + ") - Entry ");
            
            // Clear out Exception
            
            ClearException();

            UIntPtr mid = GetMethodID(JNIObjectInstance, "beginFixedOutput", "(II)V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);
            
            //  get Exception returned by Device Instance
            // 
            UIntPtr jexception = ExceptionOccurred();
            if (jexception.ToUInt64() != 0)
            {
                handleException("beginFixedOutput", jexception);
            }

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "beginFixedOutput", "(" + jargs[0].i + ", " + jargs[1].i + ") - Exit ");
            return;
        }

        /// <summary>
        /// Calls the Java directIO with the command, a Java copy of data, and a java.lang.Integer
        /// built from obj cast to string; for example obj "42" gives Integer 42. Returns false when
        /// the Java call throws and true otherwise, and a non-string obj makes the cast throw
        /// InvalidCastException.
        /// </summary>
        protected virtual unsafe bool directIOWriteIntegerObj(int command, int[] data, object obj)
        {
            /* creat jvalue array for argument inputs - 3 arguments */
            // Clear out Exception
            ClearException();
            UIntPtr jobject_arg = new System.UIntPtr(0);
            jvalue[] jargs = new jvalue[3];
            jargs[0].i = command;
            // data must not be null, since data.Length sizes the Java array; for example a length
            // of 3 gives int[3].
            jargs[1].l = NewIntArray(data.Length);
            // NewIntArray makes data.Length elements, matching the region write.
            SetIntArrayRegion(jargs[1].l, 0, data.Length, data);
            /* convert object to Integer - needed for robot's use*/
            
            jvalue[] jArg = new jvalue[1];
            jArg[0].l = NewStringUTF((string)obj);
            // The signature "(Ljava/lang/String;)V" selects the Integer constructor that takes a
            // String, and the temporary string reference is deleted right after the constructor
            // has run.
            jobject_arg = NewClassInstance("java/lang/Integer", "(Ljava/lang/String;)V", jArg);
            DeleteLocalReference(jArg[0].l);
            jargs[2].l = jobject_arg;
            
            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "directIOWriteIntegerObj", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].l + " obj=" + (string)obj + ") - Entry ");
            
            // get method and call upon it.
            UIntPtr mid = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
            // The Java directIO declares Object as its third parameter, so both the Integer here
            // and the byte array in directIOWriteBytes match the same signature.
            CallVoidMethod(JNIObjectInstance, mid, jargs);
            /* Get the Exception thrown by JNI (The Device) if any */
            UIntPtr jexception = ExceptionOccurred();
            // On a Java exception both references are deleted, handleException runs, and the
            // method returns false.
            if (jexception.ToUInt64() != 0)
            {
                DeleteLocalReference(jargs[1].l);
                DeleteLocalReference(jargs[2].l);
                handleException("directIOWriteIntegerObj", jexception);
                return false;
            }

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "directIOWriteIntegerObj", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].l + ") - Exit ");
            // The references are deleted after the exit trace, which prints only their handle
            // values.
            DeleteLocalReference(jargs[1].l);
            DeleteLocalReference(jargs[2].l);
            return true;
        }

        /// <summary>
        /// Converts obj, cast to a string of XML, into bytes with CDirectIOXMLConverter, then sends
        /// the command, a copy of data and a Java byte array to directIO. Returns false if the
        /// conversion fails or the Java call throws, and true otherwise.
        /// </summary>
        protected virtual unsafe bool directIOWriteBytes(int command, int[] data, object obj)
        {
            ClearException();
            // robotData starts as a single zero byte and is passed by ref, so the Java byte array
            // is sized from whatever GetByteArray leaves in it.
            byte[] robotData = new Byte[1] {0};
            CDirectIOXMLConverter sto = new CDirectIOXMLConverter();
            string convertResults = sto.GetByteArray((string) obj, ref robotData);                
            // Only the exact text "Success" counts as success; anything else is logged at Error
            // level and returns false before any JNI reference has been created.
            if (convertResults != "Success")
            {
                if (traceLogger.isActive())
                    traceLogger.Write(System.Diagnostics.TraceLevel.Error, "directIOWriteBytes", " - Problem converting xml to byte[]: " + convertResults);
                return false;
            }
            
            /* creat jvalue array for argument inputs - 3 arguments */
            UIntPtr jbyte_arg = new System.UIntPtr(0);
            jvalue[] jargs = new jvalue[3];
            jargs[0].i = command;
            jargs[1].l = NewIntArray(data.Length);
            // As in directIOWriteIntegerObj, the int array has data.Length elements.
            SetIntArrayRegion(jargs[1].l, 0, data.Length, data);
            /* convert object to map byte - needed for robot's use*/
            jbyte_arg = NewByteArray(robotData.Length);
            SetByteArrayRegion(jbyte_arg, 0, robotData.Length, robotData);
            
    
            // The byte array fills the Object slot, and its reference is deleted along with the
            // int array on both paths.
            jargs[2].l = jbyte_arg;

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "directIOWriteBytes", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].l + " obj=" + ((string)obj) + ") - Entry ");
            
            // get method and call upon it.
            UIntPtr mid = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
            CallVoidMethod(JNIObjectInstance, mid, jargs);
            /* Get the Exception thrown by JNI (The Device) if any */
            UIntPtr jexception = ExceptionOccurred();
            if (jexception.ToUInt64() != 0)
            {
                DeleteLocalReference(jargs[1].l);
                DeleteLocalReference(jargs[2].l);
                handleException("directIOWriteBytes", jexception);
                return false;
            }

            if (traceLogger.isActive())
                traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "directIOWriteBytes", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].l + ") - Exit ");
            DeleteLocalReference(jargs[1].l);
            DeleteLocalReference(jargs[2].l);
            return true;
        }
    }
}

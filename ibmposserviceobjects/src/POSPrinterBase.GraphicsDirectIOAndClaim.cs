/*
 * Forwards printer operations from .NET to a Java object reached through JNI, with one virtual
 * method per Java call. Each method packs its arguments into a jvalue array in the order of a JNI
 * signature string, turning strings and arrays into Java local references. It then clears any
 * pending Java exception, looks up the Java method on JNIObjectInstance by name and signature, and
 * calls it. After the call it checks ExceptionOccurred, hands any exception to handleException,
 * and deletes the local references it created on both paths. Methods that take arrays or objects
 * copy Java data back into the caller's buffers, and every method is wrapped in entry and exit
 * traces through traceLogger.
 */
namespace ibm.pos.serviceobjects
{
    using System;
    using ibm.pos.serviceobjects.JNI;
    using System.Runtime.InteropServices;
    using System.Diagnostics;

    public partial class POSPrinterBase : MarshalByRefObject
    {
        /// <summary>
        /// Method MarkFeed.
        /// </summary>
        /// <parameter name="System.Int32">arg1</parameter>
        /// <returns>System.Void</returns>
        public virtual void markFeed(System.Int32 arg1)
        {
            // jargs has one slot per parameter of the Java signature, filled in signature order;
            // an int goes in the i member of the jvalue union, which JNI reads for an int
            // parameter.
            jvalue[] jargs = new jvalue[1];
            jargs[0].i = arg1;
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "markFeed", "(" + jargs[0].i + ") - Entry ");
            // Clearing first means the ExceptionOccurred check after the call reports only an
            // exception raised by this call, not one left pending by an earlier JNI operation.
            ClearException();

            UIntPtr methodid;
            // The method ID is looked up by name and JNI descriptor on every call. "(I)V" means
            // one int argument and a void result, so the descriptor, the jargs size and the slot
            // types must change together.
            methodid = GetMethodID(JNIObjectInstance, "markFeed", "(I)V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            // A non-zero handle means the Java method threw; the exception reference is passed to
            // handleException together with the method name.
            if (jexcep.ToUInt64() != 0)
            {
                handleException("markFeed", jexcep);
            }
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "markFeed", "(" + jargs[0].i + ") - Exit ");
            return;
        }

        /// <summary>
        /// Method printImmediate.
        /// </summary>
        /// <parameter name="System.Int32">arg1</parameter>
        /// <parameter name="System.String">arg2</parameter>
        /// <returns>System.Void</returns>
        public virtual void printImmediate(System.Int32 arg1, System.String arg2)
        {
            jvalue[] jargs = new jvalue[2];
            jargs[0].i = arg1;
            // The string becomes a Java local reference stored in the l member. It must stay live
            // through CallVoidMethod and is freed only by DeleteLocalReference below.
            jargs[1].l = NewString(arg2);
            // The trace prints jargs[1].l, which is the numeric reference handle, not the string
            // text.
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "printImmediate", "(" + jargs[0].i + ", " + jargs[1].l + ") - Entry ");
            ClearException();

            UIntPtr methodid;
            methodid = GetMethodID(JNIObjectInstance, "printImmediate", "(ILjava/lang/String;)V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                // The reference is deleted on the exception path before handleException runs, so
                // it is released whether or not the Java call succeeded.
                DeleteLocalReference(jargs[1].l);
                handleException("printImmediate", jexcep);
            }
            DeleteLocalReference(jargs[1].l);
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "printImmediate", "(" + jargs[0].i + ", " + jargs[1].l + ") - Exit ");
            return;
        }

        /// <summary>
        /// Method SetLogo.
        /// </summary>
        /// <parameter name="System.Int32">arg1</parameter>
        /// <parameter name="System.String">arg2</parameter>
        /// <returns>System.Void</returns>
        public virtual void setLogo(System.Int32 arg1, System.String arg2)
        {
            jvalue[] jargs = new jvalue[2];
            jargs[0].i = arg1;
            jargs[1].l = NewString(arg2);
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "setLogo", "(" + jargs[0].i + ", " + jargs[1].l + ") - Entry ");
            ClearException();

            UIntPtr methodid;
            // "(ILjava/lang/String;)V" is an int followed by a java.lang.String with a void
            // result, which matches slot 0 as i and slot 1 as l.
            methodid = GetMethodID(JNIObjectInstance, "setLogo", "(ILjava/lang/String;)V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                DeleteLocalReference(jargs[1].l);
                handleException("setLogo", jexcep);
            }
            DeleteLocalReference(jargs[1].l);
            // The exit trace concatenates jargs[1].l after deletion; this only formats the handle
            // number and does not dereference it.
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "setLogo", "(" + jargs[0].i + ", " + jargs[1].l + ") - Exit ");
            return;
        }

        /// <summary>
        /// Method PageModePrint.
        /// </summary>
        /// <parameter name="System.Int32">arg1</parameter>
        /// <returns>System.Void</returns>
        public virtual void pageModePrint(System.Int32 arg1)
        {
            jvalue[] jargs = new jvalue[1];
            jargs[0].i = arg1;
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "pageModePrint", "(" + jargs[0].i + ") - Entry ");
            ClearException();

            UIntPtr methodid;
            // "(I)V" takes a single int, so arg1 reaches the Java pageModePrint unchanged.
            methodid = GetMethodID(JNIObjectInstance, "pageModePrint", "(I)V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                handleException("pageModePrint", jexcep);
            }
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "pageModePrint", "(" + jargs[0].i + ") - Exit ");
            return;
        }

        /// <summary>
        /// Method CompareFirmwareVersion.
        /// </summary>
        /// <parameter name="System.String">arg1</parameter>
        /// <parameter name="System.Int32[]">arg2</parameter>
        /// <returns>System.Void</returns>
        public virtual void compareFirmwareVersion(System.String arg1, ref System.Int32[] arg2)
        {
            jvalue[] jargs = new jvalue[2];
            // The string goes over as a Java local reference. arg2 is mirrored into a new Java int
            // array of the same length, so the Java method can write results into it.
            jargs[0].l = NewStringUTF(arg1);

            // arg2 must be non-null because its Length sizes the Java array; an empty arg2 gives a
            // zero-length Java array and nothing is copied either way.
            jargs[1].l = NewIntArray(arg2.Length);

            // All arg2.Length elements are copied in starting at index 0, so the Java side sees
            // the caller's current values.
            SetIntArrayRegion(jargs[1].l, 0, arg2.Length, arg2);
            int isCopy = 0;
            IntPtr jarray;
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "compareFirmwareVersion", "(" + jargs[0].l + ", " + jargs[1].l + ") - Entry ");
            ClearException();

            UIntPtr methodid;
            methodid = GetMethodID(JNIObjectInstance, "compareFirmwareVersion", "(Ljava/lang/String;[I)V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                // Both the string and the array references are freed before handleException, so
                // neither stays alive on the exception path.
                DeleteLocalReference(jargs[0].l);
                DeleteLocalReference(jargs[1].l);
                handleException("compareFirmwareVersion", jexcep);
            }
            // isCopy is passed by reference so that GetIntArrayElements can report whether the
            // pointer it returns refers to a copy of the Java array.
            isCopy = 1;
            jarray = GetIntArrayElements(jargs[1].l, ref isCopy);
            // Marshal.Copy moves arg2.Length ints from the Java elements back into arg2. Whatever
            // the Java method stored, such as a value at index 0, therefore reaches arg2[0] for
            // the caller.
            Marshal.Copy(jarray, arg2, 0, arg2.Length);
            if (1 == isCopy)
            {
                // In JNI, release mode 0 writes the buffer back to the Java array and frees it;
                // this call runs only when isCopy holds 1.
                ReleaseIntArrayElements(jargs[1].l, jarray, 0);
            }

            // The array reference is deleted only after the copy-back, because GetIntArrayElements
            // still needed it.
            DeleteLocalReference(jargs[0].l);
            DeleteLocalReference(jargs[1].l);
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "compareFirmwareVersion", "(" + jargs[0].l + ", " + jargs[1].l + ") - Exit ");
            return;
        }

        /// <summary>
        /// Method ClearOutput.
        /// </summary>
        /// <returns>System.Void</returns>
        public virtual void clearOutput()
        {
            // An empty jvalue array matches the "()V" descriptor, which takes no arguments and
            // returns nothing.
            jvalue[] jargs = new jvalue[0];
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "clearOutput", "() - Entry ");
            ClearException();

            UIntPtr methodid;
            methodid = GetMethodID(JNIObjectInstance, "clearOutput", "()V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                handleException("clearOutput", jexcep);
            }
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "clearOutput", "() - Exit ");
            return;
        }

        /// <summary>
        /// Method Release.
        /// </summary>
        /// <returns>System.Void</returns>
        public virtual void release()
        {
            jvalue[] jargs = new jvalue[0];
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "release", "() - Entry ");
            ClearException();

            UIntPtr methodid;
            // The Java release takes no arguments, so the empty jargs built above is passed as it
            // is.
            methodid = GetMethodID(JNIObjectInstance, "release", "()V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                handleException("release", jexcep);
            }
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "release", "() - Exit ");
            return;
        }

        /// <summary>
        /// Method TransactionPrint.
        /// </summary>
        /// <parameter name="System.Int32">arg1</parameter>
        /// <parameter name="System.Int32">arg2</parameter>
        /// <returns>System.Void</returns>
        public virtual void transactionPrint(System.Int32 arg1, System.Int32 arg2)
        {
            jvalue[] jargs = new jvalue[2];
            // Both ints go into i members in parameter order to match "(II)V"; swapping the two
            // assignments would swap the values on the Java side.
            jargs[0].i = arg1;
            jargs[1].i = arg2;
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "transactionPrint", "(" + jargs[0].i + ", " + jargs[1].i + ") - Entry ");
            ClearException();

            UIntPtr methodid;
            methodid = GetMethodID(JNIObjectInstance, "transactionPrint", "(II)V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                handleException("transactionPrint", jexcep);
            }
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "transactionPrint", "(" + jargs[0].i + ", " + jargs[1].i + ") - Exit ");
            return;
        }

        /// <summary>
        /// Method PrintBitmap.
        /// </summary>
        /// <parameter name="System.Int32">arg1</parameter>
        /// <parameter name="System.String">arg2</parameter>
        /// <parameter name="System.Int32">arg3</parameter>
        /// <parameter name="System.Int32">arg4</parameter>
        /// <returns>System.Void</returns>
        public virtual void printBitmap(System.Int32 arg1, System.String arg2, System.Int32 arg3, System.Int32 arg4)
        {
            jvalue[] jargs = new jvalue[4];
            jargs[0].i = arg1;
            // Slot 1 holds the java.lang.String and slots 0, 2 and 3 hold the ints around it, in
            // the order of "(ILjava/lang/String;II)V".
            jargs[1].l = NewStringUTF(arg2);
            jargs[2].i = arg3;
            jargs[3].i = arg4;
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "printBitmap", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].i + ", " + jargs[3].i + ") - Entry ");
            ClearException();

            UIntPtr methodid;
            methodid = GetMethodID(JNIObjectInstance, "printBitmap", "(ILjava/lang/String;II)V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                // The string reference is freed before the exception is handled, mirroring the
                // delete on the normal path below.
                DeleteLocalReference(jargs[1].l);
                handleException("printBitmap", jexcep);
            }
            DeleteLocalReference(jargs[1].l);
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "printBitmap", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].i + ", " + jargs[3].i + ") - Exit ");
            return;
        }

        /// <summary>
        /// Method PrintBarCode.
        /// </summary>
        /// <parameter name="System.Int32">arg1</parameter>
        /// <parameter name="System.String">arg2</parameter>
        /// <parameter name="System.Int32">arg3</parameter>
        /// <parameter name="System.Int32">arg4</parameter>
        /// <parameter name="System.Int32">arg5</parameter>
        /// <parameter name="System.Int32">arg6</parameter>
        /// <parameter name="System.Int32">arg7</parameter>
        /// <returns>System.Void</returns>
        public virtual void printBarCode(System.Int32 arg1, System.String arg2, System.Int32 arg3, System.Int32 arg4, System.Int32 arg5, System.Int32 arg6, System.Int32 arg7)
        {
            jvalue[] jargs = new jvalue[7];
            jargs[0].i = arg1;
            // Seven slots are filled: an int, the string, then five ints, in the exact order of
            // "(ILjava/lang/String;IIIII)V".
            jargs[1].l = NewString(arg2);
            jargs[2].i = arg3;
            jargs[3].i = arg4;
            jargs[4].i = arg5;
            jargs[5].i = arg6;
            jargs[6].i = arg7;
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "printBarCode", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].i + ", " + jargs[3].i + ", " + jargs[4].i + ", " + jargs[5].i + ", " + jargs[6].i + ") - Entry ");
            ClearException();

            UIntPtr methodid;
            methodid = GetMethodID(JNIObjectInstance, "printBarCode", "(ILjava/lang/String;IIIII)V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                // Only slot 1 holds a reference, so it is the only one deleted on either path; the
                // int slots need no release.
                DeleteLocalReference(jargs[1].l);
                handleException("printBarCode", jexcep);
            }
            DeleteLocalReference(jargs[1].l);
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "printBarCode", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].i + ", " + jargs[3].i + ", " + jargs[4].i + ", " + jargs[5].i + ", " + jargs[6].i + ") - Exit ");
            return;
        }

        /// <summary>
        /// Method PrintMemoryBitmap.
        /// </summary>
        /// <parameter name="System.Int32">arg1</parameter>
        /// <parameter name="System.Byte[]">arg2</parameter>
        /// <parameter name="System.Int32">arg3</parameter>
        /// <parameter name="System.Int32">arg4</parameter>
        /// <parameter name="System.Int32">arg5</parameter>
        /// <returns>System.Void</returns>
        public virtual void printMemoryBitmap(System.Int32 arg1, System.Byte[] arg2, System.Int32 arg3, System.Int32 arg4, System.Int32 arg5)
        {
            jvalue[] jargs = new jvalue[5];
            jargs[0].i = arg1;

            // The bytes of arg2 are copied into a new Java byte array of equal length. Slot 1
            // carries that array reference to match the "[B" in the descriptor.
            jargs[1].l = NewByteArray(arg2.Length);

            SetByteArrayRegion(jargs[1].l, 0, arg2.Length, arg2);
            jargs[2].i = arg3;
            jargs[3].i = arg4;
            jargs[4].i = arg5;
            // isCopy starts at 0 and is passed by reference to GetByteArrayElements after the
            // call; the release below depends on the value it holds then.
            int isCopy = 0;
            IntPtr jarray;
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "printMemoryBitmap", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].i + ", " + jargs[3].i + ", " + jargs[4].i + ") - Entry ");
            ClearException();

            UIntPtr methodid;
            methodid = GetMethodID(JNIObjectInstance, "printMemoryBitmap", "(I[BIII)V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                DeleteLocalReference(jargs[1].l);
                handleException("printMemoryBitmap", jexcep);
            }
            // After the call the Java byte array is read and copied over arg2, so changes the Java
            // side made to the bytes reach the caller's buffer.
            jarray = GetByteArrayElements(jargs[1].l, ref isCopy);
            Marshal.Copy(jarray, arg2, 0, arg2.Length);
            if (1 == isCopy)
            {
                // ReleaseByteArrayElements with mode 0 runs only when isCopy is 1 on return from
                // GetByteArrayElements.
                ReleaseByteArrayElements(jargs[1].l, jarray, 0);
            }

            // The array reference is deleted last, after both the element read and the release
            // have used it.
            DeleteLocalReference(jargs[1].l);
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "printMemoryBitmap", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].i + ", " + jargs[3].i + ", " + jargs[4].i + ") - Exit ");
            return;
        }

        /// <summary>
        /// Method ClearPrintArea.
        /// </summary>
        /// <returns>System.Void</returns>
        public virtual void clearPrintArea()
        {
            jvalue[] jargs = new jvalue[0];
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "clearPrintArea", "() - Entry ");
            ClearException();

            UIntPtr methodid;
            // "()V" has no parameters, so no local references are created and none need deleting.
            methodid = GetMethodID(JNIObjectInstance, "clearPrintArea", "()V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                handleException("clearPrintArea", jexcep);
            }
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "clearPrintArea", "() - Exit ");
            return;
        }

        /// <summary>
        /// Method RotatePrint.
        /// </summary>
        /// <parameter name="System.Int32">arg1</parameter>
        /// <parameter name="System.Int32">arg2</parameter>
        /// <returns>System.Void</returns>
        public virtual void rotatePrint(System.Int32 arg1, System.Int32 arg2)
        {
            jvalue[] jargs = new jvalue[2];
            jargs[0].i = arg1;
            jargs[1].i = arg2;
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "rotatePrint", "(" + jargs[0].i + ", " + jargs[1].i + ") - Entry ");
            ClearException();

            UIntPtr methodid;
            // The two ints are passed in slot order to "(II)V", with arg1 first and arg2 second.
            methodid = GetMethodID(JNIObjectInstance, "rotatePrint", "(II)V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                handleException("rotatePrint", jexcep);
            }
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "rotatePrint", "(" + jargs[0].i + ", " + jargs[1].i + ") - Exit ");
            return;
        }

        /// <summary>
        /// Method UpdateStatistics.
        /// </summary>
        /// <parameter name="System.String">arg1</parameter>
        /// <returns>System.Void</returns>
        public virtual void updateStatistics(System.String arg1)
        {
            jvalue[] jargs = new jvalue[1];
            // The single string argument becomes a Java local reference in slot 0, matching
            // "(Ljava/lang/String;)V".
            jargs[0].l = NewStringUTF(arg1);
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "updateStatistics", "(" + jargs[0].l + ") - Entry ");
            ClearException();

            UIntPtr methodid;
            methodid = GetMethodID(JNIObjectInstance, "updateStatistics", "(Ljava/lang/String;)V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                // The string reference is freed on the exception path too, before handleException
                // runs.
                DeleteLocalReference(jargs[0].l);
                handleException("updateStatistics", jexcep);
            }
            DeleteLocalReference(jargs[0].l);
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "updateStatistics", "(" + jargs[0].l + ") - Exit ");
            return;
        }

        /// <summary>
        /// Method DirectIO.
        /// </summary>
        /// <parameter name="System.Int32">arg1</parameter>
        /// <parameter name="System.Int32[]">arg2</parameter>
        /// <parameter name="System.Object">arg3</parameter>
        /// <returns>System.Void</returns>
        public virtual void directIO(System.Int32 arg1, ref System.Int32[] arg2, ref System.Object arg3)
        {
            // Here the pending exception is cleared before any argument is built, so the JNI calls
            // that create the array and the string also start from a clear state.
            ClearException();

            jvalue[] jargs = new jvalue[3];
            jargs[0].i = arg1;
            // arg2 is an in-out buffer: it is copied into a Java int array now and copied back
            // from it after the call.
            jargs[1].l = NewIntArray(arg2.Length);
            SetIntArrayRegion(jargs[1].l, 0, arg2.Length, arg2);
            // arg3 must be null or a string. Null becomes a null jobject, while any other type
            // makes the (String) cast throw InvalidCastException before the Java call.
            if (arg3 == null)
            {
                jargs[2].l = UIntPtr.Zero;
            }
            else
            {
                jargs[2].l = NewStringUTF((String)arg3);
            }
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "directIO", "(" + jargs[0].i + ", " + jargs[1].l + ", " + jargs[2].l + ") - Entry ");

            UIntPtr methodid;
            // The Java directIO takes an Object in slot 2, which here is either null or a
            // java.lang.String built from arg3.
            methodid = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                DeleteLocalReference(jargs[1].l);
                DeleteLocalReference(jargs[2].l);
                handleException("directIO", jexcep);
            }
            // isCopy starts at 1 and is passed by reference; ReleaseIntArrayElements runs only if
            // it still holds 1 afterwards.
            int isCopy = 1;
            IntPtr jarray = GetIntArrayElements(jargs[1].l, ref isCopy);
            // Copying back arg2.Length ints overwrites arg2 with the contents of the Java array as
            // the call left them.
            Marshal.Copy(jarray, arg2, 0, arg2.Length);
            if (1 == isCopy)
            {
                ReleaseIntArrayElements(jargs[1].l, jarray, 0);
            }
            DeleteLocalReference(jargs[1].l);
            // When arg3 went in as null, the call returns null in arg3. The string comes back
            // only when a string was passed.
            if (jargs[2].l == System.UIntPtr.Zero)
            {
                arg3 = null;
            }
            else
            {
                string _lvar1 = "";
                // The same isCopy variable is passed again by reference, and ReleaseStringUTFChars
                // runs only when it holds 1 after GetStringUTFChars.
                IntPtr _jparam0 = GetStringUTFChars(jargs[2].l, ref isCopy);
                // PtrToStringAnsi reads the returned characters up to the first zero byte, and the
                // resulting .NET string is what goes back to the caller in arg3.
                _lvar1 = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(_jparam0);
                if (1 == isCopy)
                {
                    ReleaseStringUTFChars(jargs[2].l, _jparam0);
                }
                arg3 = _lvar1;
            }
            // The slot 2 reference is deleted only after its text has been copied into arg3.
            DeleteLocalReference(jargs[2].l);
            // The exit trace reads arg2[0] and casts arg3 to String, so with tracing active arg2
            // needs at least one element.
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "directIO", "(" + arg1 + ", " + arg2[0] + ", " + (String)arg3 + ") - Exit");
        }

        /// <summary>
        /// Method Claim.
        /// </summary>
        /// <parameter name="System.Int32">arg1</parameter>
        /// <returns>System.Void</returns>
        public virtual void claim(System.Int32 arg1)
        {
            jvalue[] jargs = new jvalue[1];
            jargs[0].i = arg1;
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "claim", "(" + jargs[0].i + ") - Entry ");
            ClearException();

            UIntPtr methodid;
            // "(I)V" takes one int; arg1 is passed to the Java claim unchanged.
            methodid = GetMethodID(JNIObjectInstance, "claim", "(I)V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                handleException("claim", jexcep);
            }
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "claim", "(" + jargs[0].i + ") - Exit ");
            return;
        }

        /// <summary>
        /// Method EndRemoval.
        /// </summary>
        /// <returns>System.Void</returns>
        public virtual void endRemoval()
        {
            jvalue[] jargs = new jvalue[0];
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "endRemoval", "() - Entry ");
            ClearException();

            UIntPtr methodid;
            // The Java endRemoval takes no arguments, matching the empty jargs built above.
            methodid = GetMethodID(JNIObjectInstance, "endRemoval", "()V");

            CallVoidMethod(JNIObjectInstance, methodid, jargs);
            UIntPtr jexcep = ExceptionOccurred();
            if (jexcep.ToUInt64() != 0)
            {
                handleException("endRemoval", jexcep);
            }
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "endRemoval", "() - Exit ");
            return;
        }

        /// <summary>
        /// directIOWriteIntegerObj.
        /// </summary>
        /// <parameter name="System.Int32">command</parameter>
        /// <parameter name="System.Int32[]">data</parameter>
        /// <parameter name="Object">obj</parameter>
        protected virtual bool directIOWriteIntegerObj(Int32 command, Int32[] data, Object obj)
        {
            // Calls the Java directIO with obj converted to a java.lang.Integer, and reports the
            // outcome as true or false instead of returning output.
            ClearException();
            UIntPtr jobjectobj = UIntPtr.Zero;
            jvalue[] newargs = new jvalue[3];
            newargs[0].i = command;
            // data is copied into a new Java int array but, unlike in directIO, it is never read
            // back, so values the Java method writes into it are not returned to the caller.
            newargs[1].l = NewIntArray(data.Length);
            SetIntArrayRegion(newargs[1].l, 0, data.Length, data);

            jvalue[] inargs = new jvalue[1];
            // obj must be a string; it becomes a Java String only so it can be fed to the Integer
            // constructor.
            inargs[0].l = NewStringUTF((String)obj);
            // The descriptor "(Ljava/lang/String;)V" selects the Integer(String) constructor; for
            // obj "42", the Java directIO receives an Integer holding 42.
            jobjectobj = NewClassInstance("java/lang/Integer", "(Ljava/lang/String;)V", inargs);
            // Release string reference
            DeleteLocalReference(inargs[0].l);

            // Slot 2 now holds the Integer reference, which is deleted together with the array on
            // both paths below.
            newargs[2].l = jobjectobj;
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "directIOWriteIntegerObj", "(" + newargs[0].i + ", " + newargs[1].l + ", " + newargs[2].l + " obj=" + (String)obj + ") - Entry ");
            UIntPtr methodid;
            methodid = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
            CallVoidMethod(JNIObjectInstance, methodid, newargs);
            UIntPtr jexcep = ExceptionOccurred();
            // On an exception, the array and Integer references are freed, handleException is
            // called and false is returned; true means the Java call raised nothing.
            if (jexcep.ToUInt64() != 0)
            {
                DeleteLocalReference(newargs[1].l);
                DeleteLocalReference(newargs[2].l);
                handleException("directIOWriteIntegerObj", jexcep);
                return false;
            }
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "directIOWriteIntegerObj", "(" + newargs[0].i + ", " + newargs[1].l + ", " + newargs[2].l + ") - Exit ");

            DeleteLocalReference(newargs[1].l);
            DeleteLocalReference(newargs[2].l);
            return true;
        }

        /// <summary>
        /// directIOWriteBytes.
        /// </summary>
        /// <parameter name="System.Int32">command</parameter>
        /// <parameter name="System.Int32[]">data</parameter>
        /// <parameter name="Object">obj</parameter>
        protected virtual bool directIOWriteBytes(Int32 command, Int32[] data, Object obj)
        {
            ClearException();

            // obj must be a string. Each char is narrowed to one byte by the (byte) cast, which
            // keeps only the low 8 bits: 'A' (0x0041) gives 0x41, 'é' (0x00E9) gives 0xE9 and '€'
            // (0x20AC) gives 0xAC.
            char[] objchar = ((String)obj).ToCharArray();
            // The byte count equals the char count, so a string of n UTF-16 chars always produces
            // exactly n bytes, with no encoding step.
            byte[] objbyte = new byte[objchar.Length];
            for (Int32 i = 0; i < objchar.Length; i++)
            {
                objbyte[i] = (byte)objchar[i];
            }

            UIntPtr jobjectobj = UIntPtr.Zero;
            jvalue[] newargs = new jvalue[3];
            newargs[0].i = command;
            newargs[1].l = NewIntArray(data.Length);
            SetIntArrayRegion(newargs[1].l, 0, data.Length, data);

            // Slot 2 is a Java byte[] rather than a String, so the Java directIO receives the raw
            // bytes as its Object argument.
            jobjectobj = NewByteArray(objbyte.Length);
            SetByteArrayRegion(jobjectobj, 0, objbyte.Length, objbyte);

            newargs[2].l = jobjectobj;
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "directIOWriteBytes", "(" + newargs[0].i + ", " + newargs[1].l + ", " + newargs[2].l + " obj=" + (String)obj + ") - Entry ");
            UIntPtr methodid;
            methodid = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
            CallVoidMethod(JNIObjectInstance, methodid, newargs);
            UIntPtr jexcep = ExceptionOccurred();
            // Both references are released and false is returned when the Java call threw, after
            // handleException has seen the exception.
            if (jexcep.ToUInt64() != 0)
            {
                DeleteLocalReference(newargs[1].l);
                DeleteLocalReference(newargs[2].l);
                handleException("directIOWriteBytes", jexcep);
                return false;
            }
            if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose, "directIOWriteBytes", "(" + newargs[0].i + ", " + newargs[1].l + ", " + newargs[2].l + ") - Exit ");

            // The int array is discarded without being read back, so the caller's data stays as it
            // was passed.
            DeleteLocalReference(newargs[1].l);
            DeleteLocalReference(newargs[2].l);
            return true;
        }
    }
}

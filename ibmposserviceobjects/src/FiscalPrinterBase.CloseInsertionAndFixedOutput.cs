/*
 * These methods forward fiscal printer calls from .NET to a Java object, JNIObjectInstance,
 * through JNI wrapper calls. Each one packs its arguments into a jvalue array, using .i for int,
 * .j for long, .z as 1 or 0 for bool, and .l for Java strings made by NewStringUTF. It then clears
 * any pending Java exception, looks up the Java method by name and JNI descriptor, and calls it.
 * Afterwards it checks ExceptionOccurred and passes a non-zero result to handleException,
 * releasing string references on both paths. close is the exception: it restarts the holder thread
 * first, maps Java exceptions itself, and sets deviceIsClosed and exitThreadEvent on each of its
 * exits.
 */
using ibm.pos.serviceobjects.exceptions;
using System;
using System.Diagnostics;
using ibm.pos.serviceobjects.JNI;
using System.Text;

namespace ibm.pos.serviceobjects
{
    /// <summary>
    /// This is a Base class that gives access to the Fiscal Printer service object.
    /// 
    /// </summary>
    public partial class FiscalPrinterBase : MarshalByRefObject
    {


        /// <summary>
        /// Instance method for close
        /// </summary>
        public virtual void close()
        {
            // The thread returned by HolderThread.Restart is stored back in jniHolderThread. The
            // same exitThreadEvent passed here is set later on each of close's three exits:
            // JposException, unknown exception and normal return.
            jniHolderThread = HolderThread.Restart(jniHolderThread, exitThreadEvent, threadReadyEvent, ThreadMethod);
            // The array is empty because the Java close descriptor "()V" takes no arguments and
            // returns void.
            jvalue[] jParms = new jvalue[0];

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "close", "() - Entry");
            }
            // The method ID is found by the name "close" together with the JNI descriptor "()V".
            // The descriptor must match the Java method's parameter and return types exactly for
            // the lookup to succeed.
            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "close", "()V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);
            // ExceptionOccurred returns a reference to the pending Java throwable, or a zero
            // handle if there is none. That is why the result is tested through ToUInt64 against 0
            // instead of a null check.
            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "close", "() - Exception Occurred !!! ");
                }
                // The pending exception is cleared before any further JNI work. JNI permits only
                // exception-handling calls while an exception is pending, and GetStackTrace,
                // GetObjectClass and the property reads all follow.
                ClearException();
                // The buffer is created with a 2048-character capacity, and that capacity is
                // passed as the length limit to GetStackTrace. The native side then has a bound
                // for the trace text it writes.
                StringBuilder sbStackTrace = new StringBuilder(2048);
                GetStackTrace(jex, sbStackTrace, sbStackTrace.Capacity);
                UIntPtr exClass = GetObjectClass(jex);
                StringBuilder sbName = new StringBuilder(255);
                // The exception's class Name is read into a 255-capacity buffer and compared with
                // "jpos.JposException". Only an exact name match takes the first branch. Any other
                // class name, including a differently named subclass, falls to the OPOS_E_FAILURE
                // branch.
                GetPropertyString(exClass, "Name", sbName, sbName.Capacity);
                if (sbName.ToString().CompareTo("jpos.JposException") == 0)
                {
                    // ErrorCode and ErrorCodeExtended are read from the Java exception object
                    // itself, not its class. They are carried unchanged into the
                    // PointOfServiceException. For example, Java codes 111 and 0 become
                    // PointOfServiceException(111, 0).
                    int nErrorCode = GetPropertyInt(jex, "ErrorCode");
                    int nErrorExtended = GetPropertyInt(jex, "ErrorCodeExtended");
                    if (traceLogger.isActive())
                    {
                        traceLogger.Write(TraceLevel.Verbose, "close", " - POSException(" + nErrorCode + ", " + nErrorExtended + ") fired\nStack Trace:\n" + sbStackTrace.ToString());
                    }
                    PointOfServiceException pex = new PointOfServiceException(nErrorCode, nErrorExtended);
                    // The class reference obtained from GetObjectClass is released before
                    // throwing. After the throw, no later line in close can release it.
                    DeleteLocalReference(exClass);
                    // The device is marked closed and the exit event is set even though the Java
                    // close failed. A caller that catches this exception therefore finds the
                    // wrapper closed and its thread signalled.
                    this.deviceIsClosed = true;
                    exitThreadEvent.Set();
                    throw pex;
                }
                else
                {

                    // Unknown Exception
                    if (traceLogger.isActive())
                    {
                        traceLogger.Write(TraceLevel.Error, "close", " - Unknown Exception Occurred - Firing OPOS_E_FAILURE POSException\nStack Trace:\n" + sbStackTrace.ToString());
                    }
                    // A non-JposException is reported as OPOS_E_FAILURE with an extended code of
                    // 0. The original class and error details survive only in the Error-level
                    // trace written above.
                    PointOfServiceException pex = new PointOfServiceException((int)constants.OPOS_Results.OPOS_E_FAILURE, 0);
                    DeleteLocalReference(exClass);
                    this.deviceIsClosed = true;
                    exitThreadEvent.Set();
                    throw pex;
                }
            }
            // Setting the exit event is wrapped so that an exception from Set is only logged at
            // Error level. close still reaches the deviceIsClosed assignment and returns normally.
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "close", "() - Before exitThreadEvent.Set()");
                }
                exitThreadEvent.Set();
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "close", " - Exception Occurred - " + e.Message + "\n" + e.StackTrace);
                }
            }
            // A clean close sets deviceIsClosed here; a failed close sets it before throwing.
            if (jex.ToUInt64() == 0)
            {
                // Both failure branches throw before reaching this point, so on this path jex is
                // always zero and the flag is always set.
                this.deviceIsClosed = true;
            }
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "close", "() - Exit");
            }
        }
        /// <summary>
        /// Instance method for beginRemoval
        /// </summary>
        /// <param name="arg1">System.Int32</param>
        public virtual void beginRemoval(int arg1)
        {
            // A single int is placed in the .i member, matching the "(I)V" descriptor used for the
            // lookup below.
            jvalue[] jParms = new jvalue[1];

            jParms[0].i = arg1;

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "beginRemoval", "(" + jParms[0].i + ") - Entry ");
            }

            // Clearing first means that the ExceptionOccurred check after the call reports only an
            // exception raised by this call, not one left pending by an earlier JNI call.
            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "beginRemoval", "(I)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            // A non-zero reference is handed to handleException with the Java method name. There
            // is no string reference to release here because the only argument is an int.
            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                handleException("beginRemoval", jex);
            }

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "beginRemoval", "(" + jParms[0].i + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for printNormal
        /// </summary>
        /// <param name="POSPrinterStation">System.Int32</param>
        /// <param name="arg2">System.String</param>
        public virtual void printNormal(int arg1, String arg2)
        {
            // The int goes in slot 0 and the Java string in slot 1. This order must match the
            // "(ILjava/lang/String;)V" descriptor, because JNI reads jvalue slots by position.
            String value2 = arg2;

            jvalue[] jParms = new jvalue[2];

            jParms[0].i = arg1;
            // NewStringUTF creates a Java string local reference from the .NET string. The
            // reference must be released with DeleteLocalReference once the call has finished.
            jParms[1].l = NewStringUTF(value2);

            if (traceLogger.isActive())
            {
                // The trace prints jParms[1].l, which is the numeric handle of the Java string,
                // not the text being printed.
                traceLogger.Write(TraceLevel.Verbose, "printNormal", "(" + jParms[0].i + ", " + jParms[1].l + ") - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "printNormal", "(ILjava/lang/String;)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // The string reference is released before handleException runs. Together with the
                // release on the normal path, each NewStringUTF in this method is matched by a
                // DeleteLocalReference on whichever path is taken.
                DeleteLocalReference(jParms[1].l);
                handleException("printNormal", jex);
            }

            DeleteLocalReference(jParms[1].l);
            if (traceLogger.isActive())
            {
                // The exit trace still prints the handle value after DeleteLocalReference. It is
                // only a number at this point and is not used to reach the Java string.
                traceLogger.Write(TraceLevel.Verbose, "printNormal", "(" + jParms[0].i + ", " + jParms[1].l + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for beginInsertion
        /// </summary>
        /// <param name="timeout">System.Int32</param>
        public virtual void beginInsertion(int arg1)
        {
            // A single int goes in .i for the "(I)V" descriptor. The value is passed through as
            // given, with no range check on this side.
            jvalue[] jParms = new jvalue[1];

            jParms[0].i = arg1;

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "beginInsertion", "(" + jParms[0].i + ") - Entry ");
            }

            // Clearing here prevents a stale pending exception from an earlier JNI call being
            // blamed on beginInsertion.
            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "beginInsertion", "(I)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                handleException("beginInsertion", jex);
            }

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "beginInsertion", "(" + jParms[0].i + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for endInsertion
        /// </summary>
        public virtual void endInsertion()
        {
            // The array is zero-length because "()V" takes no parameters. An array is still passed
            // so that CallVoidMethod has the same call shape as the other methods.
            jvalue[] jParms = new jvalue[0];

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "endInsertion", "() - Entry ");
            }

            // Clearing before the call keeps the later ExceptionOccurred check limited to this
            // call's own failure.
            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "endInsertion", "()V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                handleException("endInsertion", jex);
            }

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "endInsertion", "() - Exit ");
            }
        }

        /// <summary>
        /// Instance method for resetStatistics
        /// </summary>
        /// <param name="statisticsBuffer">System.String</param>
        public virtual void resetStatistics(String arg1)
        {
            String value1 = arg1;

            jvalue[] jParms = new jvalue[1];

            // The single String argument becomes a Java string local reference in slot 0, matching
            // "(Ljava/lang/String;)V".
            jParms[0].l = NewStringUTF(value1);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "resetStatistics", "(" + jParms[0].l + ") - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "resetStatistics", "(Ljava/lang/String;)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // The slot 0 reference is released before handleException, and on the normal path
                // it is released just below. Each path releases it exactly once before leaving its
                // branch.
                DeleteLocalReference(jParms[0].l);
                handleException("resetStatistics", jex);
            }

            DeleteLocalReference(jParms[0].l);
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "resetStatistics", "(" + jParms[0].l + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for updateFirmware
        /// </summary>
        /// <param name="firmwareFileName">System.String</param>
        public virtual void updateFirmware(String arg1)
        {
            String value1 = arg1;

            jvalue[] jParms = new jvalue[1];

            // The file name string is converted to a Java string reference. The trace lines log
            // that reference handle, not the file name text.
            jParms[0].l = NewStringUTF(value1);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "updateFirmware", "(" + jParms[0].l + ") - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "updateFirmware", "(Ljava/lang/String;)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // The string reference is released before the exception is handed on, as in the
                // other string-taking methods.
                DeleteLocalReference(jParms[0].l);
                handleException("updateFirmware", jex);
            }

            DeleteLocalReference(jParms[0].l);
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "updateFirmware", "(" + jParms[0].l + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for endFixedOutput
        /// </summary>
        public virtual void endFixedOutput()
        {
            // The method takes no arguments, so the array is empty and the descriptor is "()V".
            jvalue[] jParms = new jvalue[0];

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "endFixedOutput", "() - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "endFixedOutput", "()V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // Any Java exception from endFixedOutput goes through the shared handleException
                // with its method name. The mapping logic is not repeated here as it is in close.
                handleException("endFixedOutput", jex);
            }

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "endFixedOutput", "() - Exit ");
            }
        }

        /// <summary>
        /// Instance method for setStoreFiscalID
        /// </summary>
        /// <param name="arg1">System.String</param>
        public virtual void setStoreFiscalID(String arg1)
        {
            // There is a single argument, but it is held in value2. Its Java string reference
            // occupies slot 0, as "(Ljava/lang/String;)V" requires.
            String value2 = arg1;

            jvalue[] jParms = new jvalue[1];

            jParms[0].l = NewStringUTF(value2);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "setStoreFiscalID", "(" + jParms[0].l + ") - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "setStoreFiscalID", "(Ljava/lang/String;)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // The slot 0 string reference is released before exception handling, matching the
                // release on the normal path below.
                DeleteLocalReference(jParms[0].l);
                handleException("setStoreFiscalID", jex);
            }

            DeleteLocalReference(jParms[0].l);
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "setStoreFiscalID", "(" + jParms[0].l + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for setHeaderLine
        /// </summary>
        /// <param name="lineNumber">System.Int32</param>
        /// <param name="text">System.String</param>
        /// <param name="doubleWide">System.Boolean</param>
        public virtual void setHeaderLine(int arg1, String arg2, bool arg3)
        {
            String value2 = arg2;
            bool value3 = arg3;

            jvalue[] jParms = new jvalue[3];

            jParms[0].i = arg1;
            jParms[1].l = NewStringUTF(value2);
            // The .NET bool becomes a JNI jboolean of 1 or 0 in the .z member. For example, true
            // yields z = 1, and the trace shows 1 in the third position.
            if (value3)
            {
                jParms[2].z = 1;
            }
            else
            {
                jParms[2].z = 0;
            }

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "setHeaderLine", "(" + jParms[0].i + ", " + jParms[1].l + ", " + jParms[2].z + ") - Entry ");
            }

            ClearException();

            // The descriptor "(ILjava/lang/String;Z)V" lines up with slot 0 as int, slot 1 as
            // string and slot 2 as boolean. Reordering the slots without changing the descriptor
            // would pass wrong values.
            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "setHeaderLine", "(ILjava/lang/String;Z)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // Only slot 1 holds a reference. Slots 0 and 2 are primitives and need no release.
                DeleteLocalReference(jParms[1].l);
                handleException("setHeaderLine", jex);
            }

            DeleteLocalReference(jParms[1].l);
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "setHeaderLine", "(" + jParms[0].i + ", " + jParms[1].l + ", " + jParms[2].z + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for printRecSubtotal
        /// </summary>
        /// <param name="amount">System.Int64</param>
        public virtual void printRecSubtotal(long arg1)
        {
            jvalue[] jParms = new jvalue[1];

            // The 64-bit amount goes in .j for the "(J)V" descriptor and is passed without scaling
            // or conversion. For example, 12345 arrives in Java as the long 12345.
            jParms[0].j = arg1;

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecSubtotal", "(" + jParms[0].j + ") - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "printRecSubtotal", "(J)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // The amount is a primitive, so no local reference needs releasing before
                // handleException.
                handleException("printRecSubtotal", jex);
            }

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecSubtotal", "(" + jParms[0].j + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for endTraining
        /// </summary>
        public virtual void endTraining()
        {
            // The array is empty to match the "()V" descriptor.
            jvalue[] jParms = new jvalue[0];

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "endTraining", "() - Entry ");
            }

            // Clearing first keeps the post-call exception check specific to endTraining.
            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "endTraining", "()V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                handleException("endTraining", jex);
            }

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "endTraining", "() - Exit ");
            }
        }

        /// <summary>
        /// Instance method for printFixedOutput
        /// </summary>
        /// <param name="documentType">System.Int32</param>
        /// <param name="lineNumber">System.Int32</param>
        /// <param name="data">System.String</param>
        public virtual void printFixedOutput(int arg1, int arg2, String arg3)
        {
            String value3 = arg3;

            jvalue[] jParms = new jvalue[3];

            // The first two slots are ints and the third is a Java string, matching
            // "(IILjava/lang/String;)V" position by position.
            jParms[0].i = arg1;
            jParms[1].i = arg2;
            jParms[2].l = NewStringUTF(value3);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printFixedOutput", "(" + jParms[0].i + ", " + jParms[1].i + ", " + jParms[2].l + ") - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "printFixedOutput", "(IILjava/lang/String;)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // Only slot 2 holds a local reference, so it is the only one released before
                // handleException.
                DeleteLocalReference(jParms[2].l);
                handleException("printFixedOutput", jex);
            }

            DeleteLocalReference(jParms[2].l);
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printFixedOutput", "(" + jParms[0].i + ", " + jParms[1].i + ", " + jParms[2].l + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for printRecItemAdjustment
        /// </summary>
        /// <param name="adjustmentType">System.Int32</param>
        /// <param name="description">System.String</param>
        /// <param name="amount">System.Int64</param>
        /// <param name="vatAdjustment">System.Int32</param>
        public virtual void printRecItemAdjustment(int arg1, String arg2, long arg3, int arg4)
        {
            String value2 = arg2;

            jvalue[] jParms = new jvalue[4];

            // The slots follow "(ILjava/lang/String;JI)V": int, string, long, int. The long amount
            // uses .j, while both ints use .i.
            jParms[0].i = arg1;
            jParms[1].l = NewStringUTF(value2);
            jParms[2].j = arg3;
            jParms[3].i = arg4;

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecItemAdjustment", "(" + jParms[0].i + ", " + jParms[1].l + ", " + jParms[2].j + ", " + jParms[3].i + ") - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "printRecItemAdjustment", "(ILjava/lang/String;JI)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // Slot 1 is the only reference among the four arguments, so it is the only one
                // released on the exception path.
                DeleteLocalReference(jParms[1].l);
                handleException("printRecItemAdjustment", jex);
            }

            DeleteLocalReference(jParms[1].l);
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecItemAdjustment", "(" + jParms[0].i + ", " + jParms[1].l + ", " + jParms[2].j + ", " + jParms[3].i + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for verifyItem
        /// </summary>
        /// <param name="itemName">System.String</param>
        /// <param name="verificationType">System.Int32</param>
        public virtual void verifyItem(String arg1, int arg2)
        {
            String value1 = arg1;

            jvalue[] jParms = new jvalue[2];

            // The string comes first and the int second here, the reverse of printNormal. The
            // descriptor "(Ljava/lang/String;I)V" follows that order.
            jParms[0].l = NewStringUTF(value1);
            jParms[1].i = arg2;

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "verifyItem", "(" + jParms[0].l + ", " + jParms[1].i + ") - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "verifyItem", "(Ljava/lang/String;I)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // The slot 0 string reference is released before handleException, mirroring the
                // normal-path release below.
                DeleteLocalReference(jParms[0].l);
                handleException("verifyItem", jex);
            }

            DeleteLocalReference(jParms[0].l);
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "verifyItem", "(" + jParms[0].l + ", " + jParms[1].i + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for printRecItemFuel
        /// </summary>
        /// <param name="arg1">System.String</param>
        /// <param name="arg2">System.Int64</param>
        /// <param name="arg3">System.Int32</param>
        /// <param name="arg4">System.Int32</param>
        /// <param name="arg5">System.Int64</param>
        /// <param name="arg6">System.String</param>
        /// <param name="arg7">System.Int64</param>
        /// <param name="arg8">System.String</param>
        public virtual void printRecItemFuel(String arg1, long arg2, int arg3, int arg4, long arg5, String arg6, long arg7, String arg8)
        {
            String value1 = arg1;
            String value6 = arg6;
            String value8 = arg8;

            jvalue[] jParms = new jvalue[8];

            // Eight slots follow "(Ljava/lang/String;JIIJLjava/lang/String;JLjava/lang/String;)V".
            // Strings go in slots 0, 5 and 7, longs in 1, 4 and 6, and ints in 2 and 3.
            jParms[0].l = NewStringUTF(value1);
            jParms[1].j = arg2;
            jParms[2].i = arg3;
            jParms[3].i = arg4;
            jParms[4].j = arg5;
            jParms[5].l = NewStringUTF(value6);
            jParms[6].j = arg7;
            jParms[7].l = NewStringUTF(value8);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecItemFuel", "(" + jParms[0].l + ", " + jParms[1].j + ", " + jParms[2].i + ", " + jParms[3].i + ", " + jParms[4].j + ", " + jParms[5].l + ", " + jParms[6].j + ", " + jParms[7].l + ") - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "printRecItemFuel", "(Ljava/lang/String;JIIJLjava/lang/String;JLjava/lang/String;)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // All three string references created above are released before handleException.
                // The normal path releases the same three.
                DeleteLocalReference(jParms[0].l);
                DeleteLocalReference(jParms[5].l);
                DeleteLocalReference(jParms[7].l);
                handleException("printRecItemFuel", jex);
            }

            DeleteLocalReference(jParms[0].l);
            DeleteLocalReference(jParms[5].l);
            DeleteLocalReference(jParms[7].l);
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecItemFuel", "(" + jParms[0].l + ", " + jParms[1].j + ", " + jParms[2].i + ", " + jParms[3].i + ", " + jParms[4].j + ", " + jParms[5].l + ", " + jParms[6].j + ", " + jParms[7].l + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for endNonFiscal
        /// </summary>
        public virtual void endNonFiscal()
        {
            // The array is empty to match the "()V" descriptor.
            jvalue[] jParms = new jvalue[0];

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "endNonFiscal", "() - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "endNonFiscal", "()V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // endNonFiscal has no reference arguments, so the exception goes straight to
                // handleException.
                handleException("endNonFiscal", jex);
            }

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "endNonFiscal", "() - Exit ");
            }
        }

        /// <summary>
        /// Instance method for setTrailerLine
        /// </summary>
        /// <param name="lineNumber">System.Int32</param>
        /// <param name="text">System.String</param>
        /// <param name="doubleWide">System.Boolean</param>
        public virtual void setTrailerLine(int arg1, String arg2, bool arg3)
        {
            String value2 = arg2;
            bool value3 = arg3;

            jvalue[] jParms = new jvalue[3];

            jParms[0].i = arg1;
            jParms[1].l = NewStringUTF(value2);
            // The bool is converted to 1 or 0 for the Z parameter, the same way as in
            // setHeaderLine. For example, false gives z = 0.
            if (value3)
            {
                jParms[2].z = 1;
            }
            else
            {
                jParms[2].z = 0;
            }

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "setTrailerLine", "(" + jParms[0].i + ", " + jParms[1].l + ", " + jParms[2].z + ") - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "setTrailerLine", "(ILjava/lang/String;Z)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // Slot 1, the text string, is the only local reference, and it is released before
                // exception handling.
                DeleteLocalReference(jParms[1].l);
                handleException("setTrailerLine", jex);
            }

            DeleteLocalReference(jParms[1].l);
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "setTrailerLine", "(" + jParms[0].i + ", " + jParms[1].l + ", " + jParms[2].z + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for setCurrency
        /// </summary>
        /// <param name="newCurrency">System.Int32</param>
        public virtual void setCurrency(int arg1)
        {
            jvalue[] jParms = new jvalue[1];

            // The currency value is passed as a plain int in .i for "(I)V", with no validation on
            // this side.
            jParms[0].i = arg1;

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "setCurrency", "(" + jParms[0].i + ") - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "setCurrency", "(I)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                handleException("setCurrency", jex);
            }

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "setCurrency", "(" + jParms[0].i + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for beginFiscalReceipt
        /// </summary>
        /// <param name="arg1">System.Boolean</param>
        public virtual void beginFiscalReceipt(bool arg1)
        {
            bool value1 = arg1;

            jvalue[] jParms = new jvalue[1];

            // The single bool argument becomes a jboolean in .z: 1 for true and 0 for false,
            // matching the "(Z)V" descriptor.
            if (value1)
            {
                jParms[0].z = 1;
            }
            else
            {
                jParms[0].z = 0;
            }

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "beginFiscalReceipt", "(" + jParms[0].z + ") - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "beginFiscalReceipt", "(Z)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // No local references were created, so the exception can go straight to
                // handleException.
                handleException("beginFiscalReceipt", jex);
            }

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "beginFiscalReceipt", "(" + jParms[0].z + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for printRecSubtotalAdjustment
        /// </summary>
        /// <param name="adjustmentType">System.Int32</param>
        /// <param name="description">System.String</param>
        /// <param name="amount">System.Int64</param>
        public virtual void printRecSubtotalAdjustment(int arg1, String arg2, long arg3)
        {
            String value2 = arg2;

            jvalue[] jParms = new jvalue[3];

            jParms[0].i = arg1;
            // The slots follow "(ILjava/lang/String;J)V": the adjustment type as int, the
            // description string, then the amount as a 64-bit long.
            jParms[1].l = NewStringUTF(value2);
            jParms[2].j = arg3;

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecSubtotalAdjustment", "(" + jParms[0].i + ", " + jParms[1].l + ", " + jParms[2].j + ") - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "printRecSubtotalAdjustment", "(ILjava/lang/String;J)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // Slot 1 is the only reference and is released before handleException, matching
                // the release on the normal path.
                DeleteLocalReference(jParms[1].l);
                handleException("printRecSubtotalAdjustment", jex);
            }

            DeleteLocalReference(jParms[1].l);
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecSubtotalAdjustment", "(" + jParms[0].i + ", " + jParms[1].l + ", " + jParms[2].j + ") - Exit ");
            }
        }

        /// <summary>
        /// Instance method for printRecMessage
        /// </summary>
        /// <param name="arg1">System.String</param>
        public virtual void printRecMessage(String arg1)
        {
            String value1 = arg1;

            jvalue[] jParms = new jvalue[1];

            // The message becomes a Java string local reference in slot 0 for
            // "(Ljava/lang/String;)V". The trace lines log the handle, not the message text.
            jParms[0].l = NewStringUTF(value1);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecMessage", "(" + jParms[0].l + ") - Entry ");
            }

            ClearException();

            UIntPtr cid = GetMethodID(this.JNIObjectInstance, "printRecMessage", "(Ljava/lang/String;)V");
            CallVoidMethod(this.JNIObjectInstance, cid, jParms);


            UIntPtr jex = ExceptionOccurred();
            if (jex.ToUInt64() != 0)
            {
                // The slot 0 reference is released before exception handling, so this method
                // releases it once on either path before leaving that branch.
                DeleteLocalReference(jParms[0].l);
                handleException("printRecMessage", jex);
            }

            DeleteLocalReference(jParms[0].l);
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecMessage", "(" + jParms[0].l + ") - Exit ");
            }
        }
    }
}

using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using ibm.pos.serviceobjects.JNI;


namespace ibm.pos.serviceobjects
{
    public partial class FiscalPrinterBase : MarshalByRefObject
    {
        /// <summary>
        /// Printer operation to complete the receipt and cut the paper if supported by the printer
        /// and operation mode.
        /// </summary>
        /// <param name="arg1">
        /// if true, a check that this method was called before its intended
        /// finishing point is skipped.
        /// if false, the check is performed.
        /// </param>
        public virtual void endFiscalReceipt(System.Boolean arg1)
        {
            // The array length and slot types must match the JNI signature passed to GetMethodID
            // below. A mismatch is not caught here and hands the driver wrong arguments.
            JNI.jvalue[] jValues = new JNI.jvalue[1];
            // A JNI boolean is an unsigned byte, so the flag is stored as 1 or 0 rather than as a
            // .NET bool.
            if (arg1)
            {
                jValues[0].z = 1;
            }
            else
            {
                jValues[0].z = 0;
            }

            if (traceLogger.isActive())
            {
                // The entry trace prints the byte value, so a true argument appears as "(1)" and a
                // false one as "(0)".
                traceLogger.Write(TraceLevel.Verbose, "endFiscalReceipt", "(" + (jValues[0].z).ToString() + ") - Entry ");
            }

            // A pending exception is cleared before the call so that ExceptionOccurred afterwards
            // reports only a failure raised by this call.
            ClearException();

            // "(Z)V" is the Java descriptor for a method that takes one boolean and returns void.
            // The name and descriptor must match the driver's method exactly, or no method ID is
            // found.
            UIntPtr jMID = GetMethodID(JNIObjectInstance, "endFiscalReceipt", "(Z)V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            // A zero handle means the Java call completed without throwing.
            if (jException.ToUInt64() != 0)
                    this.handleException("endFiscalReceipt", jException);


            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "endFiscalReceipt", "(" + (jValues[0].z).ToString() + ") - Exit ");
            }
        }

        /// <summary>
        /// Print a void of a purchase item.
        /// </summary>
        /// <param name="arg1">Description of the item's department.</param>
        public virtual void printRecVoid(System.String arg1)
        {
            // One slot holds the single object reference for the Java String parameter.
            JNI.jvalue[] jValues = new JNI.jvalue[1];
            // NewStringUTF creates a JNI local reference, which is deleted after the call on both
            // the failure path and the normal path.
            jValues[0].l = NewStringUTF((System.String)arg1);

            if (traceLogger.isActive())
            {
                // ToString on the reference prints the handle value, not the text, so the trace
                // shows which reference was passed rather than the department description.
                traceLogger.Write(TraceLevel.Verbose, "printRecVoid", "(" + (jValues[0].l).ToString() + ") - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "printRecVoid", "(Ljava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
            {
                // The string's local reference is deleted before the exception is reported, so it
                // is released even if handleException does not return normally.
                DeleteLocalReference(jValues[0].l);
                    this.handleException("printRecVoid", jException);
            }
            // Deleting the local reference keeps repeated calls from filling the JNI local
            // reference table.
            DeleteLocalReference(jValues[0].l);

            if (traceLogger.isActive())
            {
                // The handle has already been deleted at this point. It is only formatted as a
                // number and is never dereferenced.
                traceLogger.Write(TraceLevel.Verbose, "printRecVoid", "(" + (jValues[0].l).ToString() + ") - Exit ");
            }
        }

        /// <summary>
        /// Clear all DirectIO output buffers and start trapping output for clearOutput() results.
        /// </summary>
        public virtual void clearOutput()
        {
            // A zero-length argument array matches the "()V" descriptor of a method with no
            // parameters.
            JNI.jvalue[] jValues = new JNI.jvalue[0];

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "clearOutput", "() - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "clearOutput", "()V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
                    this.handleException("clearOutput", jException);


            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "clearOutput", "() - Exit ");
            }
        }

        /// <summary>
        /// Sets the system date in the printer.
        /// </summary>
        /// <param name="arg1">The date in ddMMMyyyy format.</param>
        public virtual void setDate(System.String arg1)
        {
            JNI.jvalue[] jValues = new JNI.jvalue[1];
            // The date text is passed as given. Any check of the ddMMMyyyy format is left to the
            // Java driver.
            jValues[0].l = NewStringUTF((System.String)arg1);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "setDate", "(" + (jValues[0].l).ToString() + ") - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "setDate", "(Ljava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[0].l);
                    this.handleException("setDate", jException);
            }
            DeleteLocalReference(jValues[0].l);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "setDate", "(" + (jValues[0].l).ToString() + ") - Exit ");
            }
        }

        /// <summary>
        /// Printer operation used to print a duplicate copy of the last receipt produced.
        /// </summary>
        public virtual void printDuplicateReceipt()
        {
            JNI.jvalue[] jValues = new JNI.jvalue[0];

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printDuplicateReceipt", "() - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "printDuplicateReceipt", "()V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
                    this.handleException("printDuplicateReceipt", jException);


            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printDuplicateReceipt", "() - Exit ");
            }
        }

        /// <summary>
        /// Prints item refund with calculation based on amount, tax rate and unit price.
        /// </summary>
        /// <param name="arg1">Description of item's department.</param>
        /// <param name="arg2">Price of the item.</param>
        /// <param name="arg3">Taxrate that corresponds to the tax category assigned to this PU.</param>
        /// <param name="arg4">The type of tax to apply.</param>
        /// <param name="arg5">Quantity * arg2.</param>
        /// <param name="arg6">Description of the item's refund.</param>
        public virtual void printRecItemRefund(System.String arg1, System.Int64 arg2, System.Int32 arg3, System.Int32 arg4, System.Int64 arg5, System.String arg6)
        {
            // Slot order follows the descriptor "(Ljava/lang/String;JIIJLjava/lang/String;)V": the
            // strings go in slots 0 and 5, the Int64 amounts in slots 1 and 4 as J (long), and the
            // Int32 values in slots 2 and 3 as I (int).
            JNI.jvalue[] jValues = new JNI.jvalue[6];
            jValues[0].l = NewStringUTF((System.String)arg1);
            // Int64 maps to a Java long without loss, so amounts pass through unscaled. An amount
            // of 12345 reaches the driver as 12345.
            jValues[1].j = arg2;
            jValues[2].i = arg3;
            jValues[3].i = arg4;
            jValues[4].j = arg5;
            jValues[5].l = NewStringUTF((System.String)arg6);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecItemRefund", "(" + (jValues[0].l).ToString() + ", " + (jValues[1].j).ToString() + ", " + (jValues[2].i).ToString() + ", " + (jValues[3].i).ToString() + ", " + (jValues[4].j).ToString() + ", " + (jValues[5].l).ToString() + ") - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "printRecItemRefund", "(Ljava/lang/String;JIIJLjava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
            {
                // Only slots 0 and 5 hold local references. The numeric slots need no release.
                DeleteLocalReference(jValues[0].l);
                DeleteLocalReference(jValues[5].l);
                    this.handleException("printRecItemRefund", jException);
            }
            DeleteLocalReference(jValues[0].l);
            DeleteLocalReference(jValues[5].l);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecItemRefund", "(" + (jValues[0].l).ToString() + ", " + (jValues[1].j).ToString() + ", " + (jValues[2].i).ToString() + ", " + (jValues[3].i).ToString() + ", " + (jValues[4].j).ToString() + ", " + (jValues[5].l).ToString() + ") - Exit ");
            }
        }

        /// <summary>
        /// Send Asynchronous POS ID data to the printer.
        /// </summary>
        /// <param name="arg1">POS ID response.</param>
        /// <param name="arg2">Consecutive number response.</param>
        public virtual void setPOSID(System.String arg1, System.String arg2)
        {
            JNI.jvalue[] jValues = new JNI.jvalue[2];
            // Each string gets its own local reference, and both are deleted after the call.
            jValues[0].l = NewStringUTF((System.String)arg1);
            jValues[1].l = NewStringUTF((System.String)arg2);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "setPOSID", "(" + (jValues[0].l).ToString() + ", " + (jValues[1].l).ToString() + ") - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "setPOSID", "(Ljava/lang/String;Ljava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[0].l);
                DeleteLocalReference(jValues[1].l);
                    this.handleException("setPOSID", jException);
            }
            DeleteLocalReference(jValues[0].l);
            DeleteLocalReference(jValues[1].l);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "setPOSID", "(" + (jValues[0].l).ToString() + ", " + (jValues[1].l).ToString() + ") - Exit ");
            }
        }

        /// <summary>
        /// Printer operation used to print a Z Report and reset the daily counters.
        /// </summary>
        public virtual void printZReport()
        {
            JNI.jvalue[] jValues = new JNI.jvalue[0];

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printZReport", "() - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "printZReport", "()V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
                    this.handleException("printZReport", jException);


            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printZReport", "() - Exit ");
            }
        }

        /// <summary>
        /// Prints leading proofs for item lists to be voided or refunded voided at later time.
        /// </summary>
        /// <param name="arg1">
        ///     A constant that identifies the type of leading proof. 
        ///     Valid values are FPTR_FL_REFUNDVOID and FPTR_FL_VOID
        /// </param>
        public virtual void beginItemList(System.Int32 arg1)
        {
            JNI.jvalue[] jValues = new JNI.jvalue[1];
            // The leading-proof constant is passed through unchecked, so the driver decides
            // whether the value is valid.
            jValues[0].i = arg1;

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "beginItemList", "(" + (jValues[0].i).ToString() + ") - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "beginItemList", "(I)V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
                    this.handleException("beginItemList", jException);


            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "beginItemList", "(" + (jValues[0].i).ToString() + ") - Exit ");
            }
        }

        /// <summary>
        /// Printer operation used to print a Power Failure Report or to query the printer 
        /// for the time and date of the power failure.
        /// </summary>
        public virtual void printPowerLossReport()
        {
            JNI.jvalue[] jValues = new JNI.jvalue[0];

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printPowerLossReport", "() - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "printPowerLossReport", "()V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
                    this.handleException("printPowerLossReport", jException);


            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printPowerLossReport", "() - Exit ");
            }
        }

        /// <summary>
        /// Printer operation used to reset the printer with no data lost.
        /// </summary>
        public virtual void resetPrinter()
        {
            JNI.jvalue[] jValues = new JNI.jvalue[0];

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "resetPrinter", "() - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "resetPrinter", "()V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
                    this.handleException("resetPrinter", jException);


            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "resetPrinter", "() - Exit ");
            }
        }

        /// <summary>
        /// Updates statistical fields.
        /// </summary>
        /// <param name="arg1">
        ///     The 20 character update buffer, where each character
        ///     will tell the printer how to update the statustical field fit corresponds to.
        /// </param>
        public virtual void updateStatistics(System.String arg1)
        {
            JNI.jvalue[] jValues = new JNI.jvalue[1];
            // The update buffer is passed as a single string. Its length and content are not
            // checked here.
            jValues[0].l = NewStringUTF((System.String)arg1);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "updateStatistics", "(" + (jValues[0].l).ToString() + ") - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "updateStatistics", "(Ljava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[0].l);
                    this.handleException("updateStatistics", jException);
            }
            DeleteLocalReference(jValues[0].l);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "updateStatistics", "(" + (jValues[0].l).ToString() + ") - Exit ");
            }
        }

        /// <summary>
        /// Voids an item that has just been sold in the middle of the receipt.
        /// </summary>
        /// <param name="arg1">Description of the item's department.</param>
        /// <param name="arg2">Price of the item.</param>
        /// <param name="arg3">Tax rate that corresponds to the tax category assigned to this PU.</param>
        /// <param name="arg4">Type of tax applied to the item.</param>
        /// <param name="arg5">Unit price * quantity.</param>
        /// <param name="arg6">Report Type.</param>
        public virtual void printRecVoidItem(System.String arg1, System.Int64 arg2, System.Int32 arg3, System.Int32 arg4, System.Int64 arg5, System.Int32 arg6)
        {
            JNI.jvalue[] jValues = new JNI.jvalue[6];
            jValues[0].l = NewStringUTF((System.String)arg1);
            jValues[1].j = arg2;
            jValues[2].i = arg3;
            jValues[3].i = arg4;
            jValues[4].j = arg5;
            jValues[5].i = arg6;

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecVoidItem", "(" + (jValues[0].l).ToString() + ", " + (jValues[1].j).ToString() + ", " + (jValues[2].i).ToString() + ", " + (jValues[3].i).ToString() + ", " + (jValues[4].j).ToString() + ", " + (jValues[5].i).ToString() + ") - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "printRecVoidItem", "(Ljava/lang/String;JIIJI)V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
            {
                // Slot 5 here is a primitive int, so only the department string's reference is
                // released.
                DeleteLocalReference(jValues[0].l);
                    this.handleException("printRecVoidItem", jException);
            }
            DeleteLocalReference(jValues[0].l);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecVoidItem", "(" + (jValues[0].l).ToString() + ", " + (jValues[1].j).ToString() + ", " + (jValues[2].i).ToString() + ", " + (jValues[3].i).ToString() + ", " + (jValues[4].j).ToString() + ", " + (jValues[5].i).ToString() + ") - Exit ");
            }
        }

        /// <summary>
        /// Terminatess a logical tax report or the drawer cash audit report.
        /// </summary>
        public virtual void endRemoval()
        {
            JNI.jvalue[] jValues = new JNI.jvalue[0];

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "endRemoval", "() - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "endRemoval", "()V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
                    this.handleException("endRemoval", jException);


            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "endRemoval", "() - Exit ");
            }
        }

        /// <summary>
        /// Prints a refund void at the middle of the receipt.
        /// </summary>
        /// <param name="arg1">Description of the item's department.</param>
        /// <param name="arg2">Price of the item.</param>
        /// <param name="arg3">Tax rate that corresponds to the tax category assigned to this PU.</param>
        /// <param name="arg4">Type of tax applied to the item.</param>
        /// <param name="arg5">Unit price * quantity.</param>
        /// <param name="arg6">Description of the item's refund void.</param>
        public virtual void printRecItemRefundVoid(System.String arg1, System.Int64 arg2, System.Int32 arg3, System.Int32 arg4, System.Int64 arg5, System.String arg6)
        {
            // The layout is the same as printRecItemRefund: strings in slots 0 and 5, longs in
            // slots 1 and 4, ints in slots 2 and 3.
            JNI.jvalue[] jValues = new JNI.jvalue[6];
            jValues[0].l = NewStringUTF((System.String)arg1);
            jValues[1].j = arg2;
            jValues[2].i = arg3;
            jValues[3].i = arg4;
            jValues[4].j = arg5;
            jValues[5].l = NewStringUTF((System.String)arg6);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecItemRefundVoid", "(" + (jValues[0].l).ToString() + ", " + (jValues[1].j).ToString() + ", " + (jValues[2].i).ToString() + ", " + (jValues[3].i).ToString() + ", " + (jValues[4].j).ToString() + ", " + (jValues[5].l).ToString() + ") - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "printRecItemRefundVoid", "(Ljava/lang/String;JIIJLjava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[0].l);
                DeleteLocalReference(jValues[5].l);
                    this.handleException("printRecItemRefundVoid", jException);
            }
            DeleteLocalReference(jValues[0].l);
            DeleteLocalReference(jValues[5].l);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecItemRefundVoid", "(" + (jValues[0].l).ToString() + ", " + (jValues[1].j).ToString() + ", " + (jValues[2].i).ToString() + ", " + (jValues[3].i).ToString() + ", " + (jValues[4].j).ToString() + ", " + (jValues[5].l).ToString() + ") - Exit ");
            }
        }

        /// <summary>
        /// Clears the state of a printer error.
        /// </summary>
        public virtual void clearError()
        {
            JNI.jvalue[] jValues = new JNI.jvalue[0];

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "clearError", "() - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "clearError", "()V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
                    this.handleException("clearError", jException);


            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "clearError", "() - Exit ");
            }
        }

        /// <summary>
        /// Prints a report of the running tax totals since the last daily reset.
        /// </summary>
        /// <param name="arg1">Start date of the report.</param>
        /// <param name="arg2">End date of the report, or no value for Today's date.</param>
        public virtual void printPeriodicTotalsReport(System.String arg1, System.String arg2)
        {
            JNI.jvalue[] jValues = new JNI.jvalue[2];
            // Both date strings are converted as given, so no default is applied here for an
            // omitted end date.
            jValues[0].l = NewStringUTF((System.String)arg1);
            jValues[1].l = NewStringUTF((System.String)arg2);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printPeriodicTotalsReport", "(" + (jValues[0].l).ToString() + ", " + (jValues[1].l).ToString() + ") - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "printPeriodicTotalsReport", "(Ljava/lang/String;Ljava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
            {
                DeleteLocalReference(jValues[0].l);
                DeleteLocalReference(jValues[1].l);
                    this.handleException("printPeriodicTotalsReport", jException);
            }
            DeleteLocalReference(jValues[0].l);
            DeleteLocalReference(jValues[1].l);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printPeriodicTotalsReport", "(" + (jValues[0].l).ToString() + ", " + (jValues[1].l).ToString() + ") - Exit ");
            }
        }

        /// <summary>
        /// Method for direct communications with printer.
        /// </summary>
        /// <param name="arg1">
        ///     One or two, depending on whether the method is both 
        ///     setting a value and performing an action or it is only getting a value.
        /// </param>
        /// <param name="arg2">Printer dependent. Used to specify data for print requests and property settings.</param>
        /// <param name="arg3">
        ///     The object being converted via DirectIO. 
        ///     For DirectXMLIO calls, this will be a string representing XML data being transferred, 
        ///     but it will remain as an Object to the end user.
        /// </param>
        public virtual void directIO(System.Int32 arg1, ref System.Int32[] arg2, ref System.Object arg3)
        {
            // In this method the pending exception is cleared before any array or string is
            // created, instead of just before the call.
            ClearException();
            JNI.jvalue[] jValues = new JNI.jvalue[3];
            jValues[0].i = arg1;
            // arg2 must not be null, because its Length is read here. A zero-length array yields
            // an empty Java int array.
            jValues[1].l = NewIntArray(arg2.Length);
            // The managed ints are copied into the new Java array, so the driver works on a copy
            // and changes reach arg2 only through the copy-back below.
            SetIntArrayRegion(jValues[1].l, 0, arg2.Length, arg2);
            if (arg3 == null)
            {
                // A null arg3 is passed to Java as a null object reference rather than as an empty
                // string.
                jValues[2].l = UIntPtr.Zero;
            }
            else
            {
                // A non-null arg3 must be a string. Any other type makes this cast throw
                // InvalidCastException before the driver is called.
                jValues[2].l = NewStringUTF((string)arg3);
            }

            if (traceLogger.isActive())
            {
                // The entry trace prints the command and the two reference handles, not the array
                // contents or the string text.
                traceLogger.Write(TraceLevel.Verbose, "directIO", "(" + jValues[0].i + ", " + jValues[1].l + ", " + jValues[2].l + ") - Entry ");
            }

            // "(I[ILjava/lang/Object;)V" takes an int, an int array and an Object. A Java String
            // is passed in the Object slot.
            UIntPtr jMID = GetMethodID(JNIObjectInstance, "directIO", "(I[ILjava/lang/Object;)V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
            {
                // Both references are released before the exception is reported.
                // DeleteLocalReference is also given the zero handle when arg3 was null.
                DeleteLocalReference(jValues[1].l);
                DeleteLocalReference(jValues[2].l);
                this.handleException("directIO", jException);
            }
            // mustRelease receives JNI's isCopy flag. When it comes back as 1, the elements
            // are a copy that must be released.
            int mustRelease = 1;
            IntPtr arrayPtr = GetIntArrayElements(jValues[1].l, ref mustRelease);
            // The length comes from arg2, so exactly as many ints are copied back as were
            // sent.
            Marshal.Copy(arrayPtr, arg2, 0, arg2.Length);
            if (1 == mustRelease)
            {
                // Release mode 0 writes the buffer back to the Java array and frees it.
                ReleaseIntArrayElements(jValues[1].l, arrayPtr, 0);
            }
            // The int array's local reference is released here, after its contents have been
            // copied into arg2.
            DeleteLocalReference(jValues[1].l);

            // The out value is decided by the reference that was passed in. The driver cannot make
            // a null arg3 come back non-null; arg2 is read back above in both cases.
            if (jValues[2].l == UIntPtr.Zero)
            {
                arg3 = null;
            }
            else
            {
                // The default empty string is replaced only by the converted result below.
                string convertedString = "";
                //mustRelease should be unchanged if this succeeds
                IntPtr hUTF = GetStringUTFChars(jValues[2].l, ref mustRelease);
                // The returned bytes are read as a null-terminated string in the ANSI code page.
                convertedString = Marshal.PtrToStringAnsi(hUTF);
                if (1 == mustRelease)
                {
                    // The UTF characters are released before arg3 is overwritten, while
                    // jValues[2].l is still a valid reference.
                    ReleaseStringUTFChars(jValues[2].l, hUTF);
                }
                arg3 = convertedString;
            }
            // This one call releases the string reference for both branches.
            DeleteLocalReference(jValues[2].l);

            if (traceLogger.isActive())
            {
                // The exit trace reads arg2[0], so arg2 must have at least one element when
                // tracing is active or an IndexOutOfRangeException is thrown.
                traceLogger.Write(TraceLevel.Verbose, "directIO", "(" + arg1 + ", " + arg2[0] + ", " + (string)arg3 + ") - Exit");
            }
        }

        /// <summary>
        /// Printer operation to terminate a printing list
        /// </summary>
        public virtual void endItemList()
        {
            JNI.jvalue[] jValues = new JNI.jvalue[0];

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "endItemList", "() - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "endItemList", "()V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
                    this.handleException("endItemList", jException);


            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "endItemList", "() - Exit ");
            }
        }

        /// <summary>
        /// Prints one of the non-fiscal reports.
        /// </summary>
        /// <param name="arg1">Print mode. X or Z mode report.</param>
        /// <param name="arg2">Start number.</param>
        /// <param name="arg3">End number.</param>
        public virtual void printReport(System.Int32 arg1, System.String arg2, System.String arg3)
        {
            // Slot 0 is the int report type. Only slots 1 and 2 are string references that must be
            // deleted.
            JNI.jvalue[] jValues = new JNI.jvalue[3];
            jValues[0].i = arg1;
            jValues[1].l = NewStringUTF((System.String)arg2);
            jValues[2].l = NewStringUTF((System.String)arg3);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printReport", "(" + (jValues[0].i).ToString() + ", " + (jValues[1].l).ToString() + ", " + (jValues[2].l).ToString() + ") - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "printReport", "(ILjava/lang/String;Ljava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
            {
                // Slot 0 is a primitive and needs no release, so deletion starts at slot 1.
                DeleteLocalReference(jValues[1].l);
                DeleteLocalReference(jValues[2].l);
                    this.handleException("printReport", jException);
            }
            DeleteLocalReference(jValues[1].l);
            DeleteLocalReference(jValues[2].l);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printReport", "(" + (jValues[0].i).ToString() + ", " + (jValues[1].l).ToString() + ", " + (jValues[2].l).ToString() + ") - Exit ");
            }
        }

        /// <summary>
        /// Voids an item that has just been sold in the middle of the receipt.
        /// </summary>
        /// <param name="arg1">Description of the item's department.</param>
        /// <param name="arg2">Price of the item.</param>
        /// <param name="arg3">Tax rate that corresponds to the tax category assigned to this PU.</param>
        /// <param name="arg4">Type of tax applied to the item.</param>
        /// <param name="arg5">Unit price * quantity.</param>
        /// <param name="arg6">Void description line.</param>
        public virtual void printRecItemVoid(System.String arg1, System.Int64 arg2, System.Int32 arg3, System.Int32 arg4, System.Int64 arg5, System.String arg6)
        {
            // This method uses the same six-slot layout as printRecItemRefund, with a String in
            // the last position.
            JNI.jvalue[] jValues = new JNI.jvalue[6];
            jValues[0].l = NewStringUTF((System.String)arg1);
            jValues[1].j = arg2;
            jValues[2].i = arg3;
            jValues[3].i = arg4;
            jValues[4].j = arg5;
            jValues[5].l = NewStringUTF((System.String)arg6);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecItemVoid", "(" + (jValues[0].l).ToString() + ", " + (jValues[1].j).ToString() + ", " + (jValues[2].i).ToString() + ", " + (jValues[3].i).ToString() + ", " + (jValues[4].j).ToString() + ", " + (jValues[5].l).ToString() + ") - Entry ");
            }

            ClearException();

            UIntPtr jMID = GetMethodID(JNIObjectInstance, "printRecItemVoid", "(Ljava/lang/String;JIIJLjava/lang/String;)V");
            CallVoidMethod(JNIObjectInstance, jMID, jValues);
            UIntPtr jException = ExceptionOccurred();
            if (jException.ToUInt64() != 0)
            {
                // Both string references are freed before the driver's exception is reported.
                DeleteLocalReference(jValues[0].l);
                DeleteLocalReference(jValues[5].l);
                    this.handleException("printRecItemVoid", jException);
            }
            DeleteLocalReference(jValues[0].l);
            DeleteLocalReference(jValues[5].l);

            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "printRecItemVoid", "(" + (jValues[0].l).ToString() + ", " + (jValues[1].j).ToString() + ", " + (jValues[2].i).ToString() + ", " + (jValues[3].i).ToString() + ", " + (jValues[4].j).ToString() + ", " + (jValues[5].l).ToString() + ") - Exit ");
            }
        }
    }
}

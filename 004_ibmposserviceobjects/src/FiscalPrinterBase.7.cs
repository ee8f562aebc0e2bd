using System;

namespace ibm.pos.serviceobjects
{
	public partial class FiscalPrinterBase : System.MarshalByRefObject
	{
		/// <summary>
		/// Every getter in this class follows one order: read through the bridge, check for a
		/// pending Java exception, report it under the property name, then trace and return. The
		/// value is read before the exception check, so the check must stay directly after the
		/// read, with no other bridge call in between.
		/// </summary>
		public virtual int ErrorState
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"ErrorState");
				// A nonzero handle means the Java side threw during the read, so aVal may not hold
				// a real property value.
				UIntPtr exception = ExceptionOccurred();
				// The exception is handled before tracing so the log never records a value as if
				// the read had succeeded without the error being reported first.
				if(exception.ToUInt32()!=0)
					handleException("ErrorState", exception);
				// The isActive guard skips building the concatenated message when tracing is off.
				// Every property read passes through this pattern, so the guard keeps reads cheap.
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ErrorState","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual int State
		{
			get
			{
				// Reads go through the bridge each time, so State always reflects the Java object
				// at the moment of the call.
				int aVal =  GetPropertyInt(JNIObjectInstance,"State");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("State", exception);
				// Tracing happens only after the exception check, so a logged value follows a read
				// that raised no pending Java exception.
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"State","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapSlpPresent
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSlpPresent");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapSlpPresent", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpPresent","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapPercentAdjustment
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapPercentAdjustment");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapPercentAdjustment", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapPercentAdjustment","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// PowerNotify is one of the few writable settings in this part, alongside FlagWhenIdle,
		/// AsyncMode, DeviceEnabled and AdditionalHeader. Each setter clears, traces, writes and
		/// then checks, in that order.
		/// </summary>
		public virtual int PowerNotify
		{
			get
			{
				int aVal = GetPropertyInt(JNIObjectInstance,"PowerNotify");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("PowerNotify", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PowerNotify","Getting value of " + aVal.ToString() );
				return aVal;
			}
			set
			{
				// ClearException runs before the set so that the ExceptionOccurred check after
				// SetPropertyInt sees only a Java exception raised by this call. Without it, an
				// exception left pending by an earlier bridge call would be reported as a failure
				// of setPowerNotify.
				ClearException();
				// The requested value is logged before the write, so the trace shows what was
				// attempted whether or not the device service accepts it.
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PowerNotify","Set to " + value.ToString() );
				SetPropertyInt(JNIObjectInstance,"PowerNotify", value);
				// The check must come directly after SetPropertyInt. Another bridge call in
				// between could raise or replace the pending exception.
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("setPowerNotify", exception);
			}
		}

		public virtual bool CapReservedWord
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapReservedWord");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapReservedWord", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapReservedWord","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapPowerLossReport
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapPowerLossReport");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapPowerLossReport", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapPowerLossReport","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapSlpNearEndSensor
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSlpNearEndSensor");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapSlpNearEndSensor", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpNearEndSensor","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapTotalizerType
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapTotalizerType");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapTotalizerType", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapTotalizerType","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool RecEmpty
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"RecEmpty");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("RecEmpty", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecEmpty","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual int PowerState
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"PowerState");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("PowerState", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PowerState","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// The getter does not clear pending exceptions before reading, unlike the setter below.
		/// </summary>
		public virtual bool FlagWhenIdle
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"FlagWhenIdle");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("FlagWhenIdle", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"FlagWhenIdle","Getting value of " + aVal.ToString() );
				return aVal;
			}
			set
			{
				// The pending exception is cleared first so the check after SetPropertyBool
				// reports only a failure of this assignment and not one left over from an earlier
				// call.
				ClearException();
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"FlagWhenIdle","Set to " + value.ToString() );
				// SetPropertyBool carries the flag to the Java object. Its outcome is known only
				// through the ExceptionOccurred check that follows.
				SetPropertyBool(JNIObjectInstance,"FlagWhenIdle", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("setFlagWhenIdle", exception);
			}
		}

		public virtual bool CapStatisticsReporting
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapStatisticsReporting");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapStatisticsReporting", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapStatisticsReporting","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual int ErrorStation
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"ErrorStation");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("ErrorStation", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ErrorStation","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual int OutputID
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"OutputID");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("OutputID", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"OutputID","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapAdditionalHeader
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapAdditionalHeader");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapAdditionalHeader", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapAdditionalHeader","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool SlpNearEnd
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"SlpNearEnd");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("SlpNearEnd", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpNearEnd","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapXReport
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapXReport");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapXReport", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapXReport","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CoverOpen
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CoverOpen");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CoverOpen", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CoverOpen","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapSlpFiscalDocument
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSlpFiscalDocument");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapSlpFiscalDocument", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpFiscalDocument","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapRecEmptySensor
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapRecEmptySensor");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapRecEmptySensor", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecEmptySensor","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual string DeviceControlDescription
		{
			get
			{
				// The capacity is the largest string the native call is told it may write. The
				// same object supplies the length argument, so changing the size here keeps both
				// in step.
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				// aVal.Capacity is passed rather than a literal so the buffer size and the limit
				// given to the native side cannot drift apart.
				GetPropertyString(JNIObjectInstance,"DeviceControlDescription", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("DeviceControlDescription", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DeviceControlDescription","Getting value of " + aVal.ToString() );
				// aVal.ToString() returns the characters the native call wrote. Trace and return
				// both call it, so the logged text and the returned text match.
				return aVal.ToString();
			}
		}

		public virtual bool CapSetVatTable
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSetVatTable");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapSetVatTable", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSetVatTable","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapAmountAdjustment
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapAmountAdjustment");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapAmountAdjustment", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapAmountAdjustment","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool JrnEmpty
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"JrnEmpty");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("JrnEmpty", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnEmpty","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual int DescriptionLength
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"DescriptionLength");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("DescriptionLength", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DescriptionLength","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual string PredefinedPaymentLines
		{
			get
			{
				// A new 65536-character buffer is allocated on every read. Callers polling this
				// property pay that allocation each time.
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"PredefinedPaymentLines", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("PredefinedPaymentLines", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PredefinedPaymentLines","Getting value of " + aVal.ToString() );
				return aVal.ToString();
			}
		}

		public virtual int AmountDecimalPlace
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"AmountDecimalPlace");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("AmountDecimalPlace", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"AmountDecimalPlace","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual int QuantityDecimalPlaces
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"QuantityDecimalPlaces");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("QuantityDecimalPlaces", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"QuantityDecimalPlaces","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapFiscalReceiptType
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapFiscalReceiptType");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapFiscalReceiptType", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapFiscalReceiptType","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapUpdateStatistics
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapUpdateStatistics");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapUpdateStatistics", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapUpdateStatistics","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapOnlyVoidLastItem
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapOnlyVoidLastItem");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapOnlyVoidLastItem", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapOnlyVoidLastItem","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual int ActualCurrency
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"ActualCurrency");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("ActualCurrency", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ActualCurrency","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool AsyncMode
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"AsyncMode");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("AsyncMode", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"AsyncMode","Getting value of " + aVal.ToString() );
				return aVal;
			}
			set
			{
				// The pending exception is cleared first so a failure reported as setAsyncMode
				// belongs to this assignment alone.
				ClearException();
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"AsyncMode","Set to " + value.ToString() );
				SetPropertyBool(JNIObjectInstance,"AsyncMode", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("setAsyncMode", exception);
			}
		}

		public virtual bool CapSetStoreFiscalID
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSetStoreFiscalID");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapSetStoreFiscalID", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSetStoreFiscalID","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapTrainingMode
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapTrainingMode");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapTrainingMode", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapTrainingMode","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapFixedOutput
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapFixedOutput");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapFixedOutput", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapFixedOutput","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapSetPOSID
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSetPOSID");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapSetPOSID", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSetPOSID","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual int ErrorLevel
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"ErrorLevel");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("ErrorLevel", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ErrorLevel","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual string PhysicalDeviceName
		{
			get
			{
				// The buffer size doubles as the length limit handed to GetPropertyString, which
				// is why it is read back through Capacity on the next line.
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"PhysicalDeviceName", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("PhysicalDeviceName", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PhysicalDeviceName","Getting value of " + aVal.ToString() );
				return aVal.ToString();
			}
		}

		public virtual bool CapAdditionalTrailer
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapAdditionalTrailer");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapAdditionalTrailer", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapAdditionalTrailer","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual int MessageLength
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"MessageLength");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("MessageLength", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"MessageLength","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool Claimed
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"Claimed");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("Claimed", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"Claimed","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual string ErrorString
		{
			get
			{
				// Error text comes back through the same fixed 65536-character buffer as the other
				// string properties. The call is given aVal.Capacity as its limit.
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"ErrorString", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("ErrorString", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ErrorString","Getting value of " + aVal.ToString() );
				return aVal.ToString();
			}
		}

		public virtual int ErrorOutID
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"ErrorOutID");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("ErrorOutID", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ErrorOutID","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapCoverSensor
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapCoverSensor");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapCoverSensor", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapCoverSensor","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapValidateJournal
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapValidateJournal");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapValidateJournal", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapValidateJournal","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Reads go straight to the device service each time. Nothing is cached, so two reads may
		/// differ if the device changes state between them.
		/// </summary>
		public virtual bool DeviceEnabled
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"DeviceEnabled");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("DeviceEnabled", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DeviceEnabled","Getting value of " + aVal.ToString() );
				return aVal;
			}
			set
			{
				// The pending exception is cleared first so a failure reported as setDeviceEnabled
				// comes from this assignment and not from a prior bridge call.
				ClearException();
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DeviceEnabled","Set to " + value.ToString() );
				// Enabling or disabling passes straight to the Java object. A refusal shows up
				// only as a pending exception reported under setDeviceEnabled.
				SetPropertyBool(JNIObjectInstance,"DeviceEnabled", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("setDeviceEnabled", exception);
			}
		}

		public virtual int CountryCode
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"CountryCode");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CountryCode", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CountryCode","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual string AdditionalHeader
		{
			get
			{
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				// The header text is fetched into the fixed-size buffer, so the same
				// 65536-character limit applies as for the other string properties.
				GetPropertyString(JNIObjectInstance,"AdditionalHeader", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("AdditionalHeader", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"AdditionalHeader","Getting value of " + aVal.ToString() );
				return aVal.ToString();
			}
			set
			{
				// The pending exception is cleared first so the check after SetPropertyString
				// reflects only this assignment.
				ClearException();
				// value.ToString() is called on the string itself, so a null header throws
				// NullReferenceException here when tracing is active, before the bridge is
				// reached.
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"AdditionalHeader","Set to " + value.ToString() );
				// The trace line above runs before the bridge call, so the attempted value is
				// logged even when the assignment then fails.
				SetPropertyString(JNIObjectInstance,"AdditionalHeader", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("setAdditionalHeader", exception);
			}
		}

		public virtual bool TrainingModeActive
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"TrainingModeActive");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("TrainingModeActive", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"TrainingModeActive","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapOrderAdjustmentFirst
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapOrderAdjustmentFirst");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapOrderAdjustmentFirst", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapOrderAdjustmentFirst","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapCheckTotal
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapCheckTotal");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapCheckTotal", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapCheckTotal","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool CapRecNearEndSensor
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapRecNearEndSensor");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("CapRecNearEndSensor", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecNearEndSensor","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		public virtual bool JrnNearEnd
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"JrnNearEnd");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("JrnNearEnd", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnNearEnd","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// PrinterState is returned as the raw int from the device service, with no mapping or
		/// range check on this side.
		/// </summary>
		public virtual int PrinterState
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"PrinterState");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt32()!=0)
					handleException("PrinterState", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PrinterState","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

	}
}

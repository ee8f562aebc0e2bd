/*
 * Exposes the fiscal printer's properties as virtual C# properties. Each one forwards to
 * GetPropertyInt, GetPropertyBool or GetPropertyString, passing JNIObjectInstance and a string key
 * equal to the property's own name; writable ones also call the matching SetProperty method. Every
 * accessor runs one fixed sequence: do the read or write, ask ExceptionOccurred whether that call
 * left an exception, pass any non-zero result to handleException, and write a Verbose trace line
 * only when traceLogger is active. Setters call ClearException and trace before writing, while
 * getters trace after their check. No value is cached, so each access makes a fresh call.
 */
using System;

namespace ibm.pos.serviceobjects
{
	public partial class FiscalPrinterBase : System.MarshalByRefObject
	{
		/// <summary>
		/// Read-only int with no setter, so its value comes only from GetPropertyInt on each
		/// access; the steps below are the shared getter pattern repeated by every property in this
		/// class.
		/// </summary>
		public virtual int ErrorState
		{
			get
			{
				// The read comes first and its result is kept in aVal whatever happens, because
				// the exception check can only follow the call it checks; the getter makes no
				// ClearException call before reading, unlike the setters.
				int aVal =  GetPropertyInt(JNIObjectInstance,"ErrorState");
				// The result is a UIntPtr, and the code treats zero as no exception and any other
				// value as one to pass on.
				UIntPtr exception = ExceptionOccurred();
				// Converting with ToUInt64 makes the non-zero test work the same whether UIntPtr
				// is 32 or 64 bits wide. Getters pass the bare property name as the label, while
				// setters prefix it with set, so a failed read and a failed write can be told
				// apart.
				if(exception.ToUInt64()!=0)
					handleException("ErrorState", exception);
				// The isActive check keeps the string concatenation from running when tracing is
				// off. Tracing comes after the exception check, so if handleException returns
				// instead of throwing, the value read is still logged and returned; a read of 3
				// traces as Getting value of 3.
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ErrorState","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only int fetched afresh on every access, so two reads in a row are two separate
		/// calls and may return different values; a read of 2 traces as Getting value of 2 under
		/// the State category.
		/// </summary>
		public virtual int State
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"State");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("State", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"State","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool via GetPropertyBool; bool.ToString yields True or False, so a read traces
		/// as Getting value of True or Getting value of False.
		/// </summary>
		public virtual bool CapSlpPresent
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSlpPresent");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapSlpPresent", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpPresent","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool with no setter; a failed read is handed to handleException under the
		/// label CapPercentAdjustment, the same text used as its trace category.
		/// </summary>
		public virtual bool CapPercentAdjustment
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapPercentAdjustment");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapPercentAdjustment", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapPercentAdjustment","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-write int: the getter follows the shared read pattern, and the setter below runs
		/// its steps in a different order and uses its own exception label.
		/// </summary>
		public virtual int PowerNotify
		{
			get
			{
				int aVal = GetPropertyInt(JNIObjectInstance,"PowerNotify");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("PowerNotify", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PowerNotify","Getting value of " + aVal.ToString() );
				return aVal;
			}
			set
			{
				// ClearException runs before the trace and the write, so whatever it resets is
				// reset before SetPropertyInt and the ExceptionOccurred check that follows it;
				// getters make no such call.
				ClearException();
				// The trace is written before the write itself, so a line such as Set to 1 appears
				// even when SetPropertyInt then fails; its category is PowerNotify, not
				// setPowerNotify.
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PowerNotify","Set to " + value.ToString() );
				// The value is passed through unchanged with no range check in C#, so any int,
				// including a negative one, reaches SetPropertyInt.
				SetPropertyInt(JNIObjectInstance,"PowerNotify", value);
				UIntPtr exception = ExceptionOccurred();
				// A failed write is reported as setPowerNotify, which keeps it apart from a failed
				// read of the same property, reported as PowerNotify.
				if(exception.ToUInt64()!=0)
					handleException("setPowerNotify", exception);
			}
		}

		/// <summary>
		/// Read-only bool, separate from the string property ReservedWord further down; each is
		/// read by its own key, and neither getter reads the other.
		/// </summary>
		public virtual bool CapReservedWord
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapReservedWord");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapReservedWord", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapReservedWord","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; the property key and the trace category are the same literal, so a
		/// renamed key needs both strings changed together or the log lines stop matching the key
		/// read.
		/// </summary>
		public virtual bool CapPowerLossReport
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapPowerLossReport");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapPowerLossReport", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapPowerLossReport","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool, independent of SlpNearEnd; the two keys are read by separate calls, so a
		/// caller reading both gets two separate readings.
		/// </summary>
		public virtual bool CapSlpNearEndSensor
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSlpNearEndSensor");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapSlpNearEndSensor", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpNearEndSensor","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only and read through GetPropertyBool, so the result is a bool; a false result
		/// traces as Getting value of False.
		/// </summary>
		public virtual bool CapTotalizerType
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapTotalizerType");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapTotalizerType", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapTotalizerType","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool read fresh each time; polling it costs one GetPropertyBool call plus one
		/// ExceptionOccurred query per read.
		/// </summary>
		public virtual bool RecEmpty
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"RecEmpty");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("RecEmpty", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecEmpty","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only int, separate from the writable PowerNotify and the int CapPowerReporting;
		/// each has its own key and its own exception label.
		/// </summary>
		public virtual int PowerState
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"PowerState");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("PowerState", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PowerState","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-write bool: setting true traces Set to True under FlagWhenIdle, then calls
		/// SetPropertyBool, and a failed write is labelled setFlagWhenIdle.
		/// </summary>
		public virtual bool FlagWhenIdle
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"FlagWhenIdle");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("FlagWhenIdle", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"FlagWhenIdle","Getting value of " + aVal.ToString() );
				return aVal;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"FlagWhenIdle","Set to " + value.ToString() );
				SetPropertyBool(JNIObjectInstance,"FlagWhenIdle", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("setFlagWhenIdle", exception);
			}
		}

		/// <summary>
		/// Read-only bool; the getter reads only its own key and does not consult
		/// CapUpdateStatistics or any other property.
		/// </summary>
		public virtual bool CapStatisticsReporting
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapStatisticsReporting");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapStatisticsReporting", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapStatisticsReporting","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only int read by the same steps as ErrorState and ErrorLevel but under its own key,
		/// so reading all three makes three separate calls.
		/// </summary>
		public virtual int ErrorStation
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"ErrorStation");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("ErrorStation", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ErrorStation","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only int passed through unchanged, so a result of 0 is traced as Getting value of 0
		/// and returned like any other value.
		/// </summary>
		public virtual int OutputID
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"OutputID");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("OutputID", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"OutputID","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; the AdditionalHeader setter further down writes without reading this
		/// property, so any check against it is left to the caller.
		/// </summary>
		public virtual bool CapAdditionalHeader
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapAdditionalHeader");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapAdditionalHeader", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapAdditionalHeader","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; if its read leaves an exception, handleException receives it under the
		/// label SlpNearEnd.
		/// </summary>
		public virtual bool SlpNearEnd
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"SlpNearEnd");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("SlpNearEnd", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpNearEnd","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool fetched under the key CapXReport; that string is the only link between
		/// this property and the value read.
		/// </summary>
		public virtual bool CapXReport
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapXReport");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapXReport", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapXReport","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool re-read on every access, so it can change between two reads in the same
		/// method; copy it to a local if one consistent value is needed.
		/// </summary>
		public virtual bool CoverOpen
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CoverOpen");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CoverOpen", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CoverOpen","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; read errors carry the label CapSlpFiscalDocument, the same text as the
		/// trace category for the read.
		/// </summary>
		public virtual bool CapSlpFiscalDocument
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSlpFiscalDocument");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapSlpFiscalDocument", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpFiscalDocument","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool, distinct from RecEmpty; each has its own key, and this getter returns
		/// its value without combining it with the other.
		/// </summary>
		public virtual bool CapRecEmptySensor
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapRecEmptySensor");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapRecEmptySensor", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecEmptySensor","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only string; like every string getter here it reads into a buffer newly allocated
		/// on each access, never a reused one.
		/// </summary>
		public virtual string DeviceControlDescription
		{
			get
			{
				// The constructor argument sets the builder's initial capacity to 65536
				// characters, and that same Capacity is passed to GetPropertyString as the buffer
				// size.
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				// GetPropertyString fills aVal in place instead of returning a string; the key and
				// the 65536 size are its only inputs besides the instance.
				GetPropertyString(JNIObjectInstance,"DeviceControlDescription", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("DeviceControlDescription", exception);
				// With tracing active, aVal.ToString() runs twice, once here and once for the
				// return, each building its own string, and the whole text is logged.
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DeviceControlDescription","Getting value of " + aVal.ToString() );
				// The returned string is built from the buffer's contents, and the StringBuilder
				// is dropped once the getter ends.
				return aVal.ToString();
			}
		}

		/// <summary>
		/// Read-only bool, separate from CapHasVatTable; the two are read through GetPropertyBool
		/// under different keys.
		/// </summary>
		public virtual bool CapSetVatTable
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSetVatTable");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapSetVatTable", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSetVatTable","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; like the other Cap getters it has no setter and makes exactly one
		/// GetPropertyBool call per access.
		/// </summary>
		public virtual bool CapAmountAdjustment
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapAmountAdjustment");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapAmountAdjustment", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapAmountAdjustment","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool read fresh on each access; a true result traces as Getting value of True
		/// under JrnEmpty.
		/// </summary>
		public virtual bool JrnEmpty
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"JrnEmpty");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("JrnEmpty", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnEmpty","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only int returned as received; no bounds are applied in C#, so callers get whatever
		/// GetPropertyInt yields.
		/// </summary>
		public virtual int DescriptionLength
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"DescriptionLength");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("DescriptionLength", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DescriptionLength","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only string read through a new 65536-character buffer; CapPredefinedPaymentLines is
		/// a separate bool key and is not read here.
		/// </summary>
		public virtual string PredefinedPaymentLines
		{
			get
			{
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"PredefinedPaymentLines", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("PredefinedPaymentLines", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PredefinedPaymentLines","Getting value of " + aVal.ToString() );
				return aVal.ToString();
			}
		}

		/// <summary>
		/// Read-only int passed back untouched; a result of 2, for example, traces as Getting value
		/// of 2 and is returned as 2, with no scaling applied.
		/// </summary>
		public virtual int AmountDecimalPlace
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"AmountDecimalPlace");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("AmountDecimalPlace", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"AmountDecimalPlace","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only int fetched by its own key and returned without conversion; it is read
		/// independently of QuantityLength.
		/// </summary>
		public virtual int QuantityDecimalPlaces
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"QuantityDecimalPlaces");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("QuantityDecimalPlaces", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"QuantityDecimalPlaces","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; the FiscalReceiptType setter further down writes without reading it
		/// first.
		/// </summary>
		public virtual bool CapFiscalReceiptType
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapFiscalReceiptType");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapFiscalReceiptType", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapFiscalReceiptType","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool returned straight from GetPropertyBool once the exception check and
		/// optional trace are done.
		/// </summary>
		public virtual bool CapUpdateStatistics
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapUpdateStatistics");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapUpdateStatistics", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapUpdateStatistics","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; a failed read goes to handleException under the label
		/// CapOnlyVoidLastItem.
		/// </summary>
		public virtual bool CapOnlyVoidLastItem
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapOnlyVoidLastItem");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapOnlyVoidLastItem", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapOnlyVoidLastItem","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only int with no setter in this class; CapSetCurrency is a separate bool key, and
		/// neither getter reads the other.
		/// </summary>
		public virtual int ActualCurrency
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"ActualCurrency");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("ActualCurrency", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ActualCurrency","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-write bool: setting false traces Set to False under AsyncMode, calls
		/// SetPropertyBool, and reports a failed write as setAsyncMode.
		/// </summary>
		public virtual bool AsyncMode
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"AsyncMode");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("AsyncMode", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"AsyncMode","Getting value of " + aVal.ToString() );
				return aVal;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"AsyncMode","Set to " + value.ToString() );
				// The bool goes to SetPropertyBool as given; nothing here compares it with the
				// current value, so setting the same value twice makes two writes.
				SetPropertyBool(JNIObjectInstance,"AsyncMode", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("setAsyncMode", exception);
			}
		}

		/// <summary>
		/// Read-only bool fetched under its own key; its trace line reads Getting value of True or
		/// Getting value of False.
		/// </summary>
		public virtual bool CapSetStoreFiscalID
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSetStoreFiscalID");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapSetStoreFiscalID", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSetStoreFiscalID","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool, separate from TrainingModeActive; the two are read by different keys,
		/// and neither getter calls the other.
		/// </summary>
		public virtual bool CapTrainingMode
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapTrainingMode");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapTrainingMode", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapTrainingMode","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; each access makes one GetPropertyBool call and one ExceptionOccurred
		/// call whether or not tracing is active.
		/// </summary>
		public virtual bool CapFixedOutput
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapFixedOutput");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapFixedOutput", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapFixedOutput","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; both the exception label and the trace category are CapSetPOSID.
		/// </summary>
		public virtual bool CapSetPOSID
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSetPOSID");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapSetPOSID", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSetPOSID","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only int returned unchanged; a read that trips the check is passed on under
		/// ErrorLevel before the value is traced.
		/// </summary>
		public virtual int ErrorLevel
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"ErrorLevel");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("ErrorLevel", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ErrorLevel","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only string read through the 65536-character buffer; the trace logs the full text,
		/// so a long name produces a long Verbose line.
		/// </summary>
		public virtual string PhysicalDeviceName
		{
			get
			{
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"PhysicalDeviceName", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("PhysicalDeviceName", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PhysicalDeviceName","Getting value of " + aVal.ToString() );
				return aVal.ToString();
			}
		}

		/// <summary>
		/// Read-only bool; the AdditionalTrailer setter further down writes without reading it.
		/// </summary>
		public virtual bool CapAdditionalTrailer
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapAdditionalTrailer");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapAdditionalTrailer", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapAdditionalTrailer","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only int re-read on each access; a result of 40, for example, is traced as Getting
		/// value of 40 and returned as is.
		/// </summary>
		public virtual int MessageLength
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"MessageLength");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("MessageLength", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"MessageLength","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool that nothing in this class changes; its value is only what
		/// GetPropertyBool reports at the moment of reading.
		/// </summary>
		public virtual bool Claimed
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"Claimed");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("Claimed", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"Claimed","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only string read into a new buffer on each call; if handleException returns
		/// normally, whatever text the buffer then holds, empty if nothing was written into it, is
		/// traced and returned.
		/// </summary>
		public virtual string ErrorString
		{
			get
			{
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"ErrorString", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("ErrorString", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ErrorString","Getting value of " + aVal.ToString() );
				return aVal.ToString();
			}
		}

		/// <summary>
		/// Read-only int, independent of OutputID; each is read through its own key by a separate
		/// call.
		/// </summary>
		public virtual int ErrorOutID
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"ErrorOutID");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("ErrorOutID", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ErrorOutID","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool, separate from CoverOpen; reading one does not read the other.
		/// </summary>
		public virtual bool CapCoverSensor
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapCoverSensor");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapCoverSensor", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapCoverSensor","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool returned after the usual exception check and optional trace, with no
		/// other processing.
		/// </summary>
		public virtual bool CapValidateJournal
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapValidateJournal");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapValidateJournal", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapValidateJournal","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-write bool: setting true traces Set to True under DeviceEnabled before
		/// SetPropertyBool runs, and a failed write is labelled setDeviceEnabled.
		/// </summary>
		public virtual bool DeviceEnabled
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"DeviceEnabled");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("DeviceEnabled", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DeviceEnabled","Getting value of " + aVal.ToString() );
				return aVal;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DeviceEnabled","Set to " + value.ToString() );
				// Only this write reaches the instance; no other property is read or changed as
				// part of enabling or disabling here.
				SetPropertyBool(JNIObjectInstance,"DeviceEnabled", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("setDeviceEnabled", exception);
			}
		}

		/// <summary>
		/// Read-only int passed through as a plain number; this class does no mapping or lookup on
		/// it.
		/// </summary>
		public virtual int CountryCode
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"CountryCode");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CountryCode", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CountryCode","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-write string: reads go through a 65536-character buffer, while writes hand value
		/// straight to SetPropertyString.
		/// </summary>
		public virtual string AdditionalHeader
		{
			get
			{
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"AdditionalHeader", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("AdditionalHeader", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"AdditionalHeader","Getting value of " + aVal.ToString() );
				return aVal.ToString();
			}
			set
			{
				ClearException();
				// The trace builds its text with value.ToString(), so the logged line shows the
				// full string being written, for example Set to the whole header text.
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"AdditionalHeader","Set to " + value.ToString() );
				// The string goes to SetPropertyString directly, with no length limit in C#,
				// unlike the getter, whose buffer holds 65536 characters.
				SetPropertyString(JNIObjectInstance,"AdditionalHeader", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("setAdditionalHeader", exception);
			}
		}

		/// <summary>
		/// Read-only bool re-read on each access; nothing in this class sets it.
		/// </summary>
		public virtual bool TrainingModeActive
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"TrainingModeActive");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("TrainingModeActive", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"TrainingModeActive","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool, read with one GetPropertyBool call per access and returned unchanged.
		/// </summary>
		public virtual bool CapOrderAdjustmentFirst
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapOrderAdjustmentFirst");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapOrderAdjustmentFirst", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapOrderAdjustmentFirst","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; the CheckTotal setter further down writes without reading it first.
		/// </summary>
		public virtual bool CapCheckTotal
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapCheckTotal");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapCheckTotal", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapCheckTotal","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool, independent of RecNearEnd; each is read by its own call.
		/// </summary>
		public virtual bool CapRecNearEndSensor
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapRecNearEndSensor");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapRecNearEndSensor", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecNearEndSensor","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool re-read on every access; two successive reads are separate calls and may
		/// disagree.
		/// </summary>
		public virtual bool JrnNearEnd
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"JrnNearEnd");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("JrnNearEnd", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnNearEnd","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only int, distinct from State; the two keys are fetched by separate calls and so
		/// are read at different moments.
		/// </summary>
		public virtual int PrinterState
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"PrinterState");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("PrinterState", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PrinterState","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-write string following the same steps as AdditionalHeader, labelled
		/// AdditionalTrailer for failed reads and setAdditionalTrailer for failed writes.
		/// </summary>
		public virtual string AdditionalTrailer
		{
			get
			{
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"AdditionalTrailer", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("AdditionalTrailer", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"AdditionalTrailer","Getting value of " + aVal.ToString() );
				return aVal.ToString();
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"AdditionalTrailer","Set to " + value.ToString() );
				// The trailer text is written as one string, so any line breaks in it are passed
				// through unchanged.
				SetPropertyString(JNIObjectInstance,"AdditionalTrailer", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("setAdditionalTrailer", exception);
			}
		}

		/// <summary>
		/// Read-only bool, one GetPropertyBool call per access, returned without processing.
		/// </summary>
		public virtual bool CapAdditionalLines
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapAdditionalLines");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapAdditionalLines", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapAdditionalLines","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool with no setter; a failed read is labelled CapAmountNotPaid.
		/// </summary>
		public virtual bool CapAmountNotPaid
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapAmountNotPaid");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapAmountNotPaid", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapAmountNotPaid","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool, separate from the string ChangeDue; the ChangeDue setter writes without
		/// reading it.
		/// </summary>
		public virtual bool CapChangeDue
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapChangeDue");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapChangeDue", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapChangeDue","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool, read under a different key from CapSetVatTable; each getter reads only
		/// its own key.
		/// </summary>
		public virtual bool CapHasVatTable
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapHasVatTable");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapHasVatTable", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapHasVatTable","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool, independent of JrnEmpty; this getter does not read that key.
		/// </summary>
		public virtual bool CapJrnEmptySensor
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapJrnEmptySensor");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapJrnEmptySensor", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapJrnEmptySensor","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool, independent of JrnNearEnd; each is read by its own call.
		/// </summary>
		public virtual bool CapJrnNearEndSensor
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapJrnNearEndSensor");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapJrnNearEndSensor", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapJrnNearEndSensor","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; the ContractorId setter further down writes without reading it.
		/// </summary>
		public virtual bool CapMultiContractor
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapMultiContractor");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapMultiContractor", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapMultiContractor","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool returned as read, traced as Getting value of True or Getting value of
		/// False.
		/// </summary>
		public virtual bool CapNonFiscalMode
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapNonFiscalMode");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapNonFiscalMode", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapNonFiscalMode","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool, separate from CapPositiveSubtotalAdjustment; both are read under their
		/// own keys.
		/// </summary>
		public virtual bool CapPositiveAdjustment
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapPositiveAdjustment");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapPositiveAdjustment", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapPositiveAdjustment","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; its key is the longest literal here, and the trace category and
		/// exception label both repeat it exactly.
		/// </summary>
		public virtual bool CapPositiveSubtotalAdjustment
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapPositiveSubtotalAdjustment");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapPositiveSubtotalAdjustment", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapPositiveSubtotalAdjustment","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// The only Cap property in this class read as an int through GetPropertyInt; all other Cap
		/// properties go through GetPropertyBool, so it traces as a number such as Getting value of
		/// 1 instead of True or False.
		/// </summary>
		public virtual int CapPowerReporting
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"CapPowerReporting");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapPowerReporting", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapPowerReporting","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; the PredefinedPaymentLines getter does not read it, so each key is read
		/// on its own.
		/// </summary>
		public virtual bool CapPredefinedPaymentLines
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapPredefinedPaymentLines");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapPredefinedPaymentLines", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapPredefinedPaymentLines","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; a failed read is passed on under CapReceiptNotPaid.
		/// </summary>
		public virtual bool CapReceiptNotPaid
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapReceiptNotPaid");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapReceiptNotPaid", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapReceiptNotPaid","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool, distinct from the int RemainingFiscalMemory; neither getter reads the
		/// other.
		/// </summary>
		public virtual bool CapRemainingFiscalMemory
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapRemainingFiscalMemory");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapRemainingFiscalMemory", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRemainingFiscalMemory","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool with no setter; ActualCurrency is read separately.
		/// </summary>
		public virtual bool CapSetCurrency
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSetCurrency");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapSetCurrency", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSetCurrency","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; NumHeaderLines and AdditionalHeader are read under their own keys, not
		/// through this one.
		/// </summary>
		public virtual bool CapSetHeader
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSetHeader");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapSetHeader", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSetHeader","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; NumTrailerLines and AdditionalTrailer are read under their own keys, not
		/// through this one.
		/// </summary>
		public virtual bool CapSetTrailer
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSetTrailer");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapSetTrailer", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSetTrailer","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool read once per access under CapSlpFullSlip.
		/// </summary>
		public virtual bool CapSlpFullSlip
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSlpFullSlip");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapSlpFullSlip", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpFullSlip","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool, one GetPropertyBool call and one ExceptionOccurred call per access.
		/// </summary>
		public virtual bool CapSlpValidation
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSlpValidation");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapSlpValidation", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpValidation","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool, separate from CapPercentAdjustment; each key is read on its own.
		/// </summary>
		public virtual bool CapSubPercentAdjustment
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSubPercentAdjustment");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapSubPercentAdjustment", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSubPercentAdjustment","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool returned unchanged after the exception check.
		/// </summary>
		public virtual bool CapSubtotal
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapSubtotal");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapSubtotal", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSubtotal","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool; this class only reads it and makes no firmware-related call.
		/// </summary>
		public virtual bool CapUpdateFirmware
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CapUpdateFirmware");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CapUpdateFirmware", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapUpdateFirmware","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-write string: values cross in both directions as text, so an amount such as 12.50
		/// is written and read back as characters with no numeric parsing in C#.
		/// </summary>
		public virtual string ChangeDue
		{
			get
			{
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"ChangeDue", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("ChangeDue", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ChangeDue","Getting value of " + aVal.ToString() );
				return aVal.ToString();
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ChangeDue","Set to " + value.ToString() );
				// The text is written as given; a setter trace for 12.50 reads Set to 12.50, and a
				// failed write is labelled setChangeDue.
				SetPropertyString(JNIObjectInstance,"ChangeDue", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("setChangeDue", exception);
			}
		}

		/// <summary>
		/// Read-only string read through a new 65536-character buffer on each access, so the text
		/// reflects the moment of the read.
		/// </summary>
		public virtual string CheckHealthText
		{
			get
			{
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"CheckHealthText", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CheckHealthText", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CheckHealthText","Getting value of " + aVal.ToString() );
				return aVal.ToString();
			}
		}

		/// <summary>
		/// Read-write bool: setting it traces Set to True or Set to False under CheckTotal before
		/// SetPropertyBool runs.
		/// </summary>
		public virtual bool CheckTotal
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"CheckTotal");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("CheckTotal", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CheckTotal","Getting value of " + aVal.ToString() );
				return aVal;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CheckTotal","Set to " + value.ToString() );
				SetPropertyBool(JNIObjectInstance,"CheckTotal", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("setCheckTotal", exception);
			}
		}

		/// <summary>
		/// Read-write int: setting 2 traces Set to 2 under ContractorId, then calls SetPropertyInt,
		/// and a failed write is labelled setContractorId.
		/// </summary>
		public virtual int ContractorId
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"ContractorId");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("ContractorId", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ContractorId","Getting value of " + aVal.ToString() );
				return aVal;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ContractorId","Set to " + value.ToString() );
				// The int is written with no range check in C#, so any value, including 0 or a
				// negative one, reaches SetPropertyInt.
				SetPropertyInt(JNIObjectInstance,"ContractorId", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("setContractorId", exception);
			}
		}

		/// <summary>
		/// Read-write int; the getter returns what GetPropertyInt reports, not the last value set,
		/// since nothing is stored on the C# side.
		/// </summary>
		public virtual int DateType
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"DateType");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("DateType", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DateType","Getting value of " + aVal.ToString() );
				return aVal;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DateType","Set to " + value.ToString() );
				// A failed write is labelled setDateType, while a failed read of the same key is
				// labelled DateType.
				SetPropertyInt(JNIObjectInstance,"DateType", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("setDateType", exception);
			}
		}

		/// <summary>
		/// Read-only int returned as the raw number read; no splitting into parts is done here.
		/// </summary>
		public virtual int DeviceServiceVersion
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"DeviceServiceVersion");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("DeviceServiceVersion", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DeviceServiceVersion","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-write int; its setter writes without reading CapFiscalReceiptType, and a failed
		/// write is labelled setFiscalReceiptType.
		/// </summary>
		public virtual int FiscalReceiptType
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"FiscalReceiptType");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("FiscalReceiptType", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"FiscalReceiptType","Getting value of " + aVal.ToString() );
				return aVal;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"FiscalReceiptType","Set to " + value.ToString() );
				SetPropertyInt(JNIObjectInstance,"FiscalReceiptType", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("setFiscalReceiptType", exception);
			}
		}

		/// <summary>
		/// Read-only int returned unchanged; no setter exists in this class.
		/// </summary>
		public virtual int NumHeaderLines
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"NumHeaderLines");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("NumHeaderLines", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"NumHeaderLines","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only int returned unchanged; it is read independently of NumHeaderLines.
		/// </summary>
		public virtual int NumTrailerLines
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"NumTrailerLines");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("NumTrailerLines", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"NumTrailerLines","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only string read through the 65536-character buffer, separate from
		/// PhysicalDeviceName.
		/// </summary>
		public virtual string PhysicalDeviceDescription
		{
			get
			{
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"PhysicalDeviceDescription", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("PhysicalDeviceDescription", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PhysicalDeviceDescription","Getting value of " + aVal.ToString() );
				return aVal.ToString();
			}
		}

		/// <summary>
		/// Read-write string: reads go through a 65536-character buffer, and writes pass value to
		/// SetPropertyString.
		/// </summary>
		public virtual string PreLine
		{
			get
			{
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"PreLine", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("PreLine", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PreLine","Getting value of " + aVal.ToString() );
				return aVal.ToString();
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PreLine","Set to " + value.ToString() );
				// Any failure of this write is reported as setPreLine once ExceptionOccurred
				// returns non-zero.
				SetPropertyString(JNIObjectInstance,"PreLine", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("setPreLine", exception);
			}
		}

		/// <summary>
		/// Read-only int returned unchanged, read independently of QuantityDecimalPlaces.
		/// </summary>
		public virtual int QuantityLength
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"QuantityLength");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("QuantityLength", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"QuantityLength","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only bool read fresh on each access, separate from CapRecNearEndSensor.
		/// </summary>
		public virtual bool RecNearEnd
		{
			get
			{
				bool aVal =  GetPropertyBool(JNIObjectInstance,"RecNearEnd");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("RecNearEnd", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecNearEnd","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only int returned unchanged; the getter does not read CapRemainingFiscalMemory
		/// first.
		/// </summary>
		public virtual int RemainingFiscalMemory
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"RemainingFiscalMemory");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("RemainingFiscalMemory", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RemainingFiscalMemory","Getting value of " + aVal.ToString() );
				return aVal;
			}
		}

		/// <summary>
		/// Read-only string read through the 65536-character buffer, independent of the bool
		/// CapReservedWord.
		/// </summary>
		public virtual string ReservedWord
		{
			get
			{
				System.Text.StringBuilder aVal = new System.Text.StringBuilder(65536);
				GetPropertyString(JNIObjectInstance,"ReservedWord", aVal, aVal.Capacity);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("ReservedWord", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ReservedWord","Getting value of " + aVal.ToString() );
				return aVal.ToString();
			}
		}

		/// <summary>
		/// Read-write int; like every property in this class, each get or set makes one native call
		/// followed by one ExceptionOccurred check.
		/// </summary>
		public virtual int SlipSelection
		{
			get
			{
				int aVal =  GetPropertyInt(JNIObjectInstance,"SlipSelection");
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("SlipSelection", exception);
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlipSelection","Getting value of " + aVal.ToString() );
				return aVal;
			}
			set
			{
				ClearException();
				if (traceLogger.isActive())
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlipSelection","Set to " + value.ToString() );
				// A set of 1 traces Set to 1 under SlipSelection before this call, and a failure
				// here is labelled setSlipSelection.
				SetPropertyInt(JNIObjectInstance,"SlipSelection", value);
				UIntPtr exception = ExceptionOccurred();
				if(exception.ToUInt64()!=0)
					handleException("setSlipSelection", exception);
			}
		}

	}
}

namespace ibm.pos.serviceobjects
{
	using System;   
	using System.Text;

	public partial class POSPrinterBase : System.MarshalByRefObject
	{
		/// <summary>
		/// Reads from the Java driver follow one pattern: fetch the value, check for a pending Java
		/// exception, then trace. The getter does not clear the exception state before the call, so
		/// the check also sees anything still pending from earlier.
		/// </summary>
		public virtual bool CapConcurrentJrnRec 
		{
			get 
			{
				// Get read property value of CapConcurrentJrnRec
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapConcurrentJrnRec");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				// A non-zero pointer means the Java side left an exception pending after the read.
				// Zero means the call returned normally.
				if(java_err_pointer.ToUInt64() != 0)
				{
					// The property name passed here is the label the error is reported under.
					// Getters pass the bare name, and setters pass it with a "set" prefix.
					handleException("CapConcurrentJrnRec", java_err_pointer);
				}

				// Tracing runs only after the error check, so a value reaching the log came from a
				// call whose exception state has already been examined.
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapConcurrentJrnRec","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		/// <summary>
		/// This is a boolean capability read through GetPropertyBool. Same order as the other
		/// getters: read, check, trace, return.
		/// </summary>
		public virtual bool CapSlpPageMode 
		{
			get 
			{
				// Get read property value of CapSlpPageMode
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapSlpPageMode");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlpPageMode", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpPageMode","Getting value of " + value_);
				}

				return value_;
			}
		} // end get



		/// <summary>
		/// This is a read and write setting. The setter clears the exception state first, so the
		/// check after SetPropertyInt reflects only this write.
		/// </summary>
		public virtual int PowerNotify
		{
			get 
			{
				// Get read property value of PowerNotify
				int value_ = GetPropertyInt(JNIObjectInstance, "PowerNotify");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("PowerNotify", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PowerNotify","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				// Clearing here keeps an exception left over from an earlier call from being
				// reported as a failure of this set.
				ClearException(); 
				
				// The requested value is traced before it is sent, so the log shows what was asked
				// for even when the driver then rejects it.
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PowerNotify","Set to " + value);
				}


				// Set property value of PowerNotify
				SetPropertyInt(JNIObjectInstance, "PowerNotify", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				// Only exceptions raised by the write itself reach this check, because the state
				// was cleared just above.
				if(java_err_pointer.ToUInt64() != 0)
				{
					// The "set" prefix separates a failed write from a failed read of the same
					// property in the error report.
					handleException("setPowerNotify", java_err_pointer);

				}
			}
		} // end set



		/// <summary>
		/// This integer capability is read through GetPropertyInt. The int is passed back exactly
		/// as the driver returned it, with no mapping.
		/// </summary>
		public virtual int CapRecColor 
		{
			get 
			{
				// Get read property value of CapRecColor
				int value_ = GetPropertyInt(JNIObjectInstance, "CapRecColor");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecColor", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecColor","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapRecDwide 
		{
			get 
			{
				// Get read property value of CapRecDwide
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapRecDwide");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecDwide", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecDwide","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		/// <summary>
		/// This setting can be read and written. The setter sends the int unchanged, with no range
		/// check on this side, so any bounds are enforced only by the driver.
		/// </summary>
		public virtual int PageModeHorizontalPosition
		{
			get 
			{
				// Get read property value of PageModeHorizontalPosition
				int value_ = GetPropertyInt(JNIObjectInstance, "PageModeHorizontalPosition");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("PageModeHorizontalPosition", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PageModeHorizontalPosition","Getting value of " + value_);
				}

				return value_;
			}
			// Same order as the other setters: clear, trace the intended value, write, then check
			// for an exception.
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PageModeHorizontalPosition","Set to " + value);
				}


				// Set property value of PageModeHorizontalPosition
				SetPropertyInt(JNIObjectInstance, "PageModeHorizontalPosition", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setPageModeHorizontalPosition", java_err_pointer);

				}
			}
		} // end set


		public virtual int CapJrnCartridgeSensor
		{
			get 
			{
				// Get read property value of CapJrnCartridgeSensor
				int value_ = GetPropertyInt(JNIObjectInstance, "CapJrnCartridgeSensor");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapJrnCartridgeSensor", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapJrnCartridgeSensor","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		/// <summary>
		/// This is a read and write int setting, passed through unchanged in both directions.
		/// </summary>
		public virtual int RotateSpecial
		{
			get 
			{
				// Get read property value of RotateSpecial
				int value_ = GetPropertyInt(JNIObjectInstance, "RotateSpecial");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("RotateSpecial", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RotateSpecial","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RotateSpecial","Set to " + value);
				}


				// Set property value of RotateSpecial
				SetPropertyInt(JNIObjectInstance, "RotateSpecial", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setRotateSpecial", java_err_pointer);

				}
			}
		} // end set


		/// <summary>
		/// This is a read and write int setting. Values outside what the driver accepts show up
		/// only as a Java exception after SetPropertyInt.
		/// </summary>
		public virtual int CartridgeNotify
		{
			get 
			{
				// Get read property value of CartridgeNotify
				int value_ = GetPropertyInt(JNIObjectInstance, "CartridgeNotify");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CartridgeNotify", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CartridgeNotify","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CartridgeNotify","Set to " + value);
				}


				// Set property value of CartridgeNotify
				SetPropertyInt(JNIObjectInstance, "CartridgeNotify", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setCartridgeNotify", java_err_pointer);

				}
			}
		} // end set


		/// <summary>
		/// This boolean setting is written through SetPropertyBool, not the int setter. Keep the
		/// typed helper matched to the property's type.
		/// </summary>
		public virtual bool MapCharacterSet
		{
			get 
			{
				// Get read property value of MapCharacterSet
				bool value_ = GetPropertyBool(JNIObjectInstance, "MapCharacterSet");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("MapCharacterSet", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"MapCharacterSet","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"MapCharacterSet","Set to " + value);
				}


				// Set property value of MapCharacterSet
				SetPropertyBool(JNIObjectInstance, "MapCharacterSet", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setMapCharacterSet", java_err_pointer);

				}
			}
		} // end set


		public virtual bool CapSlpDhigh
		{
			get 
			{
				// Get read property value of CapSlpDhigh
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapSlpDhigh");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlpDhigh", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpDhigh","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		/// <summary>
		/// String properties are copied into a caller-allocated buffer of 65536 characters. Its
		/// capacity is passed as the limit, so the buffer and the limit always agree.
		/// </summary>
		public virtual string FontTypefaceList
		{
			get 
			{
				// Get read property value of FontTypefaceList
				StringBuilder value_ = new StringBuilder(65536);
				// The capacity is read back from the builder rather than repeated as a literal.
				// Changing the allocation above therefore changes the limit too.
				GetPropertyString(JNIObjectInstance, "FontTypefaceList", value_, value_.Capacity);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				// The exception check runs before the text is converted. Whatever the buffer holds
				// is still traced and returned when no exception is pending.
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("FontTypefaceList", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"FontTypefaceList","Getting value of " + value_);
				}

				// The result is converted to an immutable string, so callers never share the
				// builder.
				return value_.ToString();
			}
		} // end get


		public virtual bool CapJrnDwideDhigh
		{
			get 
			{
				// Get read property value of CapJrnDwideDhigh
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapJrnDwideDhigh");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapJrnDwideDhigh", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapJrnDwideDhigh","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapSlpNearEndSensor
		{
			get 
			{
				// Get read property value of CapSlpNearEndSensor
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapSlpNearEndSensor");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlpNearEndSensor", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpNearEndSensor","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool RecEmpty 
		{
			get 
			{
				// Get read property value of RecEmpty
				bool value_ = GetPropertyBool(JNIObjectInstance, "RecEmpty");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("RecEmpty", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecEmpty","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int PowerState 
		{
			get 
			{
				// Get read property value of PowerState
				int value_ = GetPropertyInt(JNIObjectInstance, "PowerState");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("PowerState", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PowerState","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int CapSlpColor
		{
			get 
			{
				// Get read property value of CapSlpColor
				int value_ = GetPropertyInt(JNIObjectInstance, "CapSlpColor");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlpColor", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpColor","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapRecBitmap 
		{
			get 
			{
				// Get read property value of CapRecBitmap
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapRecBitmap");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecBitmap", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecBitmap","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		/// <summary>
		/// This is a read and write boolean flag, handled with the same clear, trace, write and
		/// check order as the other setters.
		/// </summary>
		public virtual bool FlagWhenIdle
		{
			get 
			{
				// Get read property value of FlagWhenIdle
				bool value_ = GetPropertyBool(JNIObjectInstance, "FlagWhenIdle");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("FlagWhenIdle", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"FlagWhenIdle","Getting value of " + value_);
				}

				return value_;
			}
			// Clearing first keeps a stale pending exception from being blamed on this write.
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"FlagWhenIdle","Set to " + value);
				}


				// Set property value of FlagWhenIdle
				SetPropertyBool(JNIObjectInstance, "FlagWhenIdle", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setFlagWhenIdle", java_err_pointer);

				}
			}
		} // end set


		public virtual int SlpSidewaysMaxLines
		{
			get 
			{
				// Get read property value of SlpSidewaysMaxLines
				int value_ = GetPropertyInt(JNIObjectInstance, "SlpSidewaysMaxLines");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("SlpSidewaysMaxLines", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpSidewaysMaxLines","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapStatisticsReporting
		{
			get 
			{
				// Get read property value of CapStatisticsReporting
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapStatisticsReporting");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapStatisticsReporting", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapStatisticsReporting","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		/// <summary>
		/// This is a list-valued string capability. It uses the same 65536-character buffer and the
		/// driver's text is returned exactly as received.
		/// </summary>
		public virtual string SlpBitmapRotationList
		{
			get 
			{
				// Get read property value of SlpBitmapRotationList
				StringBuilder value_ = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "SlpBitmapRotationList", value_, value_.Capacity);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("SlpBitmapRotationList", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpBitmapRotationList","Getting value of " + value_);
				}

				return value_.ToString();
			}
		} // end get


		/// <summary>
		/// This int is read-only here: there is no setter, so assignments from callers do not
		/// compile.
		/// </summary>
		public virtual int OutputID
		{
			get 
			{
				// Get read property value of OutputID
				int value_ = GetPropertyInt(JNIObjectInstance, "OutputID");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("OutputID", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"OutputID","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int ErrorStation
		{
			get 
			{
				// Get read property value of ErrorStation
				int value_ = GetPropertyInt(JNIObjectInstance, "ErrorStation");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("ErrorStation", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ErrorStation","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapConcurrentJrnSlp
		{
			get 
			{
				// Get read property value of CapConcurrentJrnSlp
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapConcurrentJrnSlp");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapConcurrentJrnSlp", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapConcurrentJrnSlp","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool SlpNearEnd
		{
			get 
			{
				// Get read property value of SlpNearEnd
				bool value_ = GetPropertyBool(JNIObjectInstance, "SlpNearEnd");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("SlpNearEnd", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpNearEnd","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CoverOpen
		{
			get 
			{
				// Get read property value of CoverOpen
				bool value_ = GetPropertyBool(JNIObjectInstance, "CoverOpen");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CoverOpen", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CoverOpen","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		/// <summary>
		/// This line width can be read and written. The int is forwarded to the driver as given.
		/// </summary>
		public virtual int RecLineChars
		{
			get 
			{
				// Get read property value of RecLineChars
				int value_ = GetPropertyInt(JNIObjectInstance, "RecLineChars");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("RecLineChars", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecLineChars","Getting value of " + value_);
				}

				return value_;
			}
			// The trace entry records the requested width before the driver applies or rejects it.
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecLineChars","Set to " + value);
				}


				// Set property value of RecLineChars
				SetPropertyInt(JNIObjectInstance, "RecLineChars", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setRecLineChars", java_err_pointer);

				}
			}
		} // end set



		public virtual bool CapRecEmptySensor
		{
			get 
			{
				// Get read property value of CapRecEmptySensor
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapRecEmptySensor");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecEmptySensor", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecEmptySensor","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int JrnCartridgeState
		{
			get 
			{
				// Get read property value of JrnCartridgeState
				int value_ = GetPropertyInt(JNIObjectInstance, "JrnCartridgeState");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("JrnCartridgeState", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnCartridgeState","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		/// <summary>
		/// This is a description string read into the same fixed-size buffer as the other string
		/// properties.
		/// </summary>
		public virtual string DeviceControlDescription
		{
			get 
			{
				// Get read property value of DeviceControlDescription
				StringBuilder value_ = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "DeviceControlDescription", value_, value_.Capacity);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("DeviceControlDescription", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DeviceControlDescription","Getting value of " + value_);
				}

				return value_.ToString();
			}
		} // end get


		public virtual bool CapConcurrentRecSlp
		{
			get 
			{
				// Get read property value of CapConcurrentRecSlp
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapConcurrentRecSlp");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapConcurrentRecSlp", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapConcurrentRecSlp","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool JrnEmpty 
		{
			get 
			{
				// Get read property value of JrnEmpty
				bool value_ = GetPropertyBool(JNIObjectInstance, "JrnEmpty");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("JrnEmpty", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnEmpty","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int PageModeDescriptor
		{
			get 
			{
				// Get read property value of PageModeDescriptor
				int value_ = GetPropertyInt(JNIObjectInstance, "PageModeDescriptor");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("PageModeDescriptor", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PageModeDescriptor","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapRec2Color 
		{
			get 
			{
				// Get read property value of CapRec2Color
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapRec2Color");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRec2Color", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRec2Color","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapRecUnderline 
		{
			get 
			{
				// Get read property value of CapRecUnderline
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapRecUnderline");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecUnderline", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecUnderline","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapConcurrentPageMode
		{
			get 
			{
				// Get read property value of CapConcurrentPageMode
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapConcurrentPageMode");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapConcurrentPageMode", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapConcurrentPageMode","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int RecSidewaysMaxLines
		{
			get 
			{
				// Get read property value of RecSidewaysMaxLines
				int value_ = GetPropertyInt(JNIObjectInstance, "RecSidewaysMaxLines");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("RecSidewaysMaxLines", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecSidewaysMaxLines","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		/// <summary>
		/// This is a rotation list read as text through the shared string buffer pattern.
		/// </summary>
		public virtual string RecBarCodeRotationList
		{
			get 
			{
				// Get read property value of RecBarCodeRotationList
				StringBuilder value_ = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "RecBarCodeRotationList", value_, value_.Capacity);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("RecBarCodeRotationList", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecBarCodeRotationList","Getting value of " + value_);
				}

				return value_.ToString();
			}
		} // end get




		/// <summary>
		/// The area is returned as the driver's text form rather than parsed into numbers here.
		/// </summary>
		public virtual string PageModeArea
		{
			get 
			{
				// Get read property value of PageModeArea
				StringBuilder value_ = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "PageModeArea", value_, value_.Capacity);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("PageModeArea", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PageModeArea","Getting value of " + value_);
				}

				return value_.ToString();
			}
		} // end get


		public virtual bool CapUpdateStatistics
		{
			get 
			{
				// Get read property value of CapUpdateStatistics
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapUpdateStatistics");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapUpdateStatistics", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapUpdateStatistics","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		/// <summary>
		/// This list of supported widths arrives as text and is not split or validated on this
		/// side.
		/// </summary>
		public virtual string SlpLineCharsList 
		{
			get 
			{
				// Get read property value of SlpLineCharsList
				StringBuilder value_ = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "SlpLineCharsList", value_, value_.Capacity);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("SlpLineCharsList", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpLineCharsList","Getting value of " + value_);
				}

				return value_.ToString();
			}
		} // end get


		/// <summary>
		/// This line height is read and written as a raw int, passed to the driver unchanged.
		/// </summary>
		public virtual int JrnLineHeight
		{
			get 
			{
				// Get read property value of JrnLineHeight
				int value_ = GetPropertyInt(JNIObjectInstance, "JrnLineHeight");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("JrnLineHeight", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnLineHeight","Getting value of " + value_);
				}

				return value_;
			}
			// Same order as the other setters, so the later exception check reflects only this
			// write.
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnLineHeight","Set to " + value);
				}


				// Set property value of JrnLineHeight
				SetPropertyInt(JNIObjectInstance, "JrnLineHeight", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setJrnLineHeight", java_err_pointer);

				}
			}
		} // end set


		/// <summary>
		/// This line spacing is read and written as a raw int, with no local bounds.
		/// </summary>
		public virtual int JrnLineSpacing
		{
			get 
			{
				// Get read property value of JrnLineSpacing
				int value_ = GetPropertyInt(JNIObjectInstance, "JrnLineSpacing");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("JrnLineSpacing", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnLineSpacing","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnLineSpacing","Set to " + value);
				}


				// Set property value of JrnLineSpacing
				SetPropertyInt(JNIObjectInstance, "JrnLineSpacing", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setJrnLineSpacing", java_err_pointer);

				}
			}
		} // end set


		/// <summary>
		/// This is a read and write boolean mode. The setter forwards the flag and reports any Java
		/// exception raised by the write.
		/// </summary>
		public virtual bool AsyncMode
		{
			get 
			{
				// Get read property value of AsyncMode
				bool value_ = GetPropertyBool(JNIObjectInstance, "AsyncMode");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("AsyncMode", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"AsyncMode","Getting value of " + value_);
				}

				return value_;
			}
			// The state is cleared before writing the mode, so a pending exception from elsewhere
			// is not reported as this write's failure.
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"AsyncMode","Set to " + value);
				}


				// Set property value of AsyncMode
				SetPropertyBool(JNIObjectInstance, "AsyncMode", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setAsyncMode", java_err_pointer);

				}
			}
		} // end set


		/// <summary>
		/// This line width can be read and written, and the int is passed straight through.
		/// </summary>
		public virtual int SlpLineChars
		{
			get 
			{
				// Get read property value of SlpLineChars
				int value_ = GetPropertyInt(JNIObjectInstance, "SlpLineChars");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("SlpLineChars", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpLineChars","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpLineChars","Set to " + value);
				}


				// Set property value of SlpLineChars
				SetPropertyInt(JNIObjectInstance, "SlpLineChars", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setSlpLineChars", java_err_pointer);

				}
			}
		} // end set


		public virtual int CapRecMarkFeed 
		{
			get 
			{
				// Get read property value of CapRecMarkFeed
				int value_ = GetPropertyInt(JNIObjectInstance, "CapRecMarkFeed");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecMarkFeed", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecMarkFeed","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		/// <summary>
		/// This line width can be read and written. Its setter follows the same clear, trace, write
		/// and check order as the others.
		/// </summary>
		public virtual int JrnLineChars
		{
			get 
			{
				// Get read property value of JrnLineChars
				int value_ = GetPropertyInt(JNIObjectInstance, "JrnLineChars");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("JrnLineChars", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnLineChars","Getting value of " + value_);
				}

				return value_;
			}
			// The requested value is traced first, then written. Any exception the driver raises
			// is reported under "setJrnLineChars".
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnLineChars","Set to " + value);
				}


				// Set property value of JrnLineChars
				SetPropertyInt(JNIObjectInstance, "JrnLineChars", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setJrnLineChars", java_err_pointer);

				}
			}
		} // end set


		public virtual bool CapCoverSensor
		{
			get 
			{
				// Get read property value of CapCoverSensor
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapCoverSensor");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapCoverSensor", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapCoverSensor","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapJrn2Color
		{
			get 
			{
				// Get read property value of CapJrn2Color
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapJrn2Color");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapJrn2Color", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapJrn2Color","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapJrnBold
		{
			get 
			{
				// Get read property value of CapJrnBold
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapJrnBold");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapJrnBold", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapJrnBold","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int CapJrnColor
		{
			get 
			{
				// Get read property value of CapJrnColor
				int value_ = GetPropertyInt(JNIObjectInstance, "CapJrnColor");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapJrnColor", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapJrnColor","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapJrnEmptySensor
		{
			get 
			{
				// Get read property value of CapJrnEmptySensor
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapJrnEmptySensor");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapJrnEmptySensor", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapJrnEmptySensor","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapJrnNearEndSensor
		{
			get 
			{
				// Get read property value of CapJrnNearEndSensor
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapJrnNearEndSensor");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapJrnNearEndSensor", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapJrnNearEndSensor","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapJrnUnderline
		{
			get 
			{
				// Get read property value of CapJrnUnderline
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapJrnUnderline");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapJrnUnderline", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapJrnUnderline","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapMapCharacterSet
		{
			get 
			{
				// Get read property value of CapMapCharacterSet
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapMapCharacterSet");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapMapCharacterSet", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapMapCharacterSet","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int CapPowerReporting
		{
			get 
			{
				// Get read property value of CapPowerReporting
				int value_ = GetPropertyInt(JNIObjectInstance, "CapPowerReporting");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapPowerReporting", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapPowerReporting","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapRecBarCode
		{
			get 
			{
				// Get read property value of CapRecBarCode
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapRecBarCode");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecBarCode", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecBarCode","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapRecBold
		{
			get 
			{
				// Get read property value of CapRecBold
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapRecBold");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecBold", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecBold","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int CapRecCartridgeSensor
		{
			get 
			{
				// Get read property value of CapRecCartridgeSensor
				int value_ = GetPropertyInt(JNIObjectInstance, "CapRecCartridgeSensor");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecCartridgeSensor", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecCartridgeSensor","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapRecDhigh
		{
			get 
			{
				// Get read property value of CapRecDhigh
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapRecDhigh");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecDhigh", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecDhigh","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapRecItalic
		{
			get 
			{
				// Get read property value of CapRecItalic
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapRecItalic");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecItalic", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecItalic","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapRecLeft90
		{
			get 
			{
				// Get read property value of CapRecLeft90
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapRecLeft90");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecLeft90", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecLeft90","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapRecNearEndSensor
		{
			get 
			{
				// Get read property value of CapRecNearEndSensor
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapRecNearEndSensor");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecNearEndSensor", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecNearEndSensor","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapRecPapercut
		{
			get 
			{
				// Get read property value of CapRecPapercut
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapRecPapercut");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecPapercut", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecPapercut","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapRecRotate180
		{
			get 
			{
				// Get read property value of CapRecRotate180
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapRecRotate180");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecRotate180", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecRotate180","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapRecStamp
		{
			get 
			{
				// Get read property value of CapRecStamp
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapRecStamp");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapRecStamp", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapRecStamp","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapSlp2Color
		{
			get 
			{
				// Get read property value of CapSlp2Color
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapSlp2Color");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlp2Color", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlp2Color","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapSlpBarCode
		{
			get 
			{
				// Get read property value of CapSlpBarCode
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapSlpBarCode");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlpBarCode", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpBarCode","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapSlpBitmap
		{
			get 
			{
				// Get read property value of CapSlpBitmap
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapSlpBitmap");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlpBitmap", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpBitmap","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapSlpBold
		{
			get 
			{
				// Get read property value of CapSlpBold
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapSlpBold");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlpBold", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpBold","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int CapSlpCartridgeSensor
		{
			get 
			{
				// Get read property value of CapSlpCartridgeSensor
				int value_ = GetPropertyInt(JNIObjectInstance, "CapSlpCartridgeSensor");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlpCartridgeSensor", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpCartridgeSensor","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapSlpFullslip
		{
			get 
			{
				// Get read property value of CapSlpFullslip
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapSlpFullslip");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlpFullslip", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpFullslip","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapSlpItalic
		{
			get 
			{
				// Get read property value of CapSlpItalic
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapSlpItalic");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlpItalic", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpItalic","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapSlpLeft90
		{
			get 
			{
				// Get read property value of CapSlpLeft90
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapSlpLeft90");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlpLeft90", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpLeft90","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapSlpRight90
		{
			get 
			{
				// Get read property value of CapSlpRight90
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapSlpRight90");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlpRight90", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpRight90","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapSlpRotate180
		{
			get 
			{
				// Get read property value of CapSlpRotate180
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapSlpRotate180");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlpRotate180", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpRotate180","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int CapSlpRuledLine
		{
			get 
			{
				// Get read property value of CapSlpRuledLine
				int value_ = GetPropertyInt(JNIObjectInstance, "CapSlpRuledLine");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlpRuledLine", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpRuledLine","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapSlpUnderline
		{
			get 
			{
				// Get read property value of CapSlpUnderline
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapSlpUnderline");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapSlpUnderline", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapSlpUnderline","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapTransaction
		{
			get 
			{
				// Get read property value of CapTransaction
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapTransaction");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapTransaction", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapTransaction","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool CapUpdateFirmware
		{
			get 
			{
				// Get read property value of CapUpdateFirmware
				bool value_ = GetPropertyBool(JNIObjectInstance, "CapUpdateFirmware");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CapUpdateFirmware", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CapUpdateFirmware","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int CharacterSet
		{
			get 
			{
				// Get read property value of CharacterSet
				int value_ = GetPropertyInt(JNIObjectInstance, "CharacterSet");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CharacterSet", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CharacterSet","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CharacterSet","Set to " + value);
				}


				// Set property value of CharacterSet
				SetPropertyInt(JNIObjectInstance, "CharacterSet", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setCharacterSet", java_err_pointer);

				}
			}
		} // end set


		public virtual string CharacterSetList
		{
			get 
			{
				// Get read property value of CharacterSetList
				StringBuilder value_ = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "CharacterSetList", value_, value_.Capacity);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CharacterSetList", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CharacterSetList","Getting value of " + value_);
				}

				return value_.ToString();
			}
		} // end get


		public virtual string CheckHealthText
		{
			get 
			{
				// Get read property value of CheckHealthText
				StringBuilder value_ = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "CheckHealthText", value_, value_.Capacity);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("CheckHealthText", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"CheckHealthText","Getting value of " + value_);
				}

				return value_.ToString();
			}
		} // end get


		public virtual bool Claimed
		{
			get 
			{
				// Get read property value of Claimed
				bool value_ = GetPropertyBool(JNIObjectInstance, "Claimed");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("Claimed", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"Claimed","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool DeviceEnabled
		{
			get 
			{
				// Get read property value of DeviceEnabled
				bool value_ = GetPropertyBool(JNIObjectInstance, "DeviceEnabled");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("DeviceEnabled", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DeviceEnabled","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DeviceEnabled","Set to " + value);
				}


				// Set property value of DeviceEnabled
				SetPropertyBool(JNIObjectInstance, "DeviceEnabled", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setDeviceEnabled", java_err_pointer);

				}
			}
		} // end set


		public virtual int DeviceServiceVersion
		{
			get 
			{
				// Get read property value of DeviceServiceVersion
				int value_ = GetPropertyInt(JNIObjectInstance, "DeviceServiceVersion");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("DeviceServiceVersion", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"DeviceServiceVersion","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int ErrorLevel
		{
			get 
			{
				// Get read property value of ErrorLevel
				int value_ = GetPropertyInt(JNIObjectInstance, "ErrorLevel");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("ErrorLevel", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ErrorLevel","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual string ErrorString
		{
			get 
			{
				// Get read property value of ErrorString
				StringBuilder value_ = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "ErrorString", value_, value_.Capacity);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("ErrorString", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"ErrorString","Getting value of " + value_);
				}

				return value_.ToString();
			}
		} // end get


		public virtual int JrnCurrentCartridge
		{
			get 
			{
				// Get read property value of JrnCurrentCartridge
				int value_ = GetPropertyInt(JNIObjectInstance, "JrnCurrentCartridge");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("JrnCurrentCartridge", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnCurrentCartridge","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnCurrentCartridge","Set to " + value);
				}


				// Set property value of JrnCurrentCartridge
				SetPropertyInt(JNIObjectInstance, "JrnCurrentCartridge", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setJrnCurrentCartridge", java_err_pointer);

				}
			}
		} // end set


		public virtual bool JrnLetterQuality
		{
			get 
			{
				// Get read property value of JrnLetterQuality
				bool value_ = GetPropertyBool(JNIObjectInstance, "JrnLetterQuality");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("JrnLetterQuality", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnLetterQuality","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnLetterQuality","Set to " + value);
				}


				// Set property value of JrnLetterQuality
				SetPropertyBool(JNIObjectInstance, "JrnLetterQuality", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setJrnLetterQuality", java_err_pointer);

				}
			}
		} // end set


		public virtual string JrnLineCharsList
		{
			get 
			{
				// Get read property value of JrnLineCharsList
				StringBuilder value_ = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "JrnLineCharsList", value_, value_.Capacity);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("JrnLineCharsList", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnLineCharsList","Getting value of " + value_);
				}

				return value_.ToString();
			}
		} // end get


		public virtual int JrnLineWidth
		{
			get 
			{
				// Get read property value of JrnLineWidth
				int value_ = GetPropertyInt(JNIObjectInstance, "JrnLineWidth");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("JrnLineWidth", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnLineWidth","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool JrnNearEnd
		{
			get 
			{
				// Get read property value of JrnNearEnd
				bool value_ = GetPropertyBool(JNIObjectInstance, "JrnNearEnd");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("JrnNearEnd", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"JrnNearEnd","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int MapMode
		{
			get 
			{
				// Get read property value of MapMode
				int value_ = GetPropertyInt(JNIObjectInstance, "MapMode");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("MapMode", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"MapMode","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"MapMode","Set to " + value);
				}


				// Set property value of MapMode
				SetPropertyInt(JNIObjectInstance, "MapMode", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setMapMode", java_err_pointer);

				}
			}
		} // end set


		public virtual int PageModePrintDirection
		{
			get 
			{
				// Get read property value of PageModePrintDirection
				int value_ = GetPropertyInt(JNIObjectInstance, "PageModePrintDirection");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("PageModePrintDirection", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PageModePrintDirection","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PageModePrintDirection","Set to " + value);
				}


				// Set property value of PageModePrintDirection
				SetPropertyInt(JNIObjectInstance, "PageModePrintDirection", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setPageModePrintDirection", java_err_pointer);

				}
			}
		} // end set


		public virtual int PageModeStation
		{
			get 
			{
				// Get read property value of PageModeStation
				int value_ = GetPropertyInt(JNIObjectInstance, "PageModeStation");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("PageModeStation", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PageModeStation","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PageModeStation","Set to " + value);
				}


				// Set property value of PageModeStation
				SetPropertyInt(JNIObjectInstance, "PageModeStation", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setPageModeStation", java_err_pointer);

				}
			}
		} // end set


		public virtual int PageModeVerticalPosition
		{
			get 
			{
				// Get read property value of PageModeVerticalPosition
				int value_ = GetPropertyInt(JNIObjectInstance, "PageModeVerticalPosition");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("PageModeVerticalPosition", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PageModeVerticalPosition","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PageModeVerticalPosition","Set to " + value);
				}


				// Set property value of PageModeVerticalPosition
				SetPropertyInt(JNIObjectInstance, "PageModeVerticalPosition", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setPageModeVerticalPosition", java_err_pointer);

				}
			}
		} // end set


		public virtual string PhysicalDeviceDescription
		{
			get 
			{
				// Get read property value of PhysicalDeviceDescription
				StringBuilder value_ = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "PhysicalDeviceDescription", value_, value_.Capacity);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("PhysicalDeviceDescription", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PhysicalDeviceDescription","Getting value of " + value_);
				}

				return value_.ToString();
			}
		} // end get


		public virtual string PhysicalDeviceName
		{
			get 
			{
				// Get read property value of PhysicalDeviceName
				StringBuilder value_ = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "PhysicalDeviceName", value_, value_.Capacity);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("PhysicalDeviceName", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"PhysicalDeviceName","Getting value of " + value_);
				}

				return value_.ToString();
			}
		} // end get


		public virtual string RecBitmapRotationList
		{
			get 
			{
				// Get read property value of RecBitmapRotationList
				StringBuilder value_ = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "RecBitmapRotationList", value_, value_.Capacity);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("RecBitmapRotationList", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecBitmapRotationList","Getting value of " + value_);
				}

				return value_.ToString();
			}
		} // end get


		public virtual int RecCartridgeState
		{
			get 
			{
				// Get read property value of RecCartridgeState
				int value_ = GetPropertyInt(JNIObjectInstance, "RecCartridgeState");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("RecCartridgeState", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecCartridgeState","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int RecCurrentCartridge
		{
			get 
			{
				// Get read property value of RecCurrentCartridge
				int value_ = GetPropertyInt(JNIObjectInstance, "RecCurrentCartridge");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("RecCurrentCartridge", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecCurrentCartridge","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecCurrentCartridge","Set to " + value);
				}


				// Set property value of RecCurrentCartridge
				SetPropertyInt(JNIObjectInstance, "RecCurrentCartridge", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setRecCurrentCartridge", java_err_pointer);

				}
			}
		} // end set


		public virtual bool RecLetterQuality
		{
			get 
			{
				// Get read property value of RecLetterQuality
				bool value_ = GetPropertyBool(JNIObjectInstance, "RecLetterQuality");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("RecLetterQuality", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecLetterQuality","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecLetterQuality","Set to " + value);
				}


				// Set property value of RecLetterQuality
				SetPropertyBool(JNIObjectInstance, "RecLetterQuality", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setRecLetterQuality", java_err_pointer);

				}
			}
		} // end set


		public virtual string RecLineCharsList
		{
			get 
			{
				// Get read property value of RecLineCharsList
				StringBuilder value_ = new StringBuilder(65536);
				GetPropertyString(JNIObjectInstance, "RecLineCharsList", value_, value_.Capacity);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("RecLineCharsList", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecLineCharsList","Getting value of " + value_);
				}

				return value_.ToString();
			}
		} // end get


		public virtual int RecLineHeight
		{
			get 
			{
				// Get read property value of RecLineHeight
				int value_ = GetPropertyInt(JNIObjectInstance, "RecLineHeight");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("RecLineHeight", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecLineHeight","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecLineHeight","Set to " + value);
				}


				// Set property value of RecLineHeight
				SetPropertyInt(JNIObjectInstance, "RecLineHeight", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setRecLineHeight", java_err_pointer);

				}
			}
		} // end set


		public virtual int RecLineSpacing
		{
			get 
			{
				// Get read property value of RecLineSpacing
				int value_ = GetPropertyInt(JNIObjectInstance, "RecLineSpacing");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("RecLineSpacing", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecLineSpacing","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecLineSpacing","Set to " + value);
				}


				// Set property value of RecLineSpacing
				SetPropertyInt(JNIObjectInstance, "RecLineSpacing", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setRecLineSpacing", java_err_pointer);

				}
			}
		} // end set


		public virtual int RecLineWidth
		{
			get 
			{
				// Get read property value of RecLineWidth
				int value_ = GetPropertyInt(JNIObjectInstance, "RecLineWidth");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("RecLineWidth", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecLineWidth","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual bool RecNearEnd
		{
			get 
			{
				// Get read property value of RecNearEnd
				bool value_ = GetPropertyBool(JNIObjectInstance, "RecNearEnd");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("RecNearEnd", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecNearEnd","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int RecSidewaysMaxChars
		{
			get 
			{
				// Get read property value of RecSidewaysMaxChars
				int value_ = GetPropertyInt(JNIObjectInstance, "RecSidewaysMaxChars");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("RecSidewaysMaxChars", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"RecSidewaysMaxChars","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int SlpCurrentCartridge
		{
			get 
			{
				// Get read property value of SlpCurrentCartridge
				int value_ = GetPropertyInt(JNIObjectInstance, "SlpCurrentCartridge");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("SlpCurrentCartridge", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpCurrentCartridge","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpCurrentCartridge","Set to " + value);
				}


				// Set property value of SlpCurrentCartridge
				SetPropertyInt(JNIObjectInstance, "SlpCurrentCartridge", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setSlpCurrentCartridge", java_err_pointer);

				}
			}
		} // end set


		public virtual bool SlpLetterQuality
		{
			get 
			{
				// Get read property value of SlpLetterQuality
				bool value_ = GetPropertyBool(JNIObjectInstance, "SlpLetterQuality");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("SlpLetterQuality", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpLetterQuality","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpLetterQuality","Set to " + value);
				}


				// Set property value of SlpLetterQuality
				SetPropertyBool(JNIObjectInstance, "SlpLetterQuality", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setSlpLetterQuality", java_err_pointer);

				}
			}
		} // end set


		public virtual int SlpLineSpacing
		{
			get 
			{
				// Get read property value of SlpLineSpacing
				int value_ = GetPropertyInt(JNIObjectInstance, "SlpLineSpacing");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("SlpLineSpacing", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpLineSpacing","Getting value of " + value_);
				}

				return value_;
			}
			set
			{
				ClearException(); 
				
				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpLineSpacing","Set to " + value);
				}


				// Set property value of SlpLineSpacing
				SetPropertyInt(JNIObjectInstance, "SlpLineSpacing", value);
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("setSlpLineSpacing", java_err_pointer);

				}
			}
		} // end set


		public virtual int SlpLinesNearEndToEnd
		{
			get 
			{
				// Get read property value of SlpLinesNearEndToEnd
				int value_ = GetPropertyInt(JNIObjectInstance, "SlpLinesNearEndToEnd");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("SlpLinesNearEndToEnd", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpLinesNearEndToEnd","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int SlpPrintSide
		{
			get 
			{
				// Get read property value of SlpPrintSide
				int value_ = GetPropertyInt(JNIObjectInstance, "SlpPrintSide");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("SlpPrintSide", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpPrintSide","Getting value of " + value_);
				}

				return value_;
			}
		} // end get


		public virtual int SlpSidewaysMaxChars
		{
			get 
			{
				// Get read property value of SlpSidewaysMaxChars
				int value_ = GetPropertyInt(JNIObjectInstance, "SlpSidewaysMaxChars");
				// Get native exception occurred if any
				UIntPtr java_err_pointer = ExceptionOccurred();
				if(java_err_pointer.ToUInt64() != 0)
				{
					handleException("SlpSidewaysMaxChars", java_err_pointer);
				}

				if(traceLogger.isActive()) 
				{
					traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,"SlpSidewaysMaxChars","Getting value of " + value_);
				}

				return value_;
			}
		} // end get

	}
}

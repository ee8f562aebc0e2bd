/*
 * Routes OPOS string-property requests from a COM client to properties of the remote printer
 * service, as one part of POSPrinterSO. The client names each property by an integer index.
 * GetPropertyString reads the matching remote property and returns its text. SetPropertyString
 * writes the only property this part accepts. Neither method lets a PointOfServiceException reach
 * the caller: its ErrorCode and ErrorCodeExtended are copied into the shared resultCode and
 * resultCodeExtended fields, and the getter returns "[Error]" instead, so a caller must check
 * those fields after each call.
 */
using System;
using System.Runtime.Remoting;
using System.Diagnostics;

using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.constants;
using ibm.pos.serviceobjects.exceptions;


namespace COMProxy
{
	public partial class POSPrinterSO:IPOSPrinter
	{
		/// <summary>
		/// Returns the current text of the string property chosen by PropIndex, read from
		/// remoteableService on every call. On a PointOfServiceException, or for an index with no
		/// case below, it returns "[Error]" and records the cause in resultCode, plus
		/// resultCodeExtended when an exception was caught.
		/// </summary>
		public string GetPropertyString(int PropIndex)
		{
			// Each trace call sits behind isActive(), so the log strings are only built when
			// tracing is on.
			if( traceLogger.isActive() )
			{
				// For an index with no matching OPOS_POSPrinter member, enum ToString yields the
				// number itself, so the entry trace still shows a readable value.
				traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "(" + PropIndex.ToString() + " - " + ((OPOS_POSPrinter)PropIndex).ToString() + ") - Entry" );
			}

			// Casting an int to an enum never throws in C#, so every index reaches this switch,
			// and any index without a case below falls to default.
			switch((OPOS_POSPrinter)PropIndex)
			{
				case OPOS_POSPrinter.PIDX_CheckHealthText:
					// Every case except ErrorString calls clearErrorCodes before the remote read,
					// so the codes a caller sees afterwards belong to this read.
					clearErrorCodes();
					try	
					{
						// Only PointOfServiceException is caught here; any other exception thrown
						// while reading the remote property passes straight up to the caller.
						string value = remoteableService.CheckHealthText;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"CheckHealthText", "POSException calling remotableService.CheckHealthText(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended);
						}
						// Both codes are copied from the exception, so a caller can read the
						// primary and extended result of the failed read from the shared fields.
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						// The codes set above let callers tell this "[Error]" marker apart from a
						// property whose real text is "[Error]".
						return "[Error]";
					}

				// The same pattern repeats in each case: reset codes, read one remote property,
				// trace it, and return it, or record the exception codes and return the marker.
				case OPOS_POSPrinter.PIDX_CharacterSetList:
					clearErrorCodes();
					try	
					{
						string value = remoteableService.CharacterSetList;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"CharacterSetList", "POSException calling remotableService.CharacterSetList(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended);
						}
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						return "[Error]";
					}

				// Unlike the other cases, this one does not call clearErrorCodes first, so
				// resultCode and resultCodeExtended keep their earlier values unless this read
				// itself throws.
				case OPOS_POSPrinter.PIDX_ErrorString:
					try
					{
						string value  = remoteableService.ErrorString;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"ErrorString", "POSException calling remotableService.ErrorString(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended);
						}
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						return "[Error]";
					}

				case OPOS_POSPrinter.PIDX_FontTypefaceList:
					clearErrorCodes();
					try	
					{
						string value  = remoteableService.FontTypefaceList;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"FontTypefaceList", "POSException calling remotableService.FontTypefaceList(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended);
						}
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						return "[Error]";
					}

				case OPOS_POSPrinter.PIDX_JrnLineCharsList:
					clearErrorCodes();
					try	
					{
						string value = remoteableService.JrnLineCharsList;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"JrnLineCharsList", "POSException calling remotableService.JrnLineCharsList(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended);
						}
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						return "[Error]";
					}

				// PageModeArea is only readable through this interface; SetPropertyString answers
				// OPOS_E_ILLEGAL for its index.
				case OPOS_POSPrinter.PIDX_PageModeArea:
					clearErrorCodes();
					try	
					{
						string value = remoteableService.PageModeArea;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"PageModeArea", "POSException calling remotableService.PageModeArea(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended);
						}
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						return "[Error]";
					}

				// PageModePrintArea is the one property that SetPropertyString below can also
				// write, so a read here returns what the remote service now holds after any such
				// write.
				case OPOS_POSPrinter.PIDX_PageModePrintArea:
					clearErrorCodes();
					try
					{
						string value = remoteableService.PageModePrintArea;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"PageModePrintArea", "POSException calling remotableService.PageModePrintArea(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended);
						}
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						return "[Error]";
					}

				// The index name and the remote property differ: PIDX_DeviceDescription is served
				// from PhysicalDeviceDescription, and the error trace uses the remote name.
				case OPOS_POSPrinter.PIDX_DeviceDescription:
					clearErrorCodes();
					try	
					{
						string value = remoteableService.PhysicalDeviceDescription;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"PhysicalDeviceDescription", "POSException calling remotableService.PhysicalDeviceDescription(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended);
						}
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						return "[Error]";
					}

				// PIDX_DeviceName likewise reads PhysicalDeviceName on the remote service.
				case OPOS_POSPrinter.PIDX_DeviceName:
					clearErrorCodes();
					try	
					{
						string value = remoteableService.PhysicalDeviceName;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"PhysicalDeviceName", "POSException calling remotableService.PhysicalDeviceName(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended );
						}
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						return "[Error]";
					}

				// PIDX_ServiceObjectDescription is served from DeviceServiceDescription, again
				// with the remote name in the error trace.
				case OPOS_POSPrinter.PIDX_ServiceObjectDescription:
					clearErrorCodes();
					try	
					{
						string value = remoteableService.DeviceServiceDescription;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"DeviceServiceDescription", "POSException calling remotableService.DeviceServiceDescription(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended );
						}
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						return "[Error]";
					}

				// The receipt and slip rotation lists and the line-chars lists in the following
				// cases are passed through as the remote service returns them, with no parsing or
				// splitting here.
				case OPOS_POSPrinter.PIDX_RecBarCodeRotationList:
					clearErrorCodes();
					try	
					{
						string value = remoteableService.RecBarCodeRotationList;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"RecBarCodeRotationList", "POSException calling remotableService.RecBarCodeRotationList(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended );
						}
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						return "[Error]";
					}

				case OPOS_POSPrinter.PIDX_RecBitmapRotationList:
					clearErrorCodes();
					try	
					{
						string value = remoteableService.RecBitmapRotationList;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"RecBitmapRotationList", "POSException calling remotableService.RecBitmapRotationList(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended );
						}
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						return "[Error]";
					}

				case OPOS_POSPrinter.PIDX_RecLineCharsList:
					clearErrorCodes();
					try	
					{
						string value = remoteableService.RecLineCharsList;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"RecLineCharsList", "POSException calling remotableService.RecLineCharsList(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended );
						}
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						return "[Error]";
					}

				// Slip-station lists start here and use the same read, trace and error steps as
				// the receipt cases above.
				case OPOS_POSPrinter.PIDX_SlpBarCodeRotationList:
					clearErrorCodes();
					try	
					{
						string value = remoteableService.SlpBarCodeRotationList;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"SlpBarCodeRotationList", "POSException calling remotableService.SlpBarCodeRotationList(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended );
						}
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						return "[Error]";
					}

				case OPOS_POSPrinter.PIDX_SlpBitmapRotationList:
					clearErrorCodes();
					try	
					{
						string value = remoteableService.SlpBitmapRotationList;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"SlpBitmapRotationList", "POSException calling remotableService.SlpBitmapRotationList(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended );
						}
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						return "[Error]";
					}

				case OPOS_POSPrinter.PIDX_SlpLineCharsList:
					clearErrorCodes();
					try	
					{
						string value = remoteableService.SlpLineCharsList;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Verbose, "GetPropertyString" , "String = " + value );
						}
						return value;
					}
					catch(PointOfServiceException poe)
					{
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"SlpLineCharsList", "POSException calling remotableService.SlpLineCharsList(), ErrorCode = "+ poe.ErrorCode + " ErrorCodeExtended = " + poe.ErrorCodeExtended );
						}
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						return "[Error]";
					}
				// An index with no case sets only resultCode. clearErrorCodes is not called in
				// this branch, so resultCodeExtended keeps whatever value the previous call left.
				default:
					resultCode = OPOSConstants.OPOS_E_ILLEGAL;
					return "[Error]";
			}
		}

		/// <summary>
		/// Writes PropIndex's string property on the remote service, and returns nothing. The
		/// outcome is reported only through resultCode and resultCodeExtended, so a caller must
		/// read them after each call.
		/// </summary>
		public void SetPropertyString(int PropIndex, string String)
		{
			// The codes are cleared before the switch, unlike the getter, so both the default
			// branch and a failed write start from freshly cleared codes.
			clearErrorCodes();
    
			switch((OPOS_POSPrinter)PropIndex)
			{
				case OPOS_POSPrinter.PIDX_PageModePrintArea:
					try
					{
						// The string is passed unchanged, with no local check of its format; any
						// rejection comes back from the remote service as a
						// PointOfServiceException.
						remoteableService.PageModePrintArea = String;
					}
					catch(PointOfServiceException poe)
					{
						// The codes are stored before the trace, so the error log prints exactly
						// the values a caller will find in the shared fields.
						resultCode = poe.ErrorCode;
						resultCodeExtended = poe.ErrorCodeExtended;
						if( traceLogger.isActive() )
						{
							traceLogger.Write(TraceLevel.Error,"SetPropertyString", "POSException setting remotableService.PageModePrintArea(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString() );
						}
					}
					// Execution reaches this break after both success and a caught exception;
					// nothing is rethrown.
					break;
				default:
					// Every other index is refused with OPOS_E_ILLEGAL, including PageModeArea and
					// the lists that GetPropertyString can read.
					resultCode = OPOSConstants.OPOS_E_ILLEGAL;
					break;
			}
		}
	}
}

/*
 * Maps index-based property calls onto the typed properties of remoteableService, as part of
 * FiscalPrinterSO. SetPropertyNumber switches on the index cast to OPOS_FiscalPrinter and forwards
 * Number either as an int or as a boolean, where any non-zero value means true. The
 * BinaryConversion index is the one exception: it goes to binaryConverter, gated by a CheckHealth
 * result. GetPropertyString reads one string from the service and returns it, or returns the
 * literal "[Error]". Where a PointOfServiceException is caught, its codes land in the shared
 * resultCode and resultCodeExtended fields instead of reaching the caller. Entry, exit, values and
 * failures are traced only while traceLogger is active.
 */
using System;


using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.constants;
using ibm.pos.serviceobjects.exceptions;

namespace COMProxy
{
	public partial class FiscalPrinterSO : IFiscalPrinter
	{
		/// <summary>
		/// Writes one integer-valued property selected by PropIndex. The outcome is reported only
		/// through resultCode and resultCodeExtended, since the method returns nothing. After an
		/// unknown index or a caught service exception, the codes hold the failure and the method
		/// returns normally.
		/// </summary>
		public void SetPropertyNumber(int PropIndex,int Number)
		{	
			// Resets the codes first, so a case that sets nothing leaves the call reporting
			// success.
			clearErrorCodes();

			// The enum cast is used only to print a readable name; for an index with no enum
			// member, the name prints as the number.
			if (traceLogger.isActive())
			{				
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose,
					"SetPropertyNumber",
					"("+PropIndex+" - "+(OPOS_FiscalPrinter)PropIndex+", "+Number+") - Entry");			
			}			
			
			// Holds the CheckHealth return value, used only by the BinaryConversion case.
			int iResult;
			
			// An int that matches no enum member simply takes the default branch, so the cast
			// needs no range check.
			switch ((OPOS_FiscalPrinter) PropIndex)
			{				
				// Boolean properties follow the same mapping throughout: Number 0 becomes false,
				// and any other value, such as 1, 2 or -1, becomes true.
				case OPOS_FiscalPrinter.PIDX_AsyncMode : // 16002
					try
					{
						if (Number != 0)
						{
							remoteableService.AsyncMode = true;
						}
						else
						{
							remoteableService.AsyncMode = false;
						}
					}
					catch (PointOfServiceException ex)
					{
						// The exception is absorbed here; the caller learns of the failure only by
						// reading resultCode afterwards.
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;

						if (traceLogger.isActive())
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Error,"AsyncMode",
								"POSException calling remotableService.AsyncMode(), resultCode = "
								+ resultCode.ToString()
								+ " extended = " + resultCodeExtended.ToString());
						}
					}
					break;
				// This property is held locally by binaryConverter, not by the remote service, so
				// it is set only after CheckHealth(1) returns an accepted code.
				case OPOS_FiscalPrinter.PIDX_BinaryConversion : // 11
					iResult = CheckHealth(1);
					
					// Three CheckHealth results are accepted: OPOS_SUCCESS, 103 and 105. Any other
					// result blocks the change.
					switch (iResult)
					{
						case OPOSConstants.OPOS_SUCCESS:
						case 103:
						case 105:
							// Overwrites whatever codes were in place at this point, so an
							// accepted CheckHealth result is reported as plain success unless the
							// converter setter throws.
							resultCode = OPOSConstants.OPOS_SUCCESS;
							resultCodeExtended = 0;

							try
							{
								// The cast accepts any int without checking it; only a
								// BinaryConverterException from the setter turns into an error
								// code.
								binaryConverter.BinaryConversion
									= (OPOS_BinaryConversion)Number;
							}
							catch (BinaryConverterException ex)
							{
									// The converter's own codes replace the success set just
									// above.
									resultCode = ex.ErrorCode;
									resultCodeExtended = ex.ErrorCodeExtended;

									if (traceLogger.isActive())
										{
											traceLogger.Write(System.Diagnostics.TraceLevel.Error,"SetPropertyNumber",
												"BinaryConverterException, resultCode = "
												+ resultCode.ToString()
												+ " extended = " + resultCodeExtended.ToString());
										}
								}
							break;

						default:
							// Passes the rejected CheckHealth result through as the call's result.
							// resultCodeExtended is not assigned in this branch, and
							// BinaryConversion is not changed.
							resultCode = iResult;
							break;
					}
					
					break;			

				// Unlike the other boolean cases, this one also records the flag in the local
				// freezeEvents field before pushing it to the service, so both hold the same
				// value.
				case OPOS_FiscalPrinter.PIDX_FreezeEvents : // 4
					if (Number != 0)
					{
						freezeEvents = true;
					}
					else
					{
						freezeEvents = false;
					}
					// No try/catch surrounds this assignment, so an exception from the service is
					// not turned into result codes here.
					remoteableService.FreezeEvents = freezeEvents;
					break;

				// Number is forwarded unchanged; any range checking is up to the service setter.
				case OPOS_FiscalPrinter.PIDX_PowerNotify : // 13
					try
					{
						remoteableService.PowerNotify = Number;
					}
					catch (PointOfServiceException ex)
					{
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;

						if (traceLogger.isActive())
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Error,"PowerNotify",
								"POSException calling remotableService.PowerNotify(), resultCode = "
								+ resultCode.ToString()
								+ " extended = " + resultCodeExtended.ToString());
						}
					}
					break;

				// The PointOfServiceException handler below covers enabling and disabling alike; a
				// failure leaves its codes for the caller to read.
				case OPOS_FiscalPrinter.PIDX_DeviceEnabled : // 3
					try
					{
						if (Number != 0)
						{
							 remoteableService.DeviceEnabled = true;
						}
						else
						{
							remoteableService.DeviceEnabled = false;
						}
					}
					catch (PointOfServiceException ex)
					{
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;

						if (traceLogger.isActive())
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Error,"DeviceEnabled",
								"POSException calling remotableService.DeviceEnabled(), resultCode = "
								+ resultCode.ToString()
								+ " extended = " + resultCodeExtended.ToString());
						}
					}
					break;

				// FiscalReceiptStation, TotalizerType and MessageType all pass Number through
				// unchanged and record the codes from any PointOfServiceException.
				case OPOS_FiscalPrinter.PIDX_FiscalReceiptStation : // 16033
					try
					{
						remoteableService.FiscalReceiptStation = Number;
					}
					catch (PointOfServiceException ex)
					{
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;

						if (traceLogger.isActive())
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Error,"FiscalReceiptStation",
								"POSException calling remotableService.FiscalReceiptStation(), resultCode = "
								+ resultCode.ToString()
								+ " extended = " + resultCodeExtended.ToString());
						}
					}
					break;

				case OPOS_FiscalPrinter.PIDX_TotalizerType : // 16036
					try
					{
						remoteableService.TotalizerType = Number;
					}
					catch (PointOfServiceException ex)
					{
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;

						if (traceLogger.isActive())
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Error,"TotalizerType",
								"POSException calling remotableService.TotalizerType(), resultCode = "
								+ resultCode.ToString()
								+ " extended = " + resultCodeExtended.ToString());
						}
					}
					break;

				case OPOS_FiscalPrinter.PIDX_MessageType : // 16035
					try
					{
						remoteableService.MessageType = Number;
					}
					catch (PointOfServiceException ex)
					{
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;

						if (traceLogger.isActive())
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Error,"MessageType",
								"POSException calling remotableService.MessageType(), resultCode = "
								+ resultCode.ToString()
								+ " extended = " + resultCodeExtended.ToString());
						}
					}
					break;

				// Same non-zero-means-true mapping as AsyncMode; a value of 5, for example, turns
				// duplicate receipts on.
				case OPOS_FiscalPrinter.PIDX_DuplicateReceipt : // 16008
					try
					{
						if (Number != 0)
						{
							remoteableService.DuplicateReceipt = true;
						}
						else
						{
							remoteableService.DuplicateReceipt = false;
						}
					}
					catch (PointOfServiceException ex)
					{
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;

						if (traceLogger.isActive())
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Error,"DuplicateReceipt",
								"POSException calling remotableService.DuplicateReceipt(), resultCode = "
								+ resultCode.ToString()
								+ " extended = " + resultCodeExtended.ToString());
						}
					}
					break;

				// Same boolean mapping. Only the outcome of the assignment is recorded here;
				// nothing further happens in this method after the flag is set.
				case OPOS_FiscalPrinter.PIDX_FlagWhenIdle : // 16013
					try
					{
						if (Number != 0)
						{
							remoteableService.FlagWhenIdle = true;
						}
						else
						{
							remoteableService.FlagWhenIdle = false;
						}
					}
					catch (PointOfServiceException ex)
					{
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;

						if (traceLogger.isActive())
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Error,"FlagWhenIdle",
								"POSException calling remotableService.FlagWhenIdle(), resultCode = "
								+ resultCode.ToString()
								+ " extended = " + resultCodeExtended.ToString());
						}
					}
					break;

				// Number is passed through unchanged as the slip selection value.
				case OPOS_FiscalPrinter.PIDX_SlipSelection : // 16028
					try
					{
						remoteableService.SlipSelection = Number;
					}
					catch (PointOfServiceException ex)
					{
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;

						if (traceLogger.isActive())
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Error,"SlipSelection",
								"POSException calling remotableService.SlipSelection(), resultCode = "
								+ resultCode.ToString()
								+ " extended = " + resultCodeExtended.ToString());
						}
					}
					break;

				// Same boolean mapping as the other flag properties.
				case OPOS_FiscalPrinter.PIDX_CheckTotal: // 16003
					try
					{
						if (Number != 0)
						{
							remoteableService.CheckTotal = true;
						}
						else
						{
							remoteableService.CheckTotal = false;
						}
					}
					catch (PointOfServiceException ex)
					{
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;

						if (traceLogger.isActive())
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Error,"CheckTotal",
								"POSException calling remotableService.CheckTotal(), resultCode = "
								+ resultCode.ToString()
								+ " extended = " + resultCodeExtended.ToString());
						}
					}
					break;

				// ContractorId, FiscalReceiptType and DateType are plain int pass-throughs with
				// the same error capture.
				case OPOS_FiscalPrinter.PIDX_ContractorId: // 16031
					try
					{
						remoteableService.ContractorId = Number;
					}
					catch (PointOfServiceException ex)
					{
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;

						if (traceLogger.isActive())
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Error,"ContractorId",
								"POSException calling remotableService.ContractorId(), resultCode = "
								+ resultCode.ToString()
								+ " extended = " + resultCodeExtended.ToString());
						}
					}
					break;

				case OPOS_FiscalPrinter.PIDX_FiscalReceiptType : // 16034
					try
					{
						remoteableService.FiscalReceiptType = Number;
					}
					catch (PointOfServiceException ex)
					{
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;

						if (traceLogger.isActive())
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Error,"FiscalReceiptType",
								"POSException calling remotableService.FiscalReceiptType(), resultCode = "
								+ resultCode.ToString()
								+ " extended = " + resultCodeExtended.ToString());
						}
					}
					break;

				case OPOS_FiscalPrinter.PIDX_DateType: // 16032
					try
					{
						remoteableService.DateType = Number;
					}
					catch (PointOfServiceException ex)
					{
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;

						if (traceLogger.isActive())
						{
							traceLogger.Write(System.Diagnostics.TraceLevel.Error,"DateType",
								"POSException calling remotableService.DateType(), resultCode = "
								+ resultCode.ToString()
								+ " extended = " + resultCodeExtended.ToString());
						}
					}
					break;

				// Not supported
				case OPOS_FiscalPrinter.PIDX_CountryCode:
					// intentional fall-thru
				default: // unknown property value
					// CountryCode shares this branch with any unmatched index. resultCode becomes
					// 106, resultCodeExtended keeps the zero from clearErrorCodes, and no remote
					// call is made.
					resultCode = 106;
					break;
			}
			
			// The exit trace is written on every path, success or failure, because every case
			// breaks out of the switch and none returns early.
			if (traceLogger.isActive())
			{
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetPropertyNumber",
					"("+PropIndex+" - "+(OPOS_FiscalPrinter)PropIndex+", "+Number+") - Exit");
			}
		}

		/// <summary>
		/// Returns the requested read-only string from the remote service. When the read fails or
		/// the index is unknown, the literal "[Error]" is returned in place of the value, and the
		/// result codes tell the caller whether the read failed.
		/// </summary>
		public string GetPropertyString(int PropIndex)
		{
			// Each case assigns s and returns from inside its try or its catch, so no case reaches
			// the end of the switch.
			string s;
			if (traceLogger.isActive())
			{		
				traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString",
					"("+PropIndex+" - "+((OPOS_FiscalPrinter)PropIndex)+") - Entry");
			}

			// Reading an index that is missing from this switch, including any numeric or writable
			// property, ends in the default branch.
			switch ((OPOS_FiscalPrinter) PropIndex)
			{
				
				// RO string properties

				case OPOS_FiscalPrinter.PIDXS_AdditionalHeader: // 1016004
					// Codes are cleared per case, not at the top of the method, so the ErrorString
					// case can skip the reset.
					clearErrorCodes();
					try
					{
						// The value is returned exactly as the service gives it, with no
						// conversion or default for an empty string.
						s = remoteableService.AdditionalHeader;
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString",
								"String = "+s);
						}
						return s;
					}
					catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException ex)
					{
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Error, "AdditionalHeader",
								"POSException calling remotableService.AdditionalHeader(), ErrorCode = "
								+ ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						// The exception codes are written to the trace and recorded in
						// resultCode and resultCodeExtended.
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						// A caller cannot tell this marker from a genuine property value that
						// happens to be "[Error]"; only resultCode tells the two apart.
						return "[Error]";
					}			
					
				// AdditionalTrailer follows the same pattern as AdditionalHeader: clear codes,
				// read, trace, return, or record codes and return "[Error]".
				case OPOS_FiscalPrinter.PIDXS_AdditionalTrailer: // 1016005
					clearErrorCodes();
					try
					{
						s =	remoteableService.AdditionalTrailer;
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString",
								"String = "+s);
						}
						return s;
					}
					catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException ex)
					{
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Error, "AdditionalTrailer",
								"POSException calling remotableService.AdditionalTrailer(), ErrorCode = "
								+ ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}			

				// CheckHealthText, PredefinedPaymentLines and DeviceServiceDescription each follow
				// that same pattern.
				case OPOS_FiscalPrinter.PIDXS_CheckHealthText: // 1000001
					clearErrorCodes();
					try
					{
						s = remoteableService.CheckHealthText;
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString",
								"String = "+s);
						}
						return s;
					}
					catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException ex)
					{
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CheckHealthText",
								"POSException calling remotableService.CheckHealthText(), ErrorCode = "
								+ ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}			
					
				case OPOS_FiscalPrinter.PIDXS_PredefinedPaymentLines: // 1016002
					clearErrorCodes();
					try
					{
						s = remoteableService.PredefinedPaymentLines;
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString",
								"String = "+s);
						}
						return s;
					}
					catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException ex)
					{
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PredefinedPaymentLines",
								"POSException calling remotableService.PredefinedPaymentLines(), ErrorCode = "
								+ ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}			
				
				case OPOS_FiscalPrinter.PIDXS_DeviceServiceDescription: // 1000004
					clearErrorCodes();
					try
					{
						s = remoteableService.DeviceServiceDescription;
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString",
								"String = "+s);
						}
						return s;
					}
					catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException ex)
					{
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Error, "DeviceServiceDescription",
								"POSException calling remotableService.DeviceServiceDescription(), ErrorCode = "
								+ ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}			
				
				// PhysicalDeviceName uses the same clear, read and capture steps.
				case OPOS_FiscalPrinter.PIDXS_PhysicalDeviceName: // 1000003
					clearErrorCodes();
					try
					{
						s = remoteableService.PhysicalDeviceName;
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString",
								"String = "+s);
						}
						return s;
					}
					catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException ex)
					{
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PhysicalDeviceName",
								"POSException calling remotableService.PhysicalDeviceName(), ErrorCode = "
								+ ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}			
					
				// This is the only case that skips clearErrorCodes, so codes left by the previous
				// call stay readable while the error text is fetched.
				case OPOS_FiscalPrinter.PIDXS_ErrorString: // 1016001
					try
					{
						s = remoteableService.ErrorString;
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString",
								"String = "+s);
						}
						return s;
					}
					catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException ex)
					{
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ErrorString",
								"POSException calling remotableService.ErrorString(), ErrorCode = "
								+ ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						// A failure here is traced but not recorded, so resultCode and
						// resultCodeExtended keep their earlier values and only the "[Error]"
						// return reveals it.
						return "[Error]";
					}			
					
				// PostLine, PhysicalDeviceDescription, PreLine, ChangeDue and ReservedWord all
				// repeat the clear, read and capture pattern.
				case OPOS_FiscalPrinter.PIDXS_PostLine: // 1016007
					clearErrorCodes();
					try
					{
						s = remoteableService.PostLine;
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString",
								"String = "+s);
						}
						return s;
					}
					catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException ex)
					{
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PostLine",
								"POSException calling remotableService.PostLine(), ErrorCode = "
								+ ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}			

				case OPOS_FiscalPrinter.PIDXS_PhysicalDeviceDescription: // 1000002
					clearErrorCodes();
					try
					{
						s = remoteableService.PhysicalDeviceDescription;
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString",
								"String = "+s);
						}
						return s;
					}
					catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException ex)
					{
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PhysicalDeviceDescription",
								"POSException calling remotableService.PhysicalDeviceDescription(), ErrorCode = "
								+ ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}			

				
				case OPOS_FiscalPrinter.PIDXS_PreLine: // 1016008
					clearErrorCodes();
					try
					{
						s = remoteableService.PreLine;
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString",
								"String = "+s);
						}
						return s;
					}
					catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException ex)
					{
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PreLine",
								"POSException calling remotableService.PreLine(), ErrorCode = "
								+ ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}			
						
				// ChangeDue is returned as a string, not parsed into a number.
				case OPOS_FiscalPrinter.PIDXS_ChangeDue: // 1016006
					clearErrorCodes();
					try
					{
						s = remoteableService.ChangeDue;
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString",
								"String = "+s);
						}
						return s;
					}
					catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException ex)
					{
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ChangeDue",
								"POSException calling remotableService.ChangeDue(), ErrorCode = "
								+ ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}			
						
				case OPOS_FiscalPrinter.PIDXS_ReservedWord: // 1016003
					clearErrorCodes();
					try
					{
						s = remoteableService.ReservedWord;
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString",
								"String = "+s);
						}
						return s;
					}
					catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException ex)
					{
						if (traceLogger.isActive())
						{		
							traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ReservedWord",
								"POSException calling remotableService.ReservedWord(), ErrorCode = "
								+ ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
						}
						resultCode = ex.ErrorCode;
						resultCodeExtended = ex.ErrorCodeExtended;
						return "[Error]";
					}			

				// No entry or exit trace is written for this branch apart from the initial entry
				// line.
				default:
					// unknown property value
					resultCode = 106;
					// clearErrorCodes is not called on this path, so resultCodeExtended keeps
					// whatever value an earlier call left, while resultCode becomes 106.
					return "[Error]";
			}
		}
	}
}

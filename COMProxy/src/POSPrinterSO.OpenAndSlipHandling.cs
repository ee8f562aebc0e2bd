/*
 * Forwards OPOS printer calls from the COM side to remoteableService, and turns the outcome into
 * OPOS-style integer results. Every method follows the same sequence: trace entry, clear the error
 * codes, make one remote call, and on PointOfServiceException return its ErrorCode while copying
 * it and ErrorCodeExtended into resultCode and resultCodeExtended. String arguments are passed
 * through binaryConverter.DecodeToString; the print and validate paths also convert the result
 * with DecodeSBCSorDBCSToUnicodeString, using a code page read from property 8002. ValidateData
 * and PrintNormal share a cached codePage field that is filled on first use while
 * askForCharacterSet is true. OpenService sets up tracing, opens the remote service, records
 * openResult and opened, and gives the device name to binaryConverter.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.constants;

namespace COMProxy
{
	public partial class POSPrinterSO : IPOSPrinter
    {
		/// <summary>
		/// Validates arg2 for the station in arg1 by making the same remote call a print would
		/// need, and returns 0 or the remote error code. Only PointOfServiceException is caught
		/// here, so any other exception propagates to the COM caller.
		/// </summary>
		public int ValidateData(int arg1, String arg2) {
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "ValidateData", "(" + arg1.ToString() + ", " + arg2 + ") - Entry");
			// The code page is read once, then cached in the shared codePage field. Clearing the
			// flag means later ValidateData or PrintNormal calls reuse that value and do not query
			// property 8002 again.
			if (askForCharacterSet) {
				codePage = GetPropertyNumber(8002);
				askForCharacterSet = false;
			}
			int returnValue = 0;
			// Error codes are cleared before the remote call. On success nothing below assigns
			// them again, so whatever clearErrorCodes leaves stands as this call's result.
			clearErrorCodes();
			try {
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "validateData(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)))",
						"Calling remotableService.validateData(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)))");
				// The argument is decoded in two stages. DecodeToString runs first, and its output
				// is then converted with the cached codePage, so the code page must already be set
				// by the block above.
				remoteableService.validateData(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)));
			} catch (PointOfServiceException ex) {
				// The returned value and resultCode both come from the same ErrorCode. For
				// example, an exception carrying 111 returns 111 and leaves resultCode at 111,
				// with its extended code in resultCodeExtended.
				returnValue = ex.ErrorCode;
				resultCode = returnValue;
				resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "validateData(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)))", "POSException calling remotableService.validateData(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2))), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
			}
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "ValidateData", "(" + arg1.ToString() + ", " + arg2 + ") - Returning " + returnValue.ToString());
			return returnValue;
		}

		/// <summary>
		/// Starts removal with the timeout or value in arg1. Besides PointOfServiceException, it
		/// catches any other exception and reports it as OPOS_E_FAILURE.
		/// </summary>
		public int BeginRemoval(int arg1)
		{
			// The entry and return traces here are written without the isActive check used for the
			// inner traces.
			traceLogger.Write(TraceLevel.Verbose, "BeginRemoval", "(" + arg1.ToString() + ") - Entry");
			int returnValue = 0;
			clearErrorCodes();
			try {
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "beginRemoval(arg1)", "Calling remotableService.beginRemoval(arg1)");
				remoteableService.beginRemoval(arg1);
			} catch (PointOfServiceException ex) {
				returnValue = ex.ErrorCode;
				resultCode = returnValue;
				resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "beginRemoval(arg1)",
						"POSException calling remotableService.beginRemoval(arg1), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
			} catch (Exception e) {
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "beginRemoval(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				// A non-POS exception maps to OPOS_E_FAILURE in both the return value and
				// resultCode. resultCodeExtended keeps whatever clearErrorCodes left.
				returnValue = OPOS_Constants.OPOS_E_FAILURE;
				resultCode = returnValue;
			}
			traceLogger.Write(TraceLevel.Verbose, "BeginRemoval", "(" + arg1.ToString() + ") - Returning " + returnValue.ToString());
			return returnValue;
		}

		/// <summary>
		/// Prints arg2 on the station given by arg1 and returns 0 or the remote error code. Like
		/// ValidateData, it catches only PointOfServiceException.
		/// </summary>
		public int PrintNormal(int arg1, String arg2) {
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "PrintNormal", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");
			// Shares the lazy code page cache with ValidateData, so whichever of the two runs
			// first performs the single read of property 8002.
			if (askForCharacterSet) {
				codePage = GetPropertyNumber(8002);
				askForCharacterSet = false;
			}
			int returnValue = 0;
			clearErrorCodes();
			try {
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "printNormal(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)) )", 
						"Calling remotableService.printNormal(arg1,binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2))) ");
				// Text is decoded with DecodeToString and then converted using codePage before
				// being sent, so the remote side receives the converted string rather than arg2
				// itself.
				remoteableService.printNormal(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)));
			} catch (PointOfServiceException ex) {
				returnValue = ex.ErrorCode;
				resultCode = returnValue;
				resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "printNormal(arg1,binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)))",
 						"POSException calling remotableService.printNormal(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2))), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
			}
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "PrintNormal", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + returnValue.ToString());
			return returnValue;
		}

		/// <summary>
		/// Begins insertion with arg1 passed through unchanged. Error handling is the same as
		/// BeginRemoval: POS errors keep their code, and anything else becomes OPOS_E_FAILURE.
		/// </summary>
		public int BeginInsertion(int arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "BeginInsertion", "(" + arg1.ToString() + ") - Entry");
			int returnValue = 0;
			clearErrorCodes();
			try
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "beginInsertion(arg1)", "Calling remotableService.beginInsertion(arg1)");
				remoteableService.beginInsertion(arg1);
			}
			catch (PointOfServiceException ex)
			{
				returnValue = ex.ErrorCode;
				resultCode = returnValue;
				resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "beginInsertion(arg1)",
						"POSException calling remotableService.beginInsertion(arg1), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
			} catch (Exception e)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "beginInsertion(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				returnValue = OPOS_Constants.OPOS_E_FAILURE;
				resultCode = returnValue;
			}
			traceLogger.Write(TraceLevel.Verbose, "BeginInsertion", "(" + arg1.ToString() + ") - Returning " + returnValue.ToString());
			return returnValue;
		}

		/// <summary>
		/// Forwards the side selection in arg1 unchanged. A POS error returns its own code, and any
		/// other exception returns OPOS_E_FAILURE.
		/// </summary>
		public int ChangePrintSide(int arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "ChangePrintSide", "(" + arg1.ToString() + ") - Entry");
			int returnValue = 0;
			clearErrorCodes();
			try
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "changePrintSide(arg1)", "Calling remotableService.changePrintSide(arg1)");
				remoteableService.changePrintSide(arg1);
			}
			catch (PointOfServiceException ex)
			{
				returnValue = ex.ErrorCode;
				resultCode = returnValue;
				resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "changePrintSide(arg1)", "POSException calling remotableService.changePrintSide(arg1), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
			} catch (Exception e)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "changePrintSide(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				returnValue = OPOS_Constants.OPOS_E_FAILURE;
				resultCode = returnValue;
			}
			traceLogger.Write(TraceLevel.Verbose, "ChangePrintSide", "(" + arg1.ToString() + ") - Returning " + returnValue.ToString());
			return returnValue;
		}

		/// <summary>
		/// Ends insertion. Takes no arguments and uses the same two-level exception mapping as
		/// BeginInsertion.
		/// </summary>
		public int EndInsertion()
		{
			traceLogger.Write(TraceLevel.Verbose, "EndInsertion", "() - Entry");
			int returnValue = 0;
			clearErrorCodes();
			try
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "endInsertion()", "Calling remotableService.endInsertion()");
				remoteableService.endInsertion();
			}
			catch (PointOfServiceException ex)
			{
				returnValue = ex.ErrorCode;
				resultCode = returnValue;
				resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "endInsertion()", "POSException calling remotableService.endInsertion(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
			} catch (Exception e)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "endInsertion()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				returnValue = OPOS_Constants.OPOS_E_FAILURE;
				resultCode = returnValue;
			}
			traceLogger.Write(TraceLevel.Verbose, "EndInsertion", "() - Returning " + returnValue.ToString());
			return returnValue;
		}

		/// <summary>
		/// Resets the statistics named in arg1. Unlike the print paths, the name only goes through
		/// DecodeToString, with no code page conversion.
		/// </summary>
		public int ResetStatistics(String arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1.ToString() + ") - Entry");
			int returnValue = 0;
			clearErrorCodes();
			try
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "resetStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1))");
				// Only DecodeToString is applied, so the remote call receives that decoded text
				// directly.
				remoteableService.resetStatistics(binaryConverter.DecodeToString(arg1));
			}
			catch (PointOfServiceException ex)
			{
				returnValue = ex.ErrorCode;
				resultCode = returnValue;
				resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
			} catch (Exception e)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				returnValue = OPOS_Constants.OPOS_E_FAILURE;
				resultCode = returnValue;
			}
			traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1.ToString() + ") - Returning " + returnValue.ToString());
			return returnValue;
		}

		/// <summary>
		/// Passes the firmware reference in arg1 through DecodeToString only. POS errors return
		/// their code, and other exceptions return OPOS_E_FAILURE.
		/// </summary>
		public int UpdateFirmware(String arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1.ToString() + ") - Entry");
			int returnValue = 0;
			clearErrorCodes();
			try
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "updateFirmware(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1))");
				remoteableService.updateFirmware(binaryConverter.DecodeToString(arg1));
			}
			catch (PointOfServiceException ex)
			{
				returnValue = ex.ErrorCode;
				resultCode = returnValue;
				resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
			} catch (Exception e)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				returnValue = OPOS_Constants.OPOS_E_FAILURE;
				resultCode = returnValue;
			}
			traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1.ToString() + ") - Returning " + returnValue.ToString());
			return returnValue;
		}

		/// <summary>
		/// Prints two strings with one remote call. It catches only PointOfServiceException, so
		/// other exceptions propagate.
		/// </summary>
		public int PrintTwoNormal(int arg1, String arg2, String arg3)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "PrintTwoNormal", "(" + arg1.ToString() + ", " + arg2 + ", " + arg3 + ") - Entry");
			// This method reads property 8002 on every call into a local variable that hides the
			// cached field. It neither reads nor clears askForCharacterSet, so it does not affect
			// the cache used by ValidateData and PrintNormal.
			int codePage = GetPropertyNumber(8002);
			int returnValue = 0;
			clearErrorCodes();
			try
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "printTwoNormal(arg1,binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)), binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg3)))",
						"Calling remotableService.printTwoNormal(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)), binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg3))");
				// Both strings use the same code page and are evaluated left to right, arg2 before
				// arg3, before the single remote call.
				remoteableService.printTwoNormal(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)), binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg3)));
			}
			catch (PointOfServiceException ex)
			{
				returnValue = ex.ErrorCode;
				resultCode = returnValue;
				resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "printTwoNormal(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)), binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg3)))",
						"POSException calling remotableService.printTwoNormal(arg1, binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg2)), binaryConverter.DecodeSBCSorDBCSToUnicodeString( codePage, binaryConverter.DecodeToString(arg3)), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
			}
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "PrintTwoNormal", "(" + arg1.ToString() + ", " + arg2 + ", " + arg3 + ") - Returning " + returnValue.ToString());
			return returnValue;
		}

		/// <summary>
		/// Opens the remote service for DeviceName and returns 0 or an error code. It also sets
		/// openResult and opened, and configures binaryConverter with the device name.
		/// </summary>
		public int OpenService(String DeviceClass, String DeviceName, [MarshalAs(UnmanagedType.IDispatch)] Object COInterface)
		{
			// Tracing is initialized first with the class and device names, so the isActive checks
			// below reflect this device's trace setup.
			traceLogger.InitializeTrace(DeviceClass, DeviceName);
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface.ToString() + ") - Entry");
			// The COM interface object is stored before the open attempt and stays stored even if
			// the open fails.
			coInterface = COInterface;
			int returnValue = 0;
			clearErrorCodes();
			try
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "OpenService", "Calling remotableService.open()");
				// The current process id is sent along with the device name in the open request.
				remoteableService.open(DeviceName, OPOSAppProcess.Id);
			}
			catch (PointOfServiceException ex) {
				returnValue = ex.ErrorCode;
				resultCode = returnValue;
				resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "OpenService", "POSException calling remotableService.open(), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
			} catch (Exception exception) {
				// Any non-POS exception returns OPOS_E_FAILURE. Unlike the PointOfServiceException
				// path, resultCode is not assigned here, so only the return value carries the
				// failure.
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "OpenService", "Exception Type: " + exception.GetType().ToString() + " calling remotableService.open(), msg  = " + exception.Message);
				returnValue = OPOS_Constants.OPOS_E_FAILURE;
			}
			// Success leaves openResult at 0 and sets opened to true. Any nonzero code, for
			// example 111 from a POS error, sets openResult to 450 and leaves opened unchanged.
			switch (returnValue)
			{
				case 0:
					openResult = 0;
					opened = true;

					break;
				default:
					openResult = 450;
					break;
			}
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "OpenService", "binaryConverter.setDeviceName(" + DeviceName + ")");
			// The device name is passed to binaryConverter whether or not the open succeeded, so
			// later DecodeToString calls run after this has been set.
			binaryConverter.setDeviceName(DeviceName);

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface.ToString() + ") - returning " + returnValue.ToString());
			return returnValue;
		}

		/// <summary>
		/// Sends bitmap settings to the remote service. The four integers pass through unchanged,
		/// and only arg3 is decoded with DecodeToString, with no code page conversion.
		/// </summary>
		public int SetBitmap(int arg1, int arg2, String arg3, int arg4, int arg5)
		{
			traceLogger.Write(TraceLevel.Verbose, "SetBitmap", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ", " + arg5.ToString() + ") - Entry");
			int returnValue = 0;
			clearErrorCodes();
			try
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "setBitmap(arg1, arg2, binaryConverter.DecodeToString(arg3), arg4, arg5)", "Calling remotableService.setBitmap(arg1, arg2, binaryConverter.DecodeToString(arg3), arg4, arg5)");
				remoteableService.setBitmap(arg1, arg2, binaryConverter.DecodeToString(arg3), arg4, arg5);
			}
			catch (PointOfServiceException ex)
			{
				returnValue = ex.ErrorCode;
				resultCode = returnValue;
				resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "setBitmap(arg1, arg2, binaryConverter.DecodeToString(arg3), arg4, arg5)", "POSException calling remotableService.setBitmap(arg1, arg2, binaryConverter.DecodeToString(arg3), arg4, arg5), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
			} catch (Exception e)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "setBitmap(arg1, arg2, binaryConverter.DecodeToString(arg3), arg4, arg5)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				returnValue = OPOS_Constants.OPOS_E_FAILURE;
				resultCode = returnValue;
			}
			traceLogger.Write(TraceLevel.Verbose, "SetBitmap", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ", " + arg5.ToString() + ") - Returning " + returnValue.ToString());
			return returnValue;
		}

		/// <summary>
		/// Requests a health check at the level in arg1. A POS error returns its own code, and any
		/// other exception returns OPOS_E_FAILURE.
		/// </summary>
		public int CheckHealth(int arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1.ToString() + ") - Entry");
			int returnValue = 0;
			clearErrorCodes();
			try
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "checkHealth(arg1)", "Calling remotableService.checkHealth(arg1)");
				remoteableService.checkHealth(arg1);
			}
			catch (PointOfServiceException ex)
			{
				returnValue = ex.ErrorCode;
				resultCode = returnValue;
				resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "checkHealth(arg1)", "POSException calling remotableService.checkHealth(arg1), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
			} catch (Exception e)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "checkHealth(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				returnValue = OPOS_Constants.OPOS_E_FAILURE;
				resultCode = returnValue;
			}
			traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1.ToString() + ") - Returning " + returnValue.ToString());
			return returnValue;
		}

		/// <summary>
		/// Forwards the mark feed type in arg1 unchanged, with the same error mapping as
		/// CheckHealth and the entry and return traces written unconditionally.
		/// </summary>
		public int MarkFeed(int arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "MarkFeed", "(" + arg1.ToString() + ") - Entry");
			int returnValue = 0;
			clearErrorCodes();
			try
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "markFeed(arg1)", "Calling remotableService.markFeed(arg1)");
				remoteableService.markFeed(arg1);
			}
			catch (PointOfServiceException ex)
			{
				returnValue = ex.ErrorCode;
				resultCode = returnValue;
				resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "markFeed(arg1)", "POSException calling remotableService.markFeed(arg1), resultCode = " + resultCode.ToString() + " extended = " + resultCodeExtended.ToString());
			} catch (Exception e)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "markFeed(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				returnValue = OPOS_Constants.OPOS_E_FAILURE;
				resultCode = returnValue;
			}
			traceLogger.Write(TraceLevel.Verbose, "MarkFeed", "(" + arg1.ToString() + ") - Returning " + returnValue.ToString());
			return returnValue;
		}
	}
}

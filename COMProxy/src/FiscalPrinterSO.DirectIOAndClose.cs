/*
 * Forwards fiscal printer calls from the COM side to a remote service object and turns its
 * exceptions into integer result codes. Most methods follow one pattern: call clearErrorCodes,
 * call remoteableService inside a try, and return 0 when the call succeeds. A
 * PointOfServiceException copies its ErrorCode and ErrorCodeExtended into the resultCode and
 * resultCodeExtended fields and returns that code; other exceptions are logged and return
 * OPOS_E_FAILURE. String arguments go through binaryConverter.DecodeToString before they are
 * forwarded, and decimal amounts are scaled by 10000 to longs. CloseService detaches the event
 * wrappers, releases the sponsor and sets remoteableService to null, so any later forwarding call
 * fails.
 */
using System;

using System.Diagnostics;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.events;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.constants;
using System.Runtime.Remoting.Lifetime;
 using System.Text;

namespace COMProxy 
{
	/// <summary>
	/// FiscalPrinter Service Object COM Proxy for Service-Object-Based OPOS implementations.
	/// </summary>
	public partial class FiscalPrinterSO : IFiscalPrinter {

		/******** OPOS methods  ********/ 

		public int DirectIO(int Command,
			ref int Data,
			ref string directIOString) {
			
			// Logs the still-encoded string as the caller passed it, before any decoding.
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"DirectIO", "DirectIO entry - directIOString = " + directIOString);

			// The remote directIO takes an int array by ref, so Data is wrapped in a one-element
			// array here and read back from index 0 after the call.
			int [] dataArray = { Data };

			// Decoded into an object variable because the remote call takes the string by ref as
			// an object. The remote side may replace it, set it to null, or leave it as it was.
			object decodedString = binaryConverter.DecodeToString(directIOString);
			// Stays 0 unless one of the catch blocks below sets it.
			int resultCode = 0;

			// Runs before the try, so error codes from an earlier call never carry over into this
			// result.
			clearErrorCodes();
			try {

				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"directIO(Command, ref dataArray, ref decodedString)",
					"Calling remotableService.directIO(Command, ref dataArray, ref decodedString)");
				// Both ref arguments may come back changed. They are copied back to the caller
				// below even when this call throws, so after a failure the caller gets whatever
				// the variables hold at that point.
				remoteableService.directIO(Command, ref dataArray, ref decodedString);
			} catch (PointOfServiceException e) {
				// Both the local and the field hold the code: the local is returned, and the field
				// keeps it for later reads of the result code.
				resultCode = e.ErrorCode;
				this.resultCode = resultCode;
				resultCodeExtended = e.ErrorCodeExtended;
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"directIO(Command, ref dataArray, ref decodedString)",
					"POSException calling remotableService.directIO(Command, ref dataArray, ref decodedString), resultCode = " + 
					this.resultCode + " extended = " + resultCodeExtended);
			} catch (Exception e) {
				// Any other exception is logged and the method returns OPOS_E_FAILURE.
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"directIO(Command, ref dataArray, ref decodedString)",
					"COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				// This path leaves this.resultCode and resultCodeExtended as clearErrorCodes left
				// them, unlike the PointOfServiceException path.
				resultCode = OPOS_Constants.OPOS_E_FAILURE;
			}
			
			
			// The string returned by the remote side is turned back into the caller's encoding.
			// For example, a decoded "AB" becomes the UTF-8 bytes 0x41 0x42, and
			// binaryConverter.Encode then produces the string handed back through directIOString.
			if(decodedString != null){
				// The direct cast assumes the remote side returned a string in the object
				// variable.
				String decodedStr = (String) decodedString;
				UTF8Encoding utf8Encoding = new UTF8Encoding();
				utf8Encoding.GetByteCount(decodedStr);
				// UTF-8 keeps ASCII characters as single bytes, while other characters take two to
				// four bytes each, so the byte count can exceed the string length.
				byte[] decodedBytes = utf8Encoding.GetBytes(decodedStr);

				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"DirectIO(Command, Data, decodedString)","directIOString BEFORE binaryConverter.Encode=" + decodedStr);
				directIOString = binaryConverter.Encode(decodedBytes); 

				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"DirectIO(Command, Data, decodedString)","directIOString AFTER binaryConverter.Encode=" + directIOString);

			}else{
				// A null from the remote side stays null for the caller and is not encoded.
				directIOString = null;
			}
			// Copies the value the remote call may have changed back into the caller's ref
			// parameter.
			Data = dataArray[0];

			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"DirectIO(Command, Data, decodedString)","Data=" + Data);
			// Returns 0 on success, the service's error code on a PointOfServiceException, or
			// OPOS_E_FAILURE on any other exception.
			return resultCode;
		}



		/// <summary>
		/// Takes no arguments and forwards straight to endItemList. The entry and exit traces are
		/// written without checking traceLogger.isActive, unlike the traces inside the try.
		/// </summary>
		public int EndItemList()
		{
			traceLogger.Write(TraceLevel.Verbose,"EndItemList", "() - Entry");
			int resultCode = 0;
			clearErrorCodes();
			try 
			{

				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"endItemList()",
					"Calling remotableService.endItemList()");
				// Once the service has been closed, remoteableService is null and this call
				// throws. That exception is not a PointOfServiceException, so it is logged
				// and the method returns OPOS_E_FAILURE.
				remoteableService.endItemList();
			} 
			catch (PointOfServiceException e) 
			{
				// Same error capture as in DirectIO: the returned code and the stored code are the
				// same value.
				resultCode = e.ErrorCode;
				this.resultCode = resultCode;
				resultCodeExtended = e.ErrorCodeExtended;
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"endItemList()", "POSException calling remotableService.endItemList(), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
			} 
			catch (Exception e) 
			{
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"endItemList()",
					"COM Exception e.Message " + e.Message + 
					" e.StackTrace " + e.StackTrace);
				resultCode = OPOS_Constants.OPOS_E_FAILURE;
			}
			// The exit trace logs the code that is returned, so the entry and exit lines together
			// show each call's outcome in the log.
			traceLogger.Write(TraceLevel.Verbose,"EndItemList", "() - Returning " + resultCode);
			return resultCode;
		}//endItemList

		/// <summary>
		/// arg2 and arg3 are decoded with DecodeToString when the call is made and are not checked
		/// first. arg1 is passed unchanged.
		/// </summary>
		public int PrintReport(int arg1, 
			string arg2, 
			string arg3)
		{
			traceLogger.Write(TraceLevel.Verbose,"PrintReport", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Entry");
			int resultCode = 0;
			clearErrorCodes();
			try 
			{

				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"printReport(arg1, binaryConverter.DecodeToString(arg2), binaryConverter.DecodeToString(arg3))",
					"Calling remotableService.printReport(arg1, binaryConverter.DecodeToString(arg2), binaryConverter.DecodeToString(arg3))");
				// Both strings are decoded inside the try, so an exception thrown by
				// DecodeToString is caught here as well and gives OPOS_E_FAILURE.
				remoteableService.printReport(arg1, binaryConverter.DecodeToString(arg2), binaryConverter.DecodeToString(arg3));
			} 
			catch (PointOfServiceException e) 
			{
				resultCode = e.ErrorCode;
				this.resultCode = resultCode;
				resultCodeExtended = e.ErrorCodeExtended;
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"printReport(arg1, binaryConverter.DecodeToString(arg2), binaryConverter.DecodeToString(arg3))", "POSException calling remotableService.printReport(arg1, binaryConverter.DecodeToString(arg2), binaryConverter.DecodeToString(arg3)), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
			} 
			catch (Exception e) 
			{
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"printReport(arg1, binaryConverter.DecodeToString(arg2), binaryConverter.DecodeToString(arg3))",
					"COM Exception e.Message " + e.Message + 
					" e.StackTrace " + e.StackTrace);
				resultCode = OPOS_Constants.OPOS_E_FAILURE;
			}
			traceLogger.Write(TraceLevel.Verbose,"PrintReport", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Returning " + resultCode);
			return resultCode;
		}//printReport

		/// <summary>
		/// arg2 and arg5 are decimal amounts that become longs scaled by 10000 on the way to the
		/// service. The two strings are decoded, and arg3 and arg4 are passed unchanged.
		/// </summary>
		public int PrintRecItemVoid(string arg1, 
			decimal arg2, 
			int arg3,
			int arg4,
			decimal arg5,
			string arg6)
		{
			traceLogger.Write(TraceLevel.Verbose,"PrintRecItemVoid", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ", " + arg5 + ", " + arg6 + ") - Entry");
			int resultCode = 0;
			clearErrorCodes();
			try 
			{

				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"printRecItemVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))",
					"Calling remotableService.printRecItemVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))");
				// The cast to long truncates toward zero. For example, 1.2345 becomes 12345,
				// 1.23456 becomes 12345 (the .6 is dropped) and -1.23456 becomes -12345. A product
				// outside the long range throws OverflowException, which the general catch turns
				// into OPOS_E_FAILURE.
				remoteableService.printRecItemVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6));
			} 
			catch (PointOfServiceException e) 
			{
				resultCode = e.ErrorCode;
				this.resultCode = resultCode;
				resultCodeExtended = e.ErrorCodeExtended;
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"printRecItemVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))", "POSException calling remotableService.printRecItemVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6)), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
			} 
			catch (Exception e) 
			{
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"printRecItemVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))",
					"COM Exception e.Message " + e.Message + 
					" e.StackTrace " + e.StackTrace);
				resultCode = OPOS_Constants.OPOS_E_FAILURE;
			}
			traceLogger.Write(TraceLevel.Verbose,"PrintRecItemVoid", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ", " + arg5 + ", " + arg6 + ") - Returning " + resultCode);
			return resultCode;
		}//printRecItemVoid

		/// <summary>
		/// Has the same shape as EndItemList, with no arguments and nothing converted.
		/// </summary>
		public int EndRemoval()
		{
			traceLogger.Write(TraceLevel.Verbose,"EndRemoval", "() - Entry");
			int resultCode = 0;
			clearErrorCodes();
			try 
			{

				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"endRemoval()",
					"Calling remotableService.endRemoval()");
				// Fails with OPOS_E_FAILURE after CloseService, because remoteableService is null
				// by then.
				remoteableService.endRemoval();
			} 
			catch (PointOfServiceException e) 
			{
				resultCode = e.ErrorCode;
				this.resultCode = resultCode;
				resultCodeExtended = e.ErrorCodeExtended;
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"endRemoval()", "POSException calling remotableService.endRemoval(), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
			} 
			catch (Exception e) 
			{
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"endRemoval()",
					"COM Exception e.Message " + e.Message + 
					" e.StackTrace " + e.StackTrace);
				resultCode = OPOS_Constants.OPOS_E_FAILURE;
			}
			traceLogger.Write(TraceLevel.Verbose,"EndRemoval", "() - Returning " + resultCode);
			return resultCode;
		}//endRemoval

		/// <summary>
		/// Uses the same argument conversion as PrintRecItemVoid: amounts are scaled by 10000 and
		/// truncated to long, and the two strings are decoded.
		/// </summary>
		public int PrintRecItemRefundVoid(string arg1, 
			decimal arg2, 
			int arg3,
			int arg4,
			decimal arg5,
			string arg6)
		{
			traceLogger.Write(TraceLevel.Verbose,"PrintRecItemRefundVoid", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ", " + arg5 + ", " + arg6 + ") - Entry");
			int resultCode = 0;
			clearErrorCodes();
			try 
			{

				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"printRecItemRefundVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))",
					"Calling remotableService.printRecItemRefundVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))");
				// For example, a price of 0.99 is sent as 9900, and 2.50005 is sent as 25000
				// (25000.5 truncated).
				remoteableService.printRecItemRefundVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6));
			} 
			catch (PointOfServiceException e) 
			{
				resultCode = e.ErrorCode;
				this.resultCode = resultCode;
				resultCodeExtended = e.ErrorCodeExtended;
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"printRecItemRefundVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))", "POSException calling remotableService.printRecItemRefundVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6)), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
			} 
			catch (Exception e) 
			{
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"printRecItemRefundVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))",
					"COM Exception e.Message " + e.Message + 
					" e.StackTrace " + e.StackTrace);
				resultCode = OPOS_Constants.OPOS_E_FAILURE;
			}
			traceLogger.Write(TraceLevel.Verbose,"PrintRecItemRefundVoid", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ", " + arg5 + ", " + arg6 + ") - Returning " + resultCode);
			return resultCode;
		}//printRecItemRefundVoid

		/// <summary>
		/// Clears the service's error state through the remote call. clearErrorCodes runs first in
		/// this proxy, as in every method here.
		/// </summary>
		public int ClearError()
		{
			traceLogger.Write(TraceLevel.Verbose,"ClearError", "() - Entry");
			int resultCode = 0;
			clearErrorCodes();
			try 
			{

				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"clearError()",
					"Calling remotableService.clearError()");
				// A PointOfServiceException from this call is reported the same way as in the
				// other methods, through the returned code and the stored fields.
				remoteableService.clearError();
			} 
			catch (PointOfServiceException e) 
			{
				resultCode = e.ErrorCode;
				this.resultCode = resultCode;
				resultCodeExtended = e.ErrorCodeExtended;
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"clearError()", "POSException calling remotableService.clearError(), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
			} 
			catch (Exception e) 
			{
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"clearError()",
					"COM Exception e.Message " + e.Message + 
					" e.StackTrace " + e.StackTrace);
				resultCode = OPOS_Constants.OPOS_E_FAILURE;
			}
			traceLogger.Write(TraceLevel.Verbose,"ClearError", "() - Returning " + resultCode);
			return resultCode;
		}//clearError

		/// <summary>
		/// Both arguments are strings and are decoded before they are forwarded.
		/// </summary>
		public int PrintPeriodicTotalsReport(string arg1, 
			string arg2)
		{
			traceLogger.Write(TraceLevel.Verbose,"PrintPeriodicTotalsReport", "(" + arg1 + ", " + arg2 + ") - Entry");
			int resultCode = 0;
			clearErrorCodes();
			try 
			{

				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"printPeriodicTotalsReport(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))",
					"Calling remotableService.printPeriodicTotalsReport(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))");
				// The two DecodeToString calls are evaluated left to right before the remote
				// method runs.
				remoteableService.printPeriodicTotalsReport(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2));
			} 
			catch (PointOfServiceException e) 
			{
				resultCode = e.ErrorCode;
				this.resultCode = resultCode;
				resultCodeExtended = e.ErrorCodeExtended;
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"printPeriodicTotalsReport(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))", "POSException calling remotableService.printPeriodicTotalsReport(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2)), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
			} 
			catch (Exception e) 
			{
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"printPeriodicTotalsReport(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))",
					"COM Exception e.Message " + e.Message + 
					" e.StackTrace " + e.StackTrace);
				resultCode = OPOS_Constants.OPOS_E_FAILURE;
			}
			traceLogger.Write(TraceLevel.Verbose,"PrintPeriodicTotalsReport", "(" + arg1 + ", " + arg2 + ") - Returning " + resultCode);
			return resultCode;
		}//printPeriodicTotalsReport

		/// <summary>
		/// Ends the session with the remote service. The finally block does the teardown whether
		/// close succeeded or threw a PointOfServiceException. The only catch is for
		/// PointOfServiceException, so any other exception from close still runs the finally block
		/// and then leaves this method.
		/// </summary>
		public int CloseService()
		{
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"CloseService", "() - Entry");
			int resultCode = 0;
			clearErrorCodes();
			try 
			{
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"CloseService","remoteableService = " + remoteableService);
				// A null service (never opened, or already closed) skips close. The method then
				// returns 0 and the finally block's cleanup runs again.
				if (remoteableService != null) 
				{
					if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"CloseService",
						"Calling remotableService.close()");
					remoteableService.close();
				}
			} 
			catch (PointOfServiceException e) 
			{
				// A failed close still goes on to full teardown below, and the caller receives the
				// service's error code.
				resultCode = e.ErrorCode;
				this.resultCode = resultCode;
				resultCodeExtended = e.ErrorCodeExtended;
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"CloseService", "POSException calling remotableService.close(), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
			} 
			finally 
			{
				// Each event type is undone in two steps: first the remote service's event is
				// unsubscribed from the wrapper's handler, then the wrapper's local delegate is
				// unsubscribed from this object's handler. The remote step must come first,
				// because its delegate is built from the wrapper, which is nulled right after.
				if (remoteableService != null) 
				{
					// A new delegate over the same target and method compares equal to the one
					// added earlier, so -= removes the earlier subscription.
					remoteableService.statusUpdateEvents -= new StatusUpdateEvent(this.statusUpdateEventWrapper.LocallyHandleStatusUpdate);
				}
				if (statusUpdateEventWrapper != null)
				{
					this.statusUpdateEventWrapper.LocalStatusUpdateDelegate -= new StatusUpdateEvent(onStatusUpdate);
				}
				// Cleared only after both unsubscriptions, since the line before still reads the
				// wrapper.
				this.statusUpdateEventWrapper = null;

				if (remoteableService != null) 
				{
					// Direct IO events are detached in the same order as status updates.
					remoteableService.directIOEvents -= new DirectIOEvent(this.directIOEventWrapper.LocallyHandleDirectIO);
				}
				if (directIOEventWrapper != null)
				{
					this.directIOEventWrapper.LocalDirectIODelegate -= new DirectIOEvent(onDirectIO);
				}
				// After this, direct IO events from the service no longer reach onDirectIO.
				this.directIOEventWrapper = null;

				if (remoteableService != null) 
				{
					// Error events are detached next, following the same two-step pattern.
					remoteableService.errorEvents -= new ErrorEvent(this.errorEventWrapper.LocallyHandleError);
				}
				if (errorEventWrapper != null)
				{
					this.errorEventWrapper.LocalErrorDelegate -= new ErrorEvent(onError);
				}
				this.errorEventWrapper = null;

				if (remoteableService != null) 
				{
					// Output complete events are the last of the four event types to be detached.
					remoteableService.outputCompleteEvents -= new OutputCompleteEvent(this.outputCompleteEventWrapper.LocallyHandleOutputComplete);
				}
				if (outputCompleteEventWrapper != null)
				{
					this.outputCompleteEventWrapper.LocalOutputCompleteDelegate -= new OutputCompleteEvent(onOutputComplete);
				}
				this.outputCompleteEventWrapper = null;
				
				// Runs only when both the sponsor and the service are present. Otherwise opened is
				// not touched here, and the sponsor is kept.
				if(sponsor != null && remoteableService != null) {
					this.opened = false;
					// The sponsor is unregistered from the service before the sponsor itself is
					// closed, and then it is set to null.
					sponsor.Unregister(remoteableService);
					sponsor.Close();
					sponsor = null;
				}
				// Set last, because every step above uses the service reference. From here on the
				// forwarding methods fail with OPOS_E_FAILURE.
				remoteableService = null;
			}
			if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"CloseService", "() - returning " + resultCode);
			return resultCode;
		}//CloseService
		/// <summary>
		/// arg1 is forwarded unchanged to beginRemoval.
		/// </summary>
		public int BeginRemoval(int arg1)
		{
			traceLogger.Write(TraceLevel.Verbose,"BeginRemoval", "(" + arg1 + ") - Entry");
			int resultCode = 0;
			clearErrorCodes();
			try 
			{

				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"beginRemoval(arg1)",
					"Calling remotableService.beginRemoval(arg1)");
				// Follows the same pattern as EndRemoval, with the same failure once the service
				// has been closed.
				remoteableService.beginRemoval(arg1);
			} 
			catch (PointOfServiceException e) 
			{
				resultCode = e.ErrorCode;
				this.resultCode = resultCode;
				resultCodeExtended = e.ErrorCodeExtended;
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"beginRemoval(arg1)", "POSException calling remotableService.beginRemoval(arg1), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
			} 
			catch (Exception e) 
			{
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"beginRemoval(arg1)",
					"COM Exception e.Message " + e.Message + 
					" e.StackTrace " + e.StackTrace);
				resultCode = OPOS_Constants.OPOS_E_FAILURE;
			}
			traceLogger.Write(TraceLevel.Verbose,"BeginRemoval", "(" + arg1 + ") - Returning " + resultCode);
			return resultCode;
		}//beginRemoval

		/// <summary>
		/// arg1 is passed unchanged, and arg2 is decoded from the caller's encoding before it
		/// reaches the service.
		/// </summary>
		public int PrintNormal(int arg1, string arg2)
		{
			traceLogger.Write(TraceLevel.Verbose,"PrintNormal", "(" + arg1 + ", " + arg2 + ") - Entry");
			int resultCode = 0;
			clearErrorCodes();
			try 
			{

				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Verbose,"printNormal(arg1, binaryConverter.DecodeToString(arg2))",
					"Calling remotableService.printNormal(arg1, binaryConverter.DecodeToString(arg2))");
				// An exception thrown while decoding arg2 is caught inside this try and gives
				// OPOS_E_FAILURE.
				remoteableService.printNormal(arg1, binaryConverter.DecodeToString(arg2));
			} 
			catch (PointOfServiceException e) 
			{
				resultCode = e.ErrorCode;
				this.resultCode = resultCode;
				resultCodeExtended = e.ErrorCodeExtended;
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"printNormal(arg1, binaryConverter.DecodeToString(arg2))", "POSException calling remotableService.printNormal(arg1, binaryConverter.DecodeToString(arg2)), resultCode = " + this.resultCode + " extended = " + resultCodeExtended);
			} 
			catch (Exception e) 
			{
				if (traceLogger.isActive()) traceLogger.Write(TraceLevel.Error,"printNormal(arg1, binaryConverter.DecodeToString(arg2))",
					"COM Exception e.Message " + e.Message + 
					" e.StackTrace " + e.StackTrace);
				resultCode = OPOS_Constants.OPOS_E_FAILURE;
			}
			traceLogger.Write(TraceLevel.Verbose,"PrintNormal", "(" + arg1 + ", " + arg2 + ") - Returning " + resultCode);
			// Returns 0 on success, the service's error code on a PointOfServiceException, or
			// OPOS_E_FAILURE otherwise, as the other forwarding methods do.
			return resultCode;
		}//printNormal
	}
}

/*
 * Declares four late-bound COM interfaces through which managed code drives point-of-sale device
 * service objects: a cash drawer, a check scanner, an electronic journal and a fiscal printer.
 * Each member is reached through IDispatch, so the runtime finds it by its DispId and passes
 * arguments as VARIANTs; method names and declaration order play no part in binding. All four
 * share a common core of service calls, such as opening, claiming, releasing and closing the
 * device, DirectIO, health checks, statistics, firmware and event freezing, and each adds its own
 * device operations. Properties are read and written through integer indexes rather than named
 * members, and most methods hand back an int from the service object.
 */
using System;
using System.Runtime.InteropServices;

namespace COMProxy
{
	/// <summary>
	/// The runtime invokes every member through IDispatch::Invoke using the DispId on that member.
	/// Each DispId must therefore match the one the service object publishes, and swapping two
	/// attributes would call the other operation without any error at binding time.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICashDrawer
	{
		/// <summary>
		/// DispIds here run consecutively from 0x6002004 to 0x6002016, one for each of the 19
		/// members. The ref string lets the service object replace the string the caller holds.
		/// </summary>
		[DispId(0x6002004)]
		int RetrieveStatistics(ref string arg1);
		/// <summary>
		/// The version string goes in as a BSTR, and the int passed by reference can be overwritten
		/// by the service object before the call returns.
		/// </summary>
		[DispId(0x6002005)]
		int CompareFirmwareVersion([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2);
		[DispId(0x6002006)]
		int WaitForDrawerClose(int arg1, int arg2, int arg3, int arg4);
		[DispId(0x6002007)]
		int CloseService();
		[DispId(0x6002008)]
		int ReleaseDevice();
		[DispId(0x6002009)]
		int ResetStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x600200a)]
		int UpdateFirmware([MarshalAs(UnmanagedType.BStr)] string arg1);
		/// <summary>
		/// COInterface is marshaled as an IDispatch reference, so the service object receives a
		/// dispatch pointer to whatever object the caller passes. The two name strings cross as
		/// BSTRs, which is the default for string parameters on a dispinterface.
		/// </summary>
		[DispId(0x600200b)]
		int OpenService(string DeviceClass, string DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface);
		[DispId(0x600200c)]
		int UpdateStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x600200d)]
		int CheckHealth(int arg1);
		/// <summary>
		/// Command selects the operation, and both Data and String travel by reference, so each can
		/// carry a value in and a different value back out.
		/// </summary>
		[DispId(0x600200e)]
		int DirectIO(int Command, ref int Data, ref string String);
		[DispId(0x600200f)]
		int OpenDrawer();
		[DispId(0x6002010)]
		int ClaimDevice(int Timeout);
		/// <summary>
		/// The bool crosses as a VARIANT_BOOL, where true is -1 and false is 0.
		/// </summary>
		[DispId(0x6002011)]
		int COFreezeEvents(bool Freeze);
		[DispId(0x6002012)]
		int GetOpenResult();
		/// <summary>
		/// Numeric and string properties are addressed only by an integer index. The setters return
		/// void, so unlike the other members they give no int status back.
		/// </summary>
		[DispId(0x6002013)]
		int GetPropertyNumber(int PropIndex);
		[DispId(0x6002014)]
		void SetPropertyNumber(int PropIndex, int Number);
		[DispId(0x6002015)]
		string GetPropertyString(int PropIndex);
		[DispId(0x6002016)]
		void SetPropertyString(int PropIndex, string String);

	}

	/// <summary>
	/// DispIds in this interface run from 0x6002004 to 0x600201f across its 28 members. The numbers
	/// only identify a member within one interface: 0x6002005, for example, is DefineCropArea here
	/// but CompareFirmwareVersion on ICashDrawer.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICheckScanner
	{
		[DispId(0x6002004)]
		int RetrieveStatistics(ref string arg1);
		[DispId(0x6002005)]
		int DefineCropArea(int arg1, int arg2, int arg3, int arg4, int arg5);
		[DispId(0x6002006)]
		int ClearInput();
		[DispId(0x6002007)]
		int RetrieveImage(int arg1);
		[DispId(0x6002008)]
		int ClearImage(int arg1);
		[DispId(0x6002009)]
		int CloseService();
		[DispId(0x600200a)]
		int CompareFirmwareVersion([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2);
		[DispId(0x600200b)]
		int ReleaseDevice();
		[DispId(0x600200c)]
		int BeginRemoval(int arg1);
		[DispId(0x600200d)]
		int BeginInsertion(int arg1);
		[DispId(0x600200e)]
		int EndInsertion();
		[DispId(0x600200f)]
		int ResetStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x6002010)]
		int UpdateFirmware([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x6002011)]
		int OpenService(string DeviceClass, string DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface);
		[DispId(0x6002012)]
		int StoreImage(int arg1);
		[DispId(0x6002013)]
		int UpdateStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x6002014)]
		int RetrieveMemory(int arg1);
		[DispId(0x6002015)]
		int DirectIO(int Command, ref int Data, ref string String);
		[DispId(0x6002016)]
		int CheckHealth(int arg1);
		[DispId(0x6002017)]
		int ClaimDevice(int Timeout);
		[DispId(0x6002018)]
		int ClearInputProperties();
		[DispId(0x6002019)]
		int EndRemoval();
		[DispId(0x600201a)]
		int COFreezeEvents(bool Freeze);
		[DispId(0x600201b)]
		int GetOpenResult();
		[DispId(0x600201c)]
		int GetPropertyNumber(int PropIndex);
		[DispId(0x600201d)]
		void SetPropertyNumber(int PropIndex, int Number);
		[DispId(0x600201e)]
		string GetPropertyString(int PropIndex);
		[DispId(0x600201f)]
		void SetPropertyString(int PropIndex, string String);
	}

	/// <summary>
	/// DispIds here run from 0x6002004 to 0x6002026 across 35 members. Content querying and
	/// printing each have their own suspend, resume and cancel calls with separate DispIds.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IElectronicJournal
	{
		[DispId(0x6002004)]
		int RetrieveStatistics(ref string arg1);
		[DispId(0x6002005)]
		int ClearInput();
		[DispId(0x6002006)]
		int CloseService();
		[DispId(0x6002007)]
		int ResetStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x6002008)]
		int InitializeMedium([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x6002009)]
		int UpdateFirmware([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x600200a)]
		int ResumeQueryContent();
		[DispId(0x600200b)]
		int OpenService(string DeviceClass, string DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface);
		/// <summary>
		/// The string array is declared [In, Out], so the caller supplies an allocated array and
		/// any element values the service object writes are copied back into it after the call.
		/// </summary>
		[DispId(0x600200c)]
		int RetrieveMarkersDateTime([MarshalAs(UnmanagedType.BStr)] string arg1, [In, Out] string[] arg2);
		[DispId(0x600200d)]
		int QueryContent([MarshalAs(UnmanagedType.BStr)] string arg1, [MarshalAs(UnmanagedType.BStr)] string arg2, [MarshalAs(UnmanagedType.BStr)] string arg3);
		[DispId(0x600200e)]
		int SuspendPrintContent();
		[DispId(0x600200f)]
		int PrintContent([MarshalAs(UnmanagedType.BStr)] string arg1, [MarshalAs(UnmanagedType.BStr)] string arg2);
		[DispId(0x6002010)]
		int CheckHealth(int arg1);
		/// <summary>
		/// Three ints select the marker, and the result comes back through the caller-supplied [In,
		/// Out] array in the same way as the other marker retrieval calls.
		/// </summary>
		[DispId(0x6002011)]
		int RetrieveMarker(int arg1, int arg2, int arg3, [In, Out] string[] arg4);
		[DispId(0x6002012)]
		int AddMarker([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x6002013)]
		int CompareFirmwareVersion([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2);
		[DispId(0x6002014)]
		int ClearOutput();
		[DispId(0x6002015)]
		int RetrieveMarkerByDateTime(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2, [MarshalAs(UnmanagedType.BStr)] string arg3, [In, Out] string[] arg4);
		[DispId(0x6002016)]
		int ReleaseDevice();
		[DispId(0x6002017)]
		int CancelQueryContent();
		[DispId(0x6002018)]
		int ResumePrintContent();
		[DispId(0x6002019)]
		int EraseMedium();
		[DispId(0x600201a)]
		int SuspendQueryContent();
		[DispId(0x600201b)]
		int UpdateStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x600201c)]
		int CancelPrintContent();
		[DispId(0x600201d)]
		int DirectIO(int Command, ref int Data, ref string String);
		[DispId(0x600201e)]
		int RetrieveCurrentMarker(int arg1, [In, Out] string[] arg2);
		[DispId(0x600201f)]
		int ClaimDevice(int Timeout);
		[DispId(0x6002020)]
		int PrintContentFile([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x6002021)]
		int COFreezeEvents(bool Freeze);
		[DispId(0x6002022)]
		int GetOpenResult();
		[DispId(0x6002023)]
		int GetPropertyNumber(int PropIndex);
		[DispId(0x6002024)]
		void SetPropertyNumber(int PropIndex, int Number);
		[DispId(0x6002025)]
		string GetPropertyString(int PropIndex);
		[DispId(0x6002026)]
		void SetPropertyString(int PropIndex, string String);
	}

	/// <summary>
	/// DispIds here run from 0x6002004 to 0x6002053 across 80 members, the largest of the four
	/// interfaces.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IFiscalPrinter
	{
		[DispId(0x6002004)]
		int RetrieveStatistics(ref string arg1);
		[DispId(0x6002005)]
		int BeginFiscalDocument(int arg1);
		/// <summary>
		/// Each decimal marked Currency is marshaled as a COM CURRENCY, a 64-bit integer scaled by
		/// 10,000. For example, 1.2345 crosses as 12345. Digits past the fourth decimal place
		/// cannot be carried, and values beyond about ±922 trillion do not fit.
		/// </summary>
		[DispId(0x6002006)]
		int PrintRecItemFuelVoid([MarshalAs(UnmanagedType.BStr)] string arg1, [MarshalAs(UnmanagedType.Currency)] decimal arg2, int arg3, [MarshalAs(UnmanagedType.Currency)] decimal arg4);
		[DispId(0x6002007)]
		int PrintRecCash([MarshalAs(UnmanagedType.Currency)] decimal arg1);
		[DispId(0x6002008)]
		int PrintRecRefundVoid([MarshalAs(UnmanagedType.BStr)] string arg1, [MarshalAs(UnmanagedType.Currency)] decimal arg2, int arg3);
		[DispId(0x6002009)]
		int PrintRecItem([MarshalAs(UnmanagedType.BStr)] string arg1, [MarshalAs(UnmanagedType.Currency)] decimal arg2, int arg3, int arg4, [MarshalAs(UnmanagedType.Currency)] decimal arg5, [MarshalAs(UnmanagedType.BStr)] string arg6);
		[DispId(0x600200a)]
		int PrintRecItemAdjustmentVoid(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2, [MarshalAs(UnmanagedType.Currency)] decimal arg3, int arg4);
		[DispId(0x600200b)]
		int BeginTraining();
		[DispId(0x600200c)]
		int OpenService(string DeviceClass, string DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface);
		/// <summary>
		/// The date comes back through an out parameter, so the caller does not need to initialize
		/// the string before the call.
		/// </summary>
		[DispId(0x600200d)]
		int GetDate(out string arg1);
		[DispId(0x600200e)]
		int PrintRecTaxID([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x600200f)]
		int CheckHealth(int arg1);
		[DispId(0x6002010)]
		int GetVatEntry(int arg1, int arg2, ref int arg3);
		[DispId(0x6002011)]
		int BeginNonFiscal();
		[DispId(0x6002012)]
		int PrintRecNotPaid([MarshalAs(UnmanagedType.BStr)] string arg1, [MarshalAs(UnmanagedType.Currency)] decimal arg2);
		[DispId(0x6002013)]
		int PrintXReport();
		/// <summary>
		/// The bool crosses as a VARIANT_BOOL with the same -1 and 0 values as on the other
		/// interfaces.
		/// </summary>
		[DispId(0x6002014)]
		int EndFiscalReceipt(bool arg1);
		[DispId(0x6002015)]
		int PrintRecVoid([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x6002016)]
		int ClearOutput();
		[DispId(0x6002017)]
		int SetDate([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x6002018)]
		int PrintDuplicateReceipt();
		[DispId(0x6002019)]
		int PrintRecItemRefund([MarshalAs(UnmanagedType.BStr)] string arg1, [MarshalAs(UnmanagedType.Currency)] decimal arg2, int arg3, int arg4, [MarshalAs(UnmanagedType.Currency)] decimal arg5, [MarshalAs(UnmanagedType.BStr)] string arg6);
		[DispId(0x600201a)]
		int SetPOSID([MarshalAs(UnmanagedType.BStr)] string arg1, [MarshalAs(UnmanagedType.BStr)] string arg2);
		[DispId(0x600201b)]
		int PrintZReport();
		[DispId(0x600201c)]
		int BeginItemList(int arg1);
		[DispId(0x600201d)]
		int PrintPowerLossReport();
		[DispId(0x600201e)]
		int ResetPrinter();
		/// <summary>
		/// This string has no MarshalAs attribute, but on a dispinterface it still crosses as a
		/// BSTR. It therefore reaches the service object in the same form as the attributed strings
		/// elsewhere.
		/// </summary>
		[DispId(0x600201f)]
		int UpdateStatistics(string arg1);
		[DispId(0x6002020)]
		int PrintRecVoidItem([MarshalAs(UnmanagedType.BStr)] string arg1, [MarshalAs(UnmanagedType.Currency)] decimal arg2, int arg3, int arg4, [MarshalAs(UnmanagedType.Currency)] decimal arg5, int arg6);
		[DispId(0x6002021)]
		int DirectIO(int Command, ref int Data, ref string String);
		[DispId(0x6002022)]
		int EndItemList();
		[DispId(0x6002023)]
		int PrintReport(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2, [MarshalAs(UnmanagedType.BStr)] string arg3);
		[DispId(0x6002024)]
		int PrintRecItemVoid([MarshalAs(UnmanagedType.BStr)] string arg1, [MarshalAs(UnmanagedType.Currency)] decimal arg2, int arg3, int arg4, [MarshalAs(UnmanagedType.Currency)] decimal arg5, [MarshalAs(UnmanagedType.BStr)] string arg6);
		[DispId(0x6002025)]
		int EndRemoval();
		[DispId(0x6002026)]
		int PrintRecItemRefundVoid([MarshalAs(UnmanagedType.BStr)] string arg1, [MarshalAs(UnmanagedType.Currency)] decimal arg2, int arg3, int arg4, [MarshalAs(UnmanagedType.Currency)] decimal arg5, [MarshalAs(UnmanagedType.BStr)] string arg6);
		[DispId(0x6002027)]
		int ClearError();
		[DispId(0x6002028)]
		int PrintPeriodicTotalsReport([MarshalAs(UnmanagedType.BStr)] string arg1, [MarshalAs(UnmanagedType.BStr)] string arg2);
		[DispId(0x6002029)]
		int CloseService();
		[DispId(0x600202a)]
		int BeginRemoval(int arg1);
		[DispId(0x600202b)]
		int PrintNormal(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2);
		[DispId(0x600202c)]
		int BeginInsertion(int arg1);
		[DispId(0x600202d)]
		int EndInsertion();
		[DispId(0x600202e)]
		int ResetStatistics(string arg1);
		[DispId(0x600202f)]
		int UpdateFirmware(string arg1);
		[DispId(0x6002030)]
		int EndFixedOutput();
		[DispId(0x6002031)]
		int SetStoreFiscalID([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x6002032)]
		int SetHeaderLine(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2, bool arg3);
		[DispId(0x6002033)]
		int PrintRecSubtotal([MarshalAs(UnmanagedType.Currency)] decimal arg1);
		[DispId(0x6002034)]
		int EndTraining();
		[DispId(0x6002035)]
		int PrintFixedOutput(int arg1, int arg2, [MarshalAs(UnmanagedType.BStr)] string arg3);
		[DispId(0x6002036)]
		int PrintRecItemAdjustment(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2, [MarshalAs(UnmanagedType.Currency)] decimal arg3, int arg4);
		[DispId(0x6002037)]
		int VerifyItem([MarshalAs(UnmanagedType.BStr)] string arg1, int arg2);
		[DispId(0x6002038)]
		int PrintRecItemFuel([MarshalAs(UnmanagedType.BStr)] string arg1, [MarshalAs(UnmanagedType.Currency)] decimal arg2, int arg3, int arg4, [MarshalAs(UnmanagedType.Currency)] decimal arg5, [MarshalAs(UnmanagedType.BStr)] string arg6, [MarshalAs(UnmanagedType.Currency)] decimal arg7, [MarshalAs(UnmanagedType.BStr)] string arg8);
		[DispId(0x6002039)]
		int EndNonFiscal();
		[DispId(0x600203a)]
		int SetTrailerLine(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2, bool arg3);
		[DispId(0x600203b)]
		int SetCurrency(int arg1);
		[DispId(0x600203c)]
		int BeginFiscalReceipt(bool arg1);
		[DispId(0x600203d)]
		int PrintRecSubtotalAdjustment(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2, [MarshalAs(UnmanagedType.Currency)] decimal arg3);
		[DispId(0x600203e)]
		int PrintRecMessage([MarshalAs(UnmanagedType.BStr)] string arg1);
		[DispId(0x600203f)]
		int PrintRecPackageAdjustment(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2, [MarshalAs(UnmanagedType.BStr)] string arg3);
		[DispId(0x6002040)]
		int PrintRecPackageAdjustVoid(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2);
		[DispId(0x6002041)]
		int PrintRecRefund([MarshalAs(UnmanagedType.BStr)] string arg1, [MarshalAs(UnmanagedType.Currency)] decimal arg2, int arg3);
		/// <summary>
		/// Here the version comparison result is an out parameter, whereas the other three
		/// interfaces use ref. The caller need not initialize it, and its prior value is not relied
		/// on.
		/// </summary>
		[DispId(0x6002042)]
		int CompareFirmwareVersion(string arg1, out int arg2);
		[DispId(0x6002043)]
		int ReleaseDevice();
		[DispId(0x6002044)]
		int PrintRecSubtotalAdjustVoid(int arg1, [MarshalAs(UnmanagedType.Currency)] decimal arg2);
		[DispId(0x6002045)]
		int PrintFiscalDocumentLine([MarshalAs(UnmanagedType.BStr)] string arg1);
		/// <summary>
		/// arg2 goes both ways by reference, while arg3 is filled only on return.
		/// </summary>
		[DispId(0x6002046)]
		int GetData(int arg1, ref int arg2, out string arg3);
		[DispId(0x6002047)]
		int EndFiscalDocument();
		[DispId(0x6002048)]
		int SetVatTable();
		/// <summary>
		/// The totalizer value comes back as an out string rather than a Currency decimal, so any
		/// amount it holds arrives as text.
		/// </summary>
		[DispId(0x6002049)]
		int GetTotalizer(int arg1, int arg2, out string arg3);
		/// <summary>
		/// Both amounts are Currency values, limited to four decimal places, and the trailing
		/// string crosses as a BSTR.
		/// </summary>
		[DispId(0x600204a)]
		int PrintRecTotal([MarshalAs(UnmanagedType.Currency)] decimal arg1, [MarshalAs(UnmanagedType.Currency)] decimal arg2, [MarshalAs(UnmanagedType.BStr)] string arg3);
		[DispId(0x600204b)]
		int SetVatValue(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2);
		[DispId(0x600204c)]
		int ClaimDevice(int Timeout);
		[DispId(0x600204d)]
		int BeginFixedOutput(int arg1, int arg2);
		[DispId(0x600204e)]
		int COFreezeEvents(bool Freeze);
		[DispId(0x600204f)]
		int GetOpenResult();
		/// <summary>
		/// The index-based property accessors close this interface at 0x6002050 to 0x6002053. They
		/// follow the same get and set pattern as the other three interfaces but have their own
		/// DispIds.
		/// </summary>
		[DispId(0x6002050)]
		int GetPropertyNumber(int PropIndex);
		[DispId(0x6002051)]
		void SetPropertyNumber(int PropIndex, int Number);
		[DispId(0x6002052)]
		string GetPropertyString(int PropIndex);
		[DispId(0x6002053)]
		void SetPropertyString(int PropIndex, string String);
	}
}

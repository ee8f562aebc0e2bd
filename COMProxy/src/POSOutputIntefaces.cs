/*
 * Declares eight dispatch-only COM interfaces, one per device kind, so calls through them travel
 * over IDispatch and each member is chosen by its dispatch id. Each interface mixes operations
 * specific to its device with a common set of open/close, claim/release, health, statistics,
 * firmware and direct I/O calls. Each interface ends with the same six members, from
 * COFreezeEvents to SetPropertyString. Ids run consecutively from 100671492 inside each interface,
 * so one member name often carries a different id in different interfaces.
 */
using System;
using System.Runtime.InteropServices;

namespace COMProxy
{
  /// <summary>
  /// InterfaceIsIDispatch makes this a pure dispinterface with no custom vtable slots, so the order
  /// of members in the source does not set the layout; the DispId attribute alone decides which
  /// member an Invoke call with a given id reaches.
  /// </summary>
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IHardTotals
  {
    /// <summary>
    /// Ids in this interface step by one from 100671492 up to 100671523. A new member needs an id
    /// not already used here, such as 100671524. Reusing an id would leave two members sharing it.
    /// </summary>
    [DispId(100671492)]
	  int RetrieveStatistics(ref string arg1);
    [DispId(100671493)]	
	  int Write(int arg1, string arg2, int arg3, int arg4);
    [DispId(100671494)]	
	  int CloseService();
    [DispId(100671495)]	
	  int ReleaseFile(int arg1);
    [DispId(100671496)]	
	  int ValidateData(int arg1);
    [DispId(100671497)]	
	  int CommitTrans();
    [DispId(100671498)]	
	  int ResetStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671499)]	
	  int UpdateFirmware([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671500)]	
	  int Rollback();
    [DispId(100671501)]	
	  int Rename(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2);
    [DispId(100671502)]	
      int OpenService(string DeviceClass, String DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface);
    [DispId(100671503)]
	  int Create([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2, int arg3, bool arg4);
    [DispId(100671504)]
	  int CheckHealth(int arg1);
    [DispId(100671505)]
	  int FindByIndex(int arg1, ref string arg2);
    [DispId(100671506)]
	  int BeginTrans();
    [DispId(100671507)]
	  int ClaimFile(int arg1, int arg2);
    [DispId(100671508)]
	  int Read(int arg1, ref string arg2, int arg3, int arg4);
    [DispId(100671509)]
	  int CompareFirmwareVersion([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2);
    [DispId(100671510)]
	  int ReleaseDevice();
    [DispId(100671511)]
	  int SetAll(int arg1, int arg2);
    [DispId(100671512)]
	  int Delete([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671513)]
	  int UpdateStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671514)]
	  int DirectIO(int Command, ref int Data, ref string String);
    [DispId(100671515)]
	  int RecalculateValidationData(int arg1);
    [DispId(100671516)]  
    int ClaimDevice(int Timeout);
    [DispId(100671517)]
	  int Find([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2, ref int arg3);
    [DispId(100671518)]
	  int COFreezeEvents(bool Freeze);
    [DispId(100671519)]
	  int GetOpenResult();
    [DispId(100671520)]
	  int GetPropertyNumber(int PropIndex);
    [DispId(100671521)]
	  void SetPropertyNumber(int PropIndex, int Number);
    [DispId(100671522)]
	  string GetPropertyString(int PropIndex);
    [DispId(100671523)]
	  void SetPropertyString(int PropIndex, string String);
  }

  /// <summary>
  /// Keylock ids restart at 100671492. The same numbers name different members than in IHardTotals:
  /// 100671493 is OpenService here but Write there. Each id must come from this interface's own
  /// list.
  /// </summary>
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IKeylock
  {
    [DispId(100671492)]
    int RetrieveStatistics(ref string arg1);
    [DispId(100671493)]
    int OpenService(string DeviceClass, String DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface);
    [DispId(100671494)]
    int CloseService();
    [DispId(100671495)]
    int CompareFirmwareVersion([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2);
    [DispId(100671496)]
    int ReleaseDevice();
    [DispId(100671497)]
    int UpdateStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671498)]
    int DirectIO(int Command, ref int Data, ref string String);
    [DispId(100671499)]
    int CheckHealth(int arg1);
    [DispId(100671500)]
    int ClaimDevice(int Timeout);
    [DispId(100671501)]
    int ResetStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671502)]
    int WaitForKeylockChange(int arg1, int arg2);
    [DispId(100671503)]
    int UpdateFirmware([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671504)]
    int COFreezeEvents(bool Freeze);
    [DispId(100671505)]
    int GetOpenResult();
    [DispId(100671506)]
    int GetPropertyNumber(int PropIndex);
    [DispId(100671507)]
    void SetPropertyNumber(int PropIndex, int Number);
    [DispId(100671508)]
    string GetPropertyString(int PropIndex);
    [DispId(100671509)]
    void SetPropertyString(int PropIndex, string String);
  }

  /// <summary>
  /// The base id 100671492 belongs to whichever member is listed first. Here that is RefreshWindow,
  /// not RetrieveStatistics, so every shared member sits at an id offset by one compared with
  /// IHardTotals.
  /// </summary>
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface ILineDisplay
  {
    [DispId(100671492)]
    int RefreshWindow(int arg1);
    [DispId(100671493)]
    int RetrieveStatistics(ref string arg1);
    [DispId(100671494)]
    int CloseService();
    [DispId(100671495)]
    int CompareFirmwareVersion([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2);
    [DispId(100671496)]
    int ReleaseDevice();
    [DispId(100671497)]
    int DestroyWindow();
    [DispId(100671498)]
    int DisplayText([MarshalAs(UnmanagedType.BStr)] string arg1, int arg2);
    [DispId(100671499)]
    int ResetStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671500)]
    int ClearDescriptors();
    [DispId(100671501)]
    int ScrollText(int arg1, int arg2);
    [DispId(100671502)]
    int UpdateFirmware([MarshalAs(UnmanagedType.BStr)] string arg1);
    /// <summary>
    /// arg2 has no MarshalAs attribute but still crosses as a BSTR under the default string
    /// marshaling for COM interfaces.
    /// </summary>
    [DispId(100671503)]
    int DefineGlyph(int arg1, string arg2);
    [DispId(100671504)]
    int DisplayTextAt(int arg1, int arg2, [MarshalAs(UnmanagedType.BStr)] string arg3, int arg4);
    [DispId(100671505)]
    int OpenService(string DeviceClass, String DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface);
    /// <summary>
    /// The only value this call returns apart from its int result is written into arg1 through ref.
    /// </summary>
    [DispId(100671506)]
    int ReadCharacterAtCursor(ref int arg1);
    [DispId(100671507)]
    int UpdateStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671508)]
    int SetBitmap(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2, int arg3, int arg4, int arg5);
    [DispId(100671509)]
    int DirectIO(int Command, ref int Data, ref string String);
    [DispId(100671510)]
    int CheckHealth(int arg1);
    [DispId(100671511)]
    int SetDescriptor(int arg1, int arg2);
    [DispId(100671512)]
    int CreateWindow(int arg1, int arg2, int arg3, int arg4, int arg5, int arg6);
    [DispId(100671513)]
    int ClaimDevice(int Timeout);
    [DispId(100671514)]
    int ClearText();
    [DispId(100671515)]
    int DisplayBitmap([MarshalAs(UnmanagedType.BStr)] string arg1, int arg2, int arg3, int arg4);
    [DispId(100671516)]
    int COFreezeEvents(bool Freeze);
    [DispId(100671517)]
    int GetOpenResult();
    [DispId(100671518)]
    int GetPropertyNumber(int PropIndex);
    [DispId(100671519)]
    void SetPropertyNumber(int PropIndex, int Number);
    [DispId(100671520)]
    string GetPropertyString(int PropIndex);
    [DispId(100671521)]
    void SetPropertyString(int PropIndex, string String);
  }

  /// <summary>
  /// Unlike the first three interfaces, CloseService here is 100671495, because ClearInput takes
  /// 100671493 and CompareFirmwareVersion takes 100671494.
  /// </summary>
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IMICR
  {
    [DispId(100671492)]
    int RetrieveStatistics(ref string arg1);
    [DispId(100671493)]
    int ClearInput();
    [DispId(100671494)]
    int CompareFirmwareVersion([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2);
    [DispId(100671495)]
    int CloseService();
    [DispId(100671496)]
    int ReleaseDevice();
    [DispId(100671497)]
    int BeginRemoval(int arg1);
    [DispId(100671498)]
    int BeginInsertion(int arg1);
    [DispId(100671499)]
    int EndInsertion();
    [DispId(100671500)]
    int ResetStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671501)]
    int UpdateFirmware([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671502)]
    int OpenService(string DeviceClass, String DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface);
    [DispId(100671503)]
    int UpdateStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671504)]
    int DirectIO(int Command, ref int Data, ref string String);
    [DispId(100671505)]
    int CheckHealth(int arg1);
    [DispId(100671506)]
    int ClaimDevice(int Timeout);
    [DispId(100671507)]
    int ClearInputProperties();
    [DispId(100671508)]
    int EndRemoval();
    [DispId(100671509)]
    int COFreezeEvents(bool Freeze);
    [DispId(100671510)]
    int GetOpenResult();
    [DispId(100671511)]
    int GetPropertyNumber(int PropIndex);
    [DispId(100671512)]
    void SetPropertyNumber(int PropIndex, int Number);
    [DispId(100671513)]
    string GetPropertyString(int PropIndex);
    [DispId(100671514)]
    void SetPropertyString(int PropIndex, string String);
  }

  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IMSR
  {
    [DispId(100671492)]
    int RetrieveStatistics(ref string arg1);
    /// <summary>
    /// String and string are the same type, so this ref parameter marshals exactly like the
    /// lower-case ones.
    /// </summary>
    [DispId(100671493)]
    int RetrieveDeviceAuthenticationData(ref String arg1);
    [DispId(100671494)]
    int ClearInput();
    [DispId(100671495)]
    int CloseService();
    /// <summary>
    /// The array crosses as a SAFEARRAY of strings. [In, Out] asks the marshaler to copy the
    /// callee's changes back into the caller's array, so the caller must supply an array to receive
    /// them.
    /// </summary>
    [DispId(100671496)]
    int RetrieveCardProperty([MarshalAs(UnmanagedType.BStr)] string arg1, [In, Out] string[] arg2);
    [DispId(100671497)]
    int CompareFirmwareVersion([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2);
    [DispId(100671498)]
    int ReleaseDevice();
    [DispId(100671499)]
    int AuthenticateDevice(string arg1);
    [DispId(100671500)]
    int DeauthenticateDevice(string arg1);
    [DispId(100671501)]
    int ResetStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671502)]
    int UpdateFirmware([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671503)]
    int OpenService(string DeviceClass, String DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface);
    /// <summary>
    /// arg1 is a plain object, so it is marshaled as a VARIANT and its contents decide the COM type
    /// the other side receives.
    /// </summary>
    [DispId(100671504)]
    int WriteTracks(object arg1, int arg2);
    [DispId(100671505)]
    int UpdateKey([MarshalAs(UnmanagedType.BStr)] string arg1, [MarshalAs(UnmanagedType.BStr)] string arg2);
    [DispId(100671506)]
    int UpdateStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671507)]
    int DirectIO(int Command, ref int Data, ref string String);
    [DispId(100671508)]
    int CheckHealth(int arg1);
    [DispId(100671509)]
    int ClaimDevice(int Timeout);
    [DispId(100671510)]
    int ClearInputProperties();
    [DispId(100671511)]
    int COFreezeEvents(bool Freeze);
    [DispId(100671512)]
    int GetOpenResult();
    [DispId(100671513)]
    int GetPropertyNumber(int PropIndex);
    [DispId(100671514)]
    void SetPropertyNumber(int PropIndex, int Number);
    [DispId(100671515)]
    string GetPropertyString(int PropIndex);
    [DispId(100671516)]
    void SetPropertyString(int PropIndex, string String);
  }

  /// <summary>
  /// Ids match IKeylock through ClaimDevice at 100671500. After that, 100671501 is WaitForMotion
  /// and ResetStatistics moves to 100671502, so the two interfaces cannot share an id table.
  /// </summary>
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IMotionSensor
  {
    [DispId(100671492)]
    int RetrieveStatistics(ref string arg1);
    [DispId(100671493)]
    int OpenService(string DeviceClass, String DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface);
    [DispId(100671494)]
    int CloseService();
    [DispId(100671495)]
    int CompareFirmwareVersion([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2);
    [DispId(100671496)]
    int ReleaseDevice();
    [DispId(100671497)]
    int UpdateStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671498)]
    int DirectIO(int Command, ref int Data, ref string String);
    [DispId(100671499)]
    int CheckHealth(int arg1);
    [DispId(100671500)]
    int ClaimDevice(int Timeout);
    /// <summary>
    /// The single Motion-specific operation, taking one int and returning an int result.
    /// </summary>
    [DispId(100671501)]
    int WaitForMotion(int arg1);
    [DispId(100671502)]
    int ResetStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671503)]
    int UpdateFirmware([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671504)]
    int COFreezeEvents(bool Freeze);
    [DispId(100671505)]
    int GetOpenResult();
    [DispId(100671506)]
    int GetPropertyNumber(int PropIndex);
    [DispId(100671507)]
    void SetPropertyNumber(int PropIndex, int Number);
    [DispId(100671508)]
    string GetPropertyString(int PropIndex);
    [DispId(100671509)]
    void SetPropertyString(int PropIndex, string String);
  }

  /// <summary>
  /// ClearInput at 100671494 pushes CloseService and every later shared member up by one compared
  /// with IKeylock. Even so, the interface still ends at 100671509, because it declares the same
  /// number of members.
  /// </summary>
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IPOSKeyboard
  {
    [DispId(100671492)]
    int RetrieveStatistics(ref string arg1);
    [DispId(100671493)]
    int OpenService(string DeviceClass, String DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface);
    [DispId(100671494)]
    int ClearInput();
    [DispId(100671495)]
    int CloseService();
    [DispId(100671496)]
    int CompareFirmwareVersion([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2);
    [DispId(100671497)]
    int ReleaseDevice();
    [DispId(100671498)]
    int UpdateStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671499)]
    int DirectIO(int Command, ref int Data, ref string String);
    [DispId(100671500)]
    int CheckHealth(int arg1);
    [DispId(100671501)]
    int ClaimDevice(int Timeout);
    [DispId(100671502)]
    int ResetStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671503)]
    int UpdateFirmware([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671504)]
    int COFreezeEvents(bool Freeze);
    [DispId(100671505)]
    int GetOpenResult();
    [DispId(100671506)]
    int GetPropertyNumber(int PropIndex);
    [DispId(100671507)]
    void SetPropertyNumber(int PropIndex, int Number);
    [DispId(100671508)]
    string GetPropertyString(int PropIndex);
    [DispId(100671509)]
    void SetPropertyString(int PropIndex, string String);
  }

  /// <summary>
  /// This is the largest interface; its ids run from 100671492 to 100671530. Shared members are
  /// spread among the printing calls, so their ids differ from every other interface.
  /// </summary>
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IPOSPrinter
  { 
    [DispId(100671492)]
    int RetrieveStatistics(ref string arg1);
    [DispId(100671493)]
    int CutPaper(int arg1);
    /// <summary>
    /// DrawRuledLine passes one BSTR among five ints. Argument order must match the declaration,
    /// because IDispatch passes them positionally.
    /// </summary>
    [DispId(100671494)]
    int DrawRuledLine(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2, int arg3, int arg4, int arg5, int arg6);
    [DispId(100671495)]
    int CloseService();
    [DispId(100671496)]
    int ValidateData(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2);
    [DispId(100671497)]
    int BeginRemoval(int arg1);
    [DispId(100671498)]
    int PrintNormal(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2);
    [DispId(100671499)]
    int BeginInsertion(int arg1);
    [DispId(100671500)]
    int ChangePrintSide(int arg1);
    [DispId(100671501)]
    int EndInsertion();
    [DispId(100671502)]
    int ResetStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671503)]
    int UpdateFirmware([MarshalAs(UnmanagedType.BStr)] string arg1);
    /// <summary>
    /// Both text arguments are marshaled as separate BSTRs alongside a leading int.
    /// </summary>
    [DispId(100671504)]
    int PrintTwoNormal(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2, [MarshalAs(UnmanagedType.BStr)] string arg3);
    [DispId(100671505)]
    int OpenService(string DeviceClass, String DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface);
    [DispId(100671506)]
    int SetBitmap(int arg1, int arg2, [MarshalAs(UnmanagedType.BStr)] string arg3, int arg4, int arg5);
    [DispId(100671507)]
    int CheckHealth(int arg1);
    [DispId(100671508)]
    int MarkFeed(int arg1);
    [DispId(100671509)]
    int PrintImmediate(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2);
    [DispId(100671510)]
    int SetLogo(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2);
    [DispId(100671511)]
    int PageModePrint(int arg1);
    [DispId(100671512)]
    int CompareFirmwareVersion([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2);
    [DispId(100671513)]
    int ClearOutput();
    [DispId(100671514)]
    int ReleaseDevice();
    [DispId(100671515)]
    int TransactionPrint(int arg1, int arg2);
    [DispId(100671516)]
    int PrintBitmap(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2, int arg3, int arg4);
    /// <summary>
    /// PrintBarCode has seven parameters, the most of any member here. The data string is the
    /// second argument and the rest are ints.
    /// </summary>
    [DispId(100671517)]
    int PrintBarCode(int arg1, [MarshalAs(UnmanagedType.BStr)] string arg2, int arg3, int arg4, int arg5, int arg6, int arg7);
    /// <summary>
    /// arg2 is declared as String without MarshalAs, so it uses the default BSTR marshaling like
    /// the attributed strings around it.
    /// </summary>
    [DispId(100671518)]
    int PrintMemoryBitmap(int arg1, String arg2, int arg3, int arg4, int arg5);
    [DispId(100671519)]
    int ClearPrintArea();
    [DispId(100671520)]
    int RotatePrint(int arg1, int arg2);
    [DispId(100671521)]
    int UpdateStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);
    [DispId(100671522)]
    int DirectIO(int Command, ref int Data, ref string String);
    [DispId(100671523)]
    int ClaimDevice(int Timeout);
    [DispId(100671524)]
    int EndRemoval();
    [DispId(100671525)]
    int COFreezeEvents(bool Freeze);
    [DispId(100671526)]
    int GetOpenResult();
    [DispId(100671527)]
    int GetPropertyNumber(int PropIndex);
    [DispId(100671528)]
    void SetPropertyNumber(int PropIndex, int Number);
    [DispId(100671529)]
    string GetPropertyString(int PropIndex);
    /// <summary>
    /// The last id in this file, 100671530. A new printer member would take an id after it, or any
    /// other id not yet used in this interface.
    /// </summary>
    [DispId(100671530)]
    void SetPropertyString(int PropIndex, string String);
  }
}

/*
 * Declares three late-bound COM interfaces for scale, scanner and tone indicator service objects,
 * so managed code can call each object through IDispatch. Every call is sent by its DispId, not by
 * name or vtable slot. Each interface starts its IDs at 0x6002004 and counts up in declaration
 * order. So one ID names a different method in each interface: 0x6002007 is ReadWeight on IScale
 * but CloseService on IScanner.
 */
using System;
using System.Runtime.InteropServices;

namespace COMProxy
{
	/// <summary>
	/// Renaming or reordering members here changes nothing at run time, but changing a DispId sends
	/// the call to a different method on the object.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IScale
	{
		[DispId(0x6002004)]
		int RetrieveStatistics(ref string arg1);

		[DispId(0x6002005)]
		int ClearInput();

		[DispId(0x6002006)]
		int CompareFirmwareVersion([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2);

		/// <summary>
		/// The first argument is passed by reference, so the callee can write a value back into it;
		/// the second goes in by value only.
		/// </summary>
		[DispId(0x6002007)]
		int ReadWeight(ref int arg1, int arg2);

		[DispId(0x6002008)]
		int CloseService();

		[DispId(0x6002009)]
		int ReleaseDevice();

		[DispId(0x600200a)]
		int DisplayText([MarshalAs(UnmanagedType.BStr)] string arg1);

		[DispId(0x600200b)]
		int ResetStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);

		[DispId(0x600200c)]
		int UpdateFirmware([MarshalAs(UnmanagedType.BStr)] string arg1);

		[DispId(0x600200d)]
		int ZeroScale();

		/// <summary>
		/// Parameters without MarshalAs still travel as BSTR, the default for strings on COM
		/// interfaces. COInterface is handed over as an IDispatch pointer, so the object passed
		/// must expose IDispatch.
		/// </summary>
		[DispId(0x600200e)]
		int OpenService(string DeviceClass, string DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface);

		[DispId(0x600200f)]
		int UpdateStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);

		[DispId(0x6002010)]
		int CheckHealth(int arg1);

		/// <summary>
		/// Data and String are in/out, so the service may replace either one.
		/// </summary>
		[DispId(0x6002011)]
		int DirectIO(int Command, ref int Data, ref string String);

		[DispId(0x6002012)]
		int ClaimDevice(int Timeout);

		[DispId(0x6002013)]
		int COFreezeEvents(bool Freeze);

		[DispId(0x6002014)]
		int GetOpenResult();

		[DispId(0x6002015)]
		int GetPropertyNumber(int PropIndex);

		/// <summary>
		/// The setters return nothing, so a failure can only reach the caller as an exception
		/// raised from a failing HRESULT.
		/// </summary>
		[DispId(0x6002016)]
		void SetPropertyNumber(int PropIndex, int Number);

		[DispId(0x6002017)]
		string GetPropertyString(int PropIndex);

		[DispId(0x6002018)]
		void SetPropertyString(int PropIndex, string String);
		
		/// <summary>
		/// Currency marshals the decimal as a COM CY, a 64-bit integer scaled by 10,000, so 1.2345
		/// is sent as 12345 and only four decimal places fit.
		/// </summary>
		[DispId(0x6002019)]
		void SetUnitPrice([In, MarshalAs(UnmanagedType.Currency)]
			decimal unitPrice);

		/// <summary>
		/// The returned CY is scaled back the other way, so 12345 arrives as 1.2345m.
		/// </summary>
		[DispId(0x600201a)]
		[return: MarshalAs(UnmanagedType.Currency)]
		decimal GetUnitPrice();

		[DispId(0x600201b)]
		[return: MarshalAs(UnmanagedType.Currency)]
		decimal GetSalesPrice();
	};


	/// <summary>
	/// This interface has no weight, text or price members, so its shared members sit at lower IDs
	/// than the matching ones in IScale.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IScanner
	{
		[DispId(0x6002004)]
		int RetrieveStatistics(ref string arg1);

		[DispId(0x6002005)]
		int ClearInput();

		[DispId(0x6002006)]
		int CompareFirmwareVersion([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2);

		[DispId(0x6002007)]
		int CloseService();

		[DispId(0x6002008)]
		int ReleaseDevice();

		[DispId(0x6002009)]
		int ResetStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);

		[DispId(0x600200a)]
		int UpdateFirmware([MarshalAs(UnmanagedType.BStr)] string arg1);

		[DispId(0x600200b)]
		int OpenService(string DeviceClass, string DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface);

		[DispId(0x600200c)]
		int UpdateStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);

		[DispId(0x600200d)]
		int CheckHealth(int arg1);

		[DispId(0x600200e)]
		int DirectIO(int Command, ref int Data, ref string String);

		[DispId(0x600200f)]
		int ClaimDevice(int Timeout);

		[DispId(0x6002010)]
		int ClearInputProperties();

		[DispId(0x6002011)]
		int COFreezeEvents(bool Freeze);

		[DispId(0x6002012)]
		int GetOpenResult();

		[DispId(0x6002013)]
		int GetPropertyNumber(int PropIndex);

		[DispId(0x6002014)]
		void SetPropertyNumber(int PropIndex, int Number);

		[DispId(0x6002015)]
		string GetPropertyString(int PropIndex);

		[DispId(0x6002016)]
		void SetPropertyString(int PropIndex, string String);
	};


        /// <summary>
        /// The IDs of shared members here follow this interface's own order and do not line up with
        /// IScale or IScanner.
        /// </summary>
        [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        public interface IToneIndicator
        {
            [DispId(0x6002004)]
            int RetrieveStatistics(ref string arg1);

            [DispId(0x6002005)]
            int CompareFirmwareVersion([MarshalAs(UnmanagedType.BStr)] string arg1, ref int arg2);

            [DispId(0x6002006)]
            int ClearOutput();

            [DispId(0x6002007)]
            int CloseService();

            [DispId(0x6002008)]
            int ReleaseDevice();

            [DispId(0x6002009)]
            int Sound(int arg1, int arg2);

            [DispId(0x600200a)]
            int ResetStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);

            [DispId(0x600200b)]
            int UpdateFirmware([MarshalAs(UnmanagedType.BStr)] string arg1);

            /// <summary>
            /// The same DispId 0x600200c is UpdateFirmware on IScale and OpenService on IScanner,
            /// so each interface must be bound only to its own kind of object.
            /// </summary>
            [DispId(0x600200c)]
            int OpenService(string DeviceClass, string DeviceName, 
                [MarshalAs(UnmanagedType.IDispatch)] object COInterface);

            [DispId(0x600200d)]
            int UpdateStatistics([MarshalAs(UnmanagedType.BStr)] string arg1);

            [DispId(0x600200e)]
            int SoundImmediate();

			[DispId(0x600200f)]
            int CheckHealth(int arg1);

			[DispId(0x6002010)]
            int DirectIO(int Command, ref int Data, ref string String);

			[DispId(0x6002011)]
			int ClaimDevice(int Timeout);

			[DispId(0x6002012)]
            int COFreezeEvents(bool Freeze);

			[DispId(0x6002013)]
			int GetOpenResult();

			[DispId(0x6002014)]
			int GetPropertyNumber(int PropIndex);

			[DispId(0x6002015)]
			void SetPropertyNumber(int PropIndex, int Number);

			[DispId(0x6002016)]
			string GetPropertyString(int PropIndex);

			[DispId(0x6002017)]
			void SetPropertyString(int PropIndex, string String);
		}

}

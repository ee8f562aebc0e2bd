/*
 * Declares the COM interface through which clients reach CDirectIOXMLConverter. Its methods come
 * in families per payload: a ...XML method turns plain arguments into an XML string, and a decoder
 * fills ref parameters back from that string. For the four object payloads, an ...Object decoder
 * returns the whole data object. Every decoder returns a status string instead of throwing. The
 * fixed GUID names the interface to COM. Because early-bound COM clients reach members by their
 * position in the interface, reordering or inserting members here breaks clients compiled against
 * it.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace ibm.opos.gateway
{
	[Guid("0D1F1D90-0D92-34E0-9D2A-2C89FDBF14D3")]
	public interface IDirectIOXMLConverter
	{
		string GetFiscalInformationXML(
			int FiscalCountry,
			bool FiscalPowerInterrupted,
			int FiscalVersion);

		string GetFiscalInformation(
			string XML,
			ref int FiscalCountry,
			ref bool FiscalPowerInterrupted,
			ref int FiscalVersion);

		string GetFiscalInformationObject(
			string XML,
			ref FiscalInformation obj);

		string GetDirectIOFontInfo(
			string XML,
			ref int Station,
			ref int FontNumber,
			ref string FileName);

		string GetDirectIOFontInfoXML(
			int Station,
			int FontNumber,
			string FileName);

		string GetDirectIOFontInfoObject(string XML, ref DirectIOFontInfo obj);

		string GetPrintGetDirectIOFontInfoXML( 
									  int[] receiptCharacterSet,
									  int[] slipCharacterSet,
									  byte dBCSCodePage,
									  byte matrixImpactCodePage,
									  byte[] matrixUDThermalCodePage1,
									  byte[] matrixUDThermalCodePage2,
									  byte[] matrixUDThermalCodePage3,
									  byte[] matrixUDThermalCodePage4,
									  byte[] matrixUDImpactCodePage1,
									  byte[] matrixUDImpactCodePage2,
									  int dBCSAddressVector1,
									  int dBCSAddressVector2,
									  int dBCSAddressVector3);

		string GetPrintGetDirectIOFontInfo(
			string XML, 
			ref int[]  receiptCharacterSet,
			ref int[]  slipCharacterSet,
			ref byte   dBCSCodePage,
			ref byte   matrixImpactCodePage,
			ref byte[] matrixUDThermalCodePage1,
			ref byte[] matrixUDThermalCodePage2,
			ref byte[] matrixUDThermalCodePage3,
			ref byte[] matrixUDThermalCodePage4,
			ref byte[] matrixUDImpactCodePage1,
			ref byte[] matrixUDImpactCodePage2,
			ref int dBCSAddressVector1,
			ref int dBCSAddressVector2,
			ref int dBCSAddressVector3);

		string GetPrintGetDirectIOFontInfoObject(string XML, ref PrintGetDirectIOFontInfo obj);

		string GetDBCSFontInfoXML(string FileName);

		string GetDBCSFontInfo(string XML, ref string FileName);

		string GetDBCSFontInfoObject(string XML, ref DBCSFontInfo obj);

		string GetByteArrayXML(byte[] byteArray);

		string GetByteArray(string XML, ref byte[] byteArray);

		string GetIntegerArrayXML(int[] intArray);

		string GetIntegerArray(string XML, ref int[] intArray);
	}
}

/*
 * Converts DirectIO payloads between plain argument lists and XML text for COM callers. Each
 * Get...XML method packs its arguments into a data object (FiscalInformation, DirectIOFontInfo,
 * PrintGetDirectIOFontInfo or DBCSFontInfo), or takes an array as it is, and passes it to
 * SerializeToXML. Each matching decoder passes the XML and the target type to DeserializeFromXML,
 * then either copies the result into ref parameters or hands back the whole object. Decoders
 * report failure through a returned status string, "Success" or a message starting "Error:", and
 * leave field-wise ref outputs untouched when nothing was decoded. All calls log through one
 * static TraceLogger.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace ibm.opos.gateway
{
	/// <summary>
	/// The fixed class GUID and ProgId are the identity COM clients use to register and create this
	/// converter, so changing either breaks clients built against the old values.
	/// </summary>
	[Guid("38E062DA-1D20-3839-BC7E-F9D155E4B346")]
	[ProgId("IBM.OPOS.Gateway.DirectIOXMLConverter")]
	public class CDirectIOXMLConverter : IDirectIOXMLConverter
	{
		public CDirectIOXMLConverter()
		{
		}

		/// <summary>
		/// The three values go through the FiscalInformation property setters, and XmlSerializer
		/// writes those three public properties as elements.
		/// </summary>
		public string GetFiscalInformationXML (int FiscalCountry,
											   bool FiscalPowerInterrupted,
											   int FiscalVersion) {
			FiscalInformation fiscalInformation = new FiscalInformation(FiscalCountry, FiscalPowerInterrupted, FiscalVersion);
			return SerializeToXML(fiscalInformation);
		}

		/// <summary>
		/// On a failed decode the ref values keep whatever the caller passed in, so callers must
		/// check the returned status rather than the outputs. Elements absent from the XML come
		/// back as the FiscalInformation defaults: -1, false and -1.
		/// </summary>
		public string GetFiscalInformation (string XML,
											ref int FiscalCountry,
											ref bool FiscalPowerInterrupted,
											ref int FiscalVersion) {
			string retVal = "";
			FiscalInformation fiscalInformation = (FiscalInformation)DeserializeFromXML(XML, typeof(FiscalInformation), out retVal);
			if (fiscalInformation != null) {
				FiscalCountry = fiscalInformation.FiscalCountry;
				FiscalPowerInterrupted = fiscalInformation.FiscalPowerInterrupted;
				FiscalVersion = fiscalInformation.FiscalVersion;
			}
			return retVal;
		}

		/// <summary>
		/// Unlike GetFiscalInformation, obj is always overwritten by the decode, so a failure
		/// leaves it null.
		/// </summary>
		public string GetFiscalInformationObject (string XML, ref FiscalInformation obj){
						
			logger.Write(TraceLevel.Verbose, ">GetFiscalInformationObject","Begin - Parametros:XML " + XML+ "obj " + obj);
			string retVal;
			obj = (FiscalInformation)DeserializeFromXML(XML, typeof(FiscalInformation), out retVal);
			logger.Write(TraceLevel.Verbose, "<GetFiscalInformationObject","End - retVal: " + retVal);
			return retVal;
		}

		public string GetDirectIOFontInfoXML(int Station, int FontNumber, string FileName) {
			DirectIOFontInfo fontInfo = new DirectIOFontInfo(Station, FontNumber, FileName);
			return SerializeToXML(fontInfo);
		}

		/// <summary>
		/// Len is decoded along with the other fields but is not passed back here. Absent elements
		/// come back as -1, -1 and an empty string.
		/// </summary>
		public string GetDirectIOFontInfo(string XML, ref int Station, ref int FontNumber, ref string FileName)
		{
			string retVal = "";
			DirectIOFontInfo fontInfo = (DirectIOFontInfo)DeserializeFromXML(XML, typeof(DirectIOFontInfo), out retVal);
			if (fontInfo != null) {
				Station = fontInfo.Station;
				FontNumber = fontInfo.FontNumber;
				FileName = fontInfo.FileName;
			}
			return retVal;
		}

		public string GetDirectIOFontInfoObject(string XML, ref DirectIOFontInfo obj)
		{
			string retVal;
			obj = (DirectIOFontInfo)DeserializeFromXML(XML, typeof(DirectIOFontInfo), out retVal);
			return retVal;
		}

		/// <summary>
		/// The PrintGetDirectIOFontInfo constructor copies each array into a fixed-size field, so
		/// no array may be longer than its field (4 receipt, 2 slip, 2 per code page). A longer one
		/// throws before any XML is produced.
		/// </summary>
		public string GetPrintGetDirectIOFontInfoXML(int[] receiptCharacterSet,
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
									  int dBCSAddressVector3) 
		{
			PrintGetDirectIOFontInfo obj = new PrintGetDirectIOFontInfo(receiptCharacterSet,
			                               slipCharacterSet,
			                               dBCSCodePage,
			                               matrixImpactCodePage,
			                               matrixUDThermalCodePage1,
			                               matrixUDThermalCodePage2,
			                               matrixUDThermalCodePage3,
			                               matrixUDThermalCodePage4,
			                               matrixUDImpactCodePage1,
			                               matrixUDImpactCodePage2,
			                               dBCSAddressVector1,
			                               dBCSAddressVector2,
			                               dBCSAddressVector3);
			return SerializeToXML(obj);

		}

		/// <summary>
		/// Decoded arrays are copied into the caller's arrays in place, so each ref array must
		/// already exist and be at least as long as its decoded counterpart. Scalars are assigned
		/// directly.
		/// </summary>
		public string GetPrintGetDirectIOFontInfo(string XML, 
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
									  ref int dBCSAddressVector3) 
		{
			string retVal = "";
			PrintGetDirectIOFontInfo obj = (PrintGetDirectIOFontInfo)DeserializeFromXML(XML, typeof(PrintGetDirectIOFontInfo), out retVal);
			if (obj != null) {
				obj.receiptCharacterSet.CopyTo(receiptCharacterSet, 0);
				obj.slipCharacterSet.CopyTo(slipCharacterSet, 0);
				dBCSCodePage = obj.dBCSCodePage;
				matrixImpactCodePage = obj.matrixImpactCodePage;
				obj.matrixUDThermalCodePage1.CopyTo(matrixUDThermalCodePage1, 0);
				obj.matrixUDThermalCodePage2.CopyTo(matrixUDThermalCodePage2, 0);
				obj.matrixUDThermalCodePage3.CopyTo(matrixUDThermalCodePage3, 0);
				obj.matrixUDThermalCodePage4.CopyTo(matrixUDThermalCodePage4, 0);
				obj.matrixUDImpactCodePage1.CopyTo(matrixUDImpactCodePage1, 0);
				obj.matrixUDImpactCodePage2.CopyTo(matrixUDImpactCodePage2, 0); 
				dBCSAddressVector1 = obj.dBCSAddressVector1;
				dBCSAddressVector2 = obj.dBCSAddressVector2;
				dBCSAddressVector3 = obj.dBCSAddressVector3;
			}
			return retVal;
		}

		public string GetPrintGetDirectIOFontInfoObject(string XML, ref PrintGetDirectIOFontInfo obj) {
			string retVal;
			obj = (PrintGetDirectIOFontInfo)DeserializeFromXML(XML, typeof(PrintGetDirectIOFontInfo), out retVal);
			return retVal;
		}

		public string GetDBCSFontInfoXML(string FileName) {
			DBCSFontInfo fontInfo = new DBCSFontInfo(FileName);
			return SerializeToXML(fontInfo);
		}

		public string GetDBCSFontInfo(string XML, ref string FileName) 
		{
			string retVal = "";
			DBCSFontInfo fontInfo = (DBCSFontInfo)DeserializeFromXML(XML, typeof(DBCSFontInfo), out retVal);
			if (fontInfo != null) {
				FileName = fontInfo.fileName;
			}
			return retVal;
		}

		public string GetDBCSFontInfoObject(string XML, ref DBCSFontInfo obj)
		{
			string retVal;
			obj = (DBCSFontInfo)DeserializeFromXML(XML, typeof(DBCSFontInfo), out retVal);
			return retVal;
		}

		public string GetByteArrayXML(byte[] byteArray) {
			return SerializeToXML(byteArray);
		}

		/// <summary>
		/// The caller's array is used only to pick the type for deserialization, which needs a
		/// non-null array. It is then replaced with a new array of the decoded length, so unlike
		/// GetIntegerArray its size does not matter.
		/// </summary>
		public string GetByteArray(string XML, ref byte[] byteArray) 
		{
			
			logger.Write(TraceLevel.Verbose,"GetByteArray","> GetByteArray - Begin - Parametros:");
			logger.Write(TraceLevel.Verbose,"GetByteArray","- GetByteArray - XML: " + XML);
			logger.Write(TraceLevel.Verbose,"GetByteArray","- GetByteArray - byteArray: " + byteArray.ToString());
			
			string retVal = "";
			byte[] tmpArray = (byte[])DeserializeFromXML(XML, byteArray.GetType(), out retVal);
			if (tmpArray == null) {
				return retVal;
			}
			logger.Write(TraceLevel.Verbose,"GetByteArray","- GetByteArray - tmpArray: " + tmpArray.ToString() + "-Length: " + tmpArray.Length);
			byteArray = new byte[tmpArray.Length];

			// A copy failure is only logged, and retVal still carries the decode status.
			try{
				tmpArray.CopyTo(byteArray, 0);
		 	}catch(Exception e){
				logger.Write(TraceLevel.Verbose,"GetByteArray"," Exception " + e.Message);
			}
			
			logger.Write(TraceLevel.Verbose,"GetByteArray","< GetByteArray - End - retVal" + retVal);
								
			return retVal;
		}

		public string GetIntegerArrayXML(int[] intArray) {
			return SerializeToXML(intArray);
		}

		/// <summary>
		/// The decoded values are copied into intArray in place, so it must be non-null and at
		/// least as long as the decoded array. For example, passing int[4] with XML holding three
		/// integers overwrites slots 0 to 2 and leaves slot 3 as it was.
		/// </summary>
		public string GetIntegerArray(string XML, ref int[] intArray) 
		{
			string retVal = "";
			int[] tmpArray = (int[])DeserializeFromXML(XML, intArray.GetType(), out retVal);
			if (tmpArray != null) {
				tmpArray.CopyTo(intArray, 0);
			}
			return retVal;
		}

		/// <summary>
		/// Serializes any object XmlSerializer can handle into a UTF-8 XML string. The stream is
		/// rewound before reading because after writing its position sits at the end, where
		/// ReadToEnd would return an empty string.
		/// </summary>
		public static string SerializeToXML(object obj) {
			logger.Write(TraceLevel.Verbose,"SerializeToXML",">SerializeToXML");
			string retVal;

			MemoryStream memStream = new MemoryStream();
			XmlWriter wr = new XmlTextWriter(memStream, Encoding.UTF8);
			XmlSerializer serializer = new XmlSerializer(obj.GetType());
			serializer.Serialize(wr, obj);
		
			memStream.Seek(0,SeekOrigin.Begin);

			StreamReader reader = new StreamReader(memStream);
			retVal = reader.ReadToEnd();
			
			reader.Close();
			memStream.Close();
			logger.Write(TraceLevel.Verbose,"SerializeToXML","<SerializeToXML");
			return retVal;
		}

		/// <summary>
		/// Returns the decoded object or null and sets returnValue to one of four messages:
		/// "Success"; the empty-input message; "Error: unknown problem encountered" when the
		/// serializer yields null; or "Error: " plus the exception message when parsing fails.
		/// Callers cast the result, so type must match their cast.
		/// </summary>
		public static object DeserializeFromXML(string XML, Type type, out string returnValue) 
		{
			logger.Write(TraceLevel.Verbose,"DeserializeFromXML","> DeserializeFromXML - Begin");
			object retValue = null;
			returnValue = "Success";

			
			// Empty input is rejected up front with a null result instead of being handed to the
			// serializer.
			if (XML.Length == 0) 
			{
				returnValue = "Error: XML length is zero!";
				logger.Write(TraceLevel.Verbose,"DeserializeFromXML","- DeserializeFromXML - Error: XML length is zero!");
				logger.Write(TraceLevel.Verbose,"DeserializeFromXML","< DeserializeFromXML - End");
				return retValue;
			}

			try 
			{
				// The string is written through a StreamWriter, flushed, and the stream rewound so
				// the serializer reads from the first byte. The writer's default UTF-8 encoding
				// matches what SerializeToXML produces.
				MemoryStream memStream = new MemoryStream();
				StreamWriter memWriter = new StreamWriter(memStream);
				memWriter.Write(XML);
				memWriter.Flush();

				memStream.Seek(0,SeekOrigin.Begin);

				XmlSerializer serializer = new XmlSerializer(type);
				retValue = serializer.Deserialize(memStream);

				memWriter.Close();
				memStream.Close();

				if (retValue == null) 
				{
					returnValue = "Error: unknown problem encountered";
					logger.Write(TraceLevel.Verbose,"DeserializeFromXML","- DeserializeFromXML - Error: unknown problem encountered");
				}
			} 
			catch (Exception e) 
			{
				returnValue = "Error: " + e.Message;
				logger.Write(TraceLevel.Verbose,"DeserializeFromXML","- DeserializeFromXML - Error: " + e.Message);
			}
			logger.Write(TraceLevel.Verbose,"DeserializeFromXML","- DeserializeFromXML - obj:" + retValue);
			logger.Write(TraceLevel.Verbose,"DeserializeFromXML","< DeserializeFromXML - End");
			return retValue;
		}

		/// <summary>
		/// This one logger is shared by every instance, and it is static so the static helpers can
		/// log without an instance.
		/// </summary>
		protected static TraceLogger logger = new TraceLogger();

	}
}

/*
 * Defines the COM-visible fiscal status record that CDirectIOXMLConverter turns into XML and back.
 * XmlSerializer creates it through the parameterless constructor, which logs each creation, and
 * then sets only the three public read/write properties. isFiscalPowerInterrupted is a method, so
 * it never appears in the XML.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Diagnostics;

namespace ibm.opos.gateway
{
	[Guid("0C156792-C6A0-4f80-B0F7-C17B132784B7")]
	public interface IFiscalInformation
	{
		int FiscalCountry{ get; set; }

		bool isFiscalPowerInterrupted();

		bool FiscalPowerInterrupted{ get; set; }

		int FiscalVersion{ get; set; }
	}

	[Guid("F035E3F7-F816-4766-8A49-F26C22AC247D")]
	[ProgId("IBM.OPOS.Gateway.FiscalInformation")]
	public class FiscalInformation : IFiscalInformation
	{
		private bool fiscalPowerInterrupted = false;
		private int fiscalCountry = -1;
		private int fiscalVersion = -1;

		public FiscalInformation() {
			TraceLogger LOGGER = new TraceLogger();
			LOGGER.Write(TraceLevel.Verbose,"FiscalInformation","New");
		}

		/// <summary>
		/// Assigns through the property setters and, unlike the parameterless constructor, writes
		/// no log entry.
		/// </summary>
		public FiscalInformation(int fiscalCountry, bool fiscalPowerInterrupted, int fiscalVersion) {
			FiscalCountry = fiscalCountry;
			FiscalPowerInterrupted = fiscalPowerInterrupted;
			FiscalVersion = fiscalVersion;
		}

		public int FiscalCountry {
			get {
				return fiscalCountry;
			}
			set {
				fiscalCountry = value;
			}
		}

		public bool isFiscalPowerInterrupted() {
			return fiscalPowerInterrupted;
		}

		public bool FiscalPowerInterrupted {
			get {
				return fiscalPowerInterrupted;
			}
			set {
				fiscalPowerInterrupted = value;
			}
		}

		public int FiscalVersion {
			get {
				return fiscalVersion;
			}
			set {
				fiscalVersion = value;
			}
		}
	}
}

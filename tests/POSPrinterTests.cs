/*
 * Checks the POS printer service object: its configuration writes at open, and that printing needs
 * the device enabled as well as claimed. An asynchronous print completes with an output-complete
 * event carrying its OutputID. The download-font DirectIO command takes XML, which becomes a font
 * info object for the device. The legacy font-info query is mapped to the JavaPOS command number,
 * and its reply comes back as XML.
 */
using System.Linq;
using COMProxy;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.constants;
using Xunit;

namespace tests
{
    [Collection("DeviceService")]
    public class POSPrinterTests
    {
        private const int Receipt = 2; // PTR_S_RECEIPT
        private readonly DeviceService service;

        public POSPrinterTests(DeviceService service)
        {
            this.service = service;
        }

        [Fact]
        public void ThePrinterPrintsOnTheReceiptFromTheControlObject()
        {
            RecordingControlObject co = new RecordingControlObject();
            IPOSPrinter so = DeviceService.Create<IPOSPrinter>("IBM.SDIPOSPrinterSO");
            Assert.Equal(0, so.OpenService("POSPrinter", "Printer1", co));
            // Only configuration lines naming "Printer1" are kept; the three checks cover a
            // string, an integer and a character translation setting.
            string[] config = service.Log("-").Where(l => l.Contains("\"Printer1\"")).ToArray();
            Assert.Contains("com.ibm.posj.util.JclHelper\t-\tsetStringProperty\t\"Printer1\", \"com.ibm.jpos.sdi.config.POSPrinter.PDF417ECCLevel\", \"3\"", config);
            Assert.Contains("com.ibm.posj.util.JclHelper\t-\tsetIntProperty\t\"Printer1\", \"colorMode\", 2", config);
            Assert.Contains("com.ibm.posj.util.JclHelper\t-\tsetStringProperty\t\"Printer1\", \"com.ibm.jpos.sdi.config.POSPrinter.TranslateCharacter.0x41\", \"0xC4\"", config);

            Assert.Equal(0, so.ClaimDevice(1000));
            // Claimed but not yet enabled, so printing fails with the disabled result, which also
            // stays in ResultCode.
            Assert.Equal((int)OPOS_Results.OPOS_E_DISABLED, so.PrintNormal(Receipt, "too early"));
            Assert.Equal((int)OPOS_Results.OPOS_E_DISABLED, so.GetPropertyNumber((int)OPOS_POSPrinter.PIDX_ResultCode));

            so.SetPropertyNumber((int)OPOS_POSPrinter.PIDX_DeviceEnabled, 1);
            // With AsyncMode on, completion is reported later by SOOutputComplete carrying an
            // OutputID.
            so.SetPropertyNumber((int)OPOS_POSPrinter.PIDX_AsyncMode, 1);
            Assert.Equal(1, so.GetPropertyNumber((int)OPOS_POSPrinter.PIDX_AsyncMode));
            Assert.Equal(0, so.PrintNormal(Receipt, "Total 4.20"));
            Assert.Contains("jpos.POSPrinter\tPrinter1\tprintNormal\t2, \"Total 4.20\"", service.Log("Printer1"));
            // OutputID is read after PrintNormal, so it names this print, and WaitFor expects the
            // event with that id.
            co.WaitFor("SOOutputComplete " + so.GetPropertyNumber((int)OPOS_POSPrinter.PIDX_OutputID));

            Assert.Equal(0, so.ReleaseDevice());
            Assert.Equal(0, so.CloseService());
        }

        [Fact]
        public void TheFontCommandsTravelAsXml()
        {
            IPOSPrinter so = DeviceService.Create<IPOSPrinter>("IBM.SDIPOSPrinterSO");
            Assert.Equal(0, so.OpenService("POSPrinter", "Printer1", new RecordingControlObject()));
            Assert.Equal(0, so.ClaimDevice(1000));
            so.SetPropertyNumber((int)OPOS_POSPrinter.PIDX_DeviceEnabled, 1);

            int data = 0;
            // The Station, FontNumber and FileName fields reach the device joined by commas as
            // "2,5,font.bin" inside a DirectIOFontInfo.
            string font = "<DirectIOFontInfo><Station>2</Station><FontNumber>5</FontNumber><FileName>font.bin</FileName></DirectIOFontInfo>";
            Assert.Equal(0, so.DirectIO((int)CommandConstants.PRINT_DOWNLOAD_FONT, ref data, ref font));
            Assert.Contains("jpos.POSPrinter\tPrinter1\tdirectIO\t201, [0], com.ibm.jpos.services.sdiibmprinter.DirectIOFontInfo(\"2,5,font.bin\")", service.Log("Printer1"));

            // XML the converter cannot read is a failure, not a download.
            string broken = "<DirectIOFontInfo>";
            Assert.Equal((int)OPOS_Results.OPOS_E_FAILURE, so.DirectIO((int)CommandConstants.PRINT_DOWNLOAD_FONT, ref data, ref broken));
            // The failure is also left in ResultCode.
            Assert.Equal((int)OPOS_Results.OPOS_E_FAILURE, so.GetPropertyNumber((int)OPOS_POSPrinter.PIDX_ResultCode));

            string info = "";
            // The legacy id is translated: data comes back holding the JavaPOS id, the device log
            // shows directIO 22, and the reply is XML that lists receipt character sets.
            Assert.Equal(0, so.DirectIO(OPOS_DirectIO.OPOSLEGACY_GET_FONT_INFO_ID, ref data, ref info));
            Assert.Equal(OPOS_DirectIO.JAVAPOS_GET_FONT_INFO_ID, data);
            Assert.Contains("<receiptCharacterSet><int>437</int><int>850</int>", info);
            Assert.Contains(service.Log("Printer1"), l => l.StartsWith("jpos.POSPrinter\tPrinter1\tdirectIO\t22, [22], com.ibm.jpos.services.sdiibmprinter.PrintGetDirectIOFontInfo"));

            Assert.Equal(0, so.ReleaseDevice());
            Assert.Equal(0, so.CloseService());
        }
    }
}

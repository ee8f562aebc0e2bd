/*
 * Sends a fiscal receipt through the fiscal printer service object and checks how the device logs
 * each call. It also reads fiscal information back through DirectIO as XML. Both tests script
 * CountryCode 4 and wait for it after enabling, because the value reaches the service object only
 * later.
 */
using COMProxy;
using ibm.pos.serviceobjects.constants;
using Xunit;

namespace tests
{
    [Collection("DeviceService")]
    public class FiscalPrinterTests
    {
        private readonly DeviceService service;

        public FiscalPrinterTests(DeviceService service)
        {
            this.service = service;
        }

        [Fact]
        public void AFiscalReceiptReachesThePrinterFromTheControlObject()
        {
            service.Script("Fiscal1", "set CountryCode 4");
            RecordingControlObject co = new RecordingControlObject();
            IFiscalPrinter so = DeviceService.Create<IFiscalPrinter>("IBM.SDIFiscalPrinterSO");
            Assert.Equal(0, so.OpenService("FiscalPrinter", "Fiscal1", co));

            // Before the claim the call fails with 103 and sets ResultCode.
            Assert.Equal(103, so.BeginFiscalReceipt(true));
            Assert.Equal(103, so.GetPropertyNumber((int)OPOS_FiscalPrinter.PIDX_ResultCode));

            Assert.Equal(0, so.ClaimDevice(1000));
            so.SetPropertyNumber((int)OPOS_FiscalPrinter.PIDX_DeviceEnabled, 1);
            // This waits until the scripted CountryCode has reached the service object before any
            // fiscal call is made.
            DeviceService.WaitUntil(() => so.GetPropertyNumber((int)OPOS_FiscalPrinter.PIDX_CountryCode) == 4, "the device's CountryCode did not arrive");

            Assert.Equal(0, so.BeginFiscalReceipt(true));
            Assert.Equal(0, so.PrintRecItem("Bread", 2.5m, 2000, 1, 1.25m, "kg"));
            Assert.Equal(0, so.PrintRecTotal(2.5m, 5m, "Cash"));
            Assert.Equal(0, so.EndFiscalReceipt(false));
            string[] log = service.Log("Fiscal1");
            Assert.Contains(log, l => l.Contains("\tbeginFiscalReceipt\ttrue"));
            // Decimal amounts reach the device scaled by 10000: 2.5 becomes 25000, 1.25 becomes
            // 12500 and 5 becomes 50000.
            Assert.Contains(log, l => l.Contains("\tprintRecItem\t\"Bread\", 25000, 2000, 1, 12500, \"kg\""));
            Assert.Contains(log, l => l.Contains("\tprintRecTotal\t25000, 50000, \"Cash\""));
            Assert.Contains(log, l => l.Contains("\tendFiscalReceipt\tfalse"));

            Assert.Equal(0, so.ReleaseDevice());
            Assert.Equal(0, so.CloseService());
        }

        [Fact]
        public void TheFiscalInformationComesBackAsXml()
        {
            service.Script("Fiscal2", "set CountryCode 4");
            IFiscalPrinter so = DeviceService.Create<IFiscalPrinter>("IBM.SDIFiscalPrinterSO");
            Assert.Equal(0, so.OpenService("FiscalPrinter", "Fiscal2", new RecordingControlObject()));
            Assert.Equal(0, so.ClaimDevice(1000));
            so.SetPropertyNumber((int)OPOS_FiscalPrinter.PIDX_DeviceEnabled, 1);
            DeviceService.WaitUntil(() => so.GetPropertyNumber((int)OPOS_FiscalPrinter.PIDX_CountryCode) == 4, "the device's CountryCode did not arrive");

            int data = 4; string xml = "";
            // DirectIO command 19 with data 4 fills xml with the fiscal information document,
            // which the converter then parses.
            Assert.Equal(0, so.DirectIO(19, ref data, ref xml));
            int country = 0, version = 0; bool interrupted = true;
            Assert.Equal("Success", new ibm.opos.gateway.CDirectIOXMLConverter().GetFiscalInformation(xml, ref country, ref interrupted, ref version));
            // interrupted starts true, so the 0 here shows that the parser wrote it.
            Assert.Equal(new[] { 4, 0, 1014000 }, new[] { country, interrupted ? 1 : 0, version });

            Assert.Equal(0, so.CloseService());
        }
    }
}

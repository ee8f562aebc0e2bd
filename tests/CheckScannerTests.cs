/*
 * Runs one check through the scanner service object: a timed-out insertion, a successful one,
 * image retrieval, property round trips, storing, and removal. The device script sets the order:
 * the first beginInsertion throws 112, then come the status, the properties and the data event.
 */
using COMProxy;
using ibm.pos.serviceobjects.constants;
using Xunit;

namespace tests
{
    [Collection("DeviceService")]
    public class CheckScannerTests
    {
        private readonly DeviceService service;

        public CheckScannerTests(DeviceService service)
        {
            this.service = service;
        }

        [Fact]
        public void ACheckIsInsertedScannedStoredAndRemoved()
        {
            service.Script("Check1", "throw beginInsertion jpos.JposException 112", "status 2001", "set DocumentHeight 700", "set ImageData \\x01\\x02image", "data 1");
            RecordingControlObject co = new RecordingControlObject();
            ICheckScanner so = DeviceService.Create<ICheckScanner>("IBM.SDICheckScannerSO");
            Assert.Equal(0, so.OpenService("CheckScanner", "Check1", co));
            Assert.Equal(0, so.ClaimDevice(1000));
            so.SetPropertyNumber((int)OPOS_CheckScanner.PIDX_DeviceEnabled, 1);
            so.SetPropertyNumber((int)OPOS_CheckScanner.PIDX_DataEventEnabled, 1);

            // no check inserted within the timeout, then one is
            co.WaitFor("SOStatusUpdate 2001");
            // The scripted exception is used up by this first call, so the second BeginInsertion
            // succeeds.
            Assert.Equal(112, so.BeginInsertion(100));
            Assert.Equal(112, so.GetPropertyNumber((int)OPOS_CheckScanner.PIDX_ResultCode));
            Assert.Equal(0, so.BeginInsertion(1000));
            Assert.Equal(0, so.EndInsertion());
            co.WaitFor("SOData 1");

            Assert.Equal(0, so.RetrieveImage(0));
            // The \x01 and \x02 escapes in the script arrive as the characters 1 and 2.
            Assert.Equal("\u0001\u0002image", so.GetPropertyString((int)OPOS_CheckScanner.PIDX_ImageData));
            Assert.Equal(700, so.GetPropertyNumber((int)OPOS_CheckScanner.PIDX_DocumentHeight));
            so.SetPropertyString((int)OPOS_CheckScanner.PIDX_FileID, "check1");
            Assert.Equal("check1", so.GetPropertyString((int)OPOS_CheckScanner.PIDX_FileID));
            so.SetPropertyNumber((int)OPOS_CheckScanner.PIDX_Quality, 5);
            Assert.Equal(5, so.GetPropertyNumber((int)OPOS_CheckScanner.PIDX_Quality));
            Assert.Equal(0, so.StoreImage(0));
            // Device log fields are separated by tabs, so the method name and its argument 0
            // appear tab-delimited.
            Assert.Contains(service.Log("Check1"), l => l.Contains("\tstoreImage\t0"));

            Assert.Equal(0, so.BeginRemoval(1000));
            Assert.Equal(0, so.EndRemoval());
            Assert.Equal(0, so.ReleaseDevice());
            Assert.Equal(0, so.CloseService());
        }
    }
}

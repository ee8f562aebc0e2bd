/*
 * Checks the scanner service object. Enabling before claiming is refused and leaves the device
 * disabled. After claiming, a scripted scan arrives as a data event whose data, label and type
 * read back through their property indexes.
 */
using COMProxy;
using ibm.pos.serviceobjects.constants;
using Xunit;

namespace tests
{
    [Collection("DeviceService")]
    public class ScannerTests
    {
        private readonly DeviceService service;

        public ScannerTests(DeviceService service)
        {
            this.service = service;
        }

        [Fact]
        public void AScanArrivesAsDataAndReadsBackThroughItsIndexes()
        {
            service.Script("Scanner1", "set ScanData ]E04006381333931", "set ScanDataLabel 4006381333931", "set ScanDataType 104", "data 0");
            RecordingControlObject co = new RecordingControlObject();
            IScanner so = DeviceService.Create<IScanner>("IBM.SDIScannerSO");
            Assert.Equal(0, so.OpenService("Scanner", "Scanner1", co));

            so.SetPropertyNumber((int)OPOS_Scanner.PIDX_DeviceEnabled, 1);
            // The refused enable leaves 103 in ResultCode, and DeviceEnabled stays 0.
            Assert.Equal(103, so.GetPropertyNumber((int)OPOS_Scanner.PIDX_ResultCode));
            Assert.Equal(0, so.GetPropertyNumber((int)OPOS_Scanner.PIDX_DeviceEnabled));

            Assert.Equal(0, so.ClaimDevice(1000));
            // DecodeData is set before enabling and still reads 1 after the event.
            so.SetPropertyNumber((int)OPOS_Scanner.PIDX_DecodeData, 1);
            so.SetPropertyNumber((int)OPOS_Scanner.PIDX_DeviceEnabled, 1);
            so.SetPropertyNumber((int)OPOS_Scanner.PIDX_DataEventEnabled, 1);
            co.WaitFor("SOData 0");
            Assert.Equal("]E04006381333931", so.GetPropertyString((int)OPOS_Scanner.PIDX_ScanData));
            Assert.Equal("4006381333931", so.GetPropertyString((int)OPOS_Scanner.PIDX_ScanDataLabel));
            Assert.Equal(104, so.GetPropertyNumber((int)OPOS_Scanner.PIDX_ScanDataType));
            Assert.Equal(1, so.GetPropertyNumber((int)OPOS_Scanner.PIDX_DecodeData));
            // DataEventEnabled reads 0 once the data event has been delivered.
            Assert.Equal(0, so.GetPropertyNumber((int)OPOS_Scanner.PIDX_DataEventEnabled));

            Assert.Equal(0, so.ClearInputProperties());
            Assert.Equal(0, so.ReleaseDevice());
            Assert.Equal(0, so.CloseService());
        }
    }
}

/*
 * Drives the MICR service object against a scripted device. The shared DeviceService is told what
 * the device will report, and the service object is opened with a RecordingControlObject.
 * Assertions then read back the service's properties and the call log that the device side keeps.
 * Each step needs the one before it: open, then claim, then enable, and data only arrives once
 * DataEventEnabled is set.
 */
using System.Linq;
using COMProxy;
using ibm.pos.serviceobjects.constants;
using Xunit;

namespace tests
{
    /// <summary>
    /// xUnit runs test classes in the same collection one after another, so their scripts and logs
    /// on the one DeviceService do not interleave.
    /// </summary>
    [Collection("DeviceService")]
    public class MICRTests
    {
        private readonly DeviceService service;

        public MICRTests(DeviceService service)
        {
            this.service = service;
        }

        [Fact]
        public void ACheckIsReadFromTheControlObject()
        {
            // The script is keyed by the logical name "MICR1", so it only applies to the service
            // object opened under that name; its set lines fill properties before "data 0" fires
            // the data event.
            service.Script("MICR1", "set RawData t021000021t 123456789o 0101",
                "set AccountNumber 123456789", "set Amount 1250", "data 0");
            RecordingControlObject co = new RecordingControlObject();
            IMICR so = DeviceService.Create<IMICR>("IBM.SDIMICRSO");
            Assert.Equal(0, so.OpenService("MICR", "MICR1", co));
            // Log("-") holds calls not tied to one device, such as the configuration helper's
            // property writes; filtering on the quoted name keeps only the lines for this device.
            string[] config = service.Log("-").Where(l => l.Contains("\"MICR1\"")).ToArray();
            Assert.Contains("com.ibm.posj.util.JclHelper\t-\tsetStringProperty\t\"MICR1\", \"com.ibm.jpos.sdi.config.MICR.oposExceptionTableFile\", \"micr-exceptions.xml\"", config);
            Assert.Contains("com.ibm.posj.util.JclHelper\t-\tsetStringProperty\t\"MICR1\", \"com.ibm.jpos.sdi.config.MICR.MinMicrSignalLevel\", \"40\"", config);
            Assert.Equal(0, so.ClaimDevice(1000));
            so.SetPropertyNumber((int)OPOS_MICR.PIDX_DeviceEnabled, 1);

            Assert.Equal(0, so.BeginInsertion(1000));
            Assert.Equal(0, so.EndInsertion());
            // The scripted data event is only delivered after this, so the test waits on the
            // control object's record of "SOData 0" before reading properties.
            so.SetPropertyNumber((int)OPOS_MICR.PIDX_DataEventEnabled, 1);
            co.WaitFor("SOData 0");
            Assert.Equal("t021000021t 123456789o 0101", so.GetPropertyString((int)OPOS_MICR.PIDX_RawData));
            Assert.Equal("123456789", so.GetPropertyString((int)OPOS_MICR.PIDX_AccountNumber));
            Assert.Equal("1250", so.GetPropertyString((int)OPOS_MICR.PIDX_Amount));
            Assert.Equal(0, so.BeginRemoval(1000));
            Assert.Equal(0, so.EndRemoval());
            Assert.Contains(service.Log("MICR1"), l => l.Contains("endRemoval"));

            Assert.Equal(0, so.ReleaseDevice());
            Assert.Equal(0, so.CloseService());
        }

        [Fact]
        public void AnInsertionOfAnUnclaimedMICRGivesItsResultCode()
        {
            IMICR so = DeviceService.Create<IMICR>("IBM.SDIMICRSO");
            Assert.Equal(0, so.OpenService("MICR", "MICR2", new RecordingControlObject()));
            // Without ClaimDevice, BeginInsertion returns 103 rather than 0, and the same value is
            // left in ResultCode.
            Assert.Equal(103, so.BeginInsertion(1000));
            Assert.Equal(103, so.GetPropertyNumber((int)OPOS_MICR.PIDX_ResultCode));
            Assert.Equal(0, so.CloseService());
        }
    }
}

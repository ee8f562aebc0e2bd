/*
 * Exercises the MSR service object. A scripted swipe reaches the control object as a data event
 * carrying all four tracks and a card property. A scripted error event is then answered by the
 * control object's ErrorResponse, and the answer is checked in the device log. Track writing and
 * nibble binary conversion on DirectIO are checked against the calls the device receives.
 */
using COMProxy;
using ibm.pos.serviceobjects.constants;
using Xunit;

namespace tests
{
    [Collection("DeviceService")]
    public class MSRTests
    {
        private readonly DeviceService service;

        public MSRTests(DeviceService service)
        {
            this.service = service;
        }

        [Fact]
        public void ASwipeArrivesWithItsTracksAndAnErrorTakesTheControlObjectsResponse()
        {
            service.Script("MSR1", "set Track1Data B4111^DOE/JOHN^2512", "set Track2Data 4111=2512", "set Track3Data 333",
                "set Track4Data 44", "set Surname DOE", "data 0", "error 114 0 2");
            // ErrorResponse 11 is what the control object returns for the error event; the log
            // line "114, 0, 2 -> 11" later shows it reached the device.
            RecordingControlObject co = new RecordingControlObject { ErrorResponse = 11 };
            IMSR so = DeviceService.Create<IMSR>("IBM.SDIMSRSO");
            Assert.Equal(0, so.OpenService("MSR", "MSR1", co));
            Assert.Contains(service.Log("-"), l => l.Contains("setStringProperty") && l.Contains("\"MSR1\", \"com.ibm.posj.bus.rs232.msrId\", \"4\""));

            Assert.Equal(0, so.ClaimDevice(1000));
            so.SetPropertyNumber((int)OPOS_MSR.PIDX_DeviceEnabled, 1);
            so.SetPropertyNumber((int)OPOS_MSR.PIDX_DataEventEnabled, 1);
            co.WaitFor("SOData 0");
            Assert.Equal("B4111^DOE/JOHN^2512", so.GetPropertyString((int)OPOS_MSR.PIDX_Track1Data));
            Assert.Equal("4111=2512", so.GetPropertyString((int)OPOS_MSR.PIDX_Track2Data));
            Assert.Equal("333", so.GetPropertyString((int)OPOS_MSR.PIDX_Track3Data));
            Assert.Equal("44", so.GetPropertyString((int)OPOS_MSR.PIDX_Track4Data));
            // RetrieveCardProperty writes its result into the first element of this one-element
            // array, here "DOE" from the script's Surname.
            string[] value = { "" };
            Assert.Equal(0, so.RetrieveCardProperty("Surname", value));
            Assert.Equal("DOE", value[0]);
            co.WaitFor("SOError 114 0 2");
            // The device side may log the response after SOError is already recorded, so this
            // check waits with WaitUntil instead of reading the log once.
            DeviceService.WaitUntil(() => System.Array.Exists(service.Log("MSR1"), l => l.Contains("ErrorEvent\t114, 0, 2 -> 11")), "the response did not reach the device");

            Assert.Equal(0, so.ReleaseDevice());
            Assert.Equal(0, so.CloseService());
        }

        [Fact]
        public void TracksAreWrittenWhenTheControlObjectGivesFour()
        {
            IMSR so = DeviceService.Create<IMSR>("IBM.SDIMSRSO");
            Assert.Equal(0, so.OpenService("MSR", "MSR2", new RecordingControlObject()));
            Assert.Equal(0, so.ClaimDevice(1000));
            so.SetPropertyNumber((int)OPOS_MSR.PIDX_DeviceEnabled, 1);
            // Four rows are accepted, empty ones included, and reach the device as four byte
            // strings; two rows give 106, and the same value stays in ResultCode.
            Assert.Equal(0, so.WriteTracks(new string[,] { { "T1" }, { "T2" }, { "" }, { "" } }, 0));
            Assert.Contains(service.Log("MSR2"), l => l.EndsWith("\twriteTracks\t[b\"T1\", b\"T2\", b\"\", b\"\"], 0"));
            Assert.Equal(106, so.WriteTracks(new string[,] { { "T1" }, { "T2" } }, 0));
            Assert.Equal(106, so.GetPropertyNumber((int)OPOS_MSR.PIDX_ResultCode));
            Assert.Equal(0, so.CloseService());
        }

        [Fact]
        public void BinaryConversionNibbleDecodesTheArgumentAndEncodesTheResult()
        {
            IMSR so = DeviceService.Create<IMSR>("IBM.SDIMSRSO");
            Assert.Equal(0, so.OpenService("MSR", "MSR2", new RecordingControlObject()));
            // ResultCode 0 shows the Nibble setting was accepted before the device was claimed.
            so.SetPropertyNumber((int)OPOS_MSR.PIDX_BinaryConversion, (int)OPOS_BinaryConversion.Nibble);
            Assert.Equal(0, so.GetPropertyNumber((int)OPOS_MSR.PIDX_ResultCode));
            Assert.Equal(0, so.ClaimDevice(1000));
            so.SetPropertyNumber((int)OPOS_MSR.PIDX_DeviceEnabled, 1);
            // With Nibble conversion each pair of characters becomes one byte, high half first
            // from the low four bits of each: '4',':' give 0x4A ("J") and '0','?' give 0x0F, as
            // the log shows; the result is encoded back, so text reads "4:0?" again.
            int data = 0; string text = "4:0?";
            Assert.Equal(0, so.DirectIO(7, ref data, ref text));
            Assert.Contains(service.Log("MSR2"), l => l.EndsWith("\tdirectIO\t7, [0], \"J\\x0f\""));
            Assert.Equal("4:0?", text);
            Assert.Equal(0, so.CloseService());
        }
    }
}

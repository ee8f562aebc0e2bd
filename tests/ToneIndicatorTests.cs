/*
 * Checks the tone indicator service object. Sound fails while the device is disabled. Once
 * enabled, tone properties and a synchronous sound appear in the device log. In async mode the
 * sound completes with an output-complete event whose id matches OutputID.
 */
using COMProxy;
using ibm.pos.serviceobjects.constants;
using Xunit;

namespace tests
{
    [Collection("DeviceService")]
    public class ToneIndicatorTests
    {
        private readonly DeviceService service;

        public ToneIndicatorTests(DeviceService service)
        {
            this.service = service;
        }

        [Fact]
        public void ATonePlaysAndCompletesFromTheControlObject()
        {
            RecordingControlObject co = new RecordingControlObject();
            IToneIndicator so = DeviceService.Create<IToneIndicator>("IBM.SDIToneIndicatorSO");
            Assert.Equal(0, so.OpenService("ToneIndicator", "Tone1", co));
            Assert.Equal(0, so.ClaimDevice(1000));

            // The device is claimed but not enabled, so Sound returns 105, which is also kept in
            // ResultCode.
            Assert.Equal(105, so.Sound(1, 0));
            Assert.Equal(105, so.GetPropertyNumber((int)OPOS_ToneIndicator.PIDX_ResultCode));

            so.SetPropertyNumber((int)OPOS_ToneIndicator.PIDX_DeviceEnabled, 1);
            so.SetPropertyNumber((int)OPOS_ToneIndicator.PIDX_Tone1Pitch, 440);
            so.SetPropertyNumber((int)OPOS_ToneIndicator.PIDX_Tone1Duration, 200);
            Assert.Equal(440, so.GetPropertyNumber((int)OPOS_ToneIndicator.PIDX_Tone1Pitch));
            Assert.Equal(0, so.Sound(2, 100));
            // The pitch set through its property index reaches the device as a property write, and
            // Sound's two arguments reach it as a sound call.
            Assert.Contains(service.Log("Tone1"), l => l.Contains("Tone1Pitch\t440"));
            Assert.Contains(service.Log("Tone1"), l => l.Contains("sound\t2, 100"));

            so.SetPropertyNumber((int)OPOS_ToneIndicator.PIDX_AsyncMode, 1);
            Assert.Equal(0, so.Sound(1, 0));
            // This is the first asynchronous output since the service opened, so both the event
            // and OutputID carry 1.
            co.WaitFor("SOOutputComplete 1");
            Assert.Equal(1, so.GetPropertyNumber((int)OPOS_ToneIndicator.PIDX_OutputID));

            Assert.Equal(0, so.ReleaseDevice());
            Assert.Equal(0, so.CloseService());
        }
    }
}

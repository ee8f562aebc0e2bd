/*
 * Opens the line display, checks the configuration lines that opening sends to the helper, then
 * writes text and sets properties. It checks what reaches the device log and what ResultCode holds
 * after each call.
 */
using System.Linq;
using COMProxy;
using ibm.pos.serviceobjects.constants;
using Xunit;

namespace tests
{
    [Collection("DeviceService")]
    public class LineDisplayTests
    {
        private readonly DeviceService service;

        public LineDisplayTests(DeviceService service)
        {
            this.service = service;
        }

        [Fact]
        public void TextReachesTheDisplayFromTheControlObject()
        {
            RecordingControlObject co = new RecordingControlObject();
            ILineDisplay so = DeviceService.Create<ILineDisplay>("IBM.SDILineDisplaySO");
            Assert.Equal(0, so.OpenService("LineDisplay", "Display1", co));
            // These are the configuration lines that opening Display1 produced, read from the log
            // under the name "-".
            string[] jcl = service.Log("-").Where(l => l.Contains("setStringProperty") && l.Contains("\"Display1\"")).ToArray();
            Assert.Contains(jcl, l => l.Contains("\"com.ibm.posj.bus.rs232.lineDisplayId\", \"APA\""));
            Assert.Contains(jcl, l => l.Contains("\"com.ibm.jpos.sdi.config.LineDisplay.NumberOfRows\", \"4\""));

            Assert.Equal(0, so.ClaimDevice(1000));
            so.SetPropertyNumber((int)OPOS_LineDisplay.OPOS_PIDX_DEVICE_ENABLED, 1);
            Assert.Equal(0, so.DisplayText("HELLO", 0));
            // The text must reach the device as "HELLO", with no '!' in that log line.
            Assert.Contains(service.Log("Display1"), l => l.Contains("displayText") && l.Contains("\"HELLO\"") && !l.Contains("!"));
            so.SetPropertyNumber((int)OPOS_LineDisplay.OPOS_PIDX_CURSOR_ROW, 1);
            Assert.Equal(1, so.GetPropertyNumber((int)OPOS_LineDisplay.OPOS_PIDX_CURSOR_ROW));
            // The standard index of MarqueeFormat (PIDXDisp_MarqueeFormat, 5013) sets MarqueeFormat.
            so.SetPropertyNumber(5013, 1);
            Assert.Contains(service.Log("Display1"), l => l.Contains("\tMarqueeFormat\t"));

            // An index the display does not have is refused with OPOS_E_ILLEGAL.
            so.SetPropertyNumber((int)OPOS_CashDrawer.PIDX_DrawerOpened, 1);
            // SetPropertyNumber returns nothing, so the refusal can only be seen through
            // ResultCode.
            Assert.Equal(106, so.GetPropertyNumber((int)OPOS_LineDisplay.OPOS_PIDX_RESULT_CODE));

            Assert.Equal(0, so.ReleaseDevice());
            Assert.Equal(0, so.CloseService());
        }
    }
}

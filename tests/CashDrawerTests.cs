/*
 * Drives the cash drawer service object the way a control object would: open, claim, enable, use
 * and release. It checks the result codes and the events that reach the recording control object.
 * The device script is written before OpenService so that the device side has its input ready.
 */
using COMProxy;
using ibm.pos.serviceobjects.constants;
using Xunit;

namespace tests
{
    [Collection("DeviceService")]
    public class CashDrawerTests
    {
        private readonly DeviceService service;

        public CashDrawerTests(DeviceService service)
        {
            this.service = service;
        }

        [Fact]
        public void TheDrawerOpensAndClosesFromTheControlObject()
        {
            // This scripted line makes the device send a directIO event with 7, 3 and the text.
            service.Script("Drawer1", "directio 7 3 from the drawer");
            RecordingControlObject co = new RecordingControlObject();
            ICashDrawer so = DeviceService.Create<ICashDrawer>("IBM.SDICashDrawerSO");
            Assert.Equal(0, so.OpenService("CashDrawer", "Drawer1", co));

            // Before the claim, OpenDrawer fails with 103 and leaves that code in ResultCode, and
            // the drawer stays closed.
            Assert.Equal(103, so.OpenDrawer());
            Assert.Equal(103, so.GetPropertyNumber((int)OPOS_CashDrawer.PIDX_ResultCode));
            Assert.Equal(0, so.GetPropertyNumber((int)OPOS_CashDrawer.PIDX_DrawerOpened));

            Assert.Equal(0, so.ClaimDevice(1000));
            so.SetPropertyNumber((int)OPOS_CashDrawer.PIDX_DeviceEnabled, 1);
            Assert.Equal(0, so.OpenDrawer());
            Assert.Equal(1, so.GetPropertyNumber((int)OPOS_CashDrawer.PIDX_DrawerOpened));
            // Opening the drawer raises status update 1, and closing it raises status update 0.
            co.WaitFor("SOStatusUpdate 1");
            Assert.Equal(0, so.WaitForDrawerClose(100, 0, 0, 0));
            Assert.Equal(0, so.GetPropertyNumber((int)OPOS_CashDrawer.PIDX_DrawerOpened));
            co.WaitFor("SOStatusUpdate 0");

            Assert.Equal(0, so.CheckHealth(1));
            Assert.Contains("stand-in", so.GetPropertyString((int)OPOS_CashDrawer.PIDX_CheckHealthText));
            string statistics = "<?xml version=\"1.0\"?><UPOSStat></UPOSStat>";
            Assert.Equal(0, so.RetrieveStatistics(ref statistics));
            int data = 5; string text = "to the drawer";
            // DirectIO is passed to the device, and the log line must show both "directIO" and the
            // command number 42.
            Assert.Equal(0, so.DirectIO(42, ref data, ref text));
            Assert.Contains(service.Log("Drawer1"), l => l.Contains("directIO") && l.Contains("42"));
            co.WaitFor("SODirectIO 7 3 from the drawer");

            Assert.Equal(0, so.ReleaseDevice());
            Assert.Equal(0, so.CloseService());
        }
    }
}

/*
 * Checks that a scripted key turn reaches both WaitForKeylockChange and the control object. It
 * also checks that opening a keylock passes its configured position map to the JavaPOS
 * configuration helper. The helper lines are read from the device log under the logical name "-".
 */
using System.Linq;
using COMProxy;
using ibm.pos.serviceobjects.constants;
using Xunit;

namespace tests
{
    [Collection("DeviceService")]
    public class KeylockTests
    {
        private readonly DeviceService service;

        public KeylockTests(DeviceService service)
        {
            this.service = service;
        }

        [Fact]
        public void TheKeyTurnsAndTheControlObjectHearsOfIt()
        {
            // The script waits 300 ms before it sets position 3, so the 5000 ms wait below really
            // blocks until the change comes.
            service.Script("Keylock1", "sleep 300", "set KeyPosition 3", "status 3");
            RecordingControlObject co = new RecordingControlObject();
            IKeylock so = DeviceService.Create<IKeylock>("IBM.SDIKeylockSO");
            Assert.Equal(0, so.OpenService("Keylock", "Keylock1", co));
            so.SetPropertyNumber((int)OPOS_Keylock.PIDX_DeviceEnabled, 1);

            Assert.Equal(0, so.WaitForKeylockChange(3, 5000));
            Assert.Equal(3, so.GetPropertyNumber((int)OPOS_Keylock.PIDX_KeyPosition));
            co.WaitFor("SOStatusUpdate 3");
            // Position 2 never comes, so the 100 ms wait ends with 112, which is also stored in
            // ResultCode.
            Assert.Equal(112, so.WaitForKeylockChange(2, 100));
            Assert.Equal(112, so.GetPropertyNumber((int)OPOS_Keylock.PIDX_ResultCode));
            Assert.Equal(0, so.CloseService());
        }

        [Theory]
        [InlineData("Keylock1", "MapPosition.3\", \"5\"", "MapPosition.2\", \"6\"", "MapPosition.1\", \"7\"")]
        [InlineData("Keylock2", "MapPosition.2\", \"2\"", "MapPosition.3\", \"3\"")]
        public void OpenHandsTheKeyMapOfTheRegistryToJavaPOS(string name, params string[] settings)
        {
            // Keylock1: PositionCount 3 and PositionMapFrom/To 1 2 3 -> 5 6 7 (positions 1 and 3
            // swapped on the way); Keylock2: two positions and SecondKeyPosition ON.
            IKeylock so = DeviceService.Create<IKeylock>("IBM.SDIKeylockSO");
            Assert.Equal(0, so.OpenService("Keylock", name, new RecordingControlObject()));
            Assert.Equal(0, so.CloseService());

            // The configuration helper is no device: its lines carry no logical name ("-").
            string[] jcl = service.Log("-").Where(l => l.Contains("JclHelper\t") && l.Contains("\"" + name + "\", \"com.ibm.jpos.sdi.config.Keylock.")).ToArray();
            // Each expected setting must be the end of some setStringProperty line from the helper
            // for this device.
            foreach (string setting in settings)
                Assert.Contains(jcl, l => l.Contains("\tsetStringProperty\t") && l.EndsWith(setting));
        }
    }
}

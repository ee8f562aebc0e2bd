/*
 * Checks that a POS keyboard's registry settings reach the service's configuration and that a
 * scripted key press arrives as a data event. The test writes a key map file into the test work
 * folder and stores its path under the device's registry key. Opening the service object should
 * then pass that path and the other keyboard settings to the configuration helper.
 */
using System.IO;
using COMProxy;
using ibm.pos.serviceobjects.constants;
using Microsoft.Win32;
using Xunit;

namespace tests
{
    [Collection("DeviceService")]
    public class POSKeyboardTests
    {
        private readonly DeviceService service;

        public POSKeyboardTests(DeviceService service)
        {
            this.service = service;
        }

        [Fact]
        public void AKeyArrivesAsDataAfterTheRegistryReachedTheConfiguration()
        {
            string keys = Path.Combine(TestEnvironment.Work, "keys.xml");
            File.WriteAllText(keys, "<keys/>");
            // This must be written before OpenService, which is when the configuration calls are
            // logged; under Mono it lands in the registry copy that TestEnvironment points
            // MONO_REGISTRY_PATH at.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\OLEForRetail\ServiceOPOS\POSKeyboard\Keyboard1"))
                key.SetValue("MapPosKeys", keys);
            service.Script("Keyboard1", "set POSKeyData 13", "set POSKeyEventType 1", "data 0");
            RecordingControlObject co = new RecordingControlObject();
            IPOSKeyboard so = DeviceService.Create<IPOSKeyboard>("IBM.SDIPOSKeyboardSO");
            Assert.Equal(0, so.OpenService("POSKeyboard", "Keyboard1", co));
            string prefix = "\"Keyboard1\", \"com.ibm.jpos.sdi.config.POSKeyboard.";
            string[] configuration = service.Log("-");
            // Each expected call is matched as a suffix after a tab, so the class and device
            // columns before it are ignored; the last one shows the registry's key map path passed
            // on as KeyTranslationFile.
            foreach (string call in new[] { "setStringProperty\t" + prefix + "NumLockLight\", \"true\"",
                "setStringProperty\t" + prefix + "ScrollLockLight\", \"false\"", "setStringProperty\t" + prefix + "CapsLockLight\", \"true\"",
                "setIntProperty\t" + prefix + "TrapKeys\", 1", "setBooleanProperty\t" + prefix + "Typematic\", true",
                "setStringProperty\t" + prefix + "OPOSMapping\", \"true\"", "setStringProperty\t\"Keyboard1\", \"KeyTranslationFile\", \"" + keys + "\"" })
                Assert.Contains(configuration, l => l.EndsWith("\t" + call));

            Assert.Equal(0, so.ClaimDevice(1000));
            so.SetPropertyNumber((int)OPOS_POSKeyboard.PIDX_DeviceEnabled, 1);
            so.SetPropertyNumber((int)OPOS_POSKeyboard.PIDX_DataEventEnabled, 1);
            co.WaitFor("SOData 0");
            Assert.Equal(13, so.GetPropertyNumber((int)OPOS_POSKeyboard.PIDX_POSKeyData));
            Assert.Equal(1, so.GetPropertyNumber((int)OPOS_POSKeyboard.PIDX_POSKeyEventType));

            // Reading a property index taken from the motion sensor constants returns 0 and leaves
            // 109 in ResultCode.
            Assert.Equal(0, so.GetPropertyNumber((int)OPOS_MotionSensor.PIDX_Timeout));
            Assert.Equal(109, so.GetPropertyNumber((int)OPOS_POSKeyboard.PIDX_ResultCode));

            Assert.Equal(0, so.ReleaseDevice());
            Assert.Equal(0, so.CloseService());
        }
    }
}

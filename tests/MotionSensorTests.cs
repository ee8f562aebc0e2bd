/*
 * Checks the motion sensor's status path and its trace output. The script sets Motion and fires
 * status 1, then after a pause clears it and fires status 2. WaitForMotion therefore succeeds
 * while motion is set and times out after it clears. The second test reads only the part of the
 * shared trace file written since it began, looking for lines tagged with device class and logical
 * name.
 */
using System.IO;
using COMProxy;
using ibm.pos.serviceobjects.constants;
using Xunit;

namespace tests
{
    [Collection("DeviceService")]
    public class MotionSensorTests
    {
        private readonly DeviceService service;

        public MotionSensorTests(DeviceService service)
        {
            this.service = service;
        }

        [Fact]
        public void MotionArrivesAsStatusAndEndsAWaitWhileNoMotionTimesOut()
        {
            service.Script("Motion1", "set Motion true", "status 1", "sleep 1000", "set Motion false", "status 2");
            RecordingControlObject co = new RecordingControlObject();
            IMotionSensor so = DeviceService.Create<IMotionSensor>("IBM.SDIMotionSensorSO");
            Assert.Equal(0, so.OpenService("MotionSensor", "Motion1", co));
            Assert.Equal(0, so.ClaimDevice(1000));
            // Timeout is set and read back while claimed but before enabling.
            so.SetPropertyNumber((int)OPOS_MotionSensor.PIDX_Timeout, 250);
            Assert.Equal(250, so.GetPropertyNumber((int)OPOS_MotionSensor.PIDX_Timeout));

            so.SetPropertyNumber((int)OPOS_MotionSensor.PIDX_DeviceEnabled, 1);
            co.WaitFor("SOStatusUpdate 1");
            Assert.Equal(1, so.GetPropertyNumber((int)OPOS_MotionSensor.PIDX_Motion));
            // Motion is already set by status 1, so the wait returns 0 within its 1000 ms.
            Assert.Equal(0, so.WaitForMotion(1000));

            co.WaitFor("SOStatusUpdate 2");
            // After status 2 motion is false, so a 100 ms wait ends with 112, which is also left
            // in ResultCode.
            Assert.Equal(112, so.WaitForMotion(100));
            Assert.Equal(112, so.GetPropertyNumber((int)OPOS_MotionSensor.PIDX_ResultCode));

            Assert.Equal(0, so.ReleaseDevice());
            Assert.Equal(0, so.CloseService());
        }

        [Fact]
        public void WithTracingOnBothSidesTraceIntoTheFileOfTheDeviceClass()
        {
            // The switch is on in tests/App.config, the config of the tests and of the device service.
            string file = Path.Combine(Path.GetTempPath(), "oposgw.MotionSensor.out");
            // The trace file may hold output from earlier runs, so its length now marks where this
            // test's output begins; it is 0 if the file does not exist yet.
            long start = File.Exists(file) ? new FileInfo(file).Length : 0;
            IMotionSensor so = DeviceService.Create<IMotionSensor>("IBM.SDIMotionSensorSO");
            Assert.Equal(0, so.OpenService("MotionSensor", "Motion2", new RecordingControlObject()));
            Assert.Equal(0, so.CloseService());

            string trace;
            // FileShare.ReadWrite lets the file be opened while a writer may still hold it open.
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
            {
                // The seek happens before the reader's first read, so ReadToEnd returns only text
                // from start onward.
                stream.Seek(start, SeekOrigin.Begin);
                trace = reader.ReadToEnd();
            }
            Assert.Contains(" [MotionSensor:Motion2] <OpenService> : (MotionSensor, Motion2, ", trace);
            Assert.Contains(" [MotionSensor:Motion2] <open> : DeviceName=", trace);
            Assert.Contains(" [MotionSensor:Motion2] <close> : ", trace);
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.exceptions;
using Xunit;

namespace tests
{
    // The rules every ibmposserviceobjects device rests on, through CashDrawer and the JNIBridge stand-in.
    // In the collection whose fixture sets the stand-in's log and input folder for the process.
    [Collection("DeviceService")]
    public class DeviceBaseTests
    {
        private readonly DeviceService service;
        private readonly int pid = Process.GetCurrentProcess().Id;

        public DeviceBaseTests(DeviceService service)
        {
            this.service = service;
        }

        /// <summary>
        /// Returns the ErrorCode of the PointOfServiceException that the call throws; Assert.Throws
        /// fails the test if nothing or another exception type is thrown.
        /// </summary>
        private static int Fails(Action call) => Assert.Throws<PointOfServiceException>(call).ErrorCode;

        [Fact]
        public void StateErrorsComeBackAsPosCodesAndTheDrawerEventReachesDotNet()
        {
            var drawer = new CashDrawer();
            var status = new ManualResetEvent(false);
            int seen = -1;
            // The handler records the status and signals, because the event can arrive after
            // openDrawer returns.
            drawer.statusUpdateEvents += (o, e) => { seen = e.Status; status.Set(); };

            Assert.Equal(101, Fails(drawer.openDrawer));
            drawer.open("Base1", pid);
            var notClaimed = Assert.Throws<PointOfServiceException>(drawer.openDrawer);
            Assert.Equal((103, 0), (notClaimed.ErrorCode, notClaimed.ErrorCodeExtended));
            drawer.claim(0);
            Assert.Equal(105, Fails(drawer.openDrawer));

            drawer.DeviceEnabled = true;
            drawer.openDrawer();
            Assert.True(status.WaitOne(5000));
            Assert.Equal(1, seen);
            Assert.True(drawer.DrawerOpened);
            drawer.close();
            Assert.Equal(1, drawer.State);
            Assert.Contains(service.Log("Base1"), l => l.StartsWith("jpos.CashDrawer\tBase1\topenDrawer") && !l.Contains("!"));

            // The same object opens again once its holder thread has freed the Java references
            // (two seconds after a close), and a second close says closed.
            Thread.Sleep(2500);
            drawer.open("Base1", pid);
            Assert.Equal(2, drawer.State);
            drawer.close();
            Assert.Equal(101, Fails(drawer.close));
        }

        [Fact]
        public void ExceptionsRaisedByTheDeviceKeepTheirCodesOrBecomeFailure()
        {
            service.Script("Base2",
                "throw openDrawer jpos.JposException 114 201",
                "throw checkHealth java.lang.IllegalStateException",
                "throw close java.lang.IllegalStateException",
                "status 2001");
            var drawer = new CashDrawer();
            var armed = new ManualResetEvent(false);
            drawer.statusUpdateEvents += (o, e) => { if (e.Status == 2001) armed.Set(); };
            drawer.open("Base2", pid);
            drawer.claim(0);
            drawer.DeviceEnabled = true;
            // Ensures the drawer is enabled and the scripted status has arrived before the failing
            // calls.
            Assert.True(armed.WaitOne(5000));

            var extended = Assert.Throws<PointOfServiceException>(drawer.openDrawer);
            Assert.Equal((114, 201), (extended.ErrorCode, extended.ErrorCodeExtended));
            Assert.Equal(111, Fails(() => drawer.checkHealth(1)));
            Assert.Equal(111, Fails(drawer.close));
            // The failed close leaves the state at 2 and the claim held.
            Assert.Equal(2, drawer.State);
            Assert.True(drawer.Claimed);
        }
    }
}

/*
 * Exercises the electronic journal service object. Markers are added and then read back through
 * one-element string arrays that act as output slots. Content is printed in asynchronous mode, and
 * completion is reported to the control object. A second test shows that a journal claimed but not
 * enabled refuses marker retrieval.
 */
using COMProxy;
using ibm.pos.serviceobjects.constants;
using Xunit;

namespace tests
{
    [Collection("DeviceService")]
    public class ElectronicJournalTests
    {
        private readonly DeviceService service;

        public ElectronicJournalTests(DeviceService service)
        {
            this.service = service;
        }

        [Fact]
        public void MarkersComeBackAndContentIsPrintedFromTheControlObject()
        {
            RecordingControlObject co = new RecordingControlObject();
            IElectronicJournal so = DeviceService.Create<IElectronicJournal>("IBM.SDIElectronicJournalSO");
            Assert.Equal(0, so.OpenService("ElectronicJournal", "Journal1", co));
            Assert.Equal(0, so.ClaimDevice(1000));
            so.SetPropertyNumber((int)OPOS_ElectronicJournal.PIDX_DeviceEnabled, 1);

            Assert.Equal(0, so.AddMarker("sale 17"));
            // The service object writes the marker into element 0 of the array. The element is
            // cleared before the second read so that the second result is its own.
            string[] marker = { "" };
            Assert.Equal(0, so.RetrieveCurrentMarker(1, marker));
            Assert.Equal("sale 17", marker[0]);
            marker[0] = "";
            Assert.Equal(0, so.RetrieveMarker(1, 0, 1, marker));
            Assert.Equal("sale 17", marker[0]);

            // With AsyncMode 1, PrintContent returns at once and the finish arrives as
            // SOOutputComplete carrying OutputID 1.
            so.SetPropertyNumber((int)OPOS_ElectronicJournal.PIDX_AsyncMode, 1);
            Assert.Equal(0, so.PrintContent("sale 17", "sale 18"));
            Assert.Contains(service.Log("Journal1"), l => l.Contains("printContent") && l.Contains("sale 18"));
            co.WaitFor("SOOutputComplete 1");
            Assert.Equal(1, so.GetPropertyNumber((int)OPOS_ElectronicJournal.PIDX_OutputID));

            Assert.Equal(0, so.ReleaseDevice());
            Assert.Equal(0, so.CloseService());
        }

        [Fact]
        public void AMarkerOfADisabledJournalGivesItsResultCode()
        {
            IElectronicJournal so = DeviceService.Create<IElectronicJournal>("IBM.SDIElectronicJournalSO");
            Assert.Equal(0, so.OpenService("ElectronicJournal", "Journal2", new RecordingControlObject()));
            Assert.Equal(0, so.ClaimDevice(1000));
            string[] marker = { "untouched" };
            // The device was never enabled, so the call gives 105, stores it in ResultCode and
            // leaves the array untouched.
            Assert.Equal(105, so.RetrieveCurrentMarker(1, marker));
            Assert.Equal(105, so.GetPropertyNumber((int)OPOS_ElectronicJournal.PIDX_ResultCode));
            Assert.Equal("untouched", marker[0]);
            Assert.Equal(0, so.CloseService());
        }
    }
}

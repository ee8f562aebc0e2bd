/*
 * Walks one totals file through create, write, read, find, find-by-index, count and delete on the
 * hard totals service object, which is only opened and enabled, never claimed.
 */
using COMProxy;
using ibm.pos.serviceobjects.constants;
using Xunit;

namespace tests
{
    [Collection("DeviceService")]
    public class HardTotalsTests
    {
        public HardTotalsTests(DeviceService service)
        {
        }

        [Fact]
        public void ATotalsFileIsWrittenReadFoundAndDeleted()
        {
            IHardTotals so = DeviceService.Create<IHardTotals>("IBM.SDIHardTotalsSO");
            Assert.Equal(0, so.OpenService("HardTotals", "Totals1", new RecordingControlObject()));
            so.SetPropertyNumber((int)OPOS_HardTotals.PIDX_DeviceEnabled, 1);

            int handle = 0, found = 0, size = 0;
            // This creates a 64-byte file, and the handle comes back through the ref argument.
            Assert.Equal(0, so.Create("day totals", ref handle, 64, false));
            Assert.Equal(0, so.Write(handle, "4711", 10, 4));
            string data = "";
            // Reading 6 bytes from offset 8 covers two bytes that were never written, which come
            // back as zeros, then "4711", which was written at offset 10.
            Assert.Equal(0, so.Read(handle, ref data, 8, 6));
            Assert.Equal("\0\04711", data);
            Assert.Equal(0, so.Find("day totals", ref found, ref size));
            Assert.Equal(handle, found);
            Assert.Equal(64, size);
            string name = "";
            Assert.Equal(0, so.FindByIndex(0, ref name));
            Assert.Equal("day totals", name);
            Assert.Equal(1, so.GetPropertyNumber((int)OPOS_HardTotals.PIDX_NumberOfFiles));

            Assert.Equal(0, so.Delete("day totals"));
            // After the delete, Find gives 109 and stores it in ResultCode.
            Assert.Equal(109, so.Find("day totals", ref found, ref size));
            Assert.Equal(109, so.GetPropertyNumber((int)OPOS_HardTotals.PIDX_ResultCode));
            Assert.Equal(0, so.CloseService());
        }
    }
}

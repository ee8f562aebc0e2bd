/*
 * Checks the scale service object. Reading weight before claiming fails. After claiming and
 * enabling, the scripted live weight is returned, and unit and sales prices convert between
 * decimal amounts and the device's integer values.
 */
using COMProxy;
using ibm.pos.serviceobjects.constants;
using Xunit;

namespace tests
{
    [Collection("DeviceService")]
    public class ScaleTests
    {
        private readonly DeviceService service;

        public ScaleTests(DeviceService service)
        {
            this.service = service;
        }

        [Fact]
        public void TheScaleWeighsAndPricesFromTheControlObject()
        {
            service.Script("Scale1", "set SalesPrice 31250", "set ScaleLiveWeight 1250");
            RecordingControlObject co = new RecordingControlObject();
            IScale so = DeviceService.Create<IScale>("IBM.SDIScaleSO");
            Assert.Equal(0, so.OpenService("Scale", "Scale1", co));

            int weight = 0;
            // The scale is not claimed yet, so ReadWeight gives 103, and ResultCode matches.
            Assert.Equal(103, so.ReadWeight(ref weight, 1000));
            Assert.Equal(103, so.GetPropertyNumber((int)OPOS_Scale.PIDX_ResultCode));

            Assert.Equal(0, so.ClaimDevice(1000));
            so.SetPropertyNumber((int)OPOS_Scale.PIDX_DeviceEnabled, 1);
            // The script's weight only becomes visible some time after enabling, so the test waits
            // for it before calling ReadWeight.
            DeviceService.WaitUntil(() => so.GetPropertyNumber((int)OPOS_Scale.PIDX_ScaleLiveWeight) == 1250, "the scale's script did not run");
            Assert.Equal(0, so.ReadWeight(ref weight, 1000));
            Assert.Equal(1250, weight);

            // 2.5 reaches the device as 25000, a factor of 10000; the scripted SalesPrice 31250
            // reads back as 3.125 by the same factor.
            so.SetUnitPrice(2.5m);
            Assert.Contains(service.Log("Scale1"), l => l.Contains("UnitPrice\t25000"));
            Assert.Equal(2.5m, so.GetUnitPrice());
            Assert.Equal(3.125m, so.GetSalesPrice());

            Assert.Equal(0, so.ReleaseDevice());
            Assert.Equal(0, so.CloseService());
        }
    }
}

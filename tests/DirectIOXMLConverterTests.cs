/*
 * Round-trips values through the DirectIO XML converter. Each Get...XML builds a document, the
 * matching Get... parses it back into ref outputs and returns "Success", and the outputs must
 * equal the inputs. Malformed XML must instead return a string starting "Error: ".
 */
using ibm.opos.gateway;
using Xunit;

namespace tests
{
    public class DirectIOXMLConverterTests
    {
        private readonly IDirectIOXMLConverter converter = new CDirectIOXMLConverter();

        [Fact]
        public void EachXmlRoundTripGivesBackWhatWentIn()
        {
            int country = 0, version = 0; bool interrupted = false;
            Assert.Equal("Success", converter.GetFiscalInformation(converter.GetFiscalInformationXML(39, true, 7), ref country, ref interrupted, ref version));
            Assert.Equal((39, true, 7), (country, interrupted, version));

            int station = 0, font = 0; string file = null;
            Assert.Equal("Success", converter.GetDirectIOFontInfo(converter.GetDirectIOFontInfoXML(2, 5, "font.bin"), ref station, ref font, ref file));
            Assert.Equal((2, 5, "font.bin"), (station, font, file));

            DBCSFontInfo dbcs = null;
            // For the object form, only the "Success" result is checked.
            Assert.Equal("Success", converter.GetDBCSFontInfoObject(converter.GetDBCSFontInfoXML("kanji.fnt"), ref dbcs));
            string dbcsFile = null;
            Assert.Equal("Success", converter.GetDBCSFontInfo(converter.GetDBCSFontInfoXML("kanji.fnt"), ref dbcsFile));
            Assert.Equal("kanji.fnt", dbcsFile);

            // bytes starts empty yet receives three values, so the parser assigns a new array to
            // it.
            byte[] bytes = new byte[0]; int[] ints = new int[3];
            Assert.Equal("Success", converter.GetByteArray(converter.GetByteArrayXML(new byte[] { 0, 1, 255 }), ref bytes));
            Assert.Equal(new byte[] { 0, 1, 255 }, bytes);
            Assert.Equal("Success", converter.GetIntegerArray(converter.GetIntegerArrayXML(new[] { -1, 0, 70000 }), ref ints));
            Assert.Equal(new[] { -1, 0, 70000 }, ints);

            // The code pages, then the DBCS page and impact values, then six one-byte arrays, and
            // finally three integers.
            string xml = converter.GetPrintGetDirectIOFontInfoXML(new[] { 437, 850 }, new[] { 932 }, 3, 4, new byte[] { 1 }, new byte[] { 2 }, new byte[] { 3 }, new byte[] { 4 }, new byte[] { 5 }, new byte[] { 6 }, 10, 20, 30);
            int[] rec = new int[4], slp = new int[2]; byte dbcsPage = 0, impact = 0; byte[] t1 = new byte[2], t2 = new byte[2], t3 = new byte[2], t4 = new byte[2], i1 = new byte[2], i2 = new byte[2]; int v1 = 0, v2 = 0, v3 = 0;
            Assert.Equal("Success", converter.GetPrintGetDirectIOFontInfo(xml, ref rec, ref slp, ref dbcsPage, ref impact, ref t1, ref t2, ref t3, ref t4, ref i1, ref i2, ref v1, ref v2, ref v3));
            // The caller's arrays are longer than the data: 437 and 850 fill the front of rec and
            // the rest stay 0. In the same way 932 fills the front of slp.
            Assert.Equal(new[] { 437, 850, 0, 0 }, rec);
            Assert.Equal(new[] { 932, 0 }, slp);
            Assert.Equal(new byte[] { 3, 4, 1, 2, 3, 4, 5, 6 }, new[] { dbcsPage, impact, t1[0], t2[0], t3[0], t4[0], i1[0], i2[0] });
            Assert.Equal((10, 20, 30), (v1, v2, v3));
        }

        [Fact]
        public void MalformedXmlIsAnErrorAndLeavesTheOutputsAlone()
        {
            // The outputs start at non-default values, so any write to them on failure would show.
            int country = 1, version = 2; bool interrupted = true;
            Assert.StartsWith("Error: ", converter.GetFiscalInformation("<FiscalInformation><broken", ref country, ref interrupted, ref version));
            Assert.Equal((1, true, 2), (country, interrupted, version));

            FiscalInformation info = new FiscalInformation();
            Assert.StartsWith("Error: ", converter.GetFiscalInformationObject("not xml", ref info));
            // Unlike the ref value outputs, the object output is set to null when parsing fails.
            Assert.Null(info);
        }
    }
}

/*
 * Tests the converter that turns byte arrays into strings and back under each OPOS binary
 * conversion mode, and checks that bad input or an unknown mode is refused with error code 106.
 * Every test sets the mode first, then calls Encode, DecodeToBinary or DecodeToString, because the
 * mode decides how each call reads or writes the string.
 */
using COMProxy;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.constants;
using ibm.pos.serviceobjects.exceptions;
using Xunit;

namespace tests
{
    public class BinaryConverterTests
    {
        private readonly BinaryConverter converter;

        /// <summary>
        /// The environment must be ensured before the trace logger is set up, and the converter is
        /// handed that logger.
        /// </summary>
        public BinaryConverterTests()
        {
            TestEnvironment.Ensure();
            TraceLogger logger = new TraceLogger();
            logger.InitializeTrace("BinaryConverterTests", string.Empty);
            converter = new BinaryConverter(logger);
        }

        [Fact]
        public void EachModeConvertsBothWays()
        {
            converter.BinaryConversion = OPOS_BinaryConversion.None;
            Assert.Equal(new byte[] { 0x41, 0x42 }, converter.DecodeToBinary("AB"));
            Assert.Equal("AB", converter.DecodeToString("AB"));

            // Each byte becomes two characters, one per nibble, added to '0': 0x4A gives '4' and
            // ':' (0x30 + 0xA), and 0x0F gives '0' and '?'.
            converter.BinaryConversion = OPOS_BinaryConversion.Nibble;
            Assert.Equal("4:0?", converter.Encode(new byte[] { 0x4A, 0x0F }));
            Assert.Equal(new byte[] { 0x4A, 0x0F }, converter.DecodeToBinary("4:0?"));
            Assert.Equal("J", converter.DecodeToString("4:"));

            // Each byte becomes three decimal digits: 7 gives "007", 255 gives "255", and "065"
            // decodes to 65, which is 'A'.
            converter.BinaryConversion = OPOS_BinaryConversion.BCD;
            Assert.Equal("007255", converter.Encode(new byte[] { 7, 255 }));
            Assert.Equal(new byte[] { 7, 255 }, converter.DecodeToBinary("007255"));
            Assert.Equal("A", converter.DecodeToString("065"));
        }

        [Fact]
        public void WhatItChecksIsRefusedAsIllegal()
        {
            converter.BinaryConversion = OPOS_BinaryConversion.Nibble;
            // Three nibble characters do not make whole byte pairs, and both decoders refuse them.
            Assert.Equal(106, Assert.ThrowsAny<PointOfServiceException>(() => converter.DecodeToBinary("4:0")).ErrorCode);
            Assert.Equal(106, Assert.ThrowsAny<PointOfServiceException>(() => converter.DecodeToString("4:0")).ErrorCode);

            converter.BinaryConversion = OPOS_BinaryConversion.BCD;
            Assert.Equal(106, Assert.ThrowsAny<PointOfServiceException>(() => converter.DecodeToBinary("0A7")).ErrorCode);

            // A mode value outside the enumeration is refused, and the mode set before it, BCD, is
            // kept.
            Assert.Equal(106, Assert.ThrowsAny<PointOfServiceException>(() => converter.BinaryConversion = (OPOS_BinaryConversion)3).ErrorCode);
            Assert.Equal(OPOS_BinaryConversion.BCD, converter.BinaryConversion);
        }
    }
}

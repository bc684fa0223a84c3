/*
 * Uses xUnit facts to check the string and byte helpers: character and substring tests, MD5 as
 * hex, Int32 parsing, string-to-byte conversion with fixed lengths, and hex dumps in plain,
 * 16-per-row and offset-labelled layouts. The expected strings fix exact separators, trailing
 * spaces and line breaks, so changes to the formatting code show up here first.
 */
using System;
using System.Linq;
using SyleLio.Extensions;
using Xunit;

namespace SyleLio.Extensions.Tests
{
    public class StringExtensionsTests
    {
        [Fact]
        public void CharAndStringChecks()
        {
            Assert.True('\t'.IsWhiteSpaceExtended());
            Assert.False('a'.IsWhiteSpaceExtended());
            // The static call makes sure the library's Contains is the one tested, because an
            // instance method on string would take precedence over an extension method.
            Assert.True(StringExtensions.Contains("Hello", "LL", StringComparison.OrdinalIgnoreCase));
            Assert.False(StringExtensions.Contains("Hello", "LL", StringComparison.Ordinal));
            Assert.True("abc".EqualsIgnoreCase("ABC"));
            Assert.False("abc".EqualsIgnoreCase("abd"));
        }

        [Fact]
        public void MD5IsUppercaseHex()
        {
            // The expected value is 32 uppercase hexadecimal digits.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", "abc".GetMD5Hash());
        }

        [Fact]
        public void IsNumberParsesInt32()
        {
            // The sign is accepted, but a trailing letter makes the whole string fail.
            Assert.True("-123".IsNumber());
            Assert.False("12a".IsNumber());
        }

        [Fact]
        public void BytesAndStrings()
        {
            Assert.Equal(new byte[] { 0x41, 0x42 }, "AB".ToBytes());
            // Decoding stops at the first zero byte, so 0x43 after it is ignored.
            Assert.Equal("AB", new byte[] { 0x41, 0x42, 0, 0x43 }.GetString());
            Assert.Equal("AB", new byte[] { 0x41, 0x42 }.GetString());
        }

        [Fact]
        public void ToBytesWithLengthCutsPadsOrKeeps()
        {
            // A shorter string gets a zero terminator, then 0xAA fill up to the length. A longer
            // string is cut to the length, and an exact fit gets no terminator.
            Assert.Equal(new byte[] { 0x41, 0x42, 0x00, 0xAA, 0xAA }, "AB".ToBytes(5));
            Assert.Equal(new byte[] { 0x41, 0x42, 0x43 }, "ABCDEF".ToBytes(3));
            Assert.Equal(new byte[] { 0x41, 0x42, 0x43 }, "ABC".ToBytes(3));
        }

        [Fact]
        public void HexDumps()
        {
            Assert.Equal("0A FF", new byte[] { 0x0A, 0xFF }.ToDebugString());
            var bytes = Enumerable.Range(0, 17).Select(i => (byte)i).ToArray();
            // Every full row of 16 ends with a space before the newline, and the last partial row
            // has no trailing space.
            Assert.Equal("00 01 02 03 04 05 06 07 08 09 0A 0B 0C 0D 0E 0F " + Environment.NewLine + "10",
                bytes.ToDebugString16W());
        }

        [Fact]
        public void LabelledHexDumpHasNoBareLabel()
        {
            var row = "00000000: 00 01 02 03 04 05 06 07 08 09 0A 0B 0C 0D 0E 0F";
            Assert.Equal(row, Enumerable.Range(0, 16).Select(i => (byte)i).ToDebugString16WLabelled());
            // Each row is prefixed with its 8-digit hex offset. Exactly 16 bytes gives one row
            // with no trailing space and no empty labelled row after it.
            Assert.Equal(row + " " + Environment.NewLine + "00000010: 10 11 12 13",
                Enumerable.Range(0, 20).Select(i => (byte)i).ToDebugString16WLabelled());
        }

        [Fact]
        public void RemoveInvalidXMLCharsReplacesThem()
        {
            Assert.Equal("a_b_c\td", StringExtensions.RemoveInvalidXMLChars("a\u0001b\uD800c\td"));
            Assert.Equal("", StringExtensions.RemoveInvalidXMLChars(null));
        }
    }
}

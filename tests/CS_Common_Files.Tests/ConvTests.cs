/*
 * Unit tests for the Conv text and number helpers. Each test pins expected outputs, including the
 * fallback values and the "Error" text the helpers give for input they cannot convert.
 */
using System;
using DRADAVAN;
using Xunit;

namespace DRADAVAN.Tests
{
    public class ConvTests
    {
        // LF_to_CRLF
        [Fact]
        public void LF_to_CRLF_TurnsLFIntoCRLFAndDropsLoneCR()
        {
            // An existing CR LF stays a single CR LF and a bare LF gains a CR. A lone CR, as
            // between c and d, is dropped.
            Assert.Equal("a\r\nb\r\ncd\r\n", Conv.LF_to_CRLF("a\nb\r\nc\rd\n"));
            Assert.Equal("ab", Conv.LF_to_CRLF("ab\r"));
        }

        // Text and bytes
        [Fact]
        public void ConvertToBytesAndString_RoundTripAscii()
        {
            byte[] wrkBytes = Conv.ConvertToBytes("Hi!");
            Assert.Equal(new byte[] { 72, 105, 33 }, wrkBytes);
            Assert.Equal("Hi!", Conv.ConvertToString(wrkBytes));
            Assert.Equal("A", Conv.ConvertToString((byte)65));
        }

        // Hex and binary dumps
        [Fact]
        public void ConvertToHexAndBinary_DumpStringsBytesAndArrays()
        {
            Assert.Equal("415A", Conv.ConvertToHex("AZ"));
            Assert.Equal("0F", Conv.ConvertToHex((byte)0x0F));
            Assert.Equal("01 AB FF", Conv.ConvertToHex(new byte[] { 0x01, 0xAB, 0xFF }));
            // Binary output is padded to eight digits per byte, so 5 becomes 00000101; arrays join
            // their bytes with single spaces, as hex arrays do.
            Assert.Equal("00000101", Conv.ConvertToBinary((byte)5));
            Assert.Equal("10000000 00000001", Conv.ConvertToBinary(new byte[] { 0x80, 0x01 }));
        }

        // Hex and decimal text
        [Fact]
        public void HexToDecimalAndDecimalToHex_AnswerErrorOnBadInput()
        {
            Assert.Equal("255", Conv.HexToDecimal("FF"));
            Assert.Equal("Error", Conv.HexToDecimal("XYZ"));
            // Decimal to hex gives a 0x prefix and eight uppercase digits, so 255 becomes
            // 0x000000FF.
            Assert.Equal("0x000000FF", Conv.DecimalToHex("255"));
            Assert.Equal("Error", Conv.DecimalToHex("abc"));
        }

        // Numbers from text
        [Fact]
        public void StringToNumber_GivesDefaultOnBadOrOverflowingText()
        {
            Assert.Equal((Int16)123, Conv.StringToInt16("123"));
            // 40000 is above Int16's maximum of 32767, so the given default of 7 comes back
            // instead of an exception. The Int64 case below does the same with long.MaxValue plus
            // one.
            Assert.Equal((Int16)7, Conv.StringToInt16("40000", 7));
            Assert.Equal(-5, Conv.StringToInt32("-5"));
            Assert.Equal(-1, Conv.StringToInt32("x", -1));
            Assert.Equal(5000000000L, Conv.StringToInt64("5000000000"));
            Assert.Equal(5L, Conv.StringToInt64("9223372036854775808", 5));
            // The text comes from 2.5.ToString(), so it carries the current culture's decimal
            // separator.
            Assert.Equal(2.5, Conv.StringToDouble(2.5.ToString()));
            Assert.Equal(1.5, Conv.StringToDouble("abc", 1.5));
        }

        // CamelCase
        [Fact]
        public void CamelCase_CapitalisesEachWord()
        {
            // Words break at spaces, hyphens and periods; the first letter of each word is raised
            // and the rest are lowered.
            Assert.Equal("Hello World-Foo Bar.Baz", Conv.CamelCase("hello WORLD-foo bAR.baz"));
        }

        // Yes/no text
        [Fact]
        public void YesNo_UsesTrueSetFalseSetAndDefault()
        {
            Assert.Equal("YES", Conv.ConvertToString(true));
            Assert.Equal("Off", Conv.ConvertToString(false, "On", "Off"));
            Assert.True(Conv.ConvertToBoolean("TRUE"));
            // "0" reads as false even when the default is true. "maybe" matches neither set, so
            // the default is returned.
            Assert.False(Conv.ConvertToBoolean("0", true));
            Assert.True(Conv.ConvertToBoolean("maybe", true));
            Assert.False(Conv.ConvertToBoolean("yes"));
            // Custom sets are separated by semicolons, so "on;y" makes both "on" and "y" true.
            Assert.True(Conv.ConvertToBoolean("y", false, "on;y", "off"));
        }

        // Truncate
        [Fact]
        public void Truncate_CutsOnlyWhenLongerAndLengthPositive()
        {
            Assert.Null(Conv.Truncate(null, 3));
            // A length of zero leaves the text whole rather than emptying it.
            Assert.Equal("abcdef", Conv.Truncate("abcdef", 0));
            Assert.Equal("abc", Conv.Truncate("abc", 5));
            Assert.Equal("abc", Conv.Truncate("abcdef", 3));
        }
    }
}

/*
 * Checks string extensions, the CodeHelper base64 pair and an entity's data contract in memory;
 * each test builds its own inputs and asserts exact outputs, so none depends on another.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using TELLALIO.Core.ExtensionMethod;
using TELLALIO.ezI.Parser;
using TELLALIO.ezI.Printer.Entity;
using Xunit;

namespace TELLALIO.Tests
{
    /// <summary>The parts that need no server: StringExtensions, CodeHelper and the entities.</summary>
    public class LibraryTests
    {
        [Fact]
        public void StringExtensions_Cut_And_Split()
        {
            // Left clamps instead of throwing: a length past the end or a negative one returns the
            // whole string, and null stays null.
            Assert.Equal("AB", "ABCDE".Left(2));
            Assert.Equal("ABC", "ABC".Left(5));
            Assert.Equal("ABC", "ABC".Left(-1));
            Assert.Null(((string)null).Left(2));
            Assert.Equal("ABC", "ABCDE".Left(3, true));
            Assert.Equal("DE", "ABCDE".Right(2));
            Assert.Equal("", "ABCDE".Right(0));
            Assert.Equal("AB", "AB".Right(3));

            // Each separator character splits on its own, so ",;" leaves an empty item between a
            // and b; with RegexOptions the separator is a pattern, here any digit.
            Assert.Equal(new[] { "a", "", "b" }, "a,;b".Split(",;"));
            Assert.Equal(new[] { "a", "b" }, "a1b".Split("\\d", RegexOptions.None));
            // ToList trims items (" b" becomes "b") yet keeps the empty one between two commas.
            Assert.Equal(new[] { "a", "b", "", "c" }, "a, b,,c".ToList(",").ToArray());
            Assert.Equal("abc", "--abc-".TrimAll("-"));
            Assert.Equal("Hello WORLD", "hELLO WORLD".ToTitleCase("en-US"));
        }

        [Fact]
        public void StringExtensions_Convert()
        {
            // ToInt drops group commas and a trailing non-digit suffix, truncates "3.7" to 3 and
            // returns 0 rather than throwing on text.
            Assert.Equal(-1234, "-1,234".ToInt());
            Assert.Equal(12345, "12,345원".ToInt());
            Assert.Equal(3, "3.7".ToInt());
            Assert.Equal(0, "abc".ToInt());
            Assert.Equal("0123", "0a1-2 3".ToNumeric());
            // 70000 is outside the short range, so ToShort is expected to return 0, not overflow.
            Assert.Equal((short)0, "70000".ToShort());
            Assert.Equal(42L, "42".ToLong());
            Assert.Equal(0m, "x".ToDecimal());
            Assert.True(" true ".ToBoolean());
            Assert.Throws<FormatException>(() => "Y".ToBoolean());
            Assert.Equal(new DateTime(2024, 3, 15), "20240315".ToDateTime("yyyyMMdd"));
            Assert.Throws<FormatException>(() => "2024-03-15".ToDateTime("yyyyMMdd"));
            Assert.Equal("b", "<a>b</a>".ToXmlDocument().DocumentElement.InnerText);
            Assert.Throws<XmlException>(() => "<a>".ToXmlDocument());

            Assert.Equal("7ZWc6riA", "한글".EncodeBase64());
            Assert.Equal("한글", "한글".EncodeUnicode().DecodeBase64());
            // The default encoding turns a non-ASCII character into one '?' byte; Assert.Throws
            // matches ArgumentException exactly, not a subclass.
            Assert.Equal("?", Encoding.ASCII.GetString("한".ToByteArray()));
            Assert.Throws<ArgumentException>(() => "a".ToByteArray(null));
        }

        [Fact]
        public void CodeHelper_Encodes_And_Decodes()
        {
            // GetEncoding must equal plain UTF-8 base64; empty input round-trips, bad base64
            // throws FormatException and null throws ArgumentNullException.
            string encoded = CodeHelper.GetEncoding("안녕 TELLALIO");
            Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes("안녕 TELLALIO")), encoded);
            Assert.Equal("안녕 TELLALIO", CodeHelper.GetDecoding(encoded));
            Assert.Equal("", CodeHelper.GetDecoding(CodeHelper.GetEncoding("")));
            Assert.Throws<FormatException>(() => CodeHelper.GetDecoding("not base64!"));
            Assert.Throws<ArgumentNullException>(() => CodeHelper.GetEncoding(null));
        }

        [Fact]
        public void Entity_Survives_DataContractSerializer()
        {
            EZ_SYNC_TEM_Entity entity = new EZ_SYNC_TEM_Entity { MEMB_CODE = "M01", PRDT_SEQ = 7, MODEL_NAME = "모델", MSG = "OK" };
            DataContractSerializer serializer = new DataContractSerializer(typeof(EZ_SYNC_TEM_Entity));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, entity);
            stream.Position = 0;
            EZ_SYNC_TEM_Entity copy = (EZ_SYNC_TEM_Entity)serializer.ReadObject(stream);
            // The long PRDT_SEQ and Korean text must survive the XML round trip, and a member
            // never set comes back null.
            Assert.Equal("M01", copy.MEMB_CODE);
            Assert.Equal(7L, copy.PRDT_SEQ);
            Assert.Equal("모델", copy.MODEL_NAME);
            Assert.Equal("OK", copy.MSG);
            Assert.Null(copy.CUST_CODE);
        }
    }
}

/*
 * Checks CSVBase reading and writing and StringUtil's wait-time and number parsing against fixed
 * inputs, with the expected values written into each assert.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using MDBaaSCommonLib.Text;
using Xunit;

namespace AttendanceManagement.Tests
{
    public class CommonLibTests
    {
        [Fact]
        public void CSVReadsQuotedFieldsSkipsBlankLinesPadsRowsAndWritesQuoted()
        {
            // One header row of three fields (one quoted around a comma, one with doubled quotes
            // inside), then an empty line, then a row with a single field.
            string text = "name,\"note, with comma\",\"say \"\"hi\"\" now\"\r\n\r\nshort\r\n";
            var csv = new CSVBase(new MemoryStream(Encoding.UTF8.GetBytes(text)));

            // The empty line is not counted as a row, so there are 2 rows, and the widest row sets
            // 3 columns.
            Assert.Equal(2, csv.RowCount);
            Assert.Equal(3, csv.ColumnCount);
            Assert.Equal(new[] { "name", "note, with comma", "say \"hi\" now" }, csv[0]);
            // The short row is padded with empty strings up to the column count.
            Assert.Equal(new[] { "short", "", "" }, csv[1]);
            // On output every field is quoted, empty ones too, and each line ends with CRLF.
            Assert.EndsWith("\"short\",\"\",\"\"\r\n", csv.GetCSVString());
            Assert.StartsWith("\"name\",\"note, with comma\",", csv.GetCSVString());
        }

        [Fact]
        public void CSVValuesHoldingQuotesReadBackAsWritten()
        {
            // The values put quotes at the start, inside, and next to a comma, so a round trip
            // only matches if writing escapes them and reading undoes it.
            var values = new List<string> { "\"x", "y \"z\"", "a,\"b\"" };
            var written = new CSVBase(values.Count, Encoding.UTF8);
            written.Add(values);

            var read = new CSVBase(new MemoryStream(Encoding.UTF8.GetBytes(written.GetCSVString())));

            Assert.Equal(values, read[0]);
        }

        /// <summary>
        /// "2 sec" shows a space may come before the unit. "3min" gives 3 × 60000 = 180000. The
        /// no-wait word passed as the second argument gives 0, and text with no number gives -1.
        /// </summary>
        [Theory]
        [InlineData("100msec", 100)]
        [InlineData("2 sec", 2000)]
        [InlineData("3min", 180000)]
        [InlineData("NOWAIT", 0)]
        [InlineData("soon", -1)]
        public void GetWaitMsecReadsUnits(string wait, int msec)
        {
            Assert.Equal(msec, StringUtil.GetWaitMsec(wait, "NOWAIT"));
        }

        [Fact]
        public void StrToIntDefFloorsAndFallsBackAndIsIntegerWantsNoFraction()
        {
            Assert.Equal(3, StringUtil.StrToIntDef("3.7", 9));
            // -3.2 gives -4, so the value is floored rather than truncated toward zero.
            Assert.Equal(-4, StringUtil.StrToIntDef("-3.2", 9));
            Assert.Equal(9, StringUtil.StrToIntDef("three", 9));
            Assert.Equal(9, StringUtil.StrToIntDef(null, 9));

            // "5.0" counts as an integer because its fraction is zero.
            Assert.True(StringUtil.IsInteger("5.0"));
            Assert.False(StringUtil.IsInteger("5.5"));
            Assert.False(StringUtil.IsInteger(null));
        }
    }
}

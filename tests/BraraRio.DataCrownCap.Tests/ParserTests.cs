/*
 * Checks that a Parser built for the SQLServer dialect rewrites Access function calls into T-SQL.
 * Each InlineData row is one case: the Access query first, then the exact T-SQL expected back from
 * Parse.
 */
using Xunit;

namespace BraraRio.DataCrownCap.Tests
{
    /// <summary>
    /// Access SQL rewritten to T-SQL.
    /// </summary>
    public class ParserTests
    {
        /// <summary>
        /// In these rows, both "DAY" and "d" become dd in DateAdd, and its third argument is
        /// wrapped in convert(datetime, ...). DateValue and TimeValue become varchar conversions
        /// with styles 112 and 108, and Date() becomes GETDATE().
        /// </summary>
        [Theory]
        [InlineData("SELECT * FROM T WHERE Datum > CDate('2026-01-05')", "SELECT * FROM T WHERE Datum > convert(DateTime, '2026-01-05')")]
        [InlineData("SELECT CDate((Von)) FROM T", "SELECT convert(DateTime, (Von)) FROM T")]
        [InlineData("SELECT DateAdd(\"DAY\", 3, Datum) AS D FROM T", "SELECT DateAdd(dd, 3, convert(datetime, Datum)) AS D FROM T")]
        [InlineData("SELECT DateAdd(\"d\", 3, Datum) AS D FROM T", "SELECT DateAdd(dd, 3, convert(datetime, Datum)) AS D FROM T")]
        [InlineData("SELECT DateAdd(\"MONTH\", -1, isnull(Von, Bis)) FROM T", "SELECT DateAdd(mm,-1, convert(datetime, isnull(Von,  Bis))) FROM T")]
        [InlineData("SELECT DateDiff(\"d\", Von, Bis) AS Tage FROM T", "SELECT DateDiff(d, Von,  Bis) AS Tage FROM T")]
        [InlineData("SELECT * FROM T WHERE DateValue(Von) = Date()", "SELECT * FROM T WHERE convert(varchar,convert(datetime,(Von)),112) = convert(varchar,GETDATE(),112)")]
        [InlineData("SELECT TimeValue(Von), TimeValue(Bis) FROM T", "SELECT convert(varchar,convert(datetime,(Von)),108), convert(varchar,convert(datetime,(Bis)),108) FROM T")]
        [InlineData("SELECT CBool(Aktiv), CLng(Menge), CDbl(Preis) FROM T", "SELECT CONVERT(bit, Aktiv), CONVERT(int, Menge), CONVERT(float, Preis) FROM T")]
        [InlineData("SELECT SqlServer.IsNull(Von, Bis) FROM T", "SELECT isnull(Von, Bis) FROM T")]
        public void ParseRewritesAccessFunctions(string access, string tsql)
        {
            // Assert.Equal compares the whole string exactly, so the expected text must match the
            // parser's output character for character, including irregular spacing such as "mm,-1"
            // and "Von,  Bis".
            Assert.Equal(tsql, new Parser(new SQLServer()).Parse(access));
        }
    }
}

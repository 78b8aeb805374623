using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using BraraRio.DataCrownCap;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace BraraRio.Browser.Tests
{
    /// <summary>
    /// DataGrid over the rows of db/schema.sql's Auftrag table, read through DataCrownCap.Main from the SQL
    /// Server stand-in (BRARARIO_SQL); the filter row and the DataType handlers' SQL conditions.
    /// </summary>
    public class BrowserTests
    {
        private static DataGrid ShowAuftraege()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            var db = new Main(DataSystems.SQLServer);
            Assert.True(db.Initialize(Environment.GetEnvironmentVariable("BRARARIO_SQL")));
            SqlBuilder.Database = db;
            var grid = new DataGrid();
            grid.DataSource = db.GetDT("SELECT Kunde, Ort, Menge, Betrag, Datum FROM Auftrag ORDER BY AuftragId");
            grid.InitializeData(new ViewDataHandlerDatabase(db, new ViewUser(), "Auftrag", new List<ViewUser>()), false);
            return grid;
        }

        /// <summary>Types text into a column's cell of the grid's filter row, as the user does.</summary>
        private static void TypeFilter(DataGrid grid, string column, string text)
        {
            var filterGrid = (UltraGrid)grid.Controls.Find("gridFilter", true)[0];
            filterGrid.DisplayLayout.Bands[0].Columns[column].FilterOperandEditor.Text = text;
        }

        [Fact]
        public void GridShowsTheTableRowsWithCountInStatusBar()
        {
            DataGrid grid = ShowAuftraege();
            Assert.Equal(8, grid.Count);
            Assert.Equal("8 Zeilen", grid.StatusPanels["Zeilen"].Text);
            Assert.Equal("Becker GmbH", grid.VisibleRows[0].GetCellText(grid.GridColumns["Kunde"]));
            Assert.True(grid.ToolbarBuilder.IsToolExist("Filter"));
        }

        [Fact]
        public void FilterRowTextBecomesSqlConditionAndNarrowsRows()
        {
            DataGrid grid = ShowAuftraege();
            TypeFilter(grid, "Ort", "Berlin");
            Assert.Equal("([Ort] LIKE 'Berlin%')", grid.GetFilterText());
            Assert.Equal(3, grid.Count);
            Assert.Equal("3 von 8 Zeilen", grid.StatusPanels["Zeilen"].Text);
            TypeFilter(grid, "Ort", "");
            Assert.Equal(8, grid.Count);
        }

        [Fact]
        public void FilterTheHandlerRejectsIsReportedAndKeepsAllRows()
        {
            DataGrid grid = ShowAuftraege();
            TypeFilter(grid, "Menge", "zwölf");
            Assert.Equal(8, grid.Count);
            Assert.Contains("Keine ganze Zahl", grid.StatusPanels["Filter"].Text);
        }

        /// <summary>Slips mended: segment and range delimiters survive validation; a date range "von-bis" with its
        /// last day; a decimal read with "." as on the server; letters with umlauts kept (a row "Müller &amp; Co" added).</summary>
        [Theory]
        [InlineData("Ort", "Bre*;Bo*", "([Ort] LIKE 'Bre%' OR [Ort] LIKE 'Bo%')", 3)]
        [InlineData("Kunde", "*GmbH", "([Kunde] LIKE '%GmbH%')", 2)]
        [InlineData("Menge", "5-15;40", "(([Menge] >= '5' AND [Menge] <= '15') OR [Menge] = '40')", 5)]
        [InlineData("Datum", "1.2.2024-12.3.2024", "(([Datum] >= '2024-2-1' AND [Datum] < '2024-3-13'))", 4)]
        [InlineData("Betrag", "1520.5", "([Betrag] = '1520.5')", 2)]
        [InlineData("Ort", "Mün", "([Ort] LIKE 'Mün%')", 1)]
        public void FilterConditionsPerDataType(string column, string text, string condition, int rows)
        {
            DataGrid grid = ShowAuftraege();
            ((System.Data.DataTable)grid.DataSource).Rows.Add("Müller & Co", "München", null, 1520.5, null);
            TypeFilter(grid, column, text);
            Assert.Equal(condition, grid.GetFilterText());
            Assert.Equal(rows, grid.Count);
        }

        /// <summary>Slip mended: the time-span handler took any text as its condition.</summary>
        [Fact]
        public void TimeSpanFilterTakesOnlyATimeAndGivesItsRange()
        {
            var handler = new DataTypeTimeSpan(null);
            Assert.Equal("Keine Zeit: halb zwei", handler.FilterValidate("halb zwei", null));
            Assert.Null(handler.FilterCondition("[Dauer]", null));
            Assert.Null(handler.FilterValidate("01:30:00", null));
            Assert.Equal("[Dauer] >= '01:30:01' AND [Dauer] < '02:30:01'", handler.FilterCondition("[Dauer]", null));
        }

        /// <summary>Slip mended: the IS NULL fragment is bracketed, so it stays whole when joined with AND.</summary>
        [Theory]
        [InlineData(true, "([Ort] IS NULL OR [Ort] = '')")]
        [InlineData(false, "({0} IS NULL OR {0} = '')")]
        public void IsNullFragmentHasBrackets(bool condition, string expected)
        {
            Assert.Equal(expected, condition ? FilterHelpers.SQLFilterCondition("[Ort]", "x", FilterHelpers.SQLOperators.IsNull)
                : FilterHelpers.DataTypeNumericFilter("[Ort]", "(leer)"));
        }
    }
}

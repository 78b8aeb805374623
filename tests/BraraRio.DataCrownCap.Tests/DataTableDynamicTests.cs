/*
 * Checks DataTableDynamic, which adds columns whose values are computed from formulas over other
 * columns of the same row. A name with a space is written in braces or brackets, a later formula
 * may use an earlier computed column, and the values follow later edits to the row. The theory
 * runs single formulas on the first row, where Menge is 3 and Netto Preis is 10.
 */
using System.Data;
using Xunit;

namespace BraraRio.DataCrownCap.Tests
{
    /// <summary>
    /// Formula columns computed per row.
    /// </summary>
    public class DataTableDynamicTests
    {
        private static DataTable Table()
        {
            var dt = new DataTable();
            dt.Columns.Add("Menge", typeof(int));
            dt.Columns.Add("Netto Preis", typeof(double));
            dt.Rows.Add(3, 10.0);
            dt.Rows.Add(4, 2.5);
            return dt;
        }

        [Fact]
        public void FormulaColumnsAreComputedPerRowAndFollowChanges()
        {
            var dt = Table();
            var dyn = new DataTableDynamic(dt);
            dyn.AddDynColumn("Summe", "Menge * {Netto Preis}");
            dyn.AddDynColumn("Brutto", "round(Summe * 1.19, 2)");
            dyn.DoWork();

            // Row 0: 3 * 10 = 30, and 30 * 1.19 rounded to two places gives 35.7.
            Assert.Equal(new object[] { 30.0, 35.7 }, new[] { dt.Rows[0]["Summe"], dt.Rows[0]["Brutto"] });
            Assert.Equal(new object[] { 10.0, 11.9 }, new[] { dt.Rows[1]["Summe"], dt.Rows[1]["Brutto"] });
            dt.Rows[1]["Menge"] = 2;
            // Editing Menge recomputes without another DoWork: 2 * 2.5 = 5, and 5 * 1.19 = 5.95.
            Assert.Equal(new object[] { 5.0, 5.95 }, new[] { dt.Rows[1]["Summe"], dt.Rows[1]["Brutto"] });
        }

        [Theory]
        [InlineData("2 + Menge * 3 - 1", 10)]
        [InlineData("(2 + Menge) * -3", -15)]
        [InlineData("[Netto Preis] / 4 / 5", 0.5)]
        [InlineData("max(Menge, pow(2, 3), abs(-7)) + sqrt(16)", 12)]
        public void FormulaRules(string formula, double expected)
        {
            var dyn = new DataTableDynamic(Table());
            dyn.AddDynColumn("X", formula);
            // Compared to 10 decimal places, because the results are doubles.
            Assert.Equal(expected, dyn.TestCalculation(dyn.DataTable.Rows[0], dyn.DynamicColumns[0]), 10);
        }

        [Fact]
        public void UnknownColumnFails()
        {
            var dyn = new DataTableDynamic(Table());
            dyn.AddDynColumn("X", "Menge * Rabatt");
            System.Exception ex = Assert.Throws<BraraRio.DataAccessLayer.DaLayException>(() => dyn.DoWork());
            // The unknown name is what fails, not a parser that could not read the formula.
            while (ex.InnerException != null)
                ex = ex.InnerException;
            // The innermost exception is the parser's own one for the unknown name Rabatt.
            Assert.IsType<MathParser.InOut.UnknownVariableException>(ex);
        }
    }
}

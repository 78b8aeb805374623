/*
 * Drives the calculated-column dialog of the data grid the way a user would, and checks both the
 * grid and the saved view. Open reads three columns of Auftrag from the database named by
 * BRARARIO_SQL and binds a view handler keyed by the table name, so a second Open with the same
 * key reloads what the first grid saved. Click starts a timer and then raises the private toolbar
 * handler by reflection; the timer finds the dialog among the open forms and hands it to the
 * test's answer. SqlBuilder.Database is static and each Open sets it again. The theory checks
 * three behaviours directly, without any database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BraraRio.DataCrownCap;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace BraraRio.Browser.Tests
{
    /// <summary>
    /// Calculated columns: the grid's tool "Berechnete Spalte ..." opens UserColumn, its formula over [[column]]
    /// tokens is computed through DataTableDynamic into the grid and kept with the saved view (BRARARIO_SQL).
    /// </summary>
    public class UserColumnTests
    {
        private static DataGrid Open(string key)
        {
            var db = new Main(DataSystems.SQLServer);
            Assert.True(db.Initialize(Environment.GetEnvironmentVariable("BRARARIO_SQL")));
            SqlBuilder.Database = db;
            DataTable table = db.GetDT("SELECT Kunde, Menge, Betrag FROM Auftrag ORDER BY AuftragId");
            // The table name is also the handler key, and the extern-column test looks up
            // ExternColumns by this same string.
            table.TableName = key;
            var grid = new DataGrid { DataSource = table };
            grid.InitializeData(new ViewDataHandlerDatabase(db, new ViewUser(), key, new List<ViewUser>()), false);
            return grid;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too and takes the first match; a missing name throws
            // IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>Clicks a grid tool; answer gets the dialog of type T once it is shown and filled.</summary>
        private static void Click<T>(DataGrid grid, string tool, Action<T> answer) where T : Form
        {
            // A WinForms timer ticks on the UI thread whenever messages are pumped, including
            // inside the dialog's modal loop, so the 50 ms poll can reach a dialog that blocks the
            // call below.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                // A visible UserColumn is answered only once txtOriginalCaption has text, so the
                // answer never sees half-loaded fields.
                if (form == null || (form is UserColumn && Find<Control>(form, "txtOriginalCaption").Text == ""))
                    return;
                // Stopping before the answer keeps a later tick from answering the same dialog
                // again while the answer pumps messages.
                timer.Stop();
                answer(form);
            };
            timer.Start();
            // Passes a null sender and a ToolClickEventArgs for the named tool, as a toolbar click
            // would.
            typeof(DataGrid).GetMethod("tbrManager_ToolClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { null, new ToolClickEventArgs(grid.ToolbarBuilder.GetTool(tool)) });
            // Runs after the handler returns, so a timer that never found its dialog is still
            // released here.
            timer.Dispose();
        }

        private static void Formula(UserColumn dialog, string caption, string formula)
        {
            Find<Control>(dialog, "txtCaption").Text = caption;
            Find<Control>(dialog, "txtFormula").Text = formula;
            // The values of the two text boxes count only through this OK press; the
            // missing-column test shows the dialog stays open when the formula is rejected.
            Find<Button>(dialog, "butOK").PerformClick();
        }

        private static object[] Values(DataGrid grid, string column)
        {
            // Rows come back in DataTable order, which is AuftragId order from the query, so
            // expected and actual arrays line up index by index.
            return ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r[column]).ToArray();
        }

        [Fact]
        public void CalculatedColumnIsComputedInTheGridAndComesBackWithTheSavedView()
        {
            DataGrid grid = Open("AuftragBerechnet");
            // Ungespeichert im Grid gesetzt: sie bleiben, wenn die berechnete Spalte dazukommt.
            var formats = new ConditionalFormats();
            formats.Add(ConditionalFormats.ConditionalFormatsDefaults.PositiveWertInGrün);
            grid.SetConditionalFormat("Menge", formats);
            var band = grid.gridData.DisplayLayout.Bands[0];
            SummaryFooter.SetSummaries(band, band.Columns["Betrag"], "SUM");
            // Adding the column gives it the internal name HierspalteZweiteGeneration and shows
            // Doppelt only as its caption, as the later asserts show.
            Click<UserColumn>(grid, "SpalteBerechnet", d => Formula(d, "Doppelt", "[[Menge]] * 2"));
            Assert.Equal("SUM", SummaryFooter.GetSummarytext(band, band.Columns["Betrag"]));
            Assert.Equal(System.Drawing.Color.Green, grid.gridData.Rows[0].Cells["Menge"].GetOnScreenAppearance().ForeColor);
            // The computed column holds doubles, so each Menge is converted before doubling: a
            // Menge of 3 is expected as 6.0, and an int 6 would not be equal inside an object
            // array.
            object[] erwartet = Values(grid, "Menge").Select(m => (object)(Convert.ToDouble(m) * 2)).ToArray();
            Assert.Equal(erwartet, Values(grid, "HierspalteZweiteGeneration"));
            Assert.Equal("Doppelt", grid.Column("HierspalteZweiteGeneration").Caption);

            Click<ViewRename>(grid, "AnsichtSpeichern", f => { f.NewCaption = "Doppelt"; Find<Button>(f, "cmdRename").PerformClick(); });
            // A fresh grid with the same key must load the saved view and compute the column again
            // from its stored formula.
            Assert.Equal(erwartet, Values(Open("AuftragBerechnet"), "HierspalteZweiteGeneration"));

            // Opened again on the column, its unchanged internal name is no duplicate of itself (a message box would be closed).
            string name = null;
            Click<UserColumn>(grid, "SpalteBerechnet", d =>
            {
                var zu = new Timer { Interval = 100 };
                zu.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f => f.Close());
                zu.Start();
                // Calls the lost-focus check on the private handler directly; the timer above
                // closes any message box this would raise.
                typeof(UserColumn).GetMethod("txtOriginalCaption_LostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { null, EventArgs.Empty });
                zu.Dispose();
                name = Find<Control>(d, "txtOriginalCaption").Text;
                Find<Button>(d, "butCancel").PerformClick();
            });
            Assert.Equal("HierspalteZweiteGeneration", name);
        }

        [Fact]
        public void FormulaNamingAMissingColumnKeepsTheDialogOpenAndTheGridUnchanged()
        {
            DataGrid grid = Open("AuftragBerechnetFehler");
            string meldung = null;
            Click<UserColumn>(grid, "SpalteBerechnet", d =>
            {
                Formula(d, "Rabatt", "[[Rabatt]] * 2");
                // Reads the error label only while the dialog is still open; a closed dialog
                // leaves meldung null and the assert below fails.
                meldung = d.Visible ? Find<Control>(d, "lblResult").Text : null;
                Find<Button>(d, "butCancel").PerformClick();
            });
            Assert.Equal("Kein gültiger Ausdruck", meldung);
            Assert.False(((DataTable)grid.DataSource).Columns.Contains("HierspalteZweiteGeneration"));
        }

        [Fact]
        public void ExternColumnThatIsNotCalculatedTakesAFormula()
        {
            DataGrid grid = Open("AuftragExtern");
            // Registers Menge as an extern column under the grid's key before the dialog opens.
            ExternColumn menge = ExternColumns.GetInstance("AuftragExtern").Add("Menge");
            Click<UserColumn>(grid, "SpalteBerechnet", d =>
            {
                // The private combo is set to the item keyed _UMenge and the dialog's current row
                // to the extern column, so the formula goes onto Menge rather than onto a new
                // column.
                var combo = (ComboBoxTool)typeof(UserColumn).GetField("_cboMain", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d);
                combo.SelectedItem = combo.ValueList.ValueListItems["_UMenge"];
                d.CurrentDataRow = menge;
                Formula(d, "Doppelt", "[[Menge]] * 2");
            });
            Assert.Equal("[[Menge]] * 2", ExternColumns.GetInstance("AuftragExtern")["Menge"].Formula);
            Assert.Equal("Doppelt", grid.Column("Menge").Caption);
        }

        /// <summary>Mended slips: FormulaContains looked for {col}; OnClosing forced OK and raised no Closing; values were written through the caption.</summary>
        [Theory]
        [InlineData("FormulaContains")]
        [InlineData("OnClosing")]
        [InlineData("Caption")]
        public void MendedSlips(string slip)
        {
            switch (slip)
            {
                case "FormulaContains":
                    var settings = new GlobalColumnSettings("Wert", new GlobalSettings(null)) { Formula = "[[Menge]] * 2" };
                    // Matches the name only inside the [[...]] token form used by formulas, so
                    // Betrag in the next line is not found.
                    Assert.True(settings.FormulaContains("Menge"));
                    Assert.False(settings.FormulaContains("Betrag"));
                    break;
                case "OnClosing":
                    using (var dialog = new UserColumn())
                    {
                        bool heard = false;
                        dialog.Closing += (s, e) => heard = true;
                        // Calls Form.OnClosing with a fresh CancelEventArgs, as closing the window
                        // would; the dialog must not report OK and must still raise Closing.
                        typeof(Form).GetMethod("OnClosing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { new CancelEventArgs() });
                        Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                        Assert.True(heard);
                    }
                    break;
                case "Caption":
                    var table = new DataTable();
                    table.Columns.Add("Menge", typeof(int));
                    table.Rows.Add(3);
                    var dyn = new DataTableDynamic(table);
                    dyn.AddDynColumn("Doppelt", "Menge * 2");
                    // Changes only the caption; the cell is then read by the column name Doppelt,
                    // and with Menge 5 the expression gives 10.0.
                    table.Columns["Doppelt"].Caption = "Menge doppelt";
                    table.Rows[0]["Menge"] = 5;
                    Assert.Equal(10.0, table.Rows[0]["Doppelt"]);
                    break;
            }
        }
    }
}

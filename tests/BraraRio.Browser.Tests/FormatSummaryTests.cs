/*
 * Drives the grid's header-menu dialogs for conditional formatting and column summaries the way a
 * user would, then checks the resulting cell colours, footer texts and rules. Each test opens a
 * grid bound to the Auftrag rows through Open and answers a dialog through HeaderMenu. Where
 * persistence matters, it saves the view and calls Open again with the same key to see what comes
 * back. HeaderMenu reaches private members of DataGrid by reflection, so it depends on their names
 * and signatures.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BraraRio.CtrlLib;
using Button = System.Windows.Forms.Button;
using ListView = System.Windows.Forms.ListView;
using BraraRio.DataCrownCap;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace BraraRio.Browser.Tests
{
    /// <summary>
    /// Conditional formatting (ConditionalFormatForm) and summaries (SummaryForm), opened from the menu of a
    /// column header of the grid over the Auftrag rows of the SQL Server stand-in (BRARARIO_SQL).
    /// </summary>
    public class FormatSummaryTests
    {
        /// <summary>
        /// The key names both the table and the view handler, so a second Open with the same key
        /// loads whatever view was saved under it; each test uses its own key so their saved views
        /// stay apart.
        /// </summary>
        private static DataGrid Open(string key = "Auftrag")
        {
            // Runs before anything else so that the grid and dialogs on this thread format and
            // parse with German conventions, which the expected texts and the operator entry
            // assume.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            var db = new Main(DataSystems.SQLServer);
            // Fails the test if Initialize reports false for the connection string in
            // BRARARIO_SQL.
            Assert.True(db.Initialize(Environment.GetEnvironmentVariable("BRARARIO_SQL")));
            // Static, so it is shared by everything built afterwards; each Open replaces it.
            SqlBuilder.Database = db;
            var table = db.GetDT("SELECT Kunde, Ort, Menge, Betrag, Datum FROM Auftrag ORDER BY AuftragId");
            table.TableName = key;
            var grid = new DataGrid { DataSource = table };
            // Connects the grid to the view storage for this key; the data source must already be
            // set.
            grid.InitializeData(new ViewDataHandlerDatabase(db, new ViewUser(), key, new List<ViewUser>()), false);
            return grid;
        }

        private static T Ctl<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; an index exception here means no control has that name,
            // which fails the test.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Clicks a tool (an entry of the header menu of column); dialog answers the form the click opens.</summary>
        private static void HeaderMenu(DataGrid grid, string column, string tool, Action<Form> dialog)
        {
            // Set inside the timer callback and checked only after the dialog has closed, because
            // a failure inside the dialog's message loop would not otherwise reach the test.
            Exception error = null;
            // The click below shows a modal dialog whose own message loop keeps this Windows Forms
            // timer ticking on the same thread, so the callback can find and drive the dialog
            // while Invoke is still blocked.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Modal && o.Visible);
                if (f == null)
                    return;
                // Stopped before the callback runs so the dialog is driven only once.
                timer.Stop();
                try { dialog(f); }
                catch (Exception ex) { error = ex; f.Close(); }
            };
            timer.Start();
            // Tells the grid which column's header opened the menu; the view-saving calls pass
            // null because that tool acts on no column.
            typeof(DataGrid).GetField("_headerColumnKey", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(grid, column);
            // Calls the grid's own tool-click handler with the named tool, as if that menu entry
            // had been clicked.
            typeof(DataGrid).GetMethod("tbrManager_ToolClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { null, new ToolClickEventArgs(grid.ToolbarBuilder.GetTool(tool)) });
            // Reached only after the dialog has closed.
            timer.Dispose();
            Assert.Null(error);
        }

        private static Color Back(DataGrid grid, int row, string column)
        {
            // The on-screen appearance includes value-based rules, so it shows the colour a
            // conditional format actually applied.
            return grid.gridData.Rows[row].Cells[column].GetOnScreenAppearance().BackColor;
        }

        [Fact]
        public void ConditionalFormatSavedWithOkColoursMatchingCellsAndIsKeptWithTheView()
        {
            DataGrid grid = Open("AuftragFormat");
            HeaderMenu(grid, "Betrag", "BedingteFormatierung", f =>
            {
                // Greater than 1000 on Betrag with a red background: of the listed amounts only
                // those at rows 0, 2, 5, 6 and 7 exceed 1000, which is the pattern expected below.
                Ctl<Combobox>(f, "cboOperator").SelectedItem = "größer als  '...'";
                Ctl<BraraRio.CtrlLib.NumericUpDown>(f, "numWert").Value = 1000;
                Ctl<ColorPickerSmall>(f, "colorBackground").SelectedColor = Color.Red;
                Ctl<Button>(f, "butOK").PerformClick();
            });
            // Betrag: 1520,5 210 8800 455,25 99,9 3100 1010 2250
            Assert.Equal(new[] { true, false, true, false, false, true, true, true },
                Enumerable.Range(0, 8).Select(i => Back(grid, i, "Betrag") == Color.Red));
            // Saves the view under the caption Rot; reopening with the same key must then bring
            // the rule back from storage.
            HeaderMenu(grid, null, "AnsichtSpeichern", f => { ((ViewRename)f).NewCaption = "Rot"; Ctl<Button>(f, "cmdRename").PerformClick(); });
            DataGrid again = Open("AuftragFormat");
            Assert.Equal(Color.Red.ToArgb(), Back(again, 0, "Betrag").ToArgb());
            // An empty fore colour shows that the rule set only the background.
            Assert.True(again.gridData.Rows[0].Cells["Betrag"].GetOnScreenAppearance().ForeColor.IsEmpty);
        }

        [Fact]
        public void SummaryChosenInDialogShowsInFooterForFilteredRowsAndIsKeptWithTheView()
        {
            DataGrid grid = Open("AuftragSummen");
            // Count of distinct values on Ort.
            HeaderMenu(grid, "Ort", "Zusammenfassung", f =>
            {
                ListView list = Ctl<ListView>(f, "listFormat");
                list.Items.Cast<ListViewItem>().Single(i => i.Text == "Anzahl eindeutiger Werte").Selected = true;
                Ctl<Button>(f, "butOK").PerformClick();
            });
            // Over all eight rows, Ort holds six distinct values.
            Assert.Equal("Anzahl eindeutiger Werte: 6", grid.gridData.Rows.SummaryValues[0].SummaryText);
            // Typing into the filter row of the separate gridFilter grid filters gridData, and the
            // summary then counts only the rows left, here those whose Kunde ends in GmbH.
            Ctl<Infragistics.Win.UltraWinGrid.UltraGrid>(grid, "gridFilter").DisplayLayout.Bands[0].Columns["Kunde"].FilterOperandEditor.Text = "*GmbH";
            Assert.Equal("Anzahl eindeutiger Werte: 2", grid.gridData.Rows.SummaryValues[0].SummaryText);
            HeaderMenu(grid, null, "AnsichtSpeichern", f => { ((ViewRename)f).NewCaption = "GmbH"; Ctl<Button>(f, "cmdRename").PerformClick(); });
            // A fresh grid for the same key shows the filtered count, so both the filter and the
            // summary were saved with the view.
            Assert.Equal("Anzahl eindeutiger Werte: 2", Open("AuftragSummen").gridData.Rows.SummaryValues[0].SummaryText);
        }

        /// <summary>Slips mended: the preset list index picks its enum preset; applying an edited rule replaces it.</summary>
        [Theory]
        [InlineData(1, "Green", "0")]
        [InlineData(2, "Red", "0")]
        [InlineData(3, "0", "Green")]
        [InlineData(4, "0", "Red")]
        public void PresetAndEditedRuleGiveOneRuleEach(int preset, string fore, string back)
        {
            // Uses the default key Auftrag; nothing in this test saves the view.
            DataGrid grid = Open();
            HeaderMenu(grid, "Datum", "BedingteFormatierung", f =>
            {
                // Indexes 1 to 4 pick a preset; each data row gives the fore and back colour it
                // must produce, "0" meaning none.
                Ctl<Combobox>(f, "cboStandards").SelectedIndex = preset;
                Ctl<BraraRio.CtrlLib.Button>(f, "cmdÜbernehmen").PerformClick();
                // Lets the applied preset reach the editor controls before they are changed.
                Application.DoEvents();
                Ctl<Checkbox>(f, "chkBold").Checked = true;
                Ctl<BraraRio.CtrlLib.Button>(f, "cmdAddNew").PerformClick();
                Ctl<Button>(f, "butOK").PerformClick();
            });
            var rules = (ConditionValueAppearance)grid.gridData.DisplayLayout.Bands[0].Columns["Datum"].ValueBasedAppearance;
            // Single throws if the preset and the edited rule ended up as two entries, so this
            // asserts that adding the edited rule replaced the preset.
            Infragistics.Win.Appearance rule = ((KeyValuePair<ICondition, Infragistics.Win.Appearance>)rules.Cast<object>().Single()).Value;
            Assert.Equal(DefaultableBoolean.True, rule.FontData.Bold);
            // Color.Name of a known colour is its name, so the row (1, "Green", "0") expects green
            // text and no background.
            Assert.Equal(fore, rule.ForeColor.IsEmpty ? "0" : rule.ForeColor.Name);
            Assert.Equal(back, rule.BackColor.IsEmpty ? "0" : rule.BackColor.Name);
        }
    }
}

/*
 * Exercises the grid's export, search and go-to-row dialogs over three columns of Auftrag ordered
 * by AuftragId, read through Main from BRARARIO_SQL under German culture. Dialogs open as a
 * toolbar click opens them, by invoking the grid's private tbrManager_ToolClick with arguments
 * built from the builder's tool. Modal dialogs are answered by a WinForms timer that polls
 * Application.OpenForms every 50 ms for a visible form of the given name and then runs a callback
 * on it once. Exports go to a fresh file in the temp folder, which each test reads back according
 * to its format.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using BraraRio.DataCrownCap;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using OfficeOpenXml;
using Xunit;

namespace BraraRio.Browser.Tests
{
    /// <summary>
    /// Export through frmExport from the grid's toolbar (menu "Export"), frmSearch and frmGoToRow, over
    /// the Auftrag rows of the SQL Server stand-in (BRARARIO_SQL).
    /// </summary>
    public class ExportSearchTests
    {
        private static DataGrid Open()
        {
            // German culture, so numbers and dates in cells and filters are read and written in
            // that culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            var db = new Main(DataSystems.SQLServer);
            Assert.True(db.Initialize(Environment.GetEnvironmentVariable("BRARARIO_SQL")));
            // SqlBuilder.Database is static, so each grid sets it to its own new connection before
            // the grid is built.
            SqlBuilder.Database = db;
            var grid = new DataGrid { DataSource = db.GetDT("SELECT Kunde, Ort, Menge FROM Auftrag ORDER BY AuftragId") };
            grid.InitializeData(new ViewDataHandlerDatabase(db, new ViewUser(), "Auftrag", new List<ViewUser>()), false);
            return grid;
        }

        /// <summary>
        /// Searches all nested controls and takes the first match; with none it throws.
        /// </summary>
        private static T Ctl<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Clicks a toolbar tool; dialog answers the form of that name that the click opens.</summary>
        private static void Click(DataGrid grid, string tool, string form = null, Action<Form> dialog = null)
        {
            // When the click opens a modal form, that form's message loop runs this timer while
            // the Invoke below is still waiting.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Matching on Name and Visible skips a form not yet shown until a later tick.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Name == form && o.Visible);
                if (f == null)
                    return;
                // Stopped before the callback, so the callback runs once even if it pumps messages
                // itself.
                timer.Stop();
                dialog(f);
            };
            // Without a callback no timer runs and only the click is made, as for the non-modal
            // search form.
            if (dialog != null)
                timer.Start();
            // The handler is private; the sender passed is null and the tool comes from the event
            // arguments.
            typeof(DataGrid).GetMethod("tbrManager_ToolClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { null, new ToolClickEventArgs(grid.ToolbarBuilder.GetTool(tool)) });
            // Disposed after the click returns, whether the form appeared or not.
            timer.Dispose();
        }

        private static string Export(DataGrid grid, string art, string ext, Action<Form> options = null)
        {
            // A GUID in the name gives each export a file of its own.
            string file = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N") + ext);
            // Tool keys are "Export:" plus the format, for example "Export:CSV".
            Click(grid, "Export:" + art, "frmExport", f =>
            {
                options?.Invoke(f);
                // options run first, then the file name is entered and OK clicked; Close follows
                // in case OK leaves the dialog open.
                Ctl<Control>(f, "txtFileName").Text = file;
                Ctl<Button>(f, "butOK").PerformClick();
                f.Close();
            });
            return file;
        }

        private static void Filter(DataGrid grid, string column, string text)
        {
            Ctl<UltraGrid>(grid, "gridFilter").DisplayLayout.Bands[0].Columns[column].FilterOperandEditor.Text = text;
        }

        /// <summary>Each export writes the rows the filtered grid shows (3 of 8) into the file chosen in the dialog;
        /// CSV and Excel also both summaries of Menge below them ("Summen ausgeben" is ticked).</summary>
        [Theory]
        [InlineData("CSV", ".csv")]
        [InlineData("Text", ".txt")]
        [InlineData("HTML", ".html")]
        [InlineData("Excel", ".xlsx")]
        [InlineData("XML", ".xml")]
        public void ExportWritesTheShownRowsToTheChosenFile(string art, string ext)
        {
            DataGrid grid = Open();
            var band = grid.gridData.DisplayLayout.Bands[0];
            // Two summaries on Menge; with the Berlin filter CSV and Excel end with "Summe: 77"
            // and "Maximum: 40".
            SummaryFooter.SetSummaries(band, band.Columns["Menge"], "SUM; MAX");
            Filter(grid, "Ort", "Berlin");
            string file = Export(grid, art, ext);
            // summen stays null for HTML, Text and XML, where the last assertion expects null.
            string[] kunden, summen = null;
            switch (art)
            {
                case "HTML":
                    // The first tr holds the headers, so Skip(1) leaves the data rows, whose first
                    // cell is Kunde.
                    kunden = XDocument.Load(file).Descendants("tr").Skip(1).Select(tr => tr.Elements("td").First().Value).ToArray();
                    Assert.Equal("Kunde", XDocument.Load(file).Descendants("th").First().Value);
                    break;
                case "Excel":
                    using (var package = new ExcelPackage(new FileInfo(file)))
                    {
                        // The first sheet: row 1 headers, rows 2 to 4 the three rows, then up to
                        // the last used row the summaries in column 3, Menge.
                        var sheet = package.Workbook.Worksheets[1];
                        Assert.Equal("Kunde", sheet.Cells[1, 1].Text);
                        kunden = Enumerable.Range(2, 3).Select(r => sheet.Cells[r, 1].Text).ToArray();
                        summen = Enumerable.Range(5, sheet.Dimension.End.Row - 4).Select(r => sheet.Cells[r, 3].Text).ToArray();
                    }
                    break;
                case "XML":
                    // The XML export leaves a schema beside the data, same name with .xsd.
                    Assert.True(File.Exists(Path.ChangeExtension(file, ".xsd")));
                    kunden = XDocument.Load(file).Root.Elements().Select(r => r.Element("Kunde").Value).ToArray();
                    break;
                default:
                    // Lines starting with # are dropped; splitting on both ';' and tab serves the
                    // CSV and the Text file alike.
                    string[] lines = File.ReadAllLines(file).Where(l => !l.StartsWith("#")).ToArray();
                    Assert.StartsWith("Kunde", lines[0]);
                    kunden = lines.Skip(1).Take(3).Select(l => l.Split(';', '\t')[0]).ToArray();
                    // Summaries are the lines after header and three rows, Menge being their third
                    // field.
                    summen = art == "CSV" ? lines.Skip(4).Select(l => l.Split(';')[2]).ToArray() : null;
                    break;
            }
            Assert.Equal(new[] { "Becker GmbH", "Schmidt AG", "Koch und Sohn" }, kunden);
            Assert.Equal(art == "CSV" || art == "Excel" ? new[] { "Summe: 77", "Maximum: 40" } : null, summen);
        }

        /// <summary>frmSearch from the toolbar selects the next row whose cell matches (column, direction, exact).</summary>
        [Theory]
        [InlineData("Richter", "", true, false, "Richter")]
        [InlineData("Richt", "", true, false, null)]
        [InlineData("GmbH", "Kunde", false, true, "Klein GmbH")]
        [InlineData("Berlin", "Ort", false, false, "Becker GmbH")]
        [InlineData("Sohn", "Ort", false, false, null)]
        public void SearchSelectsTheNextMatchingRow(string needle, string column, bool exact, bool backward, string kunde)
        {
            DataGrid grid = Open();
            Click(grid, "Suchen");
            // The search form is not modal, so it is found after the click returns; Last takes the
            // newest if several are open.
            Form search = Application.OpenForms.Cast<Form>().Last(f => f.Name == "frmSearch");
            Ctl<TextBox>(search, "txtNeedle").Text = needle;
            Ctl<ComboBox>(search, "cboColumns").Text = column;
            Ctl<CheckBox>(search, "chkExact").Checked = exact;
            Ctl<CheckBox>(search, "chkAnchorWindow").Checked = true;
            Ctl<Button>(search, backward ? "butBackward" : "butForward").PerformClick();
            UltraGridRow active = Ctl<UltraGrid>(grid, "gridData").ActiveRow;
            Assert.Equal(kunde, active == null ? null : active.Cells["Kunde"].Text);
            // A miss leaves the quoted needle and "nicht gefunden" in the Filter panel, a hit an
            // empty text; "Richt" searched exactly matches no whole cell.
            Assert.Equal(kunde == null ? $"\"{needle}\" nicht gefunden" : "", grid.StatusPanels["Filter"].Text);
            search.Dispose();
        }

        /// <summary>frmGoToRow takes a row number of the shown rows and the grid goes there; one past the end ends at the last.</summary>
        [Theory]
        [InlineData(5, "Hoffmann")]
        [InlineData(99, "Klein GmbH")]
        public void GoToRowActivatesThatRow(int number, string kunde)
        {
            DataGrid grid = Open();
            Click(grid, "GeheZuZeile", "frmGoToRow", f =>
            {
                // 99 is past the shown rows, and the grid is expected to end on the last one,
                // "Klein GmbH".
                Ctl<BraraRio.CtrlLib.NumericUpDown>(f, "numericUpDown1").Value = number;
                Ctl<Button>(f, "button1").PerformClick();
            });
            UltraGridRow active = Ctl<UltraGrid>(grid, "gridData").ActiveRow;
            Assert.Equal(kunde, active.Cells["Kunde"].Text);
        }

        /// <summary>
        /// Slips mended: the dialog's header and separator options reach the exporter (only colours did); a
        /// cancel set while rows are written stops CSV, HTML and Text (recorded but never checked).
        /// </summary>
        [Theory]
        [InlineData("CSV", 0, true, "Kunde,Ort,Menge")]
        [InlineData("Text", 1, false, "Becker GmbH\tBerlin\t12")]
        [InlineData("Text", 2, true, "Kunde;Ort;Menge")]
        public void DialogOptionsReachTheExporter(string art, int separator, bool header, string firstLine)
        {
            // Every format writes to a .csv name here; separator index 0 gives ",", 1 a tab, 2
            // ";", as the expected first lines show.
            string file = Export(Open(), art, ".csv", f =>
            {
                Ctl<ComboBox>(f, "cboSeparator").SelectedIndex = separator;
                Ctl<CheckBox>(f, "chkHeader").Checked = header;
            });
            Assert.Equal(firstLine, File.ReadAllLines(file).First(l => !l.StartsWith("#")));
        }

        /// <summary>
        /// Status sink that sets Cancel on its exporter when row 2 is reported; MaximumRows is
        /// ignored.
        /// </summary>
        private class CancelAt : IExportStatus
        {
            public IExportHandler Exporter;
            public int MaximumRows { set { } }
            public int CurrentRow { set { if (value == 2) Exporter.Cancel = true; } }
        }

        [Theory]
        [InlineData(typeof(ExportCSV))]
        [InlineData(typeof(ExportHTML))]
        [InlineData(typeof(ExportText))]
        public void CancelDuringExportStopsIt(Type type)
        {
            DataGrid grid = Open();
            var exporter = (IExportHandler)Activator.CreateInstance(type);
            string file = Path.GetTempFileName();
            // The exporter is driven directly, without the dialog, into an existing temp file with
            // ";" as separator.
            exporter.ExportSettings = new ExportSettings { LastFile = file, Separator = ";" };
            exporter.StatusHandler = new CancelAt { Exporter = exporter };
            UltraGrid data = Ctl<UltraGrid>(grid, "gridData");
            // Export returns false once cancelled, and "Schmidt AG" must not have reached the
            // file.
            Assert.False(exporter.Export(data, data.DisplayLayout.Bands[0].Key, null));
            Assert.DoesNotContain("Schmidt AG", File.ReadAllText(file));
        }
    }
}

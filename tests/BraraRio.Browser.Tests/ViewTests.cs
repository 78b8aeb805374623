using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BraraRio.DataCrownCap;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

// SqlBuilder.Database is one for the process: the grids of different test classes must not read at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BraraRio.Browser.Tests
{
    /// <summary>
    /// Named views of the grid (menu "Ansichten", ViewRename, View/Views, ViewDataHandlerDatabase with the
    /// procedures ViewRetrieve/ViewPersist/ViewDelete of db/schema.sql on the SQL Server stand-in, BRARARIO_SQL).
    /// </summary>
    public class ViewTests
    {
        private static Main Db()
        {
            var db = new Main(DataSystems.SQLServer);
            Assert.True(db.Initialize(Environment.GetEnvironmentVariable("BRARARIO_SQL")));
            SqlBuilder.Database = db;
            return db;
        }

        /// <summary>The orders grid as the program opens it: band "Auftrag", views of the handler's key, of user.</summary>
        private static DataGrid Open(string key, int user = 0)
        {
            Main db = Db();
            var table = db.GetDT("SELECT Kunde, Ort, Menge FROM Auftrag ORDER BY AuftragId");
            table.TableName = key;
            var grid = new DataGrid { DataSource = table };
            grid.InitializeData(new ViewDataHandlerDatabase(db, new ViewUser(user, "", DataGrid.PermissionLevels.Level0), key, new List<ViewUser>()), false);
            return grid;
        }

        /// <summary>Clicks a tool of the grid's toolbar; dialog answers the ViewRename dialog it opens.</summary>
        private static void Click(DataGrid grid, string tool, Action<ViewRename> dialog = null)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                ViewRename form = Application.OpenForms.OfType<ViewRename>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                dialog(form);
            };
            if (dialog != null)
                timer.Start();
            typeof(DataGrid).GetMethod("tbrManager_ToolClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { null, new ToolClickEventArgs(grid.ToolbarBuilder.GetTool(tool)) });
            timer.Dispose();
        }

        private static void Press(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        private static void TypeFilter(DataGrid grid, string column, string text)
        {
            var filterGrid = (UltraGrid)grid.Controls.Find("gridFilter", true)[0];
            filterGrid.DisplayLayout.Bands[0].Columns[column].FilterOperandEditor.Text = text;
        }

        /// <summary>The view belongs to the grid's user: another user does not get it.</summary>
        [Fact]
        public void ViewSavedWithFilterComesBackInANewGridAndIsDeleted()
        {
            DataGrid grid = Open("AuftragAnsichten", 1);
            TypeFilter(grid, "Ort", "Berlin");
            Click(grid, "AnsichtSpeichern", f => { f.NewCaption = "Berliner"; Press(f, "cmdRename"); });
            Assert.Equal(8, Open("AuftragAnsichten", 2).Count);

            DataGrid again = Open("AuftragAnsichten", 1);
            Assert.Equal(3, again.Count);
            Assert.Equal("([Ort] LIKE 'Berlin%')", again.GetFilterText());
            Assert.Equal("> Berliner", again.ToolbarBuilder.GetTool("Ansicht:2").SharedProps.Caption);

            Click(again, "AnsichtLoeschen");
            Assert.Equal(8, again.Count);
            Assert.Equal(8, Open("AuftragAnsichten", 1).Count);
        }

        [Fact]
        public void EmptyViewNameSavesNothing()
        {
            DataGrid grid = Open("AuftragLeer");
            bool stayedOpen = false;
            Click(grid, "AnsichtSpeichern", f =>
            {
                f.NewCaption = "";
                Press(f, "cmdRename");
                // The dialog stays open for the error mark; the user cancels.
                var later = new Timer { Interval = 200 };
                later.Tick += (s, e) => { later.Stop(); stayedOpen = f.Visible; if (f.Visible) Press(f, "cmdCancel"); };
                later.Start();
            });
            Assert.True(stayedOpen);
            Func<DataGrid, int> ansichten = g => g.ToolbarBuilder.ToolbarsManager.Tools.Cast<ToolBase>().Count(t => t.Key.StartsWith("Ansicht:"));
            Assert.Equal(2, ansichten(grid));
            Assert.Equal(2, ansichten(Open("AuftragLeer")));
        }

        /// <summary>The print settings of a view are saved with it and come back with it.</summary>
        [Fact]
        public void PrintSettingsAreKeptWithTheView()
        {
            DataGrid grid = Open("AuftragDruck");
            Click(grid, "AnsichtSpeichern", f => { f.NewCaption = "Druck"; Press(f, "cmdRename"); });
            grid.PrintSettings.PageLayout = PageLayouts.Landscape;
            grid.PrintSettings.MarginLeft = 80;
            grid.PrintSettings.AlternativeÜberschrift = "Aufträge quer";
            grid.PrintSettings.BemerkungDrucken = PrintView.ElementDruckArten.ErsteSeite | PrintView.ElementDruckArten.LetzteSeite;
            Click(grid, "AnsichtSpeichern", f => { f.NewCaption = "Druck"; Press(f, "cmdRename"); });

            PrintView print = Open("AuftragDruck").PrintSettings;
            Assert.Equal(Tuple.Create(PageLayouts.Landscape, 80.0, "Aufträge quer", (PrintView.ElementDruckArten)3),
                Tuple.Create(print.PageLayout, print.MarginLeft, print.AlternativeÜberschrift, print.BemerkungDrucken));
        }

        /// <summary>The extended info pane takes its size from ExtendInfo, and the user's resizing goes back there.</summary>
        [Fact]
        public void ExtendInfoSizeIsAppliedAndSaved()
        {
            var info = new ExtendInfo();
            info.XMLLoad("<extendInfo version=\"1\"><pinned>true</pinned><floated>false</floated><formsize>150,80</formsize><location>0,0</location></extendInfo>");
            var grid = new DataGrid();
            var zusatz = new Label { Text = "Zusatz" };
            grid.AddControl(zusatz, info);
            Assert.Equal(150, zusatz.Parent.Width);
            zusatz.Parent.Width = 220;
            Assert.Contains("<formsize>220,", grid.ExtendControlInfos.XMLSave());
        }

        /// <summary>Slip mended: Copy and Merge of a print sort column keep its place in the sort order.</summary>
        [Fact]
        public void PrintSortColumnCopyAndMergeKeepSortOrder()
        {
            var col = new PrintSortColumn(2, "Ort", BraraRio.Browser.SortIndicator.Descending);
            var merged = new PrintSortColumn();
            merged.Merge(col);
            Assert.Equal(new[] { 2, 2 }, new[] { col.Copy().SortOrder, merged.SortOrder });
        }

        /// <summary>Slips mended: what is assigned to the handler reaches ViewPersist and reads back from ViewRetrieve.</summary>
        [Fact]
        public void HandlerPersistsAndReadsBackItsProperties()
        {
            Main db = Db();
            var handler = new ViewDataHandlerDatabase(db, new ViewUser(), "AuftragHandler", new List<ViewUser>());
            handler.AddNew();
            handler.Name = "Meine";
            handler.Description = "nur Bonn";
            handler.IsPublic = true;
            handler.Configuration = "<common />";
            Assert.True(handler.PersistData());
            int id = handler.Identifier;
            Assert.True(id > 0);

            var reader = new ViewDataHandlerDatabase(db, new ViewUser(), "", new List<ViewUser>());
            reader.SetFilter(id);
            Assert.True(reader.LoadData());
            Assert.Equal(Tuple.Create("Meine", "nur Bonn", true, "<common />", "AuftragHandler"),
                Tuple.Create(reader.Name, reader.Description, reader.IsPublic, reader.Configuration, reader.Key));
            reader.Delete();
            reader.SetFilter(id);
            reader.LoadData();
            Assert.Equal(0, reader.Count);
        }
    }
}

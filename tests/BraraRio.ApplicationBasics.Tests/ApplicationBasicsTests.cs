using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BraraRio.ApplicationBasics.Layout;
using BraraRio.ApplicationBasics.PageSetupDialog;
using BraraRio.ApplicationBasics.StartForm;
using BraraRio.DataCrownCap;
using BraraRio.ExplorerBar;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace BraraRio.ApplicationBasics.Tests
{
    /// <summary>
    /// A1 MainForm, A2 ViewBase (against the SQL Server stand-in, BRARARIO_SQL), A3 PageSetupDialogHH,
    /// A5 ToolBarBuilder.
    /// </summary>
    public class ApplicationBasicsTests
    {
        private class Module : IClientMethods
        {
            public IFormMethods Form;
            public ToolBarBuilder ToolbarBuilder => Form.ToolbarBuilder;
            public void Initialize(IFormMethods formInterface) { Form = formInterface; }
            public void Closing(FormClosingEventArgs e) { }
            public void SmallSizeModeChanged() { }
        }

        private class DerivedForm : Form { }

        [Fact]
        public void MainFormRaisesItsEventsAndShowsTaskTiles()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var db = new Main(DataSystems.SQLServer);
            Assert.True(db.Initialize(Environment.GetEnvironmentVariable("BRARARIO_SQL")));
            var module = new Module();
            var form = new MainForm(module);
            module.Initialize(form);
            form.InitializeViewManager(new Random().Next(1000, int.MaxValue), "MainForm", db);
            form.Show();
            var heard = new List<string>();
            form.ExplorerbarItemClicked += (group, item) => heard.Add(item.Key);
            form.ToolBarToolClicked += (s, e) => heard.Add(e.Tool.Key);

            var g = new ExplorerTreeGroup("G", "Gruppe", null, null);
            g.Add("Kunden", "Kunden", null);
            form.ExplorerBarGroups.Add(g);
            form.ExplorerBar.SelectItemByPath("G\\Kunden");
            module.ToolbarBuilder.AddToolbar("Main");
            module.ToolbarBuilder.AddToolbarTool("Main", "Neu", "Neu");
            form.Controls.OfType<ToolStrip>().Single(t => t.Items.Count == 1).Items[0].PerformClick();

            var tile = new TaskUIBase { Name = "Aufgabe" };
            form.RegisterTask(tile);
            form.RegisterTask(tile);
            form.ShowNotifier("Hinweis", "Neue Aufträge");
            Application.DoEvents();
            var notifier = Application.OpenForms.OfType<TaskbarNotifier>().Single();
            Assert.True(notifier.Visible);
            Assert.Equal("Neue Aufträge", notifier.ContentText);

            form.TaskbarPinned = true;
            Assert.True(form.TaskbarPinned);
            form.TaskbarPinned = false;
            Assert.False(form.TaskbarPinned);
            Assert.Equal(new[] { "Kunden", "Neu" }, heard);
            Assert.False(tile.IsDisposed);
            Assert.Same(tile, form.GetTasks().Single());
            form.Close();
        }

        [Fact]
        public void WindowLayoutIsSavedPerUserAndReadAtTheNextStart()
        {
            var db = new Main(DataSystems.SQLServer);
            Assert.True(db.Initialize(Environment.GetEnvironmentVariable("BRARARIO_SQL")));
            int userId = new Random().Next(1000, int.MaxValue);

            var first = new MainForm();
            first.InitializeViewManager(userId, "MainForm", db);
            first.Show();
            first.WindowState = FormWindowState.Normal;
            first.Bounds = new Rectangle(40, 30, 700, 500);
            first.Font = new Font(first.Font.FontFamily, 9);
            first.Close();

            var second = new MainForm();
            second.InitializeViewManager(userId, "MainForm", db);
            Assert.Equal(new Rectangle(40, 30, 700, 500), second.Bounds);
            Assert.Equal(9, second.Font.Size);
            Assert.Equal(FormWindowState.Normal, second.WindowState);
        }

        [Fact]
        public void PageSetupDialogOpensAndKeepsAlwaysPersist()
        {
            var dialog = new PageSetupDialogHH();
            dialog.AlwaysPersist = true;
            dialog.Show();

            Assert.True(dialog.Visible);
            Assert.True(dialog.AlwaysPersist);
            dialog.Close();
        }

        [Fact]
        public void ToolBarBuilderAddsFindsAndMovesTools()
        {
            var form = new DerivedForm();
            var builder = new ToolBarBuilder(new UltraToolbarsManager(), form);
            Assert.NotNull(builder.AddToolbar("Main"));
            builder.AddToolbarTool("Main", "Neu", "Neu");
            Assert.IsType<ComboBoxTool>(builder.AddToolbarTool("Main", "Suche", "Suche", ToolBarBuilder.ToolType.ComboBox));
            builder.AddToolbarTool("Main", "Menue", "Menü", ToolBarBuilder.ToolType.PopUpMenu);
            builder.AddPopUpTool("Menue", "Drucken", "Drucken");
            builder.AddPopUpTool("Menue", "Export", "Export");
            builder.MoveToolbarTool("Main", "Menue", 0);
            builder.Style = BraraRio.Shared.ViewStyles.Office2003;

            Assert.Equal(0, builder.GetToolToolbarPos("Main", "Menue"));
            Assert.Equal(1, builder.GetToolToolbarPos("Main", "Menue", "Export"));
            Assert.Equal(-1, builder.GetToolToolbarPos("Main", "Fehlt"));
            Assert.Same(form, builder.GetToolbar("Main").DockWithinContainer);
            Assert.Equal(BraraRio.Shared.ViewStyles.Office2003, builder.Style);
            form.Show();
            Assert.NotEqual(builder.GetToolPoint("Main", "Neu"), builder.GetToolPoint("Main", "Suche"));
            form.Close();
        }
    }
}

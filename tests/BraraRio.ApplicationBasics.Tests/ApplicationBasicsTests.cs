/*
 * Drives the main form, the per-user window layout, the page setup dialog and the toolbar builder
 * through their public members and, where those are protected or internal, through reflection.
 * Tests that need a database open a Main connection from the BRARARIO_SQL environment variable and
 * use a random user id of 1000 or more, so each run stores its view settings under a user of its
 * own. Most tests show real forms and pump the message loop with Application.DoEvents and short
 * sleeps, so that timers (blinking marks and tool images, a delayed close) get to run. Waits on
 * timers use loops with an upper bound instead of one fixed sleep.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BraraRio.ApplicationBasics.Layout;
using BraraRio.ApplicationBasics.PageSetupDialog;
using BraraRio.ApplicationBasics.StartForm;
using BraraRio.DataCrownCap;
using BraraRio.ExplorerBar;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace BraraRio.ApplicationBasics.Tests
{
    /// <summary>
    /// MainForm, ViewBase (against the SQL Server stand-in, BRARARIO_SQL), PageSetupDialogHH,
    /// ToolBarBuilder.
    /// </summary>
    public class ApplicationBasicsTests
    {
        /// <summary>
        /// Minimal client module: it keeps the form interface it is handed, so the test can reach
        /// the form's ToolbarBuilder, and Closing leaves its event arguments untouched.
        /// </summary>
        private class Module : IClientMethods
        {
            public IFormMethods Form;
            /// <summary>
            /// Reads through Form, so it fails until Initialize has run; the test calls Initialize
            /// right after constructing MainForm.
            /// </summary>
            public ToolBarBuilder ToolbarBuilder => Form.ToolbarBuilder;
            public void Initialize(IFormMethods formInterface) { Form = formInterface; }
            public void Closing(FormClosingEventArgs e) { }
            public void SmallSizeModeChanged() { }
        }

        private class DerivedForm : Form { }

        [Fact]
        public void MainFormRaisesItsEventsAndShowsTaskTiles()
        {
            // Set before the form exists, so code that posts through
            // SynchronizationContext.Current finds a context on the test thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var db = new Main(DataSystems.SQLServer);
            Assert.True(db.Initialize(Environment.GetEnvironmentVariable("BRARARIO_SQL")));
            var module = new Module();
            var form = new MainForm(module);
            module.Initialize(form);
            // A random id from 1000 upward keeps this run's stored view layout apart from those of
            // other runs.
            form.InitializeViewManager(new Random().Next(1000, int.MaxValue), "MainForm", db);
            form.Show();
            // Every handler appends a key to heard, so the final assertion checks both which
            // events fired and in what order.
            var heard = new List<string>();
            form.ExplorerbarItemClicked += (group, item) => heard.Add(item.Key);
            form.ToolBarToolClicked += (s, e) => heard.Add(e.Tool.Key);
            form.PanelClicked += (s, e) => heard.Add(e.Panel.Key);
            form.FrontEndKeyDown += (s, e) => heard.Add(e.KeyCode.ToString());

            // Group key "G" with item "Kunden"; SelectItemByPath addresses the item as group key,
            // backslash, item key.
            var g = new ExplorerTreeGroup("G", "Gruppe", null, null);
            g.Add("Kunden", "Kunden", null);
            form.ExplorerBarGroups.Add(g);
            form.ExplorerBar.SelectItemByPath("G\\Kunden");
            module.ToolbarBuilder.AddToolbar("Main");
            module.ToolbarBuilder.AddToolbarTool("Main", "Neu", "Neu");
            // StatusStrip derives from ToolStrip, so it is excluded explicitly; the one-item strip
            // left is the toolbar holding "Neu".
            form.Controls.OfType<ToolStrip>().Single(t => t.Items.Count == 1 && !(t is StatusStrip)).Items[0].PerformClick();
            form.StatusPanels.Add("panelInfo");
            form.StatusPanels.Add("panel10").Style = PanelStyle.Button;
            var statusBar = form.Controls.OfType<StatusStrip>().Single();
            statusBar.Items["panelInfo"].PerformClick();
            // OnKeyDown is protected, so reflection calls it on the form, and F2 reaches
            // FrontEndKeyDown without a real keyboard event.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(Keys.F2) });
            statusBar.Items["panel10"].PerformClick(); // the info mark blinks, and tells the front end (F5)

            var tile = new TaskUIBase { Name = "Aufgabe" };
            // Registering the same tile twice must leave a single task, as GetTasks().Single
            // checks below, and must not dispose the tile.
            form.RegisterTask(tile);
            form.RegisterTask(tile);
            form.ShowNotifier("Hinweis", "Neue Aufträge");
            // One pass of the message loop lets the notifier appear before it is looked up among
            // the open forms.
            Application.DoEvents();
            var notifier = Application.OpenForms.OfType<TaskbarNotifier>().Single();
            Assert.True(notifier.Visible);
            Assert.Equal("Neue Aufträge", notifier.ContentText);

            // Each pin flag is set and read back in both directions, so the getter is shown to
            // follow the setter.
            form.TaskbarPinned = true;
            Assert.True(form.TaskbarPinned);
            form.TaskbarPinned = false;
            Assert.False(form.TaskbarPinned);
            form.NavigationPinned = false;
            Assert.False(form.NavigationPinned);
            form.NavigationPinned = true;
            Assert.True(form.NavigationPinned);
            // The order is that of the actions above; F5 comes last because the panel10 click
            // produces it.
            Assert.Equal(new[] { "Kunden", "Neu", "panelInfo", "F2", "F5" }, heard);
            Assert.False(tile.IsDisposed);
            Assert.Same(tile, form.GetTasks().Single());

            // While the mark blinks the window closes 2 s late, then for good.
            form.Close();
            // Close leaves the form visible while the mark blinks; the loop below pumps for at
            // most 60 × 100 ms = 6 s, well past the 2 s delay, and stops once the form is hidden.
            Assert.True(form.Visible);
            for (int i = 0; i < 60 && form.Visible; i++) { Thread.Sleep(100); Application.DoEvents(); }
            Assert.False(form.Visible);
        }

        [Fact]
        public void WindowLayoutIsSavedPerUserAndReadAtTheNextStart()
        {
            var db = new Main(DataSystems.SQLServer);
            Assert.True(db.Initialize(Environment.GetEnvironmentVariable("BRARARIO_SQL")));
            // Both forms share this user id, so the second reads back what the first stored.
            int userId = new Random().Next(1000, int.MaxValue);
            // Returns the docking area on the given side; Single fails the test if there are none
            // or several.
            WindowDockingArea Area(MainForm f, DockStyle side) => f.Controls.OfType<WindowDockingArea>().Single(a => a.Dock == side);

            var first = new MainForm();
            first.InitializeViewManager(userId, "MainForm", db);
            first.Show();
            // The window is made Normal before Bounds are set, and the second form is expected to
            // come back Normal too.
            first.WindowState = FormWindowState.Normal;
            first.Bounds = new Rectangle(40, 30, 700, 500);
            first.Font = new Font(first.Font.FontFamily, 9);
            Area(first, DockStyle.Left).Width = 260;    // as the user drags the splitters of navigation and task bar
            Area(first, DockStyle.Right).Width = 150;
            // The assertions below rely on Close having stored bounds, font size, state and both
            // area widths; the second form reads them in InitializeViewManager before it is shown.
            first.Close();

            var second = new MainForm();
            second.InitializeViewManager(userId, "MainForm", db);
            Assert.Equal(new Rectangle(40, 30, 700, 500), second.Bounds);
            Assert.Equal(9, second.Font.Size);
            Assert.Equal(FormWindowState.Normal, second.WindowState);
            Assert.Equal(260, Area(second, DockStyle.Left).Width);
            Assert.Equal(150, Area(second, DockStyle.Right).Width);
        }

        /// <summary>
        /// Printers come from CUPS (CUPS_SERVER: drucker.sh with "Buero" and "Etiketten"); without
        /// any the dialog opens and says so.
        /// </summary>
        [Fact]
        public void PageSetupDialogChoosesPrinterPaperOrientationAndMargins()
        {
            var dialog = new PageSetupDialogHH();
            dialog.PageSettings = new PageSettings();
            dialog.AlwaysPersist = true;
            dialog.Show();
            T Find<T>(PageSetupDialogHH d, string name) where T : Control => (T)d.Controls.Find(name, true).Single();
            var printer = Find<ComboBox>(dialog, "cboPrinter");
            var paper = Find<ComboBox>(dialog, "cboPaper");
            Assert.True(dialog.AlwaysPersist);
            // With no printer installed the dialog is expected to say so in cboPrinter, and the
            // test ends without checking paper or margins.
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                Assert.Equal("Kein Drucker installiert", printer.Text);
                dialog.Close();
                return;
            }
            Assert.Equal("A4", paper.Text);

            // Picking the printer by its display text reloads the paper list; "Etiketten" offers
            // A5 then A4, so index 0 below is A5.
            printer.SelectedItem = printer.Items.Cast<object>().Single(i => i.ToString() == "Etiketten");
            Assert.Equal(new[] { "A5", "A4" }, paper.Items.Cast<object>().Select(i => i.ToString()));
            paper.SelectedIndex = 0;
            Find<RadioButton>(dialog, "radioLandscape").Checked = true;
            // The value 50 is expected back unchanged as Margins.Left.
            Find<BraraRio.CtrlLib.NumericUpDown>(dialog, "txtMarginLeft").Value = 50;
            // Read while the dialog is still open, so the values come from its controls.
            PageSettings chosen = dialog.PageSettings;
            dialog.Close();
            Assert.Equal("Etiketten", chosen.PrinterSettings.PrinterName);
            Assert.Equal("A5", chosen.PaperSize.PaperName);
            Assert.True(chosen.Landscape);
            Assert.Equal(50, chosen.Margins.Left);

            // Opened again with these settings, the dialog shows them unchanged.
            var again = new PageSetupDialogHH();
            // This dialog is never shown; assigning PageSettings alone is expected to fill its
            // controls.
            again.PageSettings = chosen;
            Assert.Equal("A5", Find<ComboBox>(again, "cboPaper").Text);
            Assert.True(Find<RadioButton>(again, "radioLandscape").Checked);
            Assert.Equal(50, again.PageSettings.Margins.Left);
            Assert.True(again.PageSettings.Landscape);
        }

        [Fact]
        public void ToolBarBuilderAddsFindsAndMovesTools()
        {
            var form = new DerivedForm();
            // The form passed here becomes the toolbar's DockWithinContainer, as asserted below.
            var builder = new ToolBarBuilder(new UltraToolbarsManager(), form);
            Assert.NotNull(builder.AddToolbar("Main"));
            builder.AddToolbarTool("Main", "Neu", "Neu");
            Assert.IsType<ComboBoxTool>(builder.AddToolbarTool("Main", "Suche", "Suche", ToolBarBuilder.ToolType.ComboBox));
            builder.AddToolbarTool("Main", "Menue", "Menü", ToolBarBuilder.ToolType.PopUpMenu);
            builder.AddPopUpTool("Menue", "Drucken", "Drucken");
            builder.AddPopUpTool("Menue", "Export", "Export");
            // Moves "Menue" to position 0, ahead of "Neu" and "Suche".
            builder.MoveToolbarTool("Main", "Menue", 0);
            builder.Style = BraraRio.Shared.ViewStyles.Office2003;

            Assert.Equal(0, builder.GetToolToolbarPos("Main", "Menue"));
            // With a third argument the position is looked up inside the popup "Menue": Drucken is
            // 0, Export 1; an unknown tool gives -1.
            Assert.Equal(1, builder.GetToolToolbarPos("Main", "Menue", "Export"));
            Assert.Equal(-1, builder.GetToolToolbarPos("Main", "Fehlt"));
            Assert.Same(form, builder.GetToolbar("Main").DockWithinContainer);
            Assert.Equal(BraraRio.Shared.ViewStyles.Office2003, builder.Style);
            form.Show();
            // Only after Show have the tools been laid out, so two different tools report
            // different points.
            Assert.NotEqual(builder.GetToolPoint("Main", "Neu"), builder.GetToolPoint("Main", "Suche"));

            // "Neu" blinks twice (its image off and on again) and stops with its image; ToolBlinkStop ends a blink at once.
            var bild = new Bitmap(16, 16);
            // The image goes on the tool's small appearance; the ToolStrip item named "Neu" is
            // expected to carry it.
            builder.GetTool("Neu").SharedProps.AppearancesSmall.Appearance.Image = bild;
            var neu = form.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Name == "Neu");
            // aus counts changes from image to no image between two polls; over 60 × 50 ms = 3 s a
            // blink count of 2 gives exactly 2.
            int aus = 0;
            builder.ToolBlink("Neu", 2);
            for (int i = 0; i < 60; i++)
            {
                bool an = neu.Image != null;
                Thread.Sleep(50);
                Application.DoEvents();
                if (an && neu.Image == null) aus++;
            }
            Assert.Equal(2, aus);
            Assert.Same(bild, neu.Image);
            // A longer blink starts, and the loop waits at most 20 × 50 ms = 1 s for the image to
            // go off, so ToolBlinkStop is called mid-blink.
            builder.ToolBlink("Neu", 10);
            for (int i = 0; i < 20 && neu.Image != null; i++) { Thread.Sleep(50); Application.DoEvents(); }
            Assert.Null(neu.Image);
            builder.ToolBlinkStop();
            // 12 × 50 ms = 600 ms for the stop to bring the original image back.
            for (int i = 0; i < 12; i++) { Thread.Sleep(50); Application.DoEvents(); }
            Assert.Same(bild, neu.Image);
            form.Close();
        }

        [Fact]
        public void ToolbarLeftWithEscapeInItsMenuCanBeDisposed()
        {
            var form = new DerivedForm();
            var builder = new ToolBarBuilder(new UltraToolbarsManager(), form);
            builder.AddToolbar("Main");
            // One popup tool gives the single ToolStripDropDownItem that Single finds below.
            builder.AddToolbarTool("Main", "Ansichten", "Ansichten", ToolBarBuilder.ToolType.PopUpMenu);
            builder.AddPopUpTool("Ansichten", "Standard", "Standard");
            form.Show();
            var menu = form.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripDropDownItem>()).Single();
            menu.ShowDropDown();
            Application.DoEvents();
            // Escape in the open menu, as Mono's message loop hands it on; then the window goes.
            typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu.DropDown, new object[] { Keys.Escape });
            // ProcessDialogKey with Escape must close the drop-down; the form is then disposed
            // after the menu had been open.
            Assert.False(menu.DropDown.Visible);
            form.Dispose();

            // A click in another window reaches the message loop (Mono's own queue, as X hands it in), which goes on.
            var other = new Form();
            // XplatUI and Msg are internal to System.Windows.Forms, so both types and PostMessage
            // are reached by reflection with the exact parameter types.
            var xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            var msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            var post = xplatUI.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            other.Shown += (s, e) =>
            {
                // Once shown, the form posts message 0x201 to its own handle and queues its own
                // Close, so the modal loop handles the posted message first.
                post.Invoke(null, new object[] { other.Handle, Enum.ToObject(msg, 0x201), IntPtr.Zero, IntPtr.Zero });
                other.BeginInvoke((Action)other.Close);
            };
            // Passes if the modal message loop returns normally after handling the posted message.
            other.ShowDialog();
            other.Dispose();
        }
    }
}

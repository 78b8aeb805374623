/*
 * Drives the library's editor controls on a real, shown form and checks what they do with typed
 * keys, clicks and focus changes, as a user would cause them. Show stacks the controls and shows
 * the form, and Pump runs the message loop so that BeginInvokes, timers and focus events take
 * effect before an assertion reads the result. Key, Type and Press build window messages and hand
 * them straight to a control's WindowTarget, so keystrokes arrive without a physical keyboard.
 * Press first lets PreProcessMessage claim dialog keys, as the real loop would. All, Find and
 * Field reach nested child controls and private fields that the composite editors keep to
 * themselves, and the grid test feeds an EditDataBase subclass whose rows live in a plain list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BraraRio.CtrlLib;
using BraraRio.CtrlLib.EditableGrid;
using Xunit;

// Mono's WinForms runs one X11 connection: no two test classes may drive forms at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BraraRio.CtrlLib.Tests
{
    /// <summary>
    /// The editors on a shown form, fed with keys and clicks as a user would.
    /// </summary>
    public class EditorTests
    {
        /// <summary>
        /// Places each control 10 pixels from the left, starting at y = 10 and moving down by the
        /// control's height plus 30. For two 20-pixel controls the second lands at y = 10 + 20 + 30
        /// = 60. The form is shown and pumped so handles exist before a test sends messages.
        /// </summary>
        private static Form Show(params Control[] controls)
        {
            var form = new Form { Width = 600, Height = 400 };
            int y = 10;
            foreach (var c in controls)
            {
                c.Location = new System.Drawing.Point(10, y);
                y += c.Height + 30;
                form.Controls.Add(c);
            }
            form.Show();
            Pump();
            return form;
        }

        /// <summary>Lets queued messages, BeginInvokes and timers run for a moment (or until done).</summary>
        private static void Pump(Func<bool> done = null, int ms = 50)
        {
            // With a condition the wait may last up to 5 seconds and stops as soon as done returns
            // true; without one it runs for the fixed ms. On timeout it returns without failing,
            // and the assertion that follows reports the miss. The body runs at least once, so
            // even ms = 0 handles one batch of messages.
            var end = DateTime.Now.AddMilliseconds(done == null ? ms : 5000);
            do { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
            while (DateTime.Now < end && (done == null || !done()));
        }

        private static void Send(Control c, int msg, int wParam, int lParam = 0)
        {
            // Reading c.Handle creates the window handle if it does not exist yet.
            var m = Message.Create(c.Handle, msg, new IntPtr(wParam), new IntPtr(lParam));
            // The message is dispatched synchronously through WindowTarget rather than posted, so
            // the control has handled it by the time Send returns.
            c.WindowTarget.OnMessage(ref m);
        }

        private static void Key(Control c, Keys key)
        {
            // Key-down followed by key-up with no WM_CHAR, so only key handling runs and no
            // character is inserted; Type is the counterpart for characters.
            Send(c, 0x100, (int)key);
            Send(c, 0x101, (int)key);
        }

        private static void Type(Control c, string text)
        {
            // One WM_CHAR per character and no key-down, so handlers that watch only key-down
            // never see these characters. A carriage return in the text arrives as the Enter
            // character.
            foreach (char ch in text)
                Send(c, 0x102, ch);
        }

        /// <summary>A key through the message loop: PreProcessMessage (dialog keys) first, then WM_KEYDOWN and WM_CHAR.</summary>
        private static void Press(Control c, Keys key, char ch = '\0')
        {
            var m = Message.Create(c.Handle, 0x100, new IntPtr((int)key), IntPtr.Zero);
            // When PreProcessMessage reports the key handled, the key-down is not sent again, as
            // in the real loop where such keys never reach the window.
            if (c.PreProcessMessage(ref m))
                return;
            Send(c, 0x100, (int)key);
            // The character is sent only when one is given, so keys such as Enter or Insert are
            // pressed without producing text.
            if (ch != '\0')
                Send(c, 0x102, ch);
        }

        private static IEnumerable<T> All<T>(Control root) where T : Control
        {
            // Walks depth first and yields a parent before its children, so Find returns the first
            // match in that order and also reaches controls nested inside composite editors. The
            // root itself is never yielded.
            foreach (Control c in root.Controls)
            {
                if (c is T t) yield return t;
                foreach (var inner in All<T>(c)) yield return inner;
            }
        }

        /// <summary>
        /// Null when no control of that type exists below root.
        /// </summary>
        private static T Find<T>(Control root) where T : Control => All<T>(root).FirstOrDefault();

        /// <summary>
        /// Searches only private instance fields declared on the runtime type; a wrong name leaves
        /// GetField null and ends in a NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);

        [Fact]
        public void TextboxFiltersCasesValidatesAndRaisesItsButton()
        {
            // The image comes first, as the designer sets it.
            var image = new System.Drawing.Bitmap(8, 8);
            var box = new Textbox { InputType = Textbox.InputTypes.ToUpper, ValidChards = "abcdefghijklmnopqrstuvwxyz0123456789-", RegularExpression = @"^[A-Z]{2}-\d+$", CustomButtonImage = image, CustomButtonVisible = true, CustomButtonEnabled = true };
            int clicks = 0;
            box.CustomButtonClick += (s, e) => clicks++;
            var other = new TextBox();
            using (var form = Show(box, other))
            {
                // Focus starts on the other box, so the Textbox is not focused when its button is
                // clicked.
                other.Focus();
                Pump();
                // The click goes to what lies on top where the button is drawn.
                Assert.Same(image, Find<CustomButton>(form).Image);
                // GetChildAtPoint looks only at the form's direct children, so the cast holds only
                // if the CustomButton itself is a child of the form at the centre of its bounds.
                var at = Find<CustomButton>(form).Bounds;
                ((CustomButton)form.GetChildAtPoint(at.Location + new System.Drawing.Size(at.Width / 2, at.Height / 2))).PerformClick();
                // The '!' is dropped and the letters are raised: "ab-12!" becomes "AB-12", which
                // matches the pattern, so Enter leaves no error.
                Type(box, "ab-12!");
                Assert.Equal("AB-12", box.Text);
                Key(box, Keys.Enter);
                // A null Error.Text means no error is shown.
                Assert.Null(box.Error.Text);

                box.Text = "";
                // "a1" becomes "A1", which lacks the two letters and the hyphen the pattern
                // demands, so Enter reports the mismatch.
                Type(box, "a1");
                Key(box, Keys.Enter);
                Assert.Equal("Stimmt mit RegularExpresssion nicht überein.", box.Error.Text);

                box.Text = "";
                // Setting Required on an empty box reports the error at once, without a key press
                // or a focus change.
                box.Required = true;
                Assert.Equal("Angabe erforderlich!", box.Error.Text);
                // Only the single PerformClick counted; typing and Enter do not raise
                // CustomButtonClick.
                Assert.Equal(1, clicks);

                // Read-only detaches the form's default button each time and gives it back after.
                var ok = new Button();
                form.AcceptButton = ok;
                // The first on-off pair must hand the button back, or the second ReadOnly = true
                // would find no default button to take and the final Assert.Same would fail.
                box.ReadOnly = true;
                box.ReadOnly = false;
                box.ReadOnly = true;
                Assert.Null(form.AcceptButton);
                box.ReadOnly = false;
                Assert.Same(ok, form.AcceptButton);
            }
            // Shown again without a parent, a box whose tooltip made the button keeps it for later.
            var alone = new Textbox { CustomButtonToolTip = "Suchen" };
            // No assertion follows: the test passes if hiding and showing a parentless box with a
            // tooltip throws nothing.
            alone.Visible = false;
            alone.Visible = true;
        }

        [Fact]
        public void NumericUpDownTakesDigitsKeysAndTheCalculatorWithinItsRange()
        {
            var num = new BraraRio.CtrlLib.NumericUpDown { ShowDropDown = true };
            var changes = new List<decimal>();
            num.ValueChanged += (s, e) => changes.Add(num.Value);
            var other = new TextBox();
            // This box allows values down to -10.
            var signed = new BraraRio.CtrlLib.NumericUpDown { MinValue = -10 };
            using (var form = Show(num, other, signed))
            {
                num.Focus();
                Pump();
                Type(num, "42");
                Key(num, Keys.Up);
                Assert.Equal(43m, num.Value);
                // Escape resets the value to 0, which is the fourth entry in the list of changes
                // checked below.
                Key(num, Keys.Escape);
                Type(num, "150");
                other.Focus();
                Pump();
                // Typing can go past the maximum; 150 is clamped to 100 when focus leaves.
                Assert.Equal(100m, num.Value);
                Key(num, Keys.Up);
                // Up at the maximum still raises ValueChanged with 101 and shows the range error.
                Assert.Equal("Erlaubt: 0 bis 100", num.Error.Text);

                // A left-button press on the drop-down button opens the calculator form, and Pump
                // waits up to 5 seconds for its handle to exist.
                Send(Find<DropDownButton>(form), 0x201, 1);
                Pump(() => Field<Form>(num, "_calcForm")?.IsHandleCreated == true);
                var calc = Field<Form>(num, "_calcForm");
                // Keys go to the calculator's current input control, read afresh for each call.
                // "12+", then "30" and a carriage return, compute 42 and hand it back to the box.
                Type(Field<Control>(calc, "_activeCtrl"), "12+");
                Type(Field<Control>(calc, "_activeCtrl"), "30\r");
                Pump(() => num.Value == 42m);
                Assert.Equal(42m, num.Value);
                // Each typed digit raises a change: "42" gives 4, 42; Up gives 43; Escape 0; "150"
                // gives 1, 15, 150; leaving clamps to 100; Up gives 101; the calculator gives 42.
                Assert.Equal(new[] { 4m, 42m, 43m, 0m, 1m, 15m, 150m, 100m, 101m, 42m }, changes);
                // A negative value turns positive by the plus key; under a comma culture a fraction is read back.
                var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                try
                {
                    // The culture is switched for the thread and restored in finally, so later
                    // tests parse with the original one.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    signed.Focus();
                    Pump();
                    signed.Value = -5m;
                    // Keys.Add is the keypad plus; it turns -5 into 5.
                    Key(signed, Keys.Add);
                    Assert.Equal(5m, signed.Value);
                    other.Focus();
                    Pump();
                    ((Control)signed).Text = "0,5";
                    Assert.Equal(0.5m, signed.Value);
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
                // A box holding 0 shows it once ShowZero is set (as ConditionalFormatForm's value box).
                Assert.Equal(0m, decimal.Parse(((Control)new BraraRio.CtrlLib.NumericUpDown { ShowZero = true }).Text));
            }
        }

        [Fact]
        public void TimeSpanUpDownReadsHoursAndMinutesWithinItsBounds()
        {
            // TimeSpanHH takes hours, minutes and seconds; the bound here is eight hours.
            var time = new TimeSpanUpDown { MaxValue = new TimeSpanHH(8, 0, 0) };
            int changes = 0;
            time.ValueChanged += (s, e) => changes++;
            using (Show(time))
            {
                Type(time, "7:30");
                Key(time, Keys.Enter);
                Assert.Equal(new TimeSpanHH(7, 30, 0), time.Value);
                // ValueAsDateTime puts the span on a fixed base day, so 7:30 becomes 7:30 on that
                // day.
                Assert.Equal(new DateTime(2000, 1, 1, 7, 30, 0), time.ValueAsDateTime);
                time.SelectionStart = 0;
                // With the caret at the start, Down lowers the hour part: 7:30 becomes 6:30.
                Key(time, Keys.Down);
                Assert.Equal("6:30", time.Text);

                ((Textbox)time).Text = "";
                Type(time, "9:15");
                Key(time, Keys.Enter);
                // 9:15 exceeds the eight-hour maximum, so the value becomes the maximum and the
                // error type records that the upper bound was hit.
                Assert.Equal(new TimeSpanHH(8, 0, 0), time.Value);
                Assert.Equal(ErrorTypes.maxTop, time.Error.Type);
                // ValueChanged fires three times over the whole sequence, not once per typed
                // character.
                Assert.Equal(3, changes);
            }
            // The converter comes from the Value property's descriptor, as a property grid would
            // use it, and it reads and writes hours past 24 without rolling them into days.
            var converter = TypeDescriptor.GetProperties(time)["Value"].Converter;
            Assert.Equal(new TimeSpanHH(30, 15, 0), converter.ConvertFrom("30:15"));
            Assert.Equal("30:15", converter.ConvertToString(new TimeSpanHH(30, 15, 0)));
        }

        [Fact]
        public void DateTimeboxMayStayEmptyButRequiredMarksIt()
        {
            var date = new DateTimebox { NullAllowed = true, Required = true, CueBanner = "Datum" };
            var other = new TextBox();
            using (Show(date, other))
            {
                // DateTime.MinValue is kept as the empty date through the focus round trip, but
                // Required still sets an error.
                date.Value = DateTime.MinValue;
                date.Focus();
                other.Focus();
                Pump();
                Assert.Equal(DateTime.MinValue, date.Value);
                Assert.NotNull(date.Error.Text);

                date.Value = new DateTime(2026, 12, 14);
                date.Focus();
                other.Focus();
                Pump();
                // Only the date part is compared, because the box may keep a time of day.
                Assert.Equal(new DateTime(2026, 12, 14), date.Value.Date);
                Assert.Null(date.Error.Text);
            }
        }

        [Fact]
        public void ComboboxCorrectsByExtendedSearchAndRejectsOtherText()
        {
            var table = new DataTable();
            table.Columns.Add("Kuerzel");
            table.Columns.Add("Stadt");
            table.Rows.Add("B", "Berlin");
            table.Rows.Add("HH", "Hamburg");
            // Extended search looks typed text up in Kuerzel and puts the Stadt of the matching
            // row into the box: "hh" finds "HH" and yields "Hamburg", which is item index 1.
            var combo = new Combobox { ExtendedSearch_DataTable = table, ExtendedSearch_SearchColumn = "Kuerzel", ExtendedSearch_ResultColumn = "Stadt", ValidateSelectedValue = true };
            combo.Items.AddRange(new object[] { "Berlin", "Hamburg", "München" });
            var heard = new List<string>();
            combo.ValueCorrected += (s, e) => heard.Add("corrected " + combo.Text);
            combo.ValueInvalide += (s, e) => heard.Add("invalid " + combo.Text);
            using (Show(combo))
            {
                combo.Text = "hh";
                Key(combo, Keys.Enter);
                Assert.Equal(1, combo.SelectedIndex);
                // "Paris" is neither an item nor a short form, so ValidateSelectedValue rejects
                // it.
                combo.Text = "Paris";
                Key(combo, Keys.Enter);
                Assert.Equal("Wert ist nicht in der Liste.", combo.Error.Text);
                // ValueCorrected fires once, after the text has become Hamburg, and ValueInvalide
                // fires once for Paris.
                Assert.Equal(new[] { "corrected Hamburg", "invalid Paris" }, heard);
            }
            // DefaultSettings is static and shared, so a new Combobox picks up the change; the
            // next line sets it back to Suggest for other tests.
            ComboboxSettings.DefaultSettings.AutoCompleteMode = AutoCompleteMode.Append;
            Assert.Equal(AutoCompleteMode.Append, new Combobox().Settings.AutoCompleteMode);
            ComboboxSettings.DefaultSettings.AutoCompleteMode = AutoCompleteMode.Suggest;
        }

        [Fact]
        public void ServerboxChoosesThisMachineAndUrlBoxCompletesTheAddress()
        {
            var server = new Serverbox { ServerType = ServerType.Server };
            var url = new UrlBox();
            using (var form = Show(server, url))
            {
                url.EnterValue = "127.0.0.1/start";
                // Enter in the inner Textbox puts the http scheme in front of a bare host and
                // path.
                Key(Find<Textbox>(url), Keys.Enter);
                Assert.Equal("http://127.0.0.1/start", url.EnterValue);

                // The modal dialogs are answered as a user would: open the list, take its first server, OK.
                // Two timers: one keeps ticking while the other waits in the list dialog that it opened.
                var deadline = DateTime.Now.AddSeconds(10);
                var timers = new[] { new Timer { Interval = 50 }, new Timer { Interval = 50 } };
                // Each tick inspects the visible forms. In the server list it presses OK once that
                // button is enabled. In the dialog it presses the ucServerbox's second child
                // control while the server shown is not this machine, and presses OK once it is.
                EventHandler answer = (s, e) =>
                {
                    var forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                    // Past the deadline, every visible form except the test's own is closed so
                    // that no dialog can hold the test forever.
                    if (DateTime.Now > deadline)
                        forms.Where(f => f != form).ToList().ForEach(f => f.Close());
                    var list = forms.FirstOrDefault(f => f.GetType().Name == "frmServer");
                    var dialog = forms.FirstOrDefault(f => Find<ucServerbox>(f) != null);
                    // The cast is needed because AcceptButton is an IButtonControl, which has no
                    // Enabled.
                    if (list != null && ((Control)list.AcceptButton).Enabled)
                        list.AcceptButton.PerformClick();
                    else if (list == null && dialog != null && Find<ucServerbox>(dialog).Server != Environment.MachineName)
                        ((System.Windows.Forms.Button)Find<ucServerbox>(dialog).Controls[1]).PerformClick();
                    else if (list == null && dialog != null)
                        dialog.AcceptButton.PerformClick();
                };
                foreach (var timer in timers)
                {
                    timer.Tick += answer;
                    timer.Start();
                }
                // The first button inside the Serverbox opens the modal dialog, and this call
                // returns only after the dialogs have closed.
                All<System.Windows.Forms.Button>(server).First().PerformClick();
                foreach (var timer in timers)
                    timer.Dispose();
                Assert.Equal(Environment.MachineName, server.EnterValue);
            }
        }

        /// <summary>
        /// Keeps the grid's data as a list of object arrays, with text in column 0 and an amount in
        /// column 1; the grid reads and writes cells only through these overrides.
        /// </summary>
        private class Positionen : EditDataBase
        {
            public readonly List<object[]> Rows = new List<object[]> { new object[] { "Schrauben", 10m }, new object[] { "Muttern", 5m } };
            private readonly SortedList<int, Column> _columns = new SortedList<int, Column>
            {
                { 0, new Column(ColumnTypes.String, "Text", 0, "Bezeichnung") },
                { 1, new Column(ColumnTypes.Numeric, "Betrag", 1, "Betrag") { DecimalPlaces = 2 } }
            };
            public override SortedList<int, Column> Columns => _columns;
            public override int CurrentRowCount => Rows.Count;
            /// <summary>
            /// Only the cell at row 1, column 1 refuses editing, whichever row currently sits at
            /// index 1.
            /// </summary>
            public override bool IsCellEditable(int rowIndex, int columnIndex) => !(rowIndex == 1 && columnIndex == 1);
            public override object GetRowData(int rowIndex, int columnIndex) => Rows[rowIndex][columnIndex];
            public override void SetRowData(int rowIndex, int columnIndex, object value) => Rows[rowIndex][columnIndex] = value;
            public override void OnCellEnter(int rowIndex, int columnIndex) { }
            public override void OnCellLeave(int rowIndex, int columnIndex) { }
            public override void OnRowLeave(int rowIndex) { }
            public override void OnCellKeyDown(int rowIndex, int columnIndex, KeyEventArgs e)
            {
                // Einfg fügt eine Zeile an, Strg+Entf löscht die Zeile.
                if (e.KeyData == Keys.Insert)
                {
                    // Die Menge kommt hier als ganze Zahl (int), wie aus einer Ganzzahlspalte der Daten.
                    Rows.Add(new object[] { "Scheiben", 2 });
                    // The list row is added first, then AddGridViewRow shows it in the grid.
                    AddGridViewRow(Rows.Last());
                    e.Handled = true;
                }
                else if (e.KeyData == (Keys.Control | Keys.Delete))
                {
                    // The data row and the grid row are removed at the same index, which keeps
                    // both lists aligned.
                    Rows.RemoveAt(rowIndex);
                    GridRows.RemoveAt(rowIndex);
                    e.Handled = true;
                }
            }
            public override void OnCellBeginEdit(int rowIndex, int columnIndex, ref bool cancel) { }
        }

        [Fact]
        public void EditableGridShowsEditsAndSumsItsData()
        {
            var data = new Positionen();
            var grid = new BraraRio.CtrlLib.EditableGrid.EditableGrid { Size = new System.Drawing.Size(400, 300) };
            using (Show(grid))
            {
                // Data is set after the form is shown, and Pump lets the grid build its columns
                // and its sum row.
                grid.Data = data;
                Pump();
                var dgv = Find<BraraRio.CtrlLib.EditableGrid.DataGridView>(grid);
                // The sum row lives in a second DataGridView inside the grid; it is the one that
                // is not the editable view.
                var sum = All<System.Windows.Forms.DataGridView>(grid).First(g => g != dgv);
                Assert.Equal(new[] { "Bezeichnung", "Betrag" }, dgv.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal("Schrauben", dgv[0, 0].FormattedValue);
                // The amounts add up to 10 + 5 = 15.
                Assert.Equal(15m, sum[1, 0].Value);
                // Changing a Column's caption updates its header at once.
                data.Columns[1].Caption = "Preis";
                Assert.Equal("Preis", dgv.Columns[1].HeaderText);

                dgv.CurrentCell = dgv[1, 0];
                // Typing 7 in the amount cell starts an edit and Enter commits it: the row holds 7
                // and the sum becomes 7 + 5 = 12.
                Press(dgv, Keys.D7, '7');
                Press(dgv.EditingControl, Keys.Enter);
                Assert.Equal(7m, data.Rows[0][1]);
                Assert.Equal(12m, sum[1, 0].Value);

                dgv.CurrentCell = dgv[0, 0];
                // Insert adds "Scheiben" with 2, so the sum becomes 7 + 5 + 2 = 14.
                Press(dgv, Keys.Insert);
                Assert.Equal("Scheiben", dgv[0, 2].FormattedValue);
                Assert.Equal(14m, sum[1, 0].Value);
                dgv.CurrentCell = dgv[1, 2];
                Assert.True(dgv.BeginEdit(true));
                // The int 2 stored by the handler reaches the numeric editing control as 2m.
                Assert.Equal(2m, ((DataGridViewNumericUpDownEditingControl)dgv.EditingControl).Value);
                dgv.EndEdit();
                dgv.CurrentCell = dgv[0, 0];
                // Ctrl+Delete on the first row removes "Schrauben", leaving a sum of 5 + 2 = 7.
                Press(dgv, Keys.Control | Keys.Delete);
                Assert.Equal(new object[] { "Muttern", "Scheiben" }, data.Rows.Select(r => r[0]));
                Assert.Equal(7m, sum[1, 0].Value);

                dgv.CurrentCell = dgv[1, 1];
                // Row 1 is now "Scheiben", whose amount cell IsCellEditable refuses, so BeginEdit
                // returns false.
                Assert.False(dgv.BeginEdit(true));

                dgv.CurrentCell = dgv[0, 0];
                // The multiline Textbox is the pane that mirrors the current cell; Pump waits
                // until it shows that cell's text.
                var pane = All<Textbox>(grid).First(t => t.Multiline);
                Pump(() => pane.Text == "Muttern");
                pane.SelectionStart = pane.TextLength;
                Type(pane, " M8");
                // Text typed into the pane reaches the data without Enter.
                Assert.Equal("Muttern M8", data.Rows[0][0]);
            }
        }
    }
}

/*
 * Puts library controls on a real shown form and drives them by raising their protected On...
 * methods through reflection, as mouse, keyboard and resizing would. Private fields are read by
 * reflection too, and results are checked through events, properties and pixels taken from
 * DrawToBitmap or from the screen. The colour tests set
 * ColorPickerEigeneFarben.DefaultColorMaskStr; the field reads the user's registry value when each
 * test instance is created, and Dispose writes it back. Dialogs that block, such as the message
 * box and the colour picker's extra form, are answered by a timer polling Application.OpenForms or
 * reached by pumping with Application.DoEvents.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BraraRio.CtrlLib;
using C1.Win.C1SuperTooltip;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinListView;
using Microsoft.Win32;
using Xunit;

namespace BraraRio.CtrlLib.Tests
{
    /// <summary>
    /// The dialogs, extenders and visual controls on a form under Mono.
    /// </summary>
    public class ControlTests : IDisposable
    {
        /// <summary>The user's own colours as the test found them (null: none saved); two tests save others.</summary>
        private readonly string[] _ownColours = (string[])new RegistryUserValue(@"Software\BraraRio\Data\COLORPICKER\CbxColorPalettMaskPathOwn").GetValue();

        public void Dispose()
        {
            // The saved colours are joined with the same ";" separator the tests use; when nothing
            // was saved, the value is then removed from the key.
            ColorPickerEigeneFarben.DefaultColorMaskStr = string.Join(";", _ownColours ?? new string[0]);
            if (_ownColours == null)
                using (var key = Registry.CurrentUser.OpenSubKey(@"Software\BraraRio\Data\COLORPICKER", true))
                    key.DeleteValue("CbxColorPalettMaskPathOwn");
        }

        private static Form Host(params Control[] controls)
        {
            // Manual start position keeps the form where it is created; callers dispose it through
            // using, which also disposes the hosted controls.
            var form = new Form { Size = new Size(700, 500), StartPosition = FormStartPosition.Manual };
            form.Controls.AddRange(controls);
            form.Show();
            // One pump lets handles, layout and first paint happen before a test raises events or
            // reads bounds.
            Application.DoEvents();
            return form;
        }

        /// <summary>Raises a protected On... method, as the control's own input would.</summary>
        private static void Raise(object target, string method, EventArgs e)
        {
            // Looks the method up by the exact runtime type of e, so OnMouseClick with
            // MouseEventArgs picks the right overload; a null e throws.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });
        }

        private static T Field<T>(object target, string name)
        {
            // Walks up the base types because a private field declared on a base class is not
            // returned by GetField on the derived type.
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (f != null)
                    return (T)f.GetValue(target);
            }
            // Reached when no class in the chain declares the field.
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Yields every descendant depth first, each control before its own children.
        /// </summary>
        private static IEnumerable<Control> All(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        private static Bitmap Draw(Control c)
        {
            // The caller owns the returned bitmap.
            var bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
            return bmp;
        }

        [Fact]
        public void SwatchClickRaisesColourFromRegistryAndNoColourDiffersFromAuto()
        {
            // Two own colours, red then lime; the second swatch is therefore the lime one.
            ColorPickerEigeneFarben.DefaultColorMaskStr = Color.Red.ToArgb() + ";" + Color.Lime.ToArgb();
            var own = new ColorPickerEigeneFarben();
            var known = new ColorPickerBekannteFarben { Top = 100, AllowTransparent = true, AllowAuto = true };
            var heard = new List<Color>();
            own.ColorChanged += c => heard.Add(c);
            known.ColorChanged += c => heard.Add(c);
            using (Host(own, known))
            {
                // One panel per own colour sits in the client area of the first child panel.
                var swatches = ((UltraPanel)own.Controls[0]).ClientArea.Controls.Cast<UltraPanel>().ToList();
                Assert.Equal(2, swatches.Count);
                Raise(swatches[1].ClientArea, "OnClick", EventArgs.Empty);

                var list = Field<UltraListView>(known, "listColors");
                // NONE is expected to report Transparent and AUTO to report Color.Empty, the last
                // two entries of heard.
                foreach (var key in new[] { "NONE", "AUTO" })
                {
                    // Clearing first leaves only the wanted item selected when the click is
                    // raised.
                    list.SelectedItems.Clear();
                    list.SelectedItems.Add(list.Items[key]);
                    Raise(list, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                }
            }
            Assert.Equal(new[] { Color.Lime.ToArgb(), Color.Transparent.ToArgb(), Color.Empty.ToArgb() }, heard.Select(c => c.ToArgb()));
            Assert.True(heard[2].IsEmpty);
        }

        [Fact]
        public void SwatchesFlowIntoRowsAndAnArrowKeyMovesTheSelectedOne()
        {
            var grund = new ColorPickerGrundfarben { Size = new Size(300, 120) };
            // Thirty colours with red 8, 16, ... 240, enough to need several rows.
            grund.ColorMask = new System.ComponentModel.BindingList<Color>(Enumerable.Range(1, 30).Select(i => Color.FromArgb(255, i * 8, 0, 0)).ToList());
            using (Host(grund))
            {
                var swatches = ((UltraPanel)grund.Controls[0]).ClientArea.Controls.Cast<UltraPanel>().ToList();
                // Setting Width alone is not trusted to lay out, so OnResize is raised after it.
                Action<int> flow = width => { grund.Width = width; Raise(grund, "OnResize", EventArgs.Empty); };
                flow(301);
                var flowed = swatches.Select(s => s.Bounds).ToList();
                flow(200);
                // Shrinking to 200 and widening back to 301 must give the same bounds, so the
                // layout depends only on the current width.
                flow(301);
                Assert.Equal(flowed, swatches.Select(s => s.Bounds));
                // Every swatch must be wider than 10 px and end inside the 301 px width.
                Assert.All(flowed, b => Assert.True(b.Width > 10 && b.Right <= 301));

                grund.Color = swatches[0].Appearance.BackColor;
                // After selecting the first colour, the Right key is expected to move that swatch
                // to where the second one stood.
                Raise(grund, "OnKeyDown", new KeyEventArgs(Keys.Right));
                Assert.Equal(flowed[1], swatches[0].Bounds);
            }
        }

        [Fact]
        public void ColorPickerSmallTakesTheColourChosenInItsPickers()
        {
            // A single own colour, Coral, is then the last swatch of the Eigene Farben page.
            ColorPickerEigeneFarben.DefaultColorMaskStr = Color.Coral.ToArgb().ToString();
            var small = new ColorPickerSmall();
            small.Items.AddRange(new object[] { "Black", "Red" });
            int changed = 0;
            small.ColorChanged += (s, e) => changed++;
            using (Host(small))
            {
                // "Weitere Farben ..." from the list, then the last swatch of Grundfarben and of Eigene Farben.
                foreach (int page in new[] { 0, 1 })
                {
                    Raise(small, "OnDropDown", EventArgs.Empty);
                    small.SelectedIndex = small.Items.Count - 1;
                    Application.DoEvents();
                    // Single fails if the extra-colours form did not open or if more than one tab
                    // control is open.
                    var tabs = Application.OpenForms.Cast<Form>().SelectMany(f => All(f)).OfType<TabControl>().Single();
                    tabs.SelectedIndex = page;
                    Application.DoEvents();
                    var swatches = ((UltraPanel)tabs.TabPages[page].Controls[0].Controls[0]).ClientArea.Controls.Cast<UltraPanel>();
                    Raise(swatches.Last().ClientArea, "OnClick", EventArgs.Empty);
                    // Page 0 is Grundfarben, whose last swatch is expected to be Red; page 1 is
                    // Eigene Farben, giving Coral.
                    Assert.Equal(page == 0 ? Color.Red.ToArgb() : Color.Coral.ToArgb(), small.SelectedColor.Value.ToArgb());
                }
            }
            // Two changes for two picks, and no tab control left open means each swatch click
            // closed the extra form.
            Assert.Equal(2, changed);
            Assert.Equal(Color.Coral.ToArgb(), small.CustomColor.ToArgb());
            Assert.Empty(Application.OpenForms.Cast<Form>().SelectMany(f => All(f)).OfType<TabControl>());
        }

        [Fact]
        public void ShowPutsTheMessageInTheBoxAndReturnsTheButtonPressed()
        {
            string message = null, caption = null, accept = null;
            // The box is modal, so this timer reads its text and presses Nein while Show is still
            // waiting.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.OfType<MsgBoxHH>().FirstOrDefault(f => f.Visible);
                if (box == null)
                    return;
                timer.Stop();
                message = box.Message;
                caption = box.Caption;
                accept = ((Control)box.AcceptButton).Text;
                All(box).OfType<System.Windows.Forms.Button>().First(b => b.Text == "Nein").PerformClick();
            };
            timer.Start();
            // Button2 is the default here, so the accept button is expected to be Nein.
            var result = MessageBoxHH.Show("Speichern?", "Frage", MsgBoxHH.MsgBoxButtons.Yes | MsgBoxHH.MsgBoxButtons.No, MsgBoxHH.MsgBoxIcon.Question, false, false, MsgBoxHH.MsgBoxDefaultButton.Button2);

            Assert.Equal(DialogResult.No, result);
            Assert.Equal(new[] { "Speichern?", "Frage", "Nein" }, new[] { message, caption, accept });
            // No timer presses anything in this box, yet the call must return Cancel, the result
            // passed in last.
            Assert.Equal(DialogResult.Cancel, MessageBoxHH.Show("Gleich zu", "Info", MsgBoxHH.MsgBoxButtons.OK, MsgBoxHH.MsgBoxIcon.Info, 300, DialogResult.Cancel));
        }

        [Fact]
        public void ToolTipBuiltShownAndHiddenOnAControl()
        {
            var button = new System.Windows.Forms.Button { Text = "Speichern" };
            using (Host(button))
            using (var tip = new ToolTipHH())
            {
                string html = tip.Builder.Build("Titel", "Zeile<br>", "Fuß");
                // Worked example: title in bold, then a <br>; the body Zeile<br> becomes Zeile
                // followed by a space and three <br>; then the footer.
                Assert.Equal("<b>Titel</b><br>Zeile <br><br><br>Fuß", html);
                tip.SetToolTipText(button, html);
                Assert.Equal(html, tip.GetToolTipText(button));

                // The pointer resting on the control shows the tip, before any Show.
                tip.InitialDelay = 1;
                Raise(button, "OnMouseEnter", EventArgs.Empty);
                Form window = null;
                // Pumps messages up to 100 times, 10 ms apart, until a visible form holding a
                // C1SuperLabel appears.
                for (int i = 0; i < 100 && window == null; i++, System.Threading.Thread.Sleep(10))
                {
                    Application.DoEvents();
                    window = Application.OpenForms.Cast<Form>().SingleOrDefault(f => f.Visible && f.Controls.OfType<C1SuperLabel>().Any());
                }
                Assert.NotNull(window);
                Assert.Equal(html, window.Controls.OfType<C1SuperLabel>().Single().Text);
                tip.Hide();
                Assert.False(window.Visible);
                // Show on the control makes the same tip window visible again after Hide.
                tip.Show(button);
                Assert.True(window.Visible);
            }
        }

        [Fact]
        public void InfoBoxCaptionReplacementColoursImageAndLink()
        {
            // {HelpContextID} in the caption is the placeholder that Replace(42) fills, giving
            // Hilfe 42.
            var info = new InfoBox { Size = new Size(300, 120), TextCaption = "Hilfe {HelpContextID}", Text = "Siehe <a href='k1'>hier</a>", Image = InfoBox.InfoImage.Warning };
            string clicked = null;
            info.LinkClicked += link => clicked = link;
            // BackColor2 is set before BackColor; both must keep their own values afterwards.
            info.BackColor2 = Color.Red;
            info.BackColor = Color.Blue;
            info.Replace(42);
            using (Host(info))
            {
                var label = All(info).OfType<C1SuperLabel>().Single();
                // Drawing once makes the label fill its private _links list with each link's
                // rectangle.
                Draw(label).Dispose();
                var link = Field<List<KeyValuePair<Rectangle, string>>>(label, "_links").Single();
                // Clicking 2 px inside the link's rectangle must raise LinkClicked with the href,
                // k1.
                var at = link.Key.Location + new Size(2, 2);
                Raise(label, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
                Assert.NotNull(label.Image);
            }
            Assert.Equal("Hilfe 42", info.TextCaption);
            Assert.Equal(new[] { Color.Blue, Color.Red }, new[] { info.BackColor, info.BackColor2 });
            Assert.Equal("k1", clicked);
        }

        [Fact]
        public void ErrorMarkAndRightToLeftCaption()
        {
            var box = new System.Windows.Forms.TextBox { Location = new Point(100, 20), Width = 120 };
            var rtl = new System.Windows.Forms.TextBox { Location = new Point(100, 60), Width = 120, RightToLeft = RightToLeft.Yes };
            using (Host(box, rtl))
            using (var errors = new ErrorExtender())
            using (var labels = new LabelExtender())
            {
                errors.SetError(box, "Pflichtfeld", ErrorTypes.Error);
                var mark = errors.GetErrorExtendee(box).Picture;
                Assert.Equal(1, errors.GetErrorCount());
                Assert.True(mark.Visible);
                // The error mark sits 3 px to the right of the text box.
                Assert.Equal(box.Right + 3, mark.Left);
                // Empty text with ErrorTypes.None clears the error, drops the count to 0 and hides
                // the mark.
                errors.SetError(box, "", ErrorTypes.None);
                Assert.Equal(0, errors.GetErrorCount());
                Assert.False(mark.Visible);

                labels.SetCaptionWidth(rtl, 60);
                labels.SetCaption(rtl, "Name");
                var caption = rtl.Parent.Controls.OfType<LabelEx>().Single();
                Assert.Equal("Name", caption.Text);
                // For a right-to-left box the caption is placed at the box's right edge instead of
                // its left.
                Assert.Equal(rtl.Right, caption.Left);
                // A handle made anew keeps the caption.
                typeof(Control).GetMethod("RecreateHandle", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rtl, null);
                Assert.Same(caption, rtl.Parent.Controls.OfType<LabelEx>().Single());
            }
        }

        [Fact]
        public void CueReachesOwnTextboxAndExtenderButtonsClick()
        {
            var own = new Textbox { Location = new Point(10, 10), Width = 150 };
            var box = new System.Windows.Forms.TextBox { Location = new Point(10, 60), Width = 150 };
            var combo = new ComboBox { Location = new Point(10, 110), Width = 150 };
            using (Host(own, box, combo))
            using (var cue = new CueExtender())
            using (var buttons = new ButtonExtender())
            {
                // On the library's own Textbox the cue is also kept in its CueBanner property.
                cue.SetCueBanner(own, "Suchen");
                Assert.Equal("Suchen", own.CueBanner);
                // The empty combo box shows its cue in grey on screen.
                cue.SetCueBanner(combo, "Auswahl");
                Application.DoEvents();
                // Screenshot of the combo's interior, leaving out 25 px at the right for the drop
                // button and 2 px of border; the form must really be on screen for CopyFromScreen.
                using (var shot = new Bitmap(combo.Width - 25, combo.Height - 4))
                {
                    using (var g = Graphics.FromImage(shot))
                        g.CopyFromScreen(combo.PointToScreen(new Point(2, 2)), Point.Empty, shot.Size);
                    // Passes if any column holds a pixel with brightness below 0.8, meaning cue
                    // text was drawn.
                    Assert.Contains(Enumerable.Range(0, shot.Width), x => Enumerable.Range(0, shot.Height).Any(y => shot.GetPixel(x, y).GetBrightness() < 0.8f));
                }

                object clicked = null;
                buttons.ButtonClick += (s, e) => clicked = s;
                buttons.GetButtons(box).AddButton("weiter", "...", true);
                var button = buttons.GetButtons(box)["weiter"];
                Assert.Same(box.Parent, button.Parent);
                // The added button shares the box's parent and sits Padding pixels to the right of
                // it.
                Assert.Equal(box.Right + buttons.Padding, button.Left);
                button.PerformClick();
                Assert.Same(button, clicked);
                // Removing the button detaches it from the form and from the box's button list.
                buttons.GetButtons(box).RemoveButton("weiter");
                Assert.Null(button.Parent);
                Assert.False(buttons.GetButtons(box).Contains(button));
            }
        }

        [Fact]
        public void ButtonBarReportsTheButtonPressedAndTheCheckbox()
        {
            var bar = new ButtonBar { Dock = DockStyle.Bottom, CustomText = "Extra", CheckText = "Merken" };
            var pressed = new List<ButtonBarButtons>();
            int checks = 0;
            bar.ButtonClicked += (s, e) => pressed.Add(e.Button);
            bar.CheckedChanged += (s, e) => checks++;
            using (Host(bar))
            {
                // Keyed by caption, so two buttons with the same text would throw here.
                var buttons = All(bar).OfType<BraraRio.CtrlLib.Button>().ToDictionary(b => b.Text);
                buttons["OK"].PerformClick();
                buttons["Extra"].PerformClick();
                buttons["Hilfe"].PerformClick();
                // Setting CheckValue in code still raises CheckedChanged, counted once below.
                bar.CheckValue = CheckState.Checked;
                // Hiding OK hides the OK button's parent, and the property reads back false.
                bar.OKVisible = false;
                Assert.False(buttons["OK"].Parent.Visible);
                Assert.False(bar.OKVisible);
            }
            Assert.Equal("OK,Custom,Help", string.Join(",", pressed));
            Assert.Equal(1, checks);
            Assert.Equal(CheckState.Checked, bar.CheckValue);
        }

        [Fact]
        public void RadioGroupOptionsDisabledHighlightedSpacedAndSelected()
        {
            // Indexes are given as strings: option 1 disabled, option 2 highlighted, captions
            // split on ';'.
            var group = new RadioGroup { DisabledIndex = "1", HighlightIndex = "2", RadioText = "Eins;Zwei;Drei", Size = new Size(150, 90) };
            RadioGroupEventArgs last = null;
            // Records only clicks that leave the clicked option checked.
            group.Click += (s, e) => { if (((Radiobox)group.Controls[e.Index]).Checked) last = e; };
            using (Host(group))
            {
                var radios = group.Controls.Cast<Radiobox>().ToList();
                Assert.Equal(new[] { "Eins", "Zwei", "Drei" }, radios.Select(r => r.Text));
                Assert.Equal(new[] { true, false, true }, radios.Select(r => r.Enabled));
                Assert.True(radios[2].HighLight);
                Assert.True(radios[1].Top >= radios[0].Bottom && radios[2].Top >= radios[1].Bottom);
                Assert.Equal(SystemColors.WindowText, radios[0].ForeColor);
                // The caption lies whole in the control, centred on the image: none of it runs into the bottom rows.
                var caption = Draw(radios[0]);
                // Looks right of the image square, from x equal to the height, at the two bottom
                // pixel rows; no pixel there may be darker than brightness 0.5.
                Assert.DoesNotContain(Enumerable.Range(caption.Height, caption.Width - caption.Height), x => caption.GetPixel(x, caption.Height - 1).GetBrightness() < 0.5f || caption.GetPixel(x, caption.Height - 2).GetBrightness() < 0.5f);

                // Repainting a strip narrower than the image leaves a wide option's width; a one-letter option is measured whole.
                var wide = new Radiobox { Text = "Eins", Width = 150 };
                using (var g = wide.CreateGraphics())
                    Raise(wide, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 5, wide.Height)));
                Assert.Equal(150, wide.Width);
                // A one-letter caption in 10 px must draw without throwing.
                Draw(new Radiobox { Text = "A", Width = 10 }).Dispose();

                // Selecting in code checks the third option and raises Click with index 2 and text
                // Drei.
                group.SelectedIndex = 2;
                Assert.True(radios[2].Checked);
                // DisabledIndex can be changed after layout and disables the new option.
                group.DisabledIndex = "0";
                Assert.False(radios[0].Enabled);
            }
            Assert.Equal(2, last.Index);
            Assert.Equal("Drei", last.Text);
        }

        [Fact]
        public void BorderChosenByClickAndItsImage()
        {
            var border = new BorderControl();
            using (Host(border))
            {
                border.Border = BorderControl.Borders.Box;
                var top = border.Controls.OfType<UltraPanel>().Single(p => p.Name == "panelTop");
                // A click on the top panel switches Border from Box to Top.
                Raise(top.ClientArea, "OnClick", EventArgs.Empty);
                Assert.Equal(BorderControl.Borders.Top, border.Border);
                var expected = (Bitmap)top.ClientArea.BackgroundImage;
                var image = (Bitmap)border.BorderImage;
                // Two sample pixels of BorderImage must match the top panel's background image.
                Assert.Equal(expected.GetPixel(16, 2).ToArgb(), image.GetPixel(16, 2).ToArgb());
                Assert.Equal(expected.GetPixel(2, 16).ToArgb(), image.GetPixel(2, 16).ToArgb());
            }
        }

        [Fact]
        public void ProgressShowsTextAndSteps()
        {
            var progress = new ProgressLoading { ProgressBarStyle = ProgressLoading.ProgressStyle.ProgressBar, ProgressBarStep = 10 };
            using (Host(progress))
            {
                progress.ProgressText = "Lade Daten";
                // Value 40 plus one step of 10 gives the 50 checked below.
                progress.ProgressBarValue = 40;
                progress.ProgressBarPerformStep();
                var caption = All(progress).OfType<BraraRio.CtrlLib.Label>().Single();
                Assert.True(caption.Visible);
                Assert.Equal("Lade Daten", caption.Text);
                // The caption's centre, mapped to screen and back into the control, must fall
                // inside its client area.
                Assert.True(progress.ClientRectangle.Contains(progress.PointToClient(caption.PointToScreen(new Point(caption.Width / 2, caption.Height / 2)))));
                Assert.Equal(50, progress.ProgressBarValue);
            }
        }

        [Fact]
        public void SeparatorPanelSpinAndSplitterDrawAndReact()
        {
            var separator = new Separator { Text = "Abschnitt", Size = new Size(300, 20), DarkColor = Color.Red };
            var panel = new BraraRio.CtrlLib.Panel { BorderStyle = BraraRio.CtrlLib.Panel.Borders.All, Borderwidth = 2, Location = new Point(0, 40), Size = new Size(100, 60) };
            var spin = new SpinButton { Location = new Point(150, 40) };
            var split = new BraraRio.CtrlLib.SplitContainer { Location = new Point(0, 120), Size = new Size(300, 100), SplitterDistance = 100 };
            var heard = new List<string>();
            spin.UpButton += (s, e) => heard.Add("up");
            spin.DownButton += (s, e) => heard.Add("down");
            using (Host(separator, panel, spin, split))
            {
                Assert.Equal(SystemColors.Highlight, separator.ForeColor);
                // The pixel at x 290, just above the vertical middle, must be drawn in DarkColor.
                Assert.Equal(Color.Red.ToArgb(), Draw(separator).GetPixel(290, separator.Height / 2 - 1).ToArgb());
                // A border width of 2 is expected to give padding 5 on every side.
                Assert.Equal(new Padding(5), ((System.Windows.Forms.Panel)panel).Padding);
                Assert.Equal(Color.Black.ToArgb(), Draw(panel).GetPixel(1, 30).ToArgb());
                Raise(panel, "OnMouseEnter", EventArgs.Empty);
                // Entering with the mouse turns the border pixel at x 1 from black to the
                // highlight colour.
                Assert.Equal(SystemColors.Highlight.ToArgb(), Draw(panel).GetPixel(1, 30).ToArgb());

                // Pressing near the top raises UpButton and near the bottom raises DownButton, in
                // that order.
                foreach (int y in new[] { 2, spin.Height - 2 })
                {
                    Raise(spin, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, y, 0));
                    Raise(spin, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, y, 0));
                }
                // The splitter's pixel must differ from BackColor, so the splitter is drawn.
                var splitter = Draw(split).GetPixel(split.SplitterRectangle.Left, split.Height / 2);
                Assert.NotEqual(split.BackColor.ToArgb(), splitter.ToArgb());
            }
            Assert.Equal(new[] { "up", "down" }, heard);
        }
    }
}

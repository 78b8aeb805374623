using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BraraRio.CtrlLib;
using BraraRio.CtrlLib.EditableGrid;
using Xunit;

namespace BraraRio.CtrlLib.Tests
{
    /// <summary>
    /// C1-C6, C15: the editors on a shown form, fed with keys and clicks as a user would.
    /// </summary>
    [Collection("WinForms")]
    public class EditorTests
    {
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
            var end = DateTime.Now.AddMilliseconds(done == null ? ms : 5000);
            do { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
            while (DateTime.Now < end && (done == null || !done()));
        }

        private static void Send(Control c, int msg, int wParam, int lParam = 0)
        {
            var m = Message.Create(c.Handle, msg, new IntPtr(wParam), new IntPtr(lParam));
            c.WindowTarget.OnMessage(ref m);
        }

        private static void Key(Control c, Keys key)
        {
            Send(c, 0x100, (int)key);
            Send(c, 0x101, (int)key);
        }

        private static void Type(Control c, string text)
        {
            foreach (char ch in text)
                Send(c, 0x102, ch);
        }

        private static T Find<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t) return t;
                var inner = Find<T>(c);
                if (inner != null) return inner;
            }
            return null;
        }

        [Fact]
        public void C1_TextboxFiltersCasesValidatesAndRaisesItsButton()
        {
            var box = new Textbox { InputType = Textbox.InputTypes.ToUpper, ValidChards = "abcdefghijklmnopqrstuvwxyz0123456789-", RegularExpression = @"^[A-Z]{2}-\d+$", CustomButtonVisible = true, CustomButtonEnabled = true };
            int clicks = 0;
            box.CustomButtonClick += (s, e) => clicks++;
            using (var form = Show(box))
            {
                Find<CustomButton>(form).PerformClick();
                Type(box, "ab-12!");
                Assert.Equal("AB-12", box.Text);
                Key(box, Keys.Enter);
                Assert.Null(box.Error.Text);

                box.Text = "";
                Type(box, "a1");
                Key(box, Keys.Enter);
                Assert.Equal("Stimmt mit RegularExpresssion nicht überein.", box.Error.Text);

                box.Text = "";
                box.Required = true;
                Assert.Equal("Angabe erforderlich!", box.Error.Text);
                Assert.Equal(1, clicks);
            }
        }
    }
}

/*
 * Builds a demo window in code, where every event handler writes what happened into the _status
 * label. The constructor creates, positions and adds the controls. The LabelExtender is the only
 * component kept outside Controls, so Dispose releases it separately.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraraRio.CtrlLib;

namespace BraraRio.Start
{
    /// <summary>
    /// Beispielformular mit den Steuerelementen der CtrlLib, die kein Formular des Programms verwendet:
    /// ButtonBar, RadioGroup, LabelExtender, SpinButton, DropDownButton, SplitContainer und MessageBoxHH.
    /// </summary>
    public class CtrlLibBeispiel : Form
    {
        private readonly LabelExtender _beschriftung = new LabelExtender();
        private readonly System.Windows.Forms.Label _status = new System.Windows.Forms.Label { AutoSize = true, Location = new Point(12, 240) };

        public CtrlLibBeispiel()
        {
            Text = "CtrlLib-Beispiel";
            ClientSize = new Size(560, 330);

            // Both System.Windows.Forms and BraraRio.CtrlLib are imported, so the bare name would
            // be ambiguous; the full name picks the CtrlLib class.
            var split = new BraraRio.CtrlLib.SplitContainer { Location = new Point(12, 12), Size = new Size(536, 220), SplitterDistance = 200, BorderStyle = BorderStyle.FixedSingle };
            var auswahl = new RadioGroup { RadioText = "Täglich;Wöchentlich;Monatlich", HighlightIndex = "0", Location = new Point(8, 8), Size = new Size(180, 80) };
            auswahl.Click += (s, e) => _status.Text = "Auswahl: " + e.Text;
            split.Panel1.Controls.Add(auswahl);

            var anzahl = new System.Windows.Forms.TextBox { Text = "1", Location = new Point(90, 10), Width = 80 };
            var spin = new SpinButton { Location = new Point(172, 10), Height = anzahl.Height };
            // Both spin handlers need the box to hold an integer. "5" becomes "6" here and "4" in
            // the handler below, while text such as "abc" makes int.Parse throw a FormatException
            // inside the handler.
            spin.UpButton += (s, e) => anzahl.Text = (int.Parse(anzahl.Text) + 1).ToString();
            spin.DownButton += (s, e) => anzahl.Text = (int.Parse(anzahl.Text) - 1).ToString();
            var liste = new System.Windows.Forms.TextBox { Text = "Bitte wählen", Location = new Point(90, 50), Width = 160 };
            var klappe = new DropDownButton { Location = new Point(252, 50) };
            klappe.Click += (s, e) => _status.Text = "Klappliste geöffnet";
            var meldung = new System.Windows.Forms.Button { Text = "Meldung ...", Location = new Point(90, 90), Width = 100 };
            meldung.Click += (s, e) => _status.Text = "Antwort: " + MessageBoxHH.Show("Änderungen speichern?", "Frage", MsgBoxHH.MsgBoxButtons.Yes | MsgBoxHH.MsgBoxButtons.No, MsgBoxHH.MsgBoxIcon.Question);
            split.Panel2.Controls.AddRange(new Control[] { anzahl, spin, liste, klappe, meldung });
            _beschriftung.SetCaptionWidth(anzahl, 80);
            _beschriftung.SetCaption(anzahl, "Anzahl:");
            _beschriftung.SetCaptionWidth(liste, 80);
            _beschriftung.SetCaption(liste, "Liste:");
            _beschriftung.SetCaptionToolTip(liste, "Öffnet die Klappliste");

            var leiste = new ButtonBar { Dock = DockStyle.Bottom, Height = 40, CustomText = "Drucken", CheckText = "Merken", CancelVisible = false };
            leiste.ButtonClicked += (s, e) => _status.Text = "Schaltfläche: " + e.Button;
            leiste.CheckedChanged += (s, e) => _status.Text = "Merken: " + leiste.CheckValue;

            Controls.AddRange(new Control[] { split, _status, leiste });
        }

        protected override void Dispose(bool disposing)
        {
            // Managed members such as the LabelExtender are released only when called through
            // Dispose(), not from the finalizer. The form disposes its child controls on its own
            // but not this field.
            if (disposing)
                _beschriftung.Dispose();
            base.Dispose(disposing);
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    public partial class Textbox
    {
        /// <summary>So viele zuletzt bestätigte Eingaben behält eine Pinnwand.</summary>
        private const int PinnwandMax = 20;

        private string _pinnwand = "";
        private string _pinnwandGroup = "";

        /// <summary>
        /// Name der Pinnwand: die zuletzt bestätigten Eingaben werden darunter beim Benutzer
        /// (Registry) gemerkt und beim Tippen vorgeschlagen. Leer: keine Pinnwand.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue("")]
        public string Pinnwand
        {
            get { return _pinnwand; }
            set
            {
                _pinnwand = value ?? "";
                PinnwandLaden();
            }
        }

        /// <summary>Gruppe innerhalb der Pinnwand, z.B. der Name des Formulars.</summary>
        [Category("Behavior")]
        [DefaultValue("")]
        public string PinnwandGroup
        {
            get { return _pinnwandGroup; }
            set
            {
                _pinnwandGroup = value ?? "";
                PinnwandLaden();
            }
        }

        private RegistryUserValue PinnwandWert
        {
            get { return new RegistryUserValue(@"Software\BraraRio\Pinnwand\" + _pinnwand + (_pinnwandGroup == "" ? "" : "\\" + _pinnwandGroup) + @"\Eintraege"); }
        }

        /// <summary>Liest die gemerkten Eingaben als Vorschläge ein.</summary>
        private void PinnwandLaden()
        {
            Validated -= PinnwandMerken;
            if (_pinnwand == "")
                return;
            AutoCompleteCustomSource.Clear();
            string[] eintraege = PinnwandWert.GetValue() as string[];
            if (eintraege != null)
                AutoCompleteCustomSource.AddRange(eintraege);
            AutoCompleteSource = AutoCompleteSource.CustomSource;
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            Validated += PinnwandMerken;
        }

        /// <summary>Setzt die bestätigte Eingabe an den Anfang der Pinnwand und speichert sie.</summary>
        private void PinnwandMerken(object sender, EventArgs e)
        {
            string text = Text;
            if (string.IsNullOrEmpty(text))
                return;
            List<string> eintraege = new List<string> { text };
            foreach (string eintrag in AutoCompleteCustomSource)
            {
                if (eintrag != text && eintraege.Count < PinnwandMax)
                    eintraege.Add(eintrag);
            }
            AutoCompleteCustomSource.Clear();
            AutoCompleteCustomSource.AddRange(eintraege.ToArray());
            PinnwandWert.SetValue(eintraege.ToArray());
        }
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Kleine Farbauswahl als Klappliste: jeder Eintrag zeigt ein Farbfeld und den Namen. Einträge sind Farben
    /// oder Farbnamen; SelectedColor ist null, solange nichts gewählt ist. Der letzte Eintrag "Weitere Farben ..."
    /// öffnet Grundfarben, eigene und bekannte Farben.
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public partial class ColorPickerSmall : ComboBox
    {
        public event EventHandler ColorChanged;

        private const string WeitereFarben = "Weitere Farben ...";
        private int _letzterIndex = -1;

        public ColorPickerSmall()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Eigene Farbe, die zusätzlich zu den Einträgen gewählt wurde.
        /// </summary>
        [DefaultValue(typeof(Color), "Empty")]
        public Color CustomColor { get; set; }

        /// <summary>
        /// Gewählte Farbe; eine Farbe, die nicht in der Liste steht, wird als eigene Farbe aufgenommen.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color? SelectedColor
        {
            get { return SelectedIndex < 0 ? (Color?)null : ToColor(SelectedItem); }
            set
            {
                if (value == null)
                {
                    SelectedIndex = -1;
                    return;
                }
                for (int i = 0; i < Items.Count; i++)
                {
                    if (!WeitereFarben.Equals(Items[i]) && ToColor(Items[i]).ToArgb() == value.Value.ToArgb())
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
                CustomColor = value.Value;
                Items.Remove(WeitereFarben);
                SelectedIndex = Items.Add(value.Value);
            }
        }

        private static Color ToColor(object item)
        {
            if (item is Color)
                return (Color)item;
            return Color.FromName(Convert.ToString(item));
        }

        /// <summary>
        /// "Weitere Farben ..." steht beim Aufklappen stets am Ende der Liste.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            Items.Remove(WeitereFarben);
            Items.Add(WeitereFarben);
            base.OnDropDown(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (WeitereFarben.Equals(SelectedItem))
            {
                SelectedIndex = _letzterIndex;
                BeginInvoke((Action)FarbenZeigen);
                return;
            }
            if (SelectedIndex == _letzterIndex)
                return;
            _letzterIndex = SelectedIndex;
            base.OnSelectedIndexChanged(e);
            ColorChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Zeigt Grundfarben (die Farben der Liste), eigene und bekannte Farben unter dem Feld; die dort gewählte
        /// Farbe wird SelectedColor, eine eigene auch CustomColor. Auto gibt keine Farbe (null).
        /// </summary>
        private void FarbenZeigen()
        {
            var popup = new PopupContainerControl { OpenOn = this, Size = new Size(360, 260) };
            popup.Settings.AllowResize = false;
            var grund = new ColorPickerGrundfarben { Dock = DockStyle.Fill };
            grund.ColorMask = new BindingList<Color>(Items.Cast<object>().Where(i => !WeitereFarben.Equals(i)).Select(ToColor).ToList());
            var eigene = new ColorPickerEigeneFarben { Dock = DockStyle.Fill };
            var bekannte = new ColorPickerBekannteFarben { Dock = DockStyle.Fill, AllowTransparent = true, AllowAuto = true };
            grund.ColorChanged += c => { popup.HidePopup(); SelectedColor = c; };
            eigene.ColorChanged += c => { popup.HidePopup(); CustomColor = c; SelectedColor = c; };
            bekannte.ColorChanged += c => { popup.HidePopup(); SelectedColor = c.IsEmpty ? (Color?)null : c; };
            var seiten = new TabControl { Dock = DockStyle.Fill };
            string[] namen = { "Grundfarben", "Eigene Farben", "Bekannte Farben" };
            Control[] auswahl = { grund, eigene, bekannte };
            for (int i = 0; i < namen.Length; i++)
            {
                seiten.TabPages.Add(namen[i]);
                seiten.TabPages[i].Controls.Add(auswahl[i]);
            }
            popup.Controls.Add(seiten);
            popup.ShowPopup(PointToScreen(new Point(0, Height)));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                object item = Items[e.Index];
                Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 16, e.Bounds.Height - 4);
                if (!WeitereFarben.Equals(item))
                {
                    using (SolidBrush brush = new SolidBrush(ToColor(item)))
                        e.Graphics.FillRectangle(brush, swatch);
                    e.Graphics.DrawRectangle(Pens.Black, swatch);
                }
                string text = item is Color ? ((Color)item).Name : Convert.ToString(item);
                TextRenderer.DrawText(e.Graphics, text, e.Font, new Point(swatch.Right + 4, e.Bounds.Y + 1), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}

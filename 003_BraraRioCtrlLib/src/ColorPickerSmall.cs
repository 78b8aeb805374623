using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Kleine Farbauswahl als Klappliste: jeder Eintrag zeigt ein Farbfeld und den Namen. Einträge sind Farben
    /// oder Farbnamen; SelectedColor ist null, solange nichts gewählt ist.
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public partial class ColorPickerSmall : ComboBox
    {
        public event EventHandler ColorChanged;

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
                    if (ToColor(Items[i]).ToArgb() == value.Value.ToArgb())
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
                CustomColor = value.Value;
                SelectedIndex = Items.Add(value.Value);
            }
        }

        private static Color ToColor(object item)
        {
            if (item is Color)
                return (Color)item;
            return Color.FromName(Convert.ToString(item));
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            ColorChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                object item = Items[e.Index];
                Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 16, e.Bounds.Height - 4);
                using (SolidBrush brush = new SolidBrush(ToColor(item)))
                    e.Graphics.FillRectangle(brush, swatch);
                e.Graphics.DrawRectangle(Pens.Black, swatch);
                string text = item is Color ? ((Color)item).Name : Convert.ToString(item);
                TextRenderer.DrawText(e.Graphics, text, e.Font, new Point(swatch.Right + 4, e.Bounds.Y + 1), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace BraraRio.CtrlLib
{
    public partial class BorderControl
    {
        /// <summary>
        /// Die zwölf Rahmenarten in der Reihenfolge von Borders; jede Fläche zeigt ihr Bild aus imageList1.
        /// </summary>
        private UltraPanel[] Panels
        {
            get
            {
                return new[] { panelNone, panelAll, panelBelowHeader, panelBottom, panelBox, panelBoxedColumns,
                               panelBoxedRows, panelColTopBottom, panelColumns, panelRows, panelTop, panelTopBottom };
            }
        }

        /// <summary>
        /// Maus über einer Rahmenart: Rahmen hervorheben (e ist null beim ersten Aufruf aus dem Konstruktor).
        /// </summary>
        private void panelAll_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            UltraPanel panel = sender as UltraPanel;
            if (panel == null || panel == _currentSelected)
                return;
            panel.Appearance.BorderAlpha = Alpha.Opaque;
            panel.Appearance.BorderColor = Color.DodgerBlue;
            panel.Invalidate();
        }

        private void panel_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            UltraPanel panel = sender as UltraPanel;
            if (panel == null || panel == _currentSelected)
                return;
            panel.Appearance.BorderColor = Color.Transparent;
            panel.Invalidate();
        }

        /// <summary>
        /// Klick auf eine Rahmenart wählt sie.
        /// </summary>
        private void panel_Click(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            UltraPanel panel = ctrl as UltraPanel ?? ctrl.Parent as UltraPanel;
            Border = (Borders)Array.IndexOf(Panels, panel);
        }

        /// <summary>
        /// Markiert die gewählte Rahmenart und setzt ihr Bild als letztes in imageList1 (BorderImage).
        /// </summary>
        private void SetSelected(UltraPanel panel)
        {
            if (_currentSelected != null)
            {
                _currentSelected.Appearance.BorderColor = Color.Transparent;
                _currentSelected.Appearance.BorderThickness = 1;
                _currentSelected.Invalidate();
            }
            _currentSelected = panel;
            panel.Appearance.BorderAlpha = Alpha.Opaque;
            panel.Appearance.BorderColor = Color.Black;
            panel.Appearance.BorderThickness = 2;
            panel.Invalidate();
            imageList1.Images.Add(BuildImage((Borders)Array.IndexOf(Panels, panel)));
        }

        /// <summary>
        /// Bild einer Rahmenart: ein Raster aus 3 Zeilen und 3 Spalten mit den Linien, die die Art zeichnet.
        /// </summary>
        private static Bitmap BuildImage(Borders border)
        {
            Bitmap bmp = new Bitmap(32, 32);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Pen light = new Pen(Color.LightGray))
            using (Pen dark = new Pen(Color.Black, 2))
            {
                g.Clear(Color.White);
                for (int i = 1; i < 3; i++)
                {
                    g.DrawLine(light, 2, 2 + i * 9, 29, 2 + i * 9);
                    g.DrawLine(light, 2 + i * 9, 2, 2 + i * 9, 29);
                }
                bool box = border == Borders.All || border == Borders.Box || border == Borders.BoxedColumns || border == Borders.BoxedRows;
                bool top = box || border == Borders.Top || border == Borders.TopBottom || border == Borders.ColTopBottom;
                bool bottom = box || border == Borders.Bottom || border == Borders.TopBottom || border == Borders.ColTopBottom;
                if (top) g.DrawLine(dark, 2, 2, 29, 2);
                if (bottom) g.DrawLine(dark, 2, 29, 29, 29);
                if (box)
                {
                    g.DrawLine(dark, 2, 2, 2, 29);
                    g.DrawLine(dark, 29, 2, 29, 29);
                }
                if (border == Borders.BelowHeader || border == Borders.All)
                    g.DrawLine(dark, 2, 11, 29, 11);
                bool rows = border == Borders.All || border == Borders.Rows || border == Borders.BoxedRows;
                bool cols = border == Borders.All || border == Borders.Columns || border == Borders.BoxedColumns || border == Borders.ColTopBottom;
                for (int i = 1; i < 3; i++)
                {
                    if (rows) g.DrawLine(dark, 2, 2 + i * 9, 29, 2 + i * 9);
                    if (cols) g.DrawLine(dark, 2 + i * 9, 2, 2 + i * 9, 29);
                }
            }
            return bmp;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList1 = new ImageList(this.components);
            this.imageList1.ImageSize = new Size(32, 32);
            this.imageList1.ColorDepth = ColorDepth.Depth32Bit;
            // Anfangs ist keine Rahmenart (None) gewählt; BorderImage liefert deren Bild.
            this.imageList1.Images.Add(BuildImage(Borders.None));
            this.panelNone = new UltraPanel { Name = "panelNone" };
            this.panelAll = new UltraPanel { Name = "panelAll" };
            this.panelBelowHeader = new UltraPanel { Name = "panelBelowHeader" };
            this.panelBottom = new UltraPanel { Name = "panelBottom" };
            this.panelBox = new UltraPanel { Name = "panelBox" };
            this.panelBoxedColumns = new UltraPanel { Name = "panelBoxedColumns" };
            this.panelBoxedRows = new UltraPanel { Name = "panelBoxedRows" };
            this.panelColTopBottom = new UltraPanel { Name = "panelColTopBottom" };
            this.panelColumns = new UltraPanel { Name = "panelColumns" };
            this.panelRows = new UltraPanel { Name = "panelRows" };
            this.panelTop = new UltraPanel { Name = "panelTop" };
            this.panelTopBottom = new UltraPanel { Name = "panelTopBottom" };
            this.SuspendLayout();
            int index = 0;
            foreach (UltraPanel panel in Panels)
            {
                // Zwei Reihen zu je sechs Flächen.
                panel.Location = new Point(4 + (index % 6) * 42, 4 + (index / 6) * 42);
                panel.Size = new Size(38, 38);
                panel.BorderStyle = UIElementBorderStyle.Solid;
                panel.Appearance.BorderColor = Color.Transparent;
                panel.ClientArea.BackgroundImage = BuildImage((Borders)index);
                panel.ClientArea.BackgroundImageLayout = ImageLayout.Center;
                panel.ClientArea.Click += panel_Click;
                panel.Click += panel_Click;
                panel.MouseEnterElement += panelAll_MouseEnterElement;
                panel.MouseLeaveElement += panel_MouseLeaveElement;
                panel.TabIndex = index;
                this.Controls.Add(panel);
                index++;
            }
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "BorderControl";
            this.Size = new Size(258, 92);
            this.ResumeLayout(false);
        }
    }
}

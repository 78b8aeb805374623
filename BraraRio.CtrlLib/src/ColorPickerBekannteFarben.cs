/*
 * Presents a single-column list of selectable colours: an Auto row, a "Keine Farbe" row and every
 * non-system known colour with a drawn swatch. A colour is chosen in one of two ways. The Color
 * setter only moves the selection. A mouse click or Enter in the list goes through DoClick, which
 * sets _color and raises ColorChanged. AllowAuto and AllowTransparent hide the two special rows
 * through RefreshColors, which also runs whenever the control becomes visible. The constructor
 * must call InitializeComponent first, since every later step uses listColors.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    // Achtung, keine zentrale Datenhaltung usw, im einfachsten Minimalstil
    internal class ColorPickerBekannteFarben : UserControl
    {
        public delegate void ColorChangeDelegate(System.Drawing.Color color);
        /// <summary>
        /// Raised only from DoClick, so assigning Color in code never fires it.
        /// </summary>
        public event ColorChangeDelegate ColorChanged;

        /// <summary>
        /// Empty stands for Auto and Transparent for "Keine Farbe"; it starts out Empty.
        /// </summary>
        System.Drawing.Color _color;
        /// <summary>
        /// With both flags false, RefreshColors hides the "Keine Farbe" row, and the Auto row too
        /// unless Color is Empty, which it is until first set.
        /// </summary>
        bool _allowTransparent;
        bool _allowAuto;

        /// <summary>
        /// Item order in the list is Auto, "Keine Farbe", then every non-system known colour sorted
        /// by its ARGB value.
        /// </summary>
        public ColorPickerBekannteFarben()
        {
            InitializeComponent();
            listColors.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.SingleColumn ;
            // Matches the 16x16 bitmaps that BuildImage draws.
            listColors.ItemSettings.ImageFittingSize = new Size(16, 16);
            // An empty Color marks "Auto", while DBNull marks "no colour". DoClick tells the two
            // apart by the type of Data.
            listColors.Items.Add(new Infragistics.Win.UltraWinListView.UltraListViewItem() { Key = "AUTO", Text = "Auto", Data = System.Drawing.Color.Empty });
            listColors.Items.Add(new Infragistics.Win.UltraWinListView.UltraListViewItem() { Key = "NONE", Text = "Keine Farbe", Data = DBNull.Value });
            List<System.Drawing.Color> colors = new List<System.Drawing.Color>();
            foreach (KnownColor v in Enum.GetValues(typeof(KnownColor)))
            {
                System.Drawing.Color color = System.Drawing.Color.FromKnownColor(v)  ;
                // System colours are left out because they depend on the Windows theme.
                if (color.IsSystemColor == false)
                    colors.Add(color);
            }
            // nach Farbe sortieren
            colors.Sort((left, right) => left.ToArgb().CompareTo(right.ToArgb()));
            // ToArgb is signed, so opaque colours come out negative and Transparent positive.
            // Example: Black is -16777216, White is -1 and Transparent is 16777215, so Transparent
            // ends up last. Colours with equal ARGB, such as Aqua and Cyan, keep no fixed order
            // because List.Sort is not stable.
            foreach (System.Drawing.Color color in colors)
            {
                // The Key is the colour's Name, which the Color setter and RefreshColors match
                // against.
                Infragistics.Win.UltraWinListView.UltraListViewItem vi = new Infragistics.Win.UltraWinListView.UltraListViewItem() { Key = color.Name, Text = color.Name, Data = color };
                vi.Appearance.Image = BuildImage(color);
                listColors.Items.Add(vi);
            }
            listColors.GotFocus += listColors_GotFocus;
            listColors.LostFocus += listColors_LostFocus;
            // DoClick ignores the click position and acts on whatever SelectedItems holds when the
            // event fires.
            listColors.MouseClick += listColors_MouseClick;
            listColors.KeyDown += listColors_KeyDown;
        }

        #region GotFocus, LostFocus
        private void listColors_GotFocus(object sender, EventArgs e)
        {
        }

        private void listColors_LostFocus(object sender, EventArgs e)
        {
        }
        #endregion

        public System.Drawing.Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                // Clearing first keeps at most one row selected.
                listColors.SelectedItems.Clear();
                // Empty selects the Auto row. Any other colour is matched only by Name, so an
                // unnamed ARGB colour ends up with nothing selected.
                if (value.IsEmpty)
                {
                    listColors.SelectedItems.Add(listColors.Items["AUTO"]);
                }
                else
                {
                    // Transparent is a known colour named "Transparent", so setting it selects
                    // that colour row, not "Keine Farbe", even though DoClick produces Transparent
                    // for "Keine Farbe".
                    UltraListViewItem found = listColors.Items.Cast<UltraListViewItem>().FirstOrDefault(itm => itm.Key == value.Name);
                    if (found != null)
                        listColors.SelectedItems.Add(found);
                }
            }
        }

        public bool AllowTransparent
        {
            get { return _allowTransparent; }
            // Refreshes at once, whether or not the control is visible.
            set { _allowTransparent = value; RefreshColors(); }
        }

        public bool AllowAuto
        {
            get { return _allowAuto; }
            set { _allowAuto = value;RefreshColors(); }
        }

        #region Wrapper
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Re-applies row visibility, which picks up a Color set while the control was hidden.
            if (this.Visible)
                RefreshColors();
        } 
        #endregion

        #region Private Hilfsmethoden
        private void listColors_MouseClick(object sender, MouseEventArgs e)
        {
            DoClick();
        }

        void listColors_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter confirms the choice just like a mouse click.
            if (e.KeyCode == Keys.Enter)
                DoClick();
        }

        /// <summary>
        /// Draws a 16x16 swatch with a one-pixel black frame. The fill starts at pixel 1 and
        /// reaches the right and bottom edges, so it covers the frame there.
        /// </summary>
        private Bitmap BuildImage(System.Drawing.Color fillcolor)
        {
            Bitmap bm = new Bitmap(16, 16);
            using (Graphics gr = Graphics.FromImage(bm))
            {
                using (Pen pen = new Pen(System.Drawing.Color.Black, 1))
                using (SolidBrush brush = new SolidBrush(fillcolor))
                {
                    gr.DrawRectangle(pen, 0, 0, bm.Width - 1, bm.Height - 1);
                    // pen.Width is a float, so the float overload of FillRectangle is used: x=1,
                    // y=1, width 15, height 15.
                    gr.FillRectangle(brush, pen.Width, pen.Width, bm.Width - pen.Width, bm.Height - pen.Width);
                }
            }
            return bm;
        }

        private void DoClick()
        {
            // "Keine Farbe" gives Transparent, Auto gives Empty.
            if (listColors.SelectedItems.Count > 0)
            {
                UltraListViewItem itm = listColors.SelectedItems[0];
                if (itm.Data is DBNull)
                    _color = System.Drawing.Color.Transparent;
                else if (itm.Data is System.Drawing.Color)
                    _color = (System.Drawing.Color)itm.Data;
                // Fires even when the chosen row gives the same colour as before.
                if (ColorChanged != null)
                    ColorChanged(Color);
            }
        }
        
        private void RefreshColors()
        {
            // Example: after "Keine Farbe", Color is Transparent, so the "Transparent" row is
            // forced visible, while the "NONE" row is still hidden when AllowTransparent is false.
            foreach (UltraListViewItem itm in listColors.Items)
            {
                // The item that matches the current colour always stays visible, even when
                // AllowAuto or AllowTransparent would hide it.
                if ((Color == System.Drawing.Color.Empty && itm.Key == "AUTO") ||
                    (Color.IsKnownColor && Color.Name == itm.Key))
                    itm.Settings.Visible = Infragistics.Win.DefaultableBoolean.True;
                else if (!AllowAuto && itm.Key == "AUTO")
                    itm.Settings.Visible = Infragistics.Win.DefaultableBoolean.False;
                else if (!AllowTransparent && itm.Key == "NONE")
                    itm.Settings.Visible = Infragistics.Win.DefaultableBoolean.False;
                else
                    itm.Settings.Visible = Infragistics.Win.DefaultableBoolean.True;
            }
        } 
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generierter Code
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.UltraWinListView.UltraListView listColors;
        /// <summary>
        /// ultraPanel1 hosts listColors in its ClientArea, both docked to fill the control.
        /// </summary>
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;

        private void InitializeComponent()
        {
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.listColors = new Infragistics.Win.UltraWinListView.UltraListView();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listColors)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraPanel1
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.listColors);
            this.ultraPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPanel1.Location = new System.Drawing.Point(0, 0);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(200, 250);
            this.ultraPanel1.TabIndex = 0;
            // 
            // listColors
            // 
            this.listColors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listColors.Location = new System.Drawing.Point(0, 0);
            this.listColors.Name = "listColors";
            this.listColors.Size = new System.Drawing.Size(200, 250);
            this.listColors.TabIndex = 0;
            // 
            // ColorPickerBekannteFarben
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraPanel1);
            this.Name = "ColorPickerBekannteFarben";
            this.Size = new System.Drawing.Size(200, 250);
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listColors)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

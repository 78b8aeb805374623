/*
 * Shows a loading indicator: either a small animated spinner image or a vertical progress bar,
 * inside a panel that fills the control, with an optional caption at the bottom edge. The
 * constructor builds the child controls and then applies the style. Callers switch the display
 * through ProgressBarStyle and drive the bar through the ProgressBar properties and
 * ProgressBarPerformStep, which all pass straight through to the bar. Spinner and caption are laid
 * out again on every resize and on every caption change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    public class ProgressLoading : System.Windows.Forms.UserControl
    {
        private ProgressStyle _style;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureLoading;
        private Label lblProgressText;
        private Infragistics.Win.Misc.UltraPanel panelLoading;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressBarLoading;

        public ProgressLoading()
        {
            InitializeComponent();
            // _style has not been assigned yet, so it holds LoadingPicture, the enum's first
            // member; this call only runs the setter so that the spinner shows and the bar is
            // hidden from the start.
            ProgressBarStyle = _style;
        }

        /// <summary>
        /// Centers the 16x16 spinner once a handle exists, because Width and Height are set by
        /// then. Example: 180x48 gives 82,16.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            pictureLoading.Size = new Size(16, 16);
            pictureLoading.Location = new Point(Width / 2 - pictureLoading.Width / 2, Height / 2 - pictureLoading.Height / 2);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            pictureLoading.Size = new Size(16, 16);
            pictureLoading.Location = new Point(Width / 2 - pictureLoading.Width / 2, Height / 2 - pictureLoading.Height / 2);
            // The caption is centered horizontally and sits flush with the bottom edge, using the
            // label's auto-sized width. Example: 180x48 with a 60x13 label gives 60,35.
            lblProgressText.Location = new Point(Width / 2 - lblProgressText.Width / 2, Height - lblProgressText.Height);
        }

        /// <summary>
        /// Enter moves focus to the next control and then disposes this indicator, so it must not
        /// be used after Enter.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                // Needs a Parent; pressing Enter on an indicator that has no parent throws.
                Parent.SelectNextControl(this, true, true, true, true);
                Dispose();
            }
        }

        public ProgressStyle ProgressBarStyle
        {
            get { return _style; }
            set
            {
                _style = value;

                // Exactly one of spinner and bar is visible; any unknown style falls back to the
                // spinner.
                switch (_style)
                {
                    case ProgressStyle.LoadingPicture:
                        pictureLoading.Visible = true;
                        progressBarLoading.Visible = false;
                        break;
                    case ProgressStyle.ProgressBar:
                        pictureLoading.Visible = false;
                        progressBarLoading.Visible = true;
                        break;
                    default:
                        pictureLoading.Visible = true;
                        progressBarLoading.Visible = false;
                        break;
                }
            }
        }

        public string ProgressText
        {
            get { return lblProgressText.Text; }
            // Re-runs the layout because the auto-sized label changes width with its text and must
            // be centered again.
            set { lblProgressText.Text = value; OnResize(EventArgs.Empty); }
        }

        public int ProgressBarMinimum
        {
            get { return progressBarLoading.Minimum; }
            set { progressBarLoading.Minimum = value; }
        }

        public int ProgressBarMaximum
        {
            get { return progressBarLoading.Maximum; }
            set { progressBarLoading.Maximum = value; }
        }

        public int ProgressBarStep
        {
            get { return progressBarLoading.Step; }
            set { progressBarLoading.Step = value; }
        }

        public int ProgressBarValue
        {
            get { return progressBarLoading.Value; }
            // Delegated unchanged to the progress bar, which enforces its own Minimum..Maximum
            // range.
            set { progressBarLoading.Value = value; }
        }

        public void ProgressBarPerformStep()
        {
            progressBarLoading.PerformStep();
        }

        /// <summary>
        /// Only the designer container is disposed here; the child controls belong to Controls and
        /// are disposed by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The caption position set in here is computed before this.Size is assigned, so OnResize
        /// places the label again once the real size is known.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressLoading));
            this.panelLoading = new Infragistics.Win.Misc.UltraPanel();
            this.pictureLoading = new System.Windows.Forms.PictureBox();
            this.lblProgressText = new Label();
            this.progressBarLoading = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.panelLoading.ClientArea.SuspendLayout();
            this.panelLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLoading.ClientArea
            // 
            this.panelLoading.ClientArea.Controls.Add(this.lblProgressText);
            this.panelLoading.ClientArea.Controls.Add(this.pictureLoading);
            this.panelLoading.ClientArea.Controls.Add(this.progressBarLoading);
            // 
            // lblProgressText
            // 
            this.lblProgressText.AutoSize = true;
            this.lblProgressText.TextAlign = ContentAlignment.MiddleCenter;
            this.lblProgressText.Location = new Point(Width / 2 - lblProgressText.Width / 2, Height - lblProgressText.Height);
            this.panelLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLoading.Location = new System.Drawing.Point(0, 0);
            this.panelLoading.Name = "panelLoading";
            this.panelLoading.Size = new System.Drawing.Size(180, 48);
            this.panelLoading.TabIndex = 14;
            // 
            // pictureLoading
            // 
            this.pictureLoading.BackColor = System.Drawing.Color.Transparent;
            this.pictureLoading.Image = Private.ProgressLoading.pLoading;
            this.pictureLoading.Location = new System.Drawing.Point(82, 16);
            this.pictureLoading.Name = "pictureLoading";
            this.pictureLoading.Size = new System.Drawing.Size(16, 16);
            this.pictureLoading.TabIndex = 11;
            this.pictureLoading.TabStop = false;
            // 
            // awmProgressBarLoading
            // 
            this.progressBarLoading.BackColor = System.Drawing.Color.LimeGreen;
            this.progressBarLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBarLoading.FillAppearance.BackColor = Color.LimeGreen;
            this.progressBarLoading.FillAppearance.BackColor2 = System.Drawing.Color.LightBlue;
            this.progressBarLoading.FillAppearance.BackColor2Disabled = System.Drawing.Color.LightBlue;
            this.progressBarLoading.FillAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalCenter;
            this.progressBarLoading.FillAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
            this.progressBarLoading.FillAppearance.ForeColor = System.Drawing.Color.Black;
            this.progressBarLoading.FillSize = -1;
            this.progressBarLoading.Location = new System.Drawing.Point(0, 0);
            this.progressBarLoading.Name = "awmProgressBarLoading";
            this.progressBarLoading.Orientation = Infragistics.Win.UltraWinProgressBar.ProgressBarOrientation.Vertical;
            this.progressBarLoading.ShowPercentInToolTip = true;
            this.progressBarLoading.Size = new System.Drawing.Size(180, 48);
            this.progressBarLoading.TabIndex = 12;
            this.progressBarLoading.Text = "0%";
            this.progressBarLoading.TextAppearance.AlphaLevel = ((short)(255));
            this.progressBarLoading.TextAppearance.BackColor = System.Drawing.Color.Transparent;
            this.progressBarLoading.TextOrientation = Infragistics.Win.UltraWinProgressBar.ProgressBarTextOrientation.Auto;
            this.progressBarLoading.TextVisible = true;
            this.progressBarLoading.ViewStyle = Infragistics.Win.UltraWinProgressBar.ProgressBarViewStyle.Office2007;
            // 
            // ProgressLoading
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelLoading);
            this.Name = "ProgressLoading";
            this.Size = new System.Drawing.Size(180, 48);
            this.panelLoading.ClientArea.ResumeLayout(false);
            this.panelLoading.PerformLayout();
            this.panelLoading.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureLoading)).EndInit();
            this.ResumeLayout(false);

        }

        public enum ProgressStyle
        {
            /// <summary>
            /// Member order matters: LoadingPicture is 0, the default value of an unassigned
            /// _style.
            /// </summary>
            LoadingPicture, ProgressBar
        }
    }
}

/*
 * Shows an empty white form of 534 by 627 client pixels, placed at its Location because
 * StartPosition is Manual, with an inactive C1SuperTooltip owned by the components container;
 * disposing the form disposes that container and so the tooltip.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BraraRio.Shared
{
    public class Form1 : Form
    {
        private System.ComponentModel.IContainer components;
        private C1.Win.C1SuperTooltip.C1SuperTooltip c1SuperTooltip1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Form1()
        {
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.c1SuperTooltip1 = new C1.Win.C1SuperTooltip.C1SuperTooltip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.c1SuperTooltip1)).EndInit();
            this.SuspendLayout();
            // 
            // c1SuperTooltip1
            // 
            this.c1SuperTooltip1.Active = false;
            this.c1SuperTooltip1.ClientRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.c1SuperTooltip1.GradientFillDirection = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.c1SuperTooltip1.ImageList = null;
            this.c1SuperTooltip1.IntegralHeight = false;
            this.c1SuperTooltip1.Location = new System.Drawing.Point(0, 0);
            // 
            // Form1
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(534, 627);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Default";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);

        }
    }
}

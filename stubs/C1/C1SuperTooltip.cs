// Stand-in for ComponentOne's C1SuperTooltip component (C1.Win.C1SuperTooltip), which cannot be had here.
// Only the members the parts set; each property keeps its value.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace C1.Win.C1SuperTooltip
{
    public class C1SuperTooltip : Component, ISupportInitialize
    {
        public C1SuperTooltip() { }
        public C1SuperTooltip(IContainer container) { container?.Add(this); }

        public bool Active { get; set; } = true;
        public Rectangle ClientRectangle { get; set; }
        public LinearGradientMode GradientFillDirection { get; set; }
        public ImageList ImageList { get; set; }
        public bool IntegralHeight { get; set; }
        public Point Location { get; set; }

        /// <summary>True between BeginInit and EndInit (designer initialisation).</summary>
        public bool Initializing { get; private set; }

        public void BeginInit() { Initializing = true; }
        public void EndInit() { Initializing = false; }
    }
}

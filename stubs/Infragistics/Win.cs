// Stand-in for the Infragistics WinForms suite, namespace Infragistics.Win (shared appearance, enums,
// UI elements), which cannot be had here. Only the members the parts call; properties keep their values.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }

    public enum HAlign { Default, Left, Center, Right }

    public enum UIElementBorderStyle { Default, None, Solid, Inset, Raised, Dotted, Dashed, Rounded1, Rounded4 }

    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }

    public enum GradientStyle { Default, None, Vertical, Horizontal, VerticalCenter, HorizontalCenter, Circular, Rectangular }

    public enum BackHatchStyle { Default, None, Horizontal, Vertical, Cross, DiagonalCross }

    public enum UIElementButtonStyle { Default, Flat, Borderless, Button, Button3D, Office2003ToolbarButton }

    /// <summary>Font of an appearance; unset values leave the control's font.</summary>
    public class FontData
    {
        public string Name { get; set; }
        public DefaultableBoolean Bold { get; set; }
        public DefaultableBoolean Italic { get; set; }
        public DefaultableBoolean Strikeout { get; set; }
        public DefaultableBoolean Underline { get; set; }
    }

    public enum TextTrimming { Default, None, EllipsisCharacter }

    /// <summary>Colours, image and border of an element; each property keeps its value.</summary>
    public class Appearance
    {
        public HAlign TextHAlign { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BackColor2Disabled { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public BackHatchStyle BackHatchStyle { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderColor2 { get; set; }
        public Color BorderColor3DBase { get; set; }
        public Color ForeColorDisabled { get; set; }
        public FontData FontData { get; } = new FontData();
        public Alpha BorderAlpha { get; set; }
        public int BorderThickness { get; set; } = 1;
        public short AlphaLevel { get; set; }
        private object _image;
        /// <summary>Raised when Image is set, so a shown element can show the new image.</summary>
        internal event EventHandler ImageChanged;
        public object Image { get { return _image; } set { _image = value; ImageChanged?.Invoke(this, EventArgs.Empty); } }
        /// <summary>How text too wide for the element is cut; Default and EllipsisCharacter end it with "...".</summary>
        public TextTrimming TextTrimming { get; set; }

        /// <summary>Fills the rectangle with BackColor, or with the gradient to BackColor2 when one is set.</summary>
        public void FillBackground(Graphics g, Rectangle r)
        {
            if (BackColor.IsEmpty || r.Width <= 0 || r.Height <= 0)
                return;
            if (BackColor2.IsEmpty || BackGradientStyle == GradientStyle.None || BackGradientStyle == GradientStyle.Default)
            {
                using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, r);
                return;
            }
            var mode = BackGradientStyle == GradientStyle.Horizontal || BackGradientStyle == GradientStyle.HorizontalCenter
                ? System.Drawing.Drawing2D.LinearGradientMode.Horizontal : System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            using (var b = new System.Drawing.Drawing2D.LinearGradientBrush(r, BackColor, BackColor2, mode)) g.FillRectangle(b, r);
        }
    }

    /// <summary>An element of a control's surface; Control is the control it belongs to.</summary>
    public class UIElement
    {
        public UIElement(Control control) { Control = control; }
        public Control Control { get; }
        /// <summary>The element this one lies in; null for a control's main element.</summary>
        public UIElement Parent { get; set; }
    }

    /// <summary>The surface element of a panel.</summary>
    public class PanelUIElement : UIElement
    {
        public PanelUIElement(Control control) : base(control) { }
    }

    public class UIElementEventArgs : EventArgs
    {
        public UIElementEventArgs(UIElement element) { Element = element; }
        public UIElement Element { get; }
    }

    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

    /// <summary>A control of the suite that takes window messages handed on by a host.</summary>
    public interface IUltraControl
    {
        void WndProc(ref Message m);
    }
}

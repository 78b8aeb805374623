// Stand-in for ComponentOne's C1SuperLabel control and its ImageCollection (C1.Win.C1SuperTooltip), which
// cannot be had here. A label that shows simple HTML (b, i, u, br, p, font color/size, a href, img) beside
// its image and raises LinkClicked for a clicked link. Only the members the parts call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace C1.Win.C1SuperTooltip
{
    /// <summary>Images by key; an HTML text shows one with &lt;img src='key'&gt;.</summary>
    public class ImageCollection
    {
        private readonly Dictionary<string, Image> _images = new Dictionary<string, Image>();

        /// <summary>Adds the image under the key; a key that is already there gets the new image.</summary>
        public void Add(string key, Image image)
        {
            _images[key] = image;
        }

        public Image this[string key] => key != null && _images.TryGetValue(key, out var img) ? img : null;
    }

    public class C1SuperLabelLinkClickedEventArgs : EventArgs
    {
        public C1SuperLabelLinkClickedEventArgs(string linkText) { LinkText = linkText; }

        /// <summary>The href of the clicked link.</summary>
        public string LinkText { get; }
    }

    public delegate void C1SuperLabelLinkClickedEventHandler(object sender, C1SuperLabelLinkClickedEventArgs e);

    public class C1SuperLabel : Label
    {
        public enum LabelTypeEnum { Label, Info }

        private Color _backColor2 = Color.Empty;
        private bool _autoSizeEx;
        private LabelTypeEnum _labelType;
        private ImageCollection _images = new ImageCollection();
        private readonly List<KeyValuePair<Rectangle, string>> _links = new List<KeyValuePair<Rectangle, string>>();

        public event C1SuperLabelLinkClickedEventHandler LinkClicked;

        public C1SuperLabel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>Second colour of the background gradient (top BackColor, bottom BackColor2).</summary>
        public Color BackColor2
        {
            get { return _backColor2; }
            set { _backColor2 = value; Invalidate(); }
        }

        /// <summary>The back colour as set by the designer; it is the control's BackColor.</summary>
        public Color BackColorInternal
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        /// <summary>When set, the height follows the laid-out content.</summary>
        public bool AutoSizeEx
        {
            get { return _autoSizeEx; }
            set { _autoSizeEx = value; Invalidate(); }
        }

        /// <summary>Info draws a framed box with the gradient background.</summary>
        public LabelTypeEnum LabelType
        {
            get { return _labelType; }
            set { _labelType = value; Invalidate(); }
        }

        public ImageCollection Images
        {
            get { return _images; }
            set { _images = value ?? new ImageCollection(); Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var r = ClientRectangle;
            if (!_backColor2.IsEmpty && r.Width > 0 && r.Height > 0)
                using (var b = new LinearGradientBrush(r, BackColor, _backColor2, LinearGradientMode.Vertical)) g.FillRectangle(b, r);
            else
                using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, r);
            if (_labelType == LabelTypeEnum.Info)
                ControlPaint.DrawBorder(g, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);

            int left = Padding.Left + 2, top = Padding.Top + 2;
            if (Image != null)
            {
                g.DrawImage(Image, left, top, Image.Width, Image.Height);
                left += Image.Width + 4;
            }
            int bottom = Layout(g, left, top, Math.Max(left + 10, Width - Padding.Right - 2));
            if (Image != null)
                bottom = Math.Max(bottom, top + Image.Height);
            if (_autoSizeEx && Dock != DockStyle.Fill && Height != bottom + Padding.Bottom + 2)
                Height = bottom + Padding.Bottom + 2;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = LinkAt(e.Location) != null ? Cursors.Hand : Cursors.Default;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var link = LinkAt(e.Location);
            if (link != null)
                LinkClicked?.Invoke(this, new C1SuperLabelLinkClickedEventArgs(link));
        }

        private string LinkAt(Point p)
        {
            foreach (var l in _links)
                if (l.Key.Contains(p))
                    return l.Value;
            return null;
        }

        private static readonly Regex Token = new Regex(@"<(/?)([a-zA-Z]+)([^>]*)>|[^<]+", RegexOptions.Compiled);
        private static readonly Regex Attr = new Regex(@"([a-zA-Z]+)\s*=\s*(?:'([^']*)'|""([^""]*)""|([^\s>]+))", RegexOptions.Compiled);

        /// <summary>Draws the text word by word from (left, top), wrapping at right; returns the bottom.</summary>
        private int Layout(Graphics g, int left, int top, int right)
        {
            _links.Clear();
            var fonts = new Stack<Font>();
            var colors = new Stack<Color>();
            fonts.Push(Font);
            colors.Push(Enabled ? ForeColor : SystemColors.GrayText);
            string href = null;
            int x = left, y = top, lineHeight = Font.Height;
            var flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix;
            Action newLine = () => { x = left; y += lineHeight; lineHeight = fonts.Peek().Height; };

            foreach (Match m in Token.Matches(Text ?? ""))
            {
                if (!m.Groups[2].Success)
                {
                    var text = System.Net.WebUtility.HtmlDecode(m.Value.Replace("\r", ""));
                    var parts = Regex.Split(text, @"(\n| )");
                    foreach (var part in parts)
                    {
                        if (part == "\n") { newLine(); continue; }
                        if (part.Length == 0) continue;
                        var font = fonts.Peek();
                        var size = TextRenderer.MeasureText(g, part, font, Size.Empty, flags);
                        if (part != " " && x > left && x + size.Width > right)
                            newLine();
                        if (part == " " && x == left)
                            continue;
                        var color = href != null ? Color.Blue : colors.Peek();
                        TextRenderer.DrawText(g, part, font, new Point(x, y), color, flags);
                        if (href != null)
                            _links.Add(new KeyValuePair<Rectangle, string>(new Rectangle(x, y, size.Width, size.Height), href));
                        x += size.Width;
                        lineHeight = Math.Max(lineHeight, size.Height);
                    }
                    continue;
                }
                bool closing = m.Groups[1].Value == "/";
                string tag = m.Groups[2].Value.ToLowerInvariant();
                var attrs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (Match a in Attr.Matches(m.Groups[3].Value))
                    attrs[a.Groups[1].Value] = a.Groups[2].Success ? a.Groups[2].Value : a.Groups[3].Success ? a.Groups[3].Value : a.Groups[4].Value;

                // Any tag not listed here is skipped in this stub, and only its text is drawn
                // inline. C1SuperLabel, by contrast, also lays out tables and applies CSS style
                // attributes.
                switch (tag)
                {
                    case "br":
                        newLine();
                        break;
                    case "p":
                        if (x > left) newLine();
                        break;
                    case "b":
                    case "i":
                    case "u":
                        if (closing) { if (fonts.Count > 1) fonts.Pop(); }
                        else
                        {
                            var style = tag == "b" ? FontStyle.Bold : tag == "i" ? FontStyle.Italic : FontStyle.Underline;
                            fonts.Push(new Font(fonts.Peek(), fonts.Peek().Style | style));
                        }
                        break;
                    case "font":
                        if (closing)
                        {
                            if (fonts.Count > 1) fonts.Pop();
                            if (colors.Count > 1) colors.Pop();
                        }
                        else
                        {
                            var f = fonts.Peek();
                            if (attrs.TryGetValue("size", out var sz) && float.TryParse(sz, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var points))
                                f = new Font(f.FontFamily, FontPoints(points), f.Style);
                            fonts.Push(f);
                            colors.Push(attrs.TryGetValue("color", out var c) ? ColorTranslator.FromHtml(c) : colors.Peek());
                        }
                        break;
                    case "a":
                        href = closing ? null : (attrs.TryGetValue("href", out var h) ? h : "");
                        break;
                    case "img":
                        var img = attrs.TryGetValue("src", out var src) ? _images[src.StartsWith("res://") ? src.Substring(6) : src] : null;
                        if (img != null)
                        {
                            if (x > left && x + img.Width > right) newLine();
                            g.DrawImage(img, x, y, img.Width, img.Height);
                            x += img.Width + 2;
                            lineHeight = Math.Max(lineHeight, img.Height);
                        }
                        break;
                }
            }
            return y + lineHeight;
        }

        /// <summary>HTML sizes 1 to 7 map to point sizes; larger values are points already.</summary>
        private static float FontPoints(float size)
        {
            float[] html = { 7.5f, 8.25f, 10f, 12f, 14f, 18f, 24f };
            return size >= 1 && size <= 7 ? html[(int)size - 1] : Math.Max(1f, size);
        }
    }
}

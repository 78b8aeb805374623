/*
 * Displays an info or error message as a C1SuperLabel whose markup and image are rebuilt from
 * separate fields. Each content setter stores its value and calls Redraw. Redraw picks the label
 * image from the InfoImage choice and writes the label's base Text as a bold, colored caption line
 * followed by the plain text. The constructor only sets defaults, so base Text and Image stay
 * untouched until the first such setter runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using BraraRio.Res;
using C1.Win.C1SuperTooltip;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Zeigt einen der üblichen Texte für eine Info oder Fehlermeldung an.
    /// Inkl Bilder, die anzeigen, was Sache ist.
    /// </summary>
    internal class InfoBoxIntern : C1SuperLabel
    {

        /// <summary>
        /// Order must match InfoBox.InfoImage, which casts to this enum by numeric value.
        /// </summary>
        public enum InfoImage
        {
            None,
            Custom,
            Warning,
            Info,
            Error,
            Question,
            Hinweis
        }

        #region Felder
        /// <summary>
        /// Plain text without markup; it is null until Text is first set.
        /// </summary>
        string _text;
        /// <summary>
        /// Caption text; the empty string means Redraw adds no caption line.
        /// </summary>
        string _textCaption;
        Color _textCaptionColor;
        InfoImage _infoImage;
        /// <summary>
        /// Image shown only when _infoImage is Custom.
        /// </summary>
        Image _mainImage;
        int _fontSizeCaption; 
        #endregion

        #region Construct/Dispose
        public InfoBoxIntern()
        {
            // These defaults match the DefaultValue attributes declared here and on InfoBox.
            this.BackColor2 = System.Drawing.Color.LemonChiffon;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.BackColorInternal = System.Drawing.Color.LightYellow;
            this.AutoSizeEx = true;
            this._infoImage = InfoImage.None;
            _textCaptionColor=Color.DodgerBlue;
            _fontSizeCaption = 14;
            _textCaption = "";
        } 
        #endregion

        #region Properties:
        #region BorderStyle
        /// <summary>
        /// Rahmen um das Bild.
        /// </summary>
        [DefaultValue(BorderStyle.None)]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set
            {
                base.BorderStyle = value;
            }
        }
        #endregion

        #region BackColor
        /// <summary>
        /// Hintergrundfarbe. Standard: LightYellow.
        /// </summary>
        [DefaultValue(typeof(Color), "LightYellow")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
            }
        }
        #endregion

        #region Image
        /// <summary>
        /// Predefined images:
        /// None, Custom, Warning, Information, Error, Question.
        /// Die letztere ist auf deutsch "Hinweis".
        /// </summary>
        [DefaultValue(InfoImage.None)]
        public new InfoImage Image
        {
            get { return _infoImage; }
            set
            {
                // Each of these setters calls Redraw, so setting several properties rebuilds the
                // label once per property.
                _infoImage = value;
                Redraw();
            }
        }

        /// <summary>
        /// Customized image.
        /// </summary>
        [DefaultValue(null)]
        public Image ImageCustom
        {
            get { return _mainImage; }
            set
            {
                _mainImage = value;
                Redraw();
            }
        }
        #endregion

        #region Text 
        /// <summary>
        /// Für den internen Gebrauch deshalb verdeckt.
        /// Mit Redraw()
        /// </summary>
        [DefaultValue("")]
        public new string Text
        {
            // Hides the base Text. Callers typed as InfoBoxIntern, such as InfoBox, use this plain
            // text, while the label renders base.Text with the markup Redraw builds.
            get { return _text; }
            set
            {
                _text = value;
                Redraw();
            }
        }

        [DefaultValue("")]
        public string TextCaption
        {
            get { return _textCaption; }
            set
            {
                _textCaption = value;
                Redraw();
            }
        }

        [DefaultValue(14)]
        public int FontSizeCaption
        {
            get { return _fontSizeCaption; }
            set 
            {
                _fontSizeCaption = value;
                Redraw();
            }
        }

        /// <summary>
        /// Textfarbe der Überschrift.
        /// </summary>
        [DefaultValue(typeof(Color), "DodgerBlue")]
        public Color TextCaptionColor
        {
            get { return _textCaptionColor; }
            set
            {
                _textCaptionColor=value;
                Redraw();
            }
        }
        #endregion

        #region Images (verdeckt)
        /// <summary>
        /// Verdecktes Property nur für interne Zwecke:
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(null)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new ImageCollection Images
        {
            get { return base.Images; }
            // Replacing the collection redraws; adding items through the getter does not.
            set { base.Images = value; Redraw();}
        }
        #endregion
        #endregion

        #region Spezielle private Methoden

        /// <summary>
        /// Bild und Text mit Überschrift neu aufbauen.
        /// </summary>
        private void Redraw()
        {
            // None clears the image. Any other choice picks a resource icon, or _mainImage for
            // Custom, which may be null.
            if (this._infoImage == InfoImage.None)
            {
                base.Image = null;
            }
            else
            {
                 switch (this._infoImage)
                {
                    case InfoImage.Custom:
                        base.Image = _mainImage;
                        break;
                    case InfoImage.Warning:
                        // ToBitmap creates a new bitmap on every Redraw for the icon-based
                        // choices.
                        base.Image = Icons.Warnung.ToBitmap();
                        break;
                    case InfoImage.Info:
                        base.Image = Icons.information;
                        break;
                    case InfoImage.Error:
                        base.Image = Icons.Error.ToBitmap();
                        break;
                    case InfoImage.Question:
                        base.Image = Icons.Hilfe.ToBitmap();
                        break;
                    case InfoImage.Hinweis:
                        base.Image = Icons.Info.ToBitmap();
                        break;
                }
            }
            // A non-empty caption adds one markup line. Example: caption "Note", size 14 and text
            // "Saved" give a bold size-14 "Note" in the HTML color from ColorTranslator.ToHtml,
            // then a line break, then "Saved". Caption and text are inserted as they are, so the
            // label interprets any markup in them.
            if (TextCaption != "")
            {
                base.Text = "<font color='" + ColorTranslator.ToHtml(TextCaptionColor) + "' size='" + FontSizeCaption.ToString() + "'><b>" + TextCaption + "</b></font>" + Environment.NewLine + _text;
            }
            else
                base.Text = _text;
        }
        #endregion
    }

}

using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using C1.Win.C1SuperTooltip;

using BraraRio.CtrlLib;

namespace BraraRio.CtrlLib
{
	public partial class ToolTipHHBuilder
	{
		public enum DefaultFooterText
		{
			/// <summary>
			/// default text is "Click for more help"
			/// </summary>
			HinweisAufHilfe,
		}

		public enum DefaultToolTipIcon
		{
			Error, Warning, Information, Question
		}

		#region Members

		private string _toolTipText = string.Empty;

		private ImageCollection _images;

		#endregion

		#region Construction

		public ToolTipHHBuilder(Component component)
		{
			_images = new ImageCollection();
		}

		#endregion

		#region Properties

		public ImageCollection ImageList
		{ get { return _images; } }

		#endregion

		#region Basic public functions

		public string Build(string HTMLContent)
		{
			return Build(null, (Image)null, false, HTMLContent, false, (Image)null, (string)null);
		}

		public string Build(string Caption, string HTMLContent)
		{
			return Build(Caption, (Image)null, false, HTMLContent, false, (Image)null, (string)null);
		}

		public string Build(string Caption, ToolTipHHBuilder.DefaultToolTipIcon CaptionIcon, string HTMLContent)
		{
			return Build(Caption, GetDefaultIcon(CaptionIcon), false, HTMLContent, false, (Image)null, (string)null);
		}

		public string Build(string Caption, Image CaptionIcon, string HTMLContent)
		{
			return Build(Caption, CaptionIcon, false, HTMLContent, false, (Image)null, (string)null);
		}

		public string Build(string Caption, string HTMLContent, DefaultFooterText FooterText)
		{
			return Build(Caption, (Image)null, false, HTMLContent, true, GetDefaultIcon(DefaultToolTipIcon.Information), GetDefaultFooterText(FooterText));
		}

		public string Build(string Caption, string HTMLContent, string FooterText)
		{
			return Build(Caption, (Image)null, false, HTMLContent, true, (Image)null, FooterText);
		}
		public string Build(string Caption,
			ToolTipHHBuilder.DefaultToolTipIcon CaptionIcon,
			bool CaptionSeparator,
			string HTMLContent,
			bool ContentSeparator,
			ToolTipHHBuilder.DefaultToolTipIcon FooterIcon,
			DefaultFooterText FooterText)
		{
			return Build(Caption, GetDefaultIcon(CaptionIcon), CaptionSeparator, HTMLContent, ContentSeparator, GetDefaultIcon(FooterIcon), GetDefaultFooterText(FooterText));
		}
		public string Build(string Caption,
			Image CaptionIcon,
			bool CaptionSeparator,
			string HTMLContent,
			bool ContentSeparator,
			Image FooterIcon,
			DefaultFooterText FooterText)
		{
			return Build(Caption, CaptionIcon, CaptionSeparator, HTMLContent, ContentSeparator, FooterIcon, GetDefaultFooterText(FooterText));
		}

		public string Build(string Caption,
			ToolTipHHBuilder.DefaultToolTipIcon CaptionIcon,
			bool CaptionSeparator,
			string HTMLContent,
			bool ContentSeparator,
			ToolTipHHBuilder.DefaultToolTipIcon FooterIcon,
			string FooterText)
		{
			return Build(Caption, GetDefaultIcon(CaptionIcon), CaptionSeparator, HTMLContent, ContentSeparator, GetDefaultIcon(FooterIcon), FooterText);
		}

		public string Build(string Caption,
			Image CaptionIcon,
			bool CaptionSeparator,
			string HTMLContent,
			bool ContentSeparator,
			Image FooterIcon,
			string FooterText)
		{
			// Überschrift (fett, mit Bild), Inhalt, Fußzeile (mit Bild); ein Trenner ist eine Leerzeile.
			StringBuilder sb = new StringBuilder();
			if (!string.IsNullOrEmpty(Caption) || CaptionIcon != null)
			{
				sb.Append(ImageTag(CaptionIcon)).Append("<b>").Append(Caption).Append("</b><br>");
				if (CaptionSeparator)
					sb.Append("<br>");
			}
			if (!string.IsNullOrEmpty(HTMLContent))
				sb.Append(ParseText(HTMLContent));
			if (!string.IsNullOrEmpty(FooterText) || FooterIcon != null)
			{
				sb.Append("<br>");
				if (ContentSeparator)
					sb.Append("<br>");
				sb.Append(ImageTag(FooterIcon)).Append(FooterText);
			}
			_toolTipText = sb.ToString();
			return _toolTipText;
		}

		/// <summary>
		/// Legt das Bild in ImageList ab (Schlüssel: sein Pfad im Tag, sonst ein eigener) und liefert den img-Tag.
		/// </summary>
		private string ImageTag(Image image)
		{
			if (image == null)
				return string.Empty;
			string key = GetStringFromImage(image) ?? "img" + image.GetHashCode();
			_images.Add(key, image);
			return "<img src='" + key + "'> ";
		}

		#endregion

		#region Special Public Builder for Calender

		public string ToolTipBuildBox(Color color, string content)
		{
			return string.Empty;
		}

		#endregion

		#region Helper

		/// <summary>
		/// Text without any "&lt;" is returned unchanged; text must not be null or Contains throws.
		/// </summary>
		private static string ParseText(string text)
		{
			//declare section
			StringBuilder sb = null;
			//declare as null, clever! no copy of the txt
			string txt = null;

			//Fixen des Fehlers bei Nur Text im Tooltip ohne HTML Tags 26.08.2008
			if (text.Contains("<"))
			{
				// Only HTML content is copied into a builder, so plain text skips the
				// trailing-break check.
				sb = new StringBuilder(text);
			}

			//check if we have a <br> at the end - when br is at the end - the last line was not shown
			//if yes - we insert a space char - and the <br> has an visual effect!
			//0 = 0
			//_sb.Length - 4 = <br>
			//_sb.Length - 5 = Space
			if (sb != null && text.Length > 4)
			{
				// Compared in lower case so "<BR>" and "<Br>" are also handled.
				txt = sb.ToString(sb.Length - 4, 4).ToLower();
				if (txt != null)
				{
					if (txt.Equals("<br>"))
					{
						//insert an empty string at the end
						sb.Insert(sb.Length - 4, ' ');
					}
				}
			}

			return sb != null ? sb.ToString() : text;
		}

		/// <summary>
		/// Text der vorgegebenen Fußzeile; unbekannte Werte ergeben keine.
		/// </summary>
		private string GetDefaultFooterText(DefaultFooterText val)
		{
			string ret = string.Empty;

			switch (val)
			{
				case DefaultFooterText.HinweisAufHilfe:
					ret = "F1 drücken für weitere Hilfe";
					break;

				default:
					ret = string.Empty;
					break;
			}

			return ret;
		}

		/// <summary>
		/// Bild des Systemsymbols zum Wert.
		/// </summary>
		private Image GetDefaultIcon(DefaultToolTipIcon val)
		{
			Image img = null;

			switch (val)
			{
				case DefaultToolTipIcon.Information:
					img = new Bitmap(SystemIcons.Information.ToBitmap(), 16, 16);
					break;

				case DefaultToolTipIcon.Question:
					img = new Bitmap(SystemIcons.Question.ToBitmap(), 16, 16);
					break;

				case DefaultToolTipIcon.Warning:
					img = new Bitmap(SystemIcons.Warning.ToBitmap(), 16, 16);
					break;

				case DefaultToolTipIcon.Error:
					img = new Bitmap(SystemIcons.Error.ToBitmap(), 16, 16);
					break;

				default:
					break;
			}

			return img;
		}

		#endregion

		#region overrides

		/// <summary>
		/// Returns the last built text, empty until something is built.
		/// </summary>
		public override string ToString()
		{
			return _toolTipText;
		}

		#endregion

		#region static methods

		/// <summary>
		/// returns the path of an existing image or null
		/// </summary>
		/// <param name="image"></param>
		/// <returns></returns>
		public static string GetStringFromImage(Image image)
		{
			// Null image, null tag and non-string tags all give null, so callers see one result
			// for no path.
			if (image == null) return null;
			if (image.Tag == null) return null;
			if (image.Tag is string)
			{
				return image.Tag as string;
			}
			else
			{
				return null;
			}
		}
		#endregion
	}
}

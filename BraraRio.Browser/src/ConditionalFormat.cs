/*
 * Describes one conditional format: an operator and comparison value, plus the colours, font
 * styles and image to apply when the condition holds. It converts to and from an XML element named
 * CondFrmt. Colours are stored as ARGB integers and the operator as its integer value. The Image
 * is copied by Copy but is not written to or read from the XML.
 */
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using BraraRio;
using System.Drawing.Imaging;
using System.Xml.Linq;

namespace BraraRio.Browser
{
  public class ConditionalFormat
  {
    public const string XMLTagValue = "CondFrmt";

    public Color ForeColor;
    public Color BackColor;
    public bool Bold;
    public bool Italic;
    public bool Strikeout;
    public Image Image;
    public ConditionOperator Operator;
    public string Value;

    /// <summary>
    /// The copy shares the same Image object, because only its reference is assigned.
    /// </summary>
    public ConditionalFormat Copy()
    {

        
      ConditionalFormat ret = new ConditionalFormat();

      ret.BackColor = this.BackColor;
      ret.Bold = this.Bold;
      ret.Operator = this.Operator;
      ret.Value = this.Value;
      ret.ForeColor = this.ForeColor;
      ret.Italic = this.Italic;
      ret.Strikeout = this.Strikeout;
      ret.Image = this.Image;

      return ret;
            
    }

    internal void XMLLoad(string xml)
    {

        // Malformed text makes Parse throw; nothing is caught here.
        XDocument xDocument = XDocument.Parse(xml);

        var element = xDocument.Element(ConditionalFormat.XMLTagValue);
        // A root element with another name returns early and leaves every field as it was.
        if (element == null)
        {
            return;
        }
        
        // A missing attribute falls back to opaque black, whose ARGB value is not 0, so it stays
        // black instead of becoming empty below.
        this.ForeColor = Color.FromArgb(XMLHelper.GetAttributeValue(element, "ForeColor", Color.Black.ToArgb()));
        this.BackColor = Color.FromArgb(XMLHelper.GetAttributeValue(element, "BackgroundColor", Color.Black.ToArgb()));
        // A colour that was not set (Color.Empty) is stored as 0; it comes back unset, not as transparent black.
        if (this.ForeColor.ToArgb() == 0)
            this.ForeColor = Color.Empty;
        if (this.BackColor.ToArgb() == 0)
            this.BackColor = Color.Empty;
        // The current field values are passed as the fallbacks for missing attributes.
        this.Bold = XMLHelper.GetAttributeValue(element, "Bold", this.Bold);
        this.Italic = XMLHelper.GetAttributeValue(element, "Italic", this.Italic);
        this.Strikeout = XMLHelper.GetAttributeValue(element, "Strikeout", this.Strikeout);

        this.Operator = (ConditionOperator)XMLHelper.GetAttributeValue(element, "Operator", (int)this.Operator);
        this.Value = XMLHelper.GetAttributeValue(element, "Value", this.Value);
    }
            
    internal string XMLSave()
    {

        XDocument xDocument = new XDocument();
        XElement element = new XElement(ConditionalFormat.XMLTagValue);
        
        element.SetAttributeValue("ForeColor", this.ForeColor.ToArgb());
        element.SetAttributeValue("BackgroundColor", this.BackColor.ToArgb());
        element.SetAttributeValue("Bold", this.Bold);
        element.SetAttributeValue("Italic", this.Italic);
        element.SetAttributeValue("Strikeout", this.Strikeout);

	    // For an int-based enum, GetHashCode returns the underlying number, which matches the
	    // (int) cast XMLLoad uses to read it back.
	    element.SetAttributeValue("Operator", this.Operator.GetHashCode());
        element.SetAttributeValue("Value", this.Value);

        xDocument.Add(element);

        // ConditionalFormats.XMLSave parses this text again to take out the element.
        return xDocument.ToString();
            
    }
  }
}

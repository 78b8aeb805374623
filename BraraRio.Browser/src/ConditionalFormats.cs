/*
 * Holds an ordered list of conditional formats for a column, can add four preset formats, copies
 * and serializes the list, and applies it to an UltraGrid column. UpdateControl turns each entry
 * into an Infragistics operator condition with a matching appearance, then replaces the column's
 * ValueBasedAppearance with the result. Changes to the list therefore reach the grid only when
 * UpdateControl is called again. XMLSave puts each entry's CondFrmt element under a
 * ConditionalFormats root, and XMLLoad rebuilds the list from the children of that root.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;


using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Resources;

using BraraRio.Browser;


using System.Xml.Linq;

namespace BraraRio.Browser
{
  public class ConditionalFormats
  {
    private List<ConditionalFormat> _conditionalFormats = new List<ConditionalFormat>();
    
    public void Add(ConditionalFormat frmt)
    {
      this._conditionalFormats.Add(frmt);
    }

    /// <summary>
    /// Each preset compares against "0" using GreaterThan or LessThan and colours either the text
    /// or the background green or red. The other colour is left as Color.Empty.
    /// </summary>
    public void Add(ConditionalFormatsDefaults fromDefault)
    {

        
      switch (fromDefault)
      {
        case ConditionalFormatsDefaults.PositiveWertInGrün:
          ConditionalFormat conditionalFormat1 = new ConditionalFormat();
          conditionalFormat1.BackColor = Color.Empty;
          conditionalFormat1.Bold = false;
          conditionalFormat1.ForeColor = Color.Green;
          conditionalFormat1.Italic = false;
          conditionalFormat1.Operator = ConditionOperator.GreaterThan;
          conditionalFormat1.Value = "0";
          conditionalFormat1.Strikeout = false;
          this._conditionalFormats.Add(conditionalFormat1);
          break;
        case ConditionalFormatsDefaults.NegativeWerteInRot:
          ConditionalFormat conditionalFormat2 = new ConditionalFormat();
          conditionalFormat2.BackColor = Color.Empty;
          conditionalFormat2.Bold = false;
          conditionalFormat2.ForeColor = Color.Red;
          conditionalFormat2.Italic = false;
          conditionalFormat2.Operator = ConditionOperator.LessThan;
          conditionalFormat2.Value = "0";
          conditionalFormat2.Strikeout = false;
          this._conditionalFormats.Add(conditionalFormat2);
          break;
        case ConditionalFormatsDefaults.Positive_Hintergrund_Grün:
          ConditionalFormat conditionalFormat3 = new ConditionalFormat();
          conditionalFormat3.BackColor = Color.Green;
          conditionalFormat3.Bold = false;
          conditionalFormat3.ForeColor = Color.Empty;
          conditionalFormat3.Italic = false;
          conditionalFormat3.Operator = ConditionOperator.GreaterThan;
          conditionalFormat3.Value = "0";
          conditionalFormat3.Strikeout = false;
          this._conditionalFormats.Add(conditionalFormat3);
          break;
        case ConditionalFormatsDefaults.Negative_Hintergrund_Rot:
          ConditionalFormat conditionalFormat4 = new ConditionalFormat();
          conditionalFormat4.BackColor = Color.Red;
          conditionalFormat4.Bold = false;
          conditionalFormat4.ForeColor = Color.Empty;
          conditionalFormat4.Italic = false;
          conditionalFormat4.Operator = ConditionOperator.LessThan;
          conditionalFormat4.Value = "0";
          conditionalFormat4.Strikeout = false;
          this._conditionalFormats.Add(conditionalFormat4);
          break;
        // The switch matches exact values, so Undefinded and combined flags such as 1 | 2 = 3 end
        // up here, show a message and add nothing.
        default:
          MessageBoxHH.Show(Messages.ConditionalFormats_Unbekannter);
          break;
      }
    }

    public int Count
    {
      get
      {
        return this._conditionalFormats.Count;
      }
    }

    /// <summary>
    /// An out-of-range index, for example -1 or Count, returns null instead of throwing.
    /// </summary>
    public ConditionalFormat this[int index]
    {
      get
      {
        if (0 <= index && index < this.Count)
          return this._conditionalFormats[index];
        return null;
      }
    }

    /// <summary>
    /// Each entry is copied with ConditionalFormat.Copy, so the new list can be changed without
    /// affecting this one; only the images are shared.
    /// </summary>
    internal ConditionalFormats Copy()
    {
        
      ConditionalFormats conditionalFormats = new ConditionalFormats();
      foreach (ConditionalFormat conditionalFormat in this._conditionalFormats)
        conditionalFormats._conditionalFormats.Add(conditionalFormat.Copy());
      return conditionalFormats;
    }

    /// <summary>
    /// List.Remove removes only the first matching entry and does nothing if the entry is absent.
    /// ConditionalFormat does not override Equals, so matching is by reference.
    /// </summary>
    internal void Remove(ConditionalFormat frmt)
    {
      this._conditionalFormats.Remove(frmt);
    }

    internal void RemoveAll()
    {
      this._conditionalFormats.Clear();
    }

    internal void UpdateControl(UltraGrid gridData, Column col)
    {
        
      // Only the first band is checked. If there are no bands, or that band has no column with
      // this key, the grid's appearance is left as it was.
      if (gridData.DisplayLayout.Bands.Count == 0 || !gridData.DisplayLayout.Bands[0].Columns.Exists(col.Key))
        return;
      UltraGridColumn gridColumn = gridData.DisplayLayout.Bands[0].Columns[col.Key];
      ConditionValueAppearance valueAppearance = new ConditionValueAppearance();
      foreach (ConditionalFormat conditionalFormat in this._conditionalFormats)
      {
        object compareValue;
        DateTime date;
        // For date columns, a value that parses with the invariant culture is compared as a
        // DateTime. Any other value, or any value in a non-date column, is compared as the raw
        // string.
        if (col.DataType == DataTypes.Date && DateTime.TryParse(conditionalFormat.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
        {
          compareValue = date;
        }
        else
        {
          compareValue = conditionalFormat.Value;
        }
        OperatorCondition condition = new OperatorCondition(conditionalFormat.Operator, compareValue);
        Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
        appearance.ForeColor = conditionalFormat.ForeColor;
        appearance.BackColor = conditionalFormat.BackColor;
        // The styles are set to False explicitly rather than Default, so an unticked style is
        // switched off for matching cells instead of being left to other appearance settings.
        appearance.FontData.Bold = conditionalFormat.Bold ? DefaultableBoolean.True : DefaultableBoolean.False;
        appearance.FontData.Italic = conditionalFormat.Italic ? DefaultableBoolean.True : DefaultableBoolean.False;
        appearance.FontData.Strikeout = conditionalFormat.Strikeout ? DefaultableBoolean.True : DefaultableBoolean.False;
        // Without an image, the appearance's image stays unset.
        if (conditionalFormat.Image != null)
          appearance.Image = conditionalFormat.Image;
        valueAppearance.Add(condition, appearance);
      }
      // A new ConditionValueAppearance is built on every call, so entries removed from the list
      // also disappear from the grid.
      gridColumn.ValueBasedAppearance = valueAppearance;
    }

    internal void XMLLoad(string xml)
    {

        XDocument xDocument = XDocument.Parse(xml);

        // The root must be named ConditionalFormats; with any other root, the method returns and
        // the current list is kept.
        var element = xDocument.Element(nameof(ConditionalFormats));
        if (element == null)
        {
            return;
        }
        
        // The list is cleared only after the root has been found, so a loaded list replaces the
        // existing entries rather than adding to them.
        this._conditionalFormats.Clear();
        // Each child is parsed again from its XML text. A child not named CondFrmt still adds an
        // entry, but with default values, because ConditionalFormat.XMLLoad returns early for it.
        foreach (var node in element.Elements())
        {
            ConditionalFormat conditionalFormat = new ConditionalFormat();
            conditionalFormat.XMLLoad(node.ToString());
            this._conditionalFormats.Add(conditionalFormat);
        }
    }
            
    internal string XMLSave()
    {

        XElement element = new XElement(nameof(ConditionalFormats));


        foreach (ConditionalFormat conditionalFormat in this._conditionalFormats)
            element.Add(XDocument.Parse(conditionalFormat.XMLSave()).FirstNode);
            
            
        return element.ToString();
    }

    /// <summary>
    /// The values are powers of two, but Add handles only single values, never combinations.
    /// </summary>
    public enum ConditionalFormatsDefaults
    {
      Undefinded = 0,
      PositiveWertInGrün = 1,
      NegativeWerteInRot = 2,
      Positive_Hintergrund_Grün = 4,
      Negative_Hintergrund_Rot = 8,
    }
  }
}

/*
 * Holds a window's pinned and floating state, its size and its location, and converts them to and
 * from a small XML string. XMLSave writes pinned, floated, formsize and location elements under a
 * version-1 root. XMLLoad reads the same element names back, parsing the "w,h" and "x,y" pairs
 * with StringSplit and PointSplit. The setters are internal, so only this assembly can change the
 * values apart from XMLLoad.
 */
using System;
using System.Xml;
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;

namespace BraraRio.Browser
{
  public class ExtendInfo
  {
		#region Variables

    bool _isPinned = false;
    bool _isFloated = false;
    /// <summary>
    /// Size and location start at zero and keep their current values when XMLLoad finds no matching
    /// element.
    /// </summary>
    Size _size = new Size(0,0);
    Point _location = new Point(0,0);

    #endregion
    #region Ctors

		public ExtendInfo()
    {
    }

		#endregion

		#region Properties

    public bool Pinned
    {
      get { return _isPinned; }
      internal set { _isPinned = value; }
    }
    public bool Floated
    {
      get { return _isFloated; }
      internal set { _isFloated = value; }
    }
    public Point Location
    {
      get { return _location; }
      internal set { _location = value; }
    }
    public Size Size
    {
      get { return _size; }
      internal set { _size = value; }
    }
		#endregion

    #region serialization

    public string XMLSave()
    {
      string s1_Len;
      string s2_Len;
      string s3_Len;
      string s4_Len;

      // With default values the result is <extendInfo
      // version="1"><pinned>false</pinned><floated>false</floated><formsize>0,0</formsize><location>0,0</location></extendInfo>.
      string req = "<extendInfo version=\"1\">";

      req += "<pinned>";  req += _isPinned ? "true" : "false"; req+="</pinned>";
      req += "<floated>"; req += _isFloated ? "true" : "false"; req+="</floated>";

      s1_Len = _size.Width.ToString();
      s2_Len = _size.Height.ToString();
      s3_Len = _location.X.ToString();
      s4_Len = _location.Y.ToString();

      req += String.Format( "<formsize>{0},{1}</formsize>", s1_Len, s2_Len);
      req += String.Format( "<location>{0},{1}</location>", s3_Len, s4_Len);

      req += "</extendInfo>";

      return req;
    }
    public void XMLLoad(string xml)
    {
      XmlTextReader xtr = new XmlTextReader(xml, XmlNodeType.Document, null);
      // A document that contains a DTD makes Read throw an XmlException instead of being
      // processed.
      xtr.DtdProcessing = DtdProcessing.Prohibit;

      while( xtr.Read() )
      {
        if ( xtr.NodeType == XmlNodeType.Element)
        {
          // Only element names count: the version attribute and unknown elements are ignored, and
          // each flag is true only for the exact text "true".
          if ( xtr.Name == "pinned" )         _isPinned  = ( xtr.ReadString() == "true");
          if ( xtr.Name == "floated" )        _isFloated = ( xtr.ReadString() == "true");
          if ( xtr.Name == "formsize" )       _size      = this.StringSplit(xtr.ReadString());
          if ( xtr.Name == "location" )       _location  = this.PointSplit(xtr.ReadString());
        }
      }
  	}

    private Size StringSplit(string str)
    {
      Size  size = new Size(0,0);
      int pos;


      // Accepts exactly one comma after at least one character; for example, "800,600" gives width
      // 800 and height 600. "800", ",600" and "1,2,3" throw a FormatException, and so does
      // non-numeric text through Int32.Parse.
      if (str.Length >= 3)
      {
        pos = str.IndexOf(",");
        if (pos > 0)
        {
          int nextPos = str.IndexOf(",", pos + 1);
          if (nextPos < 0)
          {
            size.Width = Int32.Parse(str.Substring(0, pos));
            size.Height = Int32.Parse(str.Substring(pos + 1)); ;
          }
          else
          {
            throw new System.FormatException("the sting " + str + " must have the count of 2 parameters not more");
          }
        }
        else
        {
          throw new System.FormatException("the sting " + str + " must cntain one ',' as separator");
        }
      }
      else
      {
        throw new System.FormatException("the sting " + str + " must cntain at least on ',' and two parameters ');'");
      }
      return size;
    }
    /// <summary>
    /// Runs the same checks as StringSplit but fills a Point; for example, "10,-20" gives X 10 and
    /// Y -20.
    /// </summary>
    private Point PointSplit(string str)
    {
      int pos;
      Point point = new Point(0,0);

      if (str.Length >= 3) 
      {
        pos = str.IndexOf(",");
        if (pos > 0)
        {
          int nextPos = str.IndexOf(",", pos +1);
          if (nextPos < 0)
          {
            point.X = Int32.Parse(str.Substring(0, pos));
            point.Y = Int32.Parse(str.Substring(pos + 1));
          }
          else
          {
            throw new System.FormatException("the sting " + str + " must have the count of 2 parameters not more");
          }
        }
        else
        {
          throw new System.FormatException("the sting " + str + " must cntain one ',' as separator");
        }
      }
      else
      {
        throw new System.FormatException("the sting " + str + " must cntain at least on ',' and two parameters ');'");
      }

      return point;
    }
    #endregion
  }
}

using System;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using BraraRio.Shared;

namespace BraraRio.ApplicationBasics.Layout
{
  /// <summary>
  ///   Custom Attribute, which is used to associate XML Tags with properties of a class using the WindowLayout class.
  /// </summary>
  public class XMLTagAttribute : Attribute
  {
    /// <summary>
    /// This tag is the element name used in the layout XML and the key under which user layout
    /// values are stored.
    /// </summary>
    public string XMLTag;
    public XMLTagAttribute(string xmlTag)
    {
      this.XMLTag = xmlTag;
    }
  }

  /// <summary>
  ///   Base class for loading and saving a Form layout.
  ///   Use properties of derived class 
  ///   along with XMLTag attributes to identify which XML tags 
  ///   are associated with window layout properties.
  /// </summary>
  /// <example>
  /// 
  /// <para>
  /// This example illustrates how one may implement a class that derives 
  /// from ViewBase to store Form layout information for a contact manager 
  /// application.
  /// </para>
  /// 
  /// <code>
  /// public class MyLayout : ViewBase
  /// {
  /// /// default values for some of the layout properties.
  /// 	private int defaultLeft = 0, // in the window layout
  /// 		defaultTop = 0, // in the window layout
  /// 		defaultWidth = 300, // in the window layout
  /// 		defaultHeight = 600; // in the window layout
  /// private string defaultState = "Normal"; //in the window layout
  /// 
  /// /// Use the XMLTag attribute to associate a property with the 
  /// /// corresponding entry in the FormXMLLayout to be saved/loaded.
  /// /// Think of it as a mapping of the property/xml tag.
  /// [XMLTag("Left"), DefaultValue(0)]
  /// /// [XML Tag as it should appear in the FormXMLLayout file].
  /// public int Left
  /// {
  /// /// Set the method of storing & retrieving values
  /// /// here (property may also be read only).
  /// 		get { return left; }
  /// 		set { left = value; }
  /// 	}
  /// 
  /// [XMLTag("Top"), DefaultValue(0)]
  /// /// For example, this property points to the 
  /// /// "Top" entry in the XML file.
  /// /// If this entry does not exist, a default value will be created.
  /// 	public int Top
  /// 	{
  /// 		get { return top; }
  /// 		set { top = value; }  
  /// 	}
  /// 
  /// [XMLTag("Width"), DefaultValue(300)]
  /// 	public int Width
  /// 	{
  /// 		get { return width; }
  /// 		set { width = value; }
  /// 	}
  /// 
  /// /// Here is an example of a string property.
  /// /// Note the similar naming is used for property/xml tag, 
  /// /// but it isn't required.
  /// [XMLTag("Height"), DefaultValue(600)]
  /// 	public int Height
  /// 	{
  /// 		get { return height; }
  /// 		set { height = value; }
  /// 	}
  /// 
  /// [XMLTag("State"), DefaultValue("Normal")]
  /// 	public string State
  /// 	{
  /// 		get { return state; }
  /// 		set { state = value; }
  /// 	}
  /// }
  /// </code>
  /// </example>
  public class ViewBase
  {

    #region Internal Variables
    /// <summary>
    /// Zero, an empty key and a null dbo mean SetHandles has not been called; Save and Read refuse
    /// to work in that state.
    /// </summary>
    int _dbUserId = 0;
    string _dbFormKey = "";
    BraraRio.DataCrownCap.Main _dbo = null;
    #endregion

    #region Internal Variables
    bool _loaded = false;
    #endregion

    /// <summary>
    /// Raised after the layout has been read, so the form can apply it.
    /// </summary>
    public event SubscribeInvoker ViewChange;

    #region Counting Variables

    /// <summary>
    /// Static, so turning counting on or off affects every ViewBase instance at once.
    /// </summary>
    static bool _countFormCalls = false;
    int _cntFormLoad = 0;
    int _cntPlacementLayou = 0;
    int _cntInstanceFunctions = 0;
    int _cntFormToScreenSize = 0;
    string _nameOfFormOpen = "";
    int _cntFirstTimePlacementLayoutTime = 0;

    #endregion

    #region Code


    /// <summary>
    ///   Default constructur for the ViewBase class
    /// </summary>
    public ViewBase()
    {

    }

    /// <summary>
    /// Sets Connection for implicit writing of Variables from DB and DB Updates
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="formKey"></param>
    /// <param name="dbo"></param>
    public void SetHandles(int userId, string formKey, BraraRio.DataCrownCap.Main dbo)
    {
      // Must be called before any layout property is read or written, because those properties go
      // straight to the database.
      this._dbUserId = userId;
      this._dbFormKey = formKey;
      this._dbo = dbo;
    }

    public static bool CountFormCalls
    {
      set
      {
        _countFormCalls = value;
      }
      get
      {
        return _countFormCalls;
      }
    }

    /// <summary>
    ///   Saves the layout of the form.
    /// </summary>
    public void SaveProperties()
    {
      // The three guards report the problem to the debugger and return without throwing, so a
      // missing handle makes saving silently do nothing.
      if (this._dbFormKey == "")
      {
        BraraRioDebugger.EmptyStringError("ViewBase", "SaveProperties", "Unknown", "formKey");
        return;
      }
      if (this._dbUserId == 0)
      {
        BraraRioDebugger.NoPassportIDError("ViewBase", "SaveProperties");
        return;
      }
      if (this._dbo == null)
      {
        BraraRioDebugger.NoDBOError("ViewBase", "SaveProperties");
        return;
      }
      // An empty entry in the returned names is skipped by the loop below.
      string[] attributes = this._dbo.TblView.GetPropertiessOfAClass(this, "XMLTagAttribute");

      // The stored view is loaded only to look up nodes; this method never writes the XML back.
      XmlDocument layout = InternalRead();

      // go through all the properties of this class
      // get their XMl Tags, use that to set the node
      // value to the value of the object

      for (int i = 0; i < attributes.Length; i++)
      {
        if (attributes[i] == "")
        {
          continue;
        }
        // for each property, get the associated XML Tag
        string xmlTag = GetXmlTagFromInfo(this.GetType().GetProperty(attributes[i]));

        // get the corresponding xml node
        XmlNode node = layout.SelectSingleNode("//" + xmlTag);

        // make sure the xml node exists
        // since we go through all public properties, 
        // not all properties 
        // may be relavant to the layout.

        // get the value from the current object and convert to string
        object valueObj = GetValue(this.GetType().GetProperty(attributes[i]));

        // These are property names, not XML tags: FontSize is clamped here even though its tag is
        // FntSize.
        switch (attributes[i])
        {
          case "Height":
            {
              // Heights under 300 are saved as 300, so a value of 120 is stored as 300.
              if (Convert.ToInt32(valueObj) < 300)
              {
                valueObj = 300;
              }
            }
            break;
          case "Width":
            {
              // Widths under 500 are saved as 500.
              if (Convert.ToInt32(valueObj) < 500)
              {
                valueObj = 500;
              }
            }
            break;
          case "Top":
            {
              // Negative positions are saved as 0 so the form is not placed off the left or top
              // edge.
              if (Convert.ToInt32(valueObj) < 0)
              {
                valueObj = 0;
              }

            }
            break;
          case "Left":
            {
              if (Convert.ToInt32(valueObj) < 0)
              {
                valueObj = 0;
              }

            }
            break;
          case "FontSize":
            {
              // Font size is clamped to 7..14; for example 5 is saved as 7 and 20 as 14.
              if (Convert.ToInt32(valueObj) < 7)
              {
                valueObj = 7;
              }
              if (Convert.ToInt32(valueObj) > 14)
              {
                valueObj = 14;
              }
            }
            break;

        }

        // Both branches do the same thing: a value is written whether or not the node exists in
        // the view XML.
        if (node == null)
        {
          this._dbo.TblUserLayout.SetUserLayout(this._dbFormKey, this._dbUserId, xmlTag, valueObj.ToString());
        }
        else
        {
          this._dbo.TblUserLayout.SetUserLayout(this._dbFormKey, this._dbUserId, xmlTag, valueObj.ToString());
        }
      }

    }

    /// <summary>
    ///   Reads the layout of the form.
    /// </summary>
    public void ReadProperties()
    {
      // Counting happens before the guards, so even calls that fail the checks are counted.
      if (_countFormCalls)
      {
        this._cntFormLoad++;
        if (this._nameOfFormOpen == "")
        {
          this._nameOfFormOpen = this.GetType().Name;
        }
      }
      if (this._dbFormKey == "")
      {
        BraraRioDebugger.EmptyStringError("ViewBase", "ReadProperties", "Unknown", "formKey");
        return;
      }
      if (this._dbUserId == 0)
      {
        BraraRioDebugger.NoPassportIDError("ViewBase", "ReadProperties");
        return;
      }
      if (this._dbo == null)
      {
        BraraRioDebugger.NoDBOError("ViewBase", "ReadProperties");
        return;
      }
      // Only properties carrying an XMLTag attribute are read.
      string[] attributes = this._dbo.TblView.GetPropertiessOfAClass(this, "XMLTagAttribute");

      XmlDocument layout = InternalRead();

      for (int i = 0; i < attributes.Length; i++)
      {
        if (attributes[i] == "")
        {
          continue;
        }
        // same as before, get the ML Tag 
        // associated with the property
        string xmlTag = GetXmlTagFromInfo(this.GetType().GetProperty(attributes[i]));

        // find the corresponding xml node
        XmlNode node = layout.SelectSingleNode("//" + xmlTag);

        // Every tagged property needs a DefaultValue attribute, otherwise GetDefaultValue throws.
        object defaultVal = GetDefaultValue(this.GetType().GetProperty(attributes[i]));

        // set default value for missing entries
        if (node == null)
        {
          // The created node is not attached to the document; it only carries the default text to
          // SetValue.
          node = layout.CreateNode(XmlNodeType.Element, xmlTag, "");
          node.InnerText = defaultVal.ToString();
        }

        // set the properties of this object to the values
        // from the XML file
        SetValue(
          this.GetType().GetProperty(attributes[i]), node.InnerText
          );
      }
      this._loaded = true;
      if (ViewChange != null)
      {
        ViewChange();
      }
    }

    /// <summary>
    /// Stores the new size of the window.
    /// </summary>
    public void ResizeWindow(int width, int height)
    {
      this.Width = width;
      this.Height = height;
    }

    /// <summary>
    ///   Returns the XML tag of an element based on its property info
    /// </summary>
    /// <param name="pi"></param>
    /// <returns></returns>
    private string GetXmlTagFromInfo(PropertyInfo pi)
    {
      // Returns null for a property without the attribute, and the "//" + null XPath then selects
      // by the bare "//".
      object[] attribs = pi.GetCustomAttributes(typeof(XMLTagAttribute), true);
      if (attribs.Length > 0)
      {
        return ((XMLTagAttribute)attribs[0]).XMLTag;
      }
      return null;
    }

    /// <summary>
    /// Gets the default valure based on the poperty info
    /// </summary>
    /// <param name="pi"></param>
    /// <returns></returns>
    private object GetDefaultValue(PropertyInfo pi)
    {
      object[] attribs = pi.GetCustomAttributes(typeof(DefaultValueAttribute), true);

      // No length check: attribs[0] throws an index exception when the attribute is missing.
      return ((DefaultValueAttribute)attribs[0]).Value;
    }

    /// <summary>
    ///   Gets the value of a particular propety with XMLTag custom attribute.
    /// </summary>
    /// <param name="pi">The PropertyInfo for a particular property</param>
    /// <returns>
    ///   The value returned in string format, which makes it 
    /// easier to store.
    /// </returns>
    private string GetValue(PropertyInfo pi)
    {
      // A null property value throws here; the layout properties read from the database return a
      // value.
      return (pi.GetValue(this, null)).ToString();
    }

    /// <summary>
    /// Sets the value of a particular property, converted to the property's type
    /// </summary>
    /// <param name="pi"></param>
    /// <param name="value"></param>
    private void SetValue(PropertyInfo pi, object value)
    {
      object val = null;

      // Only int, string and bool are converted; properties of any other type are left unchanged.
      if (pi.PropertyType == typeof(int))
      {
        // Parse throws on text that is not a valid integer, and ReadProperties lets that
        // propagate.
        val = int.Parse(value.ToString());
      }
      else if (pi.PropertyType == typeof(string))
      {
        val = value.ToString();
      }
      else if (pi.PropertyType == typeof(bool))
      {
        val = bool.Parse(value.ToString());
      }
      if (val != null)
      {
        pi.SetValue(this, val, null);
      }
    }


    /// <summary>
    /// Saves the current layout
    /// </summary>
    /// <param name="xml"></param>
    private void InternalSave(string xml)
    {
      this._dbo.TblView.SetView(this._dbUserId, this._dbFormKey, xml);

    }

    /// <summary>
    /// Reads the current layout as a XML File
    /// </summary>
    /// <returns></returns>
    private XmlDocument InternalRead()
    {
      XmlDocument xmlDoc = new XmlDocument();

      xmlDoc.LoadXml(this._dbo.TblView.GetView(this._dbUserId, this._dbFormKey));
      return xmlDoc;
    }


    /// <summary>
    /// Gets/sets the stored width of the form
    /// </summary>
    [XMLTag("Width"), DefaultValue(800)]
    public int Width
    {
      get
      {
        // Each get and set of the layout properties is a database call, so SaveProperties and
        // ReadProperties make one per tagged property.
        return this._dbo.TblUserLayout.GetUserLayoutAsInt(this._dbFormKey, this._dbUserId, "Width");
      }
      set
      {
        this._dbo.TblUserLayout.SetUserLayout(this._dbFormKey, this._dbUserId, "Width", value.ToString());
      }
    }

    /// <summary>
    /// Gets/sets the stored height of the form
    /// </summary>
    [DefaultValue(600), XMLTag("Height")]
    public int Height
    {
      get
      {
        return this._dbo.TblUserLayout.GetUserLayoutAsInt(this._dbFormKey, this._dbUserId, "Height");
      }
      set
      {
        this._dbo.TblUserLayout.SetUserLayout(this._dbFormKey, this._dbUserId, "Height", value.ToString());
      }
    }

    /// <summary>
    /// Gets the Last Left Placement of the Last Placement
    /// </summary>
    [DefaultValue(0), XMLTag("Left")]
    public int Left
    {
      get
      {
        return this._dbo.TblUserLayout.GetUserLayoutAsInt(this._dbFormKey, this._dbUserId, "Left");
      }
      set
      {
        this._dbo.TblUserLayout.SetUserLayout(this._dbFormKey, this._dbUserId, "Left", value.ToString());
      }
    }

    /// <summary>
    /// Gets the last Top Placement of the Last Placement
    /// </summary>
    [DefaultValue(0), XMLTag("Top")]
    public int Top
    {
      set
      {
        this._dbo.TblUserLayout.SetUserLayout(this._dbFormKey, this._dbUserId, "Top", value.ToString());
      }
      get
      {
        return this._dbo.TblUserLayout.GetUserLayoutAsInt(this._dbFormKey, this._dbUserId, "Top");
      }
    }

    /// <summary>
    /// Gets the window state as a string 
    /// </summary>
    [XMLTag("State"), DefaultValue("Normal")]
    public string FormWindowState
    {
      get
      {
        return this._dbo.TblUserLayout.GetUserLayout(this._dbFormKey, this._dbUserId, "State");

      }
      set
      {
        this._dbo.TblUserLayout.SetUserLayout(this._dbFormKey, this._dbUserId, "State", value);

      }
    }


    /// <summary>
    /// Gets the font size of a deriving form
    /// </summary>
    [XMLTag("FntSize"), DefaultValue(11)]
    public int FontSize
    {
      get
      {
        // The stored key is "FntSize", which matches the XMLTag, not the property name.
        return this._dbo.TblUserLayout.GetUserLayoutAsInt(this._dbFormKey, this._dbUserId, "FntSize");
      }
      set
      {
        this._dbo.TblUserLayout.SetUserLayout(this._dbFormKey, this._dbUserId, "FntSize", value.ToString());
      }
    }

    /// <summary>
    /// Checks if this form is loaded
    /// </summary>
    public bool Loaded
    {
      get
      {
        return _loaded;
      }
    }

    #endregion
  }
}

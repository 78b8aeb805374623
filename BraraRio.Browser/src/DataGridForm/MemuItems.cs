/*
 * Toolbar variants of the menu item types: each adds a flag for showing the item in a toolbar, and
 * the full constructors also take a group-start flag and a display position, which is stored in
 * VisibleIndex. ButtonToolItem and StateToolItem extend the button and state items and pass their
 * shared values on to those base constructors. LabelToolItem and TextToolItem derive from
 * ToolItemBase and assign every inherited property themselves. PopupToolItem only adds a
 * parameterless constructor to PopupMenuItem.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BraraRio.Browser.DataGridForm
{
  public class ButtonToolItem : ButtonMenuItem
  {
	#region variables
	/// <summary>
	/// Both flags start true, so an item made with the parameterless constructor shows in the
	/// toolbar and starts a group.
	/// </summary>
	private bool	_visibleInToolbar = true;
	private bool	_firstGroupToolbar = true;
	#endregion

	#region Ctor

	public ButtonToolItem() : base()	{ }
	public ButtonToolItem( string key, string caption, string category, bool enabled, 
							bool visible, bool visibleInToolbar, bool firstItem, Icon image , int visibleIndex,
                            Shortcut shortCut)
						:base( key, caption, category, enabled, visible, image, shortCut )
	{
		this.VisibleInToolbar	= visibleInToolbar;
		// The firstItem argument goes into FirstGroupToolbar here, not into the inherited
		// FirstGroupItem that StateToolItem, LabelToolItem and TextToolItem set.
		this.FirstGroupToolbar	= firstItem;
		this.VisibleIndex = visibleIndex;
	}

	#endregion

	#region properties

	public bool VisibleInToolbar
	{
		get { return _visibleInToolbar;	}
		set	{ _visibleInToolbar = value; }
	}

	public bool FirstGroupToolbar
	{
		get { return _firstGroupToolbar;	}
		set { _firstGroupToolbar = value; }
	}
	#endregion
  }

  public class PopupToolItem : PopupMenuItem
  {
	#region Ctor

	public PopupToolItem() : base()  { }

	#endregion
  }

  public class StateToolItem : StateMenuItem
  {
	#region Variables

	private bool _visibleInToolbar = true;
	#endregion

	#region Ctor

	public StateToolItem() : base()	{ }
	public StateToolItem(	string key, string caption, string category, bool enabled, bool visible, 
							bool visibleInToolbar, bool firstItem, Icon image, int visibleIndex , bool checkState)
					:base( key, caption, category, enabled, visible, image, checkState )
	{ 
		this.VisibleInToolbar	= visibleInToolbar;
		this.FirstGroupItem		= firstItem;
		this.VisibleIndex		= visibleIndex;
	}

    /// <summary>
    /// Same as the constructor above, except that the shortcut is passed to the StateMenuItem
    /// overload that stores it; the other overload leaves Shortcut at None.
    /// </summary>
    public StateToolItem(string key, string caption, string category, bool enabled, bool visible, 
                            bool visibleInToolbar, bool firstItem, Icon image , int visibleIndex , bool checkState, Shortcut shortCut)
                        :base( key, caption, category, enabled, visible, image, checkState, shortCut )
    { 
        this.VisibleInToolbar   = visibleInToolbar;
        this.FirstGroupItem     = firstItem;
        this.VisibleIndex       = visibleIndex;
    }

	#endregion

	#region Propertys

	public bool VisibleInToolbar
	{
		get { return _visibleInToolbar; }
		set { _visibleInToolbar = value; }
	}
	#endregion
  }

  public class ToolItemBase : MenuItemBase
  {
	#region Variables

	private bool  _visibleInToolbar = true;

	#endregion

	#region Ctor

	public ToolItemBase() : base() { }

	#endregion

	#region Properties

	public bool VisibleInToolbar
	{
		get { return _visibleInToolbar; }
		set { _visibleInToolbar = value; }
	}
	#endregion

  }

  public class LabelToolItem : ToolItemBase
  {
	#region Variables

	private string _text = "";
	/// <summary>
	/// This field and the VisibleInToolbar property below hide those of ToolItemBase. Code that
	/// holds the item as a ToolItemBase reads the base value, which stays true because the
	/// constructor writes only this class's copy.
	/// </summary>
	private bool  _visibleInToolbar = true;
	/// <summary>
	/// Spring starts false and Text starts empty; the full constructor overwrites both.
	/// </summary>
	private bool  _spring = false;
	#endregion

	#region Ctor

	public LabelToolItem() : base() { }
	public LabelToolItem(	string key, string caption, string category, bool enabled, bool visible, 
							bool visibleInToolbar, bool firstItem, int visibleIndex, string text, bool spring)
						:base()
	{ 
		this.Key				= key;
		this.Caption			= caption;
		this.Category			= category;
		this.Enabled			= enabled;
		this.Visible			= visible;
		this.VisibleInToolbar	= visibleInToolbar;
		this.FirstGroupItem		= firstItem;
		this.VisibleIndex		= visibleIndex;
		this.Text				= text;
		this.Spring				= spring;
	}
	#endregion

	#region Properties

	public string Text
	{
		get { return _text; }
		set { _text = value; }
	}

	public bool VisibleInToolbar
	{
		get { return _visibleInToolbar; }
		set { _visibleInToolbar = value; }
	}

	public bool Spring
	{
		get { return _spring; }
		set { _spring = value; }
	}
	#endregion

  }

  public class TextToolItem : ToolItemBase
  {
	#region Variables

	private string _text = "";
	/// <summary>
	/// As in LabelToolItem, this hides the ToolItemBase flag, so the constructor's visibleInToolbar
	/// argument is seen only through a TextToolItem reference.
	/// </summary>
	private bool  _visibleInToolbar = true;
	private Shortcut _shortCut = Shortcut.None;

	#endregion

	#region Ctor

	public TextToolItem() : base() { }
	public TextToolItem(	string key, string caption, string category, bool enabled, bool visible, 
							bool visibleInToolbar, bool firstItem, int visibleIndex, string text, Shortcut shortcut)
						:base()
	{ 
		this.Key				= key;
		this.Caption			= caption;
		this.Category			= category;
		this.Enabled			= enabled;
		this.Visible			= visible;
		this.VisibleInToolbar	= visibleInToolbar;
		this.FirstGroupItem		= firstItem;
		this.VisibleIndex		= visibleIndex;
		this.Text				= text;
		this.Shortcut			= shortcut;
	}


	#endregion

	#region Properties

	public string Text
	{
		get { return _text; }
		set { _text = value; }
	}

	public bool VisibleInToolbar
	{
		get { return _visibleInToolbar; }
		set { _visibleInToolbar = value; }
	}
	public Shortcut Shortcut
	{ 
		get { return _shortCut; }
		set { _shortCut = value;}
	}
	#endregion
  }
}

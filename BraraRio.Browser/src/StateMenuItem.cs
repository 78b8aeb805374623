/*
 * Menu item with a checked state and a keyboard shortcut, added to the shared MenuItemBase values.
 */
using System.Windows.Forms;
using System.Drawing;

namespace BraraRio.Browser
{
  public class StateMenuItem : MenuItemBase
  {
	/// <summary>
	/// Unchecked and without a shortcut by default.
	/// </summary>
	private bool _checked = false;
    private Shortcut _shortCut = Shortcut.None;

	#region Ctor

	public StateMenuItem() : base() {}
    /// <summary>
    /// Assigns through the public setters and leaves Shortcut at None.
    /// </summary>
    public StateMenuItem(string key, string caption, string category, bool enabled, bool visible, Icon image, bool checkState)
      : base()
    {
      this.Key       = key;
      this.Caption   = caption;
      this.Category  = category;
      this.Enabled   = enabled;
      this.Visible   = visible;
      this.Image     = image;
      this.Checked   = checkState;
    }

    /// <summary>
    /// Same as the constructor above plus the shortcut.
    /// </summary>
    public StateMenuItem(string key, string caption, string category, bool enabled, bool visible, Icon image, bool checkState, Shortcut shortCut)
      : base()
    {
      this.Key       = key;
      this.Caption   = caption;
      this.Category  = category;
      this.Enabled   = enabled;
      this.Visible   = visible;
      this.Image     = image;
      this.Checked   = checkState;
      this.Shortcut  = shortCut;
    }

    #endregion
    #region Propertys

	public bool Checked
	{ 
		get { return _checked; }
		set { _checked = value;}
	}

    public Shortcut Shortcut
    {
      get { return _shortCut; }
      set { _shortCut = value; }
    }
    #endregion
  }
}

/*
 * Menu command item that adds a keyboard shortcut to the shared MenuItemBase values; the full
 * constructor sets every value through the public setters.
 */
using System.Windows.Forms;

namespace BraraRio.Browser
{
  public class ButtonMenuItem : MenuItemBase
  {
    /// <summary>
    /// Stays Shortcut.None unless the constructor or the setter assigns a key.
    /// </summary>
    private Shortcut _shortCut = Shortcut.None;
    
    #region CTor's

    public ButtonMenuItem () {}
    public ButtonMenuItem (string key, string caption, string category, bool enabled, bool visible, System.Drawing.Icon image, Shortcut shortCut)
      : base()
    {
      this.Key       = key;
      this.Caption   = caption;
      this.Category  = category;
      this.Enabled   = enabled;
      this.Visible   = visible;
      this.Shortcut  = shortCut;
      this.Image     = image;
    }

    #endregion

    #region Shortcut

    public Shortcut Shortcut
    {
      get { return _shortCut; }
      set { _shortCut = value; }
    }

    #endregion

  }
}

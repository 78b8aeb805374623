/*
 * Menu item that holds a MenuItemList, exposed read-only as Tools; the constructor fills in the
 * shared MenuItemBase values.
 */
using System.Drawing;

namespace BraraRio.Browser
{
  public class PopupMenuItem : MenuItemBase
  {
	private MenuItemList _tools;

	#region Ctor

	public PopupMenuItem() : base()
	{
	}
    public PopupMenuItem(string key, string caption, string category, bool enabled, bool visible, Icon image)
      : base()
    {
      this.Key       = key;
      this.Caption   = caption;
      this.Category  = category;
      this.Enabled   = enabled;
      this.Visible   = visible;
      this.Image     = image;
    }

    #endregion
    #region Subitem

    public MenuItemList Tools
    {
      get { return _tools; }
    }

    #endregion
  }
}

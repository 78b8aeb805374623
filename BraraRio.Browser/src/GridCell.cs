using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using Infragistics.Win;

namespace BraraRio.Browser
{
	/// <summary>
	/// Zelle eines Grid-Steuerelements
	/// </summary>
	public class GridCell
	{
		/// <summary>
		/// The grid cell this wrapper reads from and writes to.
		/// </summary>
		private UltraGridCell _ultraCell;

		public GridCell(UltraGridCell ultraCell)
		{
		}

		public string Text
		{
			get
			{
				return null;
			}
			// Only code in this assembly can set the text. Callers outside it can only read it.
			internal set
			{
			}
		}

		public object Value
		{
			get
			{
				return null;
			}
		}

		public string Key
		{
			get { return null; }
		}

		/// <summary>
		/// Have any properties been set in code, as opposed to 
		/// in the grid's layout.
		/// </summary>
		public bool HavePropertiesBeenSet
		{
			get { return true; }
		}

		public bool FontStrikeThrough
		{
			get { return true; }
			set { }
		}


		/// <summary>
		/// Each Reset method pairs with a property setter and returns that property to its unset
		/// state.
		/// </summary>
		public void ResetFontStrikeThrough()
		{

		}

		public Color BackColor
		{
			get { return new Color(); }
			set { }
		}

		/// <summary>
		/// Tooltip text for the cell.
		/// </summary>
		public string ToolTipp
		{
			get { return null; }
			set { }
		}

		public void ResetBackColor()
		{

		}


		public Color ForeColor
		{
			get { return new Color(); }
			set { }
		}

		public void ResetForeColor()
		{

		}


		public bool FontBold
		{
			get { return true; }
			set { }
		}


		public void ResetFontBold()
		{

		}


		public bool FontItalic
		{
			get { return true; }
			set { }
		}


		public void ResetFontItalic()
		{

		}

		/// <summary>
		/// Exposes the grid's own Appearance type, for settings this wrapper does not cover one by
		/// one.
		/// </summary>
		public Appearance Appearance
		{
			get 
            {
                return null;
            }
			set
            {
            }
		}

		/// <summary>
		///	Returns if cell is in edit mode
		///     different from BraraRio.ICellWrapper.isActiveCell, becauseit's prossible to 
		///     view  p.e. the cell contect pump with the efective
		///     (not unactive-visual-text-dependent-) backgriund and forground color
		/// </summary>
		public bool IsInEditMode
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the appearance the cell actually shows on screen. This can differ from the
		/// Appearance property.
		/// </summary>
		public AppearanceData GetOnScreenAppearance()
		{
			return new AppearanceData();
		}
	}
}

using Infragistics.Win.UltraWinGrid;
using BraraRio;
using Infragistics.Win;
using C1.Win.C1SuperTooltip;
using BraraRio.Browser.Common;
using Infragistics.Win.UltraWinGrid.ExcelExport;

namespace BraraRio.Browser
{
	/// <summary>
	/// Turns a view's filter definitions into grid filter conditions. All members are static, so it
	/// keeps no state between calls.
	/// </summary>
	class FilterConditionsGenerator
	{
		#region GenerateFilterConditions

		/// <summary>
		/// Erzeugt anhand der im View hinterlegten FilterDefs die UltraGridFilterConditions
		/// </summary>
		/// <param name="view">
		/// Ansichten-Objekt
		/// </param>
		/// <param name="grid">
		/// grid Steuerelement in dem die Ansicht angezeigt wird
		/// </param>
		/// <param name="externFilter">
		/// Die Filterdefinition (im Stil von IFilterDef) die von außerhalb des Views
		/// als erste kommt. Dieser Filter kann also vor den Filtern aus der Tabelle 
		/// gesetzt werden.
		/// </param>
		public static void GenerateFilterConditions(View view, UltraGrid grid, string externFilter)
		{

		}

		#endregion
		#region SetFilterConditions

		/// <summary>
		/// Sets for all possible dataTypes a new filter
		/// </summary>
		/// <param name="view">View which is handled</param>
		/// <param name="grid">Grid of the view</param>
		/// <param name="filter">Already formatted filter string</param>
		/// <param name="dataTypeHandler">Which has to be handled</param>
		/// <param name="fieldName">The field th which the filter condition has to assigne</param>
		private static void SetFilterConditions(View view,
		   UltraGrid grid,
		   string filter,
		   IDataTypeHandler dataTypeHandler,
		   string fieldName)
		{

		}
		#endregion
	}
}

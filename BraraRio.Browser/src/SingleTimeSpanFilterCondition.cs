using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser
{
	/// <summary>
	/// Filter condition for timespan values.
	/// Filters under the compare condition: x = (row["column"] op ComparisionValue)
	/// </summary>
	class SingleTimeSpanFilterCondition : FilterCondition
	{
		#region Constructors
		public SingleTimeSpanFilterCondition(UltraGridColumn column, FilterComparisionOperator operation, object compareValue)
		{
		}
		#endregion // Constructors

		#region Base Class Overrides

		#region MeetsCriteria

		/// <summary>
		/// Returning true keeps the row in the filtered result and false removes it.
		/// </summary>
		public override bool MeetsCriteria(UltraGridRow row)
		{
			return true;
		} 
		#endregion // MeetsCriteria

		#endregion // Base Class Overrides
	}
}

/*
 * A grid filter condition whose MeetsCriteria accepts every row.
 */
using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser.Common
{
	class DummyFilter : FilterCondition
	{
		public override bool MeetsCriteria(UltraGridRow row)
		{
			return true;
		}
	}
}

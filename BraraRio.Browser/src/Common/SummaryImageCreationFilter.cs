using Infragistics;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using BraraRio.Browser.Common;

namespace BraraRio.Browser.Common
{
    /// <summary>
    /// Hooks into how grid UI elements are created, to add summary images.
    /// </summary>
    public class SummaryImageCreationFilter : IUIElementCreationFilter
    {
        #region IUIElementCreationFilter Members
        /// <summary>
        /// Called after a layout gets created. Provide an opportunity to add or remove
        /// elements.
        /// </summary>
        /// <param name="parent">The parent element</param>
        public void AfterCreateChildElements(UIElement parent)
        {

        }

        /// <summary>
        /// Called before a layout gets created. Provide alternative descriptor for 
        /// UIElement creation.
        /// </summary>
        /// <param name="parent">The parent element</param>
        /// <returns>False to indicate no modifications, true indicates that your filter created the 
        /// elements</returns>
        public bool BeforeCreateChildElements(UIElement parent)
        {
            return false;
        }

        #endregion
    }
}

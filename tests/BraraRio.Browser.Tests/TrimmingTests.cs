/*
 * Checks that the static multi-line setting of DataGrid changes how an already shown grid draws
 * cells and is written to the XML profile. A two-row table, one row with a line break, is bound to
 * a grid, the setting is switched on and the corner image is checked per row. The setting is
 * switched back off in a finally block, since it is shared by every grid in the process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraraRio.DataCrownCap;
using BraraRio.Shared.Profile;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace BraraRio.Browser.Tests
{
    /// <summary>
    /// The global TextTrimmingAndMultilineSettings reach the grid (BRARARIO_SQL): multi-line text gets the corner
    /// mark; a change is saved in the program's profile.
    /// </summary>
    public class TrimmingTests
    {
        [Fact]
        public void MultilineCellGetsCornerWhenSettingIsOn()
        {
            var table = new DataTable();
            table.Columns.Add("Notiz");
            // The line break makes this value multi-line; the second row stays on one line and
            // must get no corner.
            table.Rows.Add("Zeile 1\nZeile 2");
            table.Rows.Add("kurz");
            using (var grid = new DataGrid())
            {
                var db = new Main(DataSystems.SQLServer);
                Assert.True(db.Initialize(Environment.GetEnvironmentVariable("BRARARIO_SQL")));
                SqlBuilder.Database = db;
                grid.DataSource = table;
                // InitializeData needs the data source to be set first.
                grid.InitializeData(new ViewDataHandlerDatabase(db, new ViewUser(), "Auftrag", new List<ViewUser>()), false);
                var gridData = (UltraGrid)grid.Controls.Find("gridData", true)[0];
                try
                {
                    DataGrid.TextTrimmingAndMultilineSettings.UseCornerOnMultilineText = true;
                    Assert.NotNull(gridData.Rows[0].Cells["Notiz"].GetOnScreenAppearance().Image);
                    Assert.Null(gridData.Rows[1].Cells["Notiz"].GetOnScreenAppearance().Image);
                    // Read back through a new ProfileManager, so the value must have been written
                    // when the property was set.
                    Assert.True(new ProfileManager(ProfileTypes.XMLFile, "").GetValue("TextTrimmingAndMultiline", "UseCornerOnMultilineText", false));
                }
                finally { DataGrid.TextTrimmingAndMultilineSettings.UseCornerOnMultilineText = false; }
                // After the reset, the same grid drops the corner again without being rebuilt.
                Assert.Null(gridData.Rows[0].Cells["Notiz"].GetOnScreenAppearance().Image);
            }
        }
    }
}

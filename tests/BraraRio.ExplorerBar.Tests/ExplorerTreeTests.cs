/*
 * Builds a small explorer tree of two groups and drives it through path-based selection and a
 * configuration round trip. NewTree gives each test the same starting layout, so the export test
 * can build an identical second tree and apply the exported text to it. Selection is checked
 * through the order of raised events. The export test checks that group order, item order,
 * captions and check marks survive GetConfig followed by SetConfig.
 */
using System.Collections.Generic;
using BraraRio.ExplorerBar;
using Xunit;

namespace BraraRio.ExplorerBar.Tests
{
    /// <summary>
    /// The explorer tree's groups, items, selection and events; ExplorerTreeExport.
    /// </summary>
    public class ExplorerTreeTests
    {
        /// <summary>
        /// Groups go in as Stamm then Listen, so Stamm starts at index 0. The group's first
        /// constructor argument is the key the tests look it up by.
        /// </summary>
        private static ExplorerTree NewTree()
        {
            var tree = new ExplorerTree();
            var stamm = new ExplorerTreeGroup("Stamm", "Stammdaten", null, null);
            stamm.Add("Kunden", "Kunden", null);
            stamm.Add("Artikel", "Artikel", null);
            tree.ExplorerBarGroups.Add(stamm);
            var listen = new ExplorerTreeGroup("Listen", "Listen", null, null);
            listen.Add("Umsatz", "Umsatz", null);
            tree.ExplorerBarGroups.Add(listen);
            return tree;
        }

        [Fact]
        public void SelectItemByPathRaisesTheItemsEvents()
        {
            var tree = NewTree();
            var heard = new List<string>();
            tree.ItemSelected += (group, item) => heard.Add(group.Key + "/" + item.Key);
            tree.GroupSelected += group => heard.Add(group.Key);
            tree.ExplorerBarGroups.Item("Listen").Item("Umsatz").OnClicked += (s, e) => heard.Add("clicked");

            // A path is a group key and an item key joined by a backslash, and a bare group key
            // selects the group itself. An unknown item returns false.
            Assert.True(tree.SelectItemByPath("Listen\\Umsatz"));
            Assert.True(tree.SelectItemByPath("Stamm"));
            Assert.False(tree.SelectItemByPath("Stamm\\Lieferanten"));

            // The item's OnClicked runs before ItemSelected, and the failed path adds nothing, so
            // exactly three entries are heard.
            Assert.Equal(new[] { "clicked", "Listen/Umsatz", "Stamm" }, heard);
            Assert.Equal("Stamm", tree.SelectedTag);
            Assert.Equal(0, tree.ActiveTabIndex);
        }

        [Fact]
        public void ExportedConfigurationRestoresOrderCaptionsAndChecks()
        {
            var tree = NewTree();
            var stamm = tree.ExplorerBarGroups.Item("Stamm");
            // Moving Stamm to index 1 puts Listen first, and the exported text must carry that
            // order.
            tree.ExplorerBarGroups.MoveItem(stamm, 1);
            stamm.MoveItem(stamm.Item("Artikel"), 0);
            stamm.Item("Kunden").Caption = "Kundenliste";
            stamm.Item("Kunden").Checked = true;
            string config = new ExplorerTreeExport(tree).GetConfig();

            var other = NewTree();
            new ExplorerTreeExport(other).SetConfig(config);

            Assert.Equal("Listen", other.ExplorerBarGroups.Item(0).Key);
            var group = other.ExplorerBarGroups.Item(1);
            Assert.Equal(new[] { "Artikel", "Kunden" }, new[] { group.Item(0).Key, group.Item(1).Key });
            Assert.Equal("Kundenliste", group.Item(1).Caption);
            Assert.True(group.Item(1).Checked);
            // Exporting the restored tree must give the identical string, so everything GetConfig
            // writes is restored by SetConfig.
            Assert.Equal(config, new ExplorerTreeExport(other).GetConfig());
        }
    }
}

using System.Linq;
using DevExpress.XtraBars;
using UIDataManage.Entity;
using Xunit;

namespace UIControlManage.Tests
{
    public class CreateControlTests
    {
        [Fact]
        public void CreateRibbonControlBuildsVisiblePagesGroupsAndItemsInOrder()
        {
            var ribbon = CreateControl.CreateRibbonControl(Records.Ribbon().ribbonInfList[0], Records.Ribbon());

            Assert.Equal(new[] { "Home", "View" }, ribbon.Pages.Select(p => p.Text));
            var groups = ribbon.Pages[0].Groups;
            Assert.Equal(new[] { "Edit", "File" }, groups.Select(g => g.Text));

            var menu = Assert.IsType<BarSubItem>(groups[0].ItemLinks.Single().Item);
            Assert.Equal("C4", menu.ItemLinks.Single().Item.Caption);

            var file = groups[1].ItemLinks;
            Assert.IsType<BarButtonItem>(file[0].Item);
            var check = Assert.IsType<BarCheckItem>(file[1].Item);
            Assert.True(check.Checked);
            Assert.Equal(CheckBoxVisibility.AfterText, check.CheckBoxVisibility);

            // Item 1 is linked while its group is built, the ungrouped item 5 after the pages.
            Assert.Equal(new[] { 1, 5 }, ribbon.QuickToolbarItemLinks.Select(l => ((UIControl)l.Item.Tag).ID));
        }
    }
}

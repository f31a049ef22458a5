/*
 * Checks the ribbon builder against the records from Records.Ribbon. It covers which pages, groups
 * and items are built and in what order, what the application button shows, what clicks run, and
 * how group buttons are added and removed later. Most tests pass a ribbon record and the whole
 * record set to the static CreateRibbonControl and then walk the result. One test builds the parts
 * by hand through a CreateControl instance. Clicks land in the shared TestFunctions.Calls, which
 * each click test clears first.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using UIDataManage.Entity;
using Xunit;

namespace UIControlManage.Tests
{
    public class CreateControlTests
    {
        [Fact]
        public void CreateRibbonControlBuildsVisiblePagesGroupsAndItemsInOrder()
        {
            // The hidden page and hidden group are expected to be left out, and pages and groups
            // are expected in OrderIndex order rather than list order: Home (1) before View (2),
            // and Edit (1) before File (2).
            var ribbon = CreateControl.CreateRibbonControl(Records.Ribbon().ribbonInfList[0], Records.Ribbon());

            Assert.Equal(new[] { "Home", "View" }, ribbon.Pages.Select(p => p.Text));
            var groups = ribbon.Pages[0].Groups;
            Assert.Equal(new[] { "Edit", "File" }, groups.Select(g => g.Text));

            // Menu 3 is expected as a BarSubItem holding control 4, which is tied to it by
            // ParentCtrlID, so the Edit group itself links only the menu.
            var menu = Assert.IsType<BarSubItem>(groups[0].ItemLinks.Single().Item);
            Assert.Equal("C4", menu.ItemLinks.Single().Item.Caption);

            var file = groups[1].ItemLinks;
            Assert.IsType<BarButtonItem>(file[0].Item);
            var check = Assert.IsType<BarCheckItem>(file[1].Item);
            // Both values come from the UICheck record for control 2, where CheckBoxVisibility 2
            // is expected to come out as AfterText.
            Assert.True(check.Checked);
            Assert.Equal(CheckBoxVisibility.AfterText, check.CheckBoxVisibility);

            // Item 1 is linked while its group is built, the ungrouped item 5 after the pages.
            Assert.Equal(new[] { 1, 5 }, ribbon.QuickToolbarItemLinks.Select(l => ((UIControl)l.Item.Tag).ID));
        }

        [Fact]
        public void ApplicationButtonListsTheRibbonsEntriesInOrderAndRunsTheirFunctions()
        {
            // Entry 32 belongs to ribbon 2 and must not appear, and 30 must come before 31 by
            // OrderIndex even though it is listed second.
            var ris = Records.Ribbon();
            ris.startBtnList = new List<UIStartButton>()
            {
                new UIStartButton() { ID = 31, RibbonID = 1, OrderIndex = 2, FuncationID = 4 },
                new UIStartButton() { ID = 30, RibbonID = 1, OrderIndex = 1, FuncationID = 4 },
                new UIStartButton() { ID = 32, RibbonID = 2, FuncationID = 4 },
            };
            ris.appbtnBackstageItems = new List<UIBackstageItem>()
            {
                new UIBackstageItem() { ID = 41, RibbonID = 1, OrderIndex = 2, FuncationID = 4 },
                new UIBackstageItem() { ID = 40, RibbonID = 1, OrderIndex = 1, FuncationID = 4 },
            };
            var menu = Assert.IsType<ApplicationMenu>(CreateControl.CreateRibbonControl(ris.ribbonInfList[0], ris).ApplicationButtonDropDownControl);
            Assert.Equal(new[] { 30, 31 }, menu.ItemLinks.Select(l => ((UIControl)l.Item.Tag).ID));

            // The same ribbon record with IsAppMenu false should get a backstage view filled from
            // appbtnBackstageItems instead of the menu.
            ris.ribbonInfList[0].IsAppMenu = false;
            var backstage = Assert.IsType<BackstageViewControl>(CreateControl.CreateRibbonControl(ris.ribbonInfList[0], ris).ApplicationButtonDropDownControl);
            Assert.Equal(new[] { 40, 41 }, backstage.Items.Select(i => ((UIControl)i.Tag).ID));

            // The menu from the first build still runs after the second build; every entry names
            // function 4, which the expectation shows records "entry".
            TestFunctions.Calls.Clear();
            menu.ItemLinks[0].Item.PerformClick();
            backstage.Items[0].PerformClick();
            Assert.Equal(new[] { "entry", "entry" }, TestFunctions.Calls);
        }

        [Fact]
        public void ClicksRunTheConfiguredFunctions()
        {
            var ribbon = CreateControl.CreateRibbonControl(Records.Ribbon().ribbonInfList[0], Records.Ribbon());
            TestFunctions.Calls.Clear();

            ribbon.Pages[0].Groups[1].ItemLinks[0].Item.PerformClick();
            // Check 2 starts checked, so this click turns it off, and its function is expected to
            // see False.
            ribbon.Pages[0].Groups[1].ItemLinks[1].Item.PerformClick();
            // The instance builder's menus run their own function; the static builder's only drop down.
            var records = Records.Ribbon();
            // ctrlInfList[2] is menu 3, which has function 3.
            new CreateControl().CreateBarItem(records.ctrlInfList[2], records.buttonList, records.checkList, new List<UIMenu>()).PerformClick();

            // The check function gets the new state and the item.
            Assert.Equal(new[] { "button", "False C2", "menu" }, TestFunctions.Calls);
        }

        [Fact]
        public void GroupButtonsAreAddedOnceUpdatedAndRemovedByID()
        {
            var ribbon = CreateControl.CreateRibbonControl(Records.Ribbon().ribbonInfList[0], Records.Ribbon());
            // links is the live collection of group File (ID 100), so the asserts below see each
            // change made to the ribbon.
            var links = ribbon.Pages[0].Groups[1].ItemLinks;
            var renamed = Records.Control(1, 100, ControlType.Button);
            renamed.Caption = "Renamed";
            var controls = new List<UIControl>() { renamed, Records.Control(6, 100, ControlType.Check) };

            CreateControl.AddRibbonPageGroupButtons(ribbon, 100, controls);
            // The second call must add no duplicates: the existing item 1 takes the new caption
            // and the passed record as its Tag, and control 6 is added only once.
            CreateControl.AddRibbonPageGroupButtons(ribbon, 100, controls);
            Assert.Equal(new[] { "Renamed", "C2", "C6" }, links.Select(l => l.Item.Caption));
            Assert.Same(renamed, links[0].Item.Tag);
            // Control 6 is a Check record, yet it is expected to come out as a BarButtonItem.
            Assert.IsType<BarButtonItem>(links[2].Item);

            // Removal matches by control ID and takes items 1 and 6, leaving check 2; adding to
            // group 999, which the ribbon lacks, is expected to change nothing.
            CreateControl.RemoveRibbonPageGroupButtons(ribbon, 100, controls);
            CreateControl.AddRibbonPageGroupButtons(ribbon, 999, controls);
            Assert.Equal(new[] { "C2" }, links.Select(l => l.Item.Caption));
        }

        [Fact]
        public void InstanceBuilderMakesPagesGroupsAndItemsByTypeID()
        {
            var creator = new CreateControl();
            // The expected Tags are the page's RibbonID and the group's PageID, not the records'
            // own IDs.
            var page = creator.CreateRibbonPage(new UIPage() { RibbonID = 1, Caption = "Home", Visable = true });
            var group = creator.CreateRibbonPageGroup(new UIGroup() { PageID = 10, Caption = "File" });
            Assert.Equal(1, page.Tag);
            Assert.Equal(10, group.Tag);

            var buttons = new List<UIButton>();
            var checks = new List<UICheck>() { new UICheck() { ControlID = 2, CheckBoxVisibility = 1, IsChecked = true } };
            var menus = new List<UIMenu>();
            var button = Assert.IsType<BarButtonItem>(creator.CreateBarItem(Records.Control(1, 100, ControlType.Button), buttons, checks, menus));
            var check = Assert.IsType<BarCheckItem>(creator.CreateBarItem(Records.Control(2, 100, ControlType.Check), buttons, checks, menus));
            Assert.True(check.Checked);
            Assert.Equal(CheckBoxVisibility.BeforeText, check.CheckBoxVisibility);
            // Unlike the static build, the instance builder still makes a check that has no
            // UICheck record, with CheckBoxVisibility None.
            var unmatched = Assert.IsType<BarCheckItem>(creator.CreateBarItem(Records.Control(7, 100, ControlType.Check), buttons, checks, menus));
            Assert.Equal(CheckBoxVisibility.None, unmatched.CheckBoxVisibility);
            Assert.IsType<BarSubItem>(creator.CreateBarItem(Records.Control(3, 100, ControlType.Menu), buttons, checks, menus));
            Assert.Null(creator.CreateBarItem(Records.Control(8, 100, (ControlType)4), buttons, checks, menus));

            group.ItemLinks.Add(button);
            page.Groups.Add(group);
            var ribbon = creator.CreateRibbonControl(new UIRibbon() { Name = "main", Visable = true }, new[] { page }, new List<BarItem>() { button });
            Assert.Same(button, ribbon.Pages.Single().Groups.Single().ItemLinks.Single().Item);
            // The ribbon's own ExpandCollapseItem is expected first in Items, followed by the
            // passed items.
            Assert.Equal(new BarItem[] { ribbon.ExpandCollapseItem, button }, ribbon.Items);
        }

        [Fact]
        public void ItemsWithoutTheirDetailRecordAreLeftOffWithAQuickAccessList()
        {
            var ris = Records.Ribbon();
            // With both detail lists emptied, menu 3 loses its UIButton record and check 2 its
            // UICheck record, so neither is expected, while button 1, which never had a button
            // record, stays.
            ris.checkList.Clear();
            ris.buttonList.Clear();
            var ribbon = CreateControl.CreateRibbonControl(ris.ribbonInfList[0], ris);

            Assert.Empty(ribbon.Pages[0].Groups[0].ItemLinks);
            Assert.Equal(new[] { "C1" }, ribbon.Pages[0].Groups[1].ItemLinks.Select(l => l.Item.Caption));
        }
    }
}

/*
 * Builds fresh ribbon records for the tests, which call Ribbon() again each time because several
 * tests change the lists they get. In pages, groups and quick access entries the list order
 * differs from OrderIndex, so the builder's sorting shows in the results.
 */
using System.Collections.Generic;
using UIDataManage.Entity;

namespace UIControlManage.Tests
{
    /// <summary>
    /// Ribbon records as a host program hands them in.
    /// </summary>
    static class Records
    {
        /// <summary>
        /// Name is "c" plus the ID and Caption is "C" plus the ID, so control 4 has the caption C4.
        /// The control is always visible and enabled.
        /// </summary>
        public static UIControl Control(int id, int groupID, ControlType type, int funcID = 0, int parentID = 0, int order = 0)
        {
            return new UIControl() { ID = id, GroupID = groupID, ParentCtrlID = parentID, TypeID = (int)type, OrderIndex = order, Name = "c" + id, Caption = "C" + id, Visable = true, Enabled = true, FuncationID = funcID };
        }

        /// <summary>
        /// Ribbon 1: page Home (groups Edit, then File), page View, and a hidden page; button 1 and
        /// check 2 in File, menu 3 with child 4 in Edit, quick-access 1 and ungrouped 5.
        /// </summary>
        public static RibbonConfigInfos Ribbon()
        {
            return new RibbonConfigInfos()
            {
                ribbonInfList = new List<UIRibbon>() { new UIRibbon() { ID = 1, Name = "main", Visable = true, IsAppMenu = true } },
                pageInfList = new List<UIPage>()
                {
                    new UIPage() { ID = 10, RibbonID = 1, Caption = "Home", Visable = true, OrderIndex = 1 },
                    new UIPage() { ID = 11, RibbonID = 1, Caption = "View", Visable = true, OrderIndex = 2 },
                    new UIPage() { ID = 12, RibbonID = 1, Caption = "Hidden", Visable = false, OrderIndex = 0 },
                },
                groupInfList = new List<UIGroup>()
                {
                    new UIGroup() { ID = 100, PageID = 10, Caption = "File", Visable = true, OrderIndex = 2 },
                    new UIGroup() { ID = 101, PageID = 10, Caption = "Edit", Visable = true, OrderIndex = 1 },
                    new UIGroup() { ID = 102, PageID = 10, Caption = "Hidden", Visable = false, OrderIndex = 0 },
                },
                ctrlInfList = new List<UIControl>()
                {
                    Control(1, 100, ControlType.Button, funcID: 1),
                    Control(2, 100, ControlType.Check, funcID: 2, order: 1),
                    Control(3, 101, ControlType.Menu, funcID: 3),
                    Control(4, 101, ControlType.Button, funcID: 1, parentID: 3),
                    Control(5, -1, ControlType.Button, funcID: 1),
                },
                buttonList = new List<UIButton>() { new UIButton() { ControlID = 3 } },
                checkList = new List<UICheck>() { new UICheck() { ControlID = 2, CheckBoxVisibility = 2, IsChecked = true } },
                quickList = new List<UIQuickAccessToolbar>()
                {
                    new UIQuickAccessToolbar() { ControlID = 5, OrderIndex = 2 },
                    new UIQuickAccessToolbar() { ControlID = 1, OrderIndex = 1 },
                },
            };
        }
    }
}

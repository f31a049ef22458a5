/*
 * Checks DockPanelCreator.CreateDockPanels, which turns panel-group and panel records into panels
 * on a DockManager. A group whose RefGroup is -1 is a root docked on its RefPos side, and other
 * groups refer to another group. Hidden groups are expected to be skipped. Several panels in one
 * group are expected to become tabs of one root panel, and each panel's content comes from its
 * FunctionID.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using UIDataManage.Entity;
using Xunit;

namespace UIControlManage.Tests
{
    public class DockPanelCreatorTests
    {
        /// <summary>
        /// Gives a visible, enabled panel record whose Name and Caption are both the given caption.
        /// </summary>
        static UIDockPanel Panel(int group, string caption, int functionID)
        {
            return new UIDockPanel() { Group = group, Name = caption, Caption = caption, Visable = true, Enabled = true, FunctionID = functionID };
        }

        [Fact]
        public void PanelsBecomeTabbedNestedRootPanels()
        {
            // Group 1 is a left root with two panels, group 2 refers to root group 3, and group 4
            // is hidden, so its panel is expected not to appear.
            var groups = new List<UIPanelGroup>()
            {
                new UIPanelGroup() { Group = 1, Visible = true, RefGroup = -1, RefPos = (int)DockingStyle.Left },
                new UIPanelGroup() { Group = 2, Visible = true, RefGroup = 3, RefPos = (int)DockingStyle.Bottom },
                new UIPanelGroup() { Group = 3, Visible = true, RefGroup = -1, RefPos = (int)DockingStyle.Right },
                new UIPanelGroup() { Group = 4, Visible = false, RefGroup = -1 },
            };
            // Function 99 gives no control, so its panel is left out.
            var panels = new List<UIDockPanel>() { Panel(1, "Log", 20), Panel(1, "Empty", -1), Panel(2, "Side", 20), Panel(2, "None", 99), Panel(4, "Hidden", 20) };
            var manager = new DockManager();
            DockPanelCreator.CreateDockPanels(groups, panels, manager);

            Assert.Equal(2, manager.RootPanels.Count);
            var tabbed = manager.RootPanels[0];
            Assert.True(tabbed.Tabbed);
            Assert.Equal(DockingStyle.Left, tabbed.Dock);
            var tabs = tabbed.Controls.OfType<DockPanel>().ToList();
            Assert.Equal(new[] { "Log", "Empty" }, tabs.Select(t => t.Text));
            Assert.Same(tabs[0], tabbed.ActiveChild);
            // Function 20 is expected to supply a TextBox inside the panel's container, while
            // FunctionID -1 leaves the container empty.
            Assert.IsType<TextBox>(tabs[0].Controls.OfType<ControlContainer>().Single().Controls.Cast<Control>().Single());
            Assert.Empty(tabs[1].Controls.OfType<ControlContainer>().Single().Controls);

            // Group 2 stands alone in group 3, so its panel takes group 3's side.
            var side = manager.RootPanels[1];
            Assert.Equal("Side", side.Text);
            Assert.False(side.Tabbed);
            Assert.Equal(DockingStyle.Right, side.Dock);
        }

        [Fact]
        public void NothingIsDockedWithoutARootGroup()
        {
            var groups = new List<UIPanelGroup>()
            {
                new UIPanelGroup() { Group = 1, Visible = true, RefGroup = 5 },
                new UIPanelGroup() { Group = 5, Visible = true, RefGroup = 1 },
            };
            var manager = new DockManager();
            // Groups 1 and 5 refer to each other and neither has RefGroup -1, so no group is a
            // root and the panel has nowhere to dock.
            DockPanelCreator.CreateDockPanels(groups, new List<UIDockPanel>() { Panel(1, "Log", 20) }, manager);

            Assert.Empty(manager.RootPanels);
        }
    }
}

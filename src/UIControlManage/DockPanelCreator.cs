/*
 * Builds DevExpress dock panels from configured panel and group records and attaches them to a
 * DockManager. Panel records are grouped by group id, and each group's visible, enabled panels
 * become one leaf panel, tabbed when there are several. The parent links and dock positions in the
 * group records are then walked upward from those leaf groups to form a tree rooted at -1. Each
 * child of the root becomes a root dock panel, with container panels nested for groups that have
 * several children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraBars.Docking;

using UIDataManage.Entity;
using DotNetUtility;
using BAS.Resources;

namespace UIControlManage
{
    public class DockPanelCreator
    {
        /// <summary>
        /// Nothing is added when no group produced a panel. A group tree without a root -1 is
        /// logged and adds an empty array.
        /// </summary>
        public static void CreateDockPanels(List<UIPanelGroup> groups, List<UIDockPanel> panelInfos, DevExpress.XtraBars.Docking.DockManager dockManager)
        {
            var panels = CreatePanels(groups, panelInfos);
            if (panels.Count == 0) return;

            var rootPanels = CreateRootPanelContainer(panels, groups);
            dockManager.RootPanels.AddRange(rootPanels);
        }

        /// <summary>
        /// Returns one panel per group id that produced at least one tab. A group with no group
        /// record is still built; only a record marked invisible skips it.
        /// </summary>
        private static Dictionary<int, DockPanel> CreatePanels(List<UIPanelGroup> groups, List<UIDockPanel> panelInfos)
        {
            var panelList = new Dictionary<int, DockPanel>();
            foreach (var gp in (from p in panelInfos orderby p.Group select p).GroupBy(p => p.Group))
            {
                var groupInfo = groups.FirstOrDefault(p => p.Group == gp.Key);
                if (groupInfo != null && !groupInfo.Visible) continue;

                var panelTabs = CreateGroupPanels(gp);

                if (null == panelTabs) continue;

                // Several tabs go into a tabbed host panel with the first tab active, while a
                // single tab is used directly with no host.
                if (panelTabs.Count > 1)
                {
                    var gpPanel = new DockPanel();
                    gpPanel.ActiveChild = panelTabs[0];
                    gpPanel.Controls.AddRange(panelTabs.ToArray());
                    gpPanel.Tabbed = true;
                    gpPanel.Dock = DockingStyle.Left;
                    gpPanel.Options.ShowMaximizeButton = false;
                    
                    panelList.Add(gp.Key, gpPanel);
                }
                else
                {
                    panelTabs[0].Dock = DockingStyle.Left;
                    panelList.Add(gp.Key, panelTabs[0]);
                }
            }
            return panelList;
        }

        /// <summary>
        /// Returns null rather than an empty list when no panel is both visible and enabled, or
        /// when every plugin failed, and CreatePanels then skips the group.
        /// </summary>
        private static List<DockPanel> CreateGroupPanels(IGrouping<int, UIDockPanel> gp)
        {
            List<DockPanel> panelTabs = null;
            foreach (var p in gp)
            {
                Control plugin = null;
                if (p.Visable && p.Enabled)
                {
                    // A FunctionID of -1 gives an empty panel. Otherwise the configured method
                    // must return a Control, and a null or non-Control result drops only this
                    // panel.
                    if (-1 != p.FunctionID)
                    {
                        plugin = MethodManage.Instance.InvokeMethod(p.FunctionID) as Control;
                        if (null == plugin)
                        {
                            LogHelper.Instance.ErrorFormat("浮动面板创建控件失败：PanelName = {0}, FunctionID = {1}", ResMng.StrRes().GetString(p.Caption), p.FunctionID);
                            continue;
                        }
                    }

                    var panel = new DockPanel() { Name = p.Name, Text = ResMng.StrRes().GetString(p.Caption), Dock = DockingStyle.Fill };
                    var container = new ControlContainer();
                    panel.Controls.Add(container);
                    if (null != plugin)
                    {
                        plugin.Dock = DockStyle.Fill;
                        container.Controls.Add(plugin);
                    }

                    if (null == panelTabs)
                    {
                        panelTabs = new List<DockPanel>();
                    }
                    panelTabs.Add(panel);
                }
            }
            return panelTabs;
        }

        /// <summary>
        /// Each direct child of root -1 in the group tree becomes one root panel with a width of
        /// 300.
        /// </summary>
        private static DockPanel[] CreateRootPanelContainer(Dictionary<int, DockPanel> leafPanels, List<UIPanelGroup> groups)
        {
            var containerList = new List<DockPanel>();
            var refTree = CreateGroupTree(groups, leafPanels.Select(p => p.Key));
            if (!refTree.Contains(-1))
            {
                LogHelper.Instance.Error("DockPanel分组信息未找到根节点分组！");
                return containerList.ToArray();
            }

            foreach (var g in refTree[-1])
            {
                var gPanel = CreateTreeGroupPanel(g, refTree, leafPanels);
                if (null != gPanel)
                {
                    gPanel.Width = 300;
                    containerList.Add(gPanel);
                }
            }

            return containerList.ToArray();
        }

        /// <summary>
        /// The group tuple holds the parent id, the group id and a dock style. The method returns a
        /// leaf panel, a single usable child, a new container, or null.
        /// </summary>
        private static DockPanel CreateTreeGroupPanel(Tuple<int, int, DockingStyle> group, ILookup<int, Tuple<int, int, DockingStyle>> refTree, Dictionary<int, DockPanel> leafPanels)
        {
            DockPanel leafPanel = null;
            // A leaf match wins even if the group also has children in the tree.
            if (leafPanels.TryGetValue(group.Item2, out leafPanel))
            {
                leafPanel.Dock = group.Item3;
                return leafPanel;
            }
            // Handles the (-1, -1) entry that CreateParentGroupTree adds when its walk reaches the
            // root and no group record has id -1, so the root is not built as its own child.
            if (-1 == group.Item2) return null;

            if (!refTree.Contains(group.Item2))
            {
                LogHelper.Instance.ErrorFormat("存在无法创建的浮动面板分组：group = {0}", group.Item2);
            }

            // For an id with no entries the lookup gives an empty sequence, so a group logged
            // above falls through to return null.
            var children = refTree[group.Item2];
            // A group with exactly one child adds no container: the child panel is returned
            // carrying this group's dock style.
            if (1 == children.Count())
            {
                var child = CreateTreeGroupPanel(children.First(), refTree, leafPanels);
                if (null == child)
                {
                    LogHelper.Instance.ErrorFormat("无法正确创建子分组浮动栏：childGroup = {0}", children.First().Item2);
                    return null;
                }

                child.Dock = group.Item3;
                return child;
            }
            // The container is created only when a first child succeeds, so a group whose children
            // all fail returns null. Example: leaves 3 and 4 with parent 2 under root give a panel
            // for group 2 holding both, each docked by its own RefPos.
            DockPanel groupPanel = null;
            foreach (var gp in children)
            {
                var childPanel = CreateTreeGroupPanel(gp, refTree, leafPanels);
                if (null == childPanel) continue;

                if (null == groupPanel)
                {
                    groupPanel = new DockPanel();
                    groupPanel.Dock = group.Item3;
                    groupPanel.Options.ShowMaximizeButton = false;
                }

                groupPanel.Controls.Add(childPanel);
            }

            // A container holding one child is still returned and only logged.
            if (null == groupPanel || groupPanel.Controls.Count <= 1)
                LogHelper.Instance.ErrorFormat("子分组无法创建有效的浮动栏：group = {0}", group.Item2);

            return groupPanel;
        }

        /// <summary>
        /// The lookup maps a parent id to the (parent, child, dock style) entries beneath it.
        /// </summary>
        private static ILookup<int, Tuple<int, int, DockingStyle>> CreateGroupTree(List<UIPanelGroup> groups, IEnumerable<int> panelGroups)
        {
            var refTree = new List<Tuple<int, int, DockingStyle>>();
            foreach (var gp in panelGroups)
                CreateParentGroupTree(gp, groups, refTree);

            return refTree.ToLookup(p => p.Item1);
        }

        /// <summary>
        /// Adds the edge from this group to its parent and recurses upward. A group with no record
        /// hangs directly under root -1, docked left. Example: leaf 3 with RefGroup 2, and group 2
        /// with RefGroup -1, adds (2,3), then (-1,2), then (-1,-1,Left) when -1 has no record.
        /// </summary>
        private static void CreateParentGroupTree(int group, List<UIPanelGroup> groups, List<Tuple<int, int, DockingStyle>> refTree)
        {
            var groupInfo = groups.FirstOrDefault(p => p.Group == group);
            if (null == groupInfo)
            {
                refTree.Add(new Tuple<int, int, DockingStyle>(-1, group, DockingStyle.Left));
                return;
            }
            // RefPos is cast directly to DockingStyle.
            refTree.Add(new Tuple<int, int, DockingStyle>(groupInfo.RefGroup, group, (DockingStyle)groupInfo.RefPos));
            // Climbing stops once the parent already appears as a child, so sibling leaves share
            // one chain and a parent cycle ends after one pass.
            if (!refTree.Exists(p => p.Item2 == groupInfo.RefGroup))
            {
                CreateParentGroupTree(groupInfo.RefGroup, groups, refTree);
            }
        }
    }
}

/*
 * Builds DevExpress ribbon user interfaces from configuration records and wires their items to
 * configured functions. The static path starts at CreateRibbonControl, which builds either an
 * application menu or a backstage view. It then walks the flat lists in RibbonConfigInfos: visible
 * pages for the ribbon, visible groups per page, top-level controls per group, and nested menu
 * children through CreateBarItem and the _itemCreators table. Along the way it links any item
 * whose control is in the quick list to the quick access toolbar. Built items carry their
 * UIControl in Tag; the click handlers use it to call MethodManage with FuncationID, and the group
 * add and remove methods use it to match existing links by ID. The instance methods build single
 * ribbons, pages, groups and items from their records and leave placing them to the caller.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using UIDataManage.Entity;
using System.Windows.Forms;
using BAS.Resources;

namespace UIControlManage
{
    /// <summary>
    /// ribbon配置信息
    /// </summary>
    public class RibbonConfigInfos
    {
        /// <summary>
        /// ribbon
        /// </summary>
        public List<UIRibbon> ribbonInfList;
        /// <summary>
        /// 页
        /// </summary>
        public List<UIPage> pageInfList;
        /// <summary>
        /// 组
        /// </summary>
        public List<UIGroup> groupInfList;
        /// <summary>
        /// 控件
        /// </summary>
        public List<UIControl> ctrlInfList;
        /// <summary>
        /// 按钮
        /// </summary>
        public List<UIButton> buttonList;
        /// <summary>
        /// cheak
        /// </summary>
        public List<UICheck> checkList;
        /// <summary>
        /// 菜单
        /// </summary>
        public List<UIMenu> menuList;
        /// <summary>
        ///  快捷菜单
        /// </summary>
        public List<UIQuickAccessToolbar> quickList;
        /// <summary>
        /// 开始按钮
        /// </summary>
        public List<UIStartButton> startBtnList;
        /// <summary>
        /// 后置按钮
        /// </summary>
        public List<UIBackstageItem> appbtnBackstageItems;
    }
    /// <summary>
    /// Static members build a whole ribbon from RibbonConfigInfos and patch button groups
    /// afterwards; instance members build one piece at a time from a single record, and the static
    /// handlers serve items from both paths.
    /// </summary>
    public class CreateControl
    {
        public static System.ComponentModel.ComponentResourceManager Resources;
        /// <summary>
        /// Builds a complete ribbon for one UIRibbon record. Style is cast straight from the stored
        /// integer to RibbonControlStyle, so the configured value must match that enum. Pages are
        /// built before the quick toolbar pass, so grouped controls are linked to the toolbar as
        /// their groups are built and ungrouped toolbar controls are appended afterwards.
        /// </summary>
        public static RibbonControl CreateRibbonControl(UIRibbon info, RibbonConfigInfos ris)
        {
            RibbonControl ribbon = new RibbonControl();
            ribbon.MdiMergeStyle = RibbonMdiMergeStyle.Always;
            ribbon.Name = info.Name;
            ribbon.Visible = info.Visable;
            ribbon.RibbonStyle = (RibbonControlStyle)info.Style;
            ribbon.ShowQatLocationSelector = info.IsQATLocation;
            ribbon.OptionsTouch.ShowTouchUISelectorInQAT = info.IsTouchUI;
            ribbon.OptionsTouch.ShowTouchUISelectorVisibilityItemInQATMenu = info.IsTouchUI;
            // Registers the ribbon's own expand/collapse item in its Items collection.
            ribbon.Items.Add(ribbon.ExpandCollapseItem);
            // IsAppMenu chooses between an application menu fed from startBtnList and a backstage
            // view fed from appbtnBackstageItems; only one of the two is built.
            if (info.IsAppMenu)
            {
                AppButtonItemCreator.CreateAppMenuItem(ribbon, info.ID, ris.startBtnList);
            }
            else
            {
                AppButtonItemCreator.CreateBackstageItem(ribbon, info.ID, ris.appbtnBackstageItems);
            }
            CreateRibbonPages(ribbon, info.ID, ris);
            AddQuickAccessToolbar(ris, ribbon);
            return ribbon;
        }

        /// <summary>
        /// 添加Ribbon按钮
        /// </summary>
        /// <param name="ribbon"></param>
        /// <param name="groupID"></param>
        /// <param name="controls"></param>
        public static void AddRibbonPageGroupButtons(RibbonControl ribbon, int groupID, List<UIControl> controls)
        {
            var pageGroup = FindRibbonPageGroup(ribbon, groupID);
            if (pageGroup == null) return;
            // IDs of already linked controls are collected here so the second loop can skip them;
            // new links are only added after the enumeration of ItemLinks has finished.
            var items = new List<UIControl>();
            foreach (BarItemLink link in pageGroup.ItemLinks)
            {
                var ci = link.Item.Tag as UIControl;
                if (ci == null) continue;
                items.Add(ci);
                var ctrl = controls.FirstOrDefault(p => p.ID == ci.ID);
                if (ctrl != null)
                {
                    link.Item.Caption = ResMng.StrRes().GetString(ctrl.Caption);
                    link.Item.Tag = ctrl;
                }
            }
            for (int i = 0; i < controls.Count; i++)
            {
                if (!items.Any(p => p.ID == controls[i].ID))
                {
                    pageGroup.ItemLinks.Add(CreateButtonBarItem(controls[i]));
                }
            }
        }

        /// <summary>
        /// 删除Ribbon按钮
        /// </summary>
        /// <param name="ribbon"></param>
        /// <param name="groupID"></param>
        /// <param name="controls"></param>
        public static void RemoveRibbonPageGroupButtons(RibbonControl ribbon, int groupID, List<UIControl> controls)
        {
            var pageGroup = FindRibbonPageGroup(ribbon, groupID);
            if (pageGroup == null) return;
            var items = new List<BarItemLink>();
            foreach (BarItemLink link in pageGroup.ItemLinks)
            {
                var ci = link.Item.Tag as UIControl;
                if (ci == null) continue;
                if (controls.Any(p => p.ID == ci.ID))
                {
                    items.Add(link);
                }
            }
            for (int i = 0; i < items.Count; i++)
            {
                pageGroup.ItemLinks.Remove(items[i]);
            }
        }
        /// <summary>
        /// 查找RibbonPageGroup
        /// </summary>
        /// <param name="ribbon"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        static RibbonPageGroup FindRibbonPageGroup(RibbonControl ribbon, int groupId)
        {
            foreach (RibbonPage item in ribbon.Pages)
            {
                foreach (RibbonPageGroup group in item.Groups)
                {
                    var g = group.Tag as UIGroup;
                    if (g != null && g.ID == groupId)
                    {
                        return group;
                    }
                }
            }
            return null;
        }

        #region 创建界面控件
        /// <summary>
        /// 后置按钮中的快捷按钮
        /// </summary>
        /// <param name="ris"></param>
        /// <param name="ribbon"></param>
        static void AddQuickAccessToolbar(RibbonConfigInfos ris, RibbonControl ribbon)
        {
            if (ris.quickList == null || ris.quickList.Count == 0) return;
            foreach (var toolbar in ris.quickList.OrderBy(d => d.OrderIndex))
            {
                var ci = ris.ctrlInfList.FirstOrDefault(f => f.ID == toolbar.ControlID && f.GroupID == -1);
                if (ci != null)
                {
                    CreateBarItem(ci, ribbon, ris);
                }
            }
        }
        /// <summary>
        /// 后置按钮中的快捷按钮
        /// </summary>
        /// <param name="ris"></param>
        /// <param name="ribbon"></param>
        /// <param name="item"></param>
        static void AddQuickAccessToolbar(RibbonConfigInfos ris, RibbonControl ribbon, DevExpress.XtraBars.BarItem item)
        {
            if (ris.quickList == null || ris.quickList.Count == 0) return;
            var ci = item.Tag as UIControl;
            if (ci != null && ris.quickList.Any(d => d.ControlID == ci.ID))
            {
                ribbon.QuickToolbarItemLinks.Add(item);
            }
        }
        /// <summary>
        /// 创建Ribbon界面页面
        /// </summary>
        /// <param name="ribbon"></param>
        /// <param name="id"></param>
        /// <param name="ris"></param>
        static void CreateRibbonPages(RibbonControl ribbon, int id, RibbonConfigInfos ris)
        {
            foreach (UIPage pi in ris.pageInfList.Where(p => p.RibbonID == id && p.Visable).OrderBy(p => p.OrderIndex))
            {
                CreateRibbonPage(ribbon, pi, ris);
            }
        }
        /// <summary>
        /// 创建Ribbon界面页面
        /// </summary>
        /// <param name="ribbon"></param>
        /// <param name="pi"></param>
        /// <param name="ris"></param>
        static void CreateRibbonPage(RibbonControl ribbon, UIPage pi, RibbonConfigInfos ris)
        {
            RibbonPage rp = new RibbonPage();
            rp.Name = pi.Name;
            rp.Text = ResMng.StrRes().GetString(pi.Caption);
            foreach (UIGroup gi in ris.groupInfList.Where(p => p.Visable && p.PageID == pi.ID).OrderBy(p => p.OrderIndex))
            {
                CreatePageGroup(ribbon, rp, gi, ris);
            }
            ribbon.Pages.Add(rp);
        }
        /// <summary>
        /// 创建Ribbon组
        /// </summary>
        /// <param name="ribbon"></param>
        /// <param name="page"></param>
        /// <param name="gi"></param>
        /// <param name="ris"></param>
        static void CreatePageGroup(RibbonControl ribbon, RibbonPage page, UIGroup gi, RibbonConfigInfos ris)
        {
            RibbonPageGroup group = new RibbonPageGroup();
            group.Name = gi.Name;
            group.Text = ResMng.StrRes().GetString(gi.Caption);
            group.ShowCaptionButton = false;
            group.AllowTextClipping = false;
            group.Tag = gi;
            foreach (UIControl ci in ris.ctrlInfList
                .Where(p => p.GroupID == gi.ID && p.ParentCtrlID == 0)
                .OrderBy(p => p.OrderIndex))
            {
                var barItem = CreateBarItem(ci, ribbon, ris);
                if (barItem != null)
                {
                    // BeginGroup starts a new visual group before this link; controls that
                    // CreateBarItem rejects with null are simply not linked.
                    group.ItemLinks.Add(barItem, ci.BeginGroup);
                }
            }
            page.Groups.Add(group);
        }

        /// <summary>
        /// Signature shared by every entry in _itemCreators, so one lookup can build any supported
        /// control type with access to the ribbon and the full configuration.
        /// </summary>
        public delegate DevExpress.XtraBars.BarItem DevBarItemCreator(UIControl ci, RibbonControl ribbon, RibbonConfigInfos ris);

        /// <summary>
        /// Maps control types to their builders; a CtrlType without an entry makes CreateBarItem
        /// return null, so such controls are skipped.
        /// </summary>
        public static Dictionary<ControlType, DevBarItemCreator> _itemCreators = new Dictionary<ControlType, DevBarItemCreator>
        {
            {ControlType.Button, CreateButtonBarItem},
            {ControlType.Check,CreateCheckBarItem},
            {ControlType.Menu,CreateSubItem}
        };
        /// <summary>
        /// 创建Ribbon按钮
        /// </summary>
        /// <param name="ci"></param>
        /// <param name="ribbon"></param>
        /// <param name="ris"></param>
        /// <returns></returns>
        static DevExpress.XtraBars.BarItem CreateBarItem(UIControl ci, RibbonControl ribbon, RibbonConfigInfos ris)
        {
            DevBarItemCreator creator = null;
            if (_itemCreators.TryGetValue(ci.CtrlType, out creator))
            {
                var result = creator(ci, ribbon, ris);
                if (null != result) AddQuickAccessToolbar(ris, ribbon, result);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Adapter with the DevBarItemCreator signature; a plain button needs neither the ribbon
        /// nor the configuration.
        /// </summary>
        static DevExpress.XtraBars.BarItem CreateButtonBarItem(UIControl ci, RibbonControl ribbon, RibbonConfigInfos ris)
        {
            return CreateButtonBarItem(ci);
        }

        /// <summary>
        /// 创建Ribbon按钮
        /// </summary>
        /// <param name="ci"></param>
        /// <returns></returns>
        private static DevExpress.XtraBars.BarItem CreateButtonBarItem(UIControl ci)
        {
            BarButtonItem bbi = new BarButtonItem();
            InitBarItemProperty(ci, bbi);
            bbi.ItemClick += item_ItemClick;
            return bbi;
        }
        /// <summary>
        /// 创建Ribbon复选框
        /// </summary>
        /// <param name="ci"></param>
        /// <param name="ribbon"></param>
        /// <param name="ris"></param>
        /// <returns></returns>
        private static DevExpress.XtraBars.BarItem CreateCheckBarItem(UIControl ci, RibbonControl ribbon, RibbonConfigInfos ris)
        {
            var check = ris.checkList.FirstOrDefault(p => p.ControlID == ci.ID);
            if (check == null) return null;
            BarCheckItem bci = new BarCheckItem();
            InitBarItemProperty(ci, bci);
            bci.CheckBoxVisibility = (DevExpress.XtraBars.CheckBoxVisibility)check.CheckBoxVisibility;
            bci.Checked = check.IsChecked;
            bci.CheckedChanged += item_CheckedChanged;
            ribbon.Items.Add(bci);
            return bci;
        }

        /// <summary>
        /// 创建Ribbon下拉菜单
        /// </summary>
        /// <param name="ci"></param>
        /// <param name="ribbon"></param>
        /// <param name="ris"></param>
        /// <returns></returns>
        static DevExpress.XtraBars.BarItem CreateSubItem(UIControl ci, RibbonControl ribbon, RibbonConfigInfos ris)
        {
            if (!ris.buttonList.Exists(p => p.ControlID == ci.ID)) return null; //Menu 下没有按钮
            var bsi = new BarSubItem();
            InitBarItemProperty(ci, bsi);
            foreach (UIControl cii in ris.ctrlInfList.Where(p => p.ParentCtrlID == ci.ID))
            {
                var barItem = CreateBarItem(cii, ribbon, ris);
                if (barItem != null)
                {
                    bsi.ItemLinks.Add(barItem, cii.BeginGroup);
                }
            }
            ribbon.Items.Add(bsi);
            return bsi;
        }

        /// <summary>
        /// 初始化Item
        /// </summary>
        /// <param name="ci"></param>
        /// <param name="item"></param>
        private static void InitBarItemProperty(UIControl ci, BarItem item)
        {
            item.Caption = ResMng.StrRes().GetString(ci.Caption);
            item.Name = ci.Name;
            item.Glyph = item.LargeGlyph = ResMng.ImgRes().GetImage(ci.Glyph);
            item.RibbonStyle = (RibbonItemStyles.SmallWithText |
                                RibbonItemStyles.SmallWithoutText |
                                RibbonItemStyles.Large);
            if (!ci.Visable) item.Visibility = BarItemVisibility.Never;
            item.Enabled = ci.Enabled;
            item.Tag = ci;
        }

        #endregion
        #region 只创建一次界面控件
        /// <summary>
        /// 创建Ribbon控件
        /// </summary>
        /// <param name="data">Ribbon信息</param>
        /// <param name="pageList">功能控件界面</param>
        /// <param name="items">系统标准控件</param>
        /// <returns></returns>
        public RibbonControl CreateRibbonControl(UIRibbon data, RibbonPage[] pageList, List<BarItem> items)
        {
            RibbonControl ribbon = new RibbonControl();
            ribbon.Name = data.Name;
            ribbon.Visible = data.Visable;
            ribbon.RibbonStyle = RibbonControlStyle.Office2010;
            ribbon.Items.Add(ribbon.ExpandCollapseItem);
            ribbon.Items.AddRange(items.ToArray());
            ribbon.Pages.AddRange(pageList);
            return ribbon;
        }

        /// <summary>
        /// 创建Ribbon界面页面
        /// </summary>
        /// <param name="data">界面页面信息</param>
        /// <returns></returns>
        public RibbonPage CreateRibbonPage(UIPage data)
        {
            RibbonPage rp = new RibbonPage();
            rp.Name = data.Name;
            rp.Text = ResMng.StrRes().GetString(data.Caption);
            rp.Visible = data.Visable;
            rp.Tag = data.RibbonID;
            return rp;
        }

        /// <summary>
        /// 创建Ribbon组
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public RibbonPageGroup CreateRibbonPageGroup(UIGroup data)
        {
            RibbonPageGroup group = new RibbonPageGroup();
            group.Name = data.Name;
            group.ShowCaptionButton = false;
            group.AllowTextClipping = false;
            group.Text = ResMng.StrRes().GetString(data.Caption);
            group.Tag = data.PageID;
            return group;
        }

        /// <summary>
        /// Builds a single item from a control record and the detail record that matches it by
        /// ControlID; the result is not added to any ribbon or group.
        /// </summary>
        public BarItem CreateBarItem(UIControl data, List<UIButton> buttonInfList, List<UICheck> checkInfList, List<UIMenu> menuInfList)
        {
            BarItem bi = null;
            // Control types other than Button, Check and Menu return null. When no matching detail
            // record exists, an empty default record is used, so the item is still built.
            if (data.CtrlType == ControlType.Button)
            {
                UIButton bd = buttonInfList.FirstOrDefault(f => f.ControlID == data.ID);
                if (bd == null)
                {
                    bd = new UIButton();
                }
                bi = CreateBarButtonItem(bd, data);
            }
            else if (data.CtrlType == ControlType.Check)
            {
                UICheck cd = checkInfList.FirstOrDefault(f => f.ControlID == data.ID);
                if (cd == null)
                {
                    cd = new UICheck();
                }
                bi = CreateBarCheckItem(cd, data);
            }
            else if (data.CtrlType == ControlType.Menu)
            {
                UIMenu md = menuInfList.FirstOrDefault(f => f.ControlID == data.ID);
                if (md == null)
                {
                    md = new UIMenu();
                }
                bi = CreateBarSubItem(md, data);
            }
            return bi;
        }

        /// <summary>
        /// 创建BarButtonItem
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BarButtonItem CreateBarButtonItem(UIButton data, UIControl controlData)
        {
            BarButtonItem bbi = new BarButtonItem();
            bbi.Caption = ResMng.StrRes().GetString(controlData.Caption);
            bbi.Name = controlData.Name;
            bbi.Glyph = bbi.LargeGlyph = ResMng.ImgRes().GetImage(controlData.Glyph);
            bbi.RibbonStyle = (RibbonItemStyles.SmallWithText |
                                RibbonItemStyles.SmallWithoutText |
                                RibbonItemStyles.Large);
            bbi.Tag = controlData;
            if (!controlData.Visable) { bbi.Visibility = BarItemVisibility.Never; }
            bbi.Enabled = controlData.Enabled;
            bbi.ItemClick += item_ItemClick;
            return bbi;
        }

        /// <summary>
        /// Shared click handler for buttons from both paths. It acts only on BarButtonItem sources
        /// whose Tag is a UIControl and passes that control's FuncationID to MethodManage with no
        /// arguments; anything else is ignored.
        /// </summary>
        public static void item_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarButtonItem button = e.Item as BarButtonItem;
            if (button == null || button.Tag == null) return;
            UIControl data = button.Tag as UIControl;
            if (data != null) MethodManage.Instance.InvokeMethod(data.FuncationID);
        }

        /// <summary>
        /// 创建BarCheckItem
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BarCheckItem CreateBarCheckItem(UICheck data, UIControl controlData)
        {
            BarCheckItem bci = new BarCheckItem();
            bci.Caption = ResMng.StrRes().GetString(controlData.Caption);
            bci.Glyph = bci.LargeGlyph = ResMng.ImgRes().GetImage(controlData.Glyph);
            bci.RibbonStyle = (RibbonItemStyles.SmallWithText |
                                RibbonItemStyles.SmallWithoutText |
                                RibbonItemStyles.Large);
            bci.Tag = controlData;
            if (!controlData.Visable) { bci.Visibility = BarItemVisibility.Never; }
            bci.Enabled = controlData.Enabled;
            if (data.CheckBoxVisibility == 1)
            {
                bci.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            }
            else if (data.CheckBoxVisibility == 2)
            {
                bci.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.AfterText;
            }
            else
            {
                bci.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.None;
            }
            bci.Checked = data.IsChecked;
            bci.CheckedChanged += item_CheckedChanged;
            return bci;
        }
        /// <summary>
        /// 复选框单击方法执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void item_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            BarCheckItem button = e.Item as BarCheckItem;
            if (button == null || button.Tag == null) return;
            UIControl data = button.Tag as UIControl;
            if (data != null) MethodManage.Instance.InvokeMethod(data.FuncationID, new object[] { button.Checked, button });
        }

        /// <summary>
        /// 创建BarSubItem
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BarSubItem CreateBarSubItem(UIMenu data, UIControl controlData)
        {
            BarSubItem bsi = new BarSubItem();
            bsi.Caption = ResMng.StrRes().GetString(controlData.Caption);
            bsi.Name = controlData.Name;
            bsi.Glyph = bsi.LargeGlyph = ResMng.ImgRes().GetImage(controlData.Glyph);
            bsi.RibbonStyle = (RibbonItemStyles.SmallWithText |
                                RibbonItemStyles.SmallWithoutText |
                                RibbonItemStyles.Large);
            bsi.Tag = controlData;
            if (!controlData.Visable) { bsi.Visibility = BarItemVisibility.Never; }
            bsi.Enabled = controlData.Enabled;
            bsi.ItemClick += item_MenuClick;
            return bsi;
        }

        /// <summary>
        /// Unlike item_ItemClick, this accepts any item type, needing only a UIControl in Tag, and
        /// invokes the function with no arguments.
        /// </summary>
        public static void item_MenuClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag == null) return;
            UIControl data = e.Item.Tag as UIControl;
            if (data != null) MethodManage.Instance.InvokeMethod(data.FuncationID);
        }
        #endregion
    }

    /// <summary>
    /// Pairs a bar item with the ID of its parent entry.
    /// </summary>
    public class MenuItemData
    {
        /// <summary>
        /// 父节点ID
        /// </summary>
        public int ParentId;
        /// <summary>
        /// Menu
        /// </summary>
        public BarItem BarItem;
    }
}

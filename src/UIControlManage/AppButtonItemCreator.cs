/*
 * Builds the application button's drop-down for one ribbon, in one of two forms: an application
 * menu of start buttons, or a backstage view. Both methods keep only the records whose RibbonID
 * matches, order them by OrderIndex and assign ribbon.ApplicationButtonDropDownControl, so if both
 * run, the later call wins. Backstage entries resolve their caption and image keys through ResMng
 * and carry their record in Tag, so the click handler can run its FuncationID through
 * MethodManage.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars.Ribbon;
using UIDataManage.Entity;
using BAS.Resources;

namespace UIControlManage
{
    /// <summary>
    /// Builds the application button's drop-down of a ribbon from that ribbon's records, one entry
    /// a record in ascending OrderIndex; clicking an entry runs the record's function.
    /// </summary>
    public class AppButtonItemCreator
    {
        /// <summary>
        /// 开始按钮：应用菜单
        /// </summary>
        public static void CreateAppMenuItem(RibbonControl ribbon, int ribbonID, List<UIStartButton> startButtons)
        {
            // With no matching record, the method returns before touching the ribbon, so any
            // drop-down set earlier stays.
            if (null == startButtons || !startButtons.Any(p => p.RibbonID == ribbonID)) return;
            var menu = new ApplicationMenu();
            var creator = new CreateControl();
            // OrderBy is stable, so records with equal OrderIndex keep their file order.
            foreach (var sb in startButtons.Where(p => p.RibbonID == ribbonID).OrderBy(p => p.OrderIndex))
            {
                // BeginGroup puts a separator before this entry's link.
                menu.ItemLinks.Add(creator.CreateBarButtonItem(new UIButton(), sb), sb.BeginGroup);
            }
            ribbon.ApplicationButtonDropDownControl = menu;
        }

        /// <summary>
        /// 后置按钮：后台视图
        /// </summary>
        public static void CreateBackstageItem(RibbonControl ribbon, int ribbonID, List<UIBackstageItem> backstageItems)
        {
            if (null == backstageItems || !backstageItems.Any(p => p.RibbonID == ribbonID)) return;
            var backstage = new BackstageViewControl();
            foreach (var bi in backstageItems.Where(p => p.RibbonID == ribbonID).OrderBy(p => p.OrderIndex))
            {
                var item = new BackstageViewButtonItem();
                item.Caption = ResMng.StrRes().GetString(bi.Caption);
                item.Glyph = ResMng.ImgRes().GetImage(bi.Glyph);
                // The handler casts Tag back to UIControl, which UIBackstageItem derives from.
                item.Tag = bi;
                item.ItemClick += backstageItem_ItemClick;
                backstage.Items.Add(item);
            }
            ribbon.ApplicationButtonDropDownControl = backstage;
        }

        static void backstageItem_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            // A Tag that is not a UIControl gives null here, and the click does nothing.
            UIControl data = e.Item.Tag as UIControl;
            if (data != null) MethodManage.Instance.InvokeMethod(data.FuncationID);
        }
    }
}

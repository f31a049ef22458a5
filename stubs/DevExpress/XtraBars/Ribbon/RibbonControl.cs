// Stand-in for the DevExpress WinForms suite's ribbon, which no registry here serves: the members
// this project calls, shown with plain WinForms controls.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Shows a strip with the application button, the quick toolbar and the expand/collapse item
    /// above a tab for each visible page, whose groups stand as captioned rows of their links.
    /// </summary>
    public class RibbonControl : Control
    {
        private const int ExpandedHeight = 150;
        private readonly ToolStrip topStrip = new ToolStrip() { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };

        public RibbonControl()
        {
            this.Dock = DockStyle.Top;
            this.Height = ExpandedHeight;
            this.OptionsTouch = new RibbonOptionsTouch();
            this.Items = new List<BarItem>();
            this.Pages = new List<RibbonPage>();
            this.QuickToolbarItemLinks = new BarItemLinkCollection();
            this.ExpandCollapseItem = new BarButtonItem() { Caption = "^" };
            // Collapsing leaves the top strip alone in view.
            this.ExpandCollapseItem.ItemClick += (s, e) => this.Height = this.Height == ExpandedHeight ? this.topStrip.Height : ExpandedHeight;
        }

        public RibbonMdiMergeStyle MdiMergeStyle { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public bool ShowQatLocationSelector { get; set; }
        public RibbonOptionsTouch OptionsTouch { get; private set; }
        public BarButtonItem ExpandCollapseItem { get; private set; }
        public List<BarItem> Items { get; private set; }
        public List<RibbonPage> Pages { get; private set; }
        public BarItemLinkCollection QuickToolbarItemLinks { get; private set; }

        /// <summary>
        /// What the application button drops down: an ApplicationMenu or a BackstageViewControl.
        /// </summary>
        public object ApplicationButtonDropDownControl { get; set; }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            var pageTabs = new TabControl() { Dock = DockStyle.Fill };
            foreach (RibbonPage page in this.Pages.Where(p => p.Visible))
            {
                var groups = new FlowLayoutPanel() { Dock = DockStyle.Fill };
                foreach (RibbonPageGroup group in page.Groups)
                {
                    groups.Controls.Add(ShowGroup(group));
                }
                var tab = new TabPage(page.Text);
                tab.Controls.Add(groups);
                pageTabs.TabPages.Add(tab);
            }

            ShowLinks(this.topStrip.Items, this.QuickToolbarItemLinks, false);
            var appButton = new ToolStripDropDownButton("File") { Available = null != this.ApplicationButtonDropDownControl };
            var menu = this.ApplicationButtonDropDownControl as ApplicationMenu;
            if (null != menu) ShowLinks(appButton.DropDownItems, menu.ItemLinks, true);
            var backstage = this.ApplicationButtonDropDownControl as BackstageViewControl;
            if (null != backstage)
            {
                foreach (var entry in backstage.Items)
                {
                    appButton.DropDownItems.Add(entry.Caption, entry.Glyph, (s, e) => entry.PerformClick());
                }
            }
            this.topStrip.Items.Insert(0, appButton);
            var expand = ShowItem(this.ExpandCollapseItem, false);
            expand.Alignment = ToolStripItemAlignment.Right;
            this.topStrip.Items.Add(expand);

            this.Controls.Add(pageTabs);
            this.Controls.Add(this.topStrip);
        }

        /// <summary>
        /// A group box whose strip is rebuilt whenever the group's links change.
        /// </summary>
        private static Control ShowGroup(RibbonPageGroup group)
        {
            var box = new GroupBox() { Text = group.Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            var strip = new ToolStrip() { Dock = DockStyle.None, GripStyle = ToolStripGripStyle.Hidden, Top = 16, Left = 3 };
            group.ItemLinks.Changed = () => ShowLinks(strip.Items, group.ItemLinks, false);
            group.ItemLinks.Changed();
            box.Controls.Add(strip);
            return box;
        }

        private static void ShowLinks(ToolStripItemCollection views, BarItemLinkCollection links, bool inMenu)
        {
            views.Clear();
            foreach (BarItemLink link in links)
            {
                if (link.BeginGroup) views.Add(new ToolStripSeparator());
                views.Add(ShowItem(link.Item, inMenu));
            }
        }

        /// <summary>
        /// A button for an item, a drop-down of its links for a sub item; a click on it clicks the item.
        /// </summary>
        private static ToolStripItem ShowItem(BarItem item, bool inMenu)
        {
            var sub = item as BarSubItem;
            var view = inMenu ? new ToolStripMenuItem() : null != sub ? new ToolStripDropDownButton() : (ToolStripItem)new ToolStripButton();
            if (null != sub) ShowLinks(((ToolStripDropDownItem)view).DropDownItems, sub.ItemLinks, true);
            view.Text = Label(item);
            view.Image = item.Glyph;
            view.Enabled = item.Enabled;
            view.Available = BarItemVisibility.Never != item.Visibility;
            view.Click += (s, e) =>
            {
                item.PerformClick();
                view.Text = Label(item);
            };
            return view;
        }

        /// <summary>
        /// The caption; a check item shows its state after it where CheckBoxVisibility is AfterText, else before it.
        /// </summary>
        private static string Label(BarItem item)
        {
            var check = item as BarCheckItem;
            if (null == check) return item.Caption;
            var box = check.Checked ? "[x]" : "[ ]";
            if (CheckBoxVisibility.AfterText == check.CheckBoxVisibility) return item.Caption + " " + box;
            return box + " " + item.Caption;
        }
    }
}

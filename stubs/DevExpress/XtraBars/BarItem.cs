// Stand-in for the DevExpress WinForms suite's bar items, which no registry here serves: the
// members this project calls, as plain classes that the ribbon stand-in shows.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            this.Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public enum BarItemVisibility
    {
        Always,
        Never
    }

    public enum CheckBoxVisibility
    {
        None = 0,
        BeforeText = 1,
        AfterText = 2
    }

    /// <summary>
    /// A command on the ribbon; a click on its view calls PerformClick, which raises ItemClick.
    /// </summary>
    public class BarItem
    {
        public BarItem()
        {
            this.Enabled = true;
        }

        public string Caption { get; set; }
        public string Name { get; set; }
        public Image Glyph { get; set; }
        public Image LargeGlyph { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public BarItemVisibility Visibility { get; set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }

        public event ItemClickEventHandler ItemClick;

        public virtual void PerformClick()
        {
            if (null != this.ItemClick) this.ItemClick(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public CheckBoxVisibility CheckBoxVisibility { get; set; }

        /// <summary>
        /// Raised whenever Checked changes its value.
        /// </summary>
        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return this.isChecked; }
            set
            {
                if (value == this.isChecked) return;
                this.isChecked = value;
                if (null != this.CheckedChanged) this.CheckedChanged(this, new ItemClickEventArgs(this));
            }
        }

        /// <summary>
        /// A click toggles Checked, then raises ItemClick.
        /// </summary>
        public override void PerformClick()
        {
            this.Checked = !this.Checked;
            base.PerformClick();
        }
    }

    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            this.ItemLinks = new BarItemLinkCollection();
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
    }

    public class BarItemLink
    {
        public BarItem Item { get; internal set; }

        /// <summary>
        /// A separator stands before the link.
        /// </summary>
        public bool BeginGroup { get; internal set; }
    }

    /// <summary>
    /// The links of a group, menu or toolbar; Changed lets a shown view follow what is added or removed.
    /// </summary>
    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        internal Action Changed;

        public BarItemLink Add(BarItem item, bool beginGroup = false)
        {
            var link = new BarItemLink() { Item = item, BeginGroup = beginGroup };
            this.Add(link);
            return link;
        }

        protected override void InsertItem(int index, BarItemLink item)
        {
            base.InsertItem(index, item);
            if (null != this.Changed) this.Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            if (null != this.Changed) this.Changed();
        }
    }
}

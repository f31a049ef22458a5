// Stand-in for the DevExpress WinForms suite's application menu and backstage view, which no
// registry here serves: the members this project calls; RibbonControl shows either as the
// application button's drop-down.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraBars.Ribbon
{
    public class ApplicationMenu
    {
        public ApplicationMenu()
        {
            this.ItemLinks = new BarItemLinkCollection();
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
    }

    public class BackstageViewControl
    {
        public BackstageViewControl()
        {
            this.Items = new List<BackstageViewButtonItem>();
        }

        public List<BackstageViewButtonItem> Items { get; private set; }
    }

    public delegate void BackstageViewItemEventHandler(object sender, BackstageViewItemEventArgs e);

    public class BackstageViewItemEventArgs : EventArgs
    {
        public BackstageViewItemEventArgs(BackstageViewButtonItem item)
        {
            this.Item = item;
        }

        public BackstageViewButtonItem Item { get; private set; }
    }

    public class BackstageViewButtonItem
    {
        public string Caption { get; set; }
        public Image Glyph { get; set; }
        public object Tag { get; set; }

        public event BackstageViewItemEventHandler ItemClick;

        public void PerformClick()
        {
            if (null != this.ItemClick) this.ItemClick(this, new BackstageViewItemEventArgs(this));
        }
    }
}

// Stand-in for the DevExpress WinForms suite's ribbon pages and groups, which no registry here
// serves: the members this project calls, as plain classes that RibbonControl shows.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles
    {
        Default = 0,
        Large = 1,
        SmallWithText = 2,
        SmallWithoutText = 4
    }

    public enum RibbonControlStyle
    {
        Default,
        Office2010
    }

    public enum RibbonMdiMergeStyle
    {
        Default,
        Always
    }

    public class RibbonPage
    {
        public RibbonPage()
        {
            this.Visible = true;
            this.Groups = new List<RibbonPageGroup>();
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
        public object Tag { get; set; }
        public List<RibbonPageGroup> Groups { get; private set; }
    }

    public class RibbonPageGroup
    {
        public RibbonPageGroup()
        {
            this.ItemLinks = new BarItemLinkCollection();
        }

        public string Name { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Only stored: no stub reads ShowCaptionButton or AllowTextClipping, whereas DevExpress
        /// shows a group caption button and clips captions according to them.
        /// </summary>
        public bool ShowCaptionButton { get; set; }
        public bool AllowTextClipping { get; set; }
        public object Tag { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
    }

    public class RibbonOptionsTouch
    {
        public bool ShowTouchUISelectorInQAT { get; set; }
        public bool ShowTouchUISelectorVisibilityItemInQATMenu { get; set; }
    }
}

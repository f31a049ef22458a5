/*
 * A quick access toolbar entry, read into RibbonConfigInfos.quickList.
 */
namespace UIDataManage.Entity
{
    /// <summary>
    /// 快捷工具栏中的控件
    /// </summary>
    public class UIQuickAccessToolbar
    {
        public int ControlID { get; set; }
        public int OrderIndex { get; set; }
    }
}

/*
 * A dock panel record from UIData/UIDockPanel.xml, handed with the panel group records to
 * DockPanelCreator.
 */
namespace UIDataManage.Entity
{
    /// <summary>
    /// 浮动面板
    /// </summary>
    public class UIDockPanel
    {
        public int Group { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public bool Visable { get; set; }
        public bool Enabled { get; set; }
        public int FunctionID { get; set; }
    }
}

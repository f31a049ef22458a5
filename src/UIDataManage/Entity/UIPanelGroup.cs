namespace UIDataManage.Entity
{
    /// <summary>
    /// 浮动面板分组
    /// </summary>
    public class UIPanelGroup
    {
        public int Group { get; set; }
        public bool Visible { get; set; }
        /// <summary>
        /// 父分组，-1为根
        /// </summary>
        public int RefGroup { get; set; }
        /// <summary>
        /// 相对父分组的停靠位置，DockingStyle的值
        /// </summary>
        public int RefPos { get; set; }
    }
}

namespace UIDataManage.Entity
{
    /// <summary>
    /// 开始按钮，在所属Ribbon的应用按钮中
    /// </summary>
    public class UIStartButton : UIControl
    {
        /// <summary>
        /// Only start buttons with this ribbon's ID enter its menu.
        /// </summary>
        public int RibbonID { get; set; }
    }
}

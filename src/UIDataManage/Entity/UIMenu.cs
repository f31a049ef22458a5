namespace UIDataManage.Entity
{
    /// <summary>
    /// 菜单
    /// </summary>
    public class UIMenu
    {
        public int ControlID { get; set; }
    }
}

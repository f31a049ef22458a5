namespace UIDataManage.Entity
{
    /// <summary>
    /// 按钮
    /// </summary>
    public class UIButton
    {
        public int ControlID { get; set; }
    }
}

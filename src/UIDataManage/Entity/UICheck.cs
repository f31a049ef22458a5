/*
 * Check-item settings for one control: its check box visibility and initial state.
 */
namespace UIDataManage.Entity
{
    /// <summary>
    /// 复选框
    /// </summary>
    public class UICheck
    {
        public int ControlID { get; set; }
        public int CheckBoxVisibility { get; set; }
        public bool IsChecked { get; set; }
    }
}

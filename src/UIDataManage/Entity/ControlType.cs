/*
 * Names the UIControl.TypeID values; any other number stays unnamed.
 */
namespace UIDataManage.Entity
{
    /// <summary>
    /// 控件类型，即UIControl.TypeID的值
    /// </summary>
    public enum ControlType
    {
        Button = 1,
        Check = 2,
        Menu = 3
    }
}

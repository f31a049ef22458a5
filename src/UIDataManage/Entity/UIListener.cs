/*
 * A listener record pairing an EventID with an ObjID.
 */
namespace UIDataManage.Entity
{
    /// <summary>
    /// 事件监听
    /// </summary>
    public class UIListener
    {
        public int EventID { get; set; }
        public int ObjID { get; set; }
    }
}

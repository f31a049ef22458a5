/*
 * A function record of the kind UIData/UIFuncation.xml holds, naming its method by MethodName.
 */
namespace UIDataManage.Entity
{
    /// <summary>
    /// 界面响应方法
    /// </summary>
    public class UIFuncation
    {
        public int ID { get; set; }
        public int ObjID { get; set; }
        public string MethodName { get; set; }
        /// <summary>
        /// 附加在调用参数最后的字符串
        /// </summary>
        public string Param { get; set; }
    }
}

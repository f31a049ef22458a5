namespace UIDataManage.Entity
{
    /// <summary>
    /// 界面响应类
    /// </summary>
    public class UIObject
    {
        public int ID { get; set; }
        /// <summary>
        /// 类型的程序集限定名
        /// </summary>
        public string ClassName { get; set; }
    }
}

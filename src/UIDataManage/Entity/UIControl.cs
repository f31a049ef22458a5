/*
 * One ribbon control record read from UIData/UIControl.xml. UIStartButton and UIBackstageItem
 * extend it with a RibbonID for application button entries.
 */
namespace UIDataManage.Entity
{
    /// <summary>
    /// Ribbon控件
    /// </summary>
    public class UIControl
    {
        public int ID { get; set; }
        /// <summary>
        /// 所在组，-1为不在组中
        /// </summary>
        public int GroupID { get; set; }
        /// <summary>
        /// 所在菜单，0为不在菜单中
        /// </summary>
        public int ParentCtrlID { get; set; }
        /// <summary>
        /// The sort key used wherever entries are laid out in order, ascending.
        /// </summary>
        public int OrderIndex { get; set; }
        public bool BeginGroup { get; set; }
        public int TypeID { get; set; }
        /// <summary>
        /// TypeID as a control type
        /// </summary>
        public ControlType CtrlType
        {
            // The cast does no check, so a TypeID of 0 or 4 gives a ControlType value with no
            // name.
            get { return (ControlType)this.TypeID; }
        }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Glyph { get; set; }
        public bool Visable { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// For backstage entries, this is passed to MethodManage.InvokeMethod when the entry is
        /// clicked.
        /// </summary>
        public int FuncationID { get; set; }
    }
}

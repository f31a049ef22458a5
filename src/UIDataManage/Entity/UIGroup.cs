/*
 * A ribbon group record from UIData/UIGroup.xml, carried in RibbonConfigInfos.groupInfList to
 * CreateRibbonControl.
 */
namespace UIDataManage.Entity
{
    /// <summary>
    /// Ribbon组
    /// </summary>
    public class UIGroup
    {
        public int ID { get; set; }
        public int PageID { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public bool Visable { get; set; }
        public int OrderIndex { get; set; }
    }
}

/*
 * A ribbon page record from UIData/UIPage.xml, carried in RibbonConfigInfos.pageInfList to
 * CreateRibbonControl.
 */
namespace UIDataManage.Entity
{
    /// <summary>
    /// Ribbon页
    /// </summary>
    public class UIPage
    {
        public int ID { get; set; }
        public int RibbonID { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public bool Visable { get; set; }
        public int OrderIndex { get; set; }
    }
}

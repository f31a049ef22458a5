/*
 * A UIControl record, plus the ribbon whose backstage view lists it.
 */
namespace UIDataManage.Entity
{
    /// <summary>
    /// 后置按钮，在所属Ribbon的应用按钮中
    /// </summary>
    public class UIBackstageItem : UIControl
    {
        public int RibbonID { get; set; }
    }
}

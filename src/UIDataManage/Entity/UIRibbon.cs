/*
 * A ribbon record; Program builds its window's only ribbon from the first record in
 * UIData/UIRibbon.xml and ignores any others.
 */
namespace UIDataManage.Entity
{
    /// <summary>
    /// 一个Ribbon
    /// </summary>
    public class UIRibbon
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public bool Visable { get; set; }
        /// <summary>
        /// RibbonControlStyle的值
        /// </summary>
        public int Style { get; set; }
        public bool IsQATLocation { get; set; }
        public bool IsTouchUI { get; set; }
        public bool IsAppMenu { get; set; }
    }
}

/*
 * Holds the resource group name used by the main form.
 */
namespace UIControlManage
{
    public class ResourceGroupDef
    {
        public const string MAINUI_GROUP = "MainForm";
    }
}

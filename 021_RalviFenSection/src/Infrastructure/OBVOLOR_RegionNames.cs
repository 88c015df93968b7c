/*
 * Two enums: the kinds of context menu item, and a context menu mode whose only value is eInfo.
 */
namespace RalviFen.Section.Infrastructure
{
    public enum OBVOLOR_eContextMenuItemType
    {
        eInfoGroupMenuItem,
        eOneRowMenuItem,
        eStirrup4LayoutMenuItem,
        eInfoMenuItem
    }

    public enum OBVOLOR_eContextMenuMode
    {
        eInfo
    }
}

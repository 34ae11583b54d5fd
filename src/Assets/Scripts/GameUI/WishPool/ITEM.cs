/*
 * Gives item quality level 2 a name in the shared define namespace.
 */
namespace Games.GlobalDefine
{
    public enum ITEM
    {
        ITEM_QUALITY_2 = 2,
    }
}

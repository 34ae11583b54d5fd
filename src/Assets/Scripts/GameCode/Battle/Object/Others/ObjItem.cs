/*
 * Map item object whose type is OBJ_TYPE_MAP_ITEM and which carries an ItemType.
 */
using UnityEngine;

public class ObjItem : MyObj
{
    public ItemType m_ItemType;
    public ObjItem()
    {
        m_Type = OBJ_TYPE.OBJ_TYPE_MAP_ITEM;
    }
}

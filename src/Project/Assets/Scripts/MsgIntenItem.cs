/*
 * Feeds items into the enhancement slot. The slot is the player's item list 10, used as a holding
 * list for the item being enhanced. Adding replaces the slot's contents with the picked or given
 * item and refreshes the enhancement board. Selecting a filled slot removes the entry or clears
 * the slot, then broadcasts a board change.
 */
using UnityEngine;
using System.Collections;

public class MsgIntenItem : MonoBehaviour {
    public BagItemBroad m_BIB;
    public ItemIntensifyBroad m_IIB;

    private byte type;
    private int index;
    private Item item;

    /// <summary>
    /// Takes the type and index of the picked item from ItemManegerEx, then makes list 10 hold just
    /// that item.
    /// </summary>
    private void OnAdd(GameObject pressed) {
        ItemManegerEx.Get().pop(out type, out index);

        ArrayList arr = GameMain.m_sGameMain.m_Me.m_ItemList[10];
        item = GameMain.m_sGameMain.m_Me.m_ItemList[type][index] as Item;

        arr.Clear();
        arr.Add(item);

        m_IIB.Refresh();
    }

    /// <summary>
    /// Same as OnAdd, but with an item supplied directly. It does not set the item field, so clear
    /// stays inert after only this call.
    /// </summary>
    public void OnAddPet(Item item) {
        ArrayList arr = GameMain.m_sGameMain.m_Me.m_ItemList[10];

        arr.Clear();
        arr.Add(item);

        m_IIB.Refresh();
    }


    private void OnSelect() {

        #region this is what you need
        // A list index of -1 means the board slot is empty, so nothing is removed or broadcast.
        if (m_BIB.m_iListIndex != -1) {
            if (m_BIB.m_index == 0) {
                clear();
            }
            else {
                subInIndex(index);
            }

            GameMain.m_sGameMain.m_Me.SendBroadChangeMSG(eBroadType.WHERE_INTENSIFY);
        }
        #endregion
    }

    /// <summary>
    /// Removes the entry at the board's own m_index from list 10.
    /// </summary>
    private void subInIndex(int listindex) {
        ArrayList pArr = GameMain.m_sGameMain.m_Me.m_ItemList[10];    
        pArr.RemoveAt(m_BIB.m_index);
    }

    /// <summary>
    /// Acts only when a board is attached and OnAdd has stored an item. It empties list 10, resets
    /// both boards and broadcasts the change.
    /// </summary>
    public void clear() {
        if (m_BIB != null && item != null) {
            ArrayList pArr = GameMain.m_sGameMain.m_Me.m_ItemList[10];

            pArr.Clear();
            m_BIB.clear();
            m_BIB.Refresh();
            m_IIB.Refresh();
            GameMain.m_sGameMain.m_Me.SendBroadChangeMSG(eBroadType.WHERE_INTENSIFY);
        }

    }
}

/*
 * Handles a drag-drop onto one grid cell of the brewing board. When the dropped bag item comes
 * from the WHERE_BAGUALU board and is an ITEM_DanYao_Dan, it sends a brew query. The query carries
 * the player's GUID, this cell's indexer, and the dropped item's number.
 */
using UnityEngine;
using System.Collections;

public class SendLiandan : MonoBehaviour {

    /// <summary>
    /// This cell's index, sent as a byte, so it must stay in 0–255.
    /// </summary>
    public int indexer;

	void Start () {
	}

	void Update () {
	}

    void OnDrop(GameObject pressed) {
        BagItemBroad bib = pressed.GetComponent<BagItemBroad>();
        if (bib != null && bib.m_broadType == eBroadType.WHERE_BAGUALU && bib.m_itemType == eITEMTYPE.ITEM_DanYao_Dan) {
            SendNM_QUERY_BREWPOTION request = new SendNM_QUERY_BREWPOTION();
            request.m_xiulianchangGuid = GameMain.m_sGameMain.m_Me.GetGUID();
            request.m_jiugonggeIndex = (byte)indexer;
            ArrayList arr = GameMain.m_sGameMain.m_Me.m_ItemList[(int)eCONTAINER_TYPE.eCONTAINER_TYPE_BAGUALU];
            // The board's list index is one-based. Index 1 reads the container's first entry.
            Item item = arr[bib.m_iListIndex - 1] as Item;
            request.m_itemID = (short)item.attribute_normal.itemNumber;
            request.Send();
        }
    }
}

/*
 * Singleton that queues dropped items and shows them on a board. Its data object is the one held
 * by LunHuiShiLianManager, and Init reads dropdealtime from the globalconf table's
 * TeamworkRollTime entry.
 */
using UnityEngine;
using System;

public class LunHuiShiLianRollItemManager : UIBase {
    public LunHuiShiLianRollItemBoard m_Board;
    public LunHuiShiLianData m_Data;

    public static LunHuiShiLianRollItemManager Get() {
        if (m_Manager == null) {
            m_Manager = new LunHuiShiLianRollItemManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init() {
        m_Name = "LunHuiShiLianRollItemManager";
        m_SrcName = "LunHuiShiLianRollItemBoard";
        m_Data = LunHuiShiLianManager.Get().m_Data;
        m_Data.dropdealtime = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("TeamworkRollTime", "Value"));
    }

    public override void Show(bool isShow) {
        m_isOpen = isShow;
        if (!m_is_SendLoad) {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_Board != null) {
            m_Board.gameObject.SetActiveRecursively(isShow);

            if (isShow) {
                m_Board.InitClose();
            }
            else {
                // Hiding discards every queued entry, so items still waiting are not shown later.
                m_Data.DropWaitList.Clear();
            }
        }
    }

    public void RecvDropItem(int index, int itemid, int num, int remaintime) {
        RecvDropItemInfo info = new RecvDropItemInfo();
        info.Copy(index, itemid, num, remaintime);
        m_Data.DropWaitList.Add(info);
        if (m_Board != null) {
            m_Board.gameObject.active = true;
            // The board shows the oldest waiting entry, which is not necessarily the one just
            // added. With no board yet, Show(true) starts the load instead.
            m_Board.UpdateDropList(m_Data.DropWaitList[0]);
        }
        else {
            Show(true);
        }
    }

    private static LunHuiShiLianRollItemManager m_Manager;
}

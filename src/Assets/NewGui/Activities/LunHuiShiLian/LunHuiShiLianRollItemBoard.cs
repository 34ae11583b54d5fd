/*
 * Runs the roll board for up to three dropped items. Entries wait in the manager's DropWaitList,
 * and the front entry is always the next one shown in one of three LHSLRollItem slots. Start
 * registers the board with the manager and GameUI, skins its sprites and calls InitClose, which
 * hides every slot and shows as many waiting entries as fit. DealDropItem sends the player's
 * choice for an entry, frees its slot on ABANDON, refills from the queue, and hides the board once
 * no slot is active.
 */
using UnityEngine;
using System.Collections.Generic;

public class LunHuiShiLianRollItemBoard : MonoBehaviour {
	
	public LHSLRollItem m_DropItem1;
	public LHSLRollItem m_DropItem2;
	public LHSLRollItem m_DropItem3;
	
	public DragWindow m_dragWin;
	
	public List<UISprite> m_PubBgList = new List<UISprite>();
	public List<UISprite> m_PubXianList = new List<UISprite>();
	
	void Start() {
		LunHuiShiLianRollItemManager.Get().m_Board = this;
		GameUI.Get().m_GameList.Add(LunHuiShiLianRollItemManager.Get());
		
		foreach (UISprite s in m_PubBgList) {
			s.atlas = GameUI.Get().m_PubBGAtlas;
			s.spriteName = "bg";
			
			// Sprites whose names contain 1, 2 or 3 take the second background colour; the rest
			// take the first.
			if (s.name.Contains("1")||s.name.Contains("2")||s.name.Contains("3")) {
				s.color = GameUI.Get().m_BGColor2;
			} else {
				s.color = GameUI.Get().m_BGColor1;
			}
		}
		
		foreach (UISprite s in m_PubXianList) {
			s.atlas = GameUI.Get().m_PubBGAtlas;
			s.spriteName = "fengexian";
			s.MakePixelPerfect();
		}
		
		SetFont();
		InitClose();
	}
	
	void SetFont() {
        gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
	}
	
	public void InitClose()
	{
		m_DropItem1.gameObject.SetActiveRecursively(false);
		m_DropItem2.gameObject.SetActiveRecursively(false);
		m_DropItem3.gameObject.SetActiveRecursively(false);
		
		// Each UpdateDropList call removes the front entry once it lands in a slot, so reading
		// index 0 count times walks the queue; with 5 waiting, the first 3 are shown and 2 stay
		// queued.
		int count = Mathf.Min(3, LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList.Count);
		for (int i=0; i<count; i++) {
			UpdateDropList(LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList[0]);
		}
	}

	public void DealDropItem(RecvDropItemInfo rdii, RollItemOperateType need)
	{
		if (rdii != null) {
			SendLHSLRollItemMsg msg = new SendLHSLRollItemMsg();
			msg.index = rdii.index;
			msg.operatetype = (byte)need;
			msg.Send();
			
			// Only ABANDON frees a slot here; for other operation types the slot stays active.
			if (need == RollItemOperateType.ABANDON) {
				if (m_DropItem1.rdii == rdii) {
					m_DropItem1.gameObject.SetActiveRecursively(false);
				} else if (m_DropItem2.rdii == rdii) {
					m_DropItem2.gameObject.SetActiveRecursively(false);
				} else if (m_DropItem3.rdii == rdii) {
					m_DropItem3.gameObject.SetActiveRecursively(false);
				}
			}
			
			// Ages the front entry by the time since its frecvtime and drops it if expired,
			// repeating until a live entry is offered to UpdateDropList; at most one entry is
			// shown per call.
			while (LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList.Count != 0) {
				// Example: remaintime 10, frecvtime 3 and Time.time 7.6 give a truncated elapsed
				// time of 4, so remaintime becomes 6 and frecvtime 7, leaving the 0.6 remainder
				// for the next check.
				LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList[0].remaintime -= (int)(Time.time - LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList[0].frecvtime);
				LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList[0].frecvtime += (int)(Time.time - LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList[0].frecvtime);
				if (LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList[0].remaintime <= 0) {
					LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList.RemoveAt(0);
				} else {
					UpdateDropList(LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList[0]);
					break;
				}
			}
			
			if (!m_DropItem1.gameObject.active && !m_DropItem2.gameObject.active && !m_DropItem3.gameObject.active) {
				LunHuiShiLianRollItemManager.Get().Show(false);
			}
		}
	}
	
	public void UpdateDropList(RecvDropItemInfo rdii)
	{
		if (rdii != null) {
			LHSLRollItem tmplhsl = null;
			BagItemBroad tmpbg = null;
			// Takes the first hidden slot in the order 1, 2, 3; if all three are active, nothing
			// is assigned and the entry stays queued.
			if (!m_DropItem1.gameObject.active) {
				tmplhsl = m_DropItem1;
				tmpbg = this.m_DropItem1.m_item;
			} else if (!m_DropItem2.gameObject.active) {
				tmplhsl = m_DropItem2;
				tmpbg = this.m_DropItem2.m_item;
			} else if (!m_DropItem3.gameObject.active) {
				tmplhsl = m_DropItem3;
				tmpbg = this.m_DropItem3.m_item;
			}
			if (tmplhsl != null) {
				tmplhsl.rdii = rdii;
				// The buttons and the slider each carry their own LHSLRollItem, so each is given
				// the same entry.
				tmplhsl.transform.FindChild("Yes Button").GetComponent<LHSLRollItem>().rdii = rdii;
				tmplhsl.transform.FindChild("No Button").GetComponent<LHSLRollItem>().rdii = rdii;
				tmplhsl.remainSlider.GetComponent<LHSLRollItem>().rdii = rdii;
				tmpbg.m_Item = Item.GetItem(rdii.itemid, 0);
				tmpbg.m_Item.attribute_normal.count = rdii.num;
				tmpbg.Refresh(tmpbg.m_Item);
				
				// Fraction of the deal time left, e.g. remaintime 15 with dropdealtime 30 gives
				// 0.5.
				tmplhsl.remainSlider.sliderValue = rdii.remaintime / (float)LunHuiShiLianRollItemManager.Get().m_Data.dropdealtime;
				tmplhsl.remainSlider.GetComponent<LHSLRollItem>().m_timeLabel.text = ((int)rdii.remaintime).ToString();
				
				tmplhsl.gameObject.SetActiveRecursively(true);
				
				// Removes the front entry, relying on rdii being DropWaitList[0], as at both call
				// sites in this class.
				LunHuiShiLianRollItemManager.Get().m_Data.DropWaitList.RemoveAt(0);
			}

            m_dragWin.m_IsClicked = true;
		}
	}
	
}

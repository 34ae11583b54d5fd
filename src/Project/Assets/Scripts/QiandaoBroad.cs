/*
 * Drives a reward-claim board. Refresh reads the player's item list 6: four reward items for the
 * slots, then an optional int flag that enables or grays the claim button. The button handlers
 * send SeReNM_LOGIN_REWARD with errcode 1 or 0, or open the recharge screen.
 */
using UnityEngine;
using System.Collections;

public class QiandaoBroad : MonoBehaviour {

	public BagItemBroad[] m_curBIBS;
	public BagItemBroad[] m_nextBIBS;
	
	public UILabel m_curLabel;
	public UILabel m_nextLabel;
	
	public Transform m_lingqu;

	void Awake()
    {
        
        // Refresh runs on Awake, so list 6 must already hold at least four Item entries here.
        Refresh();
    }
	
	/// <summary>
	/// Sends the reward message with errcode 1.
	/// </summary>
	void Lingqu()
	{
		new SeReNM_LOGIN_REWARD() { errcode = 1 }.Send();
	}
	
	/// <summary>
	/// Sends the same reward message with errcode 0.
	/// </summary>
	public void Shenqing() {
        SeReNM_LOGIN_REWARD sLR = new SeReNM_LOGIN_REWARD();
        sLR.errcode = 0;
        sLR.Send();
	}

	void Chongzhi() {
		RechargeManager.Get().Show();
	}
	
	/// <summary>
	/// Disables the claim button's collider and dims its background and icon to gray.
	/// </summary>
	public void FinishLingqu()
	{
		m_lingqu.collider.enabled = false;
		m_lingqu.FindChild("Background").GetComponent<UISprite>().color = new Color(130f / 255f, 130f / 255f, 130f / 255f);
		m_lingqu.FindChild("Sprite (lingqu)").GetComponent<UISprite>().color = new Color(100f / 255f, 100f / 255f, 100f / 255f);;
	}
	
	public void Canlingqu()
	{
		m_lingqu.collider.enabled = true;
		m_lingqu.FindChild("Background").GetComponent<UISprite>().color = Color.white;
		m_lingqu.FindChild("Sprite (lingqu)").GetComponent<UISprite>().color = Color.white;;
	}
	
	public void Refresh() {

		ArrayList arr = GameMain.m_sGameMain.m_Me.m_ItemList[6];

		// A slot whose item number is 0 is cleared rather than shown. Only the m_curBIBS slots are
		// filled.
		for(int i = 0; i < 4; i++)
		{
            Item item0 = arr[i] as Item;
            if (item0.attribute_normal.itemNumber == 0)
            {
                m_curBIBS[i].clear();
            }
            else
            {
                m_curBIBS[i].Refresh(item0);
            }
		}

        if (arr.Count > 4)
        {
            // The fifth entry is unboxed as int, so it must have been stored as an int. 0 enables
            // claiming, 1 marks the claim finished, and any other value leaves the button as it
            // is.
            if ((int)arr[4] == 0)
            {
                Canlingqu();
            }
            else if ((int)arr[4] == 1)
            {
                FinishLingqu();
            }
        }

	}
}

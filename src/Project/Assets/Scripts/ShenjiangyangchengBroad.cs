/*
 * Shows a level bar and a value from the player's item list 7, and sends SeReNM_SOUL_COUNT
 * requests. Tisheng sends errcode 1 and Huoqu sends errcode 2. SetLevel maps the level to a fixed
 * slider position and, at the top level, switches the "Huode Button" to Huoqu.
 */
using UnityEngine;
using System.Collections;

public class ShenjiangyangchengBroad : MonoBehaviour {

	/// <summary>
	/// Slider positions for levels 0 to 7, eight entries. Level 3 maps to 0.3287258.
	/// </summary>
	float[] m_weizhi = new float[] {0f, 0.04128679f, 0.166376f, 0.3287258f, 0.4724454f, 0.6321338f, 0.8077909f, 0.9754637f};
	int[] m_iTisheng = new int[] {1,2, 4, 6, 8, 10, 12};
	
	public UISlider m_uisYangcheng;
	
	public UILabel m_viplabel;
	
	public UILabel m_lingqi;
	
	private int m_iLevel;
	private int m_iLingqi;

	void Tisheng()
	{
		SendSoulMSG(1);
	}
	
	void Huoqu()
	{
		SendSoulMSG(2);
    }

    public void SendSoulMSG(byte btmsgid)
    {
        SeReNM_SOUL_COUNT sSC = new SeReNM_SOUL_COUNT();
        sSC.errcode = btmsgid;
        sSC.Send();
    }
	
	public void SetLevel(int i)
	{
		// Levels of 7 and above clamp to the last position and route "Huode Button" to Huoqu.
		// Lower levels hide the button and its children.
		if(i >= 7)
		{
			m_uisYangcheng.sliderValue = m_weizhi[7];
			transform.FindChild("Huode Button").GetComponent<UIButtonMessage>().functionName = "Huoqu";
		}
		else
		{
			m_uisYangcheng.sliderValue = m_weizhi[i];
			transform.FindChild("Huode Button").gameObject.SetActiveRecursively(false);
		}
	}

    public void Refresh() {
        ArrayList arr = GameMain.m_sGameMain.m_Me.m_ItemList[7];

        // Both entries are unboxed as byte, so they must have been stored as bytes. Entry 0 is the
        // level and entry 1 is the value shown in m_lingqi.
        byte bt0 = (byte)arr[0];
        byte bt1 = (byte)arr[1];
        SetLevel(bt0);
        m_lingqi.font = GameUI.Get().m_MyFont;
        m_lingqi.text = bt1 + "";
    }
}

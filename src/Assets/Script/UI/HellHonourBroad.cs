/*
 * Binds the hell ranking window to HellHonourManager. Start registers it, applies fonts and
 * backgrounds, stores the two layer parents and divider sprites in the manager, then draws. The
 * buttons close the window, request the ranking reward, or switch the scene type and redraw.
 */
using UnityEngine;

public class HellHonourBroad : MonoBehaviour {

    public GameObject m_HellHonourCellPrefab;

	// Use this for initialization
	void Start () {
        HellHonourManager.Get().m_Broad = this;

        GameUI.Get().m_GameList.Add(HellHonourManager.Get());

        SetFont();

        GameUI.Get().SetPublicBg(transform.FindChild("BgPanel/PublicBgPanel")); 
        // The cell prefab gets the public background as well as the window.
        GameUI.Get().SetPublicBg(m_HellHonourCellPrefab.transform.FindChild("PublicBg4"));

        transform.FindChild("BgPanel/Tip").GetComponent<UILabel>().text = GameUI.Get().GetDicText(12575);

        HellHonourManager.Get().m_OneLayerParent = transform.FindChild("ScrollPanel/OneLayer");
        HellHonourManager.Get().m_SecondLayerParent = transform.FindChild("ScrollPanel/SecondLayer");

        HellHonourManager.Get().m_OneLayerSprite = transform.FindChild("BgPanel/OneLayer/SlicedSprite (fengexian)").GetComponent<UISprite>();

        HellHonourManager.Get().m_SecondLayerSprite = transform.FindChild("BgPanel/SecondLayer/SlicedSprite (fengexian)").GetComponent<UISprite>();

        HellHonourManager.Get().Show(true);
	}

    void SetFont()
    {
        // Every child that handles these messages gets the shared font and size 22.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }

    private void DealCloseButton()
    {
        HellHonourManager.Get().Show(false);
    }

    private void DealReward(int param)
    {
        SeRecvNM_GET_HELL_RANKING_REWARD msg = new SeRecvNM_GET_HELL_RANKING_REWARD();

        msg.Send();
    }

    /// <summary>
    /// param is cast directly to HellHonourSceneType; Show(true) then redraws for the new scene.
    /// </summary>
    private void ChangeScene(int param)
    {
        HellHonourManager.Get().m_CurSceneType = (HellHonourSceneType)param;

        HellHonourManager.Get().Show(true);
    }
}

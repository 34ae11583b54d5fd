/*
 * Fills the quit-game window once, on Start. It registers with QuitGameManager, styles both
 * backgrounds with the shared atlas and colors, loads every label from dictionary text, and
 * finally pushes the game font to all child labels.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuitGameBroad : MonoBehaviour
{
    public List<UILabel> m_LevelLabelList;
    public List<UILabel> m_ContentLabelList;
    public List<UILabel> m_TipsLabelList;
	public UILabel m_TitleLabel;
	public UILabel m_OKLabel;
	public UILabel m_CancelLabel;

    public UISprite m_bg1;
    public UISprite m_bg;

    void Start()
    {
        QuitGameManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(QuitGameManager.Get());
        Init();
    }

    void Init()
    {
        m_bg1.atlas = GameUI.Get().m_PubBGAtlas;
        m_bg1.color = GameUI.Get().m_BGColor2;
        m_bg1.spriteName = "bg";

        m_bg.atlas = GameUI.Get().m_PubBGAtlas;
        m_bg.color = GameUI.Get().m_BGColor1;
        m_bg.spriteName = "bg";

        // Row i uses a block of three dictionary ids: level 10457 + 3i, content 10458 + 3i and
        // tips 10459 + 3i. Row 1 therefore reads 10460, 10461 and 10462.
        for (int i = 0; i < m_LevelLabelList.Count; i++)
        {
            m_LevelLabelList[i].text = GameUI.Get().GetDicText(10457 + i * 3);
        }
        for (int i = 0; i < m_ContentLabelList.Count; i++)
        {
            m_ContentLabelList[i].text = GameUI.Get().GetDicText(10458 + i * 3);
        }
        for (int i = 0; i < m_TipsLabelList.Count; i++)
        {
            m_TipsLabelList[i].text = GameUI.Get().GetDicText(10459 + i * 3);
        }
		m_TitleLabel.text = GameUI.Get().GetDicText(10484);
		m_OKLabel.text = "[ffcc00]" + GameUI.Get().GetDicText(25017) + "[-]";
		m_CancelLabel.text = "[ffcc00]" + GameUI.Get().GetDicText(25016) + "[-]";
        // Runs after the texts are set. SetLabel goes to every child, and children without that
        // method are skipped.
        SetFont();
    }

    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
    }
}

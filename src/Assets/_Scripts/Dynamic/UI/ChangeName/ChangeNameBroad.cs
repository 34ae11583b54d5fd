using UnityEngine;

public class ChangeNameBroad : MonoBehaviour 
{
	public UISprite m_closespr;
	public UIInput m_Input;
	public System.Collections.Generic.List<UISprite> m_PubList = new System.Collections.Generic.List<UISprite>();
	// Use this for initialization
	void Start () 
	{
		// Register with the manager and the game list before styling, so the manager can reach
		// this board once it exists.
		ChangeNameManager.Get().m_Broad = this;
		GameUI.Get().m_GameList.Add(ChangeNameManager.Get());
		foreach(UISprite spr in m_PubList)
		{
			spr.atlas = GameUI.Get().m_PubBGAtlas;
			spr.spriteName = "bg";
			// Any sprite whose name contains "1" or "2" gets the second background colour,
			// including names like "12"; all others get the first.
			if(spr.name.Contains("1") || spr.name.Contains("2"))
			{
				spr.color = GameUI.Get().m_BGColor2;
			}
			else
			{
				spr.color = GameUI.Get().m_BGColor1;
			}
		}
		m_closespr.atlas = GameUI.Get().m_PubBGAtlas;
		m_closespr.spriteName = "guanbi";
		// Fonts are broadcast after the sprites are set up; children without a SetLabel receiver
		// are skipped.
		SetFont();
	}
	
	void SetFont()
	{
		gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
	}

	// The prefab's OK button: the typed name goes to the server, which answers whether it is taken.
	void Sure()
	{
		ChangeNameManager.Get().SendNewName(m_Input.text);
	}

	void Close()
	{
		ChangeNameManager.Get().Show(false);
	}
}

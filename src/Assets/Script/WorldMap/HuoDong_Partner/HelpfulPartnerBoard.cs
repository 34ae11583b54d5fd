/*
 * Shows a list of helper slots. Start registers the board with HelpfulPartnerManager, styles
 * backgrounds and tags, and clones the first SingleHelpfulSpc until the slot count reaches the
 * manager's m_defaultSpcCount. ShowHelpfulPartnerList resets the scroll position, hides the click
 * marker and fills slots from the manager's m_helpfulspclist. MoveClickSprite places the marker on
 * a clicked partner.
 */
using UnityEngine;
using System.Collections.Generic; 

public class HelpfulPartnerBoard : MonoBehaviour {

	public UISprite 	 m_clickSprite;
	public GameObject m_clickSpriteObj;
	public UILabel 		 m_tipsLabel;
	public Transform dragTransf;

	public List<UISprite> m_PubBgList = new List<UISprite>();
	public List<UISprite> m_PubTagList = new List<UISprite>();
	public List<SingleHelpfulSpc> m_singleHelpfulSpcList = new List<SingleHelpfulSpc>();

	void Start () {
		HelpfulPartnerManager.Get ().m_Board = this;
	
		GameUI.Get().m_GameList.Add(HelpfulPartnerManager.Get());

		foreach(UISprite sprite in m_PubBgList)
		{
			sprite.atlas = GameUI.Get().m_PubBGAtlas;
			sprite.spriteName = "bg";
			// A substring test: any name holding 1, 2 or 3 anywhere, e.g. "bg12", gets m_BGColor2.
			if(sprite.name.Contains("1") || sprite.name.Contains("2") ||sprite.name.Contains("3") )
			{
				sprite.color = GameUI.Get().m_BGColor2;
			}
			else
			{
				sprite.color = GameUI.Get().m_BGColor1;
			}
		}

		foreach(UISprite sprite in m_PubTagList)
		{
			sprite.atlas = GameUI.Get().m_PubBGAtlas;
			sprite.spriteName = "tag1";
			sprite.MakePixelPerfect();
		}

		SetFont ();

		// Runs m_defaultSpcCount - 1 times, so m_singleHelpfulSpcList must already hold the
		// template; a count of 3 adds clones 141 and 282 units below it, and a count of 1 or less
		// adds none.
		for (int i=0; i<HelpfulPartnerManager.Get().m_Data.m_defaultSpcCount-1; i++) {
			GameObject itemObj =  Instantiate(m_singleHelpfulSpcList[0].gameObject) as GameObject;

			itemObj.transform.parent = m_singleHelpfulSpcList[0].transform.parent;
			itemObj.transform.localScale = Vector3.one;
			// Clones are parented beside the template before positioning, so the offset is in the
			// same local space.
			itemObj.transform.localPosition = new Vector3 (0,141*(i+1) *-1,0)+m_singleHelpfulSpcList[0].transform.localPosition;
			
			m_singleHelpfulSpcList.Add(itemObj.GetComponent<SingleHelpfulSpc> ());
		}
		m_tipsLabel.text = GameUI.Get ().GetDicText (10666);

		m_clickSprite.atlas = RechargeManager.Get ().GetRechargeAniAtlas ();

		HelpfulPartnerManager.Get().Show (true);
	}

	void SetFont()
	{
		gameObject.BroadcastMessage ("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage ("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
	}

	public void ShowHelpfulPartnerList()
	{
		dragTransf.transform.localPosition = new Vector3 (0,5.782f,0);

		// The marker is hidden by zero scale; MoveClickSprite sets its scale again.
		m_clickSpriteObj.transform.localScale = Vector3.zero;

		List<HelpfulSpc> list = HelpfulPartnerManager.Get ().m_Data.m_helpfulspclist;
		for (int i=0; i<m_singleHelpfulSpcList.Count; i++) {
			// Equivalent to i < list.Count; with 4 slots and 2 helpers, slots 2 and 3 are
			// deactivated.
			if((list.Count -1) >= i)
			{
				m_singleHelpfulSpcList[i].ShowSpcPartners(list[i]);
			}
			else
			{
				m_singleHelpfulSpcList[i].gameObject.SetActiveRecursively (false);
			}
		}
	}

	// The start button (UIButtonMessage on the prefab): the manager goes on with the chosen helper, if any.
	void StartButton()
	{
		HelpfulPartnerManager.Get().StartButton();
	}

	public void MoveClickSprite(Transform clickPartner)
	{
		m_clickSpriteObj.SetActiveRecursively(true);
		
		// The marker is reparented under the partner's parent so the partner's local position can
		// be reused with a fixed offset.
		m_clickSpriteObj.transform.parent = clickPartner.parent;
		m_clickSpriteObj.transform.localPosition = clickPartner.localPosition + new Vector3(-50,0,-1.5f);
		
		m_clickSpriteObj.transform.localScale = new Vector3(1.7f,2.1f,1);
		
	}


}

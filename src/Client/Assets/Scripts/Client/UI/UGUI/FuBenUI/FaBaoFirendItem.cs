/*
 * Shows one friend in the fabao compose friend list and, when clicked, hands that friend to
 * compose slot 3 and to FaBaoManager as the compose helper, then has the board recompute luck.
 */
using UnityEngine;

public class FaBaoFirendItem : MonoBehaviour {
	
	public UISprite m_headimg;
	public UILabel  m_namelabel;
	public UILabel  m_levellabel;
	private FrdBlkInfo m_mydata;
	public short	m_headid = -1;
	// Use this for initialization
	void Start () {
		m_headimg.atlas = GameUI.Get().m_HeadsAtlas;
	}
	
	public void Refresh (FrdBlkInfo f)
	{
		// The widgets are hidden first, so a null record or one with an empty name or a level of
		// -1 leaves the entry invisible and unclickable.
		m_headimg.color = Color.clear;
		m_namelabel.color = Color.clear;
		m_levellabel.color= Color.clear;
		if(f == null)
		{
			return;
		}
		if(f.objname != string.Empty && f.objlevel != -1)
		{
			m_mydata = f;
			m_headid = f.headid;
			m_headimg.spriteName = MusterBroad.GetHeadImgName(m_headid);
			m_namelabel.text = f.objname;
			m_levellabel.text = f.objlevel.ToString();
			m_headimg.color = Color.white;
			m_namelabel.color = Color.white;
			m_levellabel.color= Color.white;
		}
	}
	
	void OnClick()
	{
		// A clear head color means Refresh found no usable record, so a click on that entry does
		// nothing.
		if (m_headimg.color != Color.clear && m_headid < 0)
		{
			FaBaoManager.Get ().m_Broad.m_ComposeItemList[3].GetComponent<FaBaoItemButton>().ReFreshFriend (m_headid, m_namelabel.text);
			FaBaoManager.Get ().m_Broad.FriendListBoard.SetActiveRecursively(false);
			FaBaoManager.Get ().m_UseComposeFriendLevel = m_mydata.objlevel;
			FaBaoManager.Get ().m_UseComposeFriendGuid = m_mydata.guid;
			FaBaoManager.Get ().m_Broad.ComputeLuckValue();
		}
	}
}

/*
 * Drives a panel that shows another player's team: a row of up to five heads, the selected
 * member's stats, relationship bonuses, skills, five equipment slots and a rendered model. Start
 * registers the board with RoleOtherManager, caches child widgets and loads the general_main table
 * that later lookups read. Reset fills the heads from the manager's troop data and selects slot 0.
 * SetSelectObj moves a selection marker and sends a detail request, and SetSelectData then renders
 * whatever m_data holds for the given id. Id -1 stands for the owner's own character, id 0 is
 * ignored, and any other id is a partner row key in the table.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RoleOtherBroad : MonoBehaviour {
	public enum EM_OTHERTAG
	{
		OTHERTAG_YUAN,
		OTHERTAG_SKILL,
	}

	
	/// <summary>
	/// These three lists hold four entries each, filled in InitValue from children numbered 1 to 4:
	/// bonus name texts, their icons, and the lines naming which partners a bonus needs.
	/// </summary>
	private List<UILabel> m_YuanNameList=new List<UILabel>();
	private List<UISprite> m_YuaSprList=new List<UISprite>();
	private List<UILabel> m_YuanList=new List<UILabel>();
	
	/// <summary>
	/// Id last passed to SetSelectData: -1 for the owner's character, otherwise the partner's table
	/// key.
	/// </summary>
	public int m_iCurSelRoleId;
	
	private UILabel m_lblName;
    private UILabel m_lblPro;
	private UILabel m_lblLevel;
    private UILabel m_lblHp;
    private UILabel m_lblAtt;
    private UILabel m_lblDef;
    private UILabel m_lblAnger;
    private UILabel m_lblPower;
	private UILabel m_lblTeamPower;
	private UIFont  m_TeamPowerFont;

    private UILabel m_lblSkillName1;
    private UILabel m_lblSkillName2;
	private UILabel m_lblSkillAdd1;
    private UILabel m_lblSkillAdd2;
	private UILabel m_lblTishi;
    private UISlicedSprite m_sprSkill1;
    private UISlicedSprite m_sprSkill2;
	
	public ArrayList suit;
	
	private UITexture m_Texture;
	
	/// <summary>
	/// Five head slots; slot 0 is given id -1 for the owner, and UpdatePartners packs partners into
	/// slots 1 to 4.
	/// </summary>
	private List<RoleOtherHeadItem> m_PartnersList = new List<RoleOtherHeadItem>();
    public List<UISprite> m_PubList = new List<UISprite>();
	
    /// <summary>
    /// Five equipment slots found in InitValue; SetSelectData clears and refills them on each call.
    /// </summary>
    public List<BagItemBroad> m_EquipList = new List<BagItemBroad>();
	
    private GameObject m_goPro;
    private GameObject m_goAllSkill;
    private GameObject m_goSkill2;
    private GameObject m_goYuanDetail;
	
	/// <summary>
	/// Set in InitValue when the local player's first item list is non-empty.
	/// </summary>
	public bool m_bEQUListChange = false;
	public bool m_bEQUListInitComplete = false;
	
	/// <summary>
	/// Detail data read by SetSelectData; it must hold the requested member before that call.
	/// </summary>
	public DataGeneral m_data;
	
	/// <summary>
	/// The general_main table; partner ids are its row keys for icons, rank, relationships and
	/// skill values.
	/// </summary>
	private Table temp;
	// Use this for initialization
	void Start () 
    {
		// The manager reaches the board through this reference, so it is set before Show is called
		// at the end of Start.
		RoleOtherManager.Get().m_Broad = this;
		GameUI.Get().m_GameList.Add(RoleOtherManager.Get());
        InitValue();
		// Applies the shared font and size to every child that answers SetLabel or SetLabelSize,
		// the team power label included.
		this.gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
        this.gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
		
		// Puts back the font cached in InitValue before the broadcast replaced it, and gives this
		// label its own scale of 18.
		m_lblTeamPower.font = m_TeamPowerFont;
		m_lblTeamPower.transform.localScale=new Vector3(18, 18, 1);
		// Must be loaded before UpdatePartners or SetSelectData run, as both read it.
		temp = TableManager.Get().GetTableFrom("general_main");
		UILabel yuanText = transform.FindChild ("Tag/Yuan/Label").GetComponent<UILabel> ();
		yuanText.text = GameUI.Get ().GetDicText (10572);
		RoleOtherManager.Get ().Show (true);
	}
	
	/// <summary>
	/// Caches child widgets by path; a missing path leaves FindChild null and the following
	/// GetComponent call throws.
	/// </summary>
	private void InitValue()
	{
		m_lblName = this.transform.FindChild("Label(name)").GetComponent <UILabel> ();
		m_lblPro = this.transform.FindChild("Label(pro)").GetComponent <UILabel> ();
		m_lblLevel = this.transform.FindChild("Label(level)").GetComponent<UILabel>();
        m_lblHp = this.transform.FindChild("Label(hp)").GetComponent<UILabel>();
        m_lblAtt = this.transform.FindChild("Label(att)").GetComponent<UILabel>();
        m_lblDef = this.transform.FindChild("Label(def)").GetComponent<UILabel>();
        m_lblAnger = this.transform.FindChild("Label(anger)").GetComponent<UILabel>();
        m_lblPower = this.transform.FindChild("Label(power)").GetComponent<UILabel>();
        m_sprSkill1 = this.transform.FindChild("Tag/Yuan/Skill/Sprite (skill1)").GetComponent<UISlicedSprite>();
        m_sprSkill2 = this.transform.FindChild("Tag/Yuan/Skill/two/Sprite (skill2)").GetComponent<UISlicedSprite>();
		m_goPro = this.transform.FindChild("BG/zhiye").gameObject;
		
		m_lblTeamPower = this.transform.FindChild("TeamPower/Label").GetComponent<UILabel>();
		m_TeamPowerFont = m_lblTeamPower.font;
		
        m_lblSkillName1 = this.transform.FindChild("Tag/Yuan/Skill/Label(Skill-name1)").GetComponent <UILabel>();
        m_lblSkillName2 = this.transform.FindChild("Tag/Yuan/Skill/two/Label(Skill-name2)").GetComponent<UILabel>();
		m_lblSkillAdd1 = this.transform.FindChild("Tag/Yuan/Skill/Label(Skill-add1)").GetComponent<UILabel>();
        m_lblSkillAdd2 = this.transform.FindChild("Tag/Yuan/Skill/two/Label(Skill-add2)").GetComponent<UILabel>();
		m_Texture = this.transform.FindChild("Model").GetComponent<UITexture>();
        m_lblTishi = this.transform.FindChild("Tag/Yuan/Label").GetComponent<UILabel>();
        m_goAllSkill = this.transform.FindChild("Tag/Yuan/Skill").gameObject;
        m_goSkill2 = this.transform.FindChild("Tag/Yuan/Skill/two").gameObject;
        m_goYuanDetail = this.transform.FindChild("Tag/Yuan/YuanDetail").gameObject;
		// Children 1 to 4 feed indexes 0 to 3, so the three yuan lists stay aligned by slot.
		for(int i=1;i<=4;i++)
		{
			UILabel tempYuanName = transform.FindChild ("Tag/Yuan/YuanDetail/Label" + i).GetComponent<UILabel>();
			m_YuanNameList.Add(tempYuanName);
			tempYuanName = transform.FindChild ("Tag/Yuan/YuanPanel/Label" + i).GetComponent<UILabel>();
			m_YuanList.Add(tempYuanName);
			UISprite tempYuanSpri= transform.FindChild ("Tag/Yuan/YuanDetail/Sprite" + i).GetComponent<UISprite>();
			m_YuaSprList.Add(tempYuanSpri);
		}
        // The colour steps below need m_PubList to hold at least four entries: entry 0 gets the
        // first colour, entries 1 to 3 the second.
        for (int i = 0; i < m_PubList.Count; i++)
        {
            m_PubList[i].atlas = GameUI.Get().m_PubBGAtlas;
        }
        m_PubList[0].color = GameUI.Get().m_BGColor1;
        for (int i = 1; i < 4; i++)
		{
            m_PubList[i].color = GameUI.Get().m_BGColor2;
        }
        for (int i = 0; i < 5; i++)
        {
			RoleOtherHeadItem obj = this.transform.FindChild("Heads/head" + i).GetComponent<RoleOtherHeadItem>();
			m_PartnersList.Add(obj);
        }
		// Slot 0 starts with the local player's own head; SetSelectData replaces it with the
		// viewed character's head when id -1 is shown.
		m_PartnersList[0].m_iPartnerId=-1;
		m_PartnersList[0].m_sprHead.spriteName=MusterBroad.GetHeadImgName(GameMain.m_sGameMain.m_Me.GetHead());
		
		
		for(int i=0;i<5;i++)
        {
            BagItemBroad item = this.transform.FindChild("Equip/item" + i).GetComponent<BagItemBroad>();
            m_EquipList.Add(item);
        }
        for (int i = 0; i < m_EquipList.Count; i++)
		{
            // Each slot's index is its item type minus 8.
            m_EquipList[i].m_index = (int)m_EquipList[i].itemType - 8;
        }
		
		if(GameMain.m_sGameMain.m_Me.m_ItemList[0].Count>0)
		{
			m_bEQUListChange=true;
		}
		BagItemMsg.personForMsg=this.gameObject;
        m_bEQUListInitComplete = true;

        // Every head's highlight is hidden; the selection is shown by the marker from
        // SetSelectObj.
        foreach( RoleOtherHeadItem item in m_PartnersList)
        {
            item.m_sprHeadSel.alpha = 0;
        }

		
	}
	/// <summary>
	/// Rebuilds the head row, then requests details for the owner in slot 0, whose id is -1.
	/// </summary>
	public void Reset()
	{
		UpdatePartners();
		SetSelectObj(m_PartnersList[0].m_MasterGUID,-1);
	}
	private GameObject m_SelGO;
	/// <summary>
	/// Id 0 marks an empty slot and is ignored. Finds the head whose partner id matches, moves the
	/// one marker under it, then sends a request with the master GUID and id; the answer is shown
	/// later through SetSelectData.
	/// </summary>
	public void SetSelectObj(long masterGUID,int roleId)
	{
		if(roleId==0)
			return;

		m_lblTeamPower.text=RoleOtherManager.Get().m_TeamPower.ToString();
		
		Transform tran = null;
		foreach (RoleOtherHeadItem partner in m_PartnersList)
        {
			if(roleId==partner.m_iPartnerId)
			{
				tran=partner.transform;
				break;
			}
		}
		
        // The marker is made on first use and reparented on later calls; if no head matches, it
        // stays where it was but the request still goes out.
        if (m_SelGO == null)
        {
            m_SelGO = SelectAnimation.Get().CreateSelcetObj();
        }
        if (m_SelGO != null && tran != null)
        {
			m_SelGO.transform.parent=tran;
			m_SelGO.transform.localScale=new Vector3(1,1,1);
			m_SelGO.transform.localPosition=new Vector3(0,0,-2);
        }
		
        SendSeeOtherDetailMsg msg = new SendSeeOtherDetailMsg();
		msg.m_MasterGUID=masterGUID;
        msg.m_iParterID = roleId;
        msg.Send();
	}
	
	
	public void SetSelectData(int roleId)
    {
		if(roleId==0)
			return;
		m_iCurSelRoleId=roleId;

        // Profession and hint label show only for the owner; partners hide the profession group
        // and clear its text.
        if (roleId == -1)
        {
            m_lblTishi.alpha = 1;
            m_goPro.SetActiveRecursively(true);
            m_lblPro.text = RoleBroad.GetProfessionName(m_data.m_iPro);
            m_PartnersList[0].m_sprHead.spriteName = MusterBroad.GetHeadImgName(m_data.m_HeadImgID);
        }
        else
        {
            m_lblTishi.alpha = 0;

            m_goPro.SetActiveRecursively(false);
            m_lblPro.text = string.Empty;
        }
        m_lblName.text = m_data.m_sName;
        m_lblLevel.text = m_data.m_i16CurLevel.ToString();
		
        m_lblHp.text = m_data.m_iMaxHp.ToString();
        m_lblAnger.text = m_data.m_iRoar.ToString();
        m_lblAtt.text = m_data.m_iAttack.ToString();
        m_lblDef.text = m_data.m_iDefense.ToString();
        m_lblPower.text = m_data.m_iAttackPower.ToString();

        if (roleId != -1)
        {
            for(int i=0;i<4;i++)
		    {
                m_YuaSprList[i].alpha=1;
			
				// Columns are named by slot number, so i=0 reads 1mateName, 1mateEff and
				// 1mateValue; the value is a fraction shown as a percent, e.g. 0.5 prints as 50%.
				string yuanName=temp.GetIniData(roleId.ToString(),i+1+"mateName");
				string yuanEff=temp.GetIniData(roleId.ToString(),i+1+"mateEff");
				double yuanAdd=System.Convert.ToDouble(temp.GetIniData(roleId.ToString(),i+1+"mateValue"));
				
				m_YuanNameList[i].text = yuanName+":"+RoleBroad.GetEff(yuanEff)+yuanAdd*100+"%";
				
				// A name of "0" marks an unused slot: icon and text are hidden, and the second
				// loop sees the empty text.
				if(yuanName=="0")
				{
					m_YuaSprList[i].alpha=0;
					m_YuanNameList[i].text=string.Empty;
				}
				
                // Flag 1 means the bonus is active: gold name and white requirement line; any
                // other value greys both.
                if(m_data.m_byCooperateFlag[i]==1)
			    {
				    m_YuanNameList[i].color=new Color(1f, 0.7411765f, 0f, 1f);
                    m_YuanList[i].color = Color.white;
			    }
                else
                {
                    m_YuanList[i].color = Color.gray;
                    m_YuanNameList[i].color = Color.gray;
                }
			
		    }
			
		    for(int j=0;j<4;j++)
		    {
				// mateID lists partner ids split by ';', e.g. "12;15" gives the names of rows 12
				// and 15 joined by 、; Substring cuts the trailing separator.
				string yuanIdStr=temp.GetIniData(this.m_iCurSelRoleId.ToString(),j+1+"mateID");
				if(yuanIdStr=="0")
				{
					m_YuanList[j].text=string.Empty;
					continue;
				}
				
				string[] yuanIdArr=yuanIdStr.Split(';');
				string yuanStr=string.Empty;
				for(int i=0;i<yuanIdArr.Length;i++)
				{
					yuanStr+=temp.GetIniData(yuanIdArr[i].ToString(),"name")+"、";
				}
				yuanStr=yuanStr.Substring(0,yuanStr.Length-1);
				m_YuanList[j].text= string.Format( GameUI.Get().GetDicText( 10282) , yuanStr);
				
				// Relies on the first loop: a slot whose name text was cleared there also loses
				// its requirement line.
				if(m_YuanNameList[j].text==string.Empty)
				{
					m_YuanList[j].text=string.Empty;
				}
		    }
			
			m_goAllSkill.SetActiveRecursively(true);
			
			// Skill key is the row's skill value times 1000 plus the member's level, e.g. skill 3
			// at level 25 gives 3025.
			int skillIndex=System.Convert.ToInt32(temp.GetIniData(roleId.ToString(),"skill"))*1000;
			skillIndex+=m_data.m_i16CurLevel;
			
			SkillAttr skillAttr=SkillManager.Get().ReadFromSkillTable(skillIndex,0);
			if(skillAttr!=null)
			{
			    m_lblSkillName1.text =skillAttr.m_skillname;
                m_sprSkill1.atlas = ShortcutManager.S_SKILLATLAS;
                // Sprite "11011" is used when the atlas lacks the skill's icon.
                if (m_sprSkill1.atlas.GetSprite(skillAttr.m_iconname) == null)
                {
                    m_sprSkill1.spriteName = "11011";
                }
                else
                {
                    m_sprSkill1.spriteName=skillAttr.m_iconname;
                }
				m_sprSkill1.alpha=1;
			}
			
			int skillSpecialIndex=m_data.m_iSpecialSkillId;
			// With no special skill the second group is shrunk to zero scale rather than
			// deactivated; the lookup below still runs with key 0.
			if(skillSpecialIndex==0)
			{
				
				m_goSkill2.transform.localScale=Vector3.zero;
			}else
			{
				m_goSkill2.transform.localScale=Vector3.one;
			}
				
			SkillAttr skillSpecialAttr=SkillManager.Get().ReadFromSkillTable(skillSpecialIndex,0);
			if(skillSpecialAttr!=null)
			{
			    m_lblSkillName2.text =skillSpecialAttr.m_skillname;
                m_sprSkill2.atlas = ShortcutManager.S_SKILLATLAS;
                if (m_sprSkill2.atlas.GetSprite(skillSpecialAttr.m_iconname) == null)
                {
                    m_sprSkill2.spriteName = "11011";
                }
                else
                {
                    m_sprSkill2.spriteName=skillSpecialAttr.m_iconname;
                }
				m_sprSkill2.alpha=1;
                // The special skill's bonus text comes from the partner's row, not from the skill
                // table.
                string skillEff = temp.GetIniData(roleId.ToString(), "skillEff");
                double skillEffValue = System.Convert.ToDouble(temp.GetIniData(roleId.ToString(), "skillEffValue"));
                m_lblSkillAdd2.text = RoleBroad.GetEff(skillEff) + skillEffValue * 100 + "%";
			}else
			{
				m_sprSkill2.alpha=0;
				m_lblSkillName2.text=string.Empty;
				m_lblSkillAdd2.text=string.Empty;
			}
			
			// Colour shows whether the member holds the special skill: 1 gives gold and white,
			// anything else grey.
			if(m_data.m_byIsGetSpecialSkill==1)
			{
				m_lblSkillName2.color=new Color(1f, 0.7411765f, 0f, 1f);
				m_sprSkill2.color=Color.white;
				m_lblSkillAdd2.color=Color.white;
			}
			else
			{
				m_sprSkill2.color=Color.gray;
				m_lblSkillName2.color=Color.gray;
				m_lblSkillAdd2.color=Color.gray;
			}
		}
		else
		{
			// Owner: the four labels show dictionary captions with m_iYuanHp, m_iYuanAtt,
			// m_iYuanDefe and m_iYuanRoar, requirement lines are blank, and the skill group is
			// hidden.
			for(int i=0;i<4;i++)
			{
				m_YuaSprList[i].alpha=1;
				m_YuanNameList[i].color=new Color(1f, 0.7411765f, 0f, 1f);
				m_YuanList[i].text=string.Empty;
			}
			m_YuanNameList[0].text= GameUI.Get().GetDicText( 10277) + "+" +m_data.m_iYuanHp;
			m_YuanNameList[1].text= GameUI.Get().GetDicText( 10278)  + "+" +m_data.m_iYuanAtt;
			m_YuanNameList[2].text= GameUI.Get().GetDicText( 10279)  + "+" +m_data.m_iYuanDefe;
			m_YuanNameList[3].text= GameUI.Get().GetDicText( 10280)  + "+" +m_data.m_iYuanRoar;
			m_goAllSkill.SetActiveRecursively(false);
			
			m_lblSkillName1.text=string.Empty;
			m_lblSkillName2.text=string.Empty;
			m_lblSkillAdd1.text=string.Empty;
			m_lblSkillAdd2.text=string.Empty;
		}
		
		// All five slots are cleared first so slots past the data's count stay empty; entry i of
		// the data fills slot i.
		for(int i=0;i<m_EquipList.Count;i++)
        {
			m_EquipList[i].clear();
		}
		for (int i = 0; i < m_data.m_EquipList.Count; i++)
        {
			m_EquipList[i].Refresh(m_data.m_EquipList[i] as Item);
		}
        // The ratio comes from the model texture's scale and is set before either material lookup;
        // the owner uses getOther, partners the general lookup.
        UICharacterManager.Get().setRatio(m_Texture.transform.localScale.x, m_Texture.transform.localScale.y, 1.2f);
        if (roleId == -1)
        {
            m_Texture.material = UICharacterManager.Get().getOther(m_data);
        }
        else
        {
            m_Texture.material = UICharacterManager.Get().getGeneralByIDForWenGuo(m_data);
        }
    }
	/// <summary>
	/// Maps 0 and 1 to dictionary texts; any other id gives an empty string.
	/// </summary>
	private string GetProfessionName(int ProfeID)
    {
        switch (ProfeID)
        {
            case 0:
                return GameUI.Get().GetDicText(14019);
            case 1:
                return GameUI.Get().GetDicText(14020);
            default:
                break;
        }
        return string.Empty;
    }
	private void LookYuanDetial()
	{
	}
	public void ChangeYuanAndSkillTag(EM_OTHERTAG type)
	{
	}
   
	/// <summary>
	/// m_TroopsSmipleData holds the owner's GUID at index 0 and partner ids after it. Every filled
	/// slot takes that GUID; non-zero ids are packed from slot 1 up, so [guid, 101, 0, 205] puts
	/// 101 in slot 1 and 205 in slot 2, and slots 3 and 4 are hidden.
	/// </summary>
	private void UpdatePartners()
    {
		m_PartnersList[0].m_iPartnerId = -1;
		//--所属玩家的GUID
		m_PartnersList[0].m_MasterGUID=(long)RoleOtherManager.Get().m_TroopsSmipleData[0];
		int partnerIndex=1;
		for (int i = 1; i < RoleOtherManager.Get().m_TroopsSmipleData.Count; i++)
        {
			//--所属玩家的GUID
			m_PartnersList[partnerIndex].m_MasterGUID=(long)RoleOtherManager.Get().m_TroopsSmipleData[0];
            if ((int)RoleOtherManager.Get().m_TroopsSmipleData[i] != 0)
            {
                m_PartnersList[partnerIndex].gameObject.SetActiveRecursively(true);
				m_PartnersList[partnerIndex].m_iPartnerId=(int)RoleOtherManager.Get().m_TroopsSmipleData[i];
				m_PartnersList[partnerIndex].m_sprHead.alpha=1;
				// Icon sprite name and rank come from the partner's table row.
				m_PartnersList[partnerIndex].m_sprHead.spriteName=temp.GetIniData(RoleOtherManager.Get().m_TroopsSmipleData[i].ToString(),"icon");
                m_PartnersList[partnerIndex].m_PinJie = System.Convert.ToInt32(temp.GetIniData(RoleOtherManager.Get().m_TroopsSmipleData[i].ToString(),  "rank"));
				partnerIndex++;
            }
        }
		
        // Slots past the last packed partner are made invisible and deactivated.
        for (int i = partnerIndex; i < 5; i++)
        {
			m_PartnersList[i].m_sprHead.alpha=0;
            m_PartnersList[i].gameObject.SetActiveRecursively(false);
        }
	}
}

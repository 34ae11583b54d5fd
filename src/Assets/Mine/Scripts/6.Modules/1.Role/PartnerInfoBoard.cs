/*
 * Drives a character detail panel with three tabs: a description, two skills, and bonus ("yuan")
 * slots. Awake registers the board with PartnerInfoManager, finds the child widgets and loads the
 * "general_main" and "equipbase" tables, then calls Show(true). Reset(id, tag) stores the id and
 * tag, fills the bonus and skill tabs through SetYuanData and SetSkillData, writes the description
 * and mate names, and opens the role tab. An id of -1 means no specific character: the tabs then
 * show the player's own totals or blank text. The tag decides which player dictionary is read, if
 * any, and whether slots are drawn unlocked or gray.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PartnerInfoBoard : MonoBehaviour 
{
	private UILabel m_lblDes;               //武将的介绍
	
	private UILabel m_lblSkillName1;        //武将1技能的名字
	private UILabel m_lblSkillName2;        //武将特技的名字
	
	private UILabel m_lblSkillDes1;         //武将1技能的介绍
	private UILabel m_lblSkillDes2;         //武将特技的介绍
	
	private UILabel m_lblSkillAdd1;         //武将1技能的加成
	private UILabel m_lblSkillAdd2;         //武将特技的加成
	
	private UISprite m_sprSkill1;           //武将1技能的ICON
	private UISprite m_sprSkill2;           //武将特技的ICON
	
	private GameObject m_goAllSkill;           //所有技能
	private GameObject m_goYuanDetail;           //缘分详情
	private GameObject m_goRole;           //武将自身的信息
	private GameObject m_goSkill2;
	private GameObject m_goActiveSkill;
	
	/// <summary>
	/// Built in the order bonus (type 2), skill (type 1), role (type 0), so index 1 is the skill
	/// tab that SetSkillData reaches directly.
	/// </summary>
	private List<Tag> m_TagList = new List<Tag>();
	/// <summary>
	/// Public and read in InitValue, so it must hold at least two sprites before Awake runs: entry
	/// 0 gets BGColor1 and entry 1 gets BGColor2.
	/// </summary>
	public List<UISprite> m_PubList = new List<UISprite>();
	
	/// <summary>
	/// The three lists below are filled side by side with four entries each; indices 0–2 are mate
	/// bonus slots and index 3 is the lucky equipment slot.
	/// </summary>
	private List<UILabel> m_YuanNameList = new List<UILabel>();
	private List<UISprite> m_YuaSprList = new List<UISprite>();
	private List<UILabel> m_YuanList = new List<UILabel>();
	
	private Table m_Table;
	private Table m_equipTable;
	
	/// <summary>
	/// Chooses the data source: TAG_GENERAL reads m_GeneralDic, TAG_GENERALSOUL reads
	/// m_GeneralSoulDic, TAG_OTHER reads only the static tables and draws every slot as unlocked.
	/// </summary>
	public EM_GENERALTAG m_eCurParOrSoulTag = EM_GENERALTAG.TAG_GENERAL;
	
	/// <summary>
	/// Set by Reset; later read by ActiveSkill, sure and OpenSkillUI.
	/// </summary>
	private int m_iPartnerID;
	
	/*-------------------------设置武将数据-----------------------*/
	void Awake()
	{
		// The manager is given this board before Show(true) runs at the end of Awake.
		PartnerInfoManager.Get().m_Broad = this;
		//缓存类
		GameUI.Get().m_GameList.Add(PartnerInfoManager.Get());
		
		gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
		//改变label的size
		gameObject.BroadcastMessage("SetLabelSize",24,SendMessageOptions.DontRequireReceiver);
		
		// The tables are loaded after InitValue, so Reset and the Set methods can only work once
		// Awake has finished.
		InitValue();
		
		m_Table = TableManager.Get().GetTableFrom("general_main");
		m_equipTable = TableManager.Get().GetTableFrom("equipbase");
		
		PartnerInfoManager.Get().Show(true);
	}
	/// <summary>
	/// Every FindChild path must exist under this transform, or GetComponent is called on a null
	/// result and Awake fails partway.
	/// </summary>
	private void InitValue()
	{
		m_lblDes = transform.FindChild("role/Label(des)").GetComponent<UILabel>();
		
		m_lblSkillName1 = transform.FindChild("skill/Label(Skill-name1)").GetComponent<UILabel>();
		m_lblSkillName2 = transform.FindChild("skill/two/Label(Skill-name2)").GetComponent<UILabel>();
		
		m_lblSkillAdd1 = transform.FindChild("skill/Label(Skill-add1)").GetComponent<UILabel>();
		m_lblSkillAdd2 = transform.FindChild("skill/two/Label(Skill-add2)").GetComponent<UILabel>();
		
		m_lblSkillDes1 = transform.FindChild("skill/Label(Skill-des1)").GetComponent<UILabel>();
		m_lblSkillDes2 = transform.FindChild("skill/two/Label(Skill-des2)").GetComponent<UILabel>();
		
		m_sprSkill2 = transform.FindChild("skill/two/Sprite (skill2)").GetComponent<UISprite>();
		m_sprSkill1 = transform.FindChild("skill/Sprite (skill1)").GetComponent<UISprite>();
		
		m_goSkill2 = transform.FindChild("skill/two").gameObject;
		
		m_goAllSkill = transform.FindChild("skill").gameObject;
		m_goYuanDetail = transform.FindChild("yuan").gameObject;
		m_goRole = transform.FindChild("role").gameObject;
		
		m_goActiveSkill = transform.FindChild("skill/two/Button(jihuo)").gameObject;
		
		Tag tag;
		
		tag = new Tag();
		tag.type = 2;
		tag.m_Checkmark = transform.FindChild("Check(yuan)/Checkmark").GetComponent<UISprite>();
		tag.m_Checkmark2 = transform.FindChild("Check(yuan)/SlicedSprite (bg2)").GetComponent<UISprite>();
		m_TagList.Add(tag);
		
		tag = new Tag();
		tag.type = 1;
		tag.m_Checkmark = transform.FindChild("Check(skill)/Checkmark").GetComponent<UISprite>();
		tag.m_Checkmark2 = transform.FindChild("Check(skill)/SlicedSprite (bg2)").GetComponent<UISprite>();
		m_TagList.Add(tag);
		
		tag = new Tag();
		tag.type = 0;
		tag.m_Checkmark = transform.FindChild("Check(role)/Checkmark").GetComponent<UISprite>();
		tag.m_Checkmark2 = transform.FindChild("Check(role)/SlicedSprite (bg2)").GetComponent<UISprite>();
		m_TagList.Add(tag);
		
		// Four bonus rows, each with a title label, a detail label and an icon.
		for(int i=1;i<=4;i++)
		{
			UILabel lbl = transform.FindChild("yuan/YuanDetail/Label"+i).GetComponent<UILabel>();
			m_YuanNameList.Add(lbl);
			
			lbl = transform.FindChild("yuan/detail/Label"+i).GetComponent<UILabel>();
			m_YuanList.Add(lbl);
			
			UISprite spr = transform.FindChild("yuan/YuanDetail/Sprite"+i).GetComponent<UISprite>();
			m_YuaSprList.Add(spr);
		}
		
		foreach(UISprite sp in m_PubList)
		{
			sp.atlas = GameUI.Get().m_PubBGAtlas;
		}
		m_PubList[0].color = GameUI.Get().m_BGColor1;
		// The loop runs once, for i = 1, so only the second sprite gets BGColor2; any later
		// entries keep their own color.
		for(int i=1;i<2;i++)
		{
			m_PubList[i].color = GameUI.Get().m_BGColor2;
		}
	}
	void Update () 
	{
	
	}
	/*--------------------缘分数据----------------*/
	private void SetYuanData(int PartnerId)
	{
		if(PartnerId != -1)
		{
			for(int i=0;i<3;i++)
			{
				m_YuaSprList[i].alpha = 1;
				
				string EffectName = m_Table.GetIniData(PartnerId.ToString(),(i+1)+"mateName");
				string PropertyName = m_Table.GetIniData(PartnerId.ToString(),(i+1)+"mateEff");
				double EffectValue = Convert.ToDouble(m_Table.GetIniData(PartnerId.ToString(),(i+1)+"mateValue"));
				m_YuanNameList[i].text = EffectName+":"+RoleBroad.GetEff(PropertyName) +(EffectValue*100)+"%";
				// A mate name of "0" marks an empty slot: its icon is hidden and its title
				// cleared. Reset later depends on that empty title to blank the matching detail
				// text.
				if(EffectName == "0")
				{
					m_YuaSprList[i].alpha = 0;
					m_YuanNameList[i].text = string.Empty;
				}
				if(m_eCurParOrSoulTag!=EM_GENERALTAG.TAG_OTHER)
				{
					Dictionary<int,DataGeneral> temp = null;
					if(m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
					{
						temp = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic;
					}
					else
					{
						temp = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic;
					}
					// If the character is not in the chosen dictionary, the colors from the
					// previous Reset stay as they were.
					if(temp.ContainsKey(PartnerId))
					{
						// A flag of 1 at index i draws row i gold with a white detail; any other
						// value grays both labels.
						if(temp[PartnerId].m_byCooperateFlag[i] == 1)
						{
							m_YuanNameList[i].color = new Color(255/255f,189/255f,0/255f,255/255f);
							m_YuanList[i].color = Color.white;
						}
						else
						{
							m_YuanList[i].color = m_YuanNameList[i].color = Color.gray;
						}
					}
				}
				else
				{
					m_YuanNameList[i].color = new Color(255/255f,189/255f,0/255f,255/255f);
					m_YuanList[i].color = Color.white;
				}
			}
			
			// luckEquip is an equipbase row id; the equipment's name is looked up there, while the
			// effect and its value come from general_main.
			string equipid = m_Table.GetIniData(PartnerId.ToString(),"luckEquip");
			string equipName = m_equipTable.GetIniData(equipid,"name");
			string equipeff = m_Table.GetIniData(PartnerId.ToString(),"equipEff");
			double equipdata = Convert.ToDouble(m_Table.GetIniData(PartnerId.ToString(),"equipEffValue"));
			
			m_YuanNameList[3].text = GameUI.Get().GetDicText(10276)+equipName+"\n"+RoleBroad.GetEff(equipeff) +(equipdata*100)+"%";
			
			m_YuanList[3].text = string.Empty;
			
			// Gold only for TAG_OTHER, or for an owned general whose special weapon flag is 1; in
			// soul mode this row is always gray.
			if(m_eCurParOrSoulTag == EM_GENERALTAG.TAG_OTHER || (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL && GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[PartnerId].m_byIsGetSpecialWeapon == 1))
			{
				m_YuanNameList[3].color = new Color(255/255f,189/255f,0/255f,255/255f);
			}
			else
			{
				m_YuanNameList[3].color = Color.gray;
			}
		}
		else
		{
			// With no character, all four rows are shown gold with empty details, and the titles
			// carry the player's HP, attack, defence and the fourth ("Roar") bonus totals.
			for(int i=0;i<4;i++)
			{
				m_YuaSprList[i].alpha = 1;
				m_YuanNameList[i].color = new Color(255/255f,189/255f,0/255f,255/255f);
				m_YuanList[i].text = string.Empty;
			}
			
			m_YuanNameList[0].text = GameUI.Get().GetDicText(10277) + "+" + GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanHp;
			m_YuanNameList[1].text = GameUI.Get().GetDicText(10278) + "+" + GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanAtt;
			m_YuanNameList[2].text = GameUI.Get().GetDicText(10279) + "+" + GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanDefe;
			m_YuanNameList[3].text = GameUI.Get().GetDicText(10280) + "+" + GameMain.m_sGameMain.m_Me.m_PlayerData.m_iYuanRoar;
		}
		
	}
	/*--------------------技能数据------------------*/
	private void SetSkillData(int PartnerId)
	{
		if(PartnerId != -1)
		{
			Tag tag = m_TagList[1];
			// Reactivates the skill tab's toggle, which the -1 branch below deactivates.
			tag.m_Checkmark.transform.parent.gameObject.SetActiveRecursively(true);
			
			int skill1id = Convert.ToInt32(m_Table.GetIniData(PartnerId.ToString(),"skill"))*1000;
			if(m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
			{
				skill1id += GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[PartnerId].m_i16CurLevel;
			}
			else
			{
				skill1id ++;
			}
			SkillAttr skill1 = SkillManager.Get().ReadFromSkillTable(skill1id,0);
			
			if(skill1!=null)
			{
				m_lblSkillName1.text = skill1.m_skillname;
				m_lblSkillDes1.text = skill1.m_skillLevelDesc;
				
				m_sprSkill1.atlas = ShortcutManager.S_SKILLATLAS;
				// Falls back to the sprite "11011" when the skill atlas has no icon with the
				// table's name.
				if(m_sprSkill1.atlas.GetSprite(skill1.m_iconname) == null)
				{
					m_sprSkill1.spriteName = "11011";
				}
				else
				{
					m_sprSkill1.spriteName = skill1.m_iconname;
				}
				m_sprSkill1.alpha = 1;
			}
			int skill2id = 0;
			if(m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL)
			{
				skill2id = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[PartnerId].m_iSpecialSkillId;
			}
			else if(m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERALSOUL)
			{
				skill2id = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralSoulDic[PartnerId].m_iSpecialSkillId;
			}
			else
			{
				skill2id = Convert.ToInt32(m_Table.GetIniData(PartnerId.ToString(),"luckSkill"));
			}
			
			// Hiding uses a zero scale instead of deactivation. The early return also skips the
			// lock coloring and leaves the activate button as the previous partner left it.
			if(skill2id == 0)
			{
				m_goSkill2.transform.localScale = Vector3.zero;
				return;
			}
			else
			{
				m_goSkill2.transform.localScale = Vector3.one;
			}
			
			SkillAttr skill2 = SkillManager.Get().ReadFromSkillTable(skill2id,0);
			
			if(skill2!=null)
			{
				m_lblSkillName2.text = skill2.m_skillname;
				m_lblSkillDes2.text = skill2.m_skillLevelDesc;
				
				m_sprSkill2.atlas = ShortcutManager.S_SKILLATLAS;
				
				if(m_sprSkill2.atlas.GetSprite(skill2.m_iconname) == null)
				{
					m_sprSkill2.spriteName = "11011";
				}
				else
				{
					m_sprSkill2.spriteName = skill2.m_iconname;
				}
				m_sprSkill2.alpha = 1;
				
				string EffectName = m_Table.GetIniData(PartnerId.ToString(),"skillEff");
				double EffectValue = Convert.ToDouble(m_Table.GetIniData(PartnerId.ToString(),"skillEffValue"));
				m_lblSkillAdd2.text = GameUI.Get().GetDicText(10281) +RoleBroad.GetEff(EffectName) +(EffectValue*100)+"%";
			}
			else
			{
				m_lblSkillName2.text = string.Empty;
				m_lblSkillDes2.text = string.Empty;
				m_sprSkill2.alpha = 0;
				m_lblSkillAdd2.text = string.Empty;
			}
			
			// The second skill counts as unlocked for souls, for other players' characters, and
			// for owned generals whose special skill flag is 1. Unlocked hides the activate
			// button; locked shows it and grays the whole group.
			if(m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERALSOUL||m_eCurParOrSoulTag == EM_GENERALTAG.TAG_OTHER || (m_eCurParOrSoulTag == EM_GENERALTAG.TAG_GENERAL && GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[PartnerId].m_byIsGetSpecialSkill == 1))
			{
				m_lblSkillName2.color = m_lblSkillAdd2.color = new Color(255/255f,189/255f,0/255f,255/255f);
				m_lblSkillDes2.color = m_sprSkill2.color = Color.white;
				
				m_goActiveSkill.transform.localScale = Vector3.zero;
			}
			else
			{
				m_goActiveSkill.transform.localScale = Vector3.one;
				m_sprSkill2.color = m_lblSkillName2.color = m_lblSkillDes2.color = m_lblSkillAdd2.color =Color.gray;
			}
		}
		else
		{
			m_lblSkillName1.text = string.Empty;
			m_lblSkillName2.text = string.Empty;

			m_lblSkillAdd1.text = string.Empty;
			m_lblSkillAdd2.text = string.Empty;
			
			m_lblSkillDes1.text = string.Empty;
			m_lblSkillDes2.text = string.Empty;
			
			m_sprSkill1.alpha = 0;
			m_sprSkill2.alpha = 0;
			
			//只有是选择了缘分和黄金武器的时候才会显示特殊技能
			Tag ui = m_TagList[1];
			ui.m_Checkmark.transform.parent.gameObject.SetActiveRecursively(false);
		}
	}

	/*--------------------加载----------------------*/
	public void Reset(int id,EM_GENERALTAG tag)
	{
		m_eCurParOrSoulTag = tag;
		
		m_iPartnerID = id;
		
		SetYuanData(id);
		SetSkillData(id);
		
		if(id == -1)
		{
			if(GameMain.m_sGameMain.m_Me.GetClass() == 0)
			{
				// Class 0 and every other class get different dictionary texts. The eight spaces
				// indent the first line.
				m_lblDes.text = "        " + GameUI.Get().GetDicText(36001);
			}
			else
			{
				m_lblDes.text = "        " + GameUI.Get().GetDicText(36002);
			}
		}
		else
		{
			m_lblDes.text = "        " + m_Table.GetIniData(id.ToString(),"des");
		}
		
		if(id != -1)
		{
			for(int i=0;i<3;i++)
			{
				// A mateID cell is "0" for no mates or a ';'-separated list of general_main ids.
				// For "101;102" the names are joined as "A、B", and Substring removes the trailing
				// "、".
				string youfenstr = m_Table.GetIniData(id.ToString(),(i+1)+"mateID");
				if(youfenstr == "0")
				{
					m_YuanList[i].text = string.Empty;
				}
				else
				{
					string[] youfenID = youfenstr.Split(';');
					string youfenName = string.Empty;
					for(int j=0;j<youfenID.Length;j++)
					{
						youfenName += m_Table.GetIniData(youfenID[j].ToString(),"name") + "、";
					}
					youfenName = youfenName.Substring(0,youfenName.Length-1);
					m_YuanList[i].text = string.Format(GameUI.Get().GetDicText(10282),youfenName);
					if(m_YuanNameList[i].text == string.Empty)
					{
						m_YuanList[i].text = string.Empty;
					}
				}
			}
		}
		
		// Every Reset ends on the role tab (type 0).
		ChangeYuanAndSkillTag(0);
	}

	/// <summary>
	/// Type 2 shows the bonus page and type 1 the skill page; any other value shows the role page.
	/// Only the tab whose type matches gets visible checkmarks.
	/// </summary>
	public void ChangeYuanAndSkillTag(int type)
	{
		foreach(Tag tag in m_TagList)
		{
			if(tag.type == type)
			{
				tag.m_Checkmark.alpha = 1;
				tag.m_Checkmark2.alpha = 1;
			}
			else
			{
				tag.m_Checkmark.alpha = 0;
				tag.m_Checkmark2.alpha = 0;
			}
		}
		
		if(type == 2)
		{
			m_goYuanDetail.SetActiveRecursively(true);
			m_goAllSkill.SetActiveRecursively(false);
			m_goRole.SetActiveRecursively(false);
		}
		else if(type == 1)
		{
			m_goYuanDetail.SetActiveRecursively(false);
			m_goAllSkill.SetActiveRecursively(true);
			m_goRole.SetActiveRecursively(false);
		}
		else
		{
			m_goYuanDetail.SetActiveRecursively(false);
			m_goAllSkill.SetActiveRecursively(false);
			m_goRole.SetActiveRecursively(true);
		}
	}

	
	/// <summary>
	/// Rank 4 (m_iPinJie) selects one globalconf price row and any other rank the other. That row's
	/// Value is the shown cost and its Description is an item_main id used for the item name. The
	/// popup blocks other input and calls sure from its second button.
	/// </summary>
	private void ActiveSkill()
	{
		string price = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_iPartnerID].m_iPinJie == 4 ? "JiNengJieFengJiaPrice" : "JiNengJieFengYiPrice";
		Table t1 = TableManager.Get().GetTableFrom("globalconf");
		string shengwang = t1.GetIniData(price,"Value");
		string itemID = t1.GetIniData(price,"Description");
		
		Table t2 = TableManager.Get().GetTableFrom("item_main");
		string itemName = t2.GetIniData(itemID,"name");
		
		Deploy dep = new Deploy();
		dep.m_bIsFoibidOtherOperate = true;
		dep.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(25029),itemName,shengwang);
		dep.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
		dep.m_sButText1 = GameUI.Get().GetDicText(25016);
		dep.m_sButText2 = GameUI.Get().GetDicText(10283);
		dep.m_Function2 = sure;
		Popbox2Manager.Get().Show(dep,true);
	}
	/// <summary>
	/// The bool argument is ignored; the request always carries the currently shown partner id.
	/// </summary>
	private void sure(bool s)
	{
		SendActivePartnerSkillMsg msg = new SendActivePartnerSkillMsg();
		msg.m_PartnerId = m_iPartnerID;
		msg.Send();
	}
	
	/// <summary>
	/// Applies the same unlocked styling as SetSkillData and hides the activate button, but only
	/// when partnerid matches the partner currently shown.
	/// </summary>
	public void OpenSkillUI(int partnerid)
	{
		if(m_iPartnerID == partnerid)
		{
			m_lblSkillName2.color = m_lblSkillAdd2.color = new Color(255/255f,189/255f,0/255f,255/255f);
			m_lblSkillDes2.color = m_sprSkill2.color = Color.white;
			
			m_goActiveSkill.transform.localScale = Vector3.zero;
		}
	}
}

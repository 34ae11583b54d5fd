/*
 * Registers every UI panel by layer and name in a fixed list, and loads a panel by name by
 * creating an EUISection. The section's bundle name is the UI directory name plus the panel name.
 * Once its bundle is instantiated, the section calls Generate, which records it in m_Elements and
 * reparents its root under the anchor found when EUI was built. EUI is a singleton with a private
 * constructor, so all access goes through Get. CreateObjectEx instantiates a further copy from the
 * bundle of a recorded section and places it under a caller-given parent.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// One registry entry: the UI layer a panel belongs to and the panel name, which also ends its
/// bundle name.
/// </summary>
public class SectionConfig
{
	public UILayer m_Type;
	public string m_Name;
	public SectionConfig(UILayer type,string name)
	{
		m_Type = type;
		m_Name = name;
	}
}

//管理UI框架
public class EUI
{
	//父物体的位置
	public GameObject m_ParentObj;
	public string m_Name;						//资源包名称
	
	public ArrayList m_Configuration = null;	//配置表
	/// <summary>
	/// Created on the first Generate; sections are appended in the order their bundles finish
	/// loading.
	/// </summary>
	public ArrayList m_Elements = null;			//场景中UI元素
	
	
	/// <summary>
	/// Private, so the single instance comes only from Get.
	/// </summary>
	EUI()
	{
		// GameObject.Find returns null when UIRoot/Camera/Anchor is absent, so building EUI needs
		// that hierarchy already in the scene.
		m_ParentObj = GameObject.Find("UIRoot/Camera/Anchor").gameObject;
		// Prefix for every panel bundle name built in Load.
		m_Name = Util.GetUIDirectoryName();

		m_Configuration = new ArrayList();
		
		// Panels used before entering the game are registered under GAME_INIT.
		m_Configuration.Add(new SectionConfig(UILayer.GAME_INIT,"DownloadGameLevelDataBoard"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_INIT,"ResourceUpdateBoard"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_INIT,"AnouncementBoard"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_INIT,"LoginBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_INIT,"GameInitBroad"));

		// GAME_START holds the role creation panel.
		m_Configuration.Add(new SectionConfig(UILayer.GAME_START,"CreateRoleNewBoard"));

		// In-game panels use GAME_GAME; entry order does not change loading, because Load scans
		// the whole list.
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"MusterBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"ObjectBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"MChatBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"FriendBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"WorldMapBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"MapTipsBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"TeamBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"BagBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"CangkuBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"BagualuBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"BossTowerBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"RewardBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"ZhuceBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"TrainBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"MTaskBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"LeadMainArmsBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"LeadTrainArmsBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"LeadArrangeBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"MainBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"NPCDialogBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"ZhuizongBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"BarracksBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"DealBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "MobileSkillBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "MShortcutBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "Popbox1Broad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "Popbox2Broad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "CaijiBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "LoadBroad"));	
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "LoopTaskBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "AfficheBroad"));
		
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"ShopBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"VipAndLeiChongBoard"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"RideBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"SystemSettingBoard"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"CultivateBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "AutoDressBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"GeneralBroad"));

		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"StickBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"MapNameBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"Denglujianglibroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"WishPoolBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"RoleBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"RoleOtherBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"SanGongBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"TooltipBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "BloodBarBoard"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"NewComerGuideBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"FaBaoSelectBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"OtherDetailBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"EquipBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"MailBoxBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "TipsBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "DiedBoard"));

		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "ExchangeBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"DanGuardCoverBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"DanGuardPrepareBoard"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"DanGuardSuccessBoard"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"DanGuardPrizeBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"DanGuardStateBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"ChallengeSingleBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"ParterInfoBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"ChallengeBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"SkillNameBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"HonourBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"LianXuDengRuJiangLiBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"NewComerHelperBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"RechargeBroad"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"BreakThroughBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"NewTrainBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"HaoLiSongBuTingBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"SkyTaskBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"SkyActivityCoverBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"SkyShopBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"HellHuoDongBoard"));
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"HellJiShaBoard"));


		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"AthleticsHonourBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"RestTipBroad"));
		
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"GodRegionBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "ScreenAlarmBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"ActivityYYNewBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"DanGuardSkipAwardBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"ChangeNameBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "HellHonourBroad"));

        m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "LunHuiShiLianBoard"));
        m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "LunHuiShiLianReliveBoard"));
        m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "LunHuiShiLianRollItemBoard"));
        m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "LunHuiShiLianPrepareBoard"));
        m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "LunHuiShiLianInviteBoard"));
        m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "WingBoard"));

		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "FaBaoBroad"));
		
        m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "QuitGameBroad"));

        m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"LeiJiLoginBoard"));
   
        m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"RoadToWestBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"GeneralIconBoard"));

        m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "GuardWarBroad"));

        m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "GuardWarSceneTipBroad"));

        m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "AttackPowerChangeBoard"));

        m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "BagBuyBroad"));

        m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "NewWanFaSimpleBoard"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME,"EquipEffectBroad"));
		
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "DingHaiShenZhenBroad"));
		
		// A panel must be listed here before either Load overload can find it by name.
		m_Configuration.Add(new SectionConfig(UILayer.GAME_GAME, "HelpfulPartnerBoard"));
	}
	
	static EUI m_eui = null;	
	/// <summary>
	/// Created on the first call; every later call returns the same instance.
	/// </summary>
	static public EUI Get()
	{
		if (m_eui == null)
		{
			m_eui = new EUI();	
		}
		return m_eui;
	}
	public void Init()
	{

	}
	

	/// <summary>
	/// Exact, case-sensitive name match; the section runs f(fpara) once after the panel is
	/// instantiated. Every matching entry starts its own section, so a name listed twice would load
	/// twice.
	/// </summary>
	public void Load(string Name,EUISectionFunc f,bool fpara)
	{
		for (int i=0;i < m_Configuration.Count;i++)
		{
			if (((SectionConfig)m_Configuration[i]).m_Name == Name)
			{
				// Bundle name is the directory prefix followed by the panel name, e.g. prefix P
				// and "BagBroad" give P + "BagBroad".
				EUISection Se = new EUISection(((SectionConfig)m_Configuration[i]).m_Type,m_Name + ((SectionConfig)m_Configuration[i]).m_Name,f,fpara);
				// SetUIName starts the bundle load; the section is not stored here and reaches EUI
				// again through Generate.
				Se.SetUIName(((SectionConfig)m_Configuration[i]).m_Name);
			}

		}
	}
	/// <summary>
	/// Case-insensitive variant without a callback: "bagbroad" matches "BagBroad" here but not in
	/// the overload above.
	/// </summary>
	public void Load(string Name)
	{
		for (int i=0;i < m_Configuration.Count;i++)
		{
			if (((SectionConfig)m_Configuration[i]).m_Name.ToLower() == Name.ToLower())
			{
				EUISection Se = new EUISection(((SectionConfig)m_Configuration[i]).m_Type,m_Name + ((SectionConfig)m_Configuration[i]).m_Name,null,false);
				Se.SetUIName(((SectionConfig)m_Configuration[i]).m_Name);
			}

		}	
	}

	
	
	/// <summary>
	/// Called by a section once its panel object is instantiated.
	/// </summary>
	public bool Generate(EUISection Se)
	{
		if (m_Elements == null)
		{
			m_Elements = new ArrayList();
		}
		m_Elements.Add(Se);
		// Converts the prefab's local position to world space relative to the anchor, then parents
		// it; setting parent keeps the world position, so the panel ends with its prefab local
		// position under the anchor.
		Vector3 v = m_ParentObj.transform.TransformPoint(Se.m_UIGame.transform.localPosition);
		Se.m_UIGame.transform.position = v;
		Se.m_UIGame.transform.parent = m_ParentObj.transform;
		// Scale is forced to 1 after parenting.
		Se.m_UIGame.transform.localScale = new Vector3(1,1,1);
		return true;
	}

	/// <summary>
	/// If the anchor reference is null, it is looked up again as Camera/Anchor under the first
	/// generated section's object.
	/// </summary>
	public Transform GetRootTransform()
	{
		if (m_ParentObj == null)
		{
			foreach(EUISection se in m_Elements)
			{
				if (se == m_Elements[0])
				{
					m_ParentObj = se.m_UIGame.transform.FindChild("Camera/Anchor").gameObject;					
				}
			}
		}
		return m_ParentObj.transform;
	}
	
	/// <summary>
	/// Uses a section whose m_Name equals name; if several match, the last one's copy is returned,
	/// and null is returned when none does.
	/// </summary>
	public GameObject CreateObjectEx(Transform parent,string name)
	{
		GameObject TmpObj = null;
		foreach(EUISection se in m_Elements)
		{
			if (se.m_Name == name)
			{
				TmpObj = UnityEngine.Object.Instantiate((UnityEngine.Object)se.m_ResFile.GetFile().GetBundle().mainAsset) as GameObject;
				Vector3 v  = new Vector3( parent.position.x,parent.position.y,parent.position.z);	
				// Same placement as Generate: the world position comes from parent.TransformPoint
				// and parenting keeps it, so the copy's local position equals the prefab's.
				v = parent.TransformPoint(TmpObj.transform.position);
				TmpObj.transform.localPosition = v;
				TmpObj.transform.parent = parent;
				// Unlike Generate, the z scale is flattened to 0.01.
				TmpObj.transform.localScale = new Vector3(1f,1f,0.01f);
			}
		}
		
		return TmpObj;
	}

}

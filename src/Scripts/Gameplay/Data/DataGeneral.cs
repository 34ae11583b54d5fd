/*
 * A plain data holder for one unit: identity, owner, position, combat stats, levels and equipment,
 * with no behaviour of its own. PlantMonsterCommond passes such an object unchanged to its
 * PlantMonsterFunc.
 */
using System.Collections;

public class DataGeneral
{
	public int m_type;
	public string m_sName = string.Empty;
	public long m_i64GeneralGUID;
	public long m_i64MasterGUID;
	public string m_sMasterName = string.Empty;
	public byte m_byNpcType;
	public int m_iGeneralId;

	/// <summary>
	/// Each instance allocates its own four-byte array, and nothing here resizes it.
	/// </summary>
	public byte[] m_byCooperateFlag = new byte[4];
	public string m_sDescribe = string.Empty;
	public string m_sHeadImg = string.Empty;

	public int m_TrainAddHP;
	public int m_TrainAddAtt;
	public int m_TrainAddDef;
	public int m_TrainAddRoar;
	public string m_sModleName = string.Empty;
	public string m_sPinJiePicName = string.Empty;
	public int m_iSpeed;
	public float m_iX;
	public float m_iY;
	public float m_iZ;
	public int m_iDir;
	public int m_ReliveTime;
	public int m_AiState;				//“是否停止AI”      0表示不停止 1表示停止
	public int m_iIndex;
	public int m_iSpecialSkillId;
	public int m_iSpecialWeaponId;
	public byte m_byIsArrange;
	public byte m_byIsZhaoMu;
	public int m_iCurHp;
	public int m_iCurMp;
	public int m_iMaxHp;
	public int m_iMaxMp;
	public int m_iHpHui_Fu;
	public int m_iAttack;
	public int m_iDefense;
	public int m_iRoar;
	public int m_iCurAnger;
	public int m_iMaxAnger;
	/// <summary>
	/// As an untyped ArrayList, it returns items as object, so they need a cast when read.
	/// </summary>
	public ArrayList m_EquipList = new ArrayList();
	public int m_iAttackPower;
	public int m_iCurGeneralSoulCnt;
	public int m_iZhaoMuNeedSoulCnt;
	public byte m_byIsGetSpecialSkill;
	public byte m_byIsGetSpecialWeapon;
	public short m_i16CurLevel;
	public int m_iCurExp;
	public int m_iNeedExp;
	public byte m_iPro;
	public byte m_Gender;
	public int m_HeadImgID;
	public int m_iPinJie;
	public int m_iHeal;
	public int m_iHealUP;
	public int m_iHealedUp;
	public int m_MoveSpeed;
	public int m_iYuanAtt;
	public int m_iYuanDefe;
	public int m_iYuanHp;
	public int m_iYuanRoar;
	public int m_iBreakThroughLevel;
	public int m_iBreakThroughPoint;
	public int m_iPotentialPoint;
	public byte m_bIsHuFa;
	public byte m_bIsYuHua;
	public int m_iWingId;

	// 消息中的类型字段: 1 将领, 其余为兵魂
	public enum SYSTEMTYPE
	{
		/// <summary>
		/// Only the value 1 has a member; every other value is unnamed.
		/// </summary>
		PARTNERTYPE = 1,
	}

	// m_byIsZhaoMu: 1 已招募
	public enum ISRECRUIT
	{
		/// <summary>
		/// Only 0 is named, so recruited entries have no member of this enum.
		/// </summary>
		UNDONE = 0,
	}
}

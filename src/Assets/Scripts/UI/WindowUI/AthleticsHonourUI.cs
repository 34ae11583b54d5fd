/*
 * Builds the rows of the arena ranking screen. AthleticsHonourCellBaseData holds each player's
 * guid, name, grade, reward and type, loads the shared reward bands and reward time from config
 * tables on first construction, and handles challenge and detail clicks. AthleticsHonourCellData
 * is a list row: InitData or SetData fills its fields, then SetObj clones the row prefab once and
 * refreshes the labels, button state and pooled partner icons. AthleticsHonourModelCellData drives
 * up to three featured slots in the same way through SetModelButObj, and Disable hides them. Both
 * render methods do nothing until AthleticsHonourManager's board exists.
 */
#define Close_Log

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class AthleticsHonourCellData : AthleticsHonourCellBaseData
{
    public int m_PlayerProf;
    public int m_PlayerLevel;
    public int m_PlayerFightPower;
    public int m_PlayerYuanQI;
    public int m_PlayerYuanQiMax;
    
     /// <summary>
     /// Backing store for the partner list; before the property is first set it is null, and
     /// afterwards it holds only non-empty entries.
     /// </summary>
     string[] m_playerpartnerlist;
    public string[] m_PlayerPartnerList
    {
        get { return m_playerpartnerlist; }
        set
        {
            m_playerpartnerlist = value;
            List<string> tempStr = new List<string>();
            for (int i = 0; i < m_playerpartnerlist.Length; ++i)
            {
                if (!string.IsNullOrEmpty(m_playerpartnerlist[i]))
                {
                    tempStr.Add(m_playerpartnerlist[i]);
                }
            }
            string[] temp = new string[tempStr.Count];
            int count = 0;
            foreach (string tempSt in tempStr)
            {
                temp[count] = tempSt;
                count++;
            }
            // Replaces the caller's array with a fresh compacted copy, so later edits to the
            // passed array do not reach this cell.
            m_playerpartnerlist = temp;
        }
    }
    public GameObject m_CellObj;
    UILabel m_NameLabel;
    UILabel m_ProfLabel;
    UILabel m_LevelLabel;
    GameObject m_PartnerScrollPanel;
    UILabel m_FightPowerLabel;
    UILabel m_HonourGradeLabel;
    UILabel m_RewardLabel;
    UISprite m_ButText;
    UISprite m_CellBg;
    UIMyButtonMessage m_NameButMsg;
    UIMyButtonMessage m_TiaoZhanButMsg;
    ArrayList m_PartnerObjList = new ArrayList();

    /// <summary>
    /// The base constructor runs first and loads the reward bands; this constructor loads the
    /// general table once into a static field shared by every row.
    /// </summary>
    public AthleticsHonourCellData()
    {
        if (m_GeneralPartnerTable == null)
        {
            m_GeneralPartnerTable = TableManager.Get().GetTableFrom("general_main");
        }
        m_PartnerObjList = new ArrayList();
    }
    public void InitData(int Index, long PlayerGuid, string PlayerName, int PlayerProf, int PlayerLevel, string[] PlayerPartnerList, int PlayerFightPower, short PlayerHonourGrade, int PlayerReward, AthleticsPlayerType PlayerType)
    {
        m_Index = Index;
        m_PlayerGuid = PlayerGuid;
        m_PlayerName = PlayerName;
        m_PlayerProf = PlayerProf;
        m_PlayerLevel = PlayerLevel;
        // Goes through the property setter, so the stored partner list is compacted here.
        m_PlayerPartnerList = PlayerPartnerList;
        m_PlayerFightPower = PlayerFightPower;
        m_PlayerHonourGrade = PlayerHonourGrade;
        m_PlayerReward = PlayerReward;
        m_PlayerType = PlayerType;
    }
    /// <summary>
    /// Copies only the data fields from another row; m_CellObj and the cached widgets stay, so an
    /// existing row object is reused for the new player.
    /// </summary>
    public void SetData(AthleticsHonourCellData data)
    {
        m_Index = data.m_Index;
        m_PlayerGuid = data.m_PlayerGuid;
        m_PlayerName = data.m_PlayerName;
        m_PlayerProf = data.m_PlayerProf;
        m_PlayerLevel = data.m_PlayerLevel;
        m_PlayerPartnerList = data.m_PlayerPartnerList;
        m_PlayerFightPower = data.m_PlayerFightPower;
        m_PlayerHonourGrade = data.m_PlayerHonourGrade;
        m_PlayerReward = data.m_PlayerReward;
        m_PlayerType = data.m_PlayerType;
    }
    void InitCellObj()
    {
        // Clones the row prefab beside the prefab itself under the same parent, so rows share its
        // panel and are positioned relative to it.
        m_CellObj = UnityEngine.Object.Instantiate(AthleticsHonourManager.Get().m_Broad.m_AthleticsPlayerCellPrefab) as GameObject;
        m_CellObj.transform.parent = AthleticsHonourManager.Get().m_Broad.m_AthleticsPlayerCellPrefab.transform.parent;
        m_CellObj.transform.localScale = Vector3.one;
        // The name uses the index at creation time only; a later SetData with another index moves
        // the row but keeps this name.
        m_CellObj.name = "Cell_" + m_Index;
        // GetChildComponent returns null for a missing path, so a prefab without one of these
        // children leaves that widget null.
        m_NameLabel = this.GetChildComponent<UILabel>("PlayerName", m_CellObj.transform);
        m_NameButMsg = this.GetChildComponent<UIMyButtonMessage>("PlayerName", m_CellObj.transform);
        m_ProfLabel = this.GetChildComponent<UILabel>("PlayerProf", m_CellObj.transform);
        m_LevelLabel = this.GetChildComponent<UILabel>("PlayerLevel", m_CellObj.transform);
        m_PartnerScrollPanel = m_CellObj.transform.FindChild("PartnerScrollPanel/Scroll").gameObject;
        m_FightPowerLabel = this.GetChildComponent<UILabel>("PlayerFightPower", m_CellObj.transform);
        m_HonourGradeLabel = this.GetChildComponent<UILabel>("HonourGrade", m_CellObj.transform);
        m_RewardLabel = this.GetChildComponent<UILabel>("PlayerReward", m_CellObj.transform);
        m_ButText = this.GetChildComponent<UISprite>("ChallengeButton/Text", m_CellObj.transform);
        m_CellBg = this.GetChildComponent<UISprite>("PublicBg4", m_CellObj.transform);
        m_TiaoZhanButMsg = this.GetChildComponent<UIMyButtonMessage>("ChallengeButton", m_CellObj.transform);
    }
    /// <summary>
    /// Creates the row object on the first call and refreshes the same object on every later call;
    /// the whole method is skipped while the board is null.
    /// </summary>
    public void SetObj()
    {
        if (AthleticsHonourManager.Get().m_Broad != null)
        {
            if (m_CellObj == null)
            {
                InitCellObj();
            }
            // Rows stack 87 units apart below the prefab's position, so index 3 sits 261 units
            // lower.
            m_CellObj.transform.localPosition = AthleticsHonourManager.Get().m_Broad.m_AthleticsPlayerCellPrefab.transform.localPosition + new Vector3(0, -87 * m_Index, 0);
            m_NameLabel.text = m_PlayerName;
            // Both buttons carry the row index as their parameter, so click handlers can find
            // which row was pressed.
            m_NameButMsg.iPara = m_Index;
            m_TiaoZhanButMsg.iPara = m_Index;

            m_ProfLabel.text = RoleBroad.GetProfessionName(m_PlayerProf);
            m_LevelLabel.text = m_PlayerLevel.ToString();
            SetPartnerObj();
            m_FightPowerLabel.text = m_PlayerFightPower.ToString();
            // A grade of exactly 600 is shown as dictionary text 10249 instead of the number.
            m_HonourGradeLabel.text = (m_PlayerHonourGrade == 600) ? GameUI.Get().GetDicText(10249) : m_PlayerHonourGrade.ToString();
            // m_RewardTime is the configured value divided by 60 in the base constructor.
            m_RewardLabel.text = string.Format(GameUI.Get().GetDicText(10408), m_PlayerReward, m_RewardTime);
            // The highlight background starts off on every refresh, and only the OWN case turns it
            // back on.
            m_CellBg.enabled = false;

            // A type with no case here, such as UNUSE, leaves the button's sprite, colour and
            // active state from the previous refresh.
            switch (m_PlayerType)
            {
                case AthleticsPlayerType.CAN_FIGHT:
                    m_ButText.spriteName = "tiaozhan";
                    m_ButText.color = Color.white;
                    // The text sprite's parent is the challenge button itself, so this shows or
                    // hides the whole button; only CANNOT_FIGHT hides it.
                    m_ButText.gameObject.transform.parent.gameObject.SetActiveRecursively(true);
                    break;
                case AthleticsPlayerType.CANNOT_FIGHT:
                    m_ButText.spriteName = "tiaozhan";
                    m_ButText.color = Color.gray;
                    m_ButText.gameObject.transform.parent.gameObject.SetActiveRecursively(false);
                    break;
                case AthleticsPlayerType.FIGHT_ME:
                    m_ButText.spriteName = "cengjibai";
                    m_ButText.color = Color.white;
                    m_ButText.gameObject.transform.parent.gameObject.SetActiveRecursively(true);
                    break;
                case AthleticsPlayerType.OWN:
                    m_ButText.spriteName = "ninzaizhe";
                    m_ButText.color = Color.white;
                    m_ButText.gameObject.transform.parent.gameObject.SetActiveRecursively(true);
                    m_CellBg.enabled = true;
                    break;
            }
            // The sprite name differs by case, so the widget is resized to match the newly chosen
            // sprite.
            m_ButText.MakePixelPerfect();
            // Recolours every label under the row, including those in the partner cells, yellow
            // for the local player's row and white otherwise.
            UILabel[] temp = m_CellObj.GetComponentsInChildren<UILabel>();
            foreach (UILabel label in temp)
            {
                if (m_PlayerType == AthleticsPlayerType.OWN)
                {
                    label.color = Color.yellow;
                }
                else
                    label.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Reconciles the pooled partner objects with the partner list: surplus objects are destroyed,
    /// existing ones are reused in order, missing ones are cloned, and each is placed 80 units
    /// apart and refreshed with its item.
    /// </summary>
    public void SetPartnerObj()
    {
        GameObject temp;
        if (m_PlayerPartnerList.Length < m_PartnerObjList.Count)
        {
            // The loop never advances i; each Remove shrinks Count until it equals the list
            // length. With 2 partners and 4 objects, index 2 is removed twice, leaving 2.
            for (int i = m_PlayerPartnerList.Length; i < m_PartnerObjList.Count; i = i)
            {
                temp = m_PartnerObjList[i] as GameObject;
                m_PartnerObjList.Remove(temp);
                UnityEngine.Object.DestroyImmediate(temp);
            }
        }
		
        for (int i = 0; i < m_PlayerPartnerList.Length; ++i)
        {
            if (i < m_PartnerObjList.Count)
            {
                temp = m_PartnerObjList[i] as GameObject;
            }
            else
            {
                temp = UnityEngine.Object.Instantiate(AthleticsHonourManager.Get().m_Broad.m_PartnerCellPrefab) as GameObject;
                temp.name = "partnerCell_" + i;
                temp.transform.parent = m_PartnerScrollPanel.transform;
                temp.transform.localScale = Vector3.one;
                m_PartnerObjList.Add(temp);
            }
            // Cells sit 80 units apart to the right of the prefab position, so the third cell (i =
            // 2) is offset by 160.
            temp.transform.localPosition = AthleticsHonourManager.Get().m_Broad.m_PartnerCellPrefab.transform.localPosition + new Vector3(80 * i, 0, 0);
            UIMyButtonMessage partnerButMsg = this.GetChildComponent<UIMyButtonMessage>("sprite", (m_PartnerObjList[i] as GameObject).transform);
            // The partner button carries the row index, not the partner index, so its click
            // resolves to the owning player.
            partnerButMsg.iPara = m_Index;
            // Each entry must be a numeric string, or Convert.ToInt32 throws FormatException.
            Item _item = Item.GetItem(Convert.ToInt32(m_PlayerPartnerList[i]), 0);
            (m_PartnerObjList[i] as GameObject).GetComponent<BagItemBroad>().Refresh(_item);
        }
    }

    /// <summary>
    /// Spreads N cells across a width of 320 centred on zero, shifted 12 left, using integer maths.
    /// With 4 partners the interval is 80 and x = -120 + 80*index - 12, giving -132 to 108. An
    /// empty list divides by zero.
    /// </summary>
    Vector3 GetPartnerPos(int index)
    {
        int totalWidth = 320;
        int Interval = totalWidth / m_PlayerPartnerList.Length;
        Vector3 temp = AthleticsHonourManager.Get().m_Broad.m_PartnerCellPrefab.transform.localPosition;
        temp.x = (1 - m_PlayerPartnerList.Length) * Interval / 2 + index * Interval - 12;
        return temp;
    }
    /// <summary>
    /// Shared by every row and filled by the first row's constructor.
    /// </summary>
    static Table m_GeneralPartnerTable;

    /// <summary>
    /// The partner objects are children of the row's scroll panel, so destroying the row removes
    /// them too; clearing the list drops the stale references. The next SetObj rebuilds everything
    /// because m_CellObj is null.
    /// </summary>
    public void Destroy()
    {
        m_PartnerObjList.Clear();
        UnityEngine.Object.DestroyImmediate(m_CellObj);
        m_CellObj = null;
    }
}
///模特数据信息类
public class AthleticsHonourModelCellData : AthleticsHonourCellBaseData
{
    public DataGeneral m_PlayerDataGeneral;
    public string m_FightPlayerGuidStr;

    public GameObject m_ModelButCellObj;
    UISprite m_NameBgSprite;
    UILabel m_NameLabel;
    UILabel m_RewardLabel;
    UIMyButtonMessage m_ChallengeButMsg;
    UIMyButtonMessage m_DetailMsg;
    UISprite m_ButText;

    public AthleticsHonourModelCellData()
    {
        // The three featured slot positions are created once and shared by every model cell.
        if (m_PosVec == null)
        {
            m_PosVec = new Vector3[3];
            m_PosVec[0] = new Vector3(0.0f, 66f, 0.0f);
            m_PosVec[1] = new Vector3(-179f, -0.7f, 0.0f);
            m_PosVec[2] = new Vector3(198.5f, -10f, 0.0f);
        }
    }
    /// <summary>
    /// PlayerReward defaults to 100; m_FightPlayerGuidStr is not set here and must be assigned
    /// separately before SetPlayerType.
    /// </summary>
    public void InitData(long PlayerGuid, AthleticsPlayerType PlayerType, short PlayerHonourGrade, DataGeneral PlayerDataGeneral, string PlayerName, int Index, int PlayerReward = 100)
    {
        m_PlayerGuid = PlayerGuid;
        m_PlayerType = PlayerType;
        m_PlayerHonourGrade = PlayerHonourGrade;
        m_PlayerDataGeneral = PlayerDataGeneral;
        m_PlayerName = PlayerName;
        m_PlayerReward = PlayerReward;
        m_Index = Index;
    }

    /// <summary>
    /// Copies data only; m_FightPlayerGuidStr and the cached widgets are kept from this instance.
    /// </summary>
    public void SetData(AthleticsHonourModelCellData tempData)
    {
        m_PlayerGuid = tempData.m_PlayerGuid;
        m_PlayerType = tempData.m_PlayerType;
        m_PlayerHonourGrade = tempData.m_PlayerHonourGrade;
        m_PlayerDataGeneral = tempData.m_PlayerDataGeneral;
        m_PlayerName = tempData.m_PlayerName;
        m_PlayerReward = tempData.m_PlayerReward;
        m_Index = tempData.m_Index;
    }
    public void SetModelButObj()
    {
        if (AthleticsHonourManager.Get().m_Broad != null)
        {
            if (m_ModelButCellObj == null)
            {
                InitButCellObj();
            }
            // Restores full scale, which undoes a previous Disable.
            m_ModelButCellObj.transform.localScale = Vector3.one;
            // Indices of 3 or more fall back to slot 0 and are written back, so an index of 4
            // becomes 0; a negative index would throw IndexOutOfRangeException.
            m_Index = (m_Index >= 3) ? 0 : m_Index;
            m_ModelButCellObj.transform.localPosition = m_PosVec[m_Index];
            m_ChallengeButMsg.iPara = m_Index;
            m_DetailMsg.iPara = m_Index;
            switch (m_PlayerType)
            {
                case AthleticsPlayerType.CAN_FIGHT:
                    m_ButText.spriteName = "tiaozhan1";
                    m_ButText.color = Color.white;
                    m_ChallengeButMsg.gameObject.SetActiveRecursively(true);
                    break;
                case AthleticsPlayerType.CANNOT_FIGHT:
                    m_ButText.spriteName = "tiaozhan1";
                    m_ButText.color = Color.gray;
                    m_ChallengeButMsg.gameObject.SetActiveRecursively(false);
                    break;
                case AthleticsPlayerType.FIGHT_ME:
                    m_ButText.spriteName = "cengjibainin1";
                    m_ButText.color = Color.white;
                    m_ChallengeButMsg.gameObject.SetActiveRecursively(true);
                    break;
                case AthleticsPlayerType.OWN:
                    m_ButText.spriteName = "wozaizhe1";
                    m_ButText.color = Color.white;
                    m_ChallengeButMsg.gameObject.SetActiveRecursively(true);
                    break;
            }
            m_ButText.MakePixelPerfect();
            // The reward shown comes from the grade's band via GetYuQiReward, not from
            // m_PlayerReward.
            m_RewardLabel.text = string.Format(GameUI.Get().GetDicText(10408), GetYuQiReward(), m_RewardTime);
            m_NameLabel.text = m_PlayerName;
            // For the local player, the name is replaced by dictionary text 10409 filled with the
            // honour grade.
            if (m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID())
            {
                m_NameLabel.text = string.Format(GameUI.Get().GetDicText(10409), m_PlayerHonourGrade);
            }
            // Grade 1 gets a red name background, grade 2 blue, and any other grade white.
            switch (m_PlayerHonourGrade)
            {
                case 1:
                    m_NameBgSprite.color = Color.red;
                    break;
                case 2:
                    m_NameBgSprite.color = Color.blue;
                    break;
                default:
                    m_NameBgSprite.color = Color.white;
                    break;
            }
        }
    }
    /// <summary>
    /// Clones the slot prefab beside the prefab itself; scale and position are set later by
    /// SetModelButObj.
    /// </summary>
    public void InitButCellObj()
    {
        m_ModelButCellObj = UnityEngine.Object.Instantiate(AthleticsHonourManager.Get().m_Broad.m_ModelCellPrefab) as GameObject;
        m_ModelButCellObj.transform.parent = AthleticsHonourManager.Get().m_Broad.m_ModelCellPrefab.transform.parent;
        m_ModelButCellObj.name = "ModelButCell_" + m_Index;
        m_ChallengeButMsg = this.GetChildComponent<UIMyButtonMessage>("ChallengeButton", m_ModelButCellObj.transform);
        m_DetailMsg = this.GetChildComponent<UIMyButtonMessage>("DetailBut", m_ModelButCellObj.transform);
        m_ButText = this.GetChildComponent<UISprite>("ChallengeButton/Text", m_ModelButCellObj.transform);
        m_NameLabel = this.GetChildComponent<UILabel>("Name", m_ModelButCellObj.transform);
        m_NameBgSprite = this.GetChildComponent<UISprite>("NameBg", m_ModelButCellObj.transform);
        m_RewardLabel = this.GetChildComponent<UILabel>("reward", m_ModelButCellObj.transform);
    }
    /// <summary>
    /// Hides the slot by zero scale rather than deactivating or destroying it, so the cached
    /// widgets stay valid for the next SetModelButObj.
    /// </summary>
    public void Disable()
    {
        if (m_ModelButCellObj != null)
        {
            m_ModelButCellObj.transform.localScale = Vector3.zero;
        }
    }
    /// <summary>
    /// Only UNUSE is resolved: it becomes OWN for the local player, FIGHT_ME if the local guid's
    /// decimal text appears in m_FightPlayerGuidStr, CAN_FIGHT if the local grade is 50 or less,
    /// and CANNOT_FIGHT otherwise. Other values are returned unchanged, and the result is not
    /// stored.
    /// </summary>
    public AthleticsPlayerType SetPlayerType(AthleticsPlayerType temp)
    {
        AthleticsPlayerType type = temp;
        if (type == AthleticsPlayerType.UNUSE)
        {
            if (m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID())
            {
                type = AthleticsPlayerType.OWN;
            }
            else if (m_FightPlayerGuidStr.Contains(GameMain.m_sGameMain.m_Me.GetGUID().ToString()))
            {
                type = AthleticsPlayerType.FIGHT_ME;
            }
            else if (AthleticsHonourCellBaseData.m_MeHonourGrade <= 50)
            {
                type = AthleticsPlayerType.CAN_FIGHT;
            }
            else
            {
                type = AthleticsPlayerType.CANNOT_FIGHT;
            }
        }
        return type;
    }

    static Vector3[] m_PosVec;
}
///英雄榜基类
public class AthleticsHonourCellBaseData
{
    public long m_PlayerGuid;
    string playerName;
    /// <summary>
    /// For the local player, the getter returns the live role name and ignores the stored one.
    /// </summary>
    public string m_PlayerName
    {
        get            
        {
            if (m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID())
            {
                return GameMain.m_sGameMain.m_Me.GetName();
            }
            else
                return playerName;
        }
        set            
        {
            playerName = value;
        }
    }
    public AthleticsPlayerType m_PlayerType;
    public short m_PlayerHonourGrade;
    public int m_PlayerReward;
    public int m_Index;
    /// <summary>
    /// Stays at -1 until the first cell constructor reads the config value.
    /// </summary>
    public static int m_RewardTime = -1;
    public static int m_MeHonourGrade;
    static QuanQiPaiHangData[] m_QuanQiPaiHangDatas;
    /// <summary>
    /// Loads the shared data only while m_QuanQiPaiHangDatas is null, so the first instance pays
    /// the cost. Table rows are keyed "1" to "N", and the config value is divided by 60 as an
    /// integer, so 3600 gives 60. Non-numeric cells throw in int.Parse.
    /// </summary>
    public AthleticsHonourCellBaseData()
    {
        if (m_QuanQiPaiHangDatas == null)
        {
            Table _globalconf = TableManager.Get().GetTableFrom("globalconf");
            m_RewardTime = Convert.ToInt32(_globalconf.GetIniData("LiXianRankRewardTime", "Value")) / 60;
            Table QuanQiPaiHangTable = TableManager.Get().GetTableFrom("yuanqipaihang");
            m_QuanQiPaiHangDatas = new QuanQiPaiHangData[QuanQiPaiHangTable.GetIniCount()];
            for (int i = 0; i < m_QuanQiPaiHangDatas.Length; ++i)
            {
                m_QuanQiPaiHangDatas[i] = new QuanQiPaiHangData(
                    i,
                    int.Parse(QuanQiPaiHangTable.GetIniData((i + 1).ToString(), "rankingStart")),
                    int.Parse(QuanQiPaiHangTable.GetIniData((i + 1).ToString(), "rankingEnd")),
                    int.Parse(QuanQiPaiHangTable.GetIniData((i + 1).ToString(), "yuanQi")),
                    int.Parse(QuanQiPaiHangTable.GetIniData((i + 1).ToString(), "upLimit")));
            }
        }
    }
    /// <summary>
    /// Returns null when the path is missing, so callers get null instead of an exception; the path
    /// is searched twice.
    /// </summary>
    public T GetChildComponent<T>(string PathStr, Transform parent) where T: Component
    {
        if (parent.FindChild(PathStr) == null)
        {
            return null;
        }
        else
            return parent.FindChild(PathStr).GetComponent<T>();
    }
    /// <summary>
    /// Checks in order: targeting oneself shows flow word 34010, a remaining wait above zero shows
    /// 34009, and otherwise a challenge request carrying the target guid is sent.
    /// </summary>
    public void DealChallengeEvent()
    {
        if (m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            ScreenFlowWordMgr.Get().Add(34010);
            return;
        }
        if (AthleticsHonourManager.Get().m_RemainTime > 0)
        {
            ScreenFlowWordMgr.Get().Add(34009);
            return;
        }
        SendNM_APPLY_CHALLENGEOFFLINE msg = new SendNM_APPLY_CHALLENGEOFFLINE();
        msg.m_PlayerGuid = m_PlayerGuid;
        msg.Send();
    }
    public void ShowDetail()
    {
        long detailGuid = 0;
        string detailName = string.Empty;
        detailGuid = m_PlayerGuid;
        detailName = m_PlayerName;

        // The local player's entry opens the role panel on its strengthen tab instead of the
        // detail view.
        if (detailGuid == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            RoleManager.Get().ShowByTag(RoleBroad.EM_TAG.TAG_QiangHua);
            return;
        }
        // The third argument is true only for challengeable types whose wait has reached zero or
        // below; every other case passes false.
        if (m_PlayerType == AthleticsPlayerType.CAN_FIGHT || m_PlayerType == AthleticsPlayerType.FIGHT_ME)
        {
            if (AthleticsHonourManager.Get().m_RemainTime <= 0)
            {
                OtherDetailManager.Get().SetData(detailGuid, detailName, true);
            }
            else
            {
                OtherDetailManager.Get().SetData(detailGuid, detailName, false);
            }
        }
        else
        {
            OtherDetailManager.Get().SetData(detailGuid, detailName, false);
        }
        OtherDetailManager.Get().Show(true);
    }
    /// <summary>
    /// Scans the bands in table order and returns the first inclusive [start, end] range holding
    /// the grade, so overlapping rows resolve to the earlier one. With bands 1–1 and 2–10, grade 5
    /// takes the second band's value; a grade outside every band gives 0.
    /// </summary>
    public int GetYuQiReward()
    {
        for (int i = 0; i < m_QuanQiPaiHangDatas.Length; ++i)
        {
            if (m_PlayerHonourGrade >= m_QuanQiPaiHangDatas[i].m_Start && m_PlayerHonourGrade <= m_QuanQiPaiHangDatas[i].m_End)
            {
                return m_QuanQiPaiHangDatas[i].m_Reward;
            }
        }
        return 0;
    }
    /// <summary>
    /// Same band search as GetYuQiReward, but it returns the band's upper limit.
    /// </summary>
    public int GetYuQiMaxReward()
    {
        for (int i = 0; i < m_QuanQiPaiHangDatas.Length; ++i)
        {
            if (m_PlayerHonourGrade >= m_QuanQiPaiHangDatas[i].m_Start && m_PlayerHonourGrade <= m_QuanQiPaiHangDatas[i].m_End)
            {
                return m_QuanQiPaiHangDatas[i].m_UpLimit;
            }
        }
        return 0;
    }
    /// <summary>
    /// One row of the reward band table; m_Index is its zero-based position and is not read by the
    /// lookups above.
    /// </summary>
    struct QuanQiPaiHangData
    {
        public int m_Index;
        public int m_Start;
        public int m_End;
        public int m_Reward;
        public int m_UpLimit;
        public QuanQiPaiHangData(int index, int start, int end, int reward, int upLimit)
        {
            m_Index = index;
            m_Start = start;
            m_End = end;
            m_Reward = reward;
            m_UpLimit = upLimit;
        }
    }
}

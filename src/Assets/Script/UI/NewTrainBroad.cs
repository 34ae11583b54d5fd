/*
 * Shows a training panel's before-and-after stats for either the player or one general, reading
 * all values from the NewTrainData held by NewTrainManager. Start links the board with the
 * manager, skins the background sprites, fills fixed texts and fonts, then asks the manager to
 * show. SetValue picks the head icon and calls SetUpNotVisible, which fills the four current
 * values and resets the change display. ShowTrainAttr writes the per-attribute changes with arrows
 * and the resulting values. UpdateButtonChar swaps the two button sprites according to the train
 * state. Index 0 to 3 of every per-attribute list follows the order of AttrType: hp, attack,
 * defense, roar.
 */
using UnityEngine;
using System.Collections.Generic;
public class NewTrainBroad : MonoBehaviour 
{
    /// <summary>
    /// The loops below index oldLabels, tempLabels, newLabels and arrowSprites from 0 to 3
    /// directly, so each list needs at least four entries.
    /// </summary>
    public List<UISprite> m_PubBgList = new List<UISprite>();

    public UISprite head_Sprite;

    /// <summary>
    /// oldLabels hold the current value, tempLabels hold the size of the change, and newLabels hold
    /// the value after the change.
    /// </summary>
    public List<UILabel> oldLabels = new List<UILabel>();
    public List<UILabel> tempLabels = new List<UILabel>();
    public List<UILabel> newLabels = new List<UILabel>();

    public UILabel m_potentialLabel;
    public UILabel m_danLabel;
    public UILabel m_descYBLabel;

    public List<UISprite> arrowSprites = new List<UISprite>();

    public UISprite m_cancelSprite;
    public UISprite m_okSprite;

    private NewTrainData m_newtrainData;

    private enum AttrType
    {
        HP,
        ATTACK,
        DEFENSE,
        ROAR,
        
    }
	void Start () 
    {
        NewTrainManager.Get().m_newtrainBroad = this;

        m_newtrainData = NewTrainManager.Get().m_newtrainData;

        GameUI.Get().m_GameList.Add(NewTrainManager.Get());

        foreach (UISprite child in m_PubBgList)
        {
            child.atlas = GameUI.Get().m_PubBGAtlas;
            child.spriteName = "bg";
            // The test is on any digit in the name. For example, "bg2" and "bg12" both get
            // m_BGColor2, while "bg4" gets m_BGColor1.
            if (child.name.Contains("1") || child.name.Contains("2") || child.name.Contains("3"))
            {
                child.color = GameUI.Get().m_BGColor2;
            }
            else
            {
                child.color = GameUI.Get().m_BGColor1;
            }
        }

        head_Sprite.atlas = GameUI.Get().m_HeadsAtlas;
        // The head sprite stays blank until SetValue chooses an icon. Its z is set to -2 while x
        // and y are kept.
        head_Sprite.spriteName = string.Empty;
        head_Sprite.transform.localPosition = new Vector3(head_Sprite.transform.localPosition.x, head_Sprite.transform.localPosition.y, -2);

        m_descYBLabel.text = string.Format(GameUI.Get().GetDicText(10275), m_newtrainData.moneytrainybcost);

        transform.FindChild("Background/Tip Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10637);
        transform.FindChild("Checkbox1/Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10636);
        SetFont();
        // This call comes last, after the manager's data, texts and fonts have been wired up.
        NewTrainManager.Get().Show(true);
	}
    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }
    public void SetValue()
    {
        // For a Digimon target the icon is read from the "icon" column of the general_main table,
        // keyed by curDestId. Any other target type uses the player's own head image.
        if (m_newtrainData.curDestType == eDestType.Digimon)
        {
            head_Sprite.spriteName = TableManager.Get().GetTableFrom("general_main").GetIniData(m_newtrainData.curDestId.ToString(), "icon");
        }
        else
        {
            head_Sprite.spriteName = MusterBroad.GetHeadImgName(GameMain.m_sGameMain.m_Me.m_PlayerData.m_HeadImgID);
        }

        SetUpNotVisible();
    }
    public void ShowTrainAttr()
    {
        string tempString = string.Empty;
        // For each of the four attributes: a positive change shows its value with an up arrow. A
        // zero change shows empty text and makes the arrow fully transparent. A negative change
        // shows its absolute value with a down arrow, so -5 is displayed as "5".
        for (int i = 0; i < 4; i++)
        {
            if (m_newtrainData.trainAddData[i] > 0)
            {
                tempString = m_newtrainData.trainAddData[i].ToString();
                arrowSprites[i].spriteName = "shangjiatou";
                arrowSprites[i].color = Color.white;
            }
            else if(m_newtrainData.trainAddData[i] == 0)
            {
                tempString = string.Empty;
                arrowSprites[i].color = Color.clear;
            }
            else
            {
                tempString = (-m_newtrainData.trainAddData[i]).ToString();
                arrowSprites[i].spriteName = "xiajiantou";
                arrowSprites[i].color = Color.white;
            }
            tempLabels[i].text = tempString;
        }
        for (int i = 0; i < 4; i++)
        {
            // The new value is parsed back from the old label's text, so oldLabels must already
            // hold integers as SetUpNotVisible writes them. For example, old "120" with a change
            // of -5 gives "115".
            newLabels[i].text = (System.Convert.ToInt32(oldLabels[i].text) + m_newtrainData.trainAddData[i]).ToString();
        }
        UpdateButtonChar();
    }
    public void SetUpNotVisible()
    {
        m_newtrainData.Clear();
        GeneralManager.Get().m_Broad.UpdateItemData();
        // A curDestId of -1 selects the player's own stats. Any other id is used as a key into the
        // general dictionary.
        if (m_newtrainData.curDestId == -1)
        {
            oldLabels[0].text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_MaxHp.ToString();
            oldLabels[1].text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_PhyAttack.ToString();
            oldLabels[2].text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_PhyDefense.ToString();
            oldLabels[3].text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_Roar.ToString();
        }
        else
        {
            oldLabels[0].text = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_newtrainData.curDestId].m_iMaxHp.ToString();
            oldLabels[1].text = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_newtrainData.curDestId].m_iAttack.ToString();
            oldLabels[2].text = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_newtrainData.curDestId].m_iDefense.ToString();
            oldLabels[3].text = GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic[m_newtrainData.curDestId].m_iRoar.ToString();
        }

        // This resets the change display: the new value equals the old value, there is no change
        // text, and the arrows are transparent.
        for (int i = 0; i < 4; i++)
        {
            newLabels[i].text = oldLabels[i].text;
            tempLabels[i].text = string.Empty;
            arrowSprites[i].color = Color.clear;
        }
        UpdatePotentialLabel();
        UpdateDanLabel();
        UpdateButtonChar();
    }

    public void UpdatePotentialLabel()
    {
        m_potentialLabel.text = m_newtrainData.curDestPotential.ToString();
    }

    public void UpdateDanLabel()
    {
        m_danLabel.text = BagManager.Get().GetTypeItemCountInBag(m_newtrainData.itemid).ToString();
    }

    /// <summary>
    /// The Untrain state uses the "fanhui"/"peiyang" pair and every other state uses the
    /// confirm/abandon pair. MakePixelPerfect resizes each button to its newly chosen sprite.
    /// </summary>
    void UpdateButtonChar()
    {
        if (m_newtrainData.newTrainState == NewTrainState.Untrain)
        {
            m_cancelSprite.spriteName = "fanhui";
            m_okSprite.spriteName = "peiyang";
        }
        else
        {
            m_cancelSprite.spriteName = "fangqipeiyang";
            m_okSprite.spriteName = "querenpeiyang";
        }
        m_cancelSprite.MakePixelPerfect();
        m_okSprite.MakePixelPerfect();
    }
}

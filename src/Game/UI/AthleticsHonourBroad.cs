/*
 * Runs the honour ranking panel. On Start it registers itself with AthleticsHonourManager, caches
 * its child widgets and reads the refresh cost (money and item) from the globalconf table, then
 * asks the manager to show it. ShowScene refreshes the top bar, which holds the remaining time and
 * a progress bar that unlocks the reward button, then shows either the model view or the scroll
 * list depending on m_SceneType. Both views rebuild their cell lists from the manager's data: they
 * reuse existing cells by index, trim extras and append new ones. The refresh flow checks the
 * remaining time, then the bag, and either sends a query message or opens a confirmation popup.
 */
using UnityEngine;  
using System.Collections; 
using System;
using System.Collections.Generic;
public class AthleticsHonourBroad : MonoBehaviour    
{
    public Transform m_AthleticsHonourScrollPanel;  

    public Transform m_AthleticsModelPanel;
     

    public GameObject m_AthleticsPlayerCellPrefab;
    public GameObject m_PartnerCellPrefab;
    public GameObject m_ModelCellPrefab;

    public UITexture m_Texture;
    private GameObject m_ScrollPanelObj;
     

    private Vector3 m_tempV3;


    private GameObject m_JiangLiBut;
    private UISprite m_JiangLiButBg;
    private UISprite m_JiangLiText;
    private UISlider m_JiangLiProgress;
    private UILabel m_JiangLiProgressLabel;

    private UILabel m_RemainTimeLabel;


    private int m_CostMoney;
    private int m_CostItemId;
    private string m_CostItemName;

    
    private System.Collections.ArrayList m_PlayerCellObjs;
    private System.Collections.ArrayList m_ModelButObjs;

    public AthleticsSceneType m_SceneType = AthleticsSceneType.NUAN; 

    void Start()      
    {   
        AthleticsHonourManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(AthleticsHonourManager.Get()); 

        SetFont();  


        // Resizes the BoxCollider on the referenced player-cell prefab object itself, with a z
        // size of 0. A prefab without a BoxCollider makes this line throw.
        m_AthleticsPlayerCellPrefab.GetComponent<BoxCollider>().size = new Vector3(881.89f, 86.70f, 0f);

        GameUI.Get().SetPublicBg(transform.FindChild("BgPanel/PublicBgPanel"));//设置背景图片
        GameUI.Get().SetPublicBg(transform.FindChild("HonourScrollPanel/BgPanel/SlicedSprite (fengexian)"));//设置背景图片
        GameUI.Get().SetPublicBg(m_AthleticsPlayerCellPrefab.transform.FindChild("PublicBg4"));//设置背景图片 


        m_tempV3 = m_AthleticsHonourScrollPanel.localPosition;



        m_ScrollPanelObj = m_AthleticsHonourScrollPanel.transform.FindChild("ScrollPanel/GameObject").gameObject;


        // GetChildComponent returns null for a missing path, so each of these lines requires its
        // child to exist.
        GetChildComponent<UILabel>("BgPanel/Tip1", transform).text = GameUI.Get().GetDicText(34003);

        GetChildComponent<UILabel>("BgPanel/Tip1", transform).color = new Color(0.768627465f, 0.69803923f, 0.02745098f);

        // Tip2 is a row of underscores drawn in the same colour as Tip1.
        GetChildComponent<UILabel>("BgPanel/Tip2", transform).text = "___________________________________________________________________________";
        GetChildComponent<UILabel>("BgPanel/Tip2", transform).color = new Color(0.768627465f, 0.69803923f, 0.02745098f);

        GetChildComponent<UILabel>("BgPanel/Tip3", transform).text = GameUI.Get().GetDicText(34004); 
        GetChildComponent<UILabel>("BgPanel/Tip3", transform).color = new Color(0.360784322f, 0.99215686f, 0.09019608f);

        GetChildComponent<UILabel>("BgPanel/Tip3", transform).transform.localScale = new Vector3(18f, 18f, 1f);

        

        m_JiangLiBut = transform.FindChild("TopPanel/JiangLiButton").gameObject;
        m_JiangLiButBg = GetChildComponent<UISprite>("Background", m_JiangLiBut.transform);
        m_JiangLiText = GetChildComponent<UISprite>("Sprite (lingqujiangli)", m_JiangLiBut.transform);
        m_JiangLiProgress = GetChildComponent<UISlider>("TopPanel/ProgressBar", transform);
        m_JiangLiProgressLabel = GetChildComponent<UILabel>("TopPanel/ProgressBar/Label", transform); 

        m_RemainTimeLabel = GetChildComponent<UILabel>("TopPanel/RemainTime", transform);

        m_Texture = GetChildComponent<UITexture>("Model", m_AthleticsModelPanel);

        // LiXianLengQue supplies two numbers: Value is the money cost and Description is the item
        // id. Convert.ToInt32 throws on text that is not a number. The item name is looked up once
        // here for the popup text.
        Table tableFile = TableManager.Get().GetTableFrom("globalconf");
        m_CostMoney = System.Convert.ToInt32(tableFile.GetIniData("LiXianLengQue", "Value"));
        m_CostItemId = System.Convert.ToInt32(tableFile.GetIniData("LiXianLengQue", "Description"));
        m_CostItemName = Item.GetItem(m_CostItemId, 0).attribute_normal.name; 
        // ShowScrollPlayerData and ShowPlayerModelButPanel use these lists, so they are created
        // before the manager is asked to show the panel.
        m_PlayerCellObjs = new ArrayList();
        m_ModelButObjs = new ArrayList();

        AthleticsHonourManager.Get().Show(true);    
    } 

    private void SetFont()      
    {           
        // DontRequireReceiver lets the broadcast pass over children that have no SetLabel or
        // SetLabelSize method.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);   
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver); 
    }

    private void RefreshTime()      
    {  
        // Checks run in this order. With no remaining time, flash message 34005 shows and nothing
        // else happens. Otherwise a missing cost item opens the confirmation popup, and holding at
        // least one sends the query directly.
        if (AthleticsHonourManager.Get().m_RemainTime <= 0)
        {
            ScreenFlowWordMgr.Get().Add(34005);
            return;
        }
        if (BagManager.Get().GetTypeItemCountInBag(m_CostItemId) <= 0)
        {
            ShowTipPanel();  
        }
        else
        {
            SendRefreshTimeMsg();
        }
        
    } 

    private void ShowTipPanel()      
    { 
        Deploy tipPanelDep = new Deploy();
        // The popup blocks other input. Text 25015 is formatted with the item name as {0} and the
        // money cost as both {1} and {2}. Only the second button gets a callback.
        tipPanelDep.m_bIsFoibidOtherOperate = true;  

        tipPanelDep.m_sCenterNotice = string.Format(GameUI.Get().GetDicText(25015), m_CostItemName, m_CostMoney, m_CostMoney);  
        tipPanelDep.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;    

        tipPanelDep.m_sButText1 = GameUI.Get().GetDicText(25016);       
        tipPanelDep.m_sButText2 = GameUI.Get().GetDicText(25017);        

        tipPanelDep.m_Function2 = new Func2(SureCoseMoney);     
         
        Popbox2Manager.Get().Show(tipPanelDep, true);
    } 

    private void SureCoseMoney(bool f)      
    {  
        // Repeats RefreshTime's remaining-time check, so confirming after time has run out shows
        // the message instead of sending. The bool argument is not used.
        if (AthleticsHonourManager.Get().m_RemainTime <= 0)
        {
            ScreenFlowWordMgr.Get().Add(34005);
            return ;
        }
        SendRefreshTimeMsg();
    } 

    private void SendRefreshTimeMsg()      
    {  
        SendNM_SYS_OFFLINE_BATTLERANK_QUERYREFRESHTIMEMsg msg = new SendNM_SYS_OFFLINE_BATTLERANK_QUERYREFRESHTIMEMsg();
        msg.Send();  
    } 

    public void ShowScene()     
    {       
        // The top bar is refreshed for every scene type. An m_SceneType other than the two handled
        // values changes nothing else.
        ShowTopPanel();  

        if (m_SceneType == AthleticsSceneType.NUAN)
        {
            ShowModelScene();
        }
        else if (m_SceneType == AthleticsSceneType.SCROLL_SCENE)
        {
            ShowScrollScene();
        }
        
    }  


    private void ClosePanel()      
    {   
        AthleticsHonourManager.Get().Show(false);    
    } 

    private void DealJiangLiPanel()      
    {   
        SendGetRewardMsg();
    } 

    private void SendGetRewardMsg()      
    {         
        SendNM_SYS_OFFLINE_BATTLERANK_GetYUANQIMsg msg = new SendNM_SYS_OFFLINE_BATTLERANK_GetYUANQIMsg();
        msg.Send();
    }

    private void ChangeScene(int param)      
    {        
        // Any int is cast to the enum without a check. Values other than NUAN or SCROLL_SCENE only
        // refresh the top bar.
        m_SceneType = (AthleticsSceneType)param; 
        ShowScene();   
    }
     
    private void ShowModelScene()      
    {       
        m_AthleticsModelPanel.gameObject.SetActiveRecursively(true); 
        ShowPlayerModel(); 

        m_AthleticsHonourScrollPanel.gameObject.SetActiveRecursively(false); 
    }  

    private void ShowScrollScene()      
    {       
        // The model texture is turned off here. ShowPlayerModelTexture turns it back on when the
        // model view is shown.
        m_Texture.enabled = false;
        m_AthleticsHonourScrollPanel.gameObject.SetActiveRecursively(true); 
        ShowScrollPlayerData();  
        m_AthleticsModelPanel.gameObject.SetActiveRecursively(false);  


    }


    private void ShowTopPanel()      
    { 
        // Shows a zero time first. UpdateTime overwrites it only when the remaining time is not
        // negative.
        m_RemainTimeLabel.text = BufferBroad.Get().TimeFormat(0);       
        UpdateTime(); 
        UpdateYQProcess(AthleticsHonourManager.Get().m_SumYQNum, AthleticsHonourManager.Get().m_MaxYQNum); 
    }
     
    /// <summary>
    /// param indexes m_PlayerCellObjs. An index outside the list makes ArrayList throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    private void ShowDetail(int param)      
    {       
        (m_PlayerCellObjs[param] as AthleticsHonourCellData).ShowDetail();
    }  

    private void DealClickPartner(int param)      
    {           
        // Clicking your own entry opens your role panel on the QiangHua tag. Any other player's
        // entry opens that player's info through MusterManager.
        if ((m_PlayerCellObjs[param] as AthleticsHonourCellData).m_PlayerGuid == GameMain.m_sGameMain.m_Me.GetGUID()) 
        { 
            RoleManager.Get().ShowByTag(RoleBroad.EM_TAG.TAG_QiangHua);
        }
        else
        { 
            MusterManager.Get().ViewInfo((m_PlayerCellObjs[param] as AthleticsHonourCellData).m_PlayerGuid, 1);
        } 
    }

    private void DealChallengeEvent(int param)      
    {           
        (m_PlayerCellObjs[param] as AthleticsHonourCellData).DealChallengeEvent();
    }

    /// <summary>
    /// Here param indexes m_ModelButObjs, not m_PlayerCellObjs.
    /// </summary>
    private void DealModelEvent(int param)      
    {       
        (m_ModelButObjs[param] as AthleticsHonourModelCellData).ShowDetail();
    }

    private void DealModelChallengeEvent(int param)      
    {       
        (m_ModelButObjs[param] as AthleticsHonourModelCellData).DealChallengeEvent();
    }
     

    public void UpdateTime()      
    {       
        if( AthleticsHonourManager.Get().m_RemainTime >= 0 )
        {  
            // The (int) cast binds to m_RemainTime alone, so a fractional value is truncated
            // before multiplying by 1000. For example, 12.7 becomes 12000.
            m_RemainTimeLabel.text = BufferBroad.Get().TimeFormat((int)AthleticsHonourManager.Get().m_RemainTime*1000); 
        }  
    } 

    public T GetChildComponent<T>(string PathStr, Transform parent) where T : Component       
    {      
        // Returns null for a missing path instead of throwing. When the child exists, it is looked
        // up twice.
        if( parent.FindChild(PathStr) == null )     
        {           
            return null;      
        }      

        return parent.FindChild(PathStr).GetComponent<T>();      
    }  


    public void UpdateYQProcess(int SumYQNum, int YQMax)      
    {       
        float MaxStar = (float)YQMax; 

        // SumYQNum / MaxStar is float division because MaxStar is a float, and the slider is
        // capped at 1. Example: 30 of 50 gives 0.6, the label "30/50", and a grey button with its
        // collider off. 60 of 50 gives 1 and an active button.
        m_JiangLiProgress.sliderValue = SumYQNum / MaxStar >= 1 ? 1 : (float)(SumYQNum / MaxStar);
        m_JiangLiProgressLabel.text = SumYQNum + "/" + MaxStar; 

        if( SumYQNum < MaxStar ) 
        {       
            m_JiangLiButBg.color = Color.gray;       
            m_JiangLiText.color = Color.gray;   

            m_JiangLiBut.collider.enabled = false;
        }
        else
        {
            m_JiangLiButBg.color = Color.white;       
            m_JiangLiText.color = Color.white; 

            m_JiangLiBut.collider.enabled = true;
        }   
    }  
   

    public void ShowPlayerModel()       
    {  
          ShowPlayerModelTexture();
          ShowPlayerModelButPanel();   
    }

    private void ShowPlayerModelTexture()      
    {            
        List<DataGeneral> dataGeneralList = new List<DataGeneral>();

        if (AthleticsHonourManager.Get().m_ModelDatas != null)
        foreach (AthleticsHonourModelCellData data in AthleticsHonourManager.Get().m_ModelDatas)
        {
            dataGeneralList.Add(data.m_PlayerDataGeneral);
        }
        // When m_ModelDatas is null, an empty list is passed on to getAthleticsHonour.
        UICharacterManager.Get().setRatio(m_Texture.transform.localScale.x, m_Texture.transform.localScale.y, 1.2f);

        m_Texture.enabled = true;
        m_Texture.material = UICharacterManager.Get().getAthleticsHonour(dataGeneralList); 
        m_Texture.MarkAsChanged();
    }

    private void ShowPlayerModelButPanel()      
    {       
        if (AthleticsHonourManager.Get().m_ModelDatas == null)
        { 
            // Iterates a copy made by ToArray, because removing from an ArrayList while
            // enumerating it directly throws InvalidOperationException.
            foreach( AthleticsHonourModelCellData data in m_ModelButObjs.ToArray() )   
            {
                data.Disable();
                m_ModelButObjs.Remove(data);  
            }
            return;
        }  

        if( m_ModelButObjs.Count > AthleticsHonourManager.Get().m_ModelDatas.Count ) 
        { 
            // The loop has no increment. Each Remove shrinks Count, so i stays at the first
            // surplus index until the list matches the data. Example: with 5 cells and 3 data
            // entries, the entries at indices 3 and 4 are removed.
            for( int i = AthleticsHonourManager.Get().m_ModelDatas.Count; i < m_ModelButObjs.Count; )   
            {  
                AthleticsHonourModelCellData data = m_ModelButObjs[i] as AthleticsHonourModelCellData;
                data.Disable();
                m_ModelButObjs.Remove(data);
            }
        }    

        for( int i = 0; i < AthleticsHonourManager.Get().m_ModelDatas.Count; i++ )    
        {     
            AthleticsHonourModelCellData data = null;

            // Existing cells are reused by index and only missing ones are created. Each cell then
            // copies its data from the manager entry and refreshes its button object.
            if (i < m_ModelButObjs.Count)      
            {       
                data = m_ModelButObjs[i] as AthleticsHonourModelCellData;  
            }      
            else      
            {   
                data = new AthleticsHonourModelCellData();
                m_ModelButObjs.Add(data);
            }      

            data.SetData(AthleticsHonourManager.Get().m_ModelDatas[i] as AthleticsHonourModelCellData);
            data.SetModelButObj();
        }  
    } 


    public void ShowScrollPlayerData()      
    {        
        if (AthleticsHonourManager.Get().m_CellDatas == null)
        {
            // Unlike the model list, all cells are destroyed first and the list is cleared
            // afterwards, so nothing is removed during the enumeration.
            foreach (AthleticsHonourCellData data in m_PlayerCellObjs)
            {
                data.Destroy();
            }
            m_PlayerCellObjs.Clear();
            return;
        } 

        if( m_PlayerCellObjs.Count > AthleticsHonourManager.Get().m_CellDatas.Count ) 
        { 
            for( int i = AthleticsHonourManager.Get().m_CellDatas.Count; i < m_PlayerCellObjs.Count; )   
            {  
                AthleticsHonourCellData data = m_PlayerCellObjs[i] as AthleticsHonourCellData;
                data.Destroy();
                m_PlayerCellObjs.Remove(data);
            }
        }    

        for( int i = 0; i < AthleticsHonourManager.Get().m_CellDatas.Count; i++ )    
        {     
            AthleticsHonourCellData data = null;

            if (i < m_PlayerCellObjs.Count)      
            {       
                data = m_PlayerCellObjs[i] as AthleticsHonourCellData;  
            }      
            else      
            {   
                data = new AthleticsHonourCellData();
                m_PlayerCellObjs.Add(data);
            }      

            data.SetData(AthleticsHonourManager.Get().m_CellDatas[i] as AthleticsHonourCellData);
            data.SetObj();
             
        }  
        // Moves the scroll content back to the zero position after each refresh.
        m_ScrollPanelObj.transform.localPosition = Vector3.zero;  
    }   

    private void DealTipLabel()      
    {   
        // Closes this panel before opening the shop on the YUANQI tab.
        AthleticsHonourManager.Get().Show(false);   
        ShopManager.Get().Show(true, EMSHOPTAGTYPE.SHOPTAG_YUANQI);   
    }  
}

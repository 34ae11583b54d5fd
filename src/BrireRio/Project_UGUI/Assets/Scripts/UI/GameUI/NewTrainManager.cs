/*
 * Drives a training panel for the player or one of their generals. Show(int) picks the target and
 * its potential, and CheckCondition checks the item and currency before SendTrain sends a train
 * request. The server's replies arrive in ShowTrainAttr and ShowNewAttr. The shared NewTrainData
 * holds the target, operation type, prices, four rolled bonuses and a NORMAL/TRAINING state. That
 * state decides whether the OK and give-up buttons start a train or keep or discard a rolled
 * result, and saving, discarding or reopening returns it to NORMAL.
 */
using System;
using UnityEngine;

public class NewTrainManager : UIBase
{
    private static NewTrainManager m_Manager;

    public NewTrainData m_newtrainData;

    public NewTrainBroad m_newtrainBroad;

    private bool neednotice = true;

    public static NewTrainManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new NewTrainManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "NewTrainManager";
        m_SrcName = "NewTrainBroad";

        m_newtrainData = new NewTrainData();

        // Both prices are read once at Init from the Value column of the globalconf table and
        // parsed with Convert.ToInt32.
        m_newtrainData.itemybcost = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("PeiYangDanPrice", "Value"));
        m_newtrainData.moneytrainybcost = Convert.ToInt32(TableManager.Get().GetTableFrom("globalconf").GetIniData("SuperPeiYangPrice", "Value"));
        new PriorityUI(this, PriorityType.PRIOR_PARTNER, WeightType.WEIGHT_TWO);
    }

    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        // The asset is requested on the first call even if that call hides the panel.
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        if (m_newtrainBroad != null)
        {
            // Opening or closing a loaded panel resets the state to NORMAL, so a rolled result
            // never stays pending across a reopen.
            m_newtrainData.newTrainState = NewTrainState.NORMAL;
            m_newtrainBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_newtrainBroad.SetValue();
            }
            else
            {
                // On close, if the general board is open it goes back to the general tab and
                // selects the trained target, so Clear must come after curDestId is read.
                if (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active == true)
                {
                    GeneralManager.Get().m_Broad.ShowInfoPanel(true, EM_GENERALTAG.TAG_GENERAL);
                    GeneralManager.Get().m_Broad.SelectPartner(m_newtrainData.curDestId);
                }

                m_newtrainData.Clear();
            }


        }
    }

    public void Show(int trainId)
    {
        // Id -1 selects the player, with type 0 and the player's own potential points.
        if (trainId == -1)
        {
            m_newtrainData.curDestType = 0;
            m_newtrainData.curDestPotential =GameMain.m_sGameMain.m_Me.m_PlayerData.m_iPotentialPoint;
        }
        else
        {
            DataGeneral curData;
            // An id missing from the general dictionary, or a general whose m_byIsArrange is 1,
            // shows a floating message and returns without opening the panel.
            if (!GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.TryGetValue(trainId, out curData))
            {
                ScreenFlowWordMgr.Get().Add(10140);
                return;
            }

            if (curData.m_byIsArrange == 1)
            {
                ScreenFlowWordMgr.Get().Add(10168);
                return;
            }


            // Type 6 is what SendTrain later sends as iDestRoleType for a general.
            m_newtrainData.curDestType = 6;
            m_newtrainData.curDestPotential = curData.m_iPotentialPoint;
           
        }
        // curDestId keeps -1 for the player, so server replies are matched against the same id
        // that SendTrain sends.
        m_newtrainData.curDestId = trainId;

        Show(true);
    }

    public void ShowTrainAttr(int destid, int addhp, int addattack, int adddef, int addroar)
    {
        // The state becomes TRAINING even when destid is not the current target, but bonuses are
        // stored and shown only for a match. For example, with curDestId 12, a reply for 12 with
        // (30, 5, 4, 0) fills trainAddData as hp 30, attack 5, defence 4 and roar 0.
        m_newtrainData.newTrainState = NewTrainState.TRAINING; 
        if (m_newtrainData.curDestId == destid)
        {
            m_newtrainData.trainAddData[0] = addhp;
            m_newtrainData.trainAddData[1] = addattack;
            m_newtrainData.trainAddData[2] = adddef;
            m_newtrainData.trainAddData[3] = addroar;

            if (m_newtrainBroad != null)
            {
                m_newtrainBroad.ShowTrainAttr();
            }
        }
    }

    public void ShowNewAttr(int destid)
    {
        // A new-attribute reply ends training, and the board's result rows are hidden only when
        // the reply is for the current target.
        m_newtrainData.newTrainState = NewTrainState.NORMAL;
        if (m_newtrainBroad != null && destid == m_newtrainData.curDestId)
        {
            m_newtrainBroad.SetUpNotVisible();
        }

    }

    public void CheckCondition()
    {
        // The training item must be in the bag at least once. The money mode also needs YuanBao of
        // at least moneytrainybcost, so 99 against a price of 100 fails.
        if (BagManager.Get().GetTypeItemCountInBag(m_newtrainData.itemid) < 1)
        {
            ScreenFlowWordMgr.Get().Add(20026);
            return;
        }

        if (m_newtrainData.operateType == NewTrainOperateType.TRAINOPERATETYPE_MONEY && GameMain.m_sGameMain.m_Me.GetYuanBao() < m_newtrainData.moneytrainybcost)
        {
            ScreenFlowWordMgr.Get().YuanBaoBuZu();
            return;
        }

        SendTrain();
        
    }

    private void SendTrain()
    {
        SendNM_SPC_NEWTRAINTRY msg = new SendNM_SPC_NEWTRAINTRY();
        msg.iDestRoleId = m_newtrainData.curDestId;
        msg.iDestRoleType = m_newtrainData.curDestType;
        // The operation type is narrowed to a byte for the message.
        msg.iOperateType = (byte)m_newtrainData.operateType;

        msg.Send();
    }

    public void SendSaveTrain(byte issave)
    {
        SendNM_SPC_NEWTRAINSAVE msg = new SendNM_SPC_NEWTRAINSAVE();
        msg.iDestRoleID = m_newtrainData.curDestId;
        msg.isSave = issave;
        msg.Send();

        // Save (1) and discard (0) both end TRAINING. Only a discard hides the result rows, and it
        // reaches the board directly, so it runs only once the board is loaded.
        m_newtrainData.newTrainState = NewTrainState.NORMAL;
        if (issave == 0)
        {
            m_newtrainBroad.SetUpNotVisible();
        }
    }

    public void DealOkBtn()
    {
        // In NORMAL, OK tries a new train; in TRAINING, it keeps the rolled result.
        if (m_newtrainData.newTrainState == NewTrainState.NORMAL)
        {
            CheckCondition();
        }
        else
        {
            SendSaveTrain(1);
        }
    }

    public void DealGiveupBtn()
    {
        // In NORMAL, give-up closes the panel; in TRAINING, it discards the rolled result and
        // leaves the panel open.
        if (m_newtrainData.newTrainState == NewTrainState.NORMAL)
        {
            Show(false);
        }
        else
        {
            SendSaveTrain(0);
        }
    }

    public void UpdatePotentialLabel()
    {
        // Label refreshes are skipped until the board exists.
        if (m_newtrainBroad != null)
        {
            m_newtrainBroad.UpdatePotentialLabel();
        }
    }

    public void UpdateDanLabel()
    {
        if (m_newtrainBroad != null)
        {
            m_newtrainBroad.UpdateDanLabel();
        }
    }
}

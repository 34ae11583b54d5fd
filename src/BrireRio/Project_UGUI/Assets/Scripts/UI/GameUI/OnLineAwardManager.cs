/*
 * Manages an online reward board and a countdown in seconds. Each Show(true) asks the server for
 * the reward state through one reused message. Update, run per frame, pushes the public remainTime
 * to MainManager, counts it down against real time and then refreshes the board if it is active.
 */
using UnityEngine;



public class OnLineAwardManager : UIBase
{
    private static OnLineAwardManager m_Manager;

    public bool isRecvMes = false;

    public int remainTime = 0;

    /// <summary>
    /// -1 means no second is being timed. Otherwise it holds the realtimeSinceStartup at which the
    /// current second began.
    /// </summary>
    public float startTime = -1;

    public byte m_OnLineAwardState = 1;

    

   

    /// <summary>
    /// Created on the first send and reused for every later request.
    /// </summary>
    private OnlineAwardStateMsg m_RecvOnlineAwardMsg;     //获取服务器逃树消息

    

    public OnLineAwardBroad m_OnLineAwardBroad;          //逃树界面

    public static bool m_LastOnLineAward = false;

    public static OnLineAwardManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new OnLineAwardManager();
        }
        return m_Manager;
    }

    public override void Init()
    {
        RenderSettings.ambientLight = Color.white;
        m_Name = "OnLineAwardManager";
        m_SrcName = "OnLineAwardBroad";

        new PriorityUI(this, PriorityType.PRIOR_ONLINEAWARD, WeightType.WEIGHT_ONE);

        SetMainManager();
    }

 
    public override void Show(bool isShow)
    {
        PrioritySet(isShow);

        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (m_OnLineAwardBroad != null)
        {
            m_OnLineAwardBroad.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                m_OnLineAwardBroad.SetTaoTreeDefState();
            }
        }
        // The state request goes out on every show, even before the board has loaded.
        if (isShow)
        {
            SendMessage();
        }
    }

    public void SendMessage()
    {
        if (m_RecvOnlineAwardMsg == null)
        {
            m_RecvOnlineAwardMsg = new OnlineAwardStateMsg();
        }
        m_RecvOnlineAwardMsg.Send();
    }

    public override void Show()
    {
        // Before the board loads, Show() opens it; after that, it flips the board's active state.
        if (m_OnLineAwardBroad == null)
        {
            Show(true);
        }
        else
        {
            bool state = m_OnLineAwardBroad.gameObject.active;
            Show(!state);
        }
    }
    public override void Update()
    {
        DealMsgData();

        // The countdown runs whether or not the board is open.
        UpdateMainSceneOnlineAwState();

        if (m_OnLineAwardBroad == null)
        {
            return;
        }

        if (m_OnLineAwardBroad.gameObject.active == true)
        {
            m_OnLineAwardBroad.UpdateOnlineAwState();
        }
    }


    public void SetMainManager()
    {
    }

    public void UpdateMainSceneOnlineAwState()
    {
        // The value is pushed before this frame's tick, so a decrement reaches MainManager on the
        // next frame.
        MainManager.Get().SetOnlineTime(remainTime);


        if (remainTime > 0)
        {
            // For example, with remainTime 3, the first tick at 10.0 s sets startTime, and at
            // 11.02 s remainTime becomes 2 with startTime 11.02. Only one second is removed per
            // frame and the reference resets to now, so a 5 s gap between frames costs just 1.
            if (startTime == -1)
            {
                startTime = Time.realtimeSinceStartup;
            }
            if ((Time.realtimeSinceStartup - startTime) >= 1)
            {
                remainTime--;
                startTime = Time.realtimeSinceStartup;
            }
        }
        else
        {
            // At zero the timer is disarmed, so the next positive value starts a fresh second.
            startTime = -1;
        }
    }

    public void DealMsgData()
    {
    }


    //显示奖励提示
    public void ShowAwardTipLabel(string content)
    {
        // The text is shown as a floating message and the board returns to its default tree state.
        // The board must already be loaded.
        ScreenFlowWordMgr.Get().Add(content, 1);

        m_OnLineAwardBroad.curTaoShuState = TaoShuState.DEFAULT;
    }
}

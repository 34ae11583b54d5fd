/*
 * Runs the online-reward peach tree: the countdown, shake detection, and the animation states that
 * end in a reward request. UpdateOnlineAwState is the entry point for each refresh. It copies
 * remainTime from OnLineAwardManager, checks the accelerometer for a shake, updates the clock
 * labels, the shake hint and the time panel, and then chooses the tree state. The isShaking and
 * isShaked flags, set by OnPhone or OnPC, combine with curTaoShuState to move the tree through
 * NO_RIPE, RIPE, SHAKEING, SHAKED and AWARD. SetTaoTreeDefState returns it to DEFAULT.
 */
using UnityEngine;

public class OnLineAwardBroad : MonoBehaviour
{
    public TaoShuState curTaoShuState;//桃树状态

    public UnityEngine.GameObject TimePanel;//倒计时时间框面板

    public UnityEngine.GameObject YaoyaoSprite;//摇一摇精灵

    public UnityEngine.GameObject FaguangTao;//发光桃树

    public UnityEngine.GameObject DownTao;//掉下来的桃子

    public UnityEngine.GameObject TaoTree;//桃树

    /// <summary>
    /// Stays -1 until the first update. Any value above 0 means the countdown is still running.
    /// </summary>
    public int remainTime = -1;//剩余时间
    private UILabel hourLabel; //显示当前在线时候时：label
    private UILabel secondLabel;//显示当前在线时候秒：label
    private UILabel minLabel;//显示当前在线时候分：label
    private UISprite downTaoSprite;//掉下来桃子sprite
    private UnityEngine.GameObject xiacilingqushijianSprite;//下次领取时间sprite

    private OnLineAwardResultMsg m_RecvOnLineAwardResultMsg;//接受领取的桃子的消息

    /// <summary>
    /// Both scales are reapplied after sprite names change, so the glowing peach and the tree keep
    /// a fixed size.
    /// </summary>
    private Vector3 shuTaoScale = new Vector3(83, 70, 1);//发光桃子的缩放比例
    private Vector3 taoTreeScale = new Vector3(594, 501, 1);//桃树的缩放比例

    /// <summary>
    /// isShaking is true while a shake is in progress. isShaked is true after the shake ends and
    /// before the peaches finish falling.
    /// </summary>
    private bool isShaking = false;//是否处于摇动中
    private bool isShaked = false;//是否处于可以收获状态

    /// <summary>
    /// Holds the previous reading, so OnPhone compares each reading with the one before it.
    /// </summary>
    private Vector3 accelerationStart = Vector3.zero;//手机加速度

    // Use this for initialization
    void Start()
    {
        OnLineAwardManager.Get().m_OnLineAwardBroad = this;

        GameUI.Get().m_GameList.Add(OnLineAwardManager.Get());

        SetLabelObj();//获取label控件
        downTaoSprite = DownTao.GetComponent<UISprite>();
        xiacilingqushijianSprite = transform.FindChild("Panel/Sprite (xiacilingqushijian)").gameObject;
    }
    //更新桃子领取状态
    public void UpdateOnlineAwState()
    {
        remainTime = OnLineAwardManager.Get().remainTime;
        // Shake detection runs before the state update so that flags set in this call take effect
        // in the same call.
        UpdatePhoneState();
        UpdateTime(remainTime);
        UpdateYaoYaoState();
        UpdateTaoState();
    }
    //更新手机的状态
    public void UpdatePhoneState()
    {
        OnPhone();
    }
    public void SetTaoTreeDefState()
    {
        curTaoShuState = TaoShuState.DEFAULT;
        isShaked = false;
        isShaking = false;
    }
    //更新桃树树的状态
    public void UpdateTaoState()
    {
        // The checks are in priority order: countdown, then shaking, then shaken, then idle. For
        // example, with remainTime 0, isShaked true and state SHAKEING, the peach-drop animation
        // starts. The idle glow only starts from NO_RIPE or DEFAULT, and only while no last-award
        // flag is set.
        if (remainTime > 0)
        {
            SetNoRipeTaoShu();
        }
        else if (isShaking)
        {
            PlayTreeAni();
        }
        else if (isShaked)
        {
            if (curTaoShuState == TaoShuState.SHAKEING || curTaoShuState == TaoShuState.SHAKED)
            {
                PlayTaoDownAni();
            }
        }
        else if (!isShaking && !isShaked && !OnLineAwardManager.m_LastOnLineAward)
        {
            if (curTaoShuState == TaoShuState.NO_RIPE || curTaoShuState == TaoShuState.DEFAULT)
            {
                PlayTaoFaGuangAni();
            }
        }
    }
    //设置桃树为没有成熟的桃树
    public void SetNoRipeTaoShu()
    {
        // The state check means the reset happens only once on entering NO_RIPE, so repeated calls
        // during the countdown do not redo it.
        if (curTaoShuState != TaoShuState.NO_RIPE)
        {
            curTaoShuState = TaoShuState.NO_RIPE;
            DefaultTaoshuShow();
        }
    }
    //播放桃树震动动画
    public void PlayTreeAni()
    {
        // Same guard: the shake animation is set up only on entering SHAKEING, not on every
        // refresh.
        if (curTaoShuState != TaoShuState.SHAKEING)
        {
            curTaoShuState = TaoShuState.SHAKEING;
            FaguangTao.active = false;
            DownTao.active = false;
            TaoTree.GetComponent<UISprite>().spriteName = "tree_1";
            TaoTree.transform.localScale = taoTreeScale;

            FaguangTao.GetComponent<UISpriteAnimation>().enabled = false;
            TaoTree.GetComponent<UISpriteAnimation>().enabled = true;
            DownTao.GetComponent<UISpriteAnimation>().enabled = false;
        }
    }
    //播放桃子掉下来的动画
    public void PlayTaoDownAni()
    {
        if (curTaoShuState != TaoShuState.SHAKED)
        {
            curTaoShuState = TaoShuState.SHAKED;
            FaguangTao.active = false;
            DownTao.active = true;
            DownTao.GetComponent<UISprite>().spriteName = "down_1";
            TaoTree.GetComponent<UISprite>().spriteName = "tree_1";
            TaoTree.transform.localScale = taoTreeScale;

            FaguangTao.GetComponent<UISpriteAnimation>().enabled = false;
            TaoTree.GetComponent<UISpriteAnimation>().enabled = false;
            DownTao.GetComponent<UISpriteAnimation>().enabled = true;
        }
        // This is checked on every call because the animation advances between calls. On reaching
        // "down_7", the state becomes AWARD, the tree is reset and the reward message is sent. The
        // reset puts the sprite back to "down_1", and AWARD is neither NO_RIPE nor DEFAULT, so
        // this branch and the glow do not fire again until the countdown or SetTaoTreeDefState
        // resets the state.
        if (downTaoSprite.spriteName.Equals("down_7"))
        {
            curTaoShuState = TaoShuState.AWARD;
            isShaked = false;
            isShaking = false;
            DefaultTaoshuShow();
            SendMessage();
        }
    }
    //桃子掉下来后恢复的桃子状态
    public void DefaultTaoshuShow()
    {
        DownTao.active = false;
        DownTao.GetComponent<UISprite>().spriteName = "down_1";
        DownTao.GetComponent<UISpriteAnimation>().enabled = false;

        FaguangTao.active = true;
        FaguangTao.GetComponent<UISprite>().spriteName = "shuTao_1";
        FaguangTao.transform.localScale = shuTaoScale;
        FaguangTao.GetComponent<UISpriteAnimation>().enabled = false;

        TaoTree.GetComponent<UISprite>().spriteName = "tree_1";
        TaoTree.transform.localScale = taoTreeScale;
        TaoTree.GetComponent<UISpriteAnimation>().enabled = false;
    }
    //播放桃子发光的动画
    public void PlayTaoFaGuangAni()
    {
        if (curTaoShuState != TaoShuState.RIPE)
        {
            curTaoShuState = TaoShuState.RIPE;
            FaguangTao.active = true;
            DownTao.active = false;
            FaguangTao.GetComponent<UISprite>().spriteName = "shuTao_1";
            FaguangTao.GetComponent<UISpriteAnimation>().enabled = true;
            TaoTree.GetComponent<UISpriteAnimation>().enabled = false;
            DownTao.GetComponent<UISpriteAnimation>().enabled = false;
        }
    }
    //更新摇一摇精灵状态
    public void UpdateYaoYaoState()
    {
        // The shake hint is hidden during the countdown, during or after a shake, and once the
        // last award flag is set.
        if (remainTime > 0 || isShaking || isShaked || OnLineAwardManager.m_LastOnLineAward)
        {
            YaoyaoSprite.active = false;    
        }
        else
        {
            YaoyaoSprite.active = true;
        }
        // The time panel and the next-time sprite are toggled only when the flag and the panel's
        // current state disagree.
        if (OnLineAwardManager.m_LastOnLineAward && TimePanel.active)
        {
            TimePanel.active = false;
            xiacilingqushijianSprite.active = false;
        }
        else if (!OnLineAwardManager.m_LastOnLineAward && !TimePanel.active)
        {
            TimePanel.active = true;
            xiacilingqushijianSprite.active = true;
        }
    }
    //获取label控件
    private void SetLabelObj()
    {
        hourLabel = TimePanel.transform.Find("HourTime").GetComponent<UILabel>();
        minLabel = TimePanel.transform.Find("MinuteTime").GetComponent<UILabel>();
        secondLabel = TimePanel.transform.Find("SecondTime").GetComponent<UILabel>();
    }
    //发送收获桃子的消息
    public void SendMessage()
    {
        // The message object is created on first use and reused for later sends.
        if (m_RecvOnLineAwardResultMsg == null)
        {
            m_RecvOnLineAwardResultMsg = new OnLineAwardResultMsg();
        }
        m_RecvOnLineAwardResultMsg.Send();
    }
    //处理手机模拟器摇一摇
    public void OnPhone()
    {
        // A shake is a change of at least 1 in squared magnitude between consecutive readings. For
        // example, going from (0,0,-1) to (0,1.2,-1) gives 1.44, so shaking starts in RIPE. In
        // SHAKEING, a change below 1 ends the shake. The stored reading is updated on every call.
        if (curTaoShuState == TaoShuState.RIPE)
        {
            Vector3 tempAccelerationValue = Input.acceleration - accelerationStart;
            if (tempAccelerationValue.sqrMagnitude >= 1.0f)
            {
                isShaking = true;
                isShaked = false;
            }
        }
        if (curTaoShuState == TaoShuState.SHAKEING)
        {
            Vector3 tempAccelerationValue = Input.acceleration - accelerationStart;
            if (tempAccelerationValue.sqrMagnitude < 1.0f)
            {
                isShaking = false;
                isShaked = true;
            }
        }
        accelerationStart = Input.acceleration;
    }
    //处理PC端键盘按A键摇一摇
    public void OnPC()
    {
        // Holding A starts a shake only in RIPE, and releasing A ends it only in SHAKEING. Other
        // states ignore the key.
        if (Input.GetKey(KeyCode.A))
        {
            if (curTaoShuState != TaoShuState.RIPE)
            {
                return;
            }
            isShaking = true;
            isShaked = false;
        }
        else if (Input.GetKeyUp(KeyCode.A))
        {
            if (curTaoShuState != TaoShuState.SHAKEING)
            {
                return;
            }
            isShaking = false;
            isShaked = true;
        }
    }
    //更新label中时间
    public void UpdateTime(int relTime)
    {
        string strHour = "";
        string strMinute = "";
        string strSecond = "";
        int relTimeHour = 0;

        // Each part is zero-padded to two digits. For example, 3725 seconds gives hour 1 as "01",
        // minutes (3725 - 3600) / 60 = 2 as "02", and seconds 5 as "05". Hours of 100 or more keep
        // all their digits.
        if (relTime / 3600 < 10)
        {
            strHour = "0" + relTime / 3600;
        }
        else
        {
            strHour = "" + relTime / 3600;
        }

        relTimeHour = relTime / 3600;
        if ((relTime - relTimeHour * 3600) / 60 < 10)
        {
            strMinute = "0" + (relTime - relTimeHour * 3600) / 60;
        }
        else
        {
            strMinute = "" + (relTime - relTimeHour * 3600) / 60;
        }

        if (relTime % 60 < 10)
        {
            strSecond = "0" + relTime % 60;

        }
        else
        {
            strSecond = "" + relTime % 60;
        }

        // The labels are set in Start by SetLabelObj, so a call made before then leaves them
        // unchanged.
        if (hourLabel != null)
        {
            hourLabel.text = "" + strHour;

        }
        if (minLabel != null)
        {
            minLabel.text = "" + strMinute;
        }
        if (secondLabel != null)
        {
            secondLabel.text = "" + strSecond;
        }
    }
    //关闭在线奖励面板
    void CloseOnLineAward()
    {
        // The panel is closed through the manager rather than by deactivating this object
        // directly.
        OnLineAwardManager.Get().Show(false);
    }
}

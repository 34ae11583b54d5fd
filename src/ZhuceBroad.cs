/*
 * Runs a registration form whose four inputs and warning labels share indexes: 0 name, 1 password,
 * 2 repeated password, 3 mail. Each validator writes or clears its label and returns whether its
 * field passed. Update re-runs them live for focused fields with warnings, and Enter runs all four
 * before sending a register message to the billing server. Update compares label text with the
 * warning texts loaded in Awake, so those must be loaded first.
 */
using UnityEngine;

public class ZhuceBroad : MonoBehaviour { 

    public UILPFInput[] inputs;
    public UISlicedSprite background;
    public UILabel[] labels;

    public GameObject obj;


    private Vector3 m_Postion;
    /// <summary>
    /// Toggled by Jieshou; when false, the background is hidden and the Enter button disabled.
    /// OnEnable and CloseZhuCe reset it to true.
    /// </summary>
    private bool m_bJieshou = true;

    private string m_PwdDiffWarn = string.Empty;
    private string m_NameWarn = string.Empty;
    private string m_NameCNWarn = string.Empty;
    private string m_PwdLengthWarn = string.Empty;

    public string str1111;

    void Awake()
    {
        m_PwdDiffWarn = GameUI.Get().GetDicText(14009);
        m_NameWarn = GameUI.Get().GetDicText(14010);
        m_NameCNWarn = GameUI.Get().GetDicText(14011);
        m_PwdLengthWarn = GameUI.Get().GetDicText(14012);    
    }
    void Start () {
        GameUI.Get().SetPublicBg(transform.FindChild("BgPanel/PublicBgPanel"));
      
        ZhuceManager.Get().m_zcBroad = this;
        SetFont();
        // Saved so that Update changes only y and keeps x and z.
        m_Postion = transform.localPosition; 
	}

    void OnEnable()
    {
        m_bJieshou = true;
        background.gameObject.active = true;
        Changebutton(true);
    }

    void Update()
    {
        // At most one check runs per frame. A shown length or mismatch warning is re-checked while
        // a password field has focus, so it clears once fixed; otherwise the focused name field is
        // checked for characters.
        if (labels[1].text.Equals(m_PwdLengthWarn) && inputs[1].selected)
        {
            CheckPW(inputs[1].text, labels[1]);
        }
        else if(labels[2].text.Equals(m_PwdDiffWarn) && inputs[1].selected)
        {
            CheckPWAndRePW(inputs[1].text, inputs[2].text, labels[2]);
        }
        else if(labels[2].text.Equals(m_PwdDiffWarn) && inputs[2].selected)
        {
            CheckPWAndRePW(inputs[1].text, inputs[2].text, labels[2]);
        } 
        else if (inputs[0].selected)
        {
            CheckCNInput(inputs[0].text, labels[0]);
        }

        // Lifts the panel to y 132 while any of the first three fields has focus and returns it to
        // 0 when none has. The mail field does not move it.
        if (inputs[0].selected || inputs[1].selected || inputs[2].selected)
        {
            if (transform.localPosition.y == 0)
            {
                m_Postion.y = 132;
                transform.localPosition = m_Postion;
            }
        }
        else
        {
            if (transform.localPosition.y != 0)
            {
                m_Postion.y = 0;
                transform.localPosition = m_Postion;
            }
        }
    }

    void SetFont()
    {
        base.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        base.gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
    }
     

    void Jieshou()
    {
        m_bJieshou = !m_bJieshou;
        background.gameObject.active = m_bJieshou;
        Changebutton(m_bJieshou);
    }
      
    void Enter()
    {
        // 校验数据   

        bool bName = CheckUserName(inputs[0].text, labels[0]);
        bool bPw = CheckPW(inputs[1].text, labels[1]);
        bool bPwAndRepw = CheckPWAndRePW(inputs[1].text, inputs[2].text, labels[2]);
        bool bMail = CheakMail(inputs[3].text, labels[3]);
        // All four checks run before this test, so every label is updated even when an earlier
        // field fails.
        if (bName && bPw && bPwAndRepw && bMail)
        {
            Net.Get().ConnectServer(LoginData.billingip, LoginData.billingport, CONNECT_TYPE.BILLING);
            SeReNM_REGISTER protocal_cse = new SeReNM_REGISTER();
            ZhuceManager.Get().m_zcData.account = inputs[0].text;
            protocal_cse.account = ZhuceManager.Get().m_zcData.account;
            // The manager keeps the name as typed, while the sent account gets the login type's
            // text prepended unless it already starts with it. With type text "A" and name "bob",
            // "Abob" is sent.
            if (!protocal_cse.account.StartsWith(LoginData.m_LoginType.ToString()))
            {
                protocal_cse.account = LoginData.m_LoginType + protocal_cse.account;
            }
            ZhuceManager.Get().m_zcData.password = inputs[1].text;
            protocal_cse.pwd = ZhuceManager.Get().m_zcData.password;
            ZhuceManager.Get().m_zcData.mail = inputs[3].text;
            protocal_cse.mail = ZhuceManager.Get().m_zcData.mail;
            protocal_cse.Send();
        }
    }

    /// <summary>
    /// Enables or disables the button's collider and tweens it over 0.2 s to full white, or to
    /// half-strength grey at half alpha.
    /// </summary>
    void Changebutton(bool can)
    { 
        // 进入按钮效果 
        obj.collider.enabled = can;
        if (can)
        {
            TweenColor.Begin(obj, 0.2f, new Color(1, 1, 1, 1));
        }
        else
        {
            TweenColor.Begin(obj, 0.2f, new Color(0.5f, 0.5f, 0.5f, 0.5f));
        }  
    }

    // ui触发
    private bool CheckUserName(string username, UILabel CallBackLabel)
    {
        // Bounds are inclusive. The warning is appended only if the label doesn't already contain
        // it, so it can follow a character warning without repeating.
        if (username.Length > ZhuceManager.Get().m_NameLengthMax || username.Length < ZhuceManager.Get().m_NameLengthMin)
        {
            if (CallBackLabel != null && !CallBackLabel.text.Trim().Contains(m_NameWarn.Trim()))
            {
                CallBackLabel.text += m_NameWarn;
            } 
            return false;
        }

        // A label showing only the character warning gets its result from re-running the character
        // check.
        if(CallBackLabel.text.Trim().Equals(m_NameCNWarn.Trim()))
        {
            return CheckCNInput(inputs[0].text, labels[0]);
        }

        CallBackLabel.text = string.Empty;
        return true;
    }

    private bool CheckCNInput(string username, UILabel CallBackLabel)
    {
        for (int i = 0; i < username.Length; i++)
        {
            int n = username[i];

            // Only ASCII digits (48–57), capitals (65–90) and lower case letters (97–122) pass.
            // For example, '_' (95) sets the warning and fails.
            if (n < 48 || n > 57 && n < 65 || n > 90 && n < 97 || n > 122)
            {
                if (CallBackLabel != null)
                {
                    CallBackLabel.text = m_NameCNWarn;
                }
                return false;
            }
        }
        // After passing, a lone length warning triggers a length re-check instead of being
        // cleared. The return value reflects only the characters.
        if (CallBackLabel.text.Trim().Equals(m_NameWarn.Trim()))
        {
            CheckUserName(inputs[0].text, labels[0]);
        }
        else
        {
            CallBackLabel.text = string.Empty;
        }
        return true;
    }

    private bool CheckPW(string pw, UILabel CallBackLabel)
    {
        if (pw.Length < ZhuceManager.Get().m_PasswardLengthMin || pw.Length > ZhuceManager.Get().m_PasswardLengthMax)
        {
            if (CallBackLabel != null)
            {
                CallBackLabel.text = m_PwdLengthWarn;
            }
            return false;
        }

        CallBackLabel.text = string.Empty;
        return true;
    } 

    private bool CheckPWAndRePW(string pw, string repw, UILabel CallBackLabel)
    {
        if (!pw.Equals(repw))
        {
            if (CallBackLabel != null)
                CallBackLabel.text = m_PwdDiffWarn;
            return false;
        }

        CallBackLabel.text = string.Empty;
        return true;
    }

    
    private bool CheakMail(string mail, UILabel CallBackLabel)
    {
        inputs[3].text = "testmailstr@163.com";
        mail = "testmailstr@163.com";
        // Requires an '@' that is neither first nor last, and a '.' anywhere. An empty string
        // fails the first test, so the index reads never run.
        if (!mail.Contains("@") || mail[0] == '@' || mail[mail.Length-1] == '@' ||!mail.Contains("."))
        {
            CallBackLabel.text = GameUI.Get().GetDicText(14013);
            return false;
        }

        CallBackLabel.text = string.Empty;
        return true;
    }

    private void OnFinishInput(UILPFInput CallBackGM)
    {
        if (CallBackGM == inputs[0])
        {
            CheckUserName(inputs[0].text, labels[0]);
        }
        else if (CallBackGM == inputs[1])
        {
            CheckPW(inputs[1].text, labels[1]);
        }
        else if (CallBackGM == inputs[2])
        {
            CheckPWAndRePW(inputs[1].text, inputs[2].text, labels[2]);
        } 
        else if (CallBackGM == inputs[3])
        {
            CheakMail(inputs[3].text, labels[3]);
        }        
    }

    /// <summary>
    /// Clears every warning, hides the registration panel, then shows login and calls its
    /// ShowDenglu.
    /// </summary>
    public void CloseZhuCe()
    {
        m_bJieshou = true;
         
        foreach (UILabel lb in labels)
        {
            lb.text = string.Empty;
        }
         
        ZhuceManager.Get().Show(false);
        LoginManager.Get().Show(true);
        LoginManager.Get().loginBroad.ShowDenglu();
    } 
    
}

/*
 * Drives the character-creation screen. SetChoice records sex and profession, picks the matching
 * skeleton, and asks the server for a random name when needed. SetRandomName stores the indexes
 * the server returns so the next request can send them back. Commit checks the name locally, sends
 * the creation request and maps the skeleton to a model code. CreateRoleResult either reports an
 * error or connects and requests map entry, and EnterScene then switches the UI to the in-game
 * panels. It also holds abuselist, which ChatManager takes at its own Init.
 */
using UnityEngine;
using System.Collections;

public class CreateRoleManager : UIBase
{
    static CreateRoleManager m_Manager;

    /// <summary>
    /// Holds the chosen sex, profession, model, name, last random name and the login/connection
    /// details used by SendEnterMap.
    /// </summary>
    public CreateRoleData createRoleData;
    public CreateRoleNewBoard createRoleBroad;
    public char[] invalidchar;
    public ArrayList abuselist ;       //是脏话库
    public FileLoader m_ResFile;      //资源文件加载后读取
    /// <summary>
    /// Limits count ASCII-width characters as 1 and wider characters as 2, as isValidName computes.
    /// </summary>
    public int m_NameLengthMax;       //玩家名字最长规定
    public int m_NameLengthMin;       //玩家名字最短规定
    /// <summary>
    /// -1 until the first random-name reply; after that it holds the indexes the server last
    /// returned, sent back with each new request.
    /// </summary>
    public short randomfirstindex = -1;  //记录服务器随机姓的下标
    public short randomlastindex = -1;   //记录服务器随机名的下标
    public CreateRoleManager()
    {
    }

    public static CreateRoleManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new CreateRoleManager();
        }
        return m_Manager;
    }


    /// <summary>
    /// InitNameLengthData reads the length limits only while both are still 0, so calling Init
    /// again does not reload them.
    /// </summary>
    public override void Init()
    {
        m_Name = "CreateRoleManager";
        m_SrcName = "CreateRoleNewBoard";

        createRoleData = new CreateRoleData();
        InitNameLengthData();

        invalidchar = new char[] { '*', '#', ' ', '\\', '/', '*', '(', ')', '[', ']', '{', '}', '@', '%', '&', '+', '=', ',', '.', '/', '?', ';', ':', '\'', '"' };

    }

    /// <summary>
    /// Sex must be stored before SendRandomNameMsg runs, because the request reads roleSex from
    /// createRoleData.
    /// </summary>
    public void SetChoice(short sex, short prof) //设置人物的性别、职业和名字
    {
        if (createRoleBroad != null)
        {
            createRoleData.roleName = createRoleBroad.m_Input.text;
        }
        bool issetmodel = false;
        if (createRoleData.roleSex != sex) //如果性别发生了变化就显示对应性别的名字
        {
			
            createRoleData.roleSex = sex;
            issetmodel = true;
        }
        // An empty name always gets a random one; a name equal to lastrandomname is replaced only
        // when the sex changed, so a name the user typed is kept.
        if(createRoleData.roleName == string.Empty)
        {
           SendRandomNameMsg();   // 如果用户在输入框没有填写名字，那么就由服务器随机取一个合适的名字
        }
        else if (createRoleData.roleName == createRoleData.lastrandomname)  //如果用户输入的名字是上次从服务器随机得到的名字，则继续从服务器得到一个新名字
        {
           if (issetmodel)
           { 
              SendRandomNameMsg();
           }
        }
        if (createRoleData.roleProf != prof)
        {
            createRoleData.roleProf = prof;
            issetmodel = true;
        }
        // Only sex and profession values of 0 or 1 map to a skeleton; other pairs leave roleModel
        // unchanged.
        if (issetmodel)
        {
            if (sex == 0 && prof == 0)
            {
                createRoleData.roleModel = SkeletonType.MaleWarrior;
            }
            else if (sex == 0 && prof == 1)
            {
                createRoleData.roleModel = SkeletonType.MaleMaster;
            }
            else if (sex == 1 && prof == 0)
            {
                createRoleData.roleModel = SkeletonType.FemaleWarrior;
            }
            else if (sex == 1 && prof == 1)
            {
                createRoleData.roleModel = SkeletonType.FemaleMaster;
            }
        }
    }
    
    public void SendRandomNameMsg() //发送随机名请求消息
    {
        RandomNameMsg randnamemsg = new RandomNameMsg();
        randnamemsg.sex = createRoleData.roleSex;
        randnamemsg.firstnameIndex = randomfirstindex;
        randnamemsg.lastnameIndex = randomlastindex;
        randnamemsg.Send();
    }

    /// <summary>
    /// errcode 1 shows the length warning and keeps the old indexes; any other code stores the new
    /// indexes and shows the name for the given sex.
    /// </summary>
    public void SetRandomName(int errcode, short sex, short indexfirstname, short indexlastname) //收到随机名响应之后刷新名字
    {
        if (errcode == 1) //姓加名超出长度
        {
            if (createRoleBroad != null)
            {
                createRoleBroad.SetWarningText(GameUI.Get().GetDicText(14022)); //提示 “名字长度超出范围”
            }
        }
        else
        {
            randomfirstindex = indexfirstname;
            randomlastindex = indexlastname;
            if (createRoleBroad != null)
            {
                createRoleBroad.SetRandomNameToText(sex);
            }
        }
    }

    /// <summary>
    /// The first failing check sets the warning and returns false, in this order: empty name,
    /// length, banned characters, abuse words.
    /// </summary>
    public bool isValidName(string rolename)
    {
        if (rolename == string.Empty)
        {
            if (createRoleBroad != null)
            {
                createRoleBroad.SetWarningText(GameUI.Get().GetDicText(14016)); //提示 “名字不能为空”
            }
            return false;
        }

        // Example: "Ab" plus one character whose byte array is 2 long counts as 1 + 1 + 2 = 4;
        // both limits are inclusive.
        int charcountnum = 0;
        char[] charlist = rolename.ToCharArray();
        foreach (char c in charlist)
        {  //汉字占2个字符
            if (NetHelp.CharToByteArray(c).Length == 1)
            {
                charcountnum++;
            }
            else
            {
                charcountnum += 2;
            }
        }
        if (charcountnum < m_NameLengthMin || charcountnum > m_NameLengthMax)     // 名字长度检测，一个中文汉字占2个字符
        {
            if (createRoleBroad != null)
            {
                createRoleBroad.SetWarningText(GameUI.Get().GetDicText(14001));
            }
            return false;
        }

        string namelower = rolename.ToLower();
        for (int i = 0; i < invalidchar.Length; i++)   //检测是否有合法字符
        {
            if (namelower.Contains(invalidchar[i].ToString()))
            {
                if (createRoleBroad != null)
                {
                    createRoleBroad.SetWarningText(GameUI.Get().GetDicText(14023)); //提示 “名字内不能包含非法字符”);
                }
                return false;
            }
        }

        // The name is already lowercased, so a match needs a lower-case entry in abuselist.
        for (int j = 0; j < abuselist.Count;j++ )
        {
            if (namelower.ToLower().Contains(abuselist[j] as string))
            {
                if (createRoleBroad != null)
                {
                    createRoleBroad.SetWarningText(string.Format(GameUI.Get().GetDicText(14024), abuselist[j])); //   "名字内不能包含脏话"
                }
                return false;
            }
        }

        return true;
    }

    public void SetSameName(bool issame)
    {
        createRoleData.isSameName = issame;       
    }
    
    public void SetValidName(bool isvalid)
    {
        createRoleData.isValidName = isvalid;       
    }


    /// <summary>
    /// Reads the name from the input box, checks it, sends it with sex, profession and a model
    /// code, and then clears the warning.
    /// </summary>
    public void Commit()
    {
        if (createRoleBroad != null)
        {
            createRoleBroad.SetWarningText(string.Empty);
            createRoleData.roleName = createRoleBroad.m_Input.text;
        }
        if (!isValidName(createRoleData.roleName))
        {
            return;
        }
        CreateRoleMsg crmsg = new CreateRoleMsg();
        crmsg.rolename = createRoleData.roleName;
        crmsg.sex = createRoleData.roleSex;
        crmsg.prof = createRoleData.roleProf;
        // Model codes run from -1 to -4; if roleModel is none of the four skeletons, -1 is sent.
        short model = -1;
        if (createRoleData.roleModel == SkeletonType.FemaleMaster)
        {
            model = -4;
        }
        else if (createRoleData.roleModel == SkeletonType.FemaleWarrior)
        {
            model = -3;
        }
        else if (createRoleData.roleModel == SkeletonType.MaleMaster)
        {
            model = -2;
        }
        else if (createRoleData.roleModel == SkeletonType.MaleWarrior)
        {
            model = -1;
        }
        crmsg.m_Model = model;
        crmsg.Send();

        if (createRoleBroad != null)
        {
            createRoleBroad.SetWarningText(string.Empty);
        }
        

    }

    public override void Show(bool isShow)
    {
        if (isShow)
        {
            LoginManager.Get().Show(false);
        }
        // A non-empty roleName skips loading, popup closing and layout, and only toggles the board
        // if it is already assigned.
        if (createRoleData.roleName != string.Empty)  //账号已有角色那么跳过改界面，直接进入游戏
        {
            if (createRoleBroad != null)
            {
                m_isOpen = isShow;
                createRoleBroad.gameObject.SetActiveRecursively(isShow);
            }
            return;
        }

        // The open state is read before it changes, so the board's layout is reset only on a
        // change from closed to open.
        bool oldvalue = m_isOpen;
        m_isOpen = isShow;
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }
        // Closes the error popup only if its board exists and is active.
        if (Popbox1Manager.Get().m_broad != null && Popbox1Manager.Get().m_broad.gameObject.active)
        {
            Popbox1Manager.Get().Show(false);  //关掉错误提示框
        }
        if (createRoleBroad != null)
        {

            createRoleBroad.gameObject.SetActiveRecursively(isShow);
            createRoleBroad.InitClose();  //强制设置界面状态为关闭状态
            if(oldvalue == false)  //当原来的界面状态是关闭的时候，需要设置一次界面内布局
            {
               createRoleBroad.ClickRoleIconEvent(0);
            }
        }
    }


    /// <summary>
    /// On success the id and name are stored before SendEnterMap reads them; errtext stays empty
    /// then, so the warning is cleared.
    /// </summary>
    public void CreateRoleResult(short errcode, long roleid, string rolename)
    {
        string errtext = string.Empty;
        switch (errcode)
        {
            case 0:               //成功创建
                createRoleData.roleid = roleid;
                createRoleData.roleName = rolename;
                SendEnterMap();
                break;
            case 1://名字非法
                errtext = GameUI.Get().GetDicText(14025);               //"名字内不能包含非法字符"; 
                break;
            case 2://名字不安全
                errtext = GameUI.Get().GetDicText(14026);               //"名字内不能包含脏话"; 
                break;
            case 3://此ID已经有了人物 
                errtext = GameUI.Get().GetDicText(14027);               //"账号已有角色"; 
                break;
            default: //未知错误
                errtext = GameUI.Get().GetDicText(14028);               //"创建角色失败" 
                break;
        }
        if (createRoleBroad != null)
        {
            createRoleBroad.SetWarningText(errtext);
        }
    }
    
    public void RotateModel(Vector3 rotateV3)
    {

    }
    //下面是创建角色所发送的协议
    public void SendEnterMap()
    {

        // Connects to the gateway address in createRoleData before sending, so the enter-map
        // message goes over that connection.
        GameClient.m_Game.ConnectServer(createRoleData.gwsip, createRoleData.gwsport);
        ApplyForEnterMap enterGameMsg = new ApplyForEnterMap();
        enterGameMsg.roleid = createRoleData.roleid;
        enterGameMsg.account = createRoleData.account;
        enterGameMsg.rolename = createRoleData.roleName;
        enterGameMsg.m_iMapId = GameMain.m_sGameMain.m_iCurEnteringMapId; //记录上次退出游戏的地图ID进入相应地图
		// Reads the "DownloadComplete" preference with a default of 0 and casts it to a byte.
		enterGameMsg.m_LoadSceneState = (byte)PlayerPrefs.GetInt("DownloadComplete",0);
        // OS type sent to the server: 1 for iPhone, 2 for Android, 0 for anything else.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            enterGameMsg.m_i1UserOSType = 1;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            enterGameMsg.m_i1UserOSType = 2;
        }
        else
        {
            enterGameMsg.m_i1UserOSType = 0;
        }
       
        enterGameMsg.gid = SeReNM_LOGINBilling.gid;
        enterGameMsg.Send();
        GameUI.Get().ShowIndicator(true);
    }

    /// <summary>
    /// Hides this screen if open, shows the in-game panels, hides the stick and tooltip, and closes
    /// the login, registration and announcement screens if they are open.
    /// </summary>
    public void EnterScene()
    {
        if (m_isOpen)
        {
            Show(false);
        }

        ShortcutManager.Get().Show(true);
        MainManager.Get().Show(true);
        MusterManager.Get().Show(true);
        ZhuizongManager.Get().Show(true);
        StickManager.Get().Show(false);
        ToolTipManager.Get().Show(false);

        BloodBarBoardManager.Get().Show();
        GeneralIconBoardManager.Get().Show(false);
		NewWanFaSimpleManager.Get().Show();
        if (LoginManager.Get().m_isOpen)
        {
            LoginManager.Get().Show(false);
        }

        if (ZhuceManager.Get().m_isOpen)
        {
            ZhuceManager.Get().Show(false);
        }

        if (AnouncementBoardManager.Get().m_isOpen)
        {
            AnouncementBoardManager.Get().Show(false);
        }

        RechargeManager.Get().LoadAni();
    }

    /// <summary>
    /// Both limits come from the "globalconf" table; if both read as 0, the next call reads them
    /// again.
    /// </summary>
    private void InitNameLengthData()
    {
        if (m_NameLengthMax == 0 && m_NameLengthMin == 0)
        {
              
            Table configtable = TableManager.Get().GetTableFrom("globalconf");
            m_NameLengthMax = System.Convert.ToInt32(configtable.GetIniData("juesenichengmax", "Value"));
            m_NameLengthMin = System.Convert.ToInt32(configtable.GetIniData("juesenichengmin", "Value"));
        }
    }
}

/*
 * Builds and runs the server-selection board of the login screen, with paging. Refresh parses each
 * server record from the server list, keeps them as ServerInfo in m_alServerMsg, and notes the
 * first recommended server (state 0). It then fills a fixed grid of 20 cloned button items with
 * the current page and hides the unused ones. On the first refresh it chains two polled steps
 * through LoadCommond. The first connects to billing and asks for the last server this account
 * used. The second, once the reply arrives, selects that server, or else falls back to the
 * recommended one. curPage, totalPage and commendServer persist between calls and are shared by
 * Refresh, the paging handlers and the fallback logic.
 */
using UnityEngine;
using System;
using System.Collections;

public class FuwuqiXuanzeBroad : MonoBehaviour {

	/// <summary>
	/// Servers per page. Together with lineW it sets the grid size: 20 / 4 gives 5 rows of 4 item
	/// objects.
	/// </summary>
	const int countPerPage = 20;
	// item for control
	private GameObject m_GMItem = null;

	// labels for showing
	private UILabel last_serverLabel = null;
	private UILabel tuijian_Label = null;

	//the transform to calculate the background width and height
	private Transform pivot = null;
	
    /// <summary>
    /// Page buttons. If "Left Button" is missing, both stay null and ShowLeftOrRightButton does
    /// nothing.
    /// </summary>
    private Transform m_leftTransf;
    private Transform m_rightTransf;

    //how many lines
    private int lineW = 4;

    //the interval between two items
    private Vector2 intervalV2 = new Vector2(200f, -50f);

    //store GMitem
    private ArrayList m_GMItems = new ArrayList();

    //server message
    public ArrayList m_alServerMsg = new ArrayList();

    //cur page default is 1
    private int curPage = 1;

    //how many page,defaut is 1;
    private int totalPage = 1;

    //reconmand server
    private ServerInfo commendServer = new ServerInfo();

    /// <summary>
    /// "Tuijian Button" serves two roles: it is the recommended-server button, and it is the
    /// template that InitBroad clones for every grid item. That is why it is found here, before any
    /// Refresh.
    /// </summary>
    public void Awake() {

        //find game object
        m_GMItem = transform.FindChild("Tuijian Button").gameObject;

        tuijian_Label = m_GMItem.transform.FindChild("Label").GetComponent<UILabel>();
        // The label starts as dictionary text 24037. Refresh compares against the same text so
        // that it only overwrites the label while it is still untouched.
        tuijian_Label.text = GameUI.Get().GetDicText(24037);

        //find last landed server btn obj
        last_serverLabel = transform.FindChild("Played Button/Label").GetComponent<UILabel>();
		
		pivot = transform.FindChild("Pivot TopLeft");

		m_leftTransf = transform.FindChild("Left Button");
        // "Right Button" is only looked up when the left one exists. Both are pointed at this
        // object so their button messages arrive here.
        if (m_leftTransf != null) {
            m_leftTransf.GetComponent<UIButtonMessage>().target = this.gameObject;
            m_rightTransf = transform.FindChild("Right Button");
            m_rightTransf.GetComponent<UIButtonMessage>().target = this.gameObject;
        }
    }


    //refresh,default 1 page
    public void Refresh(ArrayList array, int page = 1) {
        //show current landed server name to the serverlabel
        last_serverLabel.text = LoginManager.Get().loginBroad.m_UILabelList[3].text;

        // Ceiling division of the server count. For example, 45 servers at 20 per page give 3
        // pages.
        totalPage = CalculateTotalPage(array.Count, countPerPage);

        ShowLeftOrRightButton();

        //clear item list
        m_alServerMsg.Clear();

        //store server message
        for (int i = 0; i < array.Count; i++) {
            // Each entry is read as a string and its fields are pulled out by key. Convert.ToInt32
            // throws if a numeric field holds non-numeric text.
            var serverstr = array[i].ToString();

            ServerInfo sinf;
            sinf = new ServerInfo();
            sinf.isopen = Convert.ToInt32(JsonForIOS.GetValue(serverstr, "open"));
            sinf.ip = JsonForIOS.GetValue(serverstr, "server_ip");
            sinf.name = JsonForIOS.GetValue(serverstr, "server_name");
            sinf.port = Convert.ToInt32(JsonForIOS.GetValue(serverstr, "server_port"));
            sinf.serverid = Convert.ToInt32(JsonForIOS.GetValue(serverstr, "server_id"));
            sinf.state = Convert.ToInt32(JsonForIOS.GetValue(serverstr, "state"));
            sinf.maxuser = Convert.ToInt32(JsonForIOS.GetValue(serverstr, "max_user"));
            sinf.test = Convert.ToInt32(JsonForIOS.GetValue(serverstr, "test"));
            sinf.isnew = Convert.ToInt32(JsonForIOS.GetValue(serverstr, "is_new"));
            sinf.reconnect = Convert.ToInt32(JsonForIOS.GetValue(serverstr, "reconnect"));
			
            // For these four login types the gw_ fields can override the displayed name and state.
            if(LoginData.m_LoginType == Login_Type.IOS__QY || LoginData.m_LoginType == Login_Type.IOS__Q9 || LoginData.m_LoginType == Login_Type.ias__qy || LoginData.m_LoginType == Login_Type.a_s__qy )
            {
                sinf.qyservername = JsonForIOS.GetValue(serverstr, "gw_server_name");
                sinf.qyserverid = Convert.ToInt32(JsonForIOS.GetValue(serverstr, "gw_server_number"));
                sinf.qyserverstate = Convert.ToInt32(JsonForIOS.GetValue(serverstr, "gw_server_state"));
                // A gw name of "0" means no override, so the plain server_name and state are kept.
                if(sinf.qyservername != "0")
                {
                    sinf.name = sinf.qyservername;
                    if (sinf.qyserverstate == 0)
                    {
                        // State 5 makes the grid item below gray and unclickable.
                        sinf.state = 5;
                    }   
                }
            }
			
            m_alServerMsg.Add(sinf);

            //if the server status is "conmmend"
            if (sinf.state == 0 && commendServer.ip == null) {
                // commendServer is not reset between calls. Because of the ip null check, only the
                // first state-0 server ever parsed becomes the recommended one.
                commendServer = sinf;
                m_GMItem.GetComponent<UIMyButtonMessage>().iPara = sinf.serverid;
                if (tuijian_Label.text == GameUI.Get().GetDicText(24037)) {
                    tuijian_Label.text = sinf.name;
                }
            }
        }

        //calculate current page server count,defalut is countPerPage
        int curPageCount = CalculateCurPageCount(array.Count, countPerPage, curPage);

        //create item gameobjects once
        InitBroad(curPageCount);

        //creat GMItems
        int idx = 0;
        // Walks only the current page's slice. For page 2 of 45 servers, i runs from 20 to 39
        // while idx runs from 0 to 19 over the reused item objects.
        for (int i = ((curPage - 1) * countPerPage); i < ((curPage - 1) * countPerPage + curPageCount); i++) {
            (m_GMItems[idx] as GameObject).transform.localScale = Vector3.one;

            ServerInfo sinf = (ServerInfo)m_alServerMsg[i];
            //change text
            UILabel serverLabel = (m_GMItems[idx] as GameObject).transform.FindChild("Label").GetComponent<UILabel>();
            if (serverLabel != null) {
                serverLabel.text = sinf.name;
            }
            //change id
            (m_GMItems[idx] as GameObject).GetComponent<UIMyButtonMessage>().iPara = sinf.serverid;

            //change color
            var stateObj = (m_GMItems[idx] as GameObject).transform.FindChild("state_sprite").GetComponent<UISprite>();
            if (stateObj != null) {
                // Picks the state icon. Values outside 0–5 fall back to the same icon as state 4.
                switch (sinf.state) {
                    case 0:
                        stateObj.spriteName = "tuijian";
                        break;
                    case 1:
                        stateObj.spriteName = "xinfu";
                        break;
                    case 2:
                        stateObj.spriteName = "shunchang";
                        break;
                    case 3:
                        stateObj.spriteName = "huobao";
                        break;
                    case 4:
                        stateObj.spriteName = "baoman";
                        break;
                    // Disables the collider and grays the background, so a server in state 5
                    // cannot be picked.
                    case 5:
                        stateObj.spriteName = "weihu";
                        (m_GMItems[idx] as GameObject).collider.enabled = false;
                        (m_GMItems[idx] as GameObject).transform.FindChild("Background").GetComponent<UISlicedSprite>().color = Color.gray;
                        break;
                    default:
                        stateObj.spriteName = "baoman";
                        break;
                }
                // Item objects are reused across pages and refreshes. An item grayed out for a
                // state-5 server has to be re-enabled and whitened when it shows any other server.
                if (sinf.state != 5 && !(m_GMItems[idx] as GameObject).collider.enabled) {
                    (m_GMItems[idx] as GameObject).collider.enabled = true;
                    (m_GMItems[idx] as GameObject).transform.FindChild("Background").GetComponent<UISlicedSprite>().color = Color.white;
                }
                stateObj.MakePixelPerfect();
            }
            idx++;
        }

        // Hides the slots the page does not fill. On page 3 of 45 servers, slots 5 to 19 get empty
        // labels and zero scale.
        if (curPageCount < m_GMItems.Count) {
            for (int i = curPageCount; i < m_GMItems.Count; i++) {
                //clear the item
                (m_GMItems[i] as GameObject).transform.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
                (m_GMItems[i] as GameObject).transform.localScale = Vector3.zero;
            }
        }

        // The last-server lookup is started only once, on the first Refresh. Paging calls Refresh
        // again but does not restart it.
        if (!LoginManager.Get().isRefreshed) {
            new LoadCommond(TickLoadGetLastLoginServerID);
        }
        LoginManager.Get().isRefreshed = true;
    }

    /// <summary>
    /// First polled step. It returns false, doing nothing, while the login board reports no
    /// available user. Once the user is available it connects to billing, sends the request and
    /// queues the second step.
    /// </summary>
    bool TickLoadGetLastLoginServerID() {
        if (!LoginManager.Get().loginBroad.IsAvailUser()) {
            return false;
        }
        Debug.Log("TickLoadGetLastLoginServerID");
        if (LoginData.m_LoginType == Login_Type.PC___BP ) {
            LoginManager.Get().loginBroad.ShowDenglu();
        }
        Net.Get().ConnectServer(LoginData.billingip, LoginData.billingport, CONNECT_TYPE.BILLING);

        //发送获取最近登陆的服务器ID 的请求
        SeReNM_BL_SERVER_ID request = new SeReNM_BL_SERVER_ID();
        request.account = LoginManager.Get().loginData.account;
        // The account is prefixed with the login type's enum name unless it already carries it.
        // For example, type PC___BP and account "abc" give "PC___BPabc".
        if (!request.account.StartsWith(LoginData.m_LoginType.ToString())) {
            request.account = LoginData.m_LoginType + request.account;
        }
        Debug.Log(request.account);
        request.Send();

        // Queued only after the request is sent, so the check waits for this request's reply.
        new LoadCommond(TickLoadCheckLastServer);

        return true;
    }

    //检查服务器是否有效
    bool TickLoadCheckLastServer() {
        // An empty lastserverid means no reply has arrived yet, so the step reports false.
        if (SeReNM_BL_SERVER_ID.lastserverid == string.Empty) {
            return false;
        }
        CheckLastServerExistence();
        return true;
    }


    //check if last logoned server is exist
    private void CheckLastServerExistence() {
        // The label is cleared first. If no listed server matches the returned id, the emptiness
        // test at the end sends control to the recommended-server fallback.
        last_serverLabel.text = string.Empty;
        // A returned id of "0" means the account has no previous server.
        if (SeReNM_BL_SERVER_ID.lastserverid == "0") {
            ConnectCommendServer();
            return;
        }
        for (int i = 0; i < m_alServerMsg.Count; i++) {
            string str = SeReNM_BL_SERVER_ID.lastserverid;//服务端返回的服务器id
            ServerInfo ser = (ServerInfo)m_alServerMsg[i];//遍历所有服务器ID
            // The ids are compared as strings, the reply against serverid.ToString().
            if (str == ser.serverid.ToString()) {
                LoginManager.Get().loginBroad.SetDefaultServer(last_serverLabel, (ServerInfo)m_alServerMsg[i]);
                return;
            }
        }
        if (last_serverLabel.text == string.Empty) {
            ConnectCommendServer();
        }
    }

    /// <summary>
    /// With a recommended server, it is set as the default and the game is started straight away.
    /// Without one, the selected server fields are blanked, along with label 3, the label Refresh
    /// copies into last_serverLabel.
    /// </summary>
    private void ConnectCommendServer() {
        Debug.Log("Log on commend server");
        if (commendServer.ip != null) {
            LoginManager.Get().loginBroad.SetDefaultServer(last_serverLabel, commendServer);
            LoginManager.Get().loginBroad.StartGame();
        }
        else {
            //no commend server,set select serverinfo clear
            LoginManager.Get().loginData.m_sSelect.name = string.Empty;
            LoginManager.Get().loginData.m_sSelect.qyservername = string.Empty;
            LoginManager.Get().loginData.m_sSelect.ip = string.Empty;
            LoginManager.Get().loginData.m_sSelect.serverid = 0;
            LoginManager.Get().loginData.m_sSelect.qyserverid = 0;
            LoginManager.Get().loginBroad.m_UILabelList[3].text = string.Empty;
        }
    }

    /// <summary>
    /// init UI
    /// </summary>
    /// <param name="allCount">all count</param>
    public void InitBroad(int allCount, int w = 4) {
        // The grid is built only once. Later calls return at once and Refresh reuses the same
        // objects.
        if (m_GMItems.Count > 0) {
            return;
        }

        // The row count is the per-page count divided by items per row, rounded up: 20 / 4 = 5
        // rows.
        int h = CalculateTotalPage(countPerPage, lineW);
        GameObject go;
        for (int i = 0; i < h; i++) {
            for (int j = 0; j < lineW; j++) {
                //creat item obj&set parent
                go = (GameObject)GameObject.Instantiate(m_GMItem);
                go.transform.parent = pivot;
                // Grid position from row and column. Row 2, column 3 lands at (600, -100) with the
                // 200 by -50 spacing.
                go.transform.localPosition = new Vector3(j * intervalV2.x, i * intervalV2.y, 0f);
                go.transform.localScale = m_GMItem.transform.localScale;
                go.name = "Server" + i + "_" + j;
                // Adds a "di" backdrop and an empty "state_sprite". Refresh later finds the state
                // sprite by name and sets its icon.
                UISprite sp = NGUITools.AddWidget<UISprite>(go);
                sp.name = "disp";
                sp.atlas = LoginManager.Get().loginBroad.m_UIIBStart.atlas;
                sp.spriteName = "di";
                sp.transform.localPosition = new Vector3(80, 22, 0);
                sp.depth = 4;
                sp.MakePixelPerfect();
                UISprite spState = NGUITools.AddWidget<UISprite>(go);
                spState.name = "state_sprite";
                spState.atlas = LoginManager.Get().loginBroad.m_UIIBStart.atlas;
                spState.transform.localPosition = new Vector3(80, 22, 0);
                spState.depth = 5;
                m_GMItems.Add(go);
            }
        }
    }

    /// <summary>
    /// Shows the name of whatever server is currently selected in the login data.
    /// </summary>
    public void RefreshSelectedServer() {
        last_serverLabel.text = LoginManager.Get().loginData.m_sSelect.name;
    }

    /// <summary>
    /// Steps back one page, down to no lower than page 1, and rebuilds the grid from the stored
    /// server list.
    /// </summary>
    void PageLeft() {
        if (curPage > 1) {
            curPage--;
            Refresh(LoginManager.Get().loginData.serverlist, curPage);
            ShowLeftOrRightButton();
        }
    }

    /// <summary>
    /// Steps forward one page, up to no higher than totalPage, and rebuilds the grid.
    /// </summary>
    void PageRight() {
        if (curPage < totalPage) {
            curPage++;
            Refresh(LoginManager.Get().loginData.serverlist, curPage);
            ShowLeftOrRightButton();
        }
    }

    /// <summary>
    /// Hides a button by scaling it to zero. With 3 pages, page 1 shows only right, page 2 shows
    /// both, and page 3 shows only left.
    /// </summary>
    void ShowLeftOrRightButton() {
        if (m_leftTransf == null) {
            return;
        }
        if (totalPage == 1) {
            m_leftTransf.localScale = Vector3.zero;
            m_rightTransf.localScale = Vector3.zero;
        }
        else if (curPage == 1) {
            m_leftTransf.localScale = Vector3.zero;
            m_rightTransf.localScale = Vector3.one;
        }
        else if (curPage == totalPage) {
            m_leftTransf.localScale = Vector3.one;
            m_rightTransf.localScale = Vector3.zero;
        }
        else {
            m_leftTransf.localScale = Vector3.one;
            m_rightTransf.localScale = Vector3.one;
        }
    }

    int CalculateTotalPage(int max, int perpagecount) {
        // Rounds up. max 40 with 20 per page gives 2; max 41 gives 3; max 0 gives 0.
        int pagecount = (max % perpagecount == 0) ? (max / perpagecount) : (max / perpagecount + 1);
        return pagecount;
    }

    int CalculateCurPageCount(int max, int perpagecount, int curpage) {
        // Items on a given page. With max 45 and page 3: min(60, 45) − 40 = 5. A full page gives
        // 20.
        return Mathf.Min(curpage * perpagecount, max) - (curpage - 1) * perpagecount;
    }

}

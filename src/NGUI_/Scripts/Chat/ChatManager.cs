/*
 * Keeps the client's chat state and renders chat text. Typed input goes through Submit, which
 * sends a GM command or a chat message with the channel, target and filtered text, and keeps a
 * short history for recall. Server-delivered messages and locally raised notices go through
 * UpdateView or UpdatePrivateView into chatData.ChatList, which feeds both the chat board and the
 * three-line MainChatLabel summary. EncodeRecord and TextWidth turn one record into a single
 * coloured line clipped to the label's width. The board (chatbd) is assigned from outside, so most
 * UI steps are skipped while it is still null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChatManager : UIBase
{
    /// <summary>
    /// Lazily created single instance handed out by Get.
    /// </summary>
    static ChatManager m_Manager;
    /// <summary>
    /// Holds channel settings, cooldown timers, the mute flag, the record list and the recall
    /// history shared by every method here.
    /// </summary>
    public ChatData chatData;
    public MChatBroad chatbd;
    /// <summary>
    /// Same list object as CreateRoleManager.abuselist at Init time; it is matched against
    /// lowercased text, so entries are expected in lower case.
    /// </summary>
    public ArrayList abuselist;
    public List<InputBroad> m_InputList = new List<InputBroad>();     //记录所有输入框，判断是否有处于激活状态的输入框
    public string m_LastName = string.Empty;  //记录聊天频道切换为私聊时的最近发送者名字
    public UILabel MainChatLabel;
    /// <summary>
    /// Characters that make Submit reject a chat line outright instead of masking them.
    /// </summary>
    private char[] invalidchar;
    public ChatManager()
    {
    }

    public static ChatManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new ChatManager();
        }
        return m_Manager;
    }

    /// <summary>
    /// Must run before Submit or ReplaceAbuseWords, because it creates chatData, the
    /// banned-character set and the cooldown timers those methods read.
    /// </summary>
    public override void Init()
    {
        m_Name = "ChatManager";
        m_SrcName = "MChatBroad";

        chatData = new ChatData();
        // Registers this UI with the priority system under the chat priority; PrioritySet in Show
        // relies on that registration.
        new PriorityUI(this, PriorityType.PRIOR_CHAT, WeightType.WEIGHT_ONE, true);  //跟屏幕大小有关系

        invalidchar = new char[] { '\\', '[', ']', '{', '}' };

        // Copies the reference, not the contents, so a later reassignment of
        // CreateRoleManager.abuselist is not seen here.
        abuselist = CreateRoleManager.Get().abuselist;

        // Fills every curinterval slot, so Submit and SendShareItem can call Start on any channel
        // index without a null check.
        for (int i = 0; i < chatData.curinterval.Length; i++)
        {
            chatData.curinterval[i] = new ETimer();
        }

    }

    /// <summary>
    /// Sizes the UI, requests the board prefab once, then toggles the board if it has already been
    /// assigned.
    /// </summary>
    public override void Show(bool isShow)
    {
        PrioritySet(isShow); //设置宽高
        // m_is_SendLoad makes the load request happen only on the first Show, whether that call
        // shows or hides.
        if (!m_is_SendLoad)  //请求加载界面
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if (chatbd != null)  //界面已经包含到StaticObjContainer对象的子对象，所以这个传过来的参数无意义
        {
            chatbd.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                 chatbd.InitClose();  //设置界面显示时输入框无激活状态

            }
            else
            {
                chatbd.m_input.selected = false;
            }

        }
  
    }


    public void Submit(string text)//发出聊天以后关闭输入框，并且发送聊天信息
    {
        if (chatbd != null)  //界面已经包含到StaticObjContainer对象的子对象，所以这个传过来的参数无意义
        {
            chatbd.b = true;
        }

      

        // GM commands skip the empty, mute, cooldown and banned-character checks that apply to
        // chat below.
        if (text != string.Empty && text[0] == '/')  //发送GM命令
        {
            ContextBygones(text);
            GMMsg gmmsg = new GMMsg();
            // Runs of spaces are collapsed before sending, as ReplaceEmptyWords shows.
            gmmsg.gmcontext = ReplaceEmptyWords(text);         
            gmmsg.Send();
            chatbd.m_input.text = string.Empty;
            return;
        }


        string touser = string.Empty;
        string chattext = string.Empty;
        bool isall = true;

        // SplitText indexes text[0], so it is only called on non-empty input; isall stays true
        // when every body character is a space.
        if (text != string.Empty)
        {
            SplitText(text, out touser, out chattext);
            foreach (char c in chattext)
            {
				if(c!= ' '){
                	isall = false;
				}
            }
        }
        // Catches empty input, a body made only of spaces, and "@name " with nothing after the
        // space.
        if(chattext == string.Empty || isall){
			ScreenFlowWordMgr.Get().Add(19017); // "聊天文字不能为空"
		}
	    else{
			
	        short channel;
	        if (touser != string.Empty)
	        {
	            channel = 4;   //如果chat文字里包含@某人，无论选择什么频道都应该发送给某人
	        }
	        else
	        {
	            channel = chatData.ichannel;
	        }
	        
	        
	        
	        // The checks return in this order: mute, then targeting oneself, then cooldown, then
	        // banned characters, so only the first failing one shows a tip.
	        if (chatData.isforbidden)
	        {
	            ScreenFlowWordMgr.Get().Add(19018); //提示被禁言
	            return;
	        }
	  
	        if (GameMain.m_sGameMain.m_Me.GetName() == touser)
	        {
	            ScreenFlowWordMgr.Get().Add(19022);
	            return;
	        }
	        if (!CheckChannelInterval(channel))
	        {
	            return;
	        }
	        // Scans the full typed text, @name part included, not just the body.
	        if (false == CheckInvalidWords(text))
	        {
	            ScreenFlowWordMgr.Get().Add(19021);
	            return;
	        }
	
	        // A configured interval of 0 means the channel has no cooldown, so its timer is not
	        // started.
	        if (chatData.chatinterval[channel] != 0)
	        {
	            chatData.curinterval[channel].Start();
	        }
	       
	        ContextBygones(text); //记录过去发的句子用于按 ↑ 可以选择
	        ChatMsg sendchatmsg = new ChatMsg();
	        sendchatmsg.channel = channel;
	        sendchatmsg.fromuser = GameMain.m_sGameMain.m_Me.GetName();
	        sendchatmsg.touser = touser;
	        sendchatmsg.context = ReplaceAbuseWords(chattext);   //进行脏话替换
	        sendchatmsg.Send();
	        if (chatbd != null)
	        {
	            chatbd.m_input.text = string.Empty;
				// After a private send the board is switched to private chat with the target.
				if (channel == 4)
				{
					chatbd.PrivateChat (touser, false);
				}
	        }
		}
    }

	/// <summary>
	/// Any "%999" in the notice becomes "{0}", then the notice is stored as a channel 5 record;
	/// while the UI is closed it is also queued in unviewedList.
	/// </summary>
	public void AddSysText(string notice)//本地添加一条系统提示
	{
		notice = notice.Replace ("%999","{0}");
		if (m_isOpen == false) //界面如果是关闭的状态将这条系统广播记录下来，以便下次打开时看到。
		{
			chatData.unviewedList.Add(new singlechatdata(0,0,5,string.Empty,string.Empty,notice));
		}
		UpdateView (0, 0, 5, string.Empty, string.Empty, notice);  //界面全局声明了一个ChatList存储所有发过的聊天信息
		UpdateMainLabel ();
	}

	/// <summary>
	/// Same flow as AddSysText but on channel 8 and without the "%999" replacement.
	/// </summary>
	public void AddNoticeText(string notice)
	{
		if (m_isOpen == false) //界面如果是关闭的状态将这条系统广播记录下来，以便下次打开时看到。
		{
			chatData.unviewedList.Add(new singlechatdata(0,0,8,string.Empty,string.Empty,notice));
		}
		UpdateView (0, 0, 8, string.Empty, string.Empty, notice);  //界面全局声明了一个ChatList存储所有发过的聊天信息
		UpdateMainLabel ();
	}
	/// <summary>
	/// Same flow as AddNoticeText but on channel 7.
	/// </summary>
	public void AddBossText(string notice)
	{
		if (m_isOpen == false) //界面如果是关闭的状态将这条系统广播记录下来，以便下次打开时看到。
		{
			chatData.unviewedList.Add(new singlechatdata(0,0,7,string.Empty,string.Empty,notice));
		}
		UpdateView (0, 0, 7, string.Empty, string.Empty, notice);  //界面全局声明了一个ChatList存储所有发过的聊天信息
		UpdateMainLabel ();
	}
	


    bool CheckLevelLimit(short channel, short level)//检测等级是否符合要求
    {
        if (channel == 0 && level < chatData.levellimit[0])
        {
            return false;
        }
        return true;                                      
    }

    bool CheckAuthority(short channel, bool inteam, bool inguild)   //检测是否有权限
    {
        return true;
    }

    /// <summary>
    /// Returns false as soon as any character from invalidchar appears anywhere in the text.
    /// </summary>
    bool CheckInvalidWords(string text)
    {
        foreach (char item in invalidchar)
        {
            if (text.Contains(item.ToString()))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns true for every channel, so callers never stop at this check.
    /// </summary>
    bool CheckChannelInterval(short channel)
    {
        return true;
    }

    void SplitText(string text, out string touser, out string chattext)   //将捕捉@xxx的字符
    {   //文字一般为类似"@ergouzi 你好啊"请注意"@me 你好"、"@ergouzi你好"、"@me@adss 大家好"
        
        if (text[0] == '@') //是@打头的文本
        {
            for (int i = 1; i < text.Length; i++)
            {
                if (text[i] == ' ')  //空格表示@的名字结束
                {
                    touser = text.Substring(1, i - 1);  //截取，从@xxx位置截取xxx
                    chattext = text.Substring(i + 1);
                    return;
                }
            }
            touser = string.Empty;
            chattext = text;
        }
        else     //非@打头的文本（里面可能存在@）
        {
            touser = string.Empty;
            chattext = text;
        }
    }

    /// <summary>
    /// Stores only channels 0, 5, 7 and 8 and ignores all others, so private messages must go
    /// through UpdatePrivateView instead.
    /// </summary>
    public void UpdateView(long sendid, long receiveid, short channel, string fromuser, string touser, string context)
    {
        if (channel == 0 || channel == 5 || channel == 7 || channel == 8)      //频道主界面只显示 频道消息 广播提示等
        {
            Record rd = new Record();
            // Only channel 0 text reaches the abuse filter here.
            if (channel != 5 && channel != 7 && channel!= 8)  //广播，boss传闻，游戏提示通知不进行过滤，因为要和服务器同步
            {
                context = ReplaceAbuseWords(context);     //每次刷新都将聊天消息内容脏话屏蔽
            }
            rd.Copy(sendid, receiveid, channel, fromuser, touser, context);
            chatData.ChatList.Add(rd);
            if (chatbd != null)
            {
                chatbd.UpdateChatView(null);
            }

        }
    }
    /// <summary>
    /// Handles only channel 4, drops a message whose sender and target are the same, and shows tip
    /// 19019 when the local player's own message has no target.
    /// </summary>
    public void UpdatePrivateView(long sendid, long receiveid, short channel, string fromuser, string touser, string context)
    {
        if (channel == 4)                                   //私聊频道消息
        {
            if (fromuser == touser)   //不能发给自己
            {
                return;
            }
            if (fromuser == GameMain.m_sGameMain.m_Me.GetName() && touser == string.Empty)  //没有填写聊天对象
            {
                ScreenFlowWordMgr.Get().Add(19019);
                return;
            }
            context = ReplaceAbuseWords(context);   //每次刷新都将聊天消息内容脏话屏蔽
            Record rd = new Record();
            rd.Copy(sendid, receiveid, channel, fromuser, touser, context);
            chatData.ChatList.Add(rd);
            if (chatbd != null)
            {
                chatbd.UpdatePrivateView(null);
            }
        }
    }

    /// <summary>
    /// Example: with "bad" in the list, "Hello BAD" lowercases to "hello bad" and then "hello ***";
    /// every '*' position is copied into the original characters, giving "Hello ***" with the rest
    /// of the casing kept.
    /// </summary>
    public string ReplaceAbuseWords(string context)
    {
        for (int i = 0; i < abuselist.Count; i++)
        {
            // Lowercased again on each pass, so asterisks from earlier matches carry into later
            // comparisons.
            string lowercontext = context.ToLower();
            if (lowercontext.Contains(abuselist[i] as string))
            {
				string changeword = string.Empty;
				foreach(char c in (abuselist[i] as string))
				{
					changeword += "*";
				}
				lowercontext = lowercontext.Replace(abuselist[i] as string,changeword);
				char[] array = context.ToCharArray();
				context = string.Empty;				
				// Indexes the original array with lowercased positions, so it relies on ToLower
				// keeping the string length.
				for(int k = 0; k< lowercontext.Length;k++)
				{
					if(lowercontext[k] == '*')
					{
						array[k] = '*';
					}
				}
				context = new string(array); 
            }
        }
        return context;
    }

    /// <summary>
    /// Repeats until no double space is left; for example "a    b" becomes "a  b" and then "a b".
    /// </summary>
    string ReplaceEmptyWords(string context)
    {
        while(context.Contains("  "))
        {
            context = context.Replace("  ", " ");
        }
        return context;
    }

    /// <summary>
    /// Keeps at most the 10 most recent sent lines, oldest first, and sets the board's recall
    /// position just past the newest; chatbd must already be assigned.
    /// </summary>
    void ContextBygones(string context)
    {
        if (chatData.BygonesList.Count < 10)
        {
            chatData.BygonesList.Add(context);
            chatbd.curnum = chatData.BygonesList.Count;
        }
        else
        {
            chatData.BygonesList.RemoveAt(0);
            chatData.BygonesList.Add(context);
            chatbd.curnum = 10;
        }
    }


    public void ButtonSend()
    {
        if (chatbd != null)
        {
            chatbd.ButtonSend();
        }
    }
    /// <summary>
    /// If the board is not loaded yet, itag 6 and the name are stored so the board can open
    /// straight into private chat with that player.
    /// </summary>
    public void PrivateChat(string fname)//切换频道成私聊
    {
        if (chatbd != null)
        {
            chatbd.PrivateChat(fname,true);
        }
        else
        {
            chatData.itag = 6; //用于在界面打开时将标题置为"私聊"
            m_LastName = fname;  //用于在界面打开时将聊天的对象
        }

    }

    /// <summary>
    /// True when any registered input box is non-null, active and selected; null entries in
    /// m_InputList are skipped.
    /// </summary>
    public bool CursorActive()
    {
        for (int i = 0; i < m_InputList.Count; i++)
        {
            if (m_InputList[i] != null && m_InputList[i].gameObject.active && m_InputList[i].selected)
            {
                return true;
            }
        }
        return false;
    }



    /// <summary>
    /// Uses channel 0's mute, cooldown and timer rules, then sends only the item's guid.
    /// </summary>
    public void SendShareItem(Item shareitem)
    {
        if (chatData.isforbidden)
        {
            ScreenFlowWordMgr.Get().Add(19018); //提示被禁言
            return;
        }
        if (!CheckChannelInterval(0))   //默认频道为世界频道，检测发言时间间隔
        {
            return;
        }
        if (chatData.chatinterval[0] != 0)
        {
            chatData.curinterval[0].Start(); //设定下次合法间隔为设定值的秒数
        }

        SendShareItemMsg msg = new SendShareItemMsg();
        msg.itemguid = shareitem.attribute_normal.guid;
        msg.Send();
    }

    /// <summary>
    /// Looks up the localized label for a channel number.
    /// </summary>
    public static string ChannelToString(short channel)
    {
        string channelstr;
        switch (channel)
        {
            case 0:  //世界
                channelstr = GameUI.Get().GetDicText(19009);
                break;
            case 1: //队伍
                channelstr = GameUI.Get().GetDicText(19010);
                break;
            case 2: //公会
                channelstr = GameUI.Get().GetDicText(19011);
                break;
            case 3:  //地图
                channelstr = GameUI.Get().GetDicText(19012);
                break;
            case 4: //私聊
                channelstr = GameUI.Get().GetDicText(19013);
                break;
            case 7: //boss传闻
                channelstr = GameUI.Get().GetDicText(10241);
                break;
            case 8:
                channelstr = GameUI.Get().GetDicText(10181);
                break;
            // Channel 5 and any unlisted value land here and get the same text as channel 7.
            default: //boss传闻
                channelstr = GameUI.Get().GetDicText(10241);
                break;
        }
        return channelstr;
    }

    /// <summary>
    /// Shows up to three records, newest at the bottom. itag 5 selects channels 5, 7 and 8, and
    /// itag 6 selects all other channels; any other itag selects nothing.
    /// </summary>
    public void UpdateMainLabel()
    {
        if (MainChatLabel != null)
        {
            Record[] rdarray = new Record[3];
            string[] strarray = new string[3];
            int cur = 0;
            // Walks ChatList from newest to oldest, so rdarray[0] holds the newest match.
            for (int i = chatData.ChatList.Count-1; i >=0; i-- )
            {
                if (cur < 3)
                {
                    if (chatData.itag == 5)
                    {
                        if ((chatData.ChatList[i] as Record).channel == 5 || (chatData.ChatList[i] as Record).channel == 7 || (chatData.ChatList[i] as Record).channel == 8)
                        {
                            rdarray[cur] = chatData.ChatList[i] as Record;
                            cur++;
                        }
                    }
                    else if (chatData.itag == 6)
                    {
                        if ((chatData.ChatList[i] as Record).channel != 5 && (chatData.ChatList[i] as Record).channel != 7 && (chatData.ChatList[i] as Record).channel != 8)
                        {
                            rdarray[cur] = chatData.ChatList[i] as Record;
                            cur++;
                        }
                    }
                }
                else
                {
                    break;
                }
            }
            // Stops at the first empty slot; unfilled strings stay null and join as empty, so a
            // single match gives two blank lines above it.
            for (int i = 0; i < 3; i++)
            {
                if (rdarray[i] != null)
                {
                    strarray[i] = EncodeRecord(rdarray[i]);
                }
                else
                {
                    break;
                }       
            }
            MainChatLabel.text = strarray[2] + '\n' + strarray[1] + '\n' + strarray[0]; //最下面显示最新的一条消息
        }
    }

    /// <summary>
    /// Builds one NGUI colour-tagged line ("[RRGGBB]…[-]") for a record and clips it to one label
    /// line. Channels other than 0, 4, 5, 7 and 8 yield an empty string.
    /// </summary>
    string EncodeRecord(Record rd)//解析消息是为了兼容服务器的格式，不进行解析聊天消息会出现空行错乱
    {
        string parseresult = string.Empty;
        if (rd.channel == 4)   //私聊
        {
            // Own messages are formatted with the target's name (19024); messages from others use
            // the sender's name (19025).
            if (rd.fromuser == GameMain.m_sGameMain.m_Me.GetName())
            {
                parseresult = "[FF00FF]" + string.Format(GameUI.Get().GetDicText(10646), ChannelToString(rd.channel)) + string.Format(GameUI.Get().GetDicText(19024), rd.touser, rd.context) + "[-]";
            }
            else
            {
                parseresult = "[FF00FF]" + string.Format(GameUI.Get().GetDicText(10646), ChannelToString(rd.channel)) + string.Format(GameUI.Get().GetDicText(19025), rd.fromuser, rd.context) + "[-]";
            }
        }
        else if (rd.channel == 0) //世界消息
        {
            parseresult = "[FFFFFF]" + string.Format(GameUI.Get().GetDicText(10646), ChannelToString(rd.channel)) + rd.fromuser + ":" + rd.context + "[-]";
        }
        else if (rd.channel == 7) //boss传闻
        {
            parseresult = "[FFFFFF]" + string.Format(GameUI.Get().GetDicText(10646), ChannelToString(7)) + rd.context + "[-]";
        }
        else if (rd.channel == 8) //游戏提示
        {
            parseresult = "[00FFFF]" + string.Format(GameUI.Get().GetDicText(10646), ChannelToString(8)) + rd.context + "[-]";
        } 
        else if (rd.channel == 5) //广播系统公告
        {
            parseresult = "[FFFFFF]" + string.Format(GameUI.Get().GetDicText(10646), ChannelToString(rd.channel)) + rd.context + "[-]";
            parseresult = parseresult.Replace("Ф", string.Empty);  //广播的当前域名
            parseresult = parseresult.Replace("Й", string.Empty);  //广播的本频道的编号
            parseresult = parseresult.Replace("Г", string.Empty);  //加载图片的域名
            string result = string.Empty;
            if (parseresult.Contains(GameUI.Get().GetDicText(19028)))   //如果是系统消息
            {
                // parseresult starts with the 8-character tag "[FFFFFF]", so Substring(8) swaps
                // that white tag for cyan.
                parseresult = "[00FFFF]" + parseresult.Substring(8);   //从"XX_officialtips_XX:" 8个字符开始有效字符
            }
            if (parseresult.Contains(GameUI.Get().GetDicText(19014)))
            {
                result = "[00FFFF]";
            }
            else if (parseresult.Contains(GameUI.Get().GetDicText(19015)) || parseresult.Contains(GameUI.Get().GetDicText(10296)))
            {
                result = "[FFEB00]";
            }                                           
            else if (parseresult.Contains(GameUI.Get().GetDicText(10086))||parseresult.Contains(GameUI.Get().GetDicText(19016)))  //"ЖTipЖ" || "ЖCTipЖ" ||  
            {
                result = "[FF5FFF]";
            }
            else   //默认ЖgTipЖ
            {
                result = "[00FF00]";
            }

            // Every 'Ж' marker becomes the colour tag chosen just above.
            parseresult = parseresult.Replace("Ж", result);  //替换为对应颜色

            // Only the first '{' and '}' are used, and every copy of that braced span is replaced
            // with a colour-close tag.
            int begin = parseresult.IndexOf('{');
            int end = parseresult.IndexOf('}');
            if (begin >= 0 && end > begin) //截取当前辨识路径
            {
                string result2 = parseresult.Substring(begin, end - begin + 1);
                parseresult = parseresult.Replace(result2, "[-]");
            }
          
        }

        // Divides the label's line width by its x scale to give the width budget in the font's own
        // units.
        float labelmaxwidth = MainChatLabel.lineWidth / MainChatLabel.cachedTransform.localScale.x;
        float width = 0.0f;  //累计宽度
        ArrayList list = new ArrayList(); //因[XXXX]只占一个字符，所以需要一个数组将[XXXX]条目拆开
        string context = parseresult;
        while (context != string.Empty)
        {
            // A bracketed tag is copied whole and adds no width; a '[' with no later ']' is
            // measured as an ordinary character.
            if (context[0] == '[' && context.IndexOf(']') >= 0)
            {
               int oneend = context.IndexOf(']');
               list.Add(context.Substring(0,oneend + 1));
               context = context.Substring(oneend + 1);
            }
            else
            {
                // Text stops at the first character that would overflow, so a long message is cut
                // to one line rather than wrapped.
                if (width + TextWidth(context[0]) > labelmaxwidth)  //加上当前字符后就超过了显示宽度的话就用现有的列表生成一行显示消息
                {
                    break;
                }
                width += TextWidth(context[0]);
                list.Add(context[0].ToString());
                context = context.Substring(1);
            }
        }
        parseresult = string.Empty;
        for (int j = 0; j < list.Count; j++)
        {
            if ((list[j] as string) != string.Empty)
            {
                parseresult += (list[j] as string);
            }
        }
        return parseresult;
    }

    /// <summary>
    /// Printed width of one character in the shared font; with no font, every character counts as
    /// width 1.
    /// </summary>
    float TextWidth(char c)
    {
        Vector3 scale = GameUI.Get().m_MyFont != null ? GameUI.Get().m_MyFont.CalculatePrintedSize(c.ToString(), true, UIFont.SymbolStyle.None) : Vector2.one;
        // Max with 1 applies only when the font is missing; with a font, Max with 0 keeps the
        // measured width.
        scale.x = Mathf.Max(scale.x, GameUI.Get().m_MyFont == null ? 1f : 0f);
        return scale.x;
    }

}

/*
 * Handles clicks for the buttons of the friend panel, the add-friend dialog, the chat window,
 * notice popups and the quick-add panel, telling them apart by this object's name and its parent's
 * name. The if-else chain runs first, then a separate switch on the object name handles the scroll
 * and quick-add buttons, so every click passes through both. Most branches that close a panel
 * finish with PrioritySet(true). Notice branches remove the notice from noticeObjList before
 * destroying it, so the list keeps no destroyed objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FriendButton : DragWinProc
{
    public FriendBroad friendBroad;
    public GameObject addFriendUI; //添加好友面板
    public GameObject chatWindow;  //聊天界面
    public int noticetype;

    public FriendNotice m_frdNotice;
    private UIFriendLists m_FriendLists = null;

    void Awake()
    {
        // Null when the parent has no UIFriendLists; the scroll buttons check for that.
        m_FriendLists = (UIFriendLists)this.transform.parent.GetComponent<UIFriendLists>();
    }

    void OnClick()
    {
        // These Close Button checks for specific parents must stay ahead of the shared No/Close
        // branch further down, which only sees close buttons under other parents.
        if (base.transform.name == "Close Button" && base.transform.parent.name == "FriendPanel") //左上角X，关闭 FriendPanel
        {
            FriendManager.Get().FriendView();    //FriendPanel不显示
            FriendManager.Get().PrioritySet(true);
        }
        else if (base.transform.name == "Close Button" && base.transform.parent.name == "AddFriend") //left-top x--close AddFriend windows
        {
            addFriendUI.SetActiveRecursively(false);    //AddFriend不显示
            //清除输入内容和提示内容，否则再点击【添加好友】的时候都是上次输入的值。
            base.transform.parent.FindChild("Warn Label").GetComponent<UILabel>().text = string.Empty;
            base.transform.parent.FindChild("Input Label").GetComponent<UIMeInput>().text = string.Empty;
            FriendManager.Get().PrioritySet(true);
        }
        else if (base.transform.name == "Canel Button" && base.transform.parent.name == "AddFriend")  //cancel add friend button
        {
            addFriendUI.SetActiveRecursively(false);   //AddFriend不显示
            //清除输入内容和提示内容，否则再点击【添加好友】的时候都是上次输入的值。
            base.transform.parent.FindChild("Warn Label").GetComponent<UILabel>().text = string.Empty;
            base.transform.parent.FindChild("Input Label").GetComponent<UIMeInput>().text = string.Empty;
            FriendManager.Get().PrioritySet(true);
        }
        else if (base.transform.name == "Add Button" && base.transform.parent.name == "AddFriend")    //向服务器发送 添加好友的请求
        {   //对输入名字的检验：不允许为空，不允许为自己【在发送请求之前处理】
            // On success the fields are cleared and the dialog is hidden; on failure the dialog
            // stays open with the warning, so the player can correct the name.
            string addName = base.transform.parent.FindChild("Input Label").GetComponent<UIMeInput>().text;
            if (addName == string.Empty)  //输入好友名字不允许为空
            {
                base.transform.parent.FindChild("Warn Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(17020);
            }
            else if (addName == GameMain.m_sGameMain.m_Me.GetName()) // 输入好友名字不允许为自己
            {
                base.transform.parent.FindChild("Warn Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(17021);
            }
            else
            {
                FriendManager.Get().OpenAddfrdUI(addName, FRIEND_RELATE.FRIEND_RECV_DIRECT);
                base.transform.parent.FindChild("Warn Label").GetComponent<UILabel>().text = string.Empty;
                base.transform.parent.FindChild("Input Label").GetComponent<UIMeInput>().text = string.Empty; //清除输入内容，否则再点击【添加好友】的时候都是上次输入的值。
                addFriendUI.SetActiveRecursively(false);
                FriendManager.Get().PrioritySet(true);
            }
        }
        //点击上下AddFrdbutton,执行相同操作
        else if (base.transform.name == "AddFrd Button" && base.transform.parent.name == "FriendPanel")  //点击上下AddFrdbutton,执行相同操作 ：如果AddFriend面板打开，则AddFriend面板关闭，否则打开AddFriend面板
        {
            // Both branches clear the fields, so toggling never shows stale text.
            if (addFriendUI.active) //如果AddFriend面板打开，则AddFriend面板关闭，否则打开AddFriend面板
            {
                addFriendUI.transform.FindChild("Warn Label").GetComponent<UILabel>().text = string.Empty;//提示置为空
                addFriendUI.transform.FindChild("Input Label").GetComponent<UIMeInput>().text = string.Empty;
                addFriendUI.SetActiveRecursively(false);
            }
            else //打开AddFriend面板
            {
                addFriendUI.transform.FindChild("Warn Label").GetComponent<UILabel>().text = string.Empty;
                addFriendUI.transform.FindChild("Input Label").GetComponent<UIMeInput>().text = string.Empty;
                addFriendUI.SetActiveRecursively(true);
                addFriendUI.transform.FindChild("Input Label").GetComponent<UIMeInput>().selected = true;   // 在插入好友框可点击可输入
            }
        }
        //以上是 FriendPanel 和AddFriend面板
        //以下是聊天窗   ChatWindow
        else if (base.transform.name == "Close Button" && base.transform.parent.name == "ChatWindow")  //聊天窗界面叉叉
        {
            friendBroad.ResetChatWindowInfo(false);
            FriendManager.Get().PrioritySet(true);
        }
        else if (base.transform.name == "Send Button" && base.transform.parent.name == "ChatWindow") //聊天窗界面，发送聊天按钮
        {
            this.friendBroad.chatwinInput.FriendBtnSendChat();
        }
        else if (base.transform.name == "Yes Button" && base.transform.parent.name == "NoticeUI(Clone)")  //通知界面上的“同意”按钮
        {
            //根据通知的类型进行处理，处理后删除该通知
            switch (m_frdNotice.m_noticeType)
            {
                // Accepting a received request here only closes the notice; no other call is made.
                case NoticeType.RECVADDFRIEND:  //当请求的操作是 接受 请求

                    friendBroad.noticeObjList.Remove(m_frdNotice.gameObject);  //移除这一步骤的notice
                    UnityEngine.Object.Destroy(m_frdNotice.gameObject);     //将该步骤的通知删除
                    break;
                case NoticeType.DELETEFRIEND:   //当请求的操作是 删除好友 请求
                    friendBroad.DelFriendYes(m_frdNotice.m_dealName);
                    friendBroad.noticeObjList.Remove(m_frdNotice.gameObject);  //移除这一步骤的notice
                    UnityEngine.Object.Destroy(m_frdNotice.gameObject);     //将该步骤的通知删除
                    break;
                case NoticeType.ADDFRIEND:
                    FriendManager.Get().AddFriendYes(m_frdNotice.m_dealName, 0); //第二个参数为0，代表同意添加，会发信息到服务器
                    friendBroad.noticeObjList.Remove(m_frdNotice.gameObject);  //点击了同意，任务结束，移除之
                    UnityEngine.Object.Destroy(m_frdNotice.gameObject);     //将该步骤的通知删除
                    break;
                default:
                    friendBroad.noticeObjList.Remove(m_frdNotice.gameObject);   //移除这一步骤的notice
                    UnityEngine.Object.Destroy(m_frdNotice.gameObject);     //将该步骤的通知删除
                    break;
            }
            FriendManager.Get().PrioritySet(true);
        }
        else if (base.transform.name == "No Button" || base.transform.name == "Close Button")
        {
            if (base.transform.parent.name == "NoticeUI(Clone)")
            {
                switch (m_frdNotice.m_noticeType)
                {
                    case NoticeType.RECVADDFRIEND:   //当请求的操作是 接受 请求

                        friendBroad.RejectAddMsg(m_frdNotice.m_dealName);
                        friendBroad.noticeObjList.Remove(m_frdNotice.gameObject);  //移除这一步骤的notice
                        UnityEngine.Object.Destroy(m_frdNotice.gameObject);     //将该步骤的通知删除
                        break;
                    case NoticeType.DELETEFRIEND:   //当请求的操作是 删除好友 请求
                        friendBroad.noticeObjList.Remove(m_frdNotice.gameObject);  //移除这一步骤的notice
                        UnityEngine.Object.Destroy(m_frdNotice.gameObject);     //将该步骤的通知删除
                        break;
                    case NoticeType.ADDFRIEND:

                        // A declined dialog that belongs to the add-all chain triggers the next
                        // AllAddFriend step, so declining one name does not stall the chain.
                        if (friendBroad.frdData.alladdnamelist.Contains(m_frdNotice.m_dealName))    //若该名字来自一键添加，则继续一键添加下一个
                            friendBroad.fastAddFriend.AllAddFriend(friendBroad.fastAddFriend.alladdobj);
                        friendBroad.noticeObjList.Remove(m_frdNotice.gameObject);   //移除这一步骤的notice
                        UnityEngine.Object.Destroy(m_frdNotice.gameObject);         //将该步骤的通知删除
                        break;
                    default:
                        friendBroad.noticeObjList.Remove(m_frdNotice.gameObject);   //移除这一步骤的notice
                        UnityEngine.Object.Destroy(m_frdNotice.gameObject);         //将该步骤的通知删除
                        break;
                }
                FriendManager.Get().PrioritySet(true);
            }
            else if (base.gameObject.name == "Close Button" && base.transform.parent.name == "FastAddPanel")
            {
                // Matches closing through OpenBlankFastAddPanel(false), and also clears the stored
                // entries so the next opening starts from empty lists.
                base.transform.parent.gameObject.GetComponent<FastAddFriend>().Clear();    //将FastAddPanel的一些信息置空
                base.transform.parent.gameObject.SetActiveRecursively(false);
                if (friendBroad.fastAddFriend.m_type == FAST_ADD_TYPE.REQUESTLIST)
                {
                    friendBroad.frdData.requestList.Clear();
                }
                FriendManager.Get().PrioritySet(true);
            }
        }
        // None of these names appears in the chain above, so for any click only one of the two
        // parts acts.
        switch (base.gameObject.name)
        {
            case "Button(down)":
                if (m_FriendLists != null)
                    m_FriendLists.Roll(1);
                break;

            case "Button(up)":
                if (m_FriendLists != null)
                    m_FriendLists.Roll(0);
                break;

            case "Button(yijiantianjia)":
                if (friendBroad != null)
                {
                    // Empties the quick-add panel before sending FriendFastAddMsg, so the lists
                    // and paging restart from empty for whatever entries are inserted next.
                    friendBroad.fastAddFriend.Clear();
                    FriendFastAddMsg msg = new FriendFastAddMsg();
                    msg.Send();
                }
                break;
        }
    }

    static Dictionary<string, int> ck;
}
